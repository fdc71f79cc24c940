/*
 * Builds the free-service-card bonus script from the inherited free-product list and quoting
 * rules. Serialize returns an empty builder when the list is null or empty; otherwise it emits one
 * GetFreeItem call carrying the object's JSON and a fixed false second argument.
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
    /// <summary>
    /// Free service card bonus; same list and quoting as free product, sent to GetFreeItem.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BonusFreeServiceCard))]
    public class BonusFreeServiceCard : BonusFreeProduct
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

        public BonusFreeServiceCard()
        {
            Type = BonusType.Bonus_Free_Service_Card;
            Header = LanguageManager.GetResource("BONUS_FREE_SERVICE_CARD");
        }
    }
}
