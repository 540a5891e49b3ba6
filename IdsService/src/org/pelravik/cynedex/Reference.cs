namespace IdsService.org.pelravik.cynedex {
    
    
#pragma warning disable 1591

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://remote.server.id.com/")]
    public partial class norletoScanningOntoDestructionTrailer {
        
        private string authTokenField;
        
        private string trailerNumberField;
        
        private string[] barcodesInReferenceFieldField;
        
        private string pODField;
        
        private string signatureField;
        
        private int signatureWidthField;
        
        private bool signatureWidthFieldSpecified;
        
        private int signatureHeightField;
        
        private bool signatureHeightFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string authToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string trailerNumber {
            get {
                return this.trailerNumberField;
            }
            set {
                this.trailerNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("barcodesInReferenceField", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField {
            get {
                return this.barcodesInReferenceFieldField;
            }
            set {
                this.barcodesInReferenceFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string POD {
            get {
                return this.pODField;
            }
            set {
                this.pODField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int signatureWidth {
            get {
                return this.signatureWidthField;
            }
            set {
                this.signatureWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signatureWidthSpecified {
            get {
                return this.signatureWidthFieldSpecified;
            }
            set {
                this.signatureWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int signatureHeight {
            get {
                return this.signatureHeightField;
            }
            set {
                this.signatureHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signatureHeightSpecified {
            get {
                return this.signatureHeightFieldSpecified;
            }
            set {
                this.signatureHeightFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://remote.server.id.com/")]
    public partial class norletoReturnCageToDestructionTrailer {
        
        private string authTokenField;
        
        private string[] binIdsField;
        
        private string[] waybillNumbersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string authToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("binIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] binIds {
            get {
                return this.binIdsField;
            }
            set {
                this.binIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("waybillNumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] waybillNumbers {
            get {
                return this.waybillNumbersField;
            }
            set {
                this.waybillNumbersField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://remote.server.id.com/")]
    public partial class norletoEditingExistingBinsCreateIfNecessary {
        
        private string authTokenField;
        
        private string[] barcodesInReferenceFieldField;
        
        private string binField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string authToken {
            get {
                return this.authTokenField;
            }
            set {
                this.authTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("barcodesInReferenceField", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField {
            get {
                return this.barcodesInReferenceFieldField;
            }
            set {
                this.barcodesInReferenceFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bin {
            get {
                return this.binField;
            }
            set {
                this.binField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://remote.server.id.com/")]
    public partial class remoteAccountValue {
        
        private string internalIdField;
        
        private string resellerIdField;
        
        private string accountIdField;
        
        private string adminUserIdField;
        
        private bool isEnabledField;
        
        private bool isArchivedField;
        
        private bool isResellerField;
        
        private bool isAutoDispatchField;
        
        private bool isTripEntryReferenceFieldMandatoryField;
        
        private bool isTripEntryReferenceFieldMandatoryFieldSpecified;
        
        private string companyNameField;
        
        private string companyPhoneField;
        
        private string companyFaxField;
        
        private string addressIdField;
        
        private string addressDescriptionField;
        
        private string addressSuiteField;
        
        private string addressStreetField;
        
        private string addressCityField;
        
        private string addressProvinceField;
        
        private string addressPcField;
        
        private string addressCountryField;
        
        private string addressNotesField;
        
        private long addressLastUpdatedField;
        
        private string billingAddressIdField;
        
        private string billingAddressDescriptionField;
        
        private string billingAddressSuiteField;
        
        private string billingAddressStreetField;
        
        private string billingAddressCityField;
        
        private string billingAddressProvinceField;
        
        private string billingAddressPcField;
        
        private string billingAddressCountryField;
        
        private string billingAddressNotesField;
        
        private long billingAddressLastUpdatedField;
        
        private System.DateTime createdField;
        
        private bool createdFieldSpecified;
        
        private string notesField;
        
        private string bnField;
        
        private int invoiceTypeField;
        
        private int paymentTypeField;
        
        private float invoiceCreditLimitField;
        
        private float lastInvoiceBalanceField;
        
        private System.DateTime lastInvoiceDateField;
        
        private bool lastInvoiceDateFieldSpecified;
        
        private System.DateTime lastPaymentDateField;
        
        private bool lastPaymentDateFieldSpecified;
        
        private long lastInvoiceIdField;
        
        private float outstandingField;
        
        private bool displayPrefShowPiecesField;
        
        private bool displayPrefPodDefaultOnField;
        
        private bool displayPrefSortOnClientRefField;
        
        private bool displayPrefInvoiceAddressDetailField;
        
        private int discountTypeField;
        
        private float discountValueField;
        
        private bool discountBeforeTaxesField;
        
        private int notificationTypeField;
        
        private string drlongField;
        
        private string drlatField;
        
        private string zoomField;
        
        private string tzField;
        
        private bool isLiteAccountField;
        
        private bool isPeekAccountField;
        
        private bool isFieldServicesAccountField;
        
        private bool isWaitMeasuredAtPickupField;
        
        private bool isTrialField;
        
        private bool isNonGpsAccountField;
        
        private long lastUpdatedField;
        
        private bool displayPrefChargeTotalsField;
        
        private bool displayPrefWaybillTotalField;
        
        private bool displayPrefTrailerScreenField;
        
        private int invoiceMethodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string internalId {
            get {
                return this.internalIdField;
            }
            set {
                this.internalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resellerId {
            get {
                return this.resellerIdField;
            }
            set {
                this.resellerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string adminUserId {
            get {
                return this.adminUserIdField;
            }
            set {
                this.adminUserIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isArchived {
            get {
                return this.isArchivedField;
            }
            set {
                this.isArchivedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isReseller {
            get {
                return this.isResellerField;
            }
            set {
                this.isResellerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isAutoDispatch {
            get {
                return this.isAutoDispatchField;
            }
            set {
                this.isAutoDispatchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isTripEntryReferenceFieldMandatory {
            get {
                return this.isTripEntryReferenceFieldMandatoryField;
            }
            set {
                this.isTripEntryReferenceFieldMandatoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isTripEntryReferenceFieldMandatorySpecified {
            get {
                return this.isTripEntryReferenceFieldMandatoryFieldSpecified;
            }
            set {
                this.isTripEntryReferenceFieldMandatoryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyPhone {
            get {
                return this.companyPhoneField;
            }
            set {
                this.companyPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyFax {
            get {
                return this.companyFaxField;
            }
            set {
                this.companyFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressId {
            get {
                return this.addressIdField;
            }
            set {
                this.addressIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressDescription {
            get {
                return this.addressDescriptionField;
            }
            set {
                this.addressDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressSuite {
            get {
                return this.addressSuiteField;
            }
            set {
                this.addressSuiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressStreet {
            get {
                return this.addressStreetField;
            }
            set {
                this.addressStreetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressCity {
            get {
                return this.addressCityField;
            }
            set {
                this.addressCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressProvince {
            get {
                return this.addressProvinceField;
            }
            set {
                this.addressProvinceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressPc {
            get {
                return this.addressPcField;
            }
            set {
                this.addressPcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressCountry {
            get {
                return this.addressCountryField;
            }
            set {
                this.addressCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string addressNotes {
            get {
                return this.addressNotesField;
            }
            set {
                this.addressNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long addressLastUpdated {
            get {
                return this.addressLastUpdatedField;
            }
            set {
                this.addressLastUpdatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressId {
            get {
                return this.billingAddressIdField;
            }
            set {
                this.billingAddressIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressDescription {
            get {
                return this.billingAddressDescriptionField;
            }
            set {
                this.billingAddressDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressSuite {
            get {
                return this.billingAddressSuiteField;
            }
            set {
                this.billingAddressSuiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressStreet {
            get {
                return this.billingAddressStreetField;
            }
            set {
                this.billingAddressStreetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressCity {
            get {
                return this.billingAddressCityField;
            }
            set {
                this.billingAddressCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressProvince {
            get {
                return this.billingAddressProvinceField;
            }
            set {
                this.billingAddressProvinceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressPc {
            get {
                return this.billingAddressPcField;
            }
            set {
                this.billingAddressPcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressCountry {
            get {
                return this.billingAddressCountryField;
            }
            set {
                this.billingAddressCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string billingAddressNotes {
            get {
                return this.billingAddressNotesField;
            }
            set {
                this.billingAddressNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long billingAddressLastUpdated {
            get {
                return this.billingAddressLastUpdatedField;
            }
            set {
                this.billingAddressLastUpdatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdSpecified {
            get {
                return this.createdFieldSpecified;
            }
            set {
                this.createdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bn {
            get {
                return this.bnField;
            }
            set {
                this.bnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int invoiceType {
            get {
                return this.invoiceTypeField;
            }
            set {
                this.invoiceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int paymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float invoiceCreditLimit {
            get {
                return this.invoiceCreditLimitField;
            }
            set {
                this.invoiceCreditLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float lastInvoiceBalance {
            get {
                return this.lastInvoiceBalanceField;
            }
            set {
                this.lastInvoiceBalanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastInvoiceDate {
            get {
                return this.lastInvoiceDateField;
            }
            set {
                this.lastInvoiceDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastInvoiceDateSpecified {
            get {
                return this.lastInvoiceDateFieldSpecified;
            }
            set {
                this.lastInvoiceDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastPaymentDate {
            get {
                return this.lastPaymentDateField;
            }
            set {
                this.lastPaymentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastPaymentDateSpecified {
            get {
                return this.lastPaymentDateFieldSpecified;
            }
            set {
                this.lastPaymentDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long lastInvoiceId {
            get {
                return this.lastInvoiceIdField;
            }
            set {
                this.lastInvoiceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float outstanding {
            get {
                return this.outstandingField;
            }
            set {
                this.outstandingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefShowPieces {
            get {
                return this.displayPrefShowPiecesField;
            }
            set {
                this.displayPrefShowPiecesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefPodDefaultOn {
            get {
                return this.displayPrefPodDefaultOnField;
            }
            set {
                this.displayPrefPodDefaultOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefSortOnClientRef {
            get {
                return this.displayPrefSortOnClientRefField;
            }
            set {
                this.displayPrefSortOnClientRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefInvoiceAddressDetail {
            get {
                return this.displayPrefInvoiceAddressDetailField;
            }
            set {
                this.displayPrefInvoiceAddressDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int discountType {
            get {
                return this.discountTypeField;
            }
            set {
                this.discountTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float discountValue {
            get {
                return this.discountValueField;
            }
            set {
                this.discountValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool discountBeforeTaxes {
            get {
                return this.discountBeforeTaxesField;
            }
            set {
                this.discountBeforeTaxesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int notificationType {
            get {
                return this.notificationTypeField;
            }
            set {
                this.notificationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string drlong {
            get {
                return this.drlongField;
            }
            set {
                this.drlongField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string drlat {
            get {
                return this.drlatField;
            }
            set {
                this.drlatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tz {
            get {
                return this.tzField;
            }
            set {
                this.tzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isLiteAccount {
            get {
                return this.isLiteAccountField;
            }
            set {
                this.isLiteAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isPeekAccount {
            get {
                return this.isPeekAccountField;
            }
            set {
                this.isPeekAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isFieldServicesAccount {
            get {
                return this.isFieldServicesAccountField;
            }
            set {
                this.isFieldServicesAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isWaitMeasuredAtPickup {
            get {
                return this.isWaitMeasuredAtPickupField;
            }
            set {
                this.isWaitMeasuredAtPickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isTrial {
            get {
                return this.isTrialField;
            }
            set {
                this.isTrialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isNonGpsAccount {
            get {
                return this.isNonGpsAccountField;
            }
            set {
                this.isNonGpsAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long lastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefChargeTotals {
            get {
                return this.displayPrefChargeTotalsField;
            }
            set {
                this.displayPrefChargeTotalsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefWaybillTotal {
            get {
                return this.displayPrefWaybillTotalField;
            }
            set {
                this.displayPrefWaybillTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool displayPrefTrailerScreen {
            get {
                return this.displayPrefTrailerScreenField;
            }
            set {
                this.displayPrefTrailerScreenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int invoiceMethod {
            get {
                return this.invoiceMethodField;
            }
            set {
                this.invoiceMethodField = value;
            }
        }
    }
}
