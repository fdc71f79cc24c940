/*
 * Backs a scheduler settings window: four day/hour/minute slots plus an on/off choice for the
 * "po_request_service_scheduler" config, loaded from the data service when the view model is built
 * and written back by Apply. Loading fills slot n from the nth stored running time by matching
 * each value against the Days, Hours and Minutes option lists. Apply rebuilds the running-time
 * array from the complete slots, sorted by numeric day. OnRunImmediatelyAdmin triggers the
 * purchase service's request generation directly, and both actions close the window only when they
 * finish without an exception, otherwise they route the error through the "General" exception
 * policy and show its message. A further method builds an A4 sticker report, exports it to an xlsx
 * file and prints or previews it.
 */
using Caliburn.Micro;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BriviRen.Framework;
using BriviRen.Report.Template.A4Sticker;
using BriviRen.Services.PurchaseServices;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Utilities;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.UserCtrls.DialogHelper;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace MivoLix.Views
{
    public class SchedulerReplenishmentServiceViewModel : SchedulerMaster
    {
        #region Fields

        /// <summary>
        /// The twelve string fields hold four schedule slots; slot n is _daten, _hourn and
        /// _minuten, and both loading and Apply map slot n to the nth running-time entry.
        /// </summary>
        private string _date1;

        private string _date2;

        private string _date3;

        private string _date4;

        private string _hour1;

        private string _hour2;

        private string _hour3;

        private string _hour4;

        private string _minute1;

        private string _minute2;

        private string _minute3;

        private string _minute4;

        private schedulerVO _SchedulerVO;
        #endregion

        #region Properties
        /// <summary>
        /// Each setter raises a property change so bound selectors show values assigned in code,
        /// such as those set while loading from the server.
        /// </summary>
        public string Date1
        {
            get
            {
                return this._date1;
            }
            set
            {
                this._date1 = value;
                this.NotifyOfPropertyChange(() => this.Date1);
            }
        }

        public string Date2
        {
            get
            {
                return this._date2;
            }
            set
            {
                this._date2 = value;
                this.NotifyOfPropertyChange(() => this.Date2);
            }
        }

        public string Date3
        {
            get
            {
                return this._date3;
            }
            set
            {
                this._date3 = value;
                this.NotifyOfPropertyChange(() => this.Date3);
            }
        }
        public string Date4
        {
            get
            {
                return this._date4;
            }
            set
            {
                this._date4 = value;
                this.NotifyOfPropertyChange(() => this.Date4);
            }
        }

        public string Hour1
        {
            get
            {
                return this._hour1;
            }
            set
            {
                this._hour1 = value;
                this.NotifyOfPropertyChange(() => this.Hour1);
            }
        }

        public string Hour2
        {
            get
            {
                return this._hour2;
            }
            set
            {
                this._hour2 = value;
                this.NotifyOfPropertyChange(() => this.Hour2);
            }
        }

        public string Hour3
        {
            get
            {
                return this._hour3;
            }
            set
            {
                this._hour3 = value;
                this.NotifyOfPropertyChange(() => this.Hour3);
            }
        }

        public string Hour4
        {
            get
            {
                return this._hour4;
            }
            set
            {
                this._hour4 = value;
                this.NotifyOfPropertyChange(() => this.Hour4);
            }
        }

        public string Minute1
        {
            get
            {
                return this._minute1;
            }
            set
            {
                this._minute1 = value;
                this.NotifyOfPropertyChange(() => this.Minute1);
            }
        }

        public string Minute2
        {
            get
            {
                return this._minute2;
            }
            set
            {
                this._minute2 = value;
                this.NotifyOfPropertyChange(() => this.Minute2);
            }
        }

        public string Minute3
        {
            get
            {
                return this._minute3;
            }
            set
            {
                this._minute3 = value;
                this.NotifyOfPropertyChange(() => this.Minute3);
            }
        }

        public string Minute4
        {
            get
            {
                return this._minute4;
            }
            set
            {
                this._minute4 = value;
                this.NotifyOfPropertyChange(() => this.Minute4);
            }
        }

        public schedulerVO SchedulerVO
        {
            get
            {
                return this._SchedulerVO;
            }
            set
            {
                this._SchedulerVO = value;
                this.NotifyOfPropertyChange(() => this.SchedulerVO);
            }
        }

        #endregion
        /// <summary>
        /// Loads the stored schedule in the constructor, so the slot properties and ON/OFF are
        /// already set when the view first reads them.
        /// </summary>
        public SchedulerReplenishmentServiceViewModel()
        {
            this.LoadSchedulerDataFromServer();
        }
        
        private void LoadSchedulerDataFromServer()
        {
            // Apply writes back under the same config key, so the two must stay equal for the
            // dialog to edit the schedule it displays.
            schedulerVO sch = dataService.GetSchedulerConfig("po_request_service_scheduler");
            // A null config leaves every slot null and sets neither ON nor OFF.
            if (sch != null)
            {
                // Only one of ON or OFF is set to true here; Apply later reads just ON to decide
                // runable.
                if (sch.runable)
                {
                    ON = true;
                }
                else
                {
                    OFF = true;
                }
                // Entries beyond the fourth are ignored, and with fewer than four entries the
                // remaining slots keep their current values.
                if (sch.runningTimeVOs != null && sch.runningTimeVOs.Length > 0)
                {
                    for (int index = 0; index < sch.runningTimeVOs.Length; index++)
                    {
                        var runningObj = sch.runningTimeVOs[index];
                        if (index == 0)
                        {
                             // A stored value is kept only if it equals an entry in the matching
                             // option list; a value not in the list sets the slot property to
                             // null, and more than one equal entry would make SingleOrDefault
                             // throw.
                             this.Date1 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour1 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute1 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                        if (index == 1)
                        {
                             this.Date2 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour2 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute2 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                        if (index == 2)
                        {
                             this.Date3 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour3 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute3 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }

                        if (index == 3)
                        {
                             this.Date4 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour4 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute4 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh config from the current slots and ON, sends it to the data service and
        /// closes the window on success.
        /// </summary>
        public void Apply()
        {
            LogUtil.WriteLog("Begin Apply", LogCategory.General, TraceEventType.Information);
            try
            {
                schedulerVO sch = new schedulerVO();
                // runable comes from ON alone, so the OFF value is never read when saving.
                sch.runable = ON;
                sch.configKey = "po_request_service_scheduler";
                var runningList = new List<runningTimeVO>();
                runningTimeVO r1;
                // A slot is sent only when its day, hour and minute are all non-empty; a partly
                // filled slot is dropped without any message.
                if (!String.IsNullOrEmpty(Date1) && !String.IsNullOrEmpty(Hour1) && !String.IsNullOrEmpty(Minute1))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour1;
                    r1.minute = this.Minute1;
                    r1.day = this.Date1;
                    runningList.Add(r1);
                }
                if (!String.IsNullOrEmpty(Date2) && !String.IsNullOrEmpty(Hour2) && !String.IsNullOrEmpty(Minute2))
                {
                   r1 = new runningTimeVO();
                   r1.hour = this.Hour2;
                   r1.minute = this.Minute2;
                   r1.day = this.Date2;
                   runningList.Add(r1);
                }

                if (!String.IsNullOrEmpty(Date3) && !String.IsNullOrEmpty(Hour3) && !String.IsNullOrEmpty(Minute3))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour3;
                    r1.minute = this.Minute3;
                    r1.day = this.Date3;
                    runningList.Add(r1);
                }

                if (!String.IsNullOrEmpty(Date4) && !String.IsNullOrEmpty(Hour4) && !String.IsNullOrEmpty(Minute4))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour4;
                    r1.minute = this.Minute4;
                    r1.day = this.Date4;
                    runningList.Add(r1);
                }
                try
                {
                   
                    // Sorts numerically by day: days "15" and "3" come out as 3 then 15, where a
                    // plain string sort would put 15 first, and equal days keep slot order because
                    // OrderBy is stable. ToArray forces the deferred sort inside this try, so a
                    // day that Int32.Parse rejects lands in the catch below.
                    sch.runningTimeVOs = runningList.OrderBy(x => Int32.Parse(x.day)).ToArray();
                }
                catch (Exception ex)
                {
                    // Falls back to slot order, so an unparsable day is still saved and only
                    // logged instead of failing the whole Apply.
                    sch.runningTimeVOs = runningList.ToArray();
                    LogUtil.WriteLog(String.Format("An Exception when orderby runningTimeVOs {0}\n{1}", ex.Message, ex.StackTrace), LogCategory.General, TraceEventType.Error);
                }
                // An exception from the update skips TryClose, leaving the window open with the
                // user's entries while the error is shown.
                dataService.UpdateSchedulerConfig(sch);

                this.TryClose();
            }
            catch (Exception ex)
            {
                // Do something and notify
                ExceptionPolicy.HandleException(ex, "General");
                // The user sees only the exception message; the full exception goes through the
                // "General" policy first.
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End Apply", LogCategory.General, TraceEventType.Information);
        }


        /// <summary>
        /// Triggers request generation at once through the purchase service resolved from the
        /// container, independent of the saved schedule.
        /// </summary>
        public void OnRunImmediatelyAdmin()
        {
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
            try
            {
                IPurchaseService po = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
                // If the container yields null, nothing is generated but the window still closes.
                if (po != null)
                {
                    po.GenerateServicePoRequest();
                }
                
                // Reached only after GenerateServicePoRequest returns without an exception; a
                // failure keeps the window open and shows the error.
                this.TryClose();
            }
            catch (Exception ex)
            {
                // Do something and notify
                ExceptionPolicy.HandleException(ex, "General");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Fills an A4 sticker data list, binds and renders the report, writes it to an xlsx file,
        /// then prints it or shows a preview.
        /// </summary>
        public void testA4Sticker()
        {
            int totalRow = 0;

            A4StickerListData dta = new A4StickerListData();
            for (int i = 0; i < 100; i ++ )
            {
                i = totalRow;
                A4StickerItem it = new A4StickerItem();
                it.SetData("name "+"The thread 'vshost.RunParkingWindow' (0x14ec) has exited with code 0 (0x0)." + i.ToString() , "name "+(i+1).ToString(), "phone "+i.ToString(), "phone "+(i+1).ToString(), "address "+i.ToString(), "address "+(i+1).ToString());
                totalRow += 2; 
                dta.Add(it);
            }
            // The document is built once here and then reused by both the xlsx export and the
            // print tool below.
            A4Sticker reps = new A4Sticker(dta);
            reps.BindingDataDetail();
            reps.CreateDocument();
            reps.ExportToXlsx("C:\\Users\\sampleuser\\Desktop\\Test\\Print\\testA4sticker.xlsx");

            // The print tool is disposed when this block ends, after either the print call or the
            // preview call.
            using (ReportPrintTool printTool = new ReportPrintTool(reps))
            {
                PrintingSystemBase ps = reps.PrintingSystem;

                try
                {
                    ps.ShowMarginsWarning = false;
                }
                catch (Exception ) { }

                // An empty or whitespace name, or the preview marker value, opens a preview
                // instead of printing.
                string printerName = PrinterSetupModel.GetPrinterName("receiptPrinter");
                if (string.IsNullOrWhiteSpace(printerName) || string.IsNullOrEmpty(printerName) || printerName == PrintReceiptUtilities.PrinterPreview)
                {
                    // The preview dialog is a window, so it is shown through the UI thread
                    // dispatcher.
                    Caliburn.Micro.Execute.OnUIThread(() =>
                    {
                        printTool.ShowPreviewDialog();
                    });

                }
                else
                {
                   // Otherwise the report goes straight to the named receipt printer without any
                   // dialog.
                   printTool.Print(printerName);
                }
            }
        }
    }
}
