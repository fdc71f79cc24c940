/*
 * Code-behind for a WPF user control that adds autocomplete suggestions to three text boxes
 * (customer ID, name and phone) and lets the view model switch each one on or off. The constructor
 * builds the three suggestion providers, and the Loaded handler builds one manager per text box
 * and gives it its provider. When the DataContext becomes an AddComplaintViewModel, the view
 * subscribes to its SetAutoCompleteStatus event. The handler for that event swaps a manager's
 * provider between the stored one and null. On unload the subscription is removed only if the
 * model reports IsClosed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using dragonz.actb.core;
using dragonz.actb.provider;
using BriviRen.Cache;
using BriviRen.Language;
using BriviRen.UserCtrls.AutoComplete;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for AddComplaintView.xaml
    /// </summary>
    public partial class AddComplaintView : System.Windows.Controls.UserControl
    {
        private AddComplaintViewModel m_Model;

        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        #region variable declaration
        public AutoCompleteManager _acmCustomerCodeSuggestion;
        public AutoCompleteManager _acmCustomerNameSuggestion;
        public AutoCompleteManager _acmCustomerPhoneSuggestion;
        public IAutoCompleteDataProvider CustomerCodeSuggestion;
        public IAutoCompleteDataProvider CustomerNameSuggestion;
        public IAutoCompleteDataProvider CustomerPhoneSuggestion;
        #endregion
        public AddComplaintView()
        {
            InitializeComponent();
            // The providers are kept in fields so the status handler can put them back after a
            // manager's provider has been set to null.
            CustomerCodeSuggestion = new BriviRen.UserCtrls.AutoComplete.SuggestionProvider(AutoCompleteType.CustomerID);
            CustomerNameSuggestion = new BriviRen.UserCtrls.AutoComplete.SuggestionProvider(AutoCompleteType.CustomerName);
            CustomerPhoneSuggestion = new BriviRen.UserCtrls.AutoComplete.SuggestionProvider(AutoCompleteType.CustomerPhone);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Loaded can fire again when the control is re-added to the visual tree, and these
            // null checks stop a second manager being attached to the same text box.
            if (_acmCustomerCodeSuggestion == null)
            {
                // The text box is looked up by its XAML name, and the "as" cast gives null if that
                // name is missing or is not a TextBox.
                _acmCustomerCodeSuggestion = new AutoCompleteManager(this.FindName("m_txtCustomerID") as TextBox);
                _acmCustomerCodeSuggestion.DataProvider = CustomerCodeSuggestion;
                
            }
            if (_acmCustomerNameSuggestion == null)
            {
                _acmCustomerNameSuggestion = new AutoCompleteManager(this.FindName("m_txtCustomerName") as TextBox);
                _acmCustomerNameSuggestion.DataProvider = CustomerNameSuggestion;
                
            }
            if (_acmCustomerPhoneSuggestion == null)
            {
                _acmCustomerPhoneSuggestion = new AutoCompleteManager(this.FindName("m_txtCustomerPhone") as TextBox);
                _acmCustomerPhoneSuggestion.DataProvider = CustomerPhoneSuggestion;

            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any DataContext that is not an AddComplaintViewModel leaves m_Model null, and
            // nothing is subscribed.
            m_Model = this.DataContext as AddComplaintViewModel;

            if (m_Model != null)
            {
                m_Model.SetAutoCompleteStatus += model_SetAutoCompleteStatus;
            }
        }
       
        /// <summary>
        /// This event gets triggered by the view model when it attempt to set the autocomplete status change
        /// </summary>
        /// <param name="p_SuggestionData"></param>
        /// <param name="p_bolStatus"></param>
        private void model_SetAutoCompleteStatus(AutoCompleteType p_SuggestionData, bool p_bolStatus)
        {
            // For example, (CustomerName, false) sets the name manager's provider to null so
            // typing shows no suggestions, and (CustomerName, true) restores
            // CustomerNameSuggestion.
            switch (p_SuggestionData)
            {
                case AutoCompleteType.CustomerID:
                    // Only the CustomerID case is wrapped in try/catch, so an exception from the
                    // other two cases propagates to the code that raised the event.
                    try
                    {
                        _acmCustomerCodeSuggestion.DataProvider = p_bolStatus ? CustomerCodeSuggestion : null;
                    }
                    catch (Exception ex)
                    {

                        // The entry is written to the "General" category and holds the message,
                        // the stack trace and, if there is one, the inner exception's stack trace.
                        Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : string.Empty) + "\n", "General");
                    }
                  
                    break;
                case AutoCompleteType.CustomerName:
                    
                    _acmCustomerNameSuggestion.DataProvider = p_bolStatus ? CustomerNameSuggestion : null;
                    break;
                case AutoCompleteType.CustomerPhone:
                    
                    _acmCustomerPhoneSuggestion.DataProvider = p_bolStatus ? CustomerPhoneSuggestion : null;
                    break;
            }
        }

        private void UserControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            // A view unloaded while its model is still open stays subscribed and keeps receiving
            // status changes. GC.Collect then forces a full collection after the handler is
            // detached.
            if((m_Model != null) && (m_Model.IsClosed))
            {
                m_Model.SetAutoCompleteStatus -= model_SetAutoCompleteStatus;
                GC.Collect();
            }
        }
    }
}
