/*
 * Holds the on/off flags and the click handlers behind the home tab of a multi-document tab host.
 * The tab is made non-closable when it is constructed. Each flag is a bool field paired with a
 * property whose setter stores the value and then raises a change notification under that
 * property's name. Code outside this class sets the flags after construction, and a bound view can
 * react to the notifications. Each handler that has a body does no work of its own: it casts the
 * inherited MainView to dynamic and calls a method on it, usually one with the same name, so every
 * command is resolved at runtime against whatever object MainView holds. None of the handlers read
 * any flag, so a flag that is false does not stop a direct call from reaching MainView.
 */
using System;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Framework;
using Caliburn.Micro;

namespace MivoLix.Views
{
    /// <summary>
    /// Inherits MainView and m_bClosable from MDITabViewBase, since neither is declared here.
    /// NotifyOfPropertyChange is also reached through that base and comes from Caliburn.Micro's
    /// property-change support.
    /// </summary>
    public class HomeViewModel : MDITabViewBase
    {
        /// <summary>
        /// Backing field for AllowAddSaleReceipt. It starts false, so the property reads false
        /// until something outside sets it.
        /// </summary>
        private Boolean m_bolAllowAddSaleReceipt = false;
        /// <summary>
        /// Every flag property in this class follows the pattern shown here. The setter stores the
        /// new value first and raises the notification second, so a listener that reads the
        /// property back while handling the event sees the new value. There is no equality check,
        /// so assigning false to a flag that is already false still raises a notification.
        /// </summary>
        public Boolean AllowAddSaleReceipt
        {
            get 
            { 
                return this.m_bolAllowAddSaleReceipt; 
            }
            set
            {
                this.m_bolAllowAddSaleReceipt = value; 
                // The lambda form takes the property name from the expression itself. If the
                // property is renamed with a refactoring tool, the notified name changes with it,
                // which a string literal would not do.
                NotifyOfPropertyChange(() => AllowAddSaleReceipt);
            }
        }

        /// <summary>
        /// This field uses the m_ prefix rather than m_bol. The class mixes m_bol, m_ and _
        /// prefixes, and the prefix makes no difference to behaviour.
        /// </summary>
        private Boolean m_AllowViewSalesHistoryList = false;
        public Boolean AllowViewSalesHistoryList
        {
            get
            {
                return this.m_AllowViewSalesHistoryList;
            }
            set
            {
                this.m_AllowViewSalesHistoryList = value;
                NotifyOfPropertyChange(() => AllowViewSalesHistoryList);
            }
        }

        /// <summary>
        /// Nothing in this class reads AllowClosing except its own getter. Setting it only stores
        /// the value and notifies; it does not touch m_bClosable, which is a separate field.
        /// </summary>
        private Boolean m_bolAllowClosing = false;
        public Boolean AllowClosing
        {
            get
            {
                return this.m_bolAllowClosing; 
            }
            set
            {
                this.m_bolAllowClosing = value;
                NotifyOfPropertyChange(() => AllowClosing);
            }
        }

        /// <summary>
        /// The getter and setter here omit "this.", unlike many of the neighbouring properties. The
        /// behaviour is the same.
        /// </summary>
        private Boolean m_bolAllowViewInteractiveReport = false;
        public Boolean AllowViewInteractiveReport
        {
            get
            {
                return m_bolAllowViewInteractiveReport;
            }
            set
            {
                m_bolAllowViewInteractiveReport = value;
                NotifyOfPropertyChange(() => AllowViewInteractiveReport);
            }
        }

        /// <summary>
        /// Starts false like the rest of the flags. If it is never set, the getter returns false
        /// for the life of the object.
        /// </summary>
        private Boolean m_bolAllowViewAnalyzerReport = false;
        public Boolean AllowViewAnalyzerReport
        {
            get
            {
                return m_bolAllowViewAnalyzerReport;
            }
            set
            {
                m_bolAllowViewAnalyzerReport = value;
                NotifyOfPropertyChange(() => AllowViewAnalyzerReport);
            }
        }

        /// <summary>
        /// Each setter touches only its own field and raises only its own notification. Switching
        /// on AllowViewServiceList therefore changes no related flag, such as AllowAddNewService.
        /// </summary>
        private Boolean m_bolAllowViewServiceList = false;
        public Boolean AllowViewServiceList
        {
            get 
            {
                return this.m_bolAllowViewServiceList; 
            }
            set 
            { 
                this.m_bolAllowViewServiceList = value;
                NotifyOfPropertyChange(() => AllowViewServiceList);
            }
        }
        /// <summary>
        /// The view-list and add flags for each area are separate properties. One can be true while
        /// the other is false, and a caller that grants both must set both.
        /// </summary>
        private Boolean m_bolAllowViewItemList = false;
        public Boolean AllowViewItemList
        {
            get
            {
                return this.m_bolAllowViewItemList; 
            }
            set
            {
                this.m_bolAllowViewItemList = value;
                NotifyOfPropertyChange(() => AllowViewItemList);
            }
        }

        /// <summary>
        /// Assigning the same value twice raises two notifications, because the setter does not
        /// compare the old and new values.
        /// </summary>
        private Boolean m_bolAllowAddNewService = false;
        public Boolean AllowAddNewService
        {
            get
            {
                return this.m_bolAllowAddNewService;
            }
            set
            {
                this.m_bolAllowAddNewService = value;
                NotifyOfPropertyChange(() => AllowAddNewService);
            }
        }

        /// <summary>
        /// The pricing list and pricing detail flags are independent. Setting this one leaves
        /// AllowViewPricingDetail as it was.
        /// </summary>
        private Boolean m_bolAllowViewPricingList = false;
        public Boolean AllowViewPricingList
        {
            get
            {
                return this.m_bolAllowViewPricingList; 
            }
            set
            {
                this.m_bolAllowViewPricingList = value;
                NotifyOfPropertyChange(() => AllowViewPricingList);
            }
        }

        /// <summary>
        /// Paired with AllowViewPricingList but not tied to it. Either can be true with the other
        /// false.
        /// </summary>
        private Boolean m_bolAllowViewPricingDetail = false;
        public Boolean AllowViewPricingDetail
        {
            get
            {
                return this.m_bolAllowViewPricingDetail; 
            }
            set 
            {
                this.m_bolAllowViewPricingDetail = value;
                NotifyOfPropertyChange(() => AllowViewPricingDetail);
            }
        }

        /// <summary>
        /// Starts false. A binding that reads it before anything sets it gets false.
        /// </summary>
        private Boolean m_bolAllowViewCustomerList = false;
        public Boolean AllowViewCustomerList
        {
            get
            {
                return this.m_bolAllowViewCustomerList; 
            }
            set
            {
                this.m_bolAllowViewCustomerList = value;
                NotifyOfPropertyChange(() => AllowViewCustomerList);
            }
        }

        /// <summary>
        /// The feedback add flag and the feedback list flag are set independently, and neither
        /// setter changes the other.
        /// </summary>
        private Boolean m_bolAllowAddCustomerFeedBack = false;
        public Boolean AllowAddCustomerFeedBack
        {
            get
            {
                return this.m_bolAllowAddCustomerFeedBack; 
            }
            set 
            {
                this.m_bolAllowAddCustomerFeedBack = value;
                NotifyOfPropertyChange(() => AllowAddCustomerFeedBack);
            }
        }

        private Boolean m_bolAllowViewCustomerFeedBackList = false;
        public Boolean AllowViewCustomerFeedBackList
        {
            get
            {
                return this.m_bolAllowViewCustomerFeedBackList; 
            }
            set
            {
                this.m_bolAllowViewCustomerFeedBackList = value;
                NotifyOfPropertyChange(() => AllowViewCustomerFeedBackList);
            }
        }

        /// <summary>
        /// The setter keeps the "CamPaign" spelling used in the property name, and the lambda
        /// refers to the property itself. A rename must cover the field, the property and every
        /// binding path that uses the name.
        /// </summary>
        private Boolean m_bolAllowAddEmailOrSMSCamPaign = false;
        public Boolean AllowAddEmailOrSMSCamPaign
        {
            get
            {
                return this.m_bolAllowAddEmailOrSMSCamPaign;
            }
            set 
            {
                this.m_bolAllowAddEmailOrSMSCamPaign = value; 
                NotifyOfPropertyChange(() => AllowAddEmailOrSMSCamPaign);
            }
        }

        /// <summary>
        /// Same store-then-notify pattern. The list flag has no link to AllowAddEmailOrSMSCamPaign.
        /// </summary>
        private Boolean m_bolAllowViewEmailOrSMSCamPaignList = false;
        public Boolean AllowViewEmailOrSMSCamPaignList
        {
            get
            {
                return this.m_bolAllowViewEmailOrSMSCamPaignList; 
            }
            set
            {
                this.m_bolAllowViewEmailOrSMSCamPaignList = value; 
                NotifyOfPropertyChange(() => AllowViewEmailOrSMSCamPaignList);
            }
        }

        /// <summary>
        /// Loyalty program, loyalty level and their list flags are four separate properties.
        /// Nothing here keeps them consistent with each other.
        /// </summary>
        private Boolean m_AllowAddLoyaltyProgram = false;
        public Boolean AllowAddLoyaltyProgram
        {
            get
            {
                return m_AllowAddLoyaltyProgram;
            }
            set
            {
                m_AllowAddLoyaltyProgram = value;
                NotifyOfPropertyChange(() => AllowAddLoyaltyProgram);
            }
        }

        private Boolean m_AllowViewLoyaltyProgramList = false;
        public Boolean AllowViewLoyaltyProgramList
        {
            get
            {
                return m_AllowViewLoyaltyProgramList;
            }
            set
            {
                m_AllowViewLoyaltyProgramList = value;
                NotifyOfPropertyChange(() => AllowViewLoyaltyProgramList);
            }
        }

        /// <summary>
        /// Independent of AllowViewLoyaltyLevelList, which is declared further down. Each must be
        /// set on its own.
        /// </summary>
        private Boolean m_AllowAddLoyaltyLevel = false;
        public Boolean AllowAddLoyaltyLevel
        {
            get
            {
                return m_AllowAddLoyaltyLevel;
            }
            set
            {
                m_AllowAddLoyaltyLevel = value;
                NotifyOfPropertyChange(() => AllowAddLoyaltyLevel);
            }
        }


        /// <summary>
        /// The CRM program flags for adding, editing and viewing the list are three unrelated
        /// fields. Setting AllowAddCRMProgram does not imply the other two.
        /// </summary>
        private Boolean m_AllowAddCRMProgram = false;
        public Boolean AllowAddCRMProgram
        {
            get
            {
                return m_AllowAddCRMProgram;
            }
            set
            {
                m_AllowAddCRMProgram = value;
                NotifyOfPropertyChange(() => AllowAddCRMProgram);
            }
        }

        private Boolean m_AllowEditCRMProgram = false;
        public Boolean AllowEditCRMProgram
        {
            get
            {
                return m_AllowEditCRMProgram;
            }
            set
            {
                m_AllowEditCRMProgram = value;
                NotifyOfPropertyChange(() => AllowEditCRMProgram);
            }
        }

        private Boolean m_AllowViewListCRMProgram = false;
        public Boolean AllowViewListCRMProgram
        {
            get
            {
                return m_AllowViewListCRMProgram;
            }
            set
            {
                m_AllowViewListCRMProgram = value;
                NotifyOfPropertyChange(() => AllowViewListCRMProgram);
            }
        }


        /// <summary>
        /// Starts false and, like every flag here, only changes when its setter is called.
        /// </summary>
        private Boolean m_AllowViewListCustomerBarcode = false;
        public Boolean AllowViewListCustomerBarcode
        {
            get
            {
                return m_AllowViewListCustomerBarcode;
            }
            set
            {
                m_AllowViewListCustomerBarcode = value;
                NotifyOfPropertyChange(() => AllowViewListCustomerBarcode);
            }
        }

        private Boolean m_AllowViewLoyaltyLevelList = false;
        public Boolean AllowViewLoyaltyLevelList
        {
            get
            {
                return m_AllowViewLoyaltyLevelList;
            }
            set
            {
                m_AllowViewLoyaltyLevelList = value;
                NotifyOfPropertyChange(() => AllowViewLoyaltyLevelList);
            }
        }


        /// <summary>
        /// The subscriber list add and view flags each raise only their own notification.
        /// </summary>
        private Boolean m_AllowAddSubscriberList = false;
        public Boolean AllowAddSubscriberList
        {
            get
            {
                return this.m_AllowAddSubscriberList;
            }
            set
            {
                this.m_AllowAddSubscriberList = value;
                NotifyOfPropertyChange(() => AllowAddSubscriberList);
            }
        }

        /// <summary>
        /// Backing field for AllowViewSubscriberList, which is declared after a blank line. It
        /// starts false.
        /// </summary>
        private Boolean m_AllowViewSubscriberList = false;

        public Boolean AllowViewSubscriberList
        {
            get
            {
                return this.m_AllowViewSubscriberList;
            }
            set
            {
                this.m_AllowViewSubscriberList = value;
                NotifyOfPropertyChange(() => AllowViewSubscriberList);
            }
        }

        /// <summary>
        /// The email template add and list flags follow the same independent pattern.
        /// </summary>
        private Boolean m_AllowAddEmailTemplate = false;
        public Boolean AllowAddEmailTemplate
        {
            get
            {
                return this.m_AllowAddEmailTemplate;
            }
            set
            {
                this.m_AllowAddEmailTemplate = value;
                NotifyOfPropertyChange(() => AllowAddEmailTemplate);
            }
        }

        private Boolean m_AllowViewEmailTemplateList = false;
        public Boolean AllowViewEmailTemplateList
        {
            get
            {
                return this.m_AllowViewEmailTemplateList;
            }
            set
            {
                this.m_AllowViewEmailTemplateList = value;
                NotifyOfPropertyChange(() => AllowViewEmailTemplateList);
            }
        }


        /// <summary>
        /// Unlike most flags in this class, this one has no matching forwarder of a different name.
        /// Open_CheckDuplicationFields is the handler with the same stem.
        /// </summary>
        private Boolean m_AllowDefineCheckDuplicationFields = false;
        public Boolean AllowDefineCheckDuplicationFields
        {
            get
            {
                return m_AllowDefineCheckDuplicationFields;
            }
            set
            {
                m_AllowDefineCheckDuplicationFields = value;
                NotifyOfPropertyChange(() => AllowDefineCheckDuplicationFields);
            }
        }
        /// <summary>
        /// The service inventory and retail inventory list flags are separate. Switching one on
        /// leaves the other false.
        /// </summary>
        private Boolean m_bolAllowViewServiceInventoryList = false;
        public Boolean AllowViewServiceInventoryList
        {
            get
            {
                return this.m_bolAllowViewServiceInventoryList; 
            }
            set
            {
                this.m_bolAllowViewServiceInventoryList = value;
                NotifyOfPropertyChange(() => AllowViewServiceInventoryList);
            }
        }

        private Boolean m_bolAllowViewRetailInventoryList = false;
        public Boolean AllowViewRetailInventoryList
        {
            get
            {
                return this.m_bolAllowViewRetailInventoryList; 
            }
            set
            {
                // The blank line between the store and the notify changes nothing. The order is
                // still store first, then notify.
                this.m_bolAllowViewRetailInventoryList = value;
    
                NotifyOfPropertyChange(() => AllowViewRetailInventoryList);
            }
        }

        /// <summary>
        /// The transfer stock and transfer request flags are independent booleans, each starting
        /// false.
        /// </summary>
        private Boolean m_bolAllowCreateTransferStock = false;
        public Boolean AllowCreateTransferStock
        {
            get
            {
                return this.m_bolAllowCreateTransferStock;
            }
            set
            {
                this.m_bolAllowCreateTransferStock = value; 
                NotifyOfPropertyChange(() => AllowCreateTransferStock);
            }
        }

        private Boolean m_bolAllowCreateTransferRequest = false;
        public Boolean AllowCreateTransferRequest
        {
            get
            {
                return this.m_bolAllowCreateTransferRequest; 
            }
            set
            {
                this.m_bolAllowCreateTransferRequest = value;
                NotifyOfPropertyChange(() => AllowCreateTransferRequest);
            }
        }

        /// <summary>
        /// Starts false. The physical count add flag and the physical count request list flag are
        /// separate.
        /// </summary>
        private Boolean m_AllowAddPhysicalCountRequest = false;
        public Boolean AllowAddPhysicalCountRequest
        {
            get
            {
                return this.m_AllowAddPhysicalCountRequest;
            }
            set
            {
                this.m_AllowAddPhysicalCountRequest = value;
                NotifyOfPropertyChange(() => AllowAddPhysicalCountRequest);
            }
        }

        private Boolean m_bolAllowViewPhysicalCountRequestList = false;
        public Boolean AllowViewPhysicalCountRequestList
        {
            get
            {
                return this.m_bolAllowViewPhysicalCountRequestList;
            }
            set
            {
                this.m_bolAllowViewPhysicalCountRequestList = value;
                NotifyOfPropertyChange(() => AllowViewPhysicalCountRequestList);
            }
        }

        /// <summary>
        /// The goods receipt view and goods receipt history flags each hold their own state.
        /// </summary>
        private Boolean m_AllowViewGoodsReceipt = false;
        public Boolean AllowViewGoodsReceipt
        {
            get
            {
                return this.m_AllowViewGoodsReceipt;
            }
            set
            {
                this.m_AllowViewGoodsReceipt = value;
                NotifyOfPropertyChange(() => AllowViewGoodsReceipt);
            }
        }

        /// <summary>
        /// The extra semicolon after the return is an empty statement and has no effect on the
        /// value returned.
        /// </summary>
        private Boolean m_AllowViewGoodReceiptHistory = false;
        public Boolean AllowViewGoodReceiptHistory
        {
            get
            {
                return this.m_AllowViewGoodReceiptHistory; ;
            }
            set
            {
                this.m_AllowViewGoodReceiptHistory = value;
                NotifyOfPropertyChange(() => AllowViewGoodReceiptHistory);
            }
        }

        /// <summary>
        /// Same pattern as the other flags. Setting it does not call any MainView method.
        /// </summary>
        private Boolean m_bolAllowAdjustStock = false;
        public Boolean AllowAdjustStock
        {
            get
            {
                return this.m_bolAllowAdjustStock; 
            }
            set
            {
                this.m_bolAllowAdjustStock = value;

                NotifyOfPropertyChange(() => AllowAdjustStock);
            }
        }

        private Boolean m_bolAllowViewTransferHistory = false;
        public Boolean AllowViewTransferHistory
        {
            get
            {
                return this.m_bolAllowViewTransferHistory; 
            }
            set
            {
                this.m_bolAllowViewTransferHistory = value;
                NotifyOfPropertyChange(() => AllowViewTransferHistory);
            }
        }

        /// <summary>
        /// The return request add and list flags are kept apart, and each notifies only under its
        /// own name.
        /// </summary>
        private Boolean m_AllowAddReturnRequest = false;
        public Boolean AllowAddReturnRequest
        {
            get
            {
                return this.m_AllowAddReturnRequest;
            }
            set
            {
                this.m_AllowAddReturnRequest = value;
                NotifyOfPropertyChange(() => AllowAddReturnRequest);
            }
        }

        private Boolean m_AllowViewReturnRequestList = false;
        public Boolean AllowViewReturnRequestList
        {
            get
            {
                return this.m_AllowViewReturnRequestList;
            }
            set
            {
                this.m_AllowViewReturnRequestList = value;
                NotifyOfPropertyChange(() => AllowViewReturnRequestList);
            }
        }

        /// <summary>
        /// This field has no initializer, unlike most others. A bool field still defaults to false,
        /// so it starts in the same state as the rest.
        /// </summary>
        private Boolean _allowViewReturnOrderList;

        public Boolean AllowViewReturnOrderList
        {
            get
            {
                return _allowViewReturnOrderList;
            }
            set
            {
                _allowViewReturnOrderList = value;
                NotifyOfPropertyChange(() => AllowViewReturnOrderList);

            }
        }

        /// <summary>
        /// Starts false, and only its own setter changes it.
        /// </summary>
        private Boolean m_AllowViewPhysicalCountHistory = false;
        public Boolean AllowViewPhysicalCountHistory
        {
            get
            {
                return this.m_AllowViewPhysicalCountHistory;
            }
            set
            {
                this.m_AllowViewPhysicalCountHistory = value;
                NotifyOfPropertyChange(() => AllowViewPhysicalCountHistory);
            }
        }

        /// <summary>
        /// The purchase planning list flag is independent of the handlers in the purchasing region,
        /// none of which read it.
        /// </summary>
        private Boolean m_AllowViewPurchasePlanningList = false;
        public Boolean AllowViewPurchasePlanningList
        {
            get
            {
                return this.m_AllowViewPurchasePlanningList;
            }
            set
            {
                this.m_AllowViewPurchasePlanningList = value;
                NotifyOfPropertyChange(() => AllowViewPurchasePlanningList);
            }
        }

        /// <summary>
        /// The extra semicolon after the return is an empty statement. The getter simply returns
        /// the field.
        /// </summary>
        private Boolean m_AllowAddReplenishmentProgram = false;
        public Boolean AllowAddReplenishmentProgram
        {
            get
            {
                return this.m_AllowAddReplenishmentProgram; ;
            }
            set
            {
                this.m_AllowAddReplenishmentProgram = value;
                NotifyOfPropertyChange(() => AllowAddReplenishmentProgram);
            }
        }

        /// <summary>
        /// The replenishment variance add flag. Its list counterpart,
        /// AllowViewReplenishmentVarianceList, is declared below and set separately.
        /// </summary>
        private Boolean m_AllowAddReplenishmentVariance = false;
        public Boolean AllowAddReplenishmentVariance
        {
            get
            {
                return this.m_AllowAddReplenishmentVariance; ;
            }
            set
            {
                this.m_AllowAddReplenishmentVariance = value;
                NotifyOfPropertyChange(() => AllowAddReplenishmentVariance);
            }
        }

        /// <summary>
        /// The purchase request add and list flags are separate. Each begins false.
        /// </summary>
        private Boolean m_AllowAddPurchaseRequest = false;
        public Boolean AllowAddPurchaseRequest
        {
            get
            {
                return this.m_AllowAddPurchaseRequest; 
            }
            set
            {
                this.m_AllowAddPurchaseRequest = value;
                NotifyOfPropertyChange(() => AllowAddPurchaseRequest);
            }
        }

        private Boolean m_AllowViewPurchaseRequestList = false;
        public Boolean AllowViewPurchaseRequestList
        {
            get
            {
                return this.m_AllowViewPurchaseRequestList;
            }
            set
            {
                this.m_AllowViewPurchaseRequestList = value;
                NotifyOfPropertyChange(() => AllowViewPurchaseRequestList);
            }
        }

        /// <summary>
        /// The purchase order add flag. It has no effect on AllowViewPurchaseOrderList.
        /// </summary>
        private Boolean m_AllowAddPurchaseOrder = false;
        public Boolean AllowAddPurchaseOrder
        {
            get
            {
                return this.m_AllowAddPurchaseOrder;
            }
            set
            {
                this.m_AllowAddPurchaseOrder = value;
                NotifyOfPropertyChange(() => AllowAddPurchaseOrder);
            }
        }

        private Boolean m_AllowViewPurchaseOrderList = false;
        public Boolean AllowViewPurchaseOrderList
        {
            get
            {
                return this.m_AllowViewPurchaseOrderList;
            }
            set
            {
                this.m_AllowViewPurchaseOrderList = value;
                NotifyOfPropertyChange(() => AllowViewPurchaseOrderList);
            }
        }

        /// <summary>
        /// Starts false, and Open_ASNList does not consult it.
        /// </summary>
        private Boolean m_AllowViewASNList = false;
        public Boolean AllowViewASNList
        {
            get
            {
                return this.m_AllowViewASNList;
            }
            set
            {
                this.m_AllowViewASNList = value;
                NotifyOfPropertyChange(() => AllowViewASNList);
            }
        }

        private Boolean m_AllowViewReplenishmentVarianceList = false;
        public Boolean AllowViewReplenishmentVarianceList
        {
            get
            {
                return this.m_AllowViewReplenishmentVarianceList;
            }
            set
            {
                this.m_AllowViewReplenishmentVarianceList = value; 
                NotifyOfPropertyChange(() => AllowViewReplenishmentVarianceList);
            }
        }

        private Boolean m_AllowViewReplenishmentProgramList = false;
        public Boolean AllowViewReplenishmentProgramList
        {
            get
            {
                return this.m_AllowViewReplenishmentProgramList;
            }
            set
            {
                this.m_AllowViewReplenishmentProgramList = value;
                NotifyOfPropertyChange(() => AllowViewReplenishmentProgramList);
            }
        }

        /// <summary>
        /// Like the other flags, nothing in this class reads this value except its own getter.
        /// </summary>
        private Boolean m_bolAllowViewReminder = false;
        public Boolean AllowViewReminder
        {
            get
            {
                return this.m_bolAllowViewReminder; 
            }
            set
            {
                this.m_bolAllowViewReminder = value;
                NotifyOfPropertyChange(() => AllowViewReminder);
            }
        }

        /// <summary>
        /// The promotion add and list flags are independent booleans, both starting false.
        /// </summary>
        private Boolean m_bolAllowAddPromotion = false;
        public Boolean AllowAddPromotion
        {
            get
            {
                return this.m_bolAllowAddPromotion;
            }
            set
            {
                this.m_bolAllowAddPromotion = value; 
                NotifyOfPropertyChange(() => AllowAddPromotion);
            }
        }
        private Boolean m_bolAllowViewPromotionList = false;
        public Boolean AllowViewPromotionList
        {
            get
            {
                return this.m_bolAllowViewPromotionList; 
            }
            set
            {
                this.m_bolAllowViewPromotionList = value; 
                NotifyOfPropertyChange(() => AllowViewPromotionList);
            }
        }

        /// <summary>
        /// The blank line before the notify call changes nothing about the store-then-notify order.
        /// </summary>
        private Boolean m_bolAllowViewCustomerCallingList = false;
        public Boolean AllowViewCustomerCallingList
        {
            get
            {
                return this.m_bolAllowViewCustomerCallingList; 
            }
            set
            {
                this.m_bolAllowViewCustomerCallingList = value;

                NotifyOfPropertyChange(() => AllowViewCustomerCallingList);
            }
        }

        /// <summary>
        /// No initializer, so it takes the default false for a bool field.
        /// </summary>
        private Boolean _allowViewSurveyList;

        public Boolean AllowViewSurveyList
        {
            get
            {
                return _allowViewSurveyList;
            }
            set
            {
                _allowViewSurveyList = value;
                NotifyOfPropertyChange(() => AllowViewSurveyList);
            }
        }

        /// <summary>
        /// The last flag in the class. It follows the same store-then-notify pattern with no
        /// equality check.
        /// </summary>
        private Boolean m_bolAllowViewPendingTaskList = false;
        public Boolean AllowViewPendingTaskList
        {
            get
            {
                return this.m_bolAllowViewPendingTaskList; 
            }
            set
            {
                this.m_bolAllowViewPendingTaskList = value;

                NotifyOfPropertyChange(() => AllowViewPendingTaskList);
            }
        }
        /// <summary>
        /// The base constructor runs before this body, so the false written here is what
        /// m_bClosable holds once construction finishes, whatever the base constructor set.
        /// </summary>
        public HomeViewModel()
            : base()
        {
            this.m_bClosable = false;
        }


        /// <summary>
        /// Read-only and always returns the same relative path string. With no setter and no
        /// notification, a binding to it only ever reads this one value.
        /// </summary>
        public string IconLogo
        {
            get
            {
                return "../../images/ToolBarIcon/Home.png";
            }
        }

        /// <summary>
        /// Write-only: with no getter, a binding cannot read it back. It writes straight into the
        /// inherited m_bClosable without raising any notification. Within this class it is the only
        /// member besides the constructor that changes that field.
        /// </summary>
        public Boolean Closable
        {
            set
            {
                this.m_bClosable = value;
            }
        }


        #region Sale View

        /// <summary>
        /// This is the template for every forwarder below. Casting MainView to dynamic defers
        /// method lookup to runtime, so the compiler does not check that Open_AddSaleReceipt
        /// exists. If MainView is null, or its runtime type has no accessible method with this name
        /// and parameter count, a RuntimeBinderException is thrown when this handler runs.
        /// </summary>
        public void Open_AddSaleReceipt()
        {
            ((dynamic)this.MainView).Open_AddSaleReceipt();
        }

        /// <summary>
        /// Forwards with no arguments and returns nothing. Any exception thrown by MainView's
        /// method passes straight out to the caller.
        /// </summary>
        public void Open_SalesHistory()
        {
            ((dynamic)this.MainView).Open_SalesHistory();
        }

        /// <summary>
        /// Same forwarding. Renaming the MainView method breaks this call only at runtime, not at
        /// compile time.
        /// </summary>
        public void Open_HeldReceipt()
        {
            ((dynamic)this.MainView).Open_HeldReceipt();
        }

        /// <summary>
        /// Does not check AllowViewReturnRequestList before forwarding.
        /// </summary>
        public void Open_ReturnRequestList()
        {
            ((dynamic)this.MainView).Open_ReturnRequestList();
        }

        public void Open_AddSaleOrder()
        {
            ((dynamic)this.MainView).Open_AddSaleOrder();
        }

        /// <summary>
        /// Does not check AllowViewReturnOrderList. The call goes through whatever that flag holds.
        /// </summary>
        public void Open_ReturnOrderList()
        {
            ((dynamic)this.MainView).Open_ReturnOrderList();
        }

        public void Open_SaleOrderList()
        {
            ((dynamic)this.MainView).Open_SaleOrderList();
        }

        /// <summary>
        /// Does not check AllowClosing before forwarding to MainView.
        /// </summary>
        public void Open_ClosingDlg()
        {
            ((dynamic)this.MainView).Open_ClosingDlg();
        }
        #endregion

        #region Inven View
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_ItemsList()
        {
            ((dynamic)this.MainView).Open_ItemsList();
        }


        /// <summary>
        /// Forwards without reading AllowAddNewService.
        /// </summary>
        public void Open_AddNewService()
        {
            ((dynamic)this.MainView).Open_AddNewService();
        }
        public void Open_ServiceList()
        {
            ((dynamic)this.MainView).Open_ServiceList();
        }

        /// <summary>
        /// The MainView method must accept zero arguments for runtime binding to succeed.
        /// </summary>
        public void Open_AddNewPurchasingPlanning()
        {
            ((dynamic)this.MainView).Open_AddNewPurchasingPlanning();
        }
        public void Open_PurchasingPlanningList()
        {
            ((dynamic)this.MainView).Open_PurchasingPlanningList();
        }

        public void Open_AddPurchasingRequest()
        {
            ((dynamic)this.MainView).Open_AddPurchasingRequest();
        }

        public void Open_PurchasingRequestList()
        {
            ((dynamic)this.MainView).Open_PurchasingRequestList();
        }

        /// <summary>
        /// Unlike most forwarders, this one takes a parameter and passes sender through unchanged.
        /// MainView must offer an Open_AddInventory that accepts one argument of a compatible type.
        /// </summary>
        public void Open_AddInventory(object sender)
        {
            ((dynamic)this.MainView).Open_AddInventory(sender);
        }
        public void Open_InventoriesList()
        {
            ((dynamic)this.MainView).Open_InventoriesList();
        }
        //Location
        public void Open_AddLocation()
        {
            ((dynamic)this.MainView).Open_AddLocation();
        }
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_LocationList()
        {
            ((dynamic)this.MainView).Open_LocationList();
        }

        //Inventory Stock
        public void Open_AddInventoryStock()
        {
            ((dynamic)this.MainView).Open_AddInventoryStock();
        }
        /// <summary>
        /// Passes null as the single argument. MainView's Open_InventoryStockList must therefore
        /// take one parameter whose type accepts null, or the runtime bind fails.
        /// </summary>
        public void Open_InventoryStockList()
        {
            ((dynamic)this.MainView).Open_InventoryStockList(null);
        }
        /// <summary>
        /// Also passes null as the single argument, so the same one-parameter requirement applies
        /// to Open_InventoryService on MainView.
        /// </summary>
        public void Open_InventoryService()
        {
            ((dynamic)this.MainView).Open_InventoryService(null);
        }

        //Inventory Transfer
        public void Open_InventoryTransferRequest()
        {
            ((dynamic)this.MainView).Open_InventoryStockTransfer();
        }

        /// <summary>
        /// Calls the same MainView method that Open_InventoryTransferRequest above calls, so both
        /// handlers reach the same target.
        /// </summary>
        public void Open_InventoryStockTransfer()
        {
            ((dynamic)this.MainView).Open_InventoryStockTransfer();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_ReturnRequestView()
        {
            ((dynamic)this.MainView).Open_ReturnRequestView();
        }

        public void Open_InventoryStockTransferHistory()
        {
            ((dynamic)this.MainView).Open_InventoryStockTransferHistory();
        }

        public void Open_AddInventoryCheckRequest()
        {
            ((dynamic)this.MainView).Open_AddInventoryCheckRequest();
        }

        /// <summary>
        /// The MainView method called here is named Open_AddPhysicalCount, without the Sales
        /// suffix. A search on MainView for this handler's own name will not find it.
        /// </summary>
        public void Open_AddPhysicalCountSales()
        {
            ((dynamic)this.MainView).Open_AddPhysicalCount();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_InventoryCheckList()
        {
            ((dynamic)this.MainView).Open_InventoryCheckList();
        }
        #endregion

        #region delivery order
        /// <summary>
        /// Handlers in the delivery order region each forward to the same-named MainView method,
        /// with no arguments.
        /// </summary>
        public void Open_AddGoodsReceipt()
        {
            ((dynamic)this.MainView).Open_AddGoodsReceipt();
        }
        public void Open_DisplayGoodsReceipt()
        {
            ((dynamic)this.MainView).Open_DisplayGoodsReceipt();
        }
        /// <summary>
        /// Does not check AllowViewGoodReceiptHistory before forwarding.
        /// </summary>
        public void Open_ReceiptHistory()
        {
            ((dynamic)this.MainView).Open_ReceiptHistory();
        }
        #endregion 


        #region PO
        /// <summary>
        /// Does not check AllowAddPurchaseOrder before forwarding.
        /// </summary>
        public void Open_AddPurchaseOrder()
        {
            ((dynamic)this.MainView).Open_AddPurchaseOrder();
        }

        public void Open_PurchaseOrderList()
        {
            ((dynamic)this.MainView).Open_PurchaseOrderList();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_AddVendor()
        {
            ((dynamic)this.MainView).Open_AddVendor();
        }

        public void Open_DisplayVendor()
        {
            ((dynamic)this.MainView).Open_DisplayVendor();
        }
        #endregion

        #region Promotion
        /// <summary>
        /// Calls MainView's Open_ShowPromotionCampaign, a name that differs from this handler's.
        /// Any rename on either side must be matched here by hand.
        /// </summary>
        public void Open_AddPromotionCampaign()
        {
            ((dynamic)this.MainView).Open_ShowPromotionCampaign();
        }

        /// <summary>
        /// Does not check AllowViewPromotionList before forwarding.
        /// </summary>
        public void Open_PromotionList()
        {
            ((dynamic)this.MainView).Open_PromotionList();
        }
        public void Open_AddCartPromotion()
        {
            ((dynamic)this.MainView).Open_AddCartPromotion();
        }

        public void Open_AddSpecialPromotion()
        {
            ((dynamic)this.MainView).Open_AddSpecialPromotion();
        }
        public void Open_ListSpecialPromotion()
        {
            ((dynamic)this.MainView).Open_ListSpecialPromotion();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_DisplayPromotionCampaign()
        {
            ((dynamic)this.MainView).Open_DisplayPromotionCampaign();
        }
        #endregion

        #region Payment
        /// <summary>
        /// The payment handlers in this region that have a body forward to same-named MainView
        /// methods.
        /// </summary>
        public void Open_AddPaymentType()
        {
            ((dynamic)this.MainView).Open_AddPaymentType();
        }
        public void Open_PaymentTypesList()
        {
            ((dynamic)this.MainView).Open_PaymentTypesList();
        }

        public void Open_AddCardType()
        {
            ((dynamic)this.MainView).Open_AddCardType();
        }
        public void Open_CardTypeList()
        {
            ((dynamic)this.MainView).Open_CardTypeList();
        }
        public void Open_AddCardMember()
        {
        }
        public void Open_CardMemberList()
        {
        }
        #endregion

        #region Customer
        /// <summary>
        /// Does not check AllowViewCustomerList before forwarding.
        /// </summary>
        public void Open_CustomersList()
        {
            ((dynamic)this.MainView).Open_CustomersList();
        }
        #endregion

        #region Mandatory Data
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_DisplayPriceCode()
        {
            ((dynamic)this.MainView).Open_DisplayPriceCode();
        }
        public void Open_PriceCodeList()
        {
            ((dynamic)this.MainView).Open_PriceCodeList();
        }
        /// <summary>
        /// Calls MainView's Open_PriceDetail, dropping the word Display from this handler's name.
        /// </summary>
        public void Open_DisplayPriceDetail()
        {
            ((dynamic)this.MainView).Open_PriceDetail();
        }
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_ImportPriceCode()
        {
            ((dynamic)this.MainView).Open_ImportPriceCode();
        }

        public void Open_AddCountry()
        {
        }
        public void Open_CountriesList()
        {
        }

        public void Open_AddProvince()
        {
        }
        public void Open_ProvincesList()
        {
        }

        public void Open_AddCity()
        {
        }
        public void Open_CitiesList()
        {
        }

        public void Open_AddDistrict()
        {
        }
        public void Open_DistrictsList()
        {
        }

        public void Open_AddWard()
        {
        }
        public void Open_WardsList()
        {
        }

        public void Open_AddStreet()
        {
        }
        public void Open_StreetsList()
        {
        }

        #endregion

        #region Report
        /// <summary>
        /// Does not check AllowViewInteractiveReport before forwarding.
        /// </summary>
        public void Open_InteractiveReport()
        {
            ((dynamic)this.MainView).Open_InteractiveReport();
        }
        /// <summary>
        /// Does not check AllowViewAnalyzerReport before forwarding.
        /// </summary>
        public void Open_AnalyzerReport()
        {
            ((dynamic)this.MainView).Open_AnalyzerReport();
        }
        #endregion

        #region Reminder
        /// <summary>
        /// Forwards without reading AllowViewReminder.
        /// </summary>
        public void Open_Reminder()
        {
            ((dynamic)this.MainView).Open_Reminder();
        }


        /// <summary>
        /// Calls MainView's OpenReminderList, a name with no underscore and no Pharmacy suffix, so
        /// it does not match this handler's name.
        /// </summary>
        public void Open_ReminderListPharmacy()
        {
            ((dynamic)this.MainView).OpenReminderList();
        }
        //InventoryAdvSearch
        public void Open_AdvanceSearchRetailInven()
        {
            ((dynamic)this.MainView).Open_AdvanceSearchRetailInven();
        }
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_InventoryDetail()
        {
            ((dynamic)this.MainView).Open_InventoryDetail();
        }
        public void Open_CostingDetail()
        {
            ((dynamic)this.MainView).Open_CostingDetail();
        }
        #endregion

        /// <summary>
        /// Forwards to MainView's Change_Password. Any dialog or validation happens there, not
        /// here.
        /// </summary>
        public void Change_Password()
        {
            ((dynamic)this.MainView).Change_Password();
        }

        #region Gift Certificate
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_GiftCertificate_Dlg()
        {
            ((dynamic)this.MainView).Open_GiftCertificate_Dlg();
        }
        #endregion


        #region Barcode
        /// <summary>
        /// Forwards to MainView's Call_PrintBarCode_Exe. Whatever that method launches is decided
        /// there, and this handler adds no checks.
        /// </summary>
        public void Call_PrintBarCode_Exe()
        {
            ((dynamic)this.MainView).Call_PrintBarCode_Exe();
        }
        #endregion

        #region UserGuide
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_UserGuide()
        {
            ((dynamic)this.MainView).Open_UserGuide();
        }
        #endregion

        #region CrmComplaints
        /// <summary>
        /// The complaint handlers forward to same-named MainView methods, with no arguments.
        /// </summary>
        public void Open_AddCustomerComplaint()
        {
            ((dynamic)this.MainView).Open_AddCustomerComplaint();
        }
        public void Open_CustomerComplaintList()
        {
            ((dynamic)this.MainView).Open_CustomerComplaintList();
        }
        #endregion

        #region CareRule
        /// <summary>
        /// The care rule handlers forward to same-named MainView methods, with no arguments.
        /// </summary>
        public void Open_AddCustomerCareRule()
        {
            ((dynamic)this.MainView).Open_AddCustomerCareRule();
        }
        public void Open_CustomerCareRuleList()
        {
            ((dynamic)this.MainView).Open_CustomerCareRuleList();
        }
        #endregion

        #region Master Data Data
        /// <summary>
        /// Does not check AllowDefineCheckDuplicationFields before forwarding.
        /// </summary>
        public void Open_CheckDuplicationFields()
        {
            ((dynamic)this.MainView).Open_CheckDuplicationFields();
        }
        #endregion
        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_POItemList()
        {
            ((dynamic)this.MainView).Open_POItemList();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_PurchaseOrder()
        {
            ((dynamic)this.MainView).Open_PurchaseOrder();
        }

        /// <summary>
        /// Does not check AllowAddSubscriberList before forwarding.
        /// </summary>
        public void Open_AddSubList()
        {
            ((dynamic)this.MainView).Open_AddSubList();
        }

        /// <summary>
        /// Does not check AllowViewSubscriberList before forwarding.
        /// </summary>
        public void Open_SubList()
        {
            ((dynamic)this.MainView).Open_SubList();
        }

        public void Open_AddMarketing()
        {
            ((dynamic)this.MainView).Open_AddMarketing();
        }

        /// <summary>
        /// Does not check AllowViewEmailTemplateList before forwarding.
        /// </summary>
        public void Open_EmailTemplateList()
        {
            ((dynamic)this.MainView).Open_EmailTemplateList();
        }


        /// <summary>
        /// Does not check AllowAddEmailTemplate before forwarding.
        /// </summary>
        public void Open_AddEmailTemplate()
        {
            ((dynamic)this.MainView).Open_AddEmailTemplate();
        }

        //Loyalty program
        public void Open_AddMembership()
        {
            ((dynamic)this.MainView).Open_AddMembership();
        }

        /// <summary>
        /// Does not check AllowViewLoyaltyProgramList before forwarding.
        /// </summary>
        public void Open_DisplayMembership()
        {
            ((dynamic)this.MainView).Open_DisplayMembership();
        }

        //LoyaltyLevel
        public void Open_AddMembershipLevel()
        {
            ((dynamic)this.MainView).Open_AddMembershipLevel();
        }
        /// <summary>
        /// Does not check AllowViewLoyaltyLevelList before forwarding.
        /// </summary>
        public void Open_DisplayMembershipLevel()
        {
            ((dynamic)this.MainView).Open_DisplayMembershipLevel();
        }

        //CRM
        public void Open_AddCRM()
        {
            ((dynamic)this.MainView).Open_AddCRM();
        }

        /// <summary>
        /// Does not check AllowViewListCRMProgram before forwarding.
        /// </summary>
        public void Open_DisplayCRM()
        {
            ((dynamic)this.MainView).Open_DisplayCRM();
        }

        //Customer Barcode
        public void Open_CustomerBarcodeList()
        {
            ((dynamic)this.MainView).Open_CustomerBarcodeList();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_MarketingList()
        {
            ((dynamic)this.MainView).Open_MarketingList();
        }

        //ASN
        public void Open_ASNList()
        {
            ((dynamic)this.MainView).Open_ASNList();
        }


        //ingredient
        public void Open_IngredientList()
        {
            ((dynamic)this.MainView).Open_IngredientList();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void Open_AddIngredient()
        {
            ((dynamic)this.MainView).Open_AddIngredient();
        }

        #region Replenishment Variance and Program
        /// <summary>
        /// Replenishment Variance
        /// </summary>
        public void Open_AddReplenishmentVariance()
        {
            ((dynamic)this.MainView).Open_AddReplenishmentVariance();
        }

        /// <summary>
        /// Does not check AllowViewReplenishmentVarianceList before forwarding.
        /// </summary>
        public void Open_ReplenishmentVarianceList()
        {
            ((dynamic)this.MainView).Open_ReplenishmentVarianceList();
        }
        /// <summary>
        /// Replenishment Program
        /// </summary>
        public void Open_AddReplenishmentProgram()
        {
            ((dynamic)this.MainView).Open_AddReplenishmentProgram();
        }

        /// <summary>
        /// Does not check AllowViewReplenishmentProgramList before forwarding.
        /// </summary>
        public void Open_ReplenishmentProgramList()
        {
            ((dynamic)this.MainView).Open_ReplenishmentProgramList();
        }
        #endregion

        /// <summary>
        /// This handler and the two after it have no underscore in their names, and they call
        /// MainView methods with exactly the same names.
        /// </summary>
        public void OpenAddPOD()
        {
            ((dynamic)this.MainView).OpenAddPOD();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void OpenPODList()
        {
            ((dynamic)this.MainView).OpenPODList();
        }

        /// <summary>
        /// Forwards to MainView's method of the same name, with no arguments.
        /// </summary>
        public void OpenCompetitorList()
        {
            ((dynamic)this.MainView).OpenCompetitorList();
        }

        #region PendingTask

        /// <summary>
        /// Does not check AllowViewPendingTaskList before forwarding. As with every forwarder here,
        /// a missing target on MainView surfaces only when this runs.
        /// </summary>
        public void Open_PendingTaskList()
        {
            ((dynamic)this.MainView).Open_PendingTaskList();
        }
        #endregion
    }
}
