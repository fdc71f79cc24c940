/*
 * Runs a change-password dialog. Its three bound password fields are checked through
 * IDataErrorInfo, but the indexer only returns errors while _getError is set, so checking happens
 * only when ChangePassword forces it through Revalidate. If no field reported an error, the new
 * password goes to the user service. After that succeeds, Save also writes the password to the
 * local staff table on counter terminals, shows a confirmation, closes the dialog and logs out
 * through the main window model. The flags success, _getError and _hasError carry state between
 * ChangePassword, the indexer and Save.
 */
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Linq;
using System.Windows;
using BriviRen.Services.UserServices;
using System.ServiceModel;
using BriviRen.DBEntity;
using System.Data.Entity;

namespace MivoLix.Views
{
    public class ChangePassword_DlgModel : MDITabViewBase<IUserService>, IDataErrorInfo
    {
        #region Fields
        private string _oldPassword;
        private string _newPassword;
        private string _confirmNewPassword;

        /// <summary>
        /// Set true only after updatePassword returns, and false in the catch blocks; Save reads it
        /// straight after calling ChangePassword.
        /// </summary>
        private bool success = false;
        /// <summary>
        /// Gates the indexer, so no error text is produced while the user types, only during the
        /// Revalidate call in ChangePassword.
        /// </summary>
        private bool _getError = false;
        /// <summary>
        /// Latched true by the indexer whenever it returns a message; ChangePassword clears it
        /// after reading it.
        /// </summary>
        private bool _hasError = false;
        #endregion Fields


        #region Properties
        public string OldPassword
        {
            get
            {
                return _oldPassword;
            }

            set
            {
                _oldPassword = value;

                // Raising the change lets bindings re-read this property and its IDataErrorInfo
                // entry.
                NotifyOfPropertyChange(() => OldPassword);
            }
        }

        public string NewPassword
        {
            get
            {
                return _newPassword;
            }

            set
            {
                _newPassword = value;

                NotifyOfPropertyChange(() => NewPassword);
            }
        }

        public string ConfirmNewPassword
        {
            get
            {
                return _confirmNewPassword;
            }

            set
            {
                _confirmNewPassword = value;

                NotifyOfPropertyChange(() => ConfirmNewPassword);
            }
        }
        #endregion Properties


        #region Constructor

        public ChangePassword_DlgModel()
        {
            // Null when the main window's data context is not a MainWindowModel.
            MainView = Application.Current.MainWindow.DataContext as MainWindowModel;
        }

        #endregion Constructor


        #region Private Method

        /// <summary>
        /// Assigning each property to itself changes no value but raises PropertyChanged, so
        /// bindings that validate through IDataErrorInfo query the indexer again for all three
        /// fields.
        /// </summary>
        private void Revalidate()
        {
            this.OldPassword = this.OldPassword;
            this.NewPassword = this.NewPassword;
            this.ConfirmNewPassword = this.ConfirmNewPassword;
        }

        private void ChangePassword()
        {
            logWriter.Write("Begin save password for User", "General", 2);

            try
            {
                // The flag must be on while Revalidate runs, because the indexer skips every check
                // otherwise; _hasError is read next, so it reflects what was reported in that
                // window.
                _getError = true;
                Revalidate();
                _getError = false;
                
                if (!_hasError)
                {
                    // ConfirmNewPassword is sent as the new password; with no errors it equals
                    // NewPassword.
                    dataService.updatePassword(ConfirmNewPassword, OldPassword, securityService.CurrentUser.UserName);
                    success = true;
                }

                // Reset on every path that gets here, so the next attempt starts without an old
                // error.
                _hasError = false;
            }
            catch (EndpointNotFoundException)
            {
                string message = LanguageResource.ServerDisconnect;
                string caption = LanguageResource.Warning;

                // An unreachable server gets a warning rather than an error dialog, and success
                // stays false, so Save does nothing more.
                DialogHelper.ShowWarningMessage(message);
                success = false;
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.PasswordChangeFail);
                logWriter.Write("End save password for User", "General", 2);
                // A true result from the "UI Policy" rethrows the exception out of Save; otherwise
                // success is cleared.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
                success = false;
            }
        }
        #endregion Private Method


        #region Commands
        public void Save()
        {
            ChangePassword();

            if (success)
            {
                // Only counter terminals keep a local copy of the staff password that must be
                // updated too.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    updatePasswordLocal();
                }

                CurrentTaskStatus = LanguageResource.PasswordChangeSuccessfully;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                success = true;
                // Closes the dialog, then calls LogOutImmediately through dynamic, which is
                // resolved on MainView at run time.
                TryClose();

                (MainView as dynamic).LogOutImmediately();
            }
        }

        /// <summary>
        /// Updates the current user's staff row in the local entity context. Any exception,
        /// including First finding no row, is only logged at level 3. The finally block closes the
        /// shared SQL connections whether or not the save worked.
        /// </summary>
        private void updatePasswordLocal()
        {
            try
            {
                using (RmsEntities context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    staff_tbl staff = context.staff_tbl.Where(u => u.user_name == securityService.CurrentUser.UserName).First();
                    if (staff != null)
                    {
                        staff.password = ConfirmNewPassword;

                        context.SaveChanges();
                    }
                }
                
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("ChangePasswordModel Save new password with exception {0}", ex.ToString()), "General", 3);
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        public void Close()
        {
            TryClose();
        }
        #endregion Commands


        #region IDataErrorInfo members 
        /// <summary>
        /// Always null, because only per-property messages are used.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// Returns null for every column unless _getError is set. For example, an empty OldPassword
        /// gives MustInputOldPassword, and NewPassword "abc" with ConfirmNewPassword "abd" gives
        /// ConfrimPasswordIsWrong; any non-null result also sets _hasError.
        /// </summary>
        public string this[string columnName]
        {
            get
            {

                string result = null;


                if (_getError)
                {
                    switch (columnName)
                    {
                        case "OldPassword":
                            // The old password is compared with the current user's Comment here,
                            // before the service is called.
                            if (string.IsNullOrEmpty(OldPassword))
                                result = LanguageResource.MustInputOldPassword;
                            else if (!OldPassword.Equals(securityService.CurrentUser.Comment))
                                result = LanguageResource.WrongPassword;
                            break;

                        case "NewPassword":
                            if (string.IsNullOrEmpty(NewPassword))
                                result = LanguageResource.MustInputNewPassword;
                            break;

                        case "ConfirmNewPassword":
                            if (string.IsNullOrEmpty(ConfirmNewPassword))
                                result = LanguageResource.MustInputConfrimPassword;
                            else if (!ConfirmNewPassword.Equals(NewPassword))
                                result = LanguageResource.ConfrimPasswordIsWrong;
                            break;
                        default:
                            break;
                    }
                }

                if (result != null)
                {
                    _hasError = true;
                }

                return result;
            }
        }
        #endregion
    }
}
