/*
 * Abstract node of a promotion condition tree whose Childs hold nested nodes, which are written to
 * XML as Childs elements. The XmlInclude list lets the serializer read and write the listed
 * condition subclasses through the base type. Type, Parent and Childs raise change notification
 * for binding. Parent is excluded from XML, so a deserialized tree gets no parent links from this
 * class.
 */
using System;
using System.Xml.Serialization;
using Caliburn.Micro;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Models.Condition;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.Framework;
using BriviRen.DBEntity;

namespace BriviRen.Promotion.Infrastructure.VO
{
    [XmlInclude(typeof(TotalPrice))]
    [XmlInclude(typeof(Item_Name))]
    [XmlInclude(typeof(Item_SKU))]
    [XmlInclude(typeof(Quantity))]
    [XmlInclude(typeof(TotalCost))]
    [XmlInclude(typeof(Membership))]
    [XmlInclude(typeof(MembershipLevel))]
    [XmlInclude(typeof(CustomerGroup))]
    [XmlInclude(typeof(Department))]
    [XmlInclude(typeof(SubDepartment))]
    [XmlInclude(typeof(BriviRen.Promotion.Model.Condition.Class))]
    [XmlInclude(typeof(SubClass))]
    [XmlInclude(typeof(Brand))]
    [XmlInclude(typeof(OrderSubTotal))]
    [XmlInclude(typeof(HappyBirthDay))]
    [XmlInclude(typeof(Item_Price))]
    [XmlInclude(typeof(DiscountOnItem))]
    [XmlInclude(typeof(ReferalNumber))]
    [XmlInclude(typeof(BriviRen.Promotion.Model.Condition.CustomerBuyTime))]
    [XmlInclude(typeof(CustomerAppliedTime))]
    [XmlInclude(typeof(BriviRen.Promotion.Model.Condition.CustomerBuyTime))]
    [XmlInclude(typeof(BriviRen.Promotion.Model.Condition.CustomerEarningPoint))]
    [XmlInclude(typeof(BriviRen.Promotion.Model.Condition.EarningPoint))]
    [XmlInclude(typeof(NewRepeatCustomer))]
    [XmlInclude(typeof(LapseCustomer))]
    [XmlInclude(typeof(JoinDate))]
    public abstract class ConditionBase : PropertyChangedBase
    {
        #region Public Property

        /// <summary>
        /// A new node defaults to the group type and an empty child list, and ParseTreeInfo treats
        /// an empty child list as a leaf, except on an Add_Group.
        /// </summary>
        public ConditionBase()
        {
            Type = ConditionType.Add_Group_Type;
            Childs = new BindableCollection<ConditionBase>();
        }

        
        /// <summary>
        /// Resolved from the container once, when the class is first initialized, and shared by
        /// every condition instance and subclass.
        /// </summary>
        protected static ISSMMasterDataService dataService =
            CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();


        ConditionType _type;
        public ConditionType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }
        
        ConditionBase _Parent;
        [XmlIgnore]
        public ConditionBase Parent
        {
            get { return _Parent; }
            set
            {
                _Parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }


        /// <summary>
        /// Replacing the collection raises a Childs notification; adding or removing items relies
        /// on BindableCollection's own notifications instead.
        /// </summary>
        BindableCollection<ConditionBase> _Childs;
        [XmlArray]
        [XmlArrayItem("Childs", typeof(ConditionBase))]
        public BindableCollection<ConditionBase> Childs
        {
            get { return _Childs; }
            set
            {
                _Childs = value;
                NotifyOfPropertyChange(() => Childs);
            }
        }

      

        #endregion
    }
}
