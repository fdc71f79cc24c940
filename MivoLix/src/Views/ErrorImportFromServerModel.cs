/*
 * View model that shows a list of import errors twenty rows at a time, with first, previous, next,
 * last and page-number navigation. The constructor works out the page count and loads the first
 * page. Each navigation method sets CurrPage_Ser, derives a half-open index range, refills
 * FinalErrorServerList through PagingServerList, then calls CheckEnablePagingServer to update the
 * previous and next flags. Every method logs any exception and lets the "UI Policy" exception
 * policy decide whether to rethrow it.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.PurchaseServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;

namespace MivoLix.Views
{
    public sealed class ErrorImportFromServerModel : ViewModelBase<IPurchaseService>
    {
        #region Property
        public bool success = false;
        /// <summary>
        /// Full error list passed to the constructor; every page is sliced from it by index.
        /// </summary>
        private List<ErrorImportFile> errorImportServerList;
        /// <summary>
        /// The collection the view shows; PagingServerList clears and refills this same instance
        /// instead of creating a new one.
        /// </summary>
        private BindableCollection<ErrorImportFile> finalErrorServerList;
        /// <summary>
        /// Start and end form the half-open range [startIndex_Ser, endIndex_Ser) of the current
        /// page within errorImportServerList.
        /// </summary>
        private int startIndex_Ser;
        private int endIndex_Ser;
        /// <summary>
        /// One-based page number; the navigation methods keep it between 1 and maxPage_Ser, but
        /// PagingWithCombobox does not check it.
        /// </summary>
        private int currPage_Ser;
        private int maxPage_Ser;
        private bool previousEnable_Ser;
        private bool nextEnable_Ser;
        private ICommand pagingSerCmd;
        private ObservableCollection<int> pageSerList;

        public List<ErrorImportFile> ErrorImportServerList
        {
            get
            {
                return errorImportServerList;
            }

            set
            {
                errorImportServerList = value;
                NotifyOfPropertyChange("ErrorImportServerList");
            }
        }

        public BindableCollection<ErrorImportFile> FinalErrorServerList
        {
            get
            {
                return finalErrorServerList;
            }

            set
            {
                finalErrorServerList = value;
                NotifyOfPropertyChange("FinalErrorServerList");
            }
        }

        public int CurrPage_Ser
        {
            get
            {
                return currPage_Ser;
            }

            set
            {
                currPage_Ser = value;
                NotifyOfPropertyChange("CurrPage_Ser");
            }
        }

        public bool PreviousEnable_Ser
        {
            get
            {
                return previousEnable_Ser;
            }

            set
            {
                previousEnable_Ser = value;
                NotifyOfPropertyChange("PreviousEnable_Ser");
            }
        }

        public bool NextEnable_Ser
        {
            get
            {
                return nextEnable_Ser;
            }

            set
            {
                nextEnable_Ser = value;
                NotifyOfPropertyChange("NextEnable_Ser");
            }
        }

        public ICommand PagingSerCmd
        {
            get
            {
                return pagingSerCmd;
            }

            set
            {
                pagingSerCmd = value;
                NotifyOfPropertyChange("PagingSerCmd");
            }
        }

        public ObservableCollection<int> PageSerList
        {
            get
            {
                return pageSerList;
            }

            set
            {
                pageSerList = value;
                NotifyOfPropertyChange("PageSerList");
            }
        }
        #endregion
        /// <summary>
        /// Page size; every index and page-count calculation depends on it.
        /// </summary>
        readonly int MAX_RESULT_SER = 20;
        public ErrorImportFromServerModel(List<ErrorImportFile> errorFile)
        {
            try
            {
                XmlDataProvider xmlData = (XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = LanguageDOM.GetLanguageInstance(xmlData).GetLanguageByTagName("ErrorImport");

                // Must exist before PagingServerList runs, because that method clears and fills
                // this instance.
                FinalErrorServerList = new BindableCollection<ErrorImportFile>();

                ErrorImportServerList = errorFile;

                CurrPage_Ser = 1;
                startIndex_Ser = 0;
                // Rounds the page count up: 45 errors give 44 / 20 + 1 = 3 pages. An empty list
                // gives -1 / 20 = 0 under integer truncation, so there is one empty page.
                maxPage_Ser = (errorImportServerList.Count - 1) / MAX_RESULT_SER + 1;

                PageSerList = new ObservableCollection<int>();

                // Page numbers 1 to maxPage_Ser, used to pick a page directly.
                for (int i = 1; i <= maxPage_Ser; i++)
                {
                    PageSerList.Add(i);
                }
                // A list shorter than one page ends at its own count, e.g. 7 errors give an end of
                // 7.
                endIndex_Ser = Math.Min(MAX_RESULT_SER, errorImportServerList.Count);

                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                // Any failure, such as a null errorFile reaching Count, is logged and then handed
                // to the UI Policy, which decides whether it propagates.
                logWriter.Write(string.Format("Exception when open error import file, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Rebuilds the page for whatever CurrPage_Ser already holds; it does not range-check the
        /// page number itself.
        /// </summary>
        public void PagingWithCombobox()
        {
            try
            {
                // The last page may be partial, so its end is clamped to the list count.
                if (CurrPage_Ser == maxPage_Ser)
                {
                    startIndex_Ser = (CurrPage_Ser - 1) * MAX_RESULT_SER;
                    endIndex_Ser = Math.Min(startIndex_Ser + MAX_RESULT_SER, errorImportServerList.Count);
                }
                else if (CurrPage_Ser == 1)
                {
                    startIndex_Ser = 0;
                    endIndex_Ser = Math.Min(MAX_RESULT_SER, errorImportServerList.Count);
                }
                else
                {
                    // With 1 < CurrPage_Ser < maxPage_Ser there are always at least 20 items after
                    // the start, so this end needs no clamp.
                    startIndex_Ser = (CurrPage_Ser - 1) * MAX_RESULT_SER;
                    endIndex_Ser = startIndex_Ser + MAX_RESULT_SER;
                }
                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when paging with combo box, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Advances one page but stops at maxPage_Ser; the page is still rebuilt when already on
        /// the last one.
        /// </summary>
        public void NextClicked()
        {
            try
            {
                if (CurrPage_Ser < maxPage_Ser)
                {
                    CurrPage_Ser += 1;
                }
                // Page 3 of 45 errors: start 40, end Min(60, 45) = 45, so five rows are shown.
                startIndex_Ser = (CurrPage_Ser - 1) * MAX_RESULT_SER;
                endIndex_Ser = Math.Min(startIndex_Ser + MAX_RESULT_SER, errorImportServerList.Count);
                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when click next, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Moves back one page, stopping at page 1, then reloads that page.
        /// </summary>
        public void PreviousClicked()
        {
            try
            {
                if (CurrPage_Ser > 1)
                {
                    CurrPage_Ser -= 1;
                }
                startIndex_Ser = (CurrPage_Ser - 1) * MAX_RESULT_SER;
                endIndex_Ser = Math.Min(startIndex_Ser + MAX_RESULT_SER, errorImportServerList.Count);
                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when click previous, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void LastClicked()
        {
            try
            {
                // Jumps straight to the last page; its end is clamped because that page may be
                // partial.
                CurrPage_Ser = maxPage_Ser;
                startIndex_Ser = (CurrPage_Ser - 1) * MAX_RESULT_SER;
                endIndex_Ser = Math.Min(startIndex_Ser + MAX_RESULT_SER, errorImportServerList.Count);
                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when click last, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void FirstClicked()
        {
            try
            {
                CurrPage_Ser = 1;
                startIndex_Ser = 0;
                // With fewer than 20 errors the first page ends at the list count.
                endIndex_Ser = Math.Min(startIndex_Ser + MAX_RESULT_SER, errorImportServerList.Count);
                FinalErrorServerList = PagingServerList(errorImportServerList, startIndex_Ser, endIndex_Ser);
                CheckEnablePagingServer();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when click first, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void CheckEnablePagingServer()
        {
            try
            {
                // Pages strictly between the first and last allow both directions.
                if (CurrPage_Ser > 1 && CurrPage_Ser < maxPage_Ser)
                {
                    NextEnable_Ser = true;
                    PreviousEnable_Ser = true;
                }
                else
                {
                    if (CurrPage_Ser == 1)
                    {
                        PreviousEnable_Ser = false;
                        NextEnable_Ser = true;
                    }
                    if (CurrPage_Ser == maxPage_Ser)
                    {
                        PreviousEnable_Ser = true;
                        NextEnable_Ser = false;
                    }

                    // These checks run one after another, so with a single page the first two both
                    // match and this block overrides them to disable both directions.
                    if (CurrPage_Ser == maxPage_Ser && maxPage_Ser == 1)
                    {
                        PreviousEnable_Ser = false;
                        NextEnable_Ser = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when check enable paging, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies list[starindex .. endindex) into FinalErrorServerList and returns that same
        /// instance, so callers that assign the result back re-raise the change notification on an
        /// unchanged reference.
        /// </summary>
        public BindableCollection<ErrorImportFile> PagingServerList(List<ErrorImportFile> list, int starindex, int endindex)
        {
            try
            {
                // Clearing first keeps rows from the previous page from remaining.
                FinalErrorServerList.Clear();
                for (int i = starindex; i < endindex; i++)
                {
                    FinalErrorServerList.Add(list[i]);
                }
                // Raised here because the items are refilled in place and the property setter is
                // not used.
                NotifyOfPropertyChange("FinalErrorServerList");
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when paging data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            // Returned even after an exception that the policy does not rethrow, in which case it
            // may hold a partial page.
            return FinalErrorServerList;
        }
    }
}
