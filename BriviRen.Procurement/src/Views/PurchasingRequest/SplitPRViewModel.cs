/*
 * Lets the user split purchase requests into manual purchase orders by editing quantities in a
 * spreadsheet. Construct fills the sheet on a background thread: it indexes the requests by
 * counter abbreviation in PRNumberMaps, exports them, then copies the result into the view's
 * spreadsheet on the UI thread. Submit reads the edited sheet back, checks the marked rows with
 * Validate, and turns each counter's column block into a POItemVO with BuildPOItem. It then saves
 * those orders through IPurchaseService, raises EditSuccess and closes. ViewLoad must supply the
 * view before Construct's callback or Submit runs.
 */
namespace BriviRen.Procurement.Views.PurchasingRequest
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows;

    using Caliburn.Micro;

    using DevExpress.Spreadsheet;

    using DevExpress.Xpf.PivotGrid;

    using DevExpress.XtraSpreadsheet;

    using Omu.ValueInjecter;

    using BriviRen.Framework;
    using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
    using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
    using BriviRen.Procurement.Services.Impl;
    using BriviRen.ServicesInterface.Promotion.CustomEvent;
    using BriviRen.Services.PurchaseServices;
    using BriviRen.Common.Report;
    using BriviRen.Language;
    using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer;

    public class SplitPRViewModel : Screen
    {
        public event RefreshAfterEdit EditSuccess;
        #region Constructors

        public SplitPRViewModel()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Bound busy indicator. It is also set from the background thread through BusyChange.
        /// </summary>
        public Visibility IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Stores the view from which ConstructAsync, Submit, BuildPOItem and Validate read the
        /// spreadsheet.
        /// </summary>
        public void ViewLoad(SplitPRView view)
        {
            ViewPage = view;
        }
        
        public string TemplateType { get { return "SplitPRManually"; } }


        private void BusyChange(bool isVisible)
        {
            if (isVisible)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Returns at once while loading continues on a new thread. The busy indicator shows until
        /// the export callback runs.
        /// </summary>
        public void Construct(List<PRItemVO> dtos)
        {
            Thread thrd = new Thread(new ThreadStart(() =>
            {
                ConstructAsync(dtos);
            }));

            thrd.Start();
        }

        private void ConstructAsync(List<PRItemVO> dtos)
        {
            BusyChange(true);
            SaveToPRMaps(dtos);

            ExportSplitMultiPRImpl exportSplitMultiPRImpl = new ExportSplitMultiPRImpl();
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets.ActiveWorksheet;
            // The export writes into a detached workbook. The callback copies that sheet into the
            // visible control on the UI thread and then clears the busy state.
            exportSplitMultiPRImpl.ExportData(dtos, sheet, FieldSortOrder.Ascending, delegate()
            {
                Execute.OnUIThread(() =>
                    {
                        ViewPage.spreadsheet.ActiveWorksheet.CopyFrom(sheet);
                    });
                BusyChange(false);
            });
        }

        private void SaveToPRMaps(List<PRItemVO> dtos)
        {
            // Each counterAbb must be unique within the list, because Dictionary.Add throws on a
            // duplicate key.
            PRNumberMaps.Clear();
            foreach (PRItemVO prItem in dtos)
            {
                PRNumberMaps.Add(prItem.counterAbb, prItem);
            }
        }

        public void Submit()
        {
            // Commits any cell still being edited so the typed value is read by Validate and
            // BuildPOItem.
            ViewPage.spreadsheet.CloseCellEditor(CellEditorEnterValueMode.Default);

            if (Validate())
            {
                List<POItemVO> lsPOItem = BuildPOItem();
                // An empty list means no marked row produced an order line, so nothing is saved
                // and the window stays open.
                if (lsPOItem.Any())
                {
                    IPurchaseService purchaseService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
                    if (purchaseService != null)
                    {
                        // Each order is converted back to the service type before saving.
                        var arrPO = lsPOItem.Select(x => ObjectTransformManager<GenericTransformManager>.Instance.TransformBackPO(x)).ToArray();
                        purchaseService.saveManualPO(arrPO);
                        DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.MSG_PUR_012));
                    return;
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage(LanguageManager.GetResource(LanguageKeys.MSG_PUR_010));
                return;
            }

            // Reached only after validation passed and at least one order was built.
            if (EditSuccess != null)
            {
                EditSuccess(this, System.EventArgs.Empty);
            }
            TryClose();
        }


        private List<POItemVO> BuildPOItem()
        {
            List<POItemVO> lsPO = new List<POItemVO>();
            Worksheet sheet = ViewPage.spreadsheet.ActiveWorksheet;
            Range cellRange = sheet.GetDataRange();

            int countRow = cellRange.RowCount;
            int countCol = cellRange.ColumnCount;

            // Quantity columns come in blocks of five, read right to left from the second-to-last
            // data column down to column 11. With 22 data columns this visits columns 20 and 15,
            // and each block's counter abbreviation sits in row 1 four columns to the left, at 16
            // and 11.
            for (int col = countCol - 2; col >= 11; col = col - 5)
            {
                POItemVO poItemVO = new POItemVO();
                string counterAbb = sheet.Cells[1, col - 4].Value.ToString();
                poItemVO.counterAbb = counterAbb;

                // A block whose counter is not in PRNumberMaps produces no order.
                if (PRNumberMaps.ContainsKey(counterAbb))
                {
                    PRItemVO valuePRItem = PRNumberMaps[counterAbb];
                    // Header fields are copied from the request by matching property names, and
                    // the creation date is then set to now.
                    poItemVO.InjectFrom(valuePRItem);
                    poItemVO.createdDate = System.DateTime.Now;

                    // The SKU column is located by its sapCode header text.
                    int skuColNo = ReportUtils.FindColumnIndex(sheet, sapCode , 3);
                    int departmentStoreColNo = ReportUtils.FindColumnIndex(sheet, valuePRItem.departmentStore, 3);
                    
                    // Data rows start at index 3.
                    for (int row = 3; row <= countRow; row++)
                    {
                        Color bgColor = sheet.Cells[row, col].Fill.BackgroundColor;
                        string sign = sheet.Cells[row, 0].Value.ToString();
                        string valueNew = ((object)sheet.Cells[row, col].Value).ToString();
                        decimal numberValueNew = 0;
                        decimal.TryParse(valueNew, out numberValueNew);

                        // Blank, non-numeric and zero quantities are skipped.
                        if (numberValueNew == 0)
                        {
                            continue;
                        }

                        // Only rows marked with x or X in column 0 are taken.
                        if (checkChar.Equals(sign) || checkChar.ToUpper().Equals(sign))
                        {
                            string sku = ((object)sheet.Cells[row, skuColNo].Value).ToString();
                            PRItemDetailVO prItemDetailVO = valuePRItem.details.Where(x => x.sku.Equals(sku)).FirstOrDefault();
                            // A request line becomes an order line only if its SKU is found and
                            // its approved quantity differs from its ordered quantity. The cell
                            // value then becomes the order quantity.
                            if (prItemDetailVO != null && prItemDetailVO.approvedQty != prItemDetailVO.orderedQty)
                            {
                                POItemDetailVO details = new POItemDetailVO();

                                details.InjectFrom(prItemDetailVO);

                                details.quantity = numberValueNew;
                                poItemVO.details.Add(details);
                            }
                        }                        
                    }

                    // Orders without lines are dropped.
                    if (poItemVO.details.Any())
                    {
                        lsPO.Add(poItemVO);
                    }
                }
            }
            return lsPO;
        }

        /// <summary>
        /// Fails as soon as a marked row has a quantity cell whose fill is neither WhiteSmoke nor
        /// LightYellow, checking the same block columns as BuildPOItem. Submit then shows an error
        /// and keeps the window open.
        /// </summary>
        private bool Validate()
        {
            Worksheet sheet = ViewPage.spreadsheet.ActiveWorksheet;
            Range cellRange = sheet.GetDataRange();

            int countRow = cellRange.RowCount;
            int countCol = cellRange.ColumnCount;
            for (int row = 3; row <= countRow; row++)
            {
                for (int col = countCol - 2; col >= 11; col = col - 5)
                {
                    Color bgColor = sheet.Cells[row, col].Fill.BackgroundColor;
                    string sign = sheet.Cells[row, 0].Value.ToString();
                    if (bgColor != Color.WhiteSmoke && bgColor != Color.LightYellow)
                    {
                        if (checkChar.Equals(sign) || checkChar.ToUpper().Equals(sign))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        #endregion

        private SplitPRView ViewPage
        {
            get;
            set;
        }

        /// <summary>
        /// Row marker, matched in both lower and upper case.
        /// </summary>
        private string checkChar = "x";
        /// <summary>
        /// Source requests keyed by counter abbreviation, rebuilt on each Construct and read by
        /// BuildPOItem.
        /// </summary>
        private Dictionary<string, PRItemVO> PRNumberMaps = new Dictionary<string, PRItemVO>();
        /// <summary>
        /// Header text that identifies the SKU column.
        /// </summary>
        protected string sapCode = "SAP code";
        private Visibility _isBusy = Visibility.Collapsed;
    }
}
