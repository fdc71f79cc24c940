/*
 * Merges another customer, entered by code, into the customer the dialog was opened for, using the
 * customer service. The constructor captures that target and wires the merge command. Merge looks
 * up the source, asks for confirmation showing its details, calls the service, and on success
 * closes the dialog and announces itself on the event aggregator. Close only closes the dialog,
 * with the same logging and policy handling.
 */
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using System;
using System.Windows;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows.Input;

namespace MivoLix.Views.Customer
{
    internal class MergeCustomerDlgModel : MDITabViewBase<ISSMCustomerService>
    {
        private string desCustomer;
        public string DesCustomer
        {
            get { return desCustomer; }
            set { desCustomer = value; NotifyOfPropertyChange(() => DesCustomer); }
        }

        private string sourceCustomer;
        public string SourceCustomer
        {
            get { return sourceCustomer; }
            set { sourceCustomer = value; NotifyOfPropertyChange(() => SourceCustomer); }
        }

        private customerVO selectedCustomer;
        public customerVO SelectedCustomer
        {
            get { return selectedCustomer; }
            set { selectedCustomer = value; NotifyOfPropertyChange(() => SelectedCustomer); }
        }

        private ICommand mergeCustomerCmd;
        public ICommand MergeCustomerCmd
        {
            get { return mergeCustomerCmd; }
            set { mergeCustomerCmd = value; }
        }

        /// <summary>
        /// Taken from IoC in the constructor; Merge publishes this model on it after a successful
        /// merge.
        /// </summary>
        private IEventAggregator events;

        /// <summary>
        /// With a null customer, SelectedCustomer, DesCustomer and MergeCustomerCmd stay unset, so
        /// no merge command is offered. DesCustomer reads as code-Last First.
        /// </summary>
        public MergeCustomerDlgModel(customerVO selectedCustomer)
        {
            try
            {
                events = IoC.Get<IEventAggregator>();
                if (selectedCustomer != null)
                {
                    SelectedCustomer = selectedCustomer;
                    MergeCustomerCmd = new DelegateCommand(Merge);
                    DesCustomer = selectedCustomer.customerCode + "-" + selectedCustomer.lastName + " " + selectedCustomer.firstName;
                }
            }
            catch (Exception ex)
            {
                String l_message = String.Format("Exception when opening merge customer dialog ");
                logWriter.Write(l_message, "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// result starts true and is cleared on each path that does not finish the merge call:
        /// source not found, the user answering No, or any exception, including the
        /// NullReferenceException from a null SourceCustomer.
        /// </summary>
        public void Merge()
        {
            bool result = true;
            try
            {
                customerVO l_customer = dataService.getCustomerByCode(SourceCustomer.Trim());
                if (l_customer != null)
                {
                    // The message always includes tel2, which becomes empty text when null, and
                    // appends tel3 only when tel2 is not null.
                    String l_message = LanguageResource.SrcCustomerInf + l_customer.customerCode + "-" + l_customer.lastName + " " + l_customer.firstName + "-" + l_customer.tel2;
                    if (l_customer.tel2 != null)
                    {
                        l_message = l_message + "-" + l_customer.tel3;
                    }
                    if (DialogHelper.ShowMessage(l_message + "\n" + LanguageResource.ConfirmMergeCustomer, LanguageResource.Warning, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The dialog's own customer code goes first and the looked-up source code
                        // second.
                        dataService.mergeCustomer(SelectedCustomer.customerCode, l_customer.customerCode);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else { DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound); result = false; };
            }
            catch (Exception ex)
            {
                result = false;
                String l_message = String.Format("Exception when  merge customer ");
                logWriter.Write(l_message, "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            // Success runs message, close, then publish; publishing this instance reaches any
            // subscriber handling MergeCustomerDlgModel messages after the dialog has already
            // closed.
            if (result == true)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.Success);
                TryClose();
                events.Publish(this);
            }
        }

        /// <summary>
        /// Wraps TryClose so a failure while closing is logged and passed to the UI Policy like the
        /// other errors here.
        /// </summary>
        public void Close()
        {
            try
            {
                TryClose();
            }
            catch (Exception ex)
            {
                String l_message = String.Format("Exception when  close merge customer ");
                logWriter.Write(l_message, "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
