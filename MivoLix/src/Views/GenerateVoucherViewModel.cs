using System;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using BriviRen.Services.PromotionServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfPromotionService;

namespace MivoLix.Views
{
    /// <summary>
    /// Generates the vouchers of a master voucher and submits it. Opened empty from the shell's
    /// menu, or from the master voucher list with the selected master voucher (Construct). The
    /// server generates the codes; submitting returns the voucher file, which is saved where the
    /// user chooses.
    /// </summary>
    public class GenerateVoucherViewModel : MDITabViewBase<IPromotionService>
    {
        private voucherMasterVO m_MasterVoucher;
        private BindableCollection<voucherGiftVO> m_GeneratedVouchers = new BindableCollection<voucherGiftVO>();

        public GenerateVoucherViewModel()
        {
            m_MasterVoucher = new voucherMasterVO();
        }

        /// <summary>
        /// The master voucher being generated: its code and status.
        /// </summary>
        public voucherMasterVO MasterVoucher
        {
            get { return m_MasterVoucher; }
            private set
            {
                m_MasterVoucher = value;
                NotifyOfPropertyChange(() => MasterVoucher);
                NotifyOfPropertyChange(() => VoucherCode);
                NotifyOfPropertyChange(() => CanGenerate);
                NotifyOfPropertyChange(() => CanSubmit);
            }
        }

        public string VoucherCode
        {
            get { return m_MasterVoucher.voucherCode; }
            set
            {
                m_MasterVoucher.voucherCode = value;
                NotifyOfPropertyChange(() => VoucherCode);
                NotifyOfPropertyChange(() => CanGenerate);
                NotifyOfPropertyChange(() => CanSubmit);
            }
        }

        /// <summary>
        /// The vouchers the server generated on the last Generate.
        /// </summary>
        public BindableCollection<voucherGiftVO> GeneratedVouchers
        {
            get { return m_GeneratedVouchers; }
        }

        /// <summary>
        /// Loads the master voucher chosen in the list; earlier results are cleared.
        /// </summary>
        public void Construct(voucherMasterVO p_MasterVoucher)
        {
            MasterVoucher = p_MasterVoucher ?? new voucherMasterVO();
            GeneratedVouchers.Clear();
        }

        public bool CanGenerate
        {
            get { return !string.IsNullOrWhiteSpace(m_MasterVoucher.voucherCode); }
        }

        public bool CanSubmit
        {
            get { return !string.IsNullOrWhiteSpace(m_MasterVoucher.voucherCode); }
        }

        /// <summary>
        /// Asks the server to generate the vouchers of the master voucher and lists them.
        /// </summary>
        public void Generate()
        {
            logWriter.Write("Begin generate voucher", "Promotion", 2);
            try
            {
                voucherGiftVO[] result = dataService.GenerateVoucher(m_MasterVoucher);
                GeneratedVouchers.Clear();
                if (result != null)
                {
                    GeneratedVouchers.AddRange(result);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End generate voucher", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Submits the master voucher; the voucher file the server returns is written where the
        /// user chooses. Nothing is written when the server returns no file or the user cancels.
        /// </summary>
        public void Submit()
        {
            logWriter.Write("Begin submit voucher", "Promotion", 2);
            try
            {
                dataFile result = dataService.SubmitVoucher(m_MasterVoucher);
                if (result != null && result.file != null)
                {
                    SaveFileDialog dlg = new SaveFileDialog();
                    string extension = string.IsNullOrEmpty(result.extension) ? "xlsx" : result.extension.TrimStart('.');
                    dlg.DefaultExt = "." + extension;
                    dlg.Filter = string.Format("(*.{0})|*.{0}", extension);
                    dlg.FileName = string.IsNullOrEmpty(result.fileName) ? m_MasterVoucher.voucherCode : result.fileName;
                    if (DialogHelper.ShowSaveFileDialog(dlg) == true)
                    {
                        File.WriteAllBytes(dlg.FileName, result.file);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End submit voucher", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
