/*
 * Computes and exposes cost summary figures for a set of purchasing-plan detail rows: sit value,
 * order value, final sit value, three-month average and coverage days. SetSources stores the rows
 * and starts a worker thread that runs UpdateValue, which forwards to UpdateValueRevise. That
 * method packs each row's proposed quantity and price and hands them, with the first row's rlt,
 * SitValue and the average, to ProcurementUtils.CalculateParametter. It copies four results into
 * properties while IsBusy shows as visible. The pivot-grid handlers recompute the figures for the
 * rows left after a filter and supply custom cell totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Caliburn.Micro;
using BriviRen.Procurement.Views.PurchasingPlanning;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Procurement.Infrastructure.Utils;
using System.Windows.Threading;
using BriviRen.Common.Procurement;
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Procurement.Views.Replenishment
{
    public class VarianceTestItem : PropertyChangedBase
    {
        /// <summary>
        /// Run after each recomputation triggered by a pivot filter change; set only by the Action
        /// constructor.
        /// </summary>
        private Action callBack;
        /// <summary>
        /// Read by the finalSit summary; UpdateValueRevise declares a local of the same name, so it
        /// does not assign this field.
        /// </summary>
        private long rlt;

        private Visibility _isBusy = Visibility.Collapsed;

        public VarianceTestItem(Action action)
        {
            callBack = action;
        }

        public VarianceTestItem()
        {

        }

        public Visibility IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        private decimal _sitValue;
        public decimal SitValue
        {
            get
            {
                return _sitValue;
            }
            set
            {
                _sitValue = value;
                // Unlike the other setters, this raises PropertyChanged immediately on the calling
                // thread, which for UpdateValueRevise is a worker thread.
                RaisePropertyChangedEventImmediately("SitValue");
            }
        }

        private decimal _orderValue;
        public decimal OrderValue
        {
            get
            {
                return _orderValue;
            }
            set
            {
                _orderValue = value;
                NotifyOfPropertyChange(() => OrderValue);
            }
        }
        private decimal _finalSitValue;
        public decimal FinalSitValue
        {
            get
            {
                return _finalSitValue;
            }
            set
            {
                _finalSitValue = value;
                NotifyOfPropertyChange(() => FinalSitValue);
            }
        }
        private decimal _average3MSO;
        public decimal Average3MSO
        {
            get
            {
                return _average3MSO;
            }
            set
            {
                _average3MSO = value;
                NotifyOfPropertyChange(() => Average3MSO);
            }
        }
        private decimal _stockCoverageDay;
        public decimal StockCoverageDay
        {
            get
            {
                return _stockCoverageDay;
            }
            set
            {
                _stockCoverageDay = value;
                NotifyOfPropertyChange(() => StockCoverageDay);
            }
        }
        private decimal _stockCoverageDaysFinal;
        public decimal StockCoverageDaysFinal
        {
            get
            {
                return _stockCoverageDaysFinal;
            }
            set
            {
                _stockCoverageDaysFinal = value;
                NotifyOfPropertyChange(() => StockCoverageDaysFinal);
            }
        }
        private decimal _sellOutTarget;
        public decimal SellOutTarget
        {
            get
            {
                return _sellOutTarget;
            }
            set
            {
                _sellOutTarget = value;
                NotifyOfPropertyChange(() => SellOutTarget);
            }
        }


        private string _minF;
        public string MinF
        {
            get
            {
                return _minF;
            }
            set
            {
                _minF = value;
                NotifyOfPropertyChange(() => MinF);
            }
        }

        private string _maxF;
        public string MaxF
        {
            get
            {
                return _maxF;
            }
            set
            {
                _maxF = value;
                NotifyOfPropertyChange(() => MaxF);
            }
        }

        private string _repF;
        public string RepF
        {
            get
            {
                return _repF;
            }
            set
            {
                _repF = value;
                NotifyOfPropertyChange(() => RepF);
            }
        }


        private BindableCollection<PPItemDetailVO> _listItem;
        public BindableCollection<PPItemDetailVO> ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// Collects the rows that remain after the grid's filters. Each drill-down row's
        /// ListSourceRowIndex is mapped back into the bound collection, and indices outside it are
        /// skipped. Nothing happens unless the grid's DataSource is a BindableCollection of
        /// PPItemDetailVO.
        /// </summary>
        public void PivotGrid1_FieldFilterChanged(Object obj)
        {
            List<PPItemDetailVO> listResult = new List<PPItemDetailVO>();
            PivotGridControl pivotGrid = obj as PivotGridControl;

            BindableCollection<PPItemDetailVO> dataSource = pivotGrid.DataSource as BindableCollection<PPItemDetailVO>;
            if (dataSource != null)
            {
                PivotDrillDownDataSource ds = pivotGrid.CreateDrillDownDataSource();


                for (int i = 0; i < ds.RowCount; i++)
                {
                    var item = dataSource.ElementAtOrDefault(ds[i].ListSourceRowIndex);

                    if (item != null)
                    {

                        listResult.Add(item);
                    }
                }

                // Passing null for the average and sit value makes UpdateValueRevise recompute the
                // average from these rows and set SitValue to 0; the stored callBack runs when it
                // finishes.
                new Thread(() => UpdateValue(listResult, null, null, callBack)).Start();
            }
        }
        /// <summary>
        /// Sums over the rows behind the summary cell: pMValue is realQty times price, reApprove is
        /// proposedQty times price and price3MSO is averageQty times price. Each row value is
        /// unboxed as decimal, so a column holding another numeric type throws
        /// InvalidCastException. Fields other than the three named below keep the grid's default
        /// summary.
        /// </summary>
        public void PivotGrid_CustomSumary(object sender, object e)
        {
            string realOrderQty = "realQty";
            string price = "price";
            string proposedQty = "proposedQty";
            string sitVal = "sitValue";
            string finalSit = "finalSit";
            string average3mso = "averageQty";

            // cast statrement
            PivotCustomSummaryEventArgs args = e as PivotCustomSummaryEventArgs;

            //  data source for drill down
            PivotDrillDownDataSource ds = args.CreateDrillDownDataSource();

            decimal pMValue = 0;
            decimal reApprove = 0;
            decimal price3MSO = 0;
            for (int i = 0; i < ds.RowCount; i++)
            {
                PivotDrillDownDataRow row = ds[i];
                pMValue += (decimal)row[realOrderQty] * (decimal)row[price];
                reApprove += (decimal)row[proposedQty] * (decimal)row[price];
                price3MSO += (decimal)row[average3mso] * (decimal)row[price];

            }

            // Example: pMValue 6000 and price3MSO 3000 give 6000 / 3000 * 30 = 60. A zero
            // price3MSO leaves CustomValue unset, avoiding division by zero.
            if (args.FieldName.Equals(sitVal))
            {
                if (price3MSO != 0)
                {

                    args.CustomValue = pMValue / price3MSO * 30;
                }
            }

            if (args.FieldName.Equals(finalSit))
            {
                if (price3MSO != 0)
                {
                    // Subtracts the average value scaled by the days left before day 31, over 30.
                    // Example on day 16: (31 - 16) / 30 = 0.5. With pMValue 6000, reApprove 1500
                    // and price3MSO 3000, a = 7500 - 1500 = 6000, and the value is 6000 / 3000 *
                    // 30 - rlt = 60 - rlt.
                    decimal a = pMValue + reApprove - price3MSO * ((decimal.Parse("31") - DateTime.Now.Day) / 30);
                    args.CustomValue = a / price3MSO * 30 - rlt;
                }
                
            }

            if (args.FieldName.Equals(average3mso))
            {
                args.CustomValue = price3MSO;
            }

        }

        /// <summary>
        /// Leaves callBack null, so filter-triggered recomputations run no callback.
        /// </summary>
        public VarianceTestItem(decimal _sellOutTarget)
        {
            NotifyOfPropertyChange(() => IsBusy);
            SellOutTarget = _sellOutTarget;
        }
        /// <summary>
        /// The callBack parameter shadows the field, so only the passed callback (none by default)
        /// is run.
        /// </summary>
        public void UpdateValue(IEnumerable<PPItemDetailVO> list, decimal? amso, decimal? sitVal,Action callBack = null)
        {
            UpdateValueRevise(list, amso, sitVal, callBack);
        }

        /// <summary>
        /// A null or empty list changes no figures, but IsBusy still toggles and the callback still
        /// runs. Otherwise a null amso becomes the sum of averageQty times price: rows (10, 5) and
        /// (4, 25) give 50 + 100 = 150. Every tuple's first element is 0; proposedQty and price
        /// fill the others.
        /// </summary>
        public void UpdateValueRevise(IEnumerable<PPItemDetailVO> list, decimal? amso, decimal? sitVal,  Action callBack = null)
        {
            IsBusy = Visibility.Visible;
            if (list != null && list.Any())
            {
                // The first row's rlt is taken for the whole list.
                decimal rlt = (decimal)(list.ElementAt(0).rlt);

                SitValue = sitVal ?? 0;

                List<Tuple<decimal, decimal, decimal>> information = new List<Tuple<decimal, decimal, decimal>>();

                list.Apply(x =>
                {
                    var t = Tuple.Create(0.0m, x.proposedQty, x.price);
                    information.Add(t);
                });
                decimal _amso = amso ?? list.Sum(x => x.averageQty * x.price);
                Average3MSO = _amso;

                // SitValue is read after being set from sitVal above, so the calculation sees 0
                // when sitVal is null.
                var costAttributes = BriviRen.Procurement.Infrastructure.Utils.ProcurementUtils.CalculateParametter(information, rlt, SitValue, _amso);



                OrderValue = costAttributes[ParametterType.ORDER_VALUE];
                FinalSitValue = costAttributes[ParametterType.FINAL_SIT_VALUE];
                StockCoverageDay = costAttributes[ParametterType.STOCK_COVERAGE_DAY];

                StockCoverageDaysFinal = costAttributes[ParametterType.STOCK_COVERAGE_DAY_FINAL];

            }
            IsBusy = Visibility.Collapsed;
            if (callBack !=null)
            {
                callBack();
            }
            
        }
        /// <summary>
        /// StockCoverageDaysFinal, MinF, MaxF and RepF keep their values; ListItem becomes null, so
        /// GetSources then returns null.
        /// </summary>
        public void ClearAll()
        {
            SitValue = 0;
            OrderValue = 0;
            Average3MSO = 0;
            FinalSitValue = 0;
            StockCoverageDay = 0;
            SellOutTarget = 0;
            ListItem = null;


        }
        /// <summary>
        /// Each self-assignment re-raises that property's change notification without changing any
        /// value.
        /// </summary>
        public void NotifyAll()
        {
            SitValue = SitValue;
            OrderValue = OrderValue;
            Average3MSO = Average3MSO;
            FinalSitValue = FinalSitValue;
            StockCoverageDay = StockCoverageDay;
            SellOutTarget = SellOutTarget;
            ListItem = ListItem;
        }
        /// <summary>
        /// ListItem gets a copy of the rows, while the worker thread computes from _sources itself,
        /// with no callback.
        /// </summary>
        public void SetSources(IEnumerable<PPItemDetailVO> _sources, decimal? amso = null, decimal? sitVal = null)
        {
            ListItem = new BindableCollection<PPItemDetailVO>(_sources);
            new Thread(() => UpdateValue(_sources, amso, sitVal)).Start();
        }
       


        public IEnumerable<PPItemDetailVO> GetSources()
        {
            return ListItem;
        }
        /// <summary>
        /// Filters by reflection: the predicate given to AbsGetSelectItem keeps items of x whose
        /// public property named propertyName, read as a string, equals y. T must have that
        /// property, and its value must be a non-null string for each item compared, or a
        /// NullReferenceException is thrown.
        /// </summary>
        public IEnumerable<T> GenericUpdate<T>(string propertyName, IEnumerable<string> values, IEnumerable<T> sources) where T : class, new()
        {
            return BriviRen.Common.Procurement.ProcurementUtils.AbsGetSelectItem(sources, values, (x, y) =>
            {
                return x.Where(t =>
                {
                    bool rlt = false;
                    var itemValue = t.GetType().GetProperty(propertyName).GetValue(t, null) as string;
                    if (itemValue.Equals(y))
                    {
                        rlt = true;
                    }
                    return rlt;
                });
            }).Cast<T>();

        }


        public PurchasingPlanningView ViewPage { get; set; }
        public void SetView(PurchasingPlanningView ViewPage)
        {
            this.ViewPage = ViewPage;
        }



    }
}
