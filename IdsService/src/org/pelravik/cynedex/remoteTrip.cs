using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace IdsService.org.pelravik.cynedex
{
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    public partial class remoteTrip
    {
        private string internalIdField;

        private string resellerIdField;

        private string tripIdField;

        private long invoiceIdField;

        private bool invoicedField;

        private string serviceLevelField;

        private string packageTypeField;

        private string callTakerIdField;

        private int statusField;

        private bool modifiedField;

        private string currentZoneField;

        private string accountIdField;

        private string callerField;

        private string callerPhoneField;

        private string callerEmailField;

        private int piecesField;

        private float weightField;

        private float declaredValueAmountField;

        private DateTime callTimeField;

        private bool callTimeFieldSpecified;

        private DateTime readyTimeField;

        private bool readyTimeFieldSpecified;

        private DateTime deadlineTimeField;

        private bool deadlineTimeFieldSpecified;

        private string driverField;

        private string billingNotesField;

        private bool returnTripField;

        private bool dangerousGoodsField;

        private DateTime pickupTimeField;

        private bool pickupTimeFieldSpecified;

        private string pickupCompanyField;

        private string pickupNotesField;

        private string pickupContactField;

        private string pickupPhoneField;

        private string pickupZoneField;

        private string pickupEmailField;

        private string pickupAddressIdField;

        private string pickupResellerIdField;

        private string pickupAccountIdField;

        private string pickupDescriptionField;

        private string pickupSuiteField;

        private string pickupStreetField;

        private string pickupCityField;

        private string pickupProvinceField;

        private string pickupPcField;

        private string pickupCountryField;

        private string deliveryCompanyField;

        private string deliveryNotesField;

        private string deliveryContactField;

        private string deliveryPhoneField;

        private string deliveryZoneField;

        private string deliveryEmailField;

        private string deliveryAddressIdField;

        private string deliveryResellerIdField;

        private string deliveryAccountIdField;

        private string deliveryDescriptionField;

        private string deliverySuiteField;

        private string deliveryStreetField;

        private string deliveryCityField;

        private string deliveryProvinceField;

        private string deliveryPcField;

        private string deliveryCountryField;

        private float deliveryAmountField;

        private float miscAmountField;

        private float insuranceAmountField;

        private float weightAmountField;

        private DateTime deliveredTimeField;

        private bool deliveredTimeFieldSpecified;

        private int waitTimeMinsField;

        private float waitTimeAmountField;

        private float carChargeAmountField;

        private float redirectAmountField;

        private bool skipUpdateCommonAddressField;

        private float noGoodsAmountField;

        private float disbursementAmountField;

        private float totalAmountField;

        private float totalTaxAmountField;

        private float discountAmountField;

        private float totalFixedAmountField;

        private bool pODField;

        private bool mailDropField;

        private string readyTimeStringField;

        private string clientReferenceField;

        private bool isDriverPaidField;

        private bool isCashTripField;

        private bool isCashTripReconciledField;

        private string podNameField;

        private DateTime driverAssignTimeField;

        private bool driverAssignTimeFieldSpecified;

        private DateTime pickupArriveTimeField;

        private bool pickupArriveTimeFieldSpecified;

        private DateTime deliveryArriveTimeField;

        private bool deliveryArriveTimeFieldSpecified;

        private long lastUpdatedField;

        private float totalPayrollAmountField;

        private string palletsField;

        private float lengthField;

        private float widthField;

        private float heightField;

        private float weightOrigField;

        private string sigFilenameField;

        private int boardField;

        private bool disputedField;

        private bool carChargeField;

        private bool redirectField;

        private string sortOrderField;

        private bool dontFinalizeFlagField;

        private bool dontFinalizeFlagFieldSpecified;

        private DateTime dontFinalizeDateField;

        private bool dontFinalizeDateFieldSpecified;

        private bool readyToInvoiceFlagField;

        private bool readyToInvoiceFlagFieldSpecified;

        private string stopGroupNumberField;

        private DateTime driverPaidCommissionDateField;

        private bool driverPaidCommissionDateFieldSpecified;

        private bool modifiedTripFlagField;

        private bool modifiedTripFlagFieldSpecified;

        private DateTime modifiedTripDateField;

        private bool modifiedTripDateFieldSpecified;

        private DateTime receivedByIdsRouteDateField;

        private bool receivedByIdsRouteDateFieldSpecified;

        private DateTime processedByIdsRouteDateField;

        private bool processedByIdsRouteDateFieldSpecified;

        private int priorityStatusField;

        private bool priorityStatusFieldSpecified;

        private long priorityInvoiceIdField;

        private bool priorityInvoiceIdFieldSpecified;

        private string signatureField;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string internalId
        {
            get { return this.internalIdField; }
            set { this.internalIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string resellerId
        {
            get { return this.resellerIdField; }
            set { this.resellerIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string tripId
        {
            get { return this.tripIdField; }
            set { this.tripIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long invoiceId
        {
            get { return this.invoiceIdField; }
            set { this.invoiceIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool invoiced
        {
            get { return this.invoicedField; }
            set { this.invoicedField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string serviceLevel
        {
            get { return this.serviceLevelField; }
            set { this.serviceLevelField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string packageType
        {
            get { return this.packageTypeField; }
            set { this.packageTypeField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string callTakerId
        {
            get { return this.callTakerIdField; }
            set { this.callTakerIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int status
        {
            get { return this.statusField; }
            set { this.statusField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool modified
        {
            get { return this.modifiedField; }
            set { this.modifiedField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string currentZone
        {
            get { return this.currentZoneField; }
            set { this.currentZoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string accountId
        {
            get { return this.accountIdField; }
            set { this.accountIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string caller
        {
            get { return this.callerField; }
            set { this.callerField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string callerPhone
        {
            get { return this.callerPhoneField; }
            set { this.callerPhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string callerEmail
        {
            get { return this.callerEmailField; }
            set { this.callerEmailField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int pieces
        {
            get { return this.piecesField; }
            set { this.piecesField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float weight
        {
            get { return this.weightField; }
            set { this.weightField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float declaredValueAmount
        {
            get { return this.declaredValueAmountField; }
            set { this.declaredValueAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime callTime
        {
            get { return this.callTimeField; }
            set { this.callTimeField = value; }
        }

        [XmlIgnore]
        public bool callTimeSpecified
        {
            get { return this.callTimeFieldSpecified; }
            set { this.callTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime readyTime
        {
            get { return this.readyTimeField; }
            set { this.readyTimeField = value; }
        }

        [XmlIgnore]
        public bool readyTimeSpecified
        {
            get { return this.readyTimeFieldSpecified; }
            set { this.readyTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime deadlineTime
        {
            get { return this.deadlineTimeField; }
            set { this.deadlineTimeField = value; }
        }

        [XmlIgnore]
        public bool deadlineTimeSpecified
        {
            get { return this.deadlineTimeFieldSpecified; }
            set { this.deadlineTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string driver
        {
            get { return this.driverField; }
            set { this.driverField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string billingNotes
        {
            get { return this.billingNotesField; }
            set { this.billingNotesField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool returnTrip
        {
            get { return this.returnTripField; }
            set { this.returnTripField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool dangerousGoods
        {
            get { return this.dangerousGoodsField; }
            set { this.dangerousGoodsField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime pickupTime
        {
            get { return this.pickupTimeField; }
            set { this.pickupTimeField = value; }
        }

        [XmlIgnore]
        public bool pickupTimeSpecified
        {
            get { return this.pickupTimeFieldSpecified; }
            set { this.pickupTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupCompany
        {
            get { return this.pickupCompanyField; }
            set { this.pickupCompanyField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupNotes
        {
            get { return this.pickupNotesField; }
            set { this.pickupNotesField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupContact
        {
            get { return this.pickupContactField; }
            set { this.pickupContactField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupPhone
        {
            get { return this.pickupPhoneField; }
            set { this.pickupPhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupZone
        {
            get { return this.pickupZoneField; }
            set { this.pickupZoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupEmail
        {
            get { return this.pickupEmailField; }
            set { this.pickupEmailField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupAddressId
        {
            get { return this.pickupAddressIdField; }
            set { this.pickupAddressIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupResellerId
        {
            get { return this.pickupResellerIdField; }
            set { this.pickupResellerIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupAccountId
        {
            get { return this.pickupAccountIdField; }
            set { this.pickupAccountIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupDescription
        {
            get { return this.pickupDescriptionField; }
            set { this.pickupDescriptionField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupSuite
        {
            get { return this.pickupSuiteField; }
            set { this.pickupSuiteField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupStreet
        {
            get { return this.pickupStreetField; }
            set { this.pickupStreetField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupCity
        {
            get { return this.pickupCityField; }
            set { this.pickupCityField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupProvince
        {
            get { return this.pickupProvinceField; }
            set { this.pickupProvinceField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupPc
        {
            get { return this.pickupPcField; }
            set { this.pickupPcField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pickupCountry
        {
            get { return this.pickupCountryField; }
            set { this.pickupCountryField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryCompany
        {
            get { return this.deliveryCompanyField; }
            set { this.deliveryCompanyField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryNotes
        {
            get { return this.deliveryNotesField; }
            set { this.deliveryNotesField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryContact
        {
            get { return this.deliveryContactField; }
            set { this.deliveryContactField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryPhone
        {
            get { return this.deliveryPhoneField; }
            set { this.deliveryPhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryZone
        {
            get { return this.deliveryZoneField; }
            set { this.deliveryZoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryEmail
        {
            get { return this.deliveryEmailField; }
            set { this.deliveryEmailField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryAddressId
        {
            get { return this.deliveryAddressIdField; }
            set { this.deliveryAddressIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryResellerId
        {
            get { return this.deliveryResellerIdField; }
            set { this.deliveryResellerIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryAccountId
        {
            get { return this.deliveryAccountIdField; }
            set { this.deliveryAccountIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryDescription
        {
            get { return this.deliveryDescriptionField; }
            set { this.deliveryDescriptionField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliverySuite
        {
            get { return this.deliverySuiteField; }
            set { this.deliverySuiteField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryStreet
        {
            get { return this.deliveryStreetField; }
            set { this.deliveryStreetField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryCity
        {
            get { return this.deliveryCityField; }
            set { this.deliveryCityField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryProvince
        {
            get { return this.deliveryProvinceField; }
            set { this.deliveryProvinceField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryPc
        {
            get { return this.deliveryPcField; }
            set { this.deliveryPcField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string deliveryCountry
        {
            get { return this.deliveryCountryField; }
            set { this.deliveryCountryField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float deliveryAmount
        {
            get { return this.deliveryAmountField; }
            set { this.deliveryAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float miscAmount
        {
            get { return this.miscAmountField; }
            set { this.miscAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float insuranceAmount
        {
            get { return this.insuranceAmountField; }
            set { this.insuranceAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float weightAmount
        {
            get { return this.weightAmountField; }
            set { this.weightAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime deliveredTime
        {
            get { return this.deliveredTimeField; }
            set { this.deliveredTimeField = value; }
        }

        [XmlIgnore]
        public bool deliveredTimeSpecified
        {
            get { return this.deliveredTimeFieldSpecified; }
            set { this.deliveredTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int waitTimeMins
        {
            get { return this.waitTimeMinsField; }
            set { this.waitTimeMinsField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float waitTimeAmount
        {
            get { return this.waitTimeAmountField; }
            set { this.waitTimeAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float carChargeAmount
        {
            get { return this.carChargeAmountField; }
            set { this.carChargeAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float redirectAmount
        {
            get { return this.redirectAmountField; }
            set { this.redirectAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool skipUpdateCommonAddress
        {
            get { return this.skipUpdateCommonAddressField; }
            set { this.skipUpdateCommonAddressField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float noGoodsAmount
        {
            get { return this.noGoodsAmountField; }
            set { this.noGoodsAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float disbursementAmount
        {
            get { return this.disbursementAmountField; }
            set { this.disbursementAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float totalAmount
        {
            get { return this.totalAmountField; }
            set { this.totalAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float totalTaxAmount
        {
            get { return this.totalTaxAmountField; }
            set { this.totalTaxAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float discountAmount
        {
            get { return this.discountAmountField; }
            set { this.discountAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float totalFixedAmount
        {
            get { return this.totalFixedAmountField; }
            set { this.totalFixedAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool POD
        {
            get { return this.pODField; }
            set { this.pODField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool mailDrop
        {
            get { return this.mailDropField; }
            set { this.mailDropField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string readyTimeString
        {
            get { return this.readyTimeStringField; }
            set { this.readyTimeStringField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string clientReference
        {
            get { return this.clientReferenceField; }
            set { this.clientReferenceField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool isDriverPaid
        {
            get { return this.isDriverPaidField; }
            set { this.isDriverPaidField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool isCashTrip
        {
            get { return this.isCashTripField; }
            set { this.isCashTripField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool isCashTripReconciled
        {
            get { return this.isCashTripReconciledField; }
            set { this.isCashTripReconciledField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string podName
        {
            get { return this.podNameField; }
            set { this.podNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime driverAssignTime
        {
            get { return this.driverAssignTimeField; }
            set { this.driverAssignTimeField = value; }
        }

        [XmlIgnore]
        public bool driverAssignTimeSpecified
        {
            get { return this.driverAssignTimeFieldSpecified; }
            set { this.driverAssignTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime pickupArriveTime
        {
            get { return this.pickupArriveTimeField; }
            set { this.pickupArriveTimeField = value; }
        }

        [XmlIgnore]
        public bool pickupArriveTimeSpecified
        {
            get { return this.pickupArriveTimeFieldSpecified; }
            set { this.pickupArriveTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime deliveryArriveTime
        {
            get { return this.deliveryArriveTimeField; }
            set { this.deliveryArriveTimeField = value; }
        }

        [XmlIgnore]
        public bool deliveryArriveTimeSpecified
        {
            get { return this.deliveryArriveTimeFieldSpecified; }
            set { this.deliveryArriveTimeFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long lastUpdated
        {
            get { return this.lastUpdatedField; }
            set { this.lastUpdatedField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float totalPayrollAmount
        {
            get { return this.totalPayrollAmountField; }
            set { this.totalPayrollAmountField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pallets
        {
            get { return this.palletsField; }
            set { this.palletsField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float length
        {
            get { return this.lengthField; }
            set { this.lengthField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float width
        {
            get { return this.widthField; }
            set { this.widthField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float height
        {
            get { return this.heightField; }
            set { this.heightField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public float weightOrig
        {
            get { return this.weightOrigField; }
            set { this.weightOrigField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string sigFilename
        {
            get { return this.sigFilenameField; }
            set { this.sigFilenameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int board
        {
            get { return this.boardField; }
            set { this.boardField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool disputed
        {
            get { return this.disputedField; }
            set { this.disputedField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool carCharge
        {
            get { return this.carChargeField; }
            set { this.carChargeField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool redirect
        {
            get { return this.redirectField; }
            set { this.redirectField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string sortOrder
        {
            get { return this.sortOrderField; }
            set { this.sortOrderField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool dontFinalizeFlag
        {
            get { return this.dontFinalizeFlagField; }
            set { this.dontFinalizeFlagField = value; }
        }

        [XmlIgnore]
        public bool dontFinalizeFlagSpecified
        {
            get { return this.dontFinalizeFlagFieldSpecified; }
            set { this.dontFinalizeFlagFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime dontFinalizeDate
        {
            get { return this.dontFinalizeDateField; }
            set { this.dontFinalizeDateField = value; }
        }

        [XmlIgnore]
        public bool dontFinalizeDateSpecified
        {
            get { return this.dontFinalizeDateFieldSpecified; }
            set { this.dontFinalizeDateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool readyToInvoiceFlag
        {
            get { return this.readyToInvoiceFlagField; }
            set { this.readyToInvoiceFlagField = value; }
        }

        [XmlIgnore]
        public bool readyToInvoiceFlagSpecified
        {
            get { return this.readyToInvoiceFlagFieldSpecified; }
            set { this.readyToInvoiceFlagFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string stopGroupNumber
        {
            get { return this.stopGroupNumberField; }
            set { this.stopGroupNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime driverPaidCommissionDate
        {
            get { return this.driverPaidCommissionDateField; }
            set { this.driverPaidCommissionDateField = value; }
        }

        [XmlIgnore]
        public bool driverPaidCommissionDateSpecified
        {
            get { return this.driverPaidCommissionDateFieldSpecified; }
            set { this.driverPaidCommissionDateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool modifiedTripFlag
        {
            get { return this.modifiedTripFlagField; }
            set { this.modifiedTripFlagField = value; }
        }

        [XmlIgnore]
        public bool modifiedTripFlagSpecified
        {
            get { return this.modifiedTripFlagFieldSpecified; }
            set { this.modifiedTripFlagFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime modifiedTripDate
        {
            get { return this.modifiedTripDateField; }
            set { this.modifiedTripDateField = value; }
        }

        [XmlIgnore]
        public bool modifiedTripDateSpecified
        {
            get { return this.modifiedTripDateFieldSpecified; }
            set { this.modifiedTripDateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime receivedByIdsRouteDate
        {
            get { return this.receivedByIdsRouteDateField; }
            set { this.receivedByIdsRouteDateField = value; }
        }

        [XmlIgnore]
        public bool receivedByIdsRouteDateSpecified
        {
            get { return this.receivedByIdsRouteDateFieldSpecified; }
            set { this.receivedByIdsRouteDateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime processedByIdsRouteDate
        {
            get { return this.processedByIdsRouteDateField; }
            set { this.processedByIdsRouteDateField = value; }
        }

        [XmlIgnore]
        public bool processedByIdsRouteDateSpecified
        {
            get { return this.processedByIdsRouteDateFieldSpecified; }
            set { this.processedByIdsRouteDateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int priorityStatus
        {
            get { return this.priorityStatusField; }
            set { this.priorityStatusField = value; }
        }

        [XmlIgnore]
        public bool priorityStatusSpecified
        {
            get { return this.priorityStatusFieldSpecified; }
            set { this.priorityStatusFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long priorityInvoiceId
        {
            get { return this.priorityInvoiceIdField; }
            set { this.priorityInvoiceIdField = value; }
        }

        [XmlIgnore]
        public bool priorityInvoiceIdSpecified
        {
            get { return this.priorityInvoiceIdFieldSpecified; }
            set { this.priorityInvoiceIdFieldSpecified = value; }
        }

        /// <summary>
        /// The signature drawn by the recipient, as the device captured it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string signature
        {
            get { return this.signatureField; }
            set { this.signatureField = value; }
        }
    }
}
