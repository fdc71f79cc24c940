/*
 * Model for a promotion condition slot: the user picks a condition kind from ConditionList, and
 * PromotionFactory builds the matching concrete condition, which is held and edited in
 * ConditionObj. The constructor fills ConditionList by type code. On a Counter client it reads the
 * local master-data store unless server loading is requested, and otherwise it calls the master
 * data service; each entry is mapped to ItemVO. The four option lists for the comparison and
 * period drop-downs are built when first read and then cached. The XML serializer skips every list
 * declared here, keeps ConditionObj under its own element, and writes SelectedCondition by
 * default.
 */
using BriviRen.WSProxy.WcfMasterDataService;
using System.Collections.Generic;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer.Procurement.Manager;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Linq;
using BriviRen.Common;
using BriviRen.DBEntity;

namespace BriviRen.Promotion.Model.Condition
{
    [XmlInclude(typeof(Add_Condition))]
    public class Add_Condition : ConditionBase
    {
        /// <summary>
        /// Backing fields for the option lists. Null means the list is not built yet; each one is
        /// filled once, on the first read of its property, and the same instance is returned after
        /// that.
        /// </summary>
        private BindableCollection<string> _listComparisonItems = null;
        private BindableCollection<string> _numericComparisonItems = null;
        private BindableCollection<string> _listPeriods = null;
        private BindableCollection<string> _listCalendarPeriods = null;
        [XmlIgnore]
        public ObservableCollection<string> DiscountTypeItems { get; set; }
        [XmlIgnore]
        public BindableCollection<string> ListComparisonItems
        {
            get
            {
                if (_listComparisonItems == null)
                {
                    _listComparisonItems = new BindableCollection<string>(ListComparisonWrapper.GetListMethods());
                }
                return _listComparisonItems;
            }
        }
        [XmlIgnore]
        public BindableCollection<string> NumericComparisonItems
        {
            get
            {
                if (_numericComparisonItems == null)
                {
                    _numericComparisonItems = new BindableCollection<string>(ComparisonWrapper.GetComparisonMethod());
                }
                return _numericComparisonItems;
            }
        }
        [XmlIgnore]
        public BindableCollection<string> ListPeriods
        {
            get
            {
                if (_listPeriods == null)
                {
                    _listPeriods = new BindableCollection<string>(PeriodWrapper.GetPeriods());
                }
                return _listPeriods;
            }
        }
        [XmlIgnore]
        public BindableCollection<string> ListCalendarPeriods
        {
            get
            {
                // ListCalendarPeriods is built from a fresh PeriodWrapper.GetPeriods call, not
                // from the cached ListPeriods, and keeps the source order with the two excluded
                // entries removed.
                if (_listCalendarPeriods == null)
                {
                    List<string> calendars = new List<string>();
                    PeriodWrapper.GetPeriods().ForEach(x =>
                    {
                        // string.Equals compares ordinally. Only entries identical to
                        // LanguageKeys.WEEK or LanguageKeys.ALL are dropped, and every other
                        // period is kept.
                        if (!string.Equals(x, LanguageKeys.WEEK) && !string.Equals(x, LanguageKeys.ALL))
                        {
                            calendars.Add(x);
                        }
                    });
                    _listCalendarPeriods = new BindableCollection<string>(calendars);
                }
                return _listCalendarPeriods;
            }
        }
        /// <summary>
        /// Filled once by the constructor and not serialized. A deserialized instance therefore
        /// gets this list from the parameterless constructor, which loads it for type 0.
        /// </summary>
        [XmlIgnore]
        public BindableCollection<ItemVO> ConditionList
        {
            get;
            set;
        }
        /// <summary>
        /// Declared as ConditionBase but holds a factory-built subclass. The XML serializer can
        /// write and read it back only for subclasses it has been told about.
        /// </summary>
        [XmlElement("ConditionObj")]
        public ConditionBase ConditionObj
        {
            get;
            set;
        }
        private string _SelectedCondition;
        public string SelectedCondition
        {
            get
            {
                return _SelectedCondition;
            }
            set
            {
                // Assigning a selection replaces ConditionObj with a new factory instance, so any
                // values already entered on the previous condition are lost. A rule read back
                // sets ConditionObj before its first selection, and that condition stays.
                bool readBack = _SelectedCondition == null && ConditionObj != null;
                _SelectedCondition = value;
                if (!readBack)
                {
                    ConditionObj = PromotionFactory.CreateCondition(_SelectedCondition);
                }
                // Type mirrors the inner condition's Type so code reading this wrapper sees the
                // chosen kind. If the factory returns null, Type keeps its previous value.
                if (ConditionObj != null)
                {
                    this.Type = this.ConditionObj.Type;
                }
                NotifyOfPropertyChange(() => this.ConditionObj);
                // MainGroup is raised by name so that bindings depending on it refresh after the
                // condition changes.
                NotifyOfPropertyChange("MainGroup");
            }
        }

        /// <summary>
        /// The XML serializer uses this constructor. It loads condition kinds for type 0, with the
        /// local or server source chosen by client type.
        /// </summary>
        public Add_Condition() : this(0, false)
        {

        }

        /// <summary>
        /// type selects which condition kinds load. Locally it is matched against type_tbl.note as
        /// text, so type 3 keeps rows whose note is "3"; remotely it is passed to
        /// GetPromotionConditionByType. Passing LoadServer as true forces the service call even on
        /// a Counter client.
        /// </summary>
        public Add_Condition(int type, bool LoadServer = false)
        {
            ConditionList = new BindableCollection<ItemVO>();
            if (ConditionList.Count == 0)
            {
                typeVO[] types = null;
                // A Counter client reads the local store unless LoadServer is set. Every other
                // client type calls the master data service.
                if (LoadServer == false && Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {

                    System.Collections.Generic.IEnumerable<type_tbl> localdata = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().SearchType(Common.Constant.PROMOTION_CATEGORY, false);
                    // Deleted rows are dropped. note must equal type.ToString() exactly, so a row
                    // whose note is "03" does not match type 3.
                    System.Collections.Generic.IEnumerable<type_tbl> res = localdata.Where(x => x.delete_flag == false && x.note.Equals(type.ToString()));
                    List<typeVO> lstTyVo = new List<typeVO>();
                    if (res != null)
                    {
                        res.Apply(x =>
                        {
                            lstTyVo.Add(new typeVO
                            {
                                code = x.type_code,
                                name = x.type_name
                            });
                        });
                        types = lstTyVo.ToArray();
                    }
                }
                else
                {
                    types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetPromotionConditionByType(type);
                }

                // A null result from either source leaves ConditionList empty rather than failing.
                if (types != null)
                {
                    // Each typeVO is converted to an ItemVO by the generic transformer, and the
                    // source order is kept.
                    ConditionList.AddRange(types.Select(x => GenericTransformManager.Instance.Transform<ItemVO, typeVO>(x)));
                }
            }
            this.DiscountTypeItems = new ObservableCollection<string>();
            // Type is set last and marks this wrapper as Add_Condition_Type until a selection
            // copies the inner condition's Type over it.
            this.Type = ConditionType.Add_Condition_Type;
        }
    }
}
