/*
 * Backs the master-rule editor of a replenishment variance. It holds three formula strings,
 * stock-source flags, the numeric AMSO, RCD and RLT settings and a list of stock coverage days per
 * class, plus handlers that let the user drag a formula token from a list into a formula text box.
 * The formula setters upper-case their input and raise change events, and the drop handlers append
 * through those setters, so dropped text is upper-cased too. Validation runs only during
 * Revalidate, and MasterTypeExt converts the object to and from the proxy's masterRuleVO.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Caliburn.Micro;
using BriviRen.Common.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class ReplenishmentVarianceMasterTypeVO : PropertyChangedBase, IDataErrorInfo
    {
        private string _errorContent;
        private bool _useCurrentStock;
        private bool _useMerchandizingStock;
        private string _minF;
        private string _maxF;
        private string _repF;

        /// <summary>
        /// Backing fields for AMSO, RCD and RLT; their properties raise no change events, so a view
        /// must be refreshed some other way after they change.
        /// </summary>
        private decimal? amso;
        private decimal? rcd;
        private decimal? rlt;
        private bool useStockWarehourseFlag;
        private bool useGoodsInTransitFlag;

        private List<SCDItemVO> _scdList;
        private BindableCollection<String> _formularSources;


        /// <summary>
        /// Both visibilities start collapsed, so the busy and error indicators stay hidden until
        /// set.
        /// </summary>
        private System.Windows.Visibility _errorOccur = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _isBusy = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Not marked JsonIgnore, unlike ErrorOccur and ErrorContent, so Newtonsoft.Json includes
        /// it when this object is serialised.
        /// </summary>
        public System.Windows.Visibility IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// JsonIgnore keeps this view-only error state out of serialised rules.
        /// </summary>
        [JsonIgnore]
        public System.Windows.Visibility ErrorOccur
        {
            get { return _errorOccur; }
            set
            {
                _errorOccur = value;
                NotifyOfPropertyChange(() => ErrorOccur);
            }
        }


        [JsonIgnore]
        public string ErrorContent
        {
            get { return _errorContent; }
            set { _errorContent = value; NotifyOfPropertyChange(() => ErrorContent); }
        }

        public bool UseCurrentStockFlag
        {
            get { return _useCurrentStock; }
            set
            {
                _useCurrentStock = value;
                NotifyOfPropertyChange(() => UseCurrentStockFlag);
            }
        }

        public bool UseMerchandizingStockFlag
        {
            get { return _useMerchandizingStock; }
            set
            {
                _useMerchandizingStock = value;
                NotifyOfPropertyChange(() => UseMerchandizingStockFlag);
            }
        }

        /// <summary>
        /// Upper-cases non-null input before storing it, e.g. "amso*2" is stored as "AMSO*2", while
        /// null stays null; the parameterless ToUpper uses the current culture.
        /// </summary>
        public string MinF
        {
            get { return _minF; }
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }
                _minF = value;
                NotifyOfPropertyChange(() => MinF);
            }
        }
        public string MaxF
        {
            get { return _maxF; }
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }
                _maxF = value;
                NotifyOfPropertyChange(() => MaxF);
            }
        }
        public string RepF
        {
            get { return _repF; }
            set
            {
                if (value != null)
                {
                    value = value.ToUpper();
                }

                _repF = value;
                NotifyOfPropertyChange(() => RepF);
            }
        }
        public decimal? AMSO
        {
            get { return amso; }
            set { amso = value; }
        }
        public decimal? RCD
        {
            get { return rcd; }
            set { rcd = value; }
        }
        public decimal? RLT
        {
            get { return rlt; }
            set { rlt = value; }
        }
        public bool UseStockWarehourseFlag
        {
            get { return useStockWarehourseFlag; }
            set { useStockWarehourseFlag = value; NotifyOfPropertyChange(() => UseStockWarehourseFlag); }
        }
        public bool UseGoodsInTransitFlag
        {
            get { return useGoodsInTransitFlag; }
            set { useGoodsInTransitFlag = value; NotifyOfPropertyChange(() => UseGoodsInTransitFlag); }
        }
        /// <summary>
        /// Replacing the list raises no change event; the constructor and ClearAll swap in a new
        /// empty list.
        /// </summary>
        public List<SCDItemVO> SCDList
        {
            get { return _scdList; }
            set { _scdList = value; }
        }

        /// <summary>
        /// BindableCollection raises collection-change events, so adding sources updates a bound
        /// list without replacing it.
        /// </summary>
        public BindableCollection<String> FormularSources
        {
            get { return _formularSources; }
            set
            {
                _formularSources = value;
                NotifyOfPropertyChange(() => FormularSources);
            }
        }


        /// <summary>
        /// The property setters raise change events here too; MinF, MaxF and RepF start null.
        /// </summary>
        public ReplenishmentVarianceMasterTypeVO()
        {
            this.UseCurrentStockFlag = false;
            this.UseMerchandizingStockFlag = false;
            this.MinF = null;
            this.MaxF = null;
            this.RepF = null;
            this.SCDList = new List<SCDItemVO>();
            this.FormularSources = new BindableCollection<string>();
            this.UseStockWarehourseFlag = false;
            this.UseGoodsInTransitFlag = false;
        }
        /// <summary>
        /// Gate for the indexer: it is true only inside Revalidate, so editing a formula by hand
        /// never produces a validation message.
        /// </summary>
        bool validate = false;
        /// <summary>
        /// Clears the latched Error, then re-assigns RepF to raise its change event. This relies on
        /// the bound view re-reading the indexer before validate is set back to false. Only RepF is
        /// re-checked.
        /// </summary>
        public void Revalidate()
        {
            validate = true;
            Error = false;
            RepF = RepF;
            validate = false;
        }
        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Only RepF is checked, and only while validate is true; RepF is passed to
        /// ValidateNotEmpty and that method's message is returned.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                string error = null;

                if (validate)
                {
                    if (columnName == "RepF")
                    {
                        error = ValidateUtils.ValidateNotEmpty("RepF", RepF);
                    }
                }

                // Error latches: once a lookup returns a message it stays true, and later lookups
                // skip this block until Revalidate resets it. While Error is false, a clean lookup
                // keeps it false.
                if (!this.Error)
                {
                    if (String.IsNullOrEmpty(error))
                    {
                        this.Error = false;
                        return error;
                    }
                    this.Error = true;
                }

                return error;
            }
        }

        /// <summary>
        /// Public flag, separate from IDataErrorInfo.Error, which is implemented explicitly and
        /// always returns null.
        /// </summary>
        [JsonIgnore]
        public bool Error { get; set; }
        #endregion

        /// <summary>
        /// Resets the numeric settings, the coverage list and all four stock flags, but leaves
        /// MinF, MaxF, RepF and the formula sources untouched.
        /// </summary>
        public void ClearAll()
        {
            this.AMSO = null;
            this.RCD = null;
            this.RLT = null;
            this.SCDList = new List<SCDItemVO>();
            this.UseCurrentStockFlag = false;
            this.UseMerchandizingStockFlag = false;
            this.UseStockWarehourseFlag = false;
            this.UseGoodsInTransitFlag = false;
        }

        /// <summary>
        /// Each self-assignment raises a change event, so bound check boxes re-read all four stock
        /// flags.
        /// </summary>
        public void NotifyAll()
        {
            this.UseCurrentStockFlag = UseCurrentStockFlag;
            this.UseMerchandizingStockFlag = UseMerchandizingStockFlag;
            this.UseStockWarehourseFlag = UseStockWarehourseFlag;
            this.UseGoodsInTransitFlag = UseGoodsInTransitFlag;
        }

        #region Drag and drop Formula to Text box function

        /// <summary>
        /// Token currently selected in the formula list; it becomes the payload of a drag started
        /// in Formula_PreviewMouseMove.
        /// </summary>
        public string FormularSelectedItem { get; set; }

        public System.Windows.Point startPoint { get; set; }

        public void Formular_PreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {

            //Mouse position relative to the source items
            startPoint = e.GetPosition(null);

        }

        /// <summary>
        /// Does nothing while ViewPage is null. A drag starts only while the left button is down
        /// and the pointer has moved more than the system minimum drag distance from startPoint on
        /// either axis, e.g. 5 pixels right against a minimum of 4.
        /// </summary>
        public void Formula_PreviewMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            if (ViewPage != null)
            {
                // Get the current mouse position 
                System.Windows.Vector diff = e.GetPosition(null) - startPoint;
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {

                    // calculate if drag action occurred
                    if (Math.Abs(diff.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(diff.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance)
                    {

                        // Formula string
                        var item = new System.Windows.DataObject("data", FormularSelectedItem);
                        // DoDragDrop blocks until the drop completes or is cancelled; the formula
                        // string travels under the custom format name "data", which the drop
                        // handlers read back.
                        System.Windows.DragDrop.DoDragDrop(ViewPage.lstFormular, item, System.Windows.DragDropEffects.Move);

                    }

                }
            }

        }


        public void txtRepF_PreviewDragOver(System.Windows.DragEventArgs e)
        {
            // Marking drag-over as handled keeps the text box's built-in drag-over handling from
            // running.
            e.Handled = true;
        }
        public void txtRepF_Drop(System.Windows.DragEventArgs e)
        {
            var droppedData = e.Data.GetData("data");

            if (droppedData != null)
            {
                // Appends through the setter, so the result is upper-cased; with RepF null, null +
                // "SALE" gives "SALE". A payload that is not a string appends nothing.
                RepF += droppedData as string;

                ViewPage.txtRepF.Focus();
                // Moves focus to the box and the caret to its end, so typing continues after the
                // dropped token.
                ViewPage.txtRepF.CaretIndex = RepF.Length;
            }
        }

        /// <summary>
        /// Same append and caret steps as txtRepF_Drop, applied to MinF and its text box.
        /// </summary>
        public void txtMinF_Drop(System.Windows.DragEventArgs e)
        {
            var droppedData = e.Data.GetData("data");

            if (droppedData != null)
            {
                MinF += droppedData as string;

                ViewPage.txtMinF.Focus();
                ViewPage.txtMinF.CaretIndex = MinF.Length;
            }
        }

        public void txtMaxF_Drop(System.Windows.DragEventArgs e)
        {
            var droppedData = e.Data.GetData("data");

            if (droppedData != null)
            {
                MaxF += droppedData as string;

                ViewPage.txtMaxF.Focus();
                ViewPage.txtMaxF.CaretIndex = MaxF.Length;
            }
        }

        /// <summary>
        /// The drop handlers dereference this without a check, so it must be set before a drop
        /// arrives; the move handler instead skips its work while it is null.
        /// </summary>
        public BriviRen.Procurement.Views.Replenishment.ReplenishmentVarianceView ViewPage { get; set; }
        #endregion
    }

    public static class MasterTypeExt
    {
        /// <summary>
        /// Returns null for a null source. AMSO, RCD and RLT are always filled from the proxy
        /// values, so a rule loaded this way never has them null; the proxy's specified flags are
        /// not read.
        /// </summary>
        public static ReplenishmentVarianceMasterTypeVO Transform(this BriviRen.Transformer.Procurement.Manager.GenericTransformManager manager, BriviRen.WSProxy.WcfPurchaseService.masterRuleVO vo)
        {
            ReplenishmentVarianceMasterTypeVO dto = null;
            
            if (vo != null) 
            {
                dto = new ReplenishmentVarianceMasterTypeVO();
                dto.AMSO = (decimal)vo.amso;
                dto.MaxF = vo.maxF;
                dto.MinF = vo.minF;
                dto.RCD = (decimal)vo.rcd;

                dto.RepF = vo.repF;
                dto.RLT = (decimal)vo.rlt;
                dto.UseCurrentStockFlag = vo.useCurrentStock;
                dto.UseMerchandizingStockFlag = vo.useMerchandizingStock;
                // A null scdList yields a null SCDList, replacing the empty list from the
                // constructor.
                dto.SCDList = SCDItemExt.Transform(manager, vo.scdList);

                dto.UseStockWarehourseFlag = vo.useStockWarehourseFlag;
                dto.UseGoodsInTransitFlag = vo.useGoodsInStransitFlag;
            }
            return dto;
        }

        /// <summary>
        /// Returns null for a null source. Each numeric value is cast to long, which drops any
        /// fraction, e.g. an AMSO of 12.7 is sent as 12. A null value leaves the field at its
        /// default with its specified flag false.
        /// </summary>
        public static BriviRen.WSProxy.WcfPurchaseService.masterRuleVO TransformBack(this BriviRen.Transformer.Procurement.Manager.GenericTransformManager manager, ReplenishmentVarianceMasterTypeVO dto) {
            BriviRen.WSProxy.WcfPurchaseService.masterRuleVO vo = null;
            if (dto != null)
            {
                vo = new BriviRen.WSProxy.WcfPurchaseService.masterRuleVO();

                if (dto.AMSO != null)
                {
                    vo.amso = (long)dto.AMSO.Value;
                    vo.amsoSpecified = true;
                }

                vo.maxF = dto.MaxF;
                vo.minF = dto.MinF;

                if (dto.RCD != null)
                {
                    vo.rcd = (long)dto.RCD.Value;
                    vo.rcdSpecified = true;
                }

                vo.repF = dto.RepF;

                if (dto.RLT != null)
                {
                    vo.rlt = (long)dto.RLT.Value;
                    vo.rltSpecified = true;
                }

                vo.useCurrentStock = dto.UseCurrentStockFlag;
                vo.useMerchandizingStock = dto.UseMerchandizingStockFlag;
                vo.scdList = SCDItemExt.TransformBack(manager, dto.SCDList);

                vo.useStockWarehourseFlag = dto.UseStockWarehourseFlag;
                vo.useGoodsInStransitFlag = dto.UseGoodsInTransitFlag;
            }

            return vo;
        }
    }
}
