/*
 * Code-behind for the interactive report view: it shows or hides the filter container while
 * tracking the state in isHide, and hands itself to its view model whenever the DataContext
 * changes.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using Microsoft.Win32;
using DevExpress.Spreadsheet;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Common;
using DevExpress.Xpf.Spreadsheet;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Language;
using Newtonsoft.Json;
using BriviRen.Common.Report;
using ReportRender.Provider;


namespace BriviRen.Report.Views
{
    /// <summary>
    /// Interaction logic for InteractiveReportView.xaml
    /// </summary>
    public partial class InteractiveReportView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// HideFilter and ShowFilter keep this in step with filterCtn visibility.
        /// </summary>
        public bool isHide { get; set; }
        public InteractiveReportView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing when already hidden; ShowFilter, by contrast, always resets the flag and
        /// visibility.
        /// </summary>
        public void HideFilter(){
            if (!isHide)
            {
                isHide = true;
                filterCtn.Visibility = Visibility.Collapsed;
            }

        }

        public void ShowFilter()
        {
            isHide = false;
            filterCtn.Visibility = Visibility.Visible;
           
        }

        public bool IsHide()
        {
           return isHide;
        }

        /// <summary>
        /// Any DataContext that is not an InteractiveReportViewModel, including null, leaves
        /// ViewPage unchanged.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InteractiveReportViewModel viewmodel = this.DataContext as InteractiveReportViewModel;
            if (viewmodel != null)
            {
                viewmodel.ViewPage = this;
            }
        }
    }
}
