/*
 * Hosts an OLAP pivot grid tab whose cube list and connection are loaded in the background.
 * ViewLoad stores the view and, if no data is marked, Construct sets the XMLA provider and starts
 * LoadCubes on a new thread. LoadCubes gathers the permitted cube names, server URL and catalog,
 * then calls ChangeCube, which connects the grid to the selected cube on the UI thread and
 * refreshes its fields when the asynchronous connection completes. PrintPreview exports the fully
 * expanded grid to an xlsx file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Caliburn.Micro;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.Editors;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.MDITab;
using System;
using System.ComponentModel.Composition;
using BriviRen.Language;
using System.Threading;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.MasterDataServices;
using Microsoft.Win32;
using System.Linq;

namespace BriviRen.Report.Views
{
	/// <summary>
	/// Interaction logic for AnalyzerReportView.xaml
	/// </summary>
	public partial class AnalyzerReportView : UserControl
	{
		public AnalyzerReportView()
		{
			this.InitializeComponent();
		}
	}

	[Export(typeof(IAnalyzerReport))]
	public class AnalyzerReportViewModel : MDITabViewBase<ISSMMasterDataService>, IAnalyzerReport, IGenericInterface
	{
		private string serverURL;
		private string _catalog;
		private BindableCollection<string> reports;
        public int SelectIndexItem { get; set; }
		/// <summary>
		/// Setter raises no change notification; LoadCubes notifies manually after assigning.
		/// </summary>
		public string Catalog
		{
			get
			{
				return _catalog;
			}
			set
			{
				_catalog = value;
			}
		}
		/// <summary>
		/// Read-only; LoadCubes replaces the backing collection and then raises the change
		/// notification.
		/// </summary>
		public BindableCollection<string> ListReport
		{
			get
			{
				return reports;
            }
		}
        
		/// <summary>
		/// Uses the name at SelectIndexItem as the cube; e.g. server S, catalog C and index 0
		/// pointing at Sales give "Data Source=S;Initial Catalog=C;Cube Name=Sales".
		/// </summary>
		String getConnectionString()
		{
            String cubeName = string.Empty;
            cubeName = ListReport[this.SelectIndexItem];
            return string.Format("Data Source={0};Initial Catalog={1};Cube Name={2}", serverURL,Catalog, cubeName);
		}

		/// <summary>
		/// Switches the grid on the UI thread, since LoadCubes calls it from a worker thread;
		/// failures are logged, the fields are refreshed and the server URL is shown in an error.
		/// </summary>
		public void ChangeCube()
		{
			try
			{
				Execute.OnUIThread(
					() =>
					{
						ViewPage.pivotGrid.SetOlapConnectionStringAsync(getConnectionString(), ProcessAsyncResult);
					}
					);
			}
			catch(Exception e)
			{
				Logger.Write("Error while connect to server "+e.Message,"General");
				Execute.OnUIThread(
					() =>
					{
						ViewPage.pivotGrid.RetrieveFields(FieldArea.FilterArea,false);
					}
					);
				DialogHelper.ShowErrorMessage("Error while try co connect to server:"+serverURL);
			}
		}

		[ImportingConstructor]
		public AnalyzerReportViewModel()
		{
			DisplayName = LanguageManager.GetResource("ANALYZER");
			this.IconLogo = "../../images/NavigatorIcon/pivot_report.png";
		}

		public void ViewLoad(object obj)
		{
			ViewPage = obj as AnalyzerReportView;
			// A fresh view after ClearAllData has reset HasData triggers a reload through
			// Construct.
			if (!HasData)
				Construct(new object());
		}

		private void ProcessAsyncResult(AsyncOperationResult result)
		{
			//get pivotGrid fields
			ViewPage.pivotGrid.RetrieveFields(FieldArea.FilterArea, false);
		}

		/// <summary>
		/// Exports the grid to a chosen xlsx path with all header printing off. ExpandAll before
		/// the export makes every level appear in the file, and the grid is collapsed again
		/// afterward.
		/// </summary>
		public void PrintPreview()
		{
			PivotGridControl pvgControl = ViewPage.pivotGrid;

			SaveFileDialog sdlg = new SaveFileDialog();
			sdlg.DefaultExt = ".xlsx";
			sdlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

			
				var shows = DialogHelper.ShowSaveFileDialog(sdlg) == true;
			if (shows)
			{
				this.IsBusy = Visibility.Visible;
				pvgControl.PrintDataHeaders = false;
				pvgControl.PrintColumnHeaders = false;
				pvgControl.PrintFilterHeaders = false;
				pvgControl.PrintRowHeaders = false;
				pvgControl.ExpandAll();
				pvgControl.ExportToXlsx(sdlg.FileName);
				this.IsBusy = Visibility.Collapsed;
                pvgControl.CollapseAllAsync();
				DialogHelper.ShowInformationMessage("File was save success in: " + sdlg.FileName);
			}

		}

		public AnalyzerReportView ViewPage { get; set; }

		public void Construct()
		{
		}

        public void ClearAllData()
        {
            HasData = false;

        }

        public String GetName()
        {
            return DisplayName;
        }

        /// <summary>
        /// Marks data present and, once a view exists, loads cubes on a background thread. If
        /// SelectIndexItem is already above 0, the load is skipped.
        /// </summary>
        public void Construct(object param)
        {
            HasData = true;
            if (ViewPage != null)
            {
                ViewPage.pivotGrid.OlapDataProvider = OlapDataProvider.Xmla;
                if (this.SelectIndexItem > 0)
                    return;
                this.SelectIndexItem = 0;
                new Thread(LoadCubes).Start();
            }
			
		}

		public void SetType(int type)
		{
			
		}

		public bool HasData { get; set; }

        public void Construct(params object[] param)
        {
        }

        /// <summary>
        /// Runs on a worker thread. Each missing piece (no cubes, no server URL, no catalog) only
        /// shows a message, and execution still reaches ChangeCube; exceptions from the service
        /// calls are logged and shown. IsBusy is collapsed at the end.
        /// </summary>
        void LoadCubes()
        {
            this.IsBusy = Visibility.Visible;
           
            try
            {
            ISSMMasterDataService service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            configVO[] configs = service.GetConfigs();
            typeVO[] types = service.GetTypeByClass(Constants.ANALYZER_REPORT);
            if (types != null)
            {
                reports = new BindableCollection<String>();
                // Keeps only cube types the user has permission for, adding their names in type
                // order.
                types.Where(x => HavePermission(x.code)).Apply(y => reports.Add(y.name));
                NotifyOfPropertyChange(() => ListReport);
            }
            if (reports == null || reports.Count==0)
            {
                this.IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage("No cubes found");
            }
            if(serverURL==null){
                // The server URL is read from the terminal config on first load and kept
                // afterward.
                serverURL=Config.GetInstance.Terminal.URLReport;
            }
            if (serverURL == null)
            {
                this.IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage("No server url found");
            }
            configVO config = configs.Where(x => x.configKey.Equals("report_db_name")).FirstOrDefault();
			if (config != null) { Catalog = config.configValue;
				NotifyOfPropertyChange(()=>Catalog);
			}
            else
            {
                DialogHelper.ShowErrorMessage("No catalog found");
            }
                ChangeCube();
            }
            catch (Exception e)
            {
                Logger.Write("Error while loading cubes " + e.Message, "General");
                DialogHelper.ShowErrorMessage("Error while loading cubes");
            }
			this.IsBusy = Visibility.Collapsed;
		}
	}
}
