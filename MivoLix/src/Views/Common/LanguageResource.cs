/*
 * Turns string keys into display text by reading them from a BriviRen.Framework.LanguageDOM, which
 * is built on first use from the XmlDataProvider stored under the "Language" key of the WPF
 * application resources. GetLanguage is the single lookup path: every named property, every
 * GetErrorMsg overload and the handler attached to ResourceDelegate.GetString all end in it. The
 * DOM is held in one static field shared by all callers. It is kept until ResetLanguageDOM clears
 * it, and the next lookup then rebuilds it from whatever provider the resources hold at that
 * moment. The static constructor wires the ResourceDelegate hook, so that hook exists only once
 * this class has been touched.
 */
using BriviRen.ServicesInterface;
using System.Linq;
using System;
using System.Windows;

namespace MivoLix.Views.Common

{
    /// <summary>
    /// Static holder with no instances. Its only state is the cached LanguageDOM field, so a reset
    /// affects every caller in the application domain at once. The named properties are thin
    /// wrappers: each read does a fresh lookup and nothing stores the returned text. No change
    /// notification is raised either, so a caller that copied a value keeps the old text after the
    /// language changes.
    /// </summary>
    public static class LanguageResource
    {
        /// <summary>
        /// Runs once, just before the first access to any static member of this class, because an
        /// explicit static constructor is declared. Until then ResourceDelegate.GetString does not
        /// carry the handler below. Code that invokes that delegate before anything here is touched
        /// will therefore not reach GetLanguage.
        /// </summary>
        static LanguageResource()
        {
            // The handler is added once per application domain, since a static constructor never
            // runs twice, and nothing here removes it. If other handlers are attached to the same
            // multicast delegate, invoking it yields only the last handler's return value.
            ResourceDelegate.GetString += ResourceDelegate_GetString;
        }

        /// <summary>
        /// Bridge with the signature that ResourceDelegate.GetString expects. The incoming string
        /// is treated as a tag name, and the looked-up text is handed back to whoever invoked the
        /// delegate. It is private, so outside code reaches it only through ResourceDelegate.
        /// </summary>
        static string ResourceDelegate_GetString(string note)
        {
            // Forwarding to GetLanguage, rather than repeating the lookup, keeps this path on the
            // same cached DOM and the same reset behaviour as every property.
            return GetLanguage(note);
        }

        /// <summary>
        /// Cached language document. It is null until the first GetLanguage call and null again
        /// after ResetLanguageDOM. Every lookup shares it, so replacing it switches the text
        /// returned by all properties at once.
        /// </summary>
        static BriviRen.Framework.LanguageDOM _language;
        /// <summary>
        /// Resolves a tag name to text in two steps: make sure the cached DOM exists, then ask it
        /// for the tag. Building the DOM lazily means nothing touches Application.Current until
        /// text is actually needed. What comes back for an unknown or null tag name is decided
        /// entirely by LanguageDOM.GetLanguageByTagName.
        /// </summary>
        public static string GetLanguage(string tagName)
        {
            // The null check is the only guard. A non-null DOM is reused even if the "Language"
            // resource has since been replaced, so code that swaps the provider must call
            // ResetLanguageDOM before the new text can appear.
            if (_language == null)
            {
                // Needs a running WPF Application, because Application.Current is dereferenced;
                // outside one it is null and reading Resources throws NullReferenceException. The
                // as-cast yields null when the resource is absent or is not an XmlDataProvider.
                // That null is passed straight to GetLanguageInstance, and its handling decides
                // the outcome.
                _language = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider);
            }
            // Every call reaches the DOM, so each property read costs one GetLanguageByTagName
            // call. Nothing caches individual strings, which is what lets a reset take effect on
            // the next read.
            return _language.GetLanguageByTagName(tagName);
        }
        /// <summary>
        /// Drops the cached DOM without building a new one; the rebuild waits for the next
        /// GetLanguage call. The order that works is: change the "Language" resource, call this,
        /// then re-read the properties. Text that was already read stays as it was.
        /// </summary>
        public static void ResetLanguageDOM()
        {
            // Setting null is enough because GetLanguage treats null as not yet loaded. Whether
            // GetLanguageInstance returns a new object or a reused one on the next call is decided
            // there, not here.
            _language = null;
        }

        
        #region For Stock Transfer
        /// <summary>
        /// PO No
        /// </summary>
        public static string PONo { get { return GetLanguage("PONo");} }
        /// <summary>
        /// Total Order Qty
        /// </summary>
        public static string TotalOrderQty { get { return GetLanguage("TotalOrderQty"); } }
        
        /// <summary>
        /// Customer Code
        /// </summary>
        public static string CustomerCode { get { return GetLanguage("CustomerCode"); } }
        /// <summary>
        /// Here, and in most properties below, the key matches the property name character for
        /// character. Renaming a property therefore leaves its looked-up key unchanged. Where a key
        /// differs from the name, the string literal shown is what is used.
        /// </summary>
        public static string DeleteCustomer { get { return GetLanguage("DeleteCustomer"); } }
        /// <summary>
        /// ItemInfor
        /// </summary>
        public static string ItemInfor { get { return GetLanguage("ItemInfor"); } }
        /// <summary>
        /// Receipt Infor
        /// </summary>
        public static string ReceiptInfor { get { return GetLanguage("ReceiptInfor"); } }

        /// <summary>
        /// Define user right for rule
        /// </summary>
        public static string DefineAccessRightsForUserRole { get { return GetLanguage("DefineAccessRightsForUserRole"); } }
        /// <summary>
        /// Total Receiced Qty
        /// </summary>
        public static string TotalReceivedQty { get { return GetLanguage("TotalReceivedQty"); } }
        /// <summary>
        /// Line
        /// </summary>
        public static string Line { get { return GetLanguage("Line"); } }
        /// <summary>
        /// CheckBox
        /// </summary>
        public static string CheckBox { get { return GetLanguage("CheckBox"); } }

        /// <summary>
        /// Searching
        /// </summary>
        public static string Searching { get { return GetLanguage("Searching"); } }
        /// <summary>
        /// Searching data from server
        /// </summary>
        public static string SearchingDataFromServer { get { return GetLanguage("SearchingDataFromServer"); } }
        /// <summary>
        /// Loadingtransferrequestslist
        /// </summary>
        public static string Loadingtransferrequestslist { get { return GetLanguage("Loadingtransferrequestslist"); } }
        /// <summary>
        /// Loading Transfer History
        /// </summary>
        public static string LoadingTransferHistory { get { return GetLanguage("LoadingTransferHistory"); } }

        /// <summary>
        /// Completed
        /// </summary>
        public static string Completed { get { return GetLanguage("Completed"); } }

        /// <summary>
        /// TotalQtyReq
        /// </summary>
        public static string TotalRequestedQty { get { return GetLanguage("TotalRequestedQty"); } }
        /// <summary>
        /// Sending data to server
        /// </summary>
        public static string SendingDataToServer { get { return GetLanguage("SendingDataToServer"); } }

        /// <summary>
        /// Error
        /// </summary>
        public static string Error { get { return GetLanguage("Error"); } }
        /// <summary>
        /// Information
        /// </summary>
        public static string Information { get { return GetLanguage("Information"); } }

        /// <summary>
        /// Promotion is allocted wrong with Stock Item
        /// </summary>
        public static string PromotionAllocatedWrong { get { return GetLanguage("MSG_PRO_003"); } }
        /// <summary>
        /// Loading inventories list
        /// </summary>
        public static string LoadingInventoriesList { get { return GetLanguage("LoadingInventoriesList"); } }
        /// <summary>
        /// Loading staffs list
        /// </summary>
        public static string LoadingStaffsList { get { return GetLanguage("LoadingStaffsList"); } }
        /// <summary>
        /// ErrorToLoadDataFromServer
        /// </summary>
        public static string ErrorToLoadDataFromServer { get { return GetLanguage("ErrorToLoadDataFromServer"); } }
        /// <summary>
        /// No data found
        /// </summary>
        public static string NotFound { get { return GetLanguage("NotFound"); } }
        /// <summary>
        /// Loading curent inventory information
        /// </summary>
        public static string Loadingcurrentinventoryinformation { get { return GetLanguage("Loadingcurrentinventoryinformation"); } }
        /// <summary>
        /// Loading list of brands
        /// </summary>
        public static string Loadinglistofbrands { get { return GetLanguage("Loadinglistofbrands"); } }
        /// <summary>
        /// Loading list of classes
        /// </summary>
        public static string Loadinglistofclasses { get { return GetLanguage("Loadinglistofclasses"); } }
        /// <summary>
        /// Loading list of sub-classes
        /// </summary>
        public static string Loadinglistofsubclasses { get { return GetLanguage("Loadinglistofsubclasses"); } }
        /// <summary>
        /// Loading sub-departments list
        /// </summary>
        public static string LoadingSubDepartmentsList { get { return GetLanguage("LoadingSubDepartmentsList"); } }
        /// <summary>
        /// Loading vendors list
        /// </summary>
        public static string LoadingVendorsList { get { return GetLanguage("LoadingVendorsList"); } }
        /// <summary>
        /// Loading associations list
        /// </summary>
        public static string LoadingAssociationsList { get { return GetLanguage("LoadingAssociationsList"); } }

        /// <summary>
        /// LoadingTransferRequestDetail
        /// </summary>
        public static string LoadingTransferRequestDetail { get { return GetLanguage("LoadingTransferRequestDetail"); } }

        /// <summary>
        /// LoadingItemsList
        /// </summary>
        public static string LoadingItemsList { get { return GetLanguage("LoadingItemsList"); } }

        /// <summary>
        /// Therearesomeerrors
        /// </summary>
        public static string Therearesomeerrors { get { return GetLanguage("Therearesomeerrors"); } }

        /// <summary>
        /// Loading stock items list
        /// </summary>
        public static string Loadingstockitemslist { get { return GetLanguage("Loadingstockitemslist"); } }

        /// <summary>
        /// LoadingData
        /// </summary>
        public static string LoadingData { get { return GetLanguage("LoadingData"); } }

        /// <summary>
        /// Found
        /// </summary>
        public static string Found { get { return GetLanguage("Found"); } }
        /// <summary>
        /// Error from server
        /// </summary>
        public static string ErrorFromServer { get { return GetLanguage("ErrorFromServer"); } }
        /// <summary>
        /// Returns the raw text for the key with no formatting applied. Any placeholders in the
        /// resource text are left for the caller to fill.
        /// </summary>
        public static string DoYouWantToDiscardAnyChange { get { return GetLanguage("DoYouWantToDiscardAnyChange"); } }

        /// <summary>
        /// the application is busy
        /// </summary>
        public static string TheApplicationIsBusyToProcess_DoYouWantToCancel { get { return GetLanguage("TheApplicationIsBusyToProcess_DoYouWantToCancel"); } }
        /// <summary>
        /// Confirmation
        /// </summary>
        public static string Confirmation { get { return GetLanguage("Confirmation"); } }

        /// <summary>
        /// These stock-transfer validation messages follow the plain pattern of one key per
        /// property, with the key identical to the name. The checks that decide when to show them
        /// are not in this class.
        /// </summary>
        public static string ErrorSourceInventoryMustNotNull { get { return GetLanguage("ErrorSourceInventoryMustNotNull"); } }
        public static string ErrorDestinationInventoryMustNotNull { get { return GetLanguage("ErrorDestinationInventoryMustNotNull"); } }
        public static string ErrorSrcAndDesInvMustNotTheSame { get { return GetLanguage("ErrorSrcAndDesInvMustNotTheSame"); } }
        /// <summary>
        /// Request, transfer and adjust quantity errors are three separate keys. Nothing here
        /// derives one from another, so each needs its own entry in the language resource.
        /// </summary>
        public static string ErrorRequestQtyNotValid { get { return GetLanguage("ErrorRequestQtyNotValid"); } }
        public static string ErrorTransferQtyNotValid { get { return GetLanguage("ErrorTransferQtyNotValid"); } }
        public static string ErrorAdjustQtyNotValid { get { return GetLanguage("ErrorAdjustQtyNotValid"); } }
        /// <summary>
        /// The plural (Items) and singular (Item) variants are distinct keys. The code here never
        /// picks between them by count; the caller chooses which property to read.
        /// </summary>
        public static string ErrorInvalidItemsToCreateStockTransfer { get { return GetLanguage("ErrorInvalidItemsToCreateStockTransfer"); } }
        public static string ErrorInvalidItemToCreateStockTransfer { get { return GetLanguage("ErrorInvalidItemToCreateStockTransfer"); } }

        /// <summary>
        /// Same plural and singular split as the stock-transfer pair above, but under separate
        /// AdjustStock keys. Editing one pair's text does not change the other pair.
        /// </summary>
        public static string ErrorInvalidItemsToAdjustStock { get { return GetLanguage("ErrorInvalidItemsToAdjustStock"); } }
        public static string ErrorInvalidItemToAdjustStock { get { return GetLanguage("ErrorInvalidItemToAdjustStock"); } }

        /// <summary>
        /// Key equals the name; the getter returns the entry unformatted.
        /// </summary>
        public static string ErrorRequestByMustNotBeNull { get { return GetLanguage("ErrorRequestByMustNotBeNull"); } }

        /// <summary>
        /// These generic item errors use their own keys, separate from the stock-transfer and
        /// adjust-stock variants above. Reading one never returns the text of another.
        /// </summary>
        public static string ErrorInvalidItems { get { return GetLanguage("ErrorInvalidItems"); } }
        public static string ErrorInvalidItem { get { return GetLanguage("ErrorInvalidItem"); } }
        /// <summary>
        /// Key equals the name. The server lookup it describes happens outside this class; this
        /// getter only supplies text.
        /// </summary>
        public static string ErrorNotFoundItemFromServer { get { return GetLanguage("ErrorNotFoundItemFromServer"); } }

        /// <summary>
        /// MsgDataSavedSuccess and DataSavedSuccess read the same key, so they always return the
        /// same text. Editing that one resource entry changes both.
        /// </summary>
        public static string MsgDataSavedSuccess { get { return GetLanguage("MsgDataSavedSuccess"); } }

        /// <summary>
        /// Updating...
        /// </summary>
        public static string StatusUpdating { get { return GetLanguage("StatusUpdating"); } }

        /// <summary>
        /// Failed
        /// </summary>
        public static string Failed { get { return GetLanguage("Failed"); } }

        /// <summary>
        /// Failed to open connection to Synchronization web service!
        /// </summary>
        public static string FailedToOpenConnectionToSynchronizationWebService { get { return GetLanguage("FailedToOpenConnectionToSynchronizationWebService"); } }
        /// <summary>
        /// Success, Failed and Completed are independent keys. Nothing in this class links them or
        /// chooses between them.
        /// </summary>
        public static string Success { get { return GetLanguage("Success"); } }

        /// <summary>
        /// Display Stock Transfer
        /// </summary>
        public static string DisplayStockTransfer { get { return GetLanguage("DisplayStockTransfer"); } }

        /// <summary>
        /// Transfer Stock
        /// </summary>
        public static string TransferStock { get { return GetLanguage("TransferStock"); } }

        /// <summary>
        /// Confirm Transfer Stock
        /// </summary>
        public static string ConfirmTransferStock { get { return GetLanguage("ConfirmTransferStock"); } }
        /// <summary>
        /// Adjust Stock
        /// </summary>
        public static string AdjustStock { get { return GetLanguage("AdjustStock"); } }
        /// <summary>
        /// Validation process is processing
        /// </summary>
        public static string ValidatingItemsList { get { return GetLanguage("ValidatingItemsList"); } }
        /// <summary>
        /// Validated
        /// </summary>
        public static string Validated_0_1_items { get { return GetLanguage("Validated_0_1_items"); } }
        /// <summary>
        /// Importing
        /// </summary>
        public static string Importing_0_1_items { get { return GetLanguage("Importing_0_1_items"); } }
        /// <summary>
        /// message no data for import
        /// </summary>
        public static string MsgNoDataFoundForImport { get { return GetLanguage("MsgNoDataFoundForImport"); } }

        /// <summary>
        /// error invalid import stock file format
        /// </summary>
        public static string ErrorInvalidImportStockFileFormat { get { return GetLanguage("ErrorInvalidImportStockFileFormat"); } }

        /// <summary>
        /// All
        /// </summary>
        public static string All { get { return GetLanguage("All"); } }
        /// <summary>
        /// Key equals the name. Inventory-check texts follow, again one literal key per property.
        /// </summary>
        public static string ErrorNoInventoryToAddCheckRequest { get { return GetLanguage("ErrorNoInventoryToAddCheckRequest"); } }

        /// <summary>
        /// The requests-list and history texts are separate keys even though both are loading
        /// messages.
        /// </summary>
        public static string LoadingInventoryCheckRequestsList { get { return GetLanguage("LoadingInventoryCheckRequestsList"); } }
        public static string LoadingInventoryCheckHistory { get { return GetLanguage("LoadingInventoryCheckHistory"); } }
        public static string Title_AddInventoryCheckRequest { get { return GetLanguage("Title_AddInventoryCheckRequest"); } }
        public static string InventoryCheck { get { return GetLanguage("InventoryCheck"); } }
        /// <summary>
        /// Key equals the name. No quantity check happens here; only the text is fetched.
        /// </summary>
        public static string CheckingAvailableQty { get { return GetLanguage("CheckingAvailableQty"); } }

        public static string LoadingInventoryCheckItems { get { return GetLanguage("LoadingInventoryCheckItems"); } }
        /// <summary>
        /// Key equals the name. Any merging is done by callers, and this getter only reads the
        /// entry.
        /// </summary>
        public static string MergingImportedListAndSnapshotList { get { return GetLanguage("MergingImportedListAndSnapshotList"); } }
        public static string UpdatingReceivedQuantitiesForItem { get { return GetLanguage("UpdatingReceivedQuantitiesForItem"); } }
        public static string DisplayPhysicalCount { get { return GetLanguage("DisplayPhysicalCount"); } }

        /// <summary>
        /// The Title_ prefix is part of the key itself, so the resource entry must carry it too.
        /// </summary>
        public static string Title_DisplayTransferRequest { get { return GetLanguage("Title_DisplayTransferRequest"); } }

        /// <summary>
        /// Exporting and the two Exporting and Exported ..._status keys are three distinct entries.
        /// The getters return them unformatted, so any values placed into them are inserted by the
        /// caller.
        /// </summary>
        public static string Exporting { get { return GetLanguage("Exporting"); } }
        public static string Exporting_0_1_items_status { get { return GetLanguage("Exporting_0_1_items_status"); } }
        public static string Exported_0_1_items_status { get { return GetLanguage("Exported_0_1_items_status"); } }
        /// <summary>
        /// Cancelled, Close and Cancel are three separate keys. Cancel and Cancelled are not
        /// derived from each other.
        /// </summary>
        public static string Cancelled { get { return GetLanguage("Cancelled"); } }
        public static string Close { get { return GetLanguage("Close"); } }
        public static string Cancel { get { return GetLanguage("Cancel"); } }
        /// <summary>
        /// The e-prefixed properties keep the prefix in their keys. Each one returns its own entry,
        /// even where two names differ only after the underscore.
        /// </summary>
        public static string eInvCheck_ItemInSnapshotButNotCheck { get { return GetLanguage("eInvCheck_ItemInSnapshotButNotCheck"); } }
        public static string eInvCheck_CheckQtyLargerThanRealQty { get { return GetLanguage("eInvCheck_CheckQtyLargerThanRealQty"); } }
        public static string eInvCheck_CheckQtyLessThanRealQty { get { return GetLanguage("eInvCheck_CheckQtyLessThanRealQty"); } }
        public static string eInvCheck_NewItemFound { get { return GetLanguage("eInvCheck_NewItemFound"); } }
        public static string eInvCheck_CheckQtyEqualRealQty { get { return GetLanguage("eInvCheck_CheckQtyEqualRealQty"); } }
        /// <summary>
        /// eItemNotExistInDatabase and eItemNotExistInInventory, further down, are separate keys
        /// and can hold different text.
        /// </summary>
        public static string eItemNotExistInDatabase { get { return GetLanguage("eItemNotExistInDatabase"); } }
        public static string eConfirmStock_ReceivedQtyEqualTransferredQty { get { return GetLanguage("eConfirmStock_ReceivedQtyEqualTransferredQty"); } }
        public static string eConfirmStock_ReceivedQtyNotEqualTransferredQty { get { return GetLanguage("eConfirmStock_ReceivedQtyNotEqualTransferredQty"); } }
        public static string eItemNotExistInInventory { get { return GetLanguage("eItemNotExistInInventory"); } }
        public static string eTransferStock_SentQtyEqualRequestedQty { get { return GetLanguage("eTransferStock_SentQtyEqualRequestedQty"); } }
        public static string eTransferStock_SentQtyNotEqualRequestedQty { get { return GetLanguage("eTransferStock_SentQtyNotEqualRequestedQty"); } }

        /// <summary>
        /// The key is all upper case exactly as written, so the resource entry must match that
        /// form.
        /// </summary>
        public static string INVENTORY_CHECK_REPORT { get { return GetLanguage("INVENTORY_CHECK_REPORT"); } }
        /// <summary>
        /// This property shares its name with System.DateTime. Inside this class the simple name
        /// DateTime binds to this string property, so code added here that needs the system type
        /// must write System.DateTime.
        /// </summary>
        public static string DateTime { get { return GetLanguage("DateTime"); } }
        public static string ReportBy { get { return GetLanguage("ReportBy"); } }
        public static string ItemNo { get { return GetLanguage("ItemNo"); } }
        public static string ItemName { get { return GetLanguage("ItemName"); } }
        public static string ArticleCode { get { return GetLanguage("ArticleCode"); } }
        /// <summary>
        /// RealQty, CountQty and LackQty return text only. No quantity arithmetic happens in this
        /// class.
        /// </summary>
        public static string RealQty { get { return GetLanguage("RealQty"); } }
        public static string CountQty { get { return GetLanguage("CountQty"); } }
        public static string LackQty { get { return GetLanguage("LackQty"); } }

        /// <summary>
        /// Key equals the name; the getter returns the entry unchanged on each read.
        /// </summary>
        public static string StatusWaitingForData { get { return GetLanguage("StatusWaitingForData"); } }
        public static string Title_SendTransferRequest { get { return GetLanguage("Title_SendTransferRequest"); } }

        /// <summary>
        /// Key equals the name. Format checking of data is not done here.
        /// </summary>
        public static string ErrorInvalidDataFormat { get { return GetLanguage("ErrorInvalidDataFormat"); } }
        public static string DoInventoryCheck_ErrorNoCheckItem { get { return GetLanguage("DoInventoryCheck_ErrorNoCheckItem"); } }
        public static string Reseting { get { return GetLanguage("Reseting"); } }
        public static string OpeningFile { get { return GetLanguage("OpeningFile"); } }
        /// <summary>
        /// Key equals the name. Duplicate detection is done by callers, and this getter only
        /// supplies the message.
        /// </summary>
        public static string ErrorDuplicateData { get { return GetLanguage("ErrorDuplicateData"); } }

        /// <summary>
        /// Named Warning but reads the Message_WarningCaption key, the counterpart of
        /// Message_InfoCaption further down. Search for the key, not the property name, when
        /// tracing the resource entry.
        /// </summary>
        public static string Warning { get { return GetLanguage("Message_WarningCaption"); } }
        /// <summary>
        /// ApplicationIsBusyPleaseWait and TheApplicationIsBusyToProcess_DoYouWantToCancel above
        /// are different keys, so the two busy messages can be worded independently.
        /// </summary>
        public static string ApplicationIsBusyPleaseWait { get { return GetLanguage("ApplicationIsBusyPleaseWait"); } }
        public static string FileIsOpened { get { return GetLanguage("FileIsOpened"); } }
        public static string AuthentificationPass { get { return GetLanguage("AuthentificationPass"); } }

        /// <summary>
        /// Same key as MsgDataSavedSuccess. DataSavedFail below reads MsgDataSavedFail, so in this
        /// pair the Msg prefix appears only in the keys.
        /// </summary>
        public static string DataSavedSuccess { get { return GetLanguage("MsgDataSavedSuccess"); } }
        public static string DataSavedFail { get { return GetLanguage("MsgDataSavedFail"); } }
        /// <summary>
        /// Key equals the name; the lookup runs again on every read.
        /// </summary>
        public static string CheckingDataFromServer { get { return GetLanguage("CheckingDataFromServer"); } }

        #endregion

        #region DateTime
        /// <summary>
        /// Please chose again
        /// </summary>
        public static string PleaseDoAgain { get { return GetLanguage("PleaseDoAgain"); } }
        /// <summary>
        /// Creation Date
        /// </summary>
        public static string CreationDateFrom { get { return GetLanguage("CreationDateFrom"); } }
        /// <summary>
        /// Calculation Date
        /// </summary>
        public static string CalculationDateFrom { get { return GetLanguage("CalculationDateFrom"); } }

        #endregion

        /// <summary>
        /// File name is exist
        /// </summary>
        public static string FileNameExist { get { return GetLanguage("FileNameExist"); } }
        
        /// <summary>
        /// Importing
        /// </summary>
        public static string Importing { get { return GetLanguage("Importing"); } }
        /// <summary>
        /// Printing
        /// </summary>
        public static string Printing { get { return GetLanguage("Printing"); } }
       
        /// <summary>
        /// LoadingDataFromServer
        /// </summary>
        public static string LoadingDataFromServer { get { return GetLanguage("LoadingDataFromServer"); } }
        /// <summary>
        /// Preparing
        /// </summary>
        public static string Preparing { get { return GetLanguage("Preparing"); } }


        /// <summary>
        /// AuthenticateFailMessage
        /// </summary>
        public static string AuthenticateFailMessage { get { return GetLanguage("AuthenticateFailMessage"); } }
        
        /// <summary>
        /// Connect to Server
        /// </summary>
        public static string ConnectionTest { get { return GetLanguage("ConnectionTest"); } }
      
        /// <summary>
        /// There is an error occurred. Please contact your administrator
        /// </summary>
        public static string ThereIsAnErrorOccurredPleaseContactYourAdministrator { get { return GetLanguage("ThereIsAnErrorOccurredPleaseContactYourAdministrator"); } }
        /// <summary>
        /// ConfirmMergeCustomer
        /// </summary>
        public static string ConfirmMergeCustomer { get { return GetLanguage("ConfirmMergeCustomer"); } }
        /// <summary>
        /// Mirrors ConfirmMergeCustomer with its own key, so the customer and distributor
        /// confirmations are independent entries.
        /// </summary>
        public static string ConfirmMergeDistributor { get { return GetLanguage("ConfirmMergeDistributor"); } }
        /// <summary>
        /// Confirm Clean Up Local Database
        /// </summary>
        public static string ConfirmCleanUpLocalDatabase { get { return GetLanguage("ConfirmCleanUpLocalDatabase"); } }
        /// <summary>
        /// Succeed To Clean Up Database
        /// </summary>
        public static string SucceedToCleanUpDatabase { get { return GetLanguage("SucceedToCleanUpDatabase"); } }
        /// <summary>
        /// Failed To Clean Up Local Database
        /// </summary>
        public static string FailedToCleanUpLocalDatabase { get { return GetLanguage("FailedToCleanUpLocalDatabase"); } }

        /// <summary>
        /// SrcCustInf
        /// </summary>
        public static string SrcCustomerInf { get { return GetLanguage("SrcCustomerInf"); } }
        /// <summary>
        /// Source Distributor Information
        /// </summary>
        public static string SourceDistributorInfo { get { return GetLanguage("SourceDistributorInfo"); } }
        /// <summary>
        /// Point Ruler is required
        /// </summary>
        public static string MustInputPointRuler { get { return GetLanguage("MustInputPointRuler"); } }
        /// <summary>
        /// Point Ruler Payment is required
        /// </summary>
        public static string MustInputPointRulePayment { get { return GetLanguage("MustInputPointRulePayment"); } }

        #region FW_Masterdata
        #region Item
        /// <summary>
        /// MustInputItemType
        /// </summary>
        public static string MustChooseType { get { return GetLanguage("MustChooseType"); } }

        /// <summary>
        /// MustInputSexType
        /// </summary>
        public static string MustChooseSexType { get { return GetLanguage("MustChooseSexType"); } }

        /// <summary>
        /// MustInputDepartment
        /// </summary>
        public static string MustChooseDepartment { get { return GetLanguage("MustChooseDepartment"); } }

        /// <summary>
        /// MustInputSubDepartment
        /// </summary>
        public static string MustChooseSubDepartment { get { return GetLanguage("MustChooseSubDepartment"); } }

        /// <summary>
        /// MustInputItemName
        /// </summary>
        public static string MustInputItemName { get { return GetLanguage("MustInputItemName"); } }

        /// <summary>
        /// MustInputYear
        /// </summary>
        public static string MustChooseYear { get { return GetLanguage("MustChooseYear"); } }

        /// <summary>
        /// MustInputSeason
        /// </summary>
        public static string MustChooseSeason { get { return GetLanguage("MustChooseSeason"); } }

        /// <summary>
        /// MustInputCollection
        /// </summary>
        public static string MustChooseCollection { get { return GetLanguage("MustChooseCollection"); } }

        /// <summary>
        /// MustInputSizeCode
        /// </summary>
        public static string MustInputSizeCode { get { return GetLanguage("MustInputSizeCode"); } }

        /// <summary>
        /// MustInputSizeName
        /// </summary>
        public static string MustInputSizeName { get { return GetLanguage("MustInputSizeName"); } }

        /// <summary>
        /// Must larger than 0
        /// </summary>
        public static string MustLargerThanZero { get { return GetLanguage("MustLargerThanZero"); } }

        /// <summary>
        /// Min must be smaller than Max
        /// </summary>
        public static string MinMustBeSmallerThanMax { get { return GetLanguage("MinMustBeSmallerThanMax"); } }

        /// <summary>
        /// MustInputBrand
        /// </summary>
        public static string MustChooseBrand { get { return GetLanguage("MustChooseBrand"); } }
        /// <summary>
        /// Key equals the name. It sits among the Must... validation texts, each mapped to a
        /// separate entry.
        /// </summary>
        public static string MustChooseGroup { get { return GetLanguage("MustChooseGroup"); } }

        /// <summary>
        /// MustChooseVendor
        /// </summary>
        public static string MustChooseVendor { get { return GetLanguage("MustChooseVendor"); } }

        /// <summary>
        /// MustInputImporter
        /// </summary>
        public static string MustInputImporter { get { return GetLanguage("MustInputImporter"); } }

        /// <summary>
        /// MustChooseOrigin
        /// </summary>
        public static string MustChooseOrigin { get { return GetLanguage("MustChooseOrigin"); } }
        /// <summary>
        /// MustInputArticleCode
        /// </summary>
        public static string MustInputArticleCode { get { return GetLanguage("MustInputArticleCode"); } }

        /// <summary>
        /// MustInputFactoryCode
        /// </summary>
        public static string MustInputFactoryCode { get { return GetLanguage("MustInputFactoryCode"); } }

        /// <summary>
        /// MustInputFabricDescription
        /// </summary>
        public static string MustInputFabricDescription { get { return GetLanguage("MustInputFabricDescription"); } }

        /// <summary>
        /// MustInputColorDescription
        /// </summary>
        public static string MustInputColorDescription { get { return GetLanguage("MustInputColorDescription"); } }

        /// <summary>
        /// MustChoosePriceCode
        /// </summary>
        public static string MustChoosePriceCode { get { return GetLanguage("MustChoosePriceCode"); } }

        /// <summary>
        /// MustChooseUnitOfMeasure
        /// </summary>
        public static string MustChooseUnitOfMeasure { get { return GetLanguage("MustChooseUnitOfMeasure"); } }
        /// <summary>
        /// MustChooseStatus
        /// </summary>
        public static string MustChooseStatus { get { return GetLanguage("MustChooseStatus"); } }

        #endregion

        /// <summary>
        /// Is required
        /// </summary>
        public static string IsRequired { get { return GetLanguage("IsRequired"); } }

        /// <summary>
        /// Not Nagative
        /// </summary>
        public static string NotNegative { get { return GetLanguage("NotNegative"); } }

        /// <summary>
        /// Server disconnect
        /// </summary>
        public static string ServerDisconnect { get { return GetLanguage("ServerDisconnect"); } }

        /// <summary>
        /// Dialog Box Messages
        /// </summary>
        public static string DataNotFound { get { return GetLanguage("DataNotFound"); } }
        /// <summary>
        /// ConfirmMessage, DeleteItemMessage and DeletePriceRuleMessage are standalone message
        /// keys. None of them takes arguments through this class.
        /// </summary>
        public static string ConfirmMessage { get { return GetLanguage("ConfirmMessage"); } }
        public static string DeleteItemMessage { get { return GetLanguage("DeleteItemMessage"); } }

        public static string DeletePriceRuleMessage { get { return GetLanguage("DeletePriceRuleMessage"); } }
        /// <summary>
        /// Key equals the name, the same as StatusUpdating and Preparing in being a plain status
        /// text with no arguments.
        /// </summary>
        public static string Processing { get { return GetLanguage("Processing"); } }

        /// <summary>
        /// MustInputCategoryType
        /// </summary>
        public static string MustChooseCategoryType { get { return GetLanguage("MustChooseCategoryType"); } }
        /// <summary>
        /// MustInputParent
        /// </summary>
        public static string MustChooseParent { get { return GetLanguage("MustChooseParent"); } }

        /// <summary>
        /// MustInputCode
        /// </summary>
        public static string MustInputCode { get { return GetLanguage("MustInputCode"); } }
        /// <summary>
        /// MustInputName
        /// </summary>
        public static string MustInputName { get { return GetLanguage("MustInputName"); } }
        /// <summary>
        /// Delete category message
        /// </summary>
        public static string DeleteCommonMessage { get { return GetLanguage("DeleteCommonMessage"); } }
        /// <summary>
        /// Key equals the name, with no formatting applied.
        /// </summary>
        public static string ConfirmRestore { get { return GetLanguage("ConfirmRestore"); } }
        /// <summary>
        /// MustChooseAssociation and MultiAssociation, further down, are unrelated keys despite the
        /// shared word.
        /// </summary>
        public static string MustChooseAssociation { get { return GetLanguage("MustChooseAssociation"); } }

        /// <summary>
        /// Delete confirm message
        /// </summary>
        public static string DeleteInventoryMessage { get { return GetLanguage("DeleteInventoryMessage"); } }

        /// <summary>
        /// Must Input Country
        /// </summary>
        public static string MustChooseCountry { get { return GetLanguage("MustChooseCountry"); } }
        /// <summary>
        /// Must Input Province
        /// </summary>
        public static string MustChooseProvince { get { return GetLanguage("MustChooseProvince"); } }
        /// <summary>
        /// Must Input City
        /// </summary>
        public static string MustChooseCity { get { return GetLanguage("MustChooseCity"); } }
        /// <summary>
        /// Must Input District
        /// </summary>
        public static string MustChooseDistrict { get { return GetLanguage("MustChooseDistrict"); } }
        /// <summary>
        /// Must Input Ward
        /// </summary>
        public static string MustChooseWard { get { return GetLanguage("MustChooseWard"); } }

        /// <summary>
        /// Delete Country
        /// </summary>
        public static string DeleteCountryMessage { get { return GetLanguage("DeleteCountryMessage"); } }
        /// <summary>
        /// Delete Province
        /// </summary>
        public static string DeleteProvinceMessage { get { return GetLanguage("DeleteProvinceMessage"); } }
        /// <summary>
        /// Delete City
        /// </summary>
        public static string DeleteCityMessage { get { return GetLanguage("DeleteCityMessage"); } }
        /// <summary>
        /// Delete District
        /// </summary>
        public static string DeleteDistrictMessage { get { return GetLanguage("DeleteDistrictMessage"); } }
        /// <summary>
        /// Delete Ward
        /// </summary>
        public static string DeleteWardMessage { get { return GetLanguage("DeleteWardMessage"); } }
        /// <summary>
        /// Delete Street
        /// </summary>
        public static string DeleteStreetMessage { get { return GetLanguage("DeleteStreetMessage"); } }

        /// <summary>
        /// DeleteMembership
        /// </summary>
        public static string DeleteMembershipMessage { get { return GetLanguage("DeleteMembershipMessage"); } }

        /// <summary>
        /// DeleteMembershipLevel
        /// </summary>
        public static string DeleteMembershipLevelMessage { get { return GetLanguage("DeleteMembershipLevelMessage"); } }

        /// <summary>
        ///Delete Payment Type
        /// </summary>
        public static string DeletePaymentTypeMessage { get { return GetLanguage("DeletePaymentTypeMessage"); } }
        /// <summary>
        ///Delete Card Type
        /// </summary>
        public static string DeleteCardTypeMessage { get { return GetLanguage("DeleteCardTypeMessage"); } }



        /// <summary>
        /// DeleteUserRole
        /// </summary>
        public static string DeleteUserRoleMessage { get { return GetLanguage("DeleteUserRoleMessage"); } }

        /// <summary>
        /// Invalid email
        /// </summary>
        public static string InvalidEmail { get { return GetLanguage("InvalidEmail"); } }
        /// <summary>
        /// Key equals the name. No website value is validated in this class; only the message text
        /// is fetched.
        /// </summary>
        public static string InvalidWebsite { get { return GetLanguage("InvalidWebsite"); } }

        /// <summary>
        /// Must input address
        /// </summary>
        public static string MustInputAddress { get { return GetLanguage("MustInputAddress"); } }
        /// <summary>
        /// Must input country
        /// </summary>
        public static string MustInputCountry { get { return GetLanguage("MustInputCountry"); } }
        /// <summary>
        /// Must input province
        /// </summary>
        public static string MustInputProvince { get { return GetLanguage("MustInputProvince"); } }
        /// <summary>
        /// Must input district
        /// </summary>
        public static string MustInputDistrict { get { return GetLanguage("MustInputDistrict"); } }
        /// <summary>
        /// Must input ward
        /// </summary>
        public static string MustInputWard { get { return GetLanguage("MustInputWard"); } }

        /// <summary>
        /// MustInputStreet sits beside MustChooseStreet, which reads a different key. Input and
        /// Choose variants never share an entry here.
        /// </summary>
        public static string MustInputStreet { get { return GetLanguage("MustInputStreet"); } }

        /// <summary>
        /// Must input vendor name
        /// </summary>
        public static string MustInputVendorName { get { return GetLanguage("MustInputVendorName"); } }
        /// <summary>
        /// Must input vendor Code
        /// </summary>
        public static string MustInputVendorCode { get { return GetLanguage("MustInputVendorCode"); } }
        /// <summary>
        /// Must choose Title
        /// </summary>
        public static string MustChooseTitle { get { return GetLanguage("MustChooseTitle"); } }
        /// <summary>
        /// Must input Telephone
        /// </summary>
        public static string MustInputPhone { get { return GetLanguage("MustInputPhone"); } }
        /// <summary>
        /// Invalid Telephone
        /// </summary>
        public static string InvalidPhone { get { return GetLanguage("InvalidPhone"); } }
        /// <summary>
        /// Must input Fax
        /// </summary>
        public static string MustInputFax { get { return GetLanguage("MustInputFax"); } }
        /// <summary>
        /// Invalid Fax
        /// </summary>
        public static string InvalidFax { get { return GetLanguage("InvalidFax"); } }
        /// <summary>
        /// (*) Is required
        /// </summary>
        public static string GetLabelValid { get { return GetLanguage("Asterisk"); } }

        /// <summary>
        /// Must input firstname
        /// </summary>
        public static string MustInputFirstName { get { return GetLanguage("MustInputFirstName"); } }
        /// <summary>
        /// Must input lastname
        /// </summary>
        public static string MustInputLastName { get { return GetLanguage("MustInputLastName"); } }
        /// <summary>
        /// must choose group code
        /// </summary>
        public static string MustChooseGroupCode { get { return GetLanguage("MustChooseGroupCode"); } }
        /// <summary>
        /// must choose gender
        /// </summary>
        public static string MustChooseSex { get { return GetLanguage("MustChooseSex"); } }
        /// <summary>
        /// invalid personal id
        /// </summary>
        public static string InvalidPersonalID { get { return GetLanguage("InvalidPersonalID"); } }
        /// <summary>
        /// invalid date of birth
        /// </summary>
        public static string InvalidDateOfBirth { get { return GetLanguage("InvalidDateOfBirth"); } }
        /// <summary>
        /// invalid passport number
        /// </summary>
        public static string InvalidPassportNumber { get { return GetLanguage("InvalidPassportNumber"); } }
        /// <summary>
        /// invalid expired date
        /// </summary>
        public static string InvalidExpiredDate { get { return GetLanguage("InvalidExpiredDate"); } }
        /// <summary>
        /// invalid telephone
        /// </summary>
        public static string InvalidTelephone { get { return GetLanguage("InvalidTelephone"); } }
        /// <summary>
        /// invalid alter telephone 
        /// </summary>
        public static string InvalidAltTelephone { get { return GetLanguage("InvalidAltTelephone"); } }
        /// <summary>
        /// must input email
        /// </summary>
        public static string MustInputEmail { get { return GetLanguage("MustInputEmail"); } }
        /// <summary>
        /// Must input staff id
        /// </summary>
        public static string MustInputStaffID { get { return GetLanguage("MustInputStaffID"); } }
        /// <summary>
        /// must province
        /// </summary>
        public static string MustProvince { get { return GetLanguage("MustProvince"); } }
        /// <summary>
        /// must street
        /// </summary>
        public static string MustChooseStreet { get { return GetLanguage("MustChooseStreet"); } }
        /// <summary>
        /// must staff status
        /// </summary>
        public static string MustChooseStaffStatus { get { return GetLanguage("MustChooseStaffStatus"); } }
        /// <summary>
        /// must staff type
        /// </summary>
        public static string MustChooseStaffType { get { return GetLanguage("MustChooseStaffType"); } }
        /// <summary>
        /// must user role
        /// </summary>
        public static string MustChooseUserRole { get { return GetLanguage("MustChooseUserRole"); } }
        /// <summary>
        /// must position
        /// </summary>
        public static string MustChoosePosition { get { return GetLanguage("MustChoosePosition"); } }
        /// <summary>
        /// must account status
        /// </summary>
        public static string MustChooseAccountStatus { get { return GetLanguage("MustChooseAccountStatus"); } }

        /// <summary>
        /// In this block of required-field messages every key equals its property name, and each
        /// getter looks up its own entry on every read.
        /// </summary>
        public static string MustInputHouseNumber { get { return GetLanguage("MustInputHouseNumber"); } }
        public static string MustInputPersonalID { get { return GetLanguage("MustInputPersonalID"); } }
        public static string MustInputIssueDate { get { return GetLanguage("MustInputIssueDate"); } }
        /// <summary>
        /// Issue date and issue place messages are separate keys, so each can be shown on its own.
        /// </summary>
        public static string MustInputIssuePlace { get { return GetLanguage("MustInputIssuePlace"); } }
        /// <summary>
        /// The Password, OldPassword and NewPassword messages are distinct keys, and a
        /// change-password form can show each one separately.
        /// </summary>
        public static string MustInputPassword { get { return GetLanguage("MustInputPassword"); } }
        public static string MustInputOldPassword { get { return GetLanguage("MustInputOldPassword"); } }
        public static string MustInputNewPassword { get { return GetLanguage("MustInputNewPassword"); } }
        public static string MustInputApprovePass { get { return GetLanguage("MustInputApprovePass"); } }
        public static string MustInputConfrimPassword { get { return GetLanguage("MustInputConfrimPassword"); } }

        /// <summary>
        /// Place of birth and date of birth texts are separate entries. InvalidDateOfBirth, above,
        /// is yet another key.
        /// </summary>
        public static string MustInputPlaceOfBirth { get { return GetLanguage("MustInputPlaceOfBirth"); } }
        public static string MustInputDateOfBirth { get { return GetLanguage("MustInputDateOfBirth"); } }

        /// <summary>
        /// Key equals the name; the text is returned as stored.
        /// </summary>
        public static string MustInputUserName { get { return GetLanguage("MustInputUserName"); } }

        /// <summary>
        /// ConfrimPasswordIsWrong
        /// </summary>
        public static string ConfrimPasswordIsWrong { get { return GetLanguage("ConfrimPasswordIsWrong"); } }
        /// <summary>
        /// ConfirmExportCustomerPasswordIsWrong and ConfirmInstallCodeIsWrong are separate keys
        /// from ConfrimPasswordIsWrong above. Each names its own entry.
        /// </summary>
        public static string ConfirmExportCustomerPasswordIsWrong { get { return GetLanguage("ConfirmExportCustomerPasswordIsWrong"); } }
        public static string ConfirmInstallCodeIsWrong { get { return GetLanguage("ConfirmInstallCodeIsWrong"); } }
        public static string MustInputMaritalStatus { get { return GetLanguage("MustInputMaritalStatus"); } }
        /// <summary>
        /// the passwords you‟ve entered do not match.
        /// </summary>
        public static string WrongPassword { get { return GetLanguage("WrongPassword"); } }
        /// <summary>
        /// PasswordChangeSuccessfully and PasswordChangeFail are a pair of independent keys.
        /// Nothing here selects between them.
        /// </summary>
        public static string PasswordChangeSuccessfully { get { return GetLanguage("PasswordChangeSuccessfully"); } }
        public static string PasswordChangeFail { get { return GetLanguage("PasswordChangeFail"); } }

        /// <summary>
        /// Counterpart to Warning, except that here the property keeps the key's own name,
        /// Message_InfoCaption.
        /// </summary>
        public static string Message_InfoCaption { get { return GetLanguage("Message_InfoCaption"); } }
        /// <summary>
        /// Key equals the name. Whether an account exists is decided outside this class.
        /// </summary>
        public static string AccountNotExists { get { return GetLanguage("AccountNotExists"); } }
        public static string MultiAssociation { get { return GetLanguage("MultiAssociation"); } }
        /// <summary>
        /// TotalQtyExceed and TotalQtyNotEqual are separate keys. Totals are compared by callers,
        /// not here.
        /// </summary>
        public static string TotalQtyExceed { get { return GetLanguage("TotalQtyExceed"); } }
        public static string TotalQtyNotEqual { get { return GetLanguage("TotalQtyNotEqual"); } }


        /// <summary>
        /// Last member of the FW_Masterdata region. Regions are editor folding markers and change
        /// nothing at runtime.
        /// </summary>
        public static string CommunicationWithServer { get { return GetLanguage("CommunicationWithServer"); } }
        #endregion

        #region MenuItemCheck
        /// <summary>
        /// Keys in this menu region match the property names exactly, including letter case, so
        /// renaming a resource entry also requires updating the string literal.
        /// </summary>
        public static string SalesDailyReport { get { return GetLanguage("SalesDailyReport"); } }
        public static string DailyRevenueReport { get { return GetLanguage("DailyRevenueReport"); } }
        public static string GGInventoryReport { get { return GetLanguage("GGInventoryReport"); } }
        /// <summary>
        /// The GG and MLN variants of the inventory and merchandise texts are separate keys,
        /// returned exactly as stored.
        /// </summary>
        public static string MLNInventoryReport { get { return GetLanguage("MLNInventoryReport"); } }
        public static string GGMerchandiseControl { get { return GetLanguage("GGMerchandiseControl"); } }
        public static string MLNMerchandiseControl { get { return GetLanguage("MLNMerchandiseControl"); } }
        public static string WeeklyRevenueInventoryReportinSaleSeason { get { return GetLanguage("WeeklyRevenueInventoryReportinSaleSeason"); } }
        public static string IncomeMonthlyReport { get { return GetLanguage("IncomeMonthlyReport"); } }
        public static string MonthlySellOutReport { get { return GetLanguage("MonthlySellOutReport"); } }
        public static string GoodsOutRevenueReport { get { return GetLanguage("GoodsOutRevenueReport"); } }
        public static string InventoryReceivedSoldMonthlyReport { get { return GetLanguage("InventoryReceivedSoldMonthlyReport"); } }
        public static string MonthlyReport { get { return GetLanguage("MonthlyReport"); } }
        public static string TopItems { get { return GetLanguage("TopItems"); } }
        public static string SalesPerformance { get { return GetLanguage("SalesPerformance"); } }
        /// <summary>
        /// Key copied verbatim from the property name.
        /// </summary>
        public static string IxdevikS11MerchandiseReceivedUpdate { get { return GetLanguage("IxdevikS11MerchandiseReceivedUpdate"); } }
        public static string TopBestAndWorst { get { return GetLanguage("TopBestAndWorst"); } }
        public static string SellThru4Seasons { get { return GetLanguage("SellThru4Seasons"); } }

        /// <summary>
        /// These four follow the same name-equals-key rule as the rest of the region.
        /// </summary>
        public static string InventoryReport { get { return GetLanguage("InventoryReport"); } }
        public static string DetailedDailySalesReport { get { return GetLanguage("DetailedDailySalesReport"); } }
        public static string InvoiceTotalReport { get { return GetLanguage("InvoiceTotalReport"); } }
        /// <summary>
        /// Key equals the name; DetailedDailySalesReport and DetailedInvoiceReport above it are
        /// separate entries.
        /// </summary>
        public static string DetailedInvoiceReport { get { return GetLanguage("DetailedInvoiceReport"); } }
        #endregion

        /// <summary>
        /// CheckStartDate
        /// </summary>
        public static string CheckStartDate { get { return GetLanguage("CheckStartDate"); } }
        /// <summary>
        /// CheckEndDate
        /// </summary>
        public static string CheckEndDate { get { return GetLanguage("CheckEndDate"); } }

        /// <summary>
        /// CheckStartTime
        /// </summary>
        public static string CheckStartTime { get { return GetLanguage("CheckStartTime"); } }
        /// <summary>
        /// CheckEndTime
        /// </summary>
        public static string CheckEndTime { get { return GetLanguage("CheckEndTime"); } }
        /// <summary>
        /// CheckYear
        /// </summary>
        public static string CheckYear { get { return GetLanguage("CheckYear"); } }
        /// <summary>
        /// Men
        /// </summary>
        public static string Men { get { return GetLanguage("Men"); } }

        /// <summary>
        /// Customer Women
        /// </summary>
        public static string Women { get { return GetLanguage("Women"); } }


        /// <summary>
        /// Single
        /// </summary>

        public static string Singled { get { return GetLanguage("MaritalSingle"); } }
        /// <summary>
        /// Married
        /// </summary>
        public static string Married { get { return GetLanguage("MaritalMarried"); } }

        /// <summary>
        /// Monday
        /// </summary>
        public static string Monday { get { return GetLanguage("Monday"); } }
        /// <summary>
        /// Tuesday
        /// </summary>
        public static string Tuesday { get { return GetLanguage("Tuesday"); } }
        /// <summary>
        /// Wednesday
        /// </summary>
        public static string Wednesday { get { return GetLanguage("Wednesday"); } }
        /// <summary>
        /// Thursday
        /// </summary>
        public static string Thursday { get { return GetLanguage("Thursday"); } }
        /// <summary>
        /// Friday
        /// </summary>
        public static string Friday { get { return GetLanguage("Friday"); } }
        /// <summary>
        /// Saturday
        /// </summary>
        public static string Saturday { get { return GetLanguage("Saturday"); } }
        /// <summary>
        /// Sunday
        /// </summary>
        public static string Sunday { get { return GetLanguage("Sunday"); } }
        /// <summary>
        /// Item is not in combo
        /// </summary>
        public static string ItemNotInCombo { get { return GetLanguage("ItemNotInCombo"); } }

        /// <summary>
        /// Item is in receipt
        /// </summary>
        public static string ItemIsInReceipt { get { return GetLanguage("ItemIsInReceipt"); } }

        #region FW_Customer
        /// <summary>
        /// belongto is required.
        /// </summary>
        public static string MustInputBelongTo { get { return GetLanguage("MustInputBelongTo"); } }

        /// <summary>
        /// status is required.
        /// </summary>
        public static string MustInputStatus { get { return GetLanguage("MustInputStatus"); } }
        #endregion

        #region FW_Distributor

        /// <summary>
        /// DistriName is required
        /// </summary>
        public static string MustInputDistributorName { get { return GetLanguage("MustInputDistributorName"); } }

        /// <summary>
        ///  Total budget is less than budget allocated
        /// </summary>
        public static string TotalBudgetLessThanBudgetAllocated { get { return GetLanguage("TotalBudgetLessThanBudgetAllocated"); } }
        /// <summary>
        ///  Total budget is greater than budget allocated
        /// </summary>
        public static string TotalBudgetGreaterThanBudgetAllocated { get { return GetLanguage("TotalBudgetGreaterThanBudgetAllocated"); } }

        /// <summary>
        /// must choose manager 
        /// </summary>
        public static string MustChooseManager { get { return GetLanguage("MustChooseManager"); } }
        /// <summary>
        /// must choose inventory 
        /// </summary>
        public static string MustChooseInventory { get { return GetLanguage("MustChooseInventory"); } }

        /// <summary>
        /// must input deadline 
        /// </summary>
        public static string MustInputDeadline { get { return GetLanguage("MustInputDeadline"); } }
        #endregion
       
        #region HeaderReport

        /// <summary>
        /// The only member in the HeaderReport region, read with the same per-call lookup.
        /// </summary>
        public static string InventoryDetails { get { return GetLanguage("InventoryDetails"); } }

        #endregion

        #region FW_Campaign

        #region FW_CRM_Campaign

        /// <summary>
        /// Written as a multi-line property, but it behaves exactly like the one-line getters: a
        /// fresh lookup of the "Web" key on every read.
        /// </summary>
        public static string Web
        {
            // There is no backing field, so the cached DOM is the only thing reused between reads.
            get { return GetLanguage("Web"); }
        }

        public static string Magazine
        {
            // Same per-read lookup as Web, under its own key.
            get { return GetLanguage("Magazine"); }
        }
        #endregion
        #endregion

        #region POS

        /// <summary>
        /// The Add and Edit texts for the same customer form use separate keys, so a view picks the
        /// one it needs.
        /// </summary>
        public static string EditCustomerForRetail { get { return GetLanguage("EditCustomerForRetail"); } }
        public static string AddCustomerForRetail { get { return GetLanguage("AddCustomerForRetail"); } }

        /// <summary>
        /// MustChooseBA
        /// </summary>
        public static string MustChooseBA { get { return GetLanguage("MustChooseBA"); } }
        /// <summary>
        /// Add and Edit complaint titles follow the same split into two keys.
        /// </summary>
        public static string AddCustomerComplaint { get { return GetLanguage("AddCustomerComplaint"); } }
        public static string EditCustomerComplaint { get { return GetLanguage("EditCustomerComplaint"); } }



        /// <summary>
        /// Active
        /// </summary>
        public static string GetActiveStatus
        { get { return GetLanguage("Active"); } }
        /// <summary>
        /// Deactive
        /// </summary>
        public static string GetDeactiveStatus
        { get { return GetLanguage("Deactive"); } }


        /// <summary>
        /// Builds a message from two looked-up texts. The text of the format key becomes the
        /// composite format string, and the text of the field key fills {0}. Both arguments are
        /// keys, not literal text. Example: if the format key resolves to "{0} is required" and the
        /// field key resolves to "Name", the result is "Name is required".
        /// </summary>
        public static string GetErrorMsg(string field, string format)
        {
            // string.Format throws ArgumentNullException when the format text is null, and
            // FormatException when the text refers to an index above {0}. A format text with no
            // placeholder simply drops the field text.
            return string.Format(GetLanguage(format), GetLanguage(field));
        }

        /// <summary>
        /// Works like the two-key form, but supportVal is inserted as-is into {1} without any
        /// lookup. Example: format text "{0} must be at most {1} characters", field text "Code" and
        /// supportVal "10" give "Code must be at most 10 characters".
        /// </summary>
        public static string GetErrorMsg(string field, string format, string supportVal)
        {
            // Placeholders {0} and {1} are valid here; {2} or higher raises FormatException.
            return string.Format(GetLanguage(format), GetLanguage(field), supportVal);
        }

        /// <summary>
        /// Range form: the field text fills {0}, from fills {1} and to fills {2}. Example: format
        /// "{0} must be between {1} and {2}", field text "Size", from 2 and to 9 give "Size must be
        /// between 2 and 9". The integers are formatted with the current culture.
        /// </summary>
        public static string GetErrorMsg(string field, string format, int from, int to)
        {
            // No check is made that from is not greater than to; the numbers are printed in the
            // order they are passed.
            return string.Format(GetLanguage(format), GetLanguage(field), from, to);
        }

        /// <summary>
        /// Despite the name, this overload formats nothing. It is a direct lookup, so braces in the
        /// resource text come back unchanged.
        /// </summary>
        public static string GetErrorMsg(string Message)
        {
            // Equivalent to calling GetLanguage directly, with no handling of its own for null or
            // unknown keys.
            return GetLanguage(Message);
        }

        #endregion

        #region INP

        /// <summary>
        /// ADD_SALE_RECEIPT
        /// </summary>
        public static string ADD_SALE_RECEIPT { get { return GetLanguage("AddSalesReceiptTitle"); } }
        /// <summary>
        /// SALE_GIFT_SERVICE
        /// </summary>
        public static string SALE_GIFT_SERVICE { get { return GetLanguage("SellGiftService"); } }
        /// <summary>
        /// PROMOTION
        /// </summary>
        public static string PROMOTION { get { return GetLanguage("AddPromotionProgram"); } }
        /// <summary>
        /// EDIT_PROMOTION
        /// </summary>
        public static string EDIT_PROMOTION { get { return GetLanguage("EditPromotionCampaign"); } }
        /// <summary>
        /// DISPLAY_PROMOTION
        /// </summary>
        public static string DISPLAY_PROMOTION { get { return GetLanguage("DisplayPromotionCampaign_Title"); } }
        /// <summary>
        /// CRM_PROMOTION
        /// </summary>
        public static string CRM_PROMOTION { get { return GetLanguage("MenuAddCRMProgram"); } }
        /// <summary>
        /// DISPLAY_CRM
        /// </summary>
        public static string DISPLAY_CRM { get { return GetLanguage("MenuCRMProgramList"); } }
        /// <summary>
        /// EDIT_CRM
        /// </summary>
        public static string EDIT_CRM { get { return GetLanguage("EditCRMProgram"); } }
        /// <summary>
        /// DATA_NOT_FOUND
        /// </summary>
        public static string DATA_NOT_FOUND { get { return GetLanguage("MSG_DAT_001"); } }
        /// <summary>
        /// SAVE_SUCCESS
        /// </summary>
        public static string SAVE_SUCCESS { get { return GetLanguage("MSG_DAT_002"); } }
        /// <summary>
        /// MSG_POS_032
        /// </summary>
        public static string MSG_POS_032 { get { return GetLanguage("MSG_POS_032"); } }
        /// <summary>
        /// Key equals the property name verbatim, as for the other MSG_ codes in this region.
        /// </summary>
        public static string MSG_POS_033 { get { return GetLanguage("MSG_POS_033"); } }
        /// <summary>
        /// Key equals the property name verbatim.
        /// </summary>
        public static string MSG_POS_041 { get { return GetLanguage("MSG_POS_041"); } }
        /// <summary>
        /// WRONG_CUSTOMER
        /// </summary>
        public static string WRONG_CUSTOMER { get { return GetLanguage("Message_Warning_Blank_Or_Not_Exist_Customer"); } }

        /// <summary>
        /// RE_ADD_SALE_RECEIPT
        /// </summary>
        public static string RE_ADD_SALE_RECEIPT { get { return GetLanguage("Re-AddSalesReceipt"); } }
        /// <summary>
        /// RE_SALE_GIFT_SERVICE
        /// </summary>
        public static string RE_SALE_GIFT_SERVICE { get { return GetLanguage("Re-AddSaleGiftService"); } }
        /// <summary>
        /// CHOOSING_ITEM_TITLE
        /// </summary>
        public static string CHOOSING_ITEM_TITLE { get { return GetLanguage("PromotionProgram"); } }
        /// <summary>
        /// CHOOSING_ITEM_MESSAGE
        /// </summary>
        public static string CHOOSING_ITEM_MESSAGE { get { return GetLanguage("PromotionProgramMessage"); } }

        /// <summary>
        /// MSG_POS_036
        /// </summary>
        public static string MSG_POS_036 { get { return GetLanguage("MSG_POS_036"); } }
        /// <summary>
        /// MSG_POS_038
        /// </summary>
        public static string MSG_POS_038 { get { return GetLanguage("MSG_POS_038"); } }

        /// <summary>
        /// INTERACTIVE_REPORT
        /// </summary>
        public static string INTERACTIVE_REPORT { get { return GetLanguage("HomePage/Interactive"); } }
        /// <summary>
        /// ANALYZER_REPORT
        /// </summary>
        public static string ANALYZER_REPORT { get { return GetLanguage("HomePage/Pivot"); } }

        /// <summary>
        /// MSG_INP_007
        /// </summary>
        public static string MSG_INP_007 { get { return GetLanguage("MSG_INP_007"); } }
        /// <summary>
        /// PROMOTION_NAME reads PromotionName and CRM_NAME reads PromotionCRMName. The upper-case
        /// names in this region are aliases whose keys use other words, so look up the key literal
        /// when editing the resource.
        /// </summary>
        public static string PROMOTION_NAME { get { return GetLanguage("PromotionName"); } }
        /// <summary>
        /// The key contains CRM in the middle, not at the front as in the property name.
        /// </summary>
        public static string CRM_NAME { get { return GetLanguage("PromotionCRMName"); } }

        /// <summary>
        /// MSG_POS_020
        /// </summary>
        public static string MSG_POS_020 { get { return GetLanguage("MSG_POS_020"); } }
        /// <summary>
        /// MSG_DAT_001
        /// </summary>
        public static string MSG_DAT_001 { get { return GetLanguage("MSG_DAT_001"); } }
        /// <summary>
        /// MSG_COM_006
        /// </summary>
        public static string MSG_COM_006 { get { return GetLanguage("MSG_COM_006"); } }
        /// <summary>
        /// MSG_IMP_005
        /// </summary>
        public static string MSG_IMP_005 { get { return GetLanguage("MSG_IMP_005"); } }
        /// <summary>
        /// MSG_IMP_006
        /// </summary>
        public static string MSG_IMP_006 { get { return GetLanguage("MSG_IMP_006"); } }
        /// <summary>
        /// MSG_IMP_003
        /// </summary>
        public static string MSG_IMP_003 { get { return GetLanguage("MSG_IMP_003"); } }
        /// <summary>
        /// MSG_IMP_010
        /// </summary>
        public static string MSG_IMP_010 { get { return GetLanguage("MSG_IMP_010"); } }

        /// <summary>
        /// MSG_VOU_003 to MSG_VOU_005 are three separate keys, each read verbatim.
        /// </summary>
        public static string MSG_VOU_003 { get { return GetLanguage("MSG_VOU_003"); } }
        public static string MSG_VOU_004 { get { return GetLanguage("MSG_VOU_004"); } }
        public static string MSG_VOU_005 { get { return GetLanguage("MSG_VOU_005"); } }

        /// <summary>
        /// message there are validation errors
        /// </summary>
        public static string MSG_LOG_011 { get { return GetLanguage("MSG_LOG_011"); } }
        #endregion

        /// <summary>
        /// Key equals the name; the text is returned as stored.
        /// </summary>
        public static string FileNotFound { get { return GetLanguage("FileNotFound"); } }

        /// <summary>
        /// FRANCHISE through LOYALTY are upper-case aliases over mixed-case keys, so each literal
        /// differs from its property name in letter case.
        /// </summary>
        public static string FRANCHISE { get { return GetLanguage("Franchise"); } }
        public static string BRAND { get { return GetLanguage("Brand"); } }
        public static string FUNCTION { get { return GetLanguage("Function"); } }
        public static string AXIS { get { return GetLanguage("Axis"); } }
        public static string CATEGORY { get { return GetLanguage("Category"); } }
        /// <summary>
        /// LOYALTY_LEVEL reads MembershipLevel and LOYALTY reads Membership. The keys use words
        /// that are not in the property names.
        /// </summary>
        public static string LOYALTY_LEVEL { get { return GetLanguage("MembershipLevel"); } }
        public static string LOYALTY { get { return GetLanguage("Membership"); } }

        /// <summary>
        /// SELECT_APPROVER
        /// </summary>
        public static string SELECT_APPROVER { get { return GetLanguage("PleaseSelectApprover"); } }

        /// <summary>
        /// NO_TITLE_CODE reads NoTitleCodeExist, a key with an extra word.
        /// </summary>
        public static string NO_TITLE_CODE { get { return GetLanguage("NoTitleCodeExist"); } }
        /// <summary>
        /// Back to the name-equals-key pattern; the text is returned unformatted.
        /// </summary>
        public static string ErrorPromotionCreation { get { return GetLanguage("ErrorPromotionCreation"); } }

    }
}
