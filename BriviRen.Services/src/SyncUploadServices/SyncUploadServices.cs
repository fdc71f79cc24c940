/*
 * Queues outbound sync requests instead of sending them. Each public method turns its argument, or
 * a small anonymous object built from its parameters, into JSON using the two shared converters.
 * It pairs that JSON with a fixed /services/syncUp/ endpoint path, a module key and a reference
 * number, then hands all four to SaveData. SaveData writes and saves one sync_upload_tbl row per
 * call, so each public call is an independent insert with no shared transaction. The converter
 * fields are the only state the methods share, and the calls need no particular order.
 */
using System;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.DBEntity;
using BriviRen.Framework;
using System.Linq.Expressions;
using Newtonsoft.Json.Converters;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Security.Cryptography;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfSurveyService;
using Newtonsoft.Json;
using rewardHistoryVO = BriviRen.WSProxy.WcfCustomerService.rewardHistoryVO;
using earningPointHistoryVO = BriviRen.WSProxy.WcfCustomerService.earningPointHistoryVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;
namespace BriviRen.Services.SyncUploadServices
{
    public class SyncUploadServices : ISyncUploadServices
    {
         /// <summary>
         /// Every DateTime in a payload is written as a 14-digit string with no separators, from
         /// year down to seconds, rather than the converter's default ISO form; whatever later
         /// reads request_data has to parse that same pattern.
         /// </summary>
         IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyyMMddHHmmss" };
        /// <summary>
        /// Passed together with the date converter to every SerializeObject call below; how bool
        /// values appear in the JSON is decided by BoolJsonConverter, not here.
        /// </summary>
        BoolJsonConverter boolJsonConverter = new BoolJsonConverter();
             public void AddCustomer(customerVO customerVO)
        {
            // Serialization runs before customerVO.customerCode is read, so a null customerVO
            // serializes as the JSON literal null and then throws NullReferenceException when the
            // code is read, and no row is written.
            string data = JsonConvert.SerializeObject(customerVO,  dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addCustomer";
            SaveData(UploadModuleEnum.CUSTOMER, data, customerVO.customerCode, endpoint);

        }


        public void UpdateCustomer(customerVO customerVO)
        {           
            string data = JsonConvert.SerializeObject(customerVO, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateCustomer";
            SaveData(UploadModuleEnum.CUSTOMER, data, customerVO.customerCode, endpoint);
        }



        public void AddRewardHistory(rewardHistoryVO rhWSVO)
        {
            string data = JsonConvert.SerializeObject(rhWSVO, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addRewardHistory";
            SaveData(UploadModuleEnum.LOYALTY, data, rhWSVO.rewardNumber, endpoint);
        }

        public void AdjustEarningPoint(earningPointHistoryVO earningPointVO)
        {
            string data = JsonConvert.SerializeObject(earningPointVO, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/adjustEarningPoint";
            SaveData(UploadModuleEnum.LOYALTY, data, earningPointVO.transactionNumber, endpoint);
        }

        public void AddOnetimeCustomer(onetimeCustomerVO customerVO)
        {

            string data = JsonConvert.SerializeObject(customerVO, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addOneTimeCustomer";
            SaveData(UploadModuleEnum.CUSTOMER, data, customerVO.customerCode, endpoint);
            
        }


        public void AddFeedback(feedbackVO feedback)
        {
            string data = JsonConvert.SerializeObject(feedback, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addFeedback";
            // Here the module key is built per record instead of taken from UploadModuleEnum: a
            // feedback number F1 gives the key addFeedback-F1, while UpdateFeedback files the same
            // record under UploadModuleEnum.FEEDBACK.
            SaveData(string.Format("{0}-{1}", "addFeedback", feedback.feedbackNumber), data, feedback.feedbackNumber, endpoint);
        }



        public void UpdateFeedback(feedbackVO feedback)
        {
           
            string data = JsonConvert.SerializeObject(feedback, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateFeedback";
            SaveData(UploadModuleEnum.FEEDBACK, data, feedback.feedbackNumber, endpoint);
        }

        public void UpdateCustomerMembershipLevel(string customerCode, string levelCode)
        {
            // Anonymous-type property names become the JSON keys, so this payload is an object
            // with exactly customerCode and levelCode; renaming either property changes the stored
            // format.
            var dt = new
            {
                customerCode = customerCode,
                levelCode = levelCode
            };
            string data = JsonConvert.SerializeObject(dt, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateCustomerMembershipLevel";
            SaveData(UploadModuleEnum.LOYALTY, data, customerCode, endpoint);
        }

        public void UpdateCustomerLoyaltyFlag(string customerCode, bool loyaltyFlag)
        {
            var dt = new
            {
                customerCode = customerCode,
                loyaltyFlag = loyaltyFlag
            };
            // The JSON form of loyaltyFlag is decided by boolJsonConverter, since it is the only
            // bool among these anonymous payloads.
            string data = JsonConvert.SerializeObject(dt, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateCustomerLoyaltyFlag";
            SaveData(UploadModuleEnum.LOYALTY, data, dt.customerCode, endpoint);

        }

        public void DeleteMembershipHistory(string customerCode)
        {
            // A bare string serializes as a quoted JSON string, not an object: a customer code
            // C001 is stored as "C001" with the quotes.
            string data = JsonConvert.SerializeObject(customerCode, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/deleteMembershipHistory";
            SaveData(UploadModuleEnum.LOYALTY, data, customerCode, endpoint);
        }

        public void UpdateTerminalVersion(string version, string terminal, string dbVersion)
        {
            var terminalData = new
            {
                version = version,
                terminal = terminal,
                dbVersion = dbVersion
            };
            string data = JsonConvert.SerializeObject(terminalData, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateTerminalVersion";
            // terminalData.terminal holds the terminal parameter, so the terminal identifier, not
            // a version, is stored as the reference number.
            SaveData(UploadModuleEnum.TERMINAL, data, terminalData.terminal, endpoint);
        }


        public void SaveConfigs(configVO[] configs)
        {
            // The whole array goes into one row as a single JSON array (an empty array gives []);
            // with no single record to point to, string.Empty is stored as the reference number.
            string data = JsonConvert.SerializeObject(configs, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/saveConfigs";
            SaveData(UploadModuleEnum.MASTER, data, string.Empty, endpoint);
        }


        /// <summary>
        /// For reminder
        /// </summary>
        /// <param name="reminder"></param>
        public void AddNewReminder(reminderVO reminder)
        {
            string data = JsonConvert.SerializeObject(reminder, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addNewReminder";
            SaveData(UploadModuleEnum.REMINDER, data, reminder.reminderNumber, endpoint);
        }

        public void UpdateReminderStatus(string reminderNumber, string reminderGroup, string reminderGroupValue, int status)
        {
            var dt = new
            {
                reminderNumber = reminderNumber,
                reminderGroup = reminderGroup,
                reminderGroupValue = reminderGroupValue,
                status = status
            };
            // status is an int, so it is written as a JSON number, while the other three values
            // are written as strings.
            string data = JsonConvert.SerializeObject(dt, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateReminderStatus";
            SaveData(UploadModuleEnum.REMINDER, data, reminderNumber, endpoint);
        }

        public void UpdateReminder(reminderVO reminder)
        {
            string data = JsonConvert.SerializeObject(reminder, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updateReminder";
            SaveData(UploadModuleEnum.REMINDER, data, reminder.reminderNumber, endpoint);
        }

        public void DeleteReminder(string reminderNumber)
        {
            // As in DeleteMembershipHistory, only the quoted reminder number is stored as the
            // payload, and the same number is also the reference number.
            string data = JsonConvert.SerializeObject(reminderNumber, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/deleteReminder";
            SaveData(UploadModuleEnum.REMINDER, data, reminderNumber, endpoint);
        }

        public void AddGiftCertificate(giftCertificateVO giftCertificate)
        {
            string data = JsonConvert.SerializeObject(giftCertificate, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addGiftCertificate";
            SaveData(UploadModuleEnum.GIFT_CERTIFICATE, data, giftCertificate.giftCertificateNumber, endpoint);
        }


        public void AddSalesReceipt(saleReceiptVO salesReceipt)
        {
            string data = JsonConvert.SerializeObject(salesReceipt, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addSalesReceipt";
            SaveData(UploadModuleEnum.SALE, data, salesReceipt.receiptNumber, endpoint);
        }       


        public void AddPayment(paymentVO payment)
        {
            string data = JsonConvert.SerializeObject(payment, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addPayment";
            SaveData(UploadModuleEnum.PAYMENT, data, payment.paymentNumber, endpoint);
        }

        public void UpdatePayment(paymentVO payment)
        {
            string data = JsonConvert.SerializeObject(payment, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/updatePayment";
            SaveData(UploadModuleEnum.PAYMENT, data, payment.paymentNumber, endpoint);
        }

        public void AddSurveyResult(surveyResultVO surveyResultVO)
        {
            string data = JsonConvert.SerializeObject(surveyResultVO, dateTimeConverter, boolJsonConverter);
            string endpoint = "/services/syncUp/addSurveyResult";
            SaveData(UploadModuleEnum.SURVEY, data, surveyResultVO.surveyResultCode, endpoint);

        }      

        /// <summary>
        /// Stores its arguments as given, with no checks: module may be an UploadModuleEnum value
        /// or a composed key (AddFeedback), and refdoc may be string.Empty (SaveConfigs).
        /// </summary>
        private void SaveData(string module, string data, string refdoc, string endPoint)
        {
            // Both using statements read CALDAVIOEntities from the provider; the context the row is
            // added to is disposed when the block ends, so it must not be reused afterwards.
            using (CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {                
                // The row keeps the relative endpoint path and the serialized payload together;
                // nothing is sent here. created_date and update_date each read DateTime.Now
                // separately, so they are local times that may differ by a few ticks.
                var uploadData = new sync_upload_tbl()
                {
                    module = module,
                    url = endPoint,
                    request_data = data,
                    created_date = DateTime.Now,
                    delete_flag = false,
                    update_date = DateTime.Now,
                    ref_doc_number = refdoc
                };
                entity.sync_upload_tbl.Add(uploadData);
                // SaveChanges runs inside the using block, before the context is disposed. A
                // database error is not caught here: it propagates to the public method's caller,
                // and the upload row is not recorded.
                entity.SaveChanges();
            }
        }
    }
}
