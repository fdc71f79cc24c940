/*
 * Declares an abstract promotion service contract, derived from ISSMBussinessService, for
 * promotion rules and vouchers. It covers search, count, add, update and delete, plus attachment
 * download and allocated-data upload. All members are abstract and use types from the
 * WcfPromotionService proxy.
 */
using BriviRen.Security;
using BriviRen.WSProxy.WcfPromotionService;

namespace BriviRen.Services.PromotionServices
{
    public abstract class IPromotionService : ISSMBussinessService
    {
        public abstract long countPromotion(promotionRuleSCO searchCriteria);

        public abstract promotionRuleVO[] searchPromotion(promotionRuleSCO searchCriteria);

        public abstract long AddPromotion(promotionRuleVO addPromotion);

        public abstract void UpdatePromotion(promotionRuleVO updatePromotion);

        /// <summary>
        /// Deletes in bulk from an array of ids, whereas DeleteVoucher and DeleteVoucherRequest
        /// each take a single id or code.
        /// </summary>
        public abstract void DeletePromotions(long[] ids);
        public abstract void UploadAllocatedData(long id, dataFile dataFile);

        public abstract void DeleteVoucher(long voucherId);

        /// <summary>
        /// Submission returns a dataFile, the same type that UploadAllocatedData accepts.
        /// </summary>
        public abstract dataFile SubmitPromotion(promotionRuleVO submitPromotion);

        public abstract promotionRuleVO getPromotionByCode(string couponCode);

        public abstract byte[] DownloadAttachment(long attachmentId);

        public abstract voucherGiftVO[] GenerateVoucher(voucherMasterVO sco);
        public abstract dataFile SubmitVoucher(voucherMasterVO submitVoucher);
        public abstract voucherMasterVO[] SearchVoucher(voucherMasterSCO searchCriteria);

        public abstract long CountVoucher(voucherMasterSCO searchCriteria);
        public abstract void DeleteVoucherRequest(string voucherCode);
    }
}
