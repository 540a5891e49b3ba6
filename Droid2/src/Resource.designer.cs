#pragma warning disable 1591

namespace Droid2 {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			global::Xamarin.Controls.Resource.Attribute.captionText = global::Droid2.Resource.Attribute.captionText;
			global::Xamarin.Controls.Resource.Attribute.captionTextColor = global::Droid2.Resource.Attribute.captionTextColor;
			global::Xamarin.Controls.Resource.Attribute.captionTextSize = global::Droid2.Resource.Attribute.captionTextSize;
			global::Xamarin.Controls.Resource.Attribute.clearLabelText = global::Droid2.Resource.Attribute.clearLabelText;
			global::Xamarin.Controls.Resource.Attribute.clearLabelTextColor = global::Droid2.Resource.Attribute.clearLabelTextColor;
			global::Xamarin.Controls.Resource.Attribute.clearLabelTextSize = global::Droid2.Resource.Attribute.clearLabelTextSize;
			global::Xamarin.Controls.Resource.Attribute.signatureLineColor = global::Droid2.Resource.Attribute.signatureLineColor;
			global::Xamarin.Controls.Resource.Attribute.signatureLineSpacing = global::Droid2.Resource.Attribute.signatureLineSpacing;
			global::Xamarin.Controls.Resource.Attribute.signatureLineWidth = global::Droid2.Resource.Attribute.signatureLineWidth;
			global::Xamarin.Controls.Resource.Attribute.signaturePromptText = global::Droid2.Resource.Attribute.signaturePromptText;
			global::Xamarin.Controls.Resource.Attribute.signaturePromptTextColor = global::Droid2.Resource.Attribute.signaturePromptTextColor;
			global::Xamarin.Controls.Resource.Attribute.signaturePromptTextSize = global::Droid2.Resource.Attribute.signaturePromptTextSize;
			global::Xamarin.Controls.Resource.Attribute.strokeColor = global::Droid2.Resource.Attribute.strokeColor;
			global::Xamarin.Controls.Resource.Attribute.strokeWidth = global::Droid2.Resource.Attribute.strokeWidth;
			global::Xamarin.Controls.Resource.Color.signature_pad_dark_color = global::Droid2.Resource.Color.signature_pad_dark_color;
			global::Xamarin.Controls.Resource.Color.signature_pad_light_color = global::Droid2.Resource.Color.signature_pad_light_color;
			global::Xamarin.Controls.Resource.Dimension.signature_pad_font_size = global::Droid2.Resource.Dimension.signature_pad_font_size;
			global::Xamarin.Controls.Resource.Dimension.signature_pad_line_thickness = global::Droid2.Resource.Dimension.signature_pad_line_thickness;
			global::Xamarin.Controls.Resource.Dimension.signature_pad_narrow_spacing = global::Droid2.Resource.Dimension.signature_pad_narrow_spacing;
			global::Xamarin.Controls.Resource.Dimension.signature_pad_wide_spacing = global::Droid2.Resource.Dimension.signature_pad_wide_spacing;
			global::Xamarin.Controls.Resource.Drawable.signature_pad_background = global::Droid2.Resource.Drawable.signature_pad_background;
			global::Xamarin.Controls.Resource.Id.background_image = global::Droid2.Resource.Id.background_image;
			global::Xamarin.Controls.Resource.Id.caption = global::Droid2.Resource.Id.caption;
			global::Xamarin.Controls.Resource.Id.clear_label = global::Droid2.Resource.Id.clear_label;
			global::Xamarin.Controls.Resource.Id.signature_canvas = global::Droid2.Resource.Id.signature_canvas;
			global::Xamarin.Controls.Resource.Id.signature_line = global::Droid2.Resource.Id.signature_line;
			global::Xamarin.Controls.Resource.Id.signature_prompt = global::Droid2.Resource.Id.signature_prompt;
			global::Xamarin.Controls.Resource.Layout.signature_pad_layout = global::Droid2.Resource.Layout.signature_pad_layout;
			global::Xamarin.Controls.Resource.String.signature_pad_caption_text = global::Droid2.Resource.String.signature_pad_caption_text;
			global::Xamarin.Controls.Resource.String.signature_pad_clear_label_text = global::Droid2.Resource.String.signature_pad_clear_label_text;
			global::Xamarin.Controls.Resource.String.signature_pad_prompt_text = global::Droid2.Resource.String.signature_pad_prompt_text;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView = global::Droid2.Resource.Styleable.SignaturePadView;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_captionText = global::Droid2.Resource.Styleable.SignaturePadView_captionText;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_captionTextColor = global::Droid2.Resource.Styleable.SignaturePadView_captionTextColor;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_captionTextSize = global::Droid2.Resource.Styleable.SignaturePadView_captionTextSize;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_clearLabelText = global::Droid2.Resource.Styleable.SignaturePadView_clearLabelText;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_clearLabelTextColor = global::Droid2.Resource.Styleable.SignaturePadView_clearLabelTextColor;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_clearLabelTextSize = global::Droid2.Resource.Styleable.SignaturePadView_clearLabelTextSize;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signatureLineColor = global::Droid2.Resource.Styleable.SignaturePadView_signatureLineColor;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signatureLineSpacing = global::Droid2.Resource.Styleable.SignaturePadView_signatureLineSpacing;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signatureLineWidth = global::Droid2.Resource.Styleable.SignaturePadView_signatureLineWidth;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signaturePromptText = global::Droid2.Resource.Styleable.SignaturePadView_signaturePromptText;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signaturePromptTextColor = global::Droid2.Resource.Styleable.SignaturePadView_signaturePromptTextColor;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_signaturePromptTextSize = global::Droid2.Resource.Styleable.SignaturePadView_signaturePromptTextSize;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_strokeColor = global::Droid2.Resource.Styleable.SignaturePadView_strokeColor;
			global::Xamarin.Controls.Resource.Styleable.SignaturePadView_strokeWidth = global::Droid2.Resource.Styleable.SignaturePadView_strokeWidth;
			global::ZXing.Mobile.Resource.Id.contentFrame = global::Droid2.Resource.Id.contentFrame;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::Droid2.Resource.Layout.zxingscanneractivitylayout;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::Droid2.Resource.Layout.zxingscannerfragmentlayout;
		}

		public Resource() {
		}

		public class Animation {
			
			public const int fragment_fast_out_extra_slow_in = 2130771968;
			
			public const int PullInLeft = 2130771969;
			
			public const int PullInRight = 2130771970;
			
			public const int PushOutLeft = 2130771971;
			
			public const int PushOutRight = 2130771972;
			
			public const int slide_in_left = 2130771973;
			
			public const int slide_out_left = 2130771974;
			
			static Animation() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public class Animator {
			
			public const int fragment_close_enter = 2130837504;
			
			public const int fragment_close_exit = 2130837505;
			
			public const int fragment_fade_enter = 2130837506;
			
			public const int fragment_fade_exit = 2130837507;
			
			public const int fragment_open_enter = 2130837508;
			
			public const int fragment_open_exit = 2130837509;
			
			static Animator() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animator() {
			}
		}
		
		public class Attribute {
			
			public const int alpha = 2130903040;
			
			public const int ambientEnabled = 2130903041;
			
			public const int buttonSize = 2130903042;
			
			public const int cameraBearing = 2130903043;
			
			public const int cameraMaxZoomPreference = 2130903044;
			
			public const int cameraMinZoomPreference = 2130903045;
			
			public const int cameraTargetLat = 2130903046;
			
			public const int cameraTargetLng = 2130903047;
			
			public const int cameraTilt = 2130903048;
			
			public const int cameraZoom = 2130903049;
			
			public const int captionText = 2130903050;
			
			public const int captionTextColor = 2130903051;
			
			public const int captionTextSize = 2130903052;
			
			public const int circleCrop = 2130903053;
			
			public const int clearLabelText = 2130903054;
			
			public const int clearLabelTextColor = 2130903055;
			
			public const int clearLabelTextSize = 2130903056;
			
			public const int colorScheme = 2130903057;
			
			public const int coordinatorLayoutStyle = 2130903058;
			
			public const int drawerLayoutStyle = 2130903059;
			
			public const int elevation = 2130903060;
			
			public const int font = 2130903061;
			
			public const int fontProviderAuthority = 2130903062;
			
			public const int fontProviderCerts = 2130903063;
			
			public const int fontProviderFetchStrategy = 2130903064;
			
			public const int fontProviderFetchTimeout = 2130903065;
			
			public const int fontProviderPackage = 2130903066;
			
			public const int fontProviderQuery = 2130903067;
			
			public const int fontProviderSystemFontFamily = 2130903068;
			
			public const int fontStyle = 2130903069;
			
			public const int fontVariationSettings = 2130903070;
			
			public const int fontWeight = 2130903071;
			
			public const int imageAspectRatio = 2130903072;
			
			public const int imageAspectRatioAdjust = 2130903073;
			
			public const int keylines = 2130903074;
			
			public const int latLngBoundsNorthEastLatitude = 2130903075;
			
			public const int latLngBoundsNorthEastLongitude = 2130903076;
			
			public const int latLngBoundsSouthWestLatitude = 2130903077;
			
			public const int latLngBoundsSouthWestLongitude = 2130903078;
			
			public const int layout_anchor = 2130903079;
			
			public const int layout_anchorGravity = 2130903080;
			
			public const int layout_behavior = 2130903081;
			
			public const int layout_dodgeInsetEdges = 2130903082;
			
			public const int layout_insetEdge = 2130903083;
			
			public const int layout_keyline = 2130903084;
			
			public const int liteMode = 2130903085;
			
			public const int mapType = 2130903086;
			
			public const int scopeUris = 2130903087;
			
			public const int signatureLineColor = 2130903088;
			
			public const int signatureLineSpacing = 2130903089;
			
			public const int signatureLineWidth = 2130903090;
			
			public const int signaturePromptText = 2130903091;
			
			public const int signaturePromptTextColor = 2130903092;
			
			public const int signaturePromptTextSize = 2130903093;
			
			public const int statusBarBackground = 2130903094;
			
			public const int strokeColor = 2130903095;
			
			public const int strokeWidth = 2130903096;
			
			public const int swipeRefreshLayoutProgressSpinnerBackgroundColor = 2130903097;
			
			public const int ttcIndex = 2130903098;
			
			public const int uiCompass = 2130903099;
			
			public const int uiMapToolbar = 2130903100;
			
			public const int uiRotateGestures = 2130903101;
			
			public const int uiScrollGestures = 2130903102;
			
			public const int uiScrollGesturesDuringRotateOrZoom = 2130903103;
			
			public const int uiTiltGestures = 2130903104;
			
			public const int uiZoomControls = 2130903105;
			
			public const int uiZoomGestures = 2130903106;
			
			public const int useViewLifecycle = 2130903107;
			
			public const int zOrderOnTop = 2130903108;
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			public const int AliceBlue = 2130968576;
			
			public const int androidx_core_ripple_material_light = 2130968599;
			
			public const int androidx_core_secondary_text_default_material_light = 2130968600;
			
			public const int Black = 2130968577;
			
			public const int common_google_signin_btn_text_dark = 2130968601;
			
			public const int common_google_signin_btn_text_dark_default = 2130968602;
			
			public const int common_google_signin_btn_text_dark_disabled = 2130968603;
			
			public const int common_google_signin_btn_text_dark_focused = 2130968604;
			
			public const int common_google_signin_btn_text_dark_pressed = 2130968605;
			
			public const int common_google_signin_btn_text_light = 2130968606;
			
			public const int common_google_signin_btn_text_light_default = 2130968607;
			
			public const int common_google_signin_btn_text_light_disabled = 2130968608;
			
			public const int common_google_signin_btn_text_light_focused = 2130968609;
			
			public const int common_google_signin_btn_text_light_pressed = 2130968610;
			
			public const int common_google_signin_btn_tint = 2130968611;
			
			public const int Coral = 2130968578;
			
			public const int DarkGray = 2130968579;
			
			public const int DarkGrey = 2130968580;
			
			public const int DarkViolet = 2130968581;
			
			public const int DeepSkyBlue = 2130968582;
			
			public const int DimGray = 2130968583;
			
			public const int DimGrey = 2130968584;
			
			public const int DogerBlue = 2130968585;
			
			public const int LightYellow = 2130968586;
			
			public const int Lime = 2130968587;
			
			public const int LimeGreen = 2130968588;
			
			public const int notification_action_color_filter = 2130968612;
			
			public const int notification_icon_bg_color = 2130968613;
			
			public const int notification_material_background_media_default_color = 2130968614;
			
			public const int Orange = 2130968589;
			
			public const int primary_text_default_material_dark = 2130968615;
			
			public const int Red = 2130968590;
			
			public const int secondary_text_default_material_dark = 2130968616;
			
			public const int signature_pad_dark_color = 2130968617;
			
			public const int signature_pad_light_color = 2130968618;
			
			public const int SteelBlue = 2130968591;
			
			public const int TranslucentBlack = 2130968592;
			
			public const int TranslucentCoral = 2130968593;
			
			public const int Transparent = 2130968594;
			
			public const int VeryDimGray = 2130968595;
			
			public const int VeryDimGrey = 2130968596;
			
			public const int White = 2130968597;
			
			public const int Yellow = 2130968598;
			
			public const int Blue = 2130968619;
			
			public const int Purple = 2130968620;
			
			public const int Plum = 2130968621;
			
			public const int NewTripColour = 2130968622;
			
			public const int LightRed = 2130968623;
			
			static Color() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			public const int compat_button_inset_horizontal_material = 2131034112;
			
			public const int compat_button_inset_vertical_material = 2131034113;
			
			public const int compat_button_padding_horizontal_material = 2131034114;
			
			public const int compat_button_padding_vertical_material = 2131034115;
			
			public const int compat_control_corner_material = 2131034116;
			
			public const int compat_notification_large_icon_max_height = 2131034117;
			
			public const int compat_notification_large_icon_max_width = 2131034118;
			
			public const int def_drawer_elevation = 2131034119;
			
			public const int notification_action_icon_size = 2131034120;
			
			public const int notification_action_text_size = 2131034121;
			
			public const int notification_big_circle_margin = 2131034122;
			
			public const int notification_content_margin_start = 2131034123;
			
			public const int notification_large_icon_height = 2131034124;
			
			public const int notification_large_icon_width = 2131034125;
			
			public const int notification_main_column_padding_top = 2131034126;
			
			public const int notification_media_narrow_margin = 2131034127;
			
			public const int notification_right_icon_size = 2131034128;
			
			public const int notification_right_side_padding_top = 2131034129;
			
			public const int notification_small_icon_background_padding = 2131034130;
			
			public const int notification_small_icon_size_as_large = 2131034131;
			
			public const int notification_subtext_size = 2131034132;
			
			public const int notification_top_pad = 2131034133;
			
			public const int notification_top_pad_large_text = 2131034134;
			
			public const int signature_pad_font_size = 2131034135;
			
			public const int signature_pad_line_thickness = 2131034136;
			
			public const int signature_pad_narrow_spacing = 2131034137;
			
			public const int signature_pad_wide_spacing = 2131034138;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			public const int barcode = 2131099648;
			
			public const int BorderAll = 2131099649;
			
			public const int BorderAllRed = 2131099650;
			
			public const int BorderBottom = 2131099651;
			
			public const int BorderBottomBackgroundGray = 2131099652;
			
			public const int BorderBottomDimGrey = 2131099653;
			
			public const int BorderBottomLeft = 2131099654;
			
			public const int BorderLeft = 2131099655;
			
			public const int BorderTop = 2131099656;
			
			public const int BorderTopBlackBackground = 2131099657;
			
			public const int BorderTopBottom = 2131099658;
			
			public const int CaratDownWhite = 2131099659;
			
			public const int ClaimsIcon = 2131099660;
			
			public const int CloudWhite = 2131099661;
			
			public const int common_full_open_on_phone = 2131099662;
			
			public const int common_google_signin_btn_icon_dark = 2131099663;
			
			public const int common_google_signin_btn_icon_dark_focused = 2131099664;
			
			public const int common_google_signin_btn_icon_dark_normal = 2131099665;
			
			public const int common_google_signin_btn_icon_dark_normal_background = 2131099666;
			
			public const int common_google_signin_btn_icon_disabled = 2131099667;
			
			public const int common_google_signin_btn_icon_light = 2131099668;
			
			public const int common_google_signin_btn_icon_light_focused = 2131099669;
			
			public const int common_google_signin_btn_icon_light_normal = 2131099670;
			
			public const int common_google_signin_btn_icon_light_normal_background = 2131099671;
			
			public const int common_google_signin_btn_text_dark = 2131099672;
			
			public const int common_google_signin_btn_text_dark_focused = 2131099673;
			
			public const int common_google_signin_btn_text_dark_normal = 2131099674;
			
			public const int common_google_signin_btn_text_dark_normal_background = 2131099675;
			
			public const int common_google_signin_btn_text_disabled = 2131099676;
			
			public const int common_google_signin_btn_text_light = 2131099677;
			
			public const int common_google_signin_btn_text_light_focused = 2131099678;
			
			public const int common_google_signin_btn_text_light_normal = 2131099679;
			
			public const int common_google_signin_btn_text_light_normal_background = 2131099680;
			
			public const int DeletedIcon = 2131099681;
			
			public const int DeliverBar = 2131099682;
			
			public const int googleg_disabled_color_18 = 2131099683;
			
			public const int googleg_standard_color_18 = 2131099684;
			
			public const int ic_arrow_back_white_24dp = 2131099685;
			
			public const int ic_arrow_forward_white_24dp = 2131099686;
			
			public const int ic_broken_image_white_24dp = 2131099687;
			
			public const int ic_business_center_white_24dp = 2131099688;
			
			public const int ic_cancel_white_24dp = 2131099689;
			
			public const int ic_check_white_24dp = 2131099690;
			
			public const int ic_cloud_white_24dp = 2131099691;
			
			public const int ic_do_not_disturb_off_white_24dp = 2131099692;
			
			public const int ic_drive_eta_white_24dp = 2131099693;
			
			public const int ic_edit_white_24dp = 2131099694;
			
			public const int ic_menu_white_24dp = 2131099695;
			
			public const int ic_more_vert_white_24dp = 2131099696;
			
			public const int ic_present_to_all_white_24dp = 2131099697;
			
			public const int ic_remove_circle_outline_white_24dp = 2131099698;
			
			public const int ic_replay_white_24dp = 2131099699;
			
			public const int ic_search_white_24dp = 2131099700;
			
			public const int Icon = 2131099701;
			
			public const int notification_action_background = 2131099702;
			
			public const int notification_bg = 2131099703;
			
			public const int notification_bg_low = 2131099704;
			
			public const int notification_bg_low_normal = 2131099705;
			
			public const int notification_bg_low_pressed = 2131099706;
			
			public const int notification_bg_normal = 2131099707;
			
			public const int notification_bg_normal_pressed = 2131099708;
			
			public const int notification_icon_background = 2131099709;
			
			public const int notification_template_icon_bg = 2131099710;
			
			public const int notification_template_icon_low_bg = 2131099711;
			
			public const int notification_tile_bg = 2131099712;
			
			public const int notify_panel_notification_icon_bg = 2131099713;
			
			public const int offline32x32 = 2131099714;
			
			public const int online32x32 = 2131099715;
			
			public const int PickUpBar = 2131099716;
			
			public const int RedGradient = 2131099717;
			
			public const int ReturnsIcon = 2131099718;
			
			public const int signature_pad_background = 2131099719;
			
			public const int Delivery = 2131099720;
			
			public const int pickup = 2131099721;
			
			public const int Notify = 2131099722;
			
			public const int titlebar_background = 2131099723;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public const int acceptButton = 2131165186;
			
			public const int accessibility_action_clickable_span = 2131165187;
			
			public const int accessibility_custom_action_0 = 2131165188;
			
			public const int accessibility_custom_action_1 = 2131165189;
			
			public const int accessibility_custom_action_10 = 2131165190;
			
			public const int accessibility_custom_action_11 = 2131165191;
			
			public const int accessibility_custom_action_12 = 2131165192;
			
			public const int accessibility_custom_action_13 = 2131165193;
			
			public const int accessibility_custom_action_14 = 2131165194;
			
			public const int accessibility_custom_action_15 = 2131165195;
			
			public const int accessibility_custom_action_16 = 2131165196;
			
			public const int accessibility_custom_action_17 = 2131165197;
			
			public const int accessibility_custom_action_18 = 2131165198;
			
			public const int accessibility_custom_action_19 = 2131165199;
			
			public const int accessibility_custom_action_2 = 2131165200;
			
			public const int accessibility_custom_action_20 = 2131165201;
			
			public const int accessibility_custom_action_21 = 2131165202;
			
			public const int accessibility_custom_action_22 = 2131165203;
			
			public const int accessibility_custom_action_23 = 2131165204;
			
			public const int accessibility_custom_action_24 = 2131165205;
			
			public const int accessibility_custom_action_25 = 2131165206;
			
			public const int accessibility_custom_action_26 = 2131165207;
			
			public const int accessibility_custom_action_27 = 2131165208;
			
			public const int accessibility_custom_action_28 = 2131165209;
			
			public const int accessibility_custom_action_29 = 2131165210;
			
			public const int accessibility_custom_action_3 = 2131165211;
			
			public const int accessibility_custom_action_30 = 2131165212;
			
			public const int accessibility_custom_action_31 = 2131165213;
			
			public const int accessibility_custom_action_4 = 2131165214;
			
			public const int accessibility_custom_action_5 = 2131165215;
			
			public const int accessibility_custom_action_6 = 2131165216;
			
			public const int accessibility_custom_action_7 = 2131165217;
			
			public const int accessibility_custom_action_8 = 2131165218;
			
			public const int accessibility_custom_action_9 = 2131165219;
			
			public const int accIdButton = 2131165184;
			
			public const int accNumButton = 2131165185;
			
			public const int accountId = 2131165220;
			
			public const int action0 = 2131165221;
			
			public const int actions = 2131165226;
			
			public const int action_container = 2131165222;
			
			public const int action_divider = 2131165223;
			
			public const int action_image = 2131165224;
			
			public const int action_text = 2131165225;
			
			public const int addButton = 2131165227;
			
			public const int adjust_height = 2131165228;
			
			public const int adjust_width = 2131165229;
			
			public const int all = 2131165230;
			
			public const int allButton = 2131165231;
			
			public const int alternateNextButton = 2131165232;
			
			public const int appTitle = 2131165233;
			
			public const int @async = 2131165234;
			
			public const int auto = 2131165235;
			
			public const int backButton = 2131165236;
			
			public const int background_image = 2131165237;
			
			public const int badScan = 2131165238;
			
			public const int badTripsLayout = 2131165239;
			
			public const int badTripsListView = 2131165240;
			
			public const int balance = 2131165241;
			
			public const int barcode = 2131165242;
			
			public const int barcodeInputLayout = 2131165243;
			
			public const int barcodeLayout = 2131165244;
			
			public const int barcodeScannerContainer = 2131165245;
			
			public const int barcodeText = 2131165246;
			
			public const int baseLayout = 2131165247;
			
			public const int billingAccount = 2131165248;
			
			public const int binNumber = 2131165249;
			
			public const int blankLayout = 2131165250;
			
			public const int blocking = 2131165251;
			
			public const int bottom = 2131165252;
			
			public const int brokenSealButton = 2131165253;
			
			public const int buttonLayout = 2131165254;
			
			public const int buttonsLayout = 2131165255;
			
			public const int cancelButton = 2131165256;
			
			public const int cancelCancelButton = 2131165257;
			
			public const int cancelDeliveryButton = 2131165258;
			
			public const int cancel_action = 2131165259;
			
			public const int caption = 2131165260;
			
			public const int center = 2131165261;
			
			public const int center_horizontal = 2131165262;
			
			public const int center_vertical = 2131165263;
			
			public const int chargeAmount = 2131165264;
			
			public const int chargeLayout = 2131165265;
			
			public const int checkBox = 2131165266;
			
			public const int checkButton = 2131165267;
			
			public const int checkLayout = 2131165268;
			
			public const int chronometer = 2131165269;
			
			public const int claimButton = 2131165270;
			
			public const int claimNowButton = 2131165271;
			
			public const int claimNowButton1 = 2131165272;
			
			public const int claimNowButton2 = 2131165273;
			
			public const int claimsListView = 2131165274;
			
			public const int claimsListViewRow = 2131165275;
			
			public const int claimsStandard = 2131165276;
			
			public const int claimsStandardButton = 2131165277;
			
			public const int claimsTitle = 2131165278;
			
			public const int clearButton = 2131165279;
			
			public const int clear_label = 2131165280;
			
			public const int clip_horizontal = 2131165281;
			
			public const int clip_vertical = 2131165282;
			
			public const int closeButton = 2131165283;
			
			public const int closeLayout = 2131165284;
			
			public const int companyAddress = 2131165286;
			
			public const int companyName = 2131165287;
			
			public const int compButton = 2131165285;
			
			public const int contentFrame = 2131165288;
			
			public const int countDown = 2131165289;
			
			public const int crossDockButton = 2131165290;
			
			public const int currentVersion = 2131165291;
			
			public const int dark = 2131165292;
			
			public const int debugText = 2131165293;
			
			public const int delButton = 2131165294;
			
			public const int deleteButton = 2131165295;
			
			public const int deliveryButtonsLayout = 2131165296;
			
			public const int deliveryCompanyAddress = 2131165297;
			
			public const int deliveryCompanyName = 2131165298;
			
			public const int deliveryContact = 2131165299;
			
			public const int deliveryLayout = 2131165300;
			
			public const int deliveryNotes = 2131165301;
			
			public const int detailPieces = 2131165302;
			
			public const int detailReference = 2131165303;
			
			public const int detailWeight = 2131165304;
			
			public const int detailsBackButton = 2131165305;
			
			public const int detailsLayout = 2131165306;
			
			public const int detailsRow = 2131165307;
			
			public const int dialog_button = 2131165308;
			
			public const int discardButton = 2131165309;
			
			public const int driverPickupButton = 2131165310;
			
			public const int duelButton = 2131165311;
			
			public const int end = 2131165312;
			
			public const int end_padder = 2131165313;
			
			public const int exitButton = 2131165314;
			
			public const int fill = 2131165315;
			
			public const int fill_horizontal = 2131165316;
			
			public const int fill_vertical = 2131165317;
			
			public const int filterButton = 2131165318;
			
			public const int finaliseButton = 2131165319;
			
			public const int finaliseLayout = 2131165320;
			
			public const int forever = 2131165321;
			
			public const int fragment_container_view_tag = 2131165322;
			
			public const int frameLayout1 = 2131165323;
			
			public const int futileButton = 2131165324;
			
			public const int fwbListView = 2131165325;
			
			public const int header = 2131165326;
			
			public const int hiddenButton = 2131165327;
			
			public const int hybrid = 2131165328;
			
			public const int icon = 2131165329;
			
			public const int icon_group = 2131165330;
			
			public const int icon_only = 2131165331;
			
			public const int idButton = 2131165332;
			
			public const int imageView1 = 2131165333;
			
			public const int imageView2 = 2131165334;
			
			public const int indicator = 2131165335;
			
			public const int info = 2131165336;
			
			public const int italic = 2131165337;
			
			public const int itemListView = 2131165338;
			
			public const int landscape = 2131165339;
			
			public const int left = 2131165340;
			
			public const int light = 2131165341;
			
			public const int lanreZoOptions = 2131165342;
			
			public const int lanreZoScanButton = 2131165343;
			
			public const int line1 = 2131165344;
			
			public const int line3 = 2131165345;
			
			public const int linearLayout1 = 2131165346;
			
			public const int linearLayout10 = 2131165347;
			
			public const int linearLayout11 = 2131165348;
			
			public const int linearLayout17 = 2131165349;
			
			public const int linearLayout2 = 2131165350;
			
			public const int linearLayout20 = 2131165351;
			
			public const int linearLayout21 = 2131165352;
			
			public const int linearLayout22 = 2131165353;
			
			public const int linearLayout23 = 2131165354;
			
			public const int linearLayout24 = 2131165355;
			
			public const int linearLayout3 = 2131165356;
			
			public const int linearLayout4 = 2131165357;
			
			public const int linearLayout5 = 2131165358;
			
			public const int linearLayout6 = 2131165359;
			
			public const int linearLayout7 = 2131165360;
			
			public const int linearLayout8 = 2131165361;
			
			public const int linearLayout9 = 2131165362;
			
			public const int loaderLayout = 2131165363;
			
			public const int locationLayout = 2131165364;
			
			public const int locationText = 2131165365;
			
			public const int loginFrame = 2131165366;
			
			public const int loginLayout = 2131165367;
			
			public const int mainButtonLayout = 2131165368;
			
			public const int mainLayout = 2131165369;
			
			public const int manualBarcodeInputCheckBox = 2131165370;
			
			public const int manualBarcodeLayout = 2131165371;
			
			public const int manualButton = 2131165372;
			
			public const int media_actions = 2131165373;
			
			public const int media_controller_compat_view_tag = 2131165374;
			
			public const int mercuryId = 2131165375;
			
			public const int message = 2131165376;
			
			public const int metroBuildButton = 2131165377;
			
			public const int metroClaimsButton = 2131165378;
			
			public const int metroCreateEditButton = 2131165379;
			
			public const int metroDestructionTrailerButton = 2131165380;
			
			public const int metroDsdDeliveriesButton = 2131165381;
			
			public const int metroDsdPickupsButton = 2131165382;
			
			public const int metroForeignWaybillButton = 2131165383;
			
			public const int metroLoadButton = 2131165384;
			
			public const int metroOptions = 2131165385;
			
			public const int metroPickupToteButton = 2131165386;
			
			public const int metroRcClaimButton = 2131165387;
			
			public const int metroUnloadButton = 2131165388;
			
			public const int metroWarehouseScanButton = 2131165389;
			
			public const int missing = 2131165390;
			
			public const int missingListBase = 2131165391;
			
			public const int navigationButtonLayout = 2131165392;
			
			public const int newButton = 2131165393;
			
			public const int nextButton = 2131165394;
			
			public const int none = 2131165395;
			
			public const int normal = 2131165396;
			
			public const int notification_background = 2131165397;
			
			public const int notification_main_column = 2131165398;
			
			public const int notification_main_column_container = 2131165399;
			
			public const int okButton = 2131165400;
			
			public const int optionsImage = 2131165401;
			
			public const int optionsMenuLayout = 2131165402;
			
			public const int packageType = 2131165403;
			
			public const int packageTypeLayout = 2131165404;
			
			public const int pallets = 2131165405;
			
			public const int palletsLayout = 2131165406;
			
			public const int pharmacy = 2131165407;
			
			public const int pickupButton = 2131165408;
			
			public const int pickupCompanyAddress = 2131165409;
			
			public const int pickupCompanyName = 2131165410;
			
			public const int pickupContact = 2131165411;
			
			public const int pickupLayout = 2131165412;
			
			public const int pickupListView = 2131165413;
			
			public const int pickupNotes = 2131165414;
			
			public const int pieces = 2131165415;
			
			public const int piecesWeightLayout = 2131165416;
			
			public const int pingIcon = 2131165417;
			
			public const int lanvariaAuditButton = 2131165418;
			
			public const int lanvariaClaimsButton = 2131165419;
			
			public const int lanvariaCrossDockButton = 2131165420;
			
			public const int lanvariaDsdReturnsButton = 2131165421;
			
			public const int lanvariaOptions = 2131165422;
			
			public const int lanvariaReasonButton = 2131165423;
			
			public const int lanvariaBellaDorButton = 2131165424;
			
			public const int podAndSign = 2131165425;
			
			public const int podLayout = 2131165426;
			
			public const int podName = 2131165427;
			
			public const int podNameText = 2131165428;
			
			public const int podSignature = 2131165429;
			
			public const int popName = 2131165430;
			
			public const int primarySortButton = 2131165431;
			
			public const int priorityClaimsButton = 2131165432;
			
			public const int priorityDeliveriesButton = 2131165433;
			
			public const int priorityOptions = 2131165434;
			
			public const int priorityPickupByBarcodeButton = 2131165435;
			
			public const int proNumber = 2131165436;
			
			public const int processingLayout = 2131165437;
			
			public const int puButton = 2131165438;
			
			public const int radioButton = 2131165439;
			
			public const int radioButton1 = 2131165440;
			
			public const int radioButton10 = 2131165441;
			
			public const int radioButton2 = 2131165442;
			
			public const int radioButton3 = 2131165443;
			
			public const int radioButton4 = 2131165444;
			
			public const int radioButton5 = 2131165445;
			
			public const int radioButton6 = 2131165446;
			
			public const int radioButton7 = 2131165447;
			
			public const int radioButton8 = 2131165448;
			
			public const int radioButton9 = 2131165449;
			
			public const int radioGroup1 = 2131165450;
			
			public const int radioGroup2 = 2131165451;
			
			public const int reason = 2131166088;
			
			public const int refButton = 2131165452;
			
			public const int referenceLayout = 2131165453;
			
			public const int relativeLayout1 = 2131165454;
			
			public const int relativeLayout2 = 2131165455;
			
			public const int removeButton = 2131165456;
			
			public const int resetButton = 2131165457;
			
			public const int resetFilterButton = 2131165458;
			
			public const int resetScanButton = 2131165459;
			
			public const int residualPieces = 2131165460;
			
			public const int returnListView = 2131165461;
			
			public const int right = 2131165462;
			
			public const int right_icon = 2131165463;
			
			public const int right_side = 2131165464;
			
			public const int route = 2131165465;
			
			public const int satchelText = 2131165466;
			
			public const int satellite = 2131165467;
			
			public const int scan1Button = 2131165468;
			
			public const int scan2Button = 2131165469;
			
			public const int scanLayout = 2131165470;
			
			public const int scanned = 2131165471;
			
			public const int scannerLayout = 2131165472;
			
			public const int scannerLoadFrame = 2131165473;
			
			public const int scrollView1 = 2131165474;
			
			public const int secondarySortButton = 2131165475;
			
			public const int serviceLevel = 2131165476;
			
			public const int serviceLevelButton = 2131165477;
			
			public const int showHidden = 2131165478;
			
			public const int showScannedTotes = 2131165479;
			
			public const int signButton = 2131165480;
			
			public const int signInButton = 2131165481;
			
			public const int signOutButton = 2131165482;
			
			public const int signatureButtonLayout = 2131165483;
			
			public const int signatureLayout = 2131165484;
			
			public const int signatureLoadFrame = 2131165485;
			
			public const int signatureView = 2131165486;
			
			public const int signature_canvas = 2131165487;
			
			public const int signature_line = 2131165488;
			
			public const int signature_prompt = 2131165489;
			
			public const int singleItemButton = 2131165490;
			
			public const int singleItemLayout = 2131165491;
			
			public const int sortOptions = 2131165492;
			
			public const int sortTitle = 2131165493;
			
			public const int special_effects_controller_view_tag = 2131165494;
			
			public const int standard = 2131165495;
			
			public const int standardOptions = 2131165496;
			
			public const int start = 2131165497;
			
			public const int stationListView = 2131165498;
			
			public const int status = 2131165499;
			
			public const int statusButton = 2131165500;
			
			public const int statusLayout = 2131165501;
			
			public const int status_bar_latest_event_content = 2131165502;
			
			public const int tag_accessibility_actions = 2131165503;
			
			public const int tag_accessibility_clickable_spans = 2131165504;
			
			public const int tag_accessibility_heading = 2131165505;
			
			public const int tag_accessibility_pane_title = 2131165506;
			
			public const int tag_on_apply_window_listener = 2131165507;
			
			public const int tag_on_receive_content_listener = 2131165508;
			
			public const int tag_on_receive_content_mime_types = 2131165509;
			
			public const int tag_screen_reader_focusable = 2131165510;
			
			public const int tag_state_description = 2131165511;
			
			public const int tag_transition_group = 2131165512;
			
			public const int tag_unhandled_key_event_manager = 2131165513;
			
			public const int tag_unhandled_key_listeners = 2131165514;
			
			public const int tag_window_insets_animation_callback = 2131165515;
			
			public const int terrain = 2131165516;
			
			public const int text = 2131165517;
			
			public const int text2 = 2131165518;
			
			public const int textView1 = 2131165519;
			
			public const int textView11 = 2131165520;
			
			public const int textView13 = 2131165521;
			
			public const int textView2 = 2131165522;
			
			public const int textView3 = 2131165523;
			
			public const int textView4 = 2131165524;
			
			public const int textView5 = 2131165525;
			
			public const int textView7 = 2131165526;
			
			public const int textView8 = 2131165527;
			
			public const int textView9 = 2131165528;
			
			public const int time = 2131165529;
			
			public const int title = 2131165530;
			
			public const int titleLayout = 2131165531;
			
			public const int top = 2131165532;
			
			public const int totalDeliveries = 2131165533;
			
			public const int totalItems = 2131165534;
			
			public const int totalScanned = 2131165535;
			
			public const int totalScannedLayout = 2131165536;
			
			public const int totalText = 2131165537;
			
			public const int totalTrips = 2131165538;
			
			public const int toteBarcodeButton = 2131165539;
			
			public const int toteCancelButton = 2131165540;
			
			public const int toteId = 2131165541;
			
			public const int toteLayout = 2131165542;
			
			public const int toteListView = 2131165543;
			
			public const int toteOkButton = 2131165544;
			
			public const int toteScanLayout = 2131165545;
			
			public const int toteScannerLayout = 2131165546;
			
			public const int tripDetailsLayout = 2131165547;
			
			public const int tripId = 2131165548;
			
			public const int tripIdLayout = 2131165549;
			
			public const int tripListBase = 2131165550;
			
			public const int tripListLayout = 2131165551;
			
			public const int tripListView = 2131165552;
			
			public const int tripViewCompanyAddress = 2131165553;
			
			public const int tripViewCompanyName = 2131165554;
			
			public const int tripViewDueTime = 2131165555;
			
			public const int tripViewImageBar = 2131165556;
			
			public const int tripViewPackageType = 2131165557;
			
			public const int tripViewPieces = 2131165558;
			
			public const int tripViewServiceLevel = 2131165559;
			
			public const int tripViewWeight = 2131165560;
			
			public const int undeliverableButton = 2131165561;
			
			public const int undeliverableItems = 2131165562;
			
			public const int undeliverableLayout = 2131165563;
			
			public const int undeliverableText = 2131165564;
			
			public const int undeliverableTrips = 2131165565;
			
			public const int updateText = 2131165566;
			
			public const int updateTripButton = 2131165567;
			
			public const int upliftHeading = 2131165568;
			
			public const int useTestingServerCheckBox = 2131165569;
			
			public const int userName = 2131165570;
			
			public const int view_tree_lifecycle_owner = 2131165571;
			
			public const int view_tree_saved_state_registry_owner = 2131165572;
			
			public const int view_tree_view_model_store_owner = 2131165573;
			
			public const int visibilityButton = 2131165574;
			
			public const int visible_removing_fragment_view_tag = 2131165575;
			
			public const int waitingForTrips = 2131165576;
			
			public const int waitingLayout = 2131165577;
			
			public const int waitingTitle = 2131165578;
			
			public const int waitingTripsLayout = 2131165579;
			
			public const int warehouseListView = 2131165580;
			
			public const int warehouseScanLayout = 2131165581;
			
			public const int weight = 2131165582;
			
			public const int weightLayout = 2131165583;
			
			public const int wide = 2131165584;
			
			public const int zone = 2131165585;
			
			public const int zoneFilter = 2131165586;
			
			public const int zoneFilterLayout = 2131165587;
			
			public const int zxingScannerButton = 2131165588;
			
			public const int BReason = 2131166388;
			
			public const int pickupDeliveries = 2131165589;
			
			public const int driverPickup = 2131165590;
			
			public const int DockTransfer = 2131165591;
			
			public const int LanreZo = 2131165592;
			
			public const int scan1Scan2 = 2131165593;
			
			public const int Lanvaria = 2131165594;
			
			public const int LanvariaDsdDeliveries = 2131165595;
			
			public const int LanvariaAudit = 2131165596;
			
			public const int LanvariaClaims = 2131165597;
			
			public const int LanvariaCrossDock = 2131165598;
			
			public const int LanvariaStartTrack = 2131165599;
			
			public const int Metro = 2131165600;
			
			public const int metroDriverVerification = 2131165601;
			
			public const int metroWarehouseScan = 2131165602;
			
			public const int metroDsdDeliveries = 2131165603;
			
			public const int metroClaims = 2131165604;
			
			public const int metroBuild = 2131165605;
			
			public const int metroLoad = 2131165606;
			
			public const int metroUnload = 2131165607;
			
			public const int metroCreateEdit = 2131165608;
			
			public const int metroDestructionTrailer = 2131165609;
			
			public const int metroForeignWaybill = 2131165610;
			
			public const int metroRcClaim = 2131165611;
			
			public const int metroTotePickup = 2131165612;
			
			public const int Priority = 2131165613;
			
			public const int priorityDeliveries = 2131165614;
			
			public const int priorityPickupByBarcode = 2131165615;
			
			public const int priorityClaims = 2131165616;
			
			public const int password = 2131165617;
			
			public const int Sort_Heading = 2131165618;
			
			public const int SortByStatus = 2131165619;
			
			public const int SortById = 2131165620;
			
			public const int SortByDueDate = 2131165621;
			
			public const int SortByAccountId = 2131165622;
			
			public const int SortByAccountNumber = 2131165623;
			
			public const int SortByCompany = 2131165624;
			
			public const int SortByReference = 2131165625;
			
			public const int SortByNew = 2131165626;
			
			public const int SortByServiceLevel = 2131165627;
			
			public const int ShowAll = 2131165628;
			
			public const int ShowPickup = 2131165629;
			
			public const int ShowDelivery = 2131165630;
			
			public const int ShowOnlyNew = 2131165631;
			
			public const int SignatureLayout = 2131165632;
			
			public const int SignaturePad = 2131165633;
			
			public const int SignatureCancel = 2131165634;
			
			public const int SignatureAccept = 2131165635;
			
			public const int BarcodeLayout = 2131165636;
			
			public const int BarcodeInput = 2131165637;
			
			public const int BarcodeAccept = 2131165638;
			
			public const int BarcodeCancel = 2131165639;
			
			public const int ZxingScannerButton = 2131165640;
			
			public const int RlWaitForTrips = 2131165641;
			
			public const int TvDpWaitingTripsTitle = 2131165642;
			
			public const int RlDpMainLayout = 2131165643;
			
			public const int TvDpTitle = 2131165644;
			
			public const int TvBillingAccount = 2131165645;
			
			public const int FdDpDynamic = 2131165646;
			
			public const int LlDpTotalScanned = 2131165647;
			
			public const int TvDpTotalScanned = 2131165648;
			
			public const int LvDriverPickup = 2131165649;
			
			public const int LlDpButtons = 2131165650;
			
			public const int BAccept = 2131165651;
			
			public const int BDpCancelDelivery = 2131165652;
			
			public const int BFutile = 2131165653;
			
			public const int DpDetails = 2131165654;
			
			public const int LlTripId = 2131165655;
			
			public const int TvDpId = 2131165656;
			
			public const int LlTripDetail = 2131165657;
			
			public const int TvDpService = 2131165658;
			
			public const int TvDpPackageType = 2131165659;
			
			public const int TvDpDueTime = 2131165660;
			
			public const int LlReference = 2131165661;
			
			public const int TvDpReference = 2131165662;
			
			public const int LlPiecesWeight = 2131165663;
			
			public const int TvDpPieces = 2131165664;
			
			public const int LlWeight = 2131165665;
			
			public const int TvDpWeight = 2131165666;
			
			public const int LlPallets = 2131165667;
			
			public const int TvDpPallets = 2131165668;
			
			public const int LlCharge = 2131165669;
			
			public const int TvChargeAmount = 2131165670;
			
			public const int LlPUPiecesDetail = 2131165671;
			
			public const int TvDpPickupCompany = 2131165672;
			
			public const int TvDpPickupCompanyAddress = 2131165673;
			
			public const int TvDpPickupNotes = 2131165674;
			
			public const int TvDpPickupContact = 2131165675;
			
			public const int LlDeliverToDetail = 2131165676;
			
			public const int TvDpDeliveryCompany = 2131165677;
			
			public const int TvDpDeliveryAddress = 2131165678;
			
			public const int TvDpDeliveryNotes = 2131165679;
			
			public const int TvDpDeliveryContact = 2131165680;
			
			public const int LlDpPod = 2131165681;
			
			public const int TvDpPod = 2131165682;
			
			public const int EtDpPod = 2131165683;
			
			public const int TvUndeliverable = 2131165684;
			
			public const int LlUndeliverable = 2131165685;
			
			public const int BUndeliverable = 2131165686;
			
			public const int LlDelButtons = 2131165687;
			
			public const int BDpDetailsBack = 2131165688;
			
			public const int BSign = 2131165689;
			
			public const int BupDatePickup = 2131165690;
			
			public const int Sig = 2131165691;
			
			public const int ListViewLayout = 2131165692;
			
			public const int toteButton = 2131165693;
			
			public const int ToteScanner = 2131165694;
			
			public const int Landscape = 2131165695;
			
			public const int ExitButton = 2131165696;
			
			public const int CancelDeliveries = 2131165697;
			
			public const int tripID = 2131165698;
			
			public const int resetsCanned = 2131165699;
			
			public const int remove = 2131165700;
			
			public const int undeliverable = 2131165701;
			
			public const int singleItemSingle = 2131165702;
			
			public const int zoneFilterButton = 2131165703;
			
			public const int zoneFilterClear = 2131165704;
			
			public const int cancel = 2131165705;
			
			public const int tableRow = 2131165706;
			
			public const int DeliveryPickupImageView = 2131165707;
			
			public const int TripId = 2131165708;
			
			public const int ServiceLevel = 2131165709;
			
			public const int PackageType = 2131165710;
			
			public const int Pieces = 2131165711;
			
			public const int Weight = 2131165712;
			
			public const int DueTime = 2131165713;
			
			public const int Name = 2131165714;
			
			public const int addy = 2131165715;
			
			public const int Undeliverable = 2131165716;
			
			public const int showHiddenCheckbox = 2131165717;
			
			public const int landscapeCheckbox = 2131165718;
			
			public const int barcodeScanFragment = 2131165719;
			
			public const int inspectiontypesListview = 2131165720;
			
			public const int signaturePad = 2131165721;
			
			public const int navigationLayout = 2131165722;
			
			public const int cyrovelUnderscanButton = 2131165723;
			
			public const int closeNoButton = 2131165724;
			
			public const int signature = 2131165725;
			
			public const int OkButton = 2131165726;
			
			public const int tripidtext = 2131165727;
			
			public const int resetscan = 2131165728;
			
			public const int brokenseal = 2131165729;
			
			public const int failedhma = 2131165730;
			
			public const int faileddriverport = 2131165731;
			
			public const int WaitingLayout = 2131165732;
			
			public const int container = 2131165733;
			
			public const int Barcodes = 2131165734;
			
			public const int ShowSignedCheckBox = 2131165735;
			
			public const int CurrentDeliveryListView = 2131165736;
			
			public const int ClaimButton = 2131165737;
			
			public const int ClaimButton2 = 2131165738;
			
			public const int Barcode = 2131165739;
			
			public const int MercuryId = 2131165740;
			
			public const int CompanyName = 2131165741;
			
			public const int OrginalPieces = 2131165742;
			
			public const int DeliveryAddressLine1 = 2131165743;
			
			public const int BadScanReason = 2131165744;
			
			public const int FragmentMetroToteScanToteScanLayout = 2131165745;
			
			public const int FragmentMetroToteScanLocationLayout = 2131165746;
			
			public const int FragmentMetroToteScanLocationText = 2131165747;
			
			public const int FragmentNorletoUnloadTrailerBarcodeInputFragment = 2131165748;
			
			public const int FragmentMetroToteScanToteListView = 2131165749;
			
			public const int FragmentMetroToteScanToteOkButton = 2131165750;
			
			public const int FragmentMetroToteScanToteCancelButton = 2131165751;
			
			public const int FragmentMetroToteScanDetailsLayout = 2131165752;
			
			public const int FragmentMetroToteScanPodText = 2131165753;
			
			public const int FragmentMetroToteScanBackButton = 2131165754;
			
			public const int FragmentMetroToteScanSignButton = 2131165755;
			
			public const int FragmentMetroToteScanPickupButton = 2131165756;
			
			public const int FragmentMetroToteScanSignatureLayout = 2131165757;
			
			public const int FragmentNorletoUnloadTrailerHeader = 2131165758;
			
			public const int FragmentNorletoUnloadTrailerProNumberText = 2131165759;
			
			public const int FragmentNorletoUnloadTrailerListView = 2131165760;
			
			public const int FragmentNorletoUnloadTrailerFinaliseButton = 2131165761;
			
			public const int FragmentNorletoUnloadTrailerCancelButton = 2131165762;
			
			public const int driverPickupByTripIdLocationLayout = 2131165763;
			
			public const int statusFragment = 2131165764;
			
			public const int priorityPickupListView = 2131165765;
			
			public const int Pharmacy = 2131165766;
			
			public const int Route = 2131165767;
			
			public const int ClearButton = 2131165768;
			
			public const int NextButton = 2131165769;
			
			public const int CloseButton = 2131165770;
			
			public const int BackgroundFrame = 2131165771;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			public const int cancel_button_image_alpha = 2131230720;
			
			public const int google_play_services_version = 2131230721;
			
			public const int status_bar_notification_info_maxnum = 2131230722;
			
			static Integer() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			public const int _Blank = 2131296256;
			
			public const int _Main = 2131296257;
			
			public const int Activity_ConfirmTrips = 2131296258;
			
			public const int Activity_CrossDockFinialise = 2131296259;
			
			public const int Activity_PickupDeliveriesOptions = 2131296260;
			
			public const int Activity_Sort = 2131296261;
			
			public const int Activity_UndeliverableReason = 2131296262;
			
			public const int Activity_Visibility = 2131296263;
			
			public const int custom_dialog = 2131296264;
			
			public const int Fragment_BarcodeInputV2 = 2131296265;
			
			public const int Fragment_ClaimsStandard = 2131296266;
			
			public const int Fragment_CrossDock = 2131296267;
			
			public const int Fragment_Login = 2131296268;
			
			public const int Fragment_PickupDelivery = 2131296269;
			
			public const int Fragment_Signature = 2131296270;
			
			public const int Fragment_WaitUntilActive = 2131296271;
			
			public const int ListViewRow_CheckBoxes = 2131296272;
			
			public const int ListViewRow_ClaimPieces = 2131296273;
			
			public const int ListViewRow_ClaimStandard = 2131296274;
			
			public const int ListViewRow_ConfirmTrips = 2131296275;
			
			public const int ListViewRow_RadioButtons = 2131296276;
			
			public const int ListViewRow_String = 2131296277;
			
			public const int ListViewRow_Trip = 2131296278;
			
			public const int Metro_Activity_DeliveryOptions = 2131296279;
			
			public const int Metro_Activity_DsdDriVerificationOptions = 2131296280;
			
			public const int Metro_Activity_WarehouseResolve = 2131296281;
			
			public const int Metro_Fragment_Build = 2131296282;
			
			public const int Metro_Fragment_DsdDriverVerification = 2131296283;
			
			public const int Metro_Fragment_ForeignWaybill = 2131296284;
			
			public const int Metro_Fragment_Load = 2131296285;
			
			public const int Metro_Fragment_PickupDelivery = 2131296286;
			
			public const int Metro_Fragment_PickupTote = 2131296287;
			
			public const int Metro_Fragment_UnLoad = 2131296288;
			
			public const int Metro_Fragment_WarehouseScan = 2131296289;
			
			public const int Metro_ListViewRow_DsdDriverVerification = 2131296290;
			
			public const int Metro_ListViewRow_Missing = 2131296291;
			
			public const int Metro_ListViewRow_WarehouseScan = 2131296292;
			
			public const int notification_action = 2131296293;
			
			public const int notification_action_tombstone = 2131296294;
			
			public const int notification_media_action = 2131296295;
			
			public const int notification_media_cancel_action = 2131296296;
			
			public const int notification_template_big_media = 2131296297;
			
			public const int notification_template_big_media_custom = 2131296298;
			
			public const int notification_template_big_media_narrow = 2131296299;
			
			public const int notification_template_big_media_narrow_custom = 2131296300;
			
			public const int notification_template_custom_big = 2131296301;
			
			public const int notification_template_icon_group = 2131296302;
			
			public const int notification_template_lines_media = 2131296303;
			
			public const int notification_template_media = 2131296304;
			
			public const int notification_template_media_custom = 2131296305;
			
			public const int notification_template_part_chronometer = 2131296306;
			
			public const int notification_template_part_time = 2131296307;
			
			public const int Lanvaria_Activity_Audit = 2131296308;
			
			public const int Lanvaria_Activity_ClaimsStandard = 2131296309;
			
			public const int Lanvaria_Activity_DsdDriVerificationOptions = 2131296310;
			
			public const int Lanvaria_Activity_PickupDelivery = 2131296311;
			
			public const int Lanvaria_Activity_Satchel = 2131296312;
			
			public const int Lanvaria_Activity_SelectReason = 2131296313;
			
			public const int Lanvaria_Activity_Bellador = 2131296314;
			
			public const int Lanvaria_ListViewRow_AuditPieces = 2131296315;
			
			public const int Lanvaria_ListViewRow_ClaimPieces = 2131296316;
			
			public const int Priority_Activity_SelectDeliveryStation = 2131296317;
			
			public const int Priority_Activity_SelectReason = 2131296318;
			
			public const int Priority_Activity_SelectRoute = 2131296319;
			
			public const int Priority_Fragment_PickupByBarcode = 2131296320;
			
			public const int signature_pad_layout = 2131296321;
			
			public const int zxingscanneractivitylayout = 2131296322;
			
			public const int zxingscannerfragmentlayout = 2131296323;
			
			public const int Sort = 2131296324;
			
			public const int Visibility = 2131296325;
			
			public const int Signature = 2131296326;
			
			public const int BarcodeInput = 2131296327;
			
			public const int Blank = 2131296328;
			
			public const int FDriverPickup = 2131296329;
			
			public const int AcceptJobMetroStandard = 2131296330;
			
			public const int LanvariaTripsFragment = 2131296331;
			
			public const int ClaimsPieces = 2131296332;
			
			public const int fragment_droid = 2131296333;
			
			public const int CustomerLanvariaAudit = 2131296334;
			
			public const int LanvariaScanSatchel = 2131296335;
			
			public const int customers_lanvaria_selectreason_activity = 2131296336;
			
			public const int customers_lanvaria_driververify_options = 2131296337;
			
			public const int metro_scan_options = 2131296338;
			
			public const int metro_driververify_options = 2131296339;
			
			public const int metro_ndc_list_item = 2131296340;
			
			public const int metro_warehouse_list_item = 2131296341;
			
			public const int Fragment_MetroToteScan = 2131296342;
			
			public const int Fragment_NorletoUnloadTrailer = 2131296343;
			
			public const int PriorityPickupByBarcode = 2131296344;
			
			public const int PrioritySelectRouteScreen = 2131296345;
			
			public const int LanvariaClaimsScreen = 2131296346;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Raw {
			
			public const int BadScan = 2131361792;
			
			public const int CameraClick = 2131361793;
			
			public const int DebugBeep = 2131361794;
			
			public const int WarehouseNotify = 2131361795;
			
			public const int BarcodeBad = 2131361796;
			
			public const int BarcodeDebugBeep = 2131361797;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class String {
			
			public const int ApplicationName = 2131427328;
			
			public const int common_google_play_services_enable_button = 2131427329;
			
			public const int common_google_play_services_enable_text = 2131427330;
			
			public const int common_google_play_services_enable_title = 2131427331;
			
			public const int common_google_play_services_install_button = 2131427332;
			
			public const int common_google_play_services_install_text = 2131427333;
			
			public const int common_google_play_services_install_title = 2131427334;
			
			public const int common_google_play_services_notification_channel_name = 2131427335;
			
			public const int common_google_play_services_notification_ticker = 2131427336;
			
			public const int common_google_play_services_unknown_issue = 2131427337;
			
			public const int common_google_play_services_unsupported_text = 2131427338;
			
			public const int common_google_play_services_update_button = 2131427339;
			
			public const int common_google_play_services_update_text = 2131427340;
			
			public const int common_google_play_services_update_title = 2131427341;
			
			public const int common_google_play_services_updating_text = 2131427342;
			
			public const int common_google_play_services_wear_update_text = 2131427343;
			
			public const int common_open_on_phone = 2131427344;
			
			public const int common_signin_button_text = 2131427345;
			
			public const int common_signin_button_text_long = 2131427346;
			
			public const int signature_pad_caption_text = 2131427347;
			
			public const int signature_pad_clear_label_text = 2131427348;
			
			public const int signature_pad_prompt_text = 2131427349;
			
			public const int status_bar_notification_info_overflow = 2131427350;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			public const int TextAppearance_Compat_Notification = 2131492864;
			
			public const int TextAppearance_Compat_Notification_Info = 2131492865;
			
			public const int TextAppearance_Compat_Notification_Info_Media = 2131492866;
			
			public const int TextAppearance_Compat_Notification_Line2 = 2131492867;
			
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131492868;
			
			public const int TextAppearance_Compat_Notification_Media = 2131492869;
			
			public const int TextAppearance_Compat_Notification_Time = 2131492870;
			
			public const int TextAppearance_Compat_Notification_Time_Media = 2131492871;
			
			public const int TextAppearance_Compat_Notification_Title = 2131492872;
			
			public const int TextAppearance_Compat_Notification_Title_Media = 2131492873;
			
			public const int Widget_Compat_NotificationActionContainer = 2131492874;
			
			public const int Widget_Compat_NotificationActionText = 2131492875;
			
			public const int Widget_Support_CoordinatorLayout = 2131492876;
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			public static int[] ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130903040};
			
			public const int ColorStateListItem_alpha = 2;
			
			public const int ColorStateListItem_android_alpha = 1;
			
			public const int ColorStateListItem_android_color = 0;
			
			public static int[] CoordinatorLayout = new int[] {
					2130903074,
					2130903094};
			
			public const int CoordinatorLayout_keylines = 0;
			
			public static int[] CoordinatorLayout_Layout = new int[] {
					16842931,
					2130903079,
					2130903080,
					2130903081,
					2130903082,
					2130903083,
					2130903084};
			
			public const int CoordinatorLayout_Layout_android_layout_gravity = 0;
			
			public const int CoordinatorLayout_Layout_layout_anchor = 1;
			
			public const int CoordinatorLayout_Layout_layout_anchorGravity = 2;
			
			public const int CoordinatorLayout_Layout_layout_behavior = 3;
			
			public const int CoordinatorLayout_Layout_layout_dodgeInsetEdges = 4;
			
			public const int CoordinatorLayout_Layout_layout_insetEdge = 5;
			
			public const int CoordinatorLayout_Layout_layout_keyline = 6;
			
			public const int CoordinatorLayout_statusBarBackground = 1;
			
			public static int[] DrawerLayout = new int[] {
					2130903060};
			
			public const int DrawerLayout_elevation = 0;
			
			public static int[] FontFamily = new int[] {
					2130903062,
					2130903063,
					2130903064,
					2130903065,
					2130903066,
					2130903067,
					2130903068};
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					16844143,
					16844144,
					2130903061,
					2130903069,
					2130903070,
					2130903071,
					2130903098};
			
			public const int FontFamilyFont_android_font = 0;
			
			public const int FontFamilyFont_android_fontStyle = 2;
			
			public const int FontFamilyFont_android_fontVariationSettings = 4;
			
			public const int FontFamilyFont_android_fontWeight = 1;
			
			public const int FontFamilyFont_android_ttcIndex = 3;
			
			public const int FontFamilyFont_font = 5;
			
			public const int FontFamilyFont_fontStyle = 6;
			
			public const int FontFamilyFont_fontVariationSettings = 7;
			
			public const int FontFamilyFont_fontWeight = 8;
			
			public const int FontFamilyFont_ttcIndex = 9;
			
			public const int FontFamily_fontProviderAuthority = 0;
			
			public const int FontFamily_fontProviderCerts = 1;
			
			public const int FontFamily_fontProviderFetchStrategy = 2;
			
			public const int FontFamily_fontProviderFetchTimeout = 3;
			
			public const int FontFamily_fontProviderPackage = 4;
			
			public const int FontFamily_fontProviderQuery = 5;
			
			public const int FontFamily_fontProviderSystemFontFamily = 6;
			
			public static int[] Fragment = new int[] {
					16842755,
					16842960,
					16842961};
			
			public static int[] FragmentContainerView = new int[] {
					16842755,
					16842961};
			
			public const int FragmentContainerView_android_name = 0;
			
			public const int FragmentContainerView_android_tag = 1;
			
			public const int Fragment_android_id = 1;
			
			public const int Fragment_android_name = 0;
			
			public const int Fragment_android_tag = 2;
			
			public static int[] GradientColor = new int[] {
					16843165,
					16843166,
					16843169,
					16843170,
					16843171,
					16843172,
					16843265,
					16843275,
					16844048,
					16844049,
					16844050,
					16844051};
			
			public static int[] GradientColorItem = new int[] {
					16843173,
					16844052};
			
			public const int GradientColorItem_android_color = 0;
			
			public const int GradientColorItem_android_offset = 1;
			
			public const int GradientColor_android_centerColor = 7;
			
			public const int GradientColor_android_centerX = 3;
			
			public const int GradientColor_android_centerY = 4;
			
			public const int GradientColor_android_endColor = 1;
			
			public const int GradientColor_android_endX = 10;
			
			public const int GradientColor_android_endY = 11;
			
			public const int GradientColor_android_gradientRadius = 5;
			
			public const int GradientColor_android_startColor = 0;
			
			public const int GradientColor_android_startX = 8;
			
			public const int GradientColor_android_startY = 9;
			
			public const int GradientColor_android_tileMode = 6;
			
			public const int GradientColor_android_type = 2;
			
			public static int[] LoadingImageView = new int[] {
					2130903053,
					2130903072,
					2130903073};
			
			public const int LoadingImageView_circleCrop = 0;
			
			public const int LoadingImageView_imageAspectRatio = 1;
			
			public const int LoadingImageView_imageAspectRatioAdjust = 2;
			
			public static int[] MapAttrs = new int[] {
					2130903041,
					2130903043,
					2130903044,
					2130903045,
					2130903046,
					2130903047,
					2130903048,
					2130903049,
					2130903075,
					2130903076,
					2130903077,
					2130903078,
					2130903085,
					2130903086,
					2130903099,
					2130903100,
					2130903101,
					2130903102,
					2130903103,
					2130903104,
					2130903105,
					2130903106,
					2130903107,
					2130903108};
			
			public const int MapAttrs_ambientEnabled = 0;
			
			public const int MapAttrs_cameraBearing = 1;
			
			public const int MapAttrs_cameraMaxZoomPreference = 2;
			
			public const int MapAttrs_cameraMinZoomPreference = 3;
			
			public const int MapAttrs_cameraTargetLat = 4;
			
			public const int MapAttrs_cameraTargetLng = 5;
			
			public const int MapAttrs_cameraTilt = 6;
			
			public const int MapAttrs_cameraZoom = 7;
			
			public const int MapAttrs_latLngBoundsNorthEastLatitude = 8;
			
			public const int MapAttrs_latLngBoundsNorthEastLongitude = 9;
			
			public const int MapAttrs_latLngBoundsSouthWestLatitude = 10;
			
			public const int MapAttrs_latLngBoundsSouthWestLongitude = 11;
			
			public const int MapAttrs_liteMode = 12;
			
			public const int MapAttrs_mapType = 13;
			
			public const int MapAttrs_uiCompass = 14;
			
			public const int MapAttrs_uiMapToolbar = 15;
			
			public const int MapAttrs_uiRotateGestures = 16;
			
			public const int MapAttrs_uiScrollGestures = 17;
			
			public const int MapAttrs_uiScrollGesturesDuringRotateOrZoom = 18;
			
			public const int MapAttrs_uiTiltGestures = 19;
			
			public const int MapAttrs_uiZoomControls = 20;
			
			public const int MapAttrs_uiZoomGestures = 21;
			
			public const int MapAttrs_useViewLifecycle = 22;
			
			public const int MapAttrs_zOrderOnTop = 23;
			
			public static int[] SignaturePadView = new int[] {
					2130903050,
					2130903051,
					2130903052,
					2130903054,
					2130903055,
					2130903056,
					2130903088,
					2130903089,
					2130903090,
					2130903091,
					2130903092,
					2130903093,
					2130903095,
					2130903096};
			
			public const int SignaturePadView_captionText = 0;
			
			public const int SignaturePadView_captionTextColor = 1;
			
			public const int SignaturePadView_captionTextSize = 2;
			
			public const int SignaturePadView_clearLabelText = 3;
			
			public const int SignaturePadView_clearLabelTextColor = 4;
			
			public const int SignaturePadView_clearLabelTextSize = 5;
			
			public const int SignaturePadView_signatureLineColor = 6;
			
			public const int SignaturePadView_signatureLineSpacing = 7;
			
			public const int SignaturePadView_signatureLineWidth = 8;
			
			public const int SignaturePadView_signaturePromptText = 9;
			
			public const int SignaturePadView_signaturePromptTextColor = 10;
			
			public const int SignaturePadView_signaturePromptTextSize = 11;
			
			public const int SignaturePadView_strokeColor = 12;
			
			public const int SignaturePadView_strokeWidth = 13;
			
			public static int[] SignInButton = new int[] {
					2130903042,
					2130903057,
					2130903087};
			
			public const int SignInButton_buttonSize = 0;
			
			public const int SignInButton_colorScheme = 1;
			
			public const int SignInButton_scopeUris = 2;
			
			public static int[] SwipeRefreshLayout = new int[] {
					2130903097};
			
			public const int SwipeRefreshLayout_swipeRefreshLayoutProgressSpinnerBackgroundColor = 0;
			
			static Styleable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public class Xml {
			
			public const int file_paths = 2131623936;
			
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
