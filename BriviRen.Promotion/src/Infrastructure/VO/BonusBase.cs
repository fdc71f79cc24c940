/*
 * Abstract base for a promotion bonus, carrying its promotion code, name, id and a Type that
 * raises change notification and is serialized as the BonusType element. Derived classes must
 * supply the StringBuilder script that PromotionUtils.ToPromotionRule appends to a rule's actions.
 */
using System.Text;
using System.Xml.Serialization;
using Caliburn.Micro;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Infrastructure.VO
{
    public abstract class BonusBase : PropertyChangedBase
    {
        #region Public Properties

        public string PromotionCode { get; set; }
        public string PromotionName { get; set; }
        
        public string ID { get; set; }
        BonusType _type;
        [XmlElement("BonusType")]
        public BonusType Type
        {
            get { return _type; }
            set {
                _type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }

        #endregion

        #region Constructor

        public BonusBase()
        {
            ID = string.Empty;
            PromotionCode = string.Empty;
            PromotionName = string.Empty;
        }
        #endregion

        #region Public Methods
        public abstract StringBuilder Serialize();
        /// <summary>
        /// The JavaScript-aware form used by buildBonusScript throws NotSupportedException unless a
        /// derived class overrides it.
        /// </summary>
        public virtual string Serialize(bool javaScript)
        {
            throw new System.NotSupportedException("not implement this method");
        }

        #endregion
    } 
}
