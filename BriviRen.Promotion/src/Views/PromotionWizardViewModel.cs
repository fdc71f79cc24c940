/*
 * Drives a multi-step promotion wizard inside a Caliburn.Micro screen exported to MEF under a
 * string contract. Wizard pages are kept in insertion order in UserControlCollection, and
 * currentIndex, which starts at 1, chooses by position which page is shown. OnApply validates the
 * reward page, clones its sale model as a backup and starts distribution. Further pages then
 * arrive through Construct(params) and are walked with OnNext and OnBack, while UpdateButton
 * switches the Apply, Next and Preview buttons from the page count. OnStartOver restores the
 * backup, resets all wizard state and passes the restored model to OnSaleModelChange subscribers.
 */
using Caliburn.Micro;
using BriviRen.Cache;
using BriviRen.Common;
using BriviRen.Language;
using BriviRen.Promotion.Services;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.UserCtrls.Import;
using BriviRen.WSProxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BriviRen.Promotion.Views
{


    [System.ComponentModel.Composition.Export("PRO_PRE_DIA")]
    public class PromotionWizardViewModel : Screen, IPromotionPreview
    {
        /// <summary>
        /// Snapshots of the sale model, one added on each successful OnNext and cleared with the
        /// rest of the wizard state.
        /// </summary>
        private List<ISaleModel> SaleModelCollection = new List<ISaleModel>();
        /// <summary>
        /// Pages by position: keys only keep entries apart, and UpdateUserControl reads the key at
        /// currentIndex from Keys.
        /// </summary>
        private Dictionary<string, UserControl> UserControlCollection = new Dictionary<string, UserControl>();
        /// <summary>
        /// Clone taken when OnApply validates; while non-null, OnStartOver has something to
        /// restore.
        /// </summary>
        private ISaleModel backupModel;
        /// <summary>
        /// Live model of the reward page; OnNext clones it at every step, so OnApply must have
        /// validated before Next is used.
        /// </summary>
        private ISaleModel currentModel;
        
        #region UI related

        private Visibility _next = Visibility.Collapsed;
        private Visibility _preview = Visibility.Collapsed;

        private UserControl _promotionContent;

        public UserControl PromotionContent
        {
            get { return _promotionContent; }
            set
            {
                _promotionContent = value;
                NotifyOfPropertyChange(() => PromotionContent);
            }
        }

        /// <summary>
        /// Backs ContentVisibility: Visible while distribution is busy, which is exactly when
        /// ApplyEnable is false.
        /// </summary>
        private Visibility _isBusy;

        public Visibility ContentVisibility
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => ContentVisibility);
            }
        }

        public Visibility NextVisible
        {
            get { return _next; }
            set
            {
                _next = value;
                NotifyOfPropertyChange(() => NextVisible);
            }
        }

        private Visibility _apply;

        public Visibility ApplyVisible
        {
            get { return _apply; }
            set
            {
                _apply = value;
                NotifyOfPropertyChange(() => ApplyVisible);
            }
        }

        /// <summary>
        /// Start Over is shown exactly when Preview is, so the PreviewVisible setter raises change
        /// notification for both.
        /// </summary>
        public Visibility StartOverVisible
        {
            get { return PreviewVisible; }
        }

        public Visibility PreviewVisible
        {
            get { return _preview; }
            set
            {
                _preview = value;
                NotifyOfPropertyChange(() => PreviewVisible);
                NotifyOfPropertyChange(() => StartOverVisible);
            }
        }

        public PromotionWizardViewModel()
        {
            DisplayName = LanguageManager.GetResource(LanguageKeys.PRO_WZD_NAME).ToUpper();
        }

        /// <summary>
        /// Returns to the state before any Apply: no pages or snapshots, busy overlay hidden, only
        /// Apply shown, and the step position back to 1.
        /// </summary>
        public void ClearAllData()
        {
            UserControlCollection.Clear();
            SaleModelCollection.Clear();
            BusyChange(false);
            ApplyVisible = Visibility.Visible;
            NextVisible = PreviewVisible = Visibility.Collapsed;
            backupModel = null;
            currentIndex = 1;
        }

        private bool _applyEnable = true;

        public bool ApplyEnable
        {
            get { return _applyEnable; }
            set
            {
                _applyEnable = value;
                NotifyOfPropertyChange(() => ApplyEnable);
            }
        }

        /// <summary>
        /// The casts require a DistributedRewardView to be the shown page. On a valid model it
        /// keeps an independent clone for Start Over and the live model for later steps, and stores
        /// the page with the current count as its key. DistributeNow runs whether or not validation
        /// passed; a false result shows the busy overlay and disables Apply.
        /// </summary>
        public void OnApply(RoutedEventArgs e)
        {
            //check validity, backup current model
            if (((DistributedRewardViewModel)((DistributedRewardView)PromotionContent).DataContext).Validate())
            {
                backupModel = ((DistributedRewardViewModel)((DistributedRewardView)PromotionContent).DataContext).Model.Clone();
                currentModel = ((DistributedRewardViewModel)((DistributedRewardView)PromotionContent).DataContext).Model;
                UserControlCollection.Add(UserControlCollection.Count.ToString(), PromotionContent);
            }

            if (((DistributedRewardViewModel)((DistributedRewardView)PromotionContent).DataContext).DistributeNow(e) == false)
                BusyChange(true);
        }

        /// <summary>
        /// Apply is disabled exactly while the overlay is visible.
        /// </summary>
        public void BusyChange(bool visible)
        {
            if (visible)
            {
                ContentVisibility = Visibility.Visible;
            }
            else
            {
                ContentVisibility = Visibility.Collapsed;
            }
            ApplyEnable = !visible;
        }

        /// <summary>
        /// Asks the shown page to apply itself; each supported type returns true on error. A page
        /// of any other type leaves hasError true, so the wizard stays put. On success the current
        /// model is snapshotted, the position moves forward, and the page and buttons follow.
        /// </summary>
        public void OnNext(RoutedEventArgs e)
        {
            bool hasError = true;
            if (PromotionContent is Choosing)
            {
                hasError = ((ChoosingView)((Choosing)PromotionContent)).OnApply(this, e);
            }
            if (PromotionContent is SelectableMultiGroupItem)
            {
                hasError = ((SelectableMultiGroupItem)PromotionContent).Apply(this, e);
            }
            if (PromotionContent is MultiImportVoucher)
            {
                hasError = ((MultiImportVoucher)PromotionContent).Button_Apply_Click(this, e);
            }
            if (hasError == false)
            {
                SaleModelCollection.Add(currentModel.Clone());
                currentIndex++;
                UpdateUserControl();
                UpdateButton();
            }
        }

        /// <summary>
        /// Moves one page back and refreshes the page and buttons; the matching snapshot stays in
        /// SaleModelCollection.
        /// </summary>
        public void OnBack(RoutedEventArgs e)
        {
            currentIndex--;
            UpdateUserControl();
            UpdateButton();
        }

        /// <summary>
        /// Applies the shown page the same way as OnNext and closes the screen with a false result
        /// only when no error is reported.
        /// </summary>
        public void OnDone(RoutedEventArgs e)
        {
            bool hasError = true;
            if (PromotionContent is Choosing)
            {
                hasError = ((ChoosingView)((Choosing)PromotionContent)).OnApply(this, e);
            }
            if (PromotionContent is SelectableMultiGroupItem)
            {
                hasError = ((SelectableMultiGroupItem)PromotionContent).Apply(this, e);
            }
            if (PromotionContent is MultiImportVoucher)
            {
                hasError = ((MultiImportVoucher)PromotionContent).Button_Apply_Click(this, e);
            }
            if (hasError == false)
            {
                TryClose(false);
            }
        }

        /// <summary>
        /// Does nothing until OnApply has validated. Rebuilds the model from a clone of the backup,
        /// recalculates the bill and raises notifications, shows the first stored page, then wipes
        /// wizard state and hands the restored model to subscribers.
        /// </summary>
        public void OnStartOver(RoutedEventArgs e)
        {
            if (backupModel != null)
            {
                currentModel = backupModel.Clone();
                currentModel.UpdateBill();
                currentModel.NotifyAll();

                if(UserControlCollection != null && UserControlCollection.Values.Any())
                {
                    // Read before ClearAllData empties the collection; the control stays assigned
                    // to PromotionContent afterwards.
                    PromotionContent = UserControlCollection.Values.ToList().ElementAt(0);
                }

                ClearAllData();
                if (OnSaleModelChange != null)
                    OnSaleModelChange(currentModel);
            }
        }

        /// <summary>
        /// Closing first runs OnStartOver, so the backed-up model is restored whenever one exists.
        /// </summary>
        public void OnClose(RoutedEventArgs e)
        {
            OnStartOver(e);
            TryClose(false);
        }

        public void Construct()
        {
        }

        #endregion UI related

        #region Generic

        public void Construct(object userControl)
        {
            PromotionContent = userControl as UserControl;
        }

        public event ResetDelegate OnSaleModelChange;

        /// <summary>
        /// Keeps the first PromotionWizardView passed in; later calls do not replace it.
        /// </summary>
        public void OnLoad(object obj)
        {
            if(this.ViewPage == null)
            {
                this.ViewPage = obj as PromotionWizardView;
            }
        }

        /// <summary>
        /// Not supported by this screen; calling it throws.
        /// </summary>
        public void SetType(int type)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// With two or more arguments, param[0] is a name and param[1] the page, and the current
        /// count is appended to form the key: a page named Voucher added as the second entry gets
        /// key Voucher1. One argument only shows that control. When the count reaches 2, the wizard
        /// jumps to position 1; otherwise only the buttons are refreshed.
        /// </summary>
        public void Construct(params object[] param)
        {
            BusyChange(false);
            if (param.Count() > 1)
            {
                UserControlCollection.Add((param[0] as string) + UserControlCollection.Count.ToString(),
                                          param[1] as UserControl);
            }
            else if (param.Count() == 1)
            {
                Construct(param[0]);
            }
            if (UserControlCollection.Count == 2)
            {
                UpdateButton();
                UpdateUserControl();
            }
            else
            {
                UpdateButton();
            }
        }

        #endregion Generic

        #region Popup window

        /// <summary>
        /// Unlike OnDone and OnClose, closes with a true result.
        /// </summary>
        public void CloseWizard()
        {
            TryClose(true);
        }

        #endregion Popup window

        #region Maintain popup sequence

        private int currentIndex = 1;
        /// <summary>
        /// Example: with 3 pages at position 1, 3 &gt; 2, so Next is offered; at position 2
        /// HasPreview holds instead (3 == 3).
        /// </summary>
        private bool HasNext
        {
            get
            {
                return UserControlCollection.Count > currentIndex + 1;
            }
        }
        private bool HasPreview
        {
            get
            {
                return UserControlCollection.Count == currentIndex + 1;
            }
        }

        /// <summary>
        /// A currentIndex outside 0 to Count-1 makes ElementAt throw.
        /// </summary>
        private void UpdateUserControl()
        {
            PromotionContent = UserControlCollection[UserControlCollection.Keys.ElementAt(currentIndex)];
        }

        private void UpdateButtonWithGoNext()
        {
            ApplyVisible = Visibility.Collapsed;
            NextVisible = Visibility.Visible;
            PreviewVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// HasPreview and HasNext never hold together, so at most one layout applies; when neither
        /// holds, the buttons keep their state.
        /// </summary>
        private void UpdateButton()
        {
            if (HasPreview)
            {
                UpdateButtonWithGoLast();
            }
            if (HasNext)
            {
                UpdateButtonWithGoNext();
            }
        }
        private void UpdateButtonWithGoLast()
        {
            ApplyVisible = Visibility.Collapsed;
            NextVisible = Visibility.Collapsed;
            PreviewVisible = Visibility.Visible;
        }



        #endregion Maintain popup sequence

        /// <summary>
        /// Assigned once by OnLoad.
        /// </summary>
        public PromotionWizardView ViewPage { get; set; }

        /// <summary>
        /// Not supported by this screen; calling it throws.
        /// </summary>
        public string GetName()
        {
            throw new NotSupportedException();
        }
    }
}
