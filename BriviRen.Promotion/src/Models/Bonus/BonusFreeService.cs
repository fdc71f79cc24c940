/*
 * A free-service variant that reuses BonusFreeProduct's list and state but emits
 * BonusEngine.GetFreeItem("...",false). It escapes in the same order as BonusDiscount: default
 * Json.NET escaping, then backslashes doubled before quotes become @. Serialize(bool) is
 * inherited, so the JavaScript path still emits this.GetFreeProduct.
 */
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusFreeService))]
    public class BonusFreeService : BonusFreeProduct
    {
        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            if (null != FreeProductList && 0 < FreeProductList.Count)
            {
                var jsonString = JsonConvert.SerializeObject(this);
                jsonString = jsonString.Replace("@", "\\u0040").Replace("\\", "\\\\");
                jsonString = jsonString.Replace('"', '@');
                builder.Append(string.Format("BonusEngine.GetFreeItem(\"{0}\",false);", jsonString));
            }
            return builder;
        }

        /// <summary>
        /// The base constructor runs first and sets Type to Bonus_Free_Product, which this
        /// constructor then overwrites.
        /// </summary>
        public BonusFreeService()
        {
            Type = BonusType.Bonus_Free_Service;
            Header = LanguageManager.GetResource("BONUS_FREE_SERVICE");
        }
    }
}
