/*
 * Backs a Caliburn.Micro dialog that shows all locally stored promotion rules beside a list of
 * alert messages. Only Construct(object) does real work: given a list of strings, it fills both
 * lists. OnClose closes the screen, and the other interface members are empty.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.ServicesInterface.MDITab;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriviRen.Promotion.Views
{
    [Export("PromotionInfoDialog")]
    public class PromotionInfoViewModel : Screen, IGenericInterface
    {
        public PromotionInfoViewModel()
            : base()
        {

        }

        /// <summary>
        /// List&lt;Item&gt; raises no collection events, so bindings refresh only through the
        /// NotifyOfPropertyChange calls made when a list reference is assigned.
        /// </summary>
        private List<Item> _listPromotion;

        public List<Item> ListPromotion
        {
            get { return _listPromotion; }          
            set
            {
                
              _listPromotion = value;
                NotifyOfPropertyChange(() => ListPromotion);
            }
        }

        private List<Item> _listAlertText;

        public List<Item> ListAlertText
        {           
            get 
            {
               
                return _listAlertText; }
            set
            {              
                _listAlertText = value;
                NotifyOfPropertyChange(() => ListAlertText);
            }
        }

        public void Construct()
        {
            
        }

        public void ClearAllData()
        {

        }

        public string GetName()
        {
            return string.Empty;
        }

        public void Construct(object param)
        {
            // Any argument that is not a List<string>, including null, leaves both lists
            // unchanged.
            var listStrAlert = param as List<string>;
           
            if (listStrAlert != null)
            {
                var listPromotionRule = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IPromotionLocalService>().FindAllPromotionRules();
               
                _listPromotion = new List<Item>();
                // Each rule maps coupon_code to ItemCode and promotion_name to ItemName; the list
                // is built in the backing field, and the change is announced once it is complete.
                listPromotionRule.Apply(x=>_listPromotion.Add(new Item(){ItemCode = x.coupon_code, ItemName = x.promotion_name}));
                               
                NotifyOfPropertyChange(() => ListPromotion);

                // Each alert string becomes an Item with only ItemName set, and the property
                // setter raises the change notification.
                ListAlertText = listStrAlert.Select(x => new Item() { ItemName = x }).ToList();
            }
           
        }

        
        public void SetType(int type)
        {

        }

        public void OnClose()
        {
            base.TryClose();
        }


        public void Construct(params object[] param)
        {
        }
    }
}
