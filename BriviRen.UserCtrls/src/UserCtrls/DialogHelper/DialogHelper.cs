/*
 * Gathers message boxes, file pickers and modal dialogs behind static calls that run on the UI
 * thread, through Caliburn.Micro's Execute.OnUIThread or the application dispatcher. Each call
 * picks an owner window, shows the dialog modally, puts focus back on the owner and hands the
 * outcome to the caller. Message boxes, the shell-hosted choosing dialogs and the multi-voucher
 * import take the last active open window as owner and fall back to the main window. File pickers
 * and the other typed windows always use the main window. When no owner exists, nothing is shown
 * and the method returns its starting value.
 */
using System;
using Xceed.Wpf.Toolkit;
using System.Windows.Controls;
using Caliburn.Micro;
using Microsoft.Win32;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.UserCtrls.Import;
using BriviRen.UserCtrls.ChoosingBox;
using System.Windows;
using BriviRen.Language;
using BriviRen.Framework;
using BriviRen.UserCtrls.Navigation;

namespace BriviRen.UserCtrls.DialogHelper
{
    public static class DialogHelper
    {
        /// <summary>
        /// Warning box with only an OK button. It returns None when no window is available to own
        /// it.
        /// </summary>
        public  static MessageBoxResult ShowWarningMessage(string message)
        {
            return ShowWarningMessage(message, MessageBoxButton.OK);
        }

        public static MessageBoxResult ShowWarningMessage(string message, MessageBoxButton messageBoxButton)
        {
            return ShowMessage(message, LanguageManager.GetResource(LanguageKeys.WARING), messageBoxButton, MessageBoxImage.Warning);
        }

        public static MessageBoxResult ShowErrorMessage(string message)
        {
            return ShowMessage(message, LanguageManager.GetResource(LanguageKeys.ERROR), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult ShowQuestionMessage(string message)
        {
            return ShowQuestionMessage(message, MessageBoxButton.YesNoCancel);
        }
        public static MessageBoxResult ShowQuestionMessage(string message, MessageBoxButton messageBoxButton)
        {
            return ShowMessage(message, LanguageManager.GetResource(LanguageKeys.QUESTION), messageBoxButton, MessageBoxImage.Question);
        }

        /// <summary>
        /// Same as the question box except for the caption key, and it shows the Warning icon
        /// instead of the Question icon.
        /// </summary>
        public static MessageBoxResult ShowConfirmMessage(string message)
        {
            return ShowConfirmMessage(message, MessageBoxButton.YesNoCancel);
        }
        public static MessageBoxResult ShowConfirmMessage(string message, MessageBoxButton messageBoxButton)
        {
            return ShowMessage(message, LanguageManager.GetResource(LanguageKeys.CONFIRM), messageBoxButton, MessageBoxImage.Warning);
        }

        public static MessageBoxResult ShowInformationMessage(string message)
        {
            return ShowMessage(message, LanguageManager.GetResource(LanguageKeys.INFORMATION), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult ShowMessage(string message)
        {
            return ShowInformationMessage(message);
        }
        /// <summary>
        /// The one-argument form is an information box with OK only. Adding a caption switches to
        /// Yes, No and Cancel buttons with the Information icon.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, string caption)
        {
            return ShowMessage(message, caption, MessageBoxButton.YesNoCancel);
        }
        public static MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton)
        {
            return ShowMessage(message, caption, messageBoxButton, MessageBoxImage.Information);
        }
        public static MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxIcon)
        {
            return ShowMessage(message, caption, messageBoxButton, messageBoxIcon, MessageBoxResult.OK);
        }
        /// <summary>
        /// Every other message overload ends here. Callers that don't pass defaultResult get OK as
        /// the default answer, even when the buttons are Yes, No and Cancel.
        /// </summary>
        public static MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxIcon, MessageBoxResult defaultResult)
        {
            // Stays None when no owner window is found, because the lambda then skips the Show
            // call.
            MessageBoxResult result = MessageBoxResult.None;
            // result is read only after this call returns. It therefore relies on OnUIThread
            // finishing the action before returning; if the action were only queued, None would
            // come back.
            Execute.OnUIThread(() =>
                {
                    Window parentWindow = Application.Current.MainWindow;
                    Window currentActiveWindow = null;
                    // The loop doesn't stop at the first match, so if several windows report
                    // IsActive, the last one in Application.Current.Windows wins. With none
                    // active, the main window stays the owner.
                    foreach (Window openWindow in Application.Current.Windows)
                    {
                        if (openWindow.IsActive)
                        {
                            currentActiveWindow = openWindow;
                        }
                    }
                    
                    if (currentActiveWindow != null)
                    {
                        parentWindow = currentActiveWindow;
                    }
                    
                    if (parentWindow != null)
                    {
                        // With the active window as owner, the box is tied to the window the user
                        // is working in, not only to the main window.
                        result = Xceed.Wpf.Toolkit.MessageBox.Show(parentWindow, message, caption, messageBoxButton, messageBoxIcon, defaultResult);
                            parentWindow.Focus();
                    }
                });
            return result;
        }

        public static bool? ShowSaveFileDialog(SaveFileDialog saveFileDialog)
        {
            // The working directory is kept, because the program reads its files by relative path.
            saveFileDialog.RestoreDirectory = true;
            // Stays null when there is no main window. That differs from false, which a dialog
            // returns when the user cancels.
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window parentWindow = Application.Current.MainWindow;

                if (parentWindow != null)
                {
                    result = saveFileDialog.ShowDialog(parentWindow);
                    parentWindow.Focus();
                }
            });
            return result;
        }

        /// <summary>
        /// Works like ShowSaveFileDialog, including RestoreDirectory and the null result when there
        /// is no main window, but for an open dialog.
        /// </summary>
        public static bool? ShowOpenFileDialog(OpenFileDialog openFileDialog)
        {
            openFileDialog.RestoreDirectory = true;
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window parentWindow = Application.Current.MainWindow;
                if (parentWindow != null)
                {
                    result = openFileDialog.ShowDialog(parentWindow);
                    parentWindow.Focus();
                }
            });
            return result;
        }

        /// <summary>
        /// Builds an .xlsx save dialog prefilled with fileName. It returns the chosen path, or an
        /// empty string when the user cancels or there is no main window.
        /// </summary>
        public static string ShowSaveExcelFileDialog(string fileName)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".xlsx";
            saveFileDialog.Filter = @"Excel Workbook (*.xlsx)|*.xlsx";
            saveFileDialog.FileName = fileName;
            saveFileDialog.RestoreDirectory = true;
            // Starts as false rather than null, so a missing main window gives the same empty
            // result as a cancel.
            bool? showSaveFileDialog = false;

            // Dispatcher.Invoke blocks until the dialog closes, so showSaveFileDialog is already
            // set when it is checked below.
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                Window parentWindow = Application.Current.MainWindow;
                if (parentWindow != null)
                {
                    showSaveFileDialog = saveFileDialog.ShowDialog(parentWindow);
                    parentWindow.Focus();
                }
            }));
            string destFilename = string.Empty;
            // Only an explicit true counts. Both false and null give the empty string.
            if (showSaveFileDialog == true)
            {
                destFilename = saveFileDialog.FileName;
            }
            return destFilename;
        }

        /// <summary>
        /// The open-file twin of ShowSaveExcelFileDialog: same filter and prefill, and an empty
        /// string on cancel or when there is no main window.
        /// </summary>
        public static string ShowOpenExcelFileDialog(string fileName)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xlsx";
            openFileDialog.Filter = @"Excel Workbook (*.xlsx)|*.xlsx";
            openFileDialog.FileName = fileName;
            openFileDialog.RestoreDirectory = true;
            bool? showOpenFileDialog = false;

            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                Window parentWindow = Application.Current.MainWindow;
                if (parentWindow != null)
                {
                    showOpenFileDialog = openFileDialog.ShowDialog(parentWindow);
                    parentWindow.Focus();
                }
            }));
            string destFilename = string.Empty;
            if (showOpenFileDialog == true)
            {
                destFilename = openFileDialog.FileName;
            }
            return destFilename;
        }    

        /// <summary>
        /// Hosts the view inside a ShellWindows owned by the active window. The return value is
        /// shellWindow.windowResult, not the ShowDialog result. It is false when no window is available,
        /// never null.
        /// </summary>
        public static bool? ShowChoosingDialog(Choosing choosingView)
		{
			bool result = false;
            Execute.OnUIThread(() =>
                {
                    Window parentWindow = Application.Current.MainWindow;
                    Window currentActiveWindow = null;
                    foreach (Window openWindow in Application.Current.Windows)
                    {
                        if (openWindow.IsActive)
                        {
                            currentActiveWindow = openWindow;
                        }
                    }
                    
                    if (currentActiveWindow != null)
                    {
                        parentWindow = currentActiveWindow;
                    }
                    if (parentWindow != null)
                    {
                        ShellWindows shellWindow = new ShellWindows();
                        shellWindow.SetContent(choosingView);
                        shellWindow.Owner = parentWindow;
                        // ShowDialog blocks until the shell window closes, so windowResult is read
                        // only after the user has finished with the hosted view.
                        shellWindow.ShowDialog();
                        parentWindow.Focus();
                        result = shellWindow.windowResult;
                    }
                });
			return result;

		}

        /// <summary>
        /// Same as the Choosing overload, but it hosts a SelectableMultiGroupItem. It returns the
        /// shell's windowResult, or false when no owner window exists.
        /// </summary>
        public static bool? ShowChoosingDialog(SelectableMultiGroupItem choosingView)
        {
            bool result = false;
            Execute.OnUIThread(() =>
            {
                Window parentWindow = Application.Current.MainWindow;
                Window currentActiveWindow = null;
                foreach (Window openWindow in Application.Current.Windows)
                {
                    if (openWindow.IsActive)
                    {
                        currentActiveWindow = openWindow;
                    }
                }
                if (currentActiveWindow != null)
                {
                    parentWindow = currentActiveWindow;
                }
                if (parentWindow != null)
                {
                    ShellWindows shellWindow = new ShellWindows();
                    shellWindow.SetContent(choosingView);
                    shellWindow.Owner = parentWindow;
                    shellWindow.ShowDialog();
                    parentWindow.Focus();
                    result = shellWindow.windowResult;
                }
            });
            return result;

        }

        /// <summary>
        /// Hosts the control in a ShellMultiButtonWindow instead of ShellWindows. The owner choice
        /// and the false result when no window exists match the other choosing overloads.
        /// </summary>
        public static bool? ShowChoosingDialog(UserControl userCtl)
        {
            bool result = false;
            Execute.OnUIThread(() =>
            {
				Window parentWindow = Application.Current.MainWindow;
                Window currentActiveWindow = null;
                foreach (Window openWindow in Application.Current.Windows)
                {
                    if (openWindow.IsActive)
                    {
                        currentActiveWindow = openWindow;
                    }
                }
                if (currentActiveWindow != null)
                {
                    parentWindow = currentActiveWindow;
                }
                if (parentWindow != null)
                {
                    ShellMultiButtonWindow shellWindow = new ShellMultiButtonWindow();
                    shellWindow.SetContent(userCtl);
                    shellWindow.Owner = parentWindow;
                    shellWindow.ShowDialog();
                    parentWindow.Focus();
                    result = shellWindow.windowResult;
                }
            });
            return result;
        }

        /// <summary>
        /// Unlike the other ShowChoosingDialog overloads, shows the given window itself, owned by
        /// the main window rather than the active one. It returns that window's ShowDialog result,
        /// or null when there is no main window.
        /// </summary>
        public static bool? ShowChoosingDialog(Window view)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window parentWindow = Application.Current.MainWindow;
                if (parentWindow != null)
                {
                    view.Owner = parentWindow;
                    result = view.ShowDialog();
                    parentWindow.Focus();
                }
            });
            return result;
        }

        /// <summary>
        /// Returns the window's ShowDialog result, or null when there is no main window.
        /// </summary>
        public static bool? ShowImportVoucherCodeDialog(Import.ImportVoucherCode voucher)
		{
			bool? result = null;
            Execute.OnUIThread(() =>
			{
				Window currentWin = Application.Current.MainWindow;
                if (currentWin != null)
				{
                    voucher.Owner = currentWin;
					result = voucher.ShowDialog();
					currentWin.Focus();
				}
            });
			return result;
		}


        /// <summary>
        /// Returns the voucher window's own result field, read after it closes. The value from
        /// ShowDialog is not used.
        /// </summary>
        public static bool? ShowImportSpecialVoucherDialog(Import.ImportSpecialVoucher voucher)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window currentWin = Application.Current.MainWindow;
                if (currentWin != null)
                {
                    voucher.Owner = currentWin;
                    voucher.ShowDialog();
                    result = voucher.result;
                    currentWin.Focus();
                }
            });
            return result;
        }

        /// <summary>
        /// Each ShowImportDialog overload takes a different dialog type. This one and the
        /// ChoosingThingsMulti one return ShowDialog's result, or null when there is no main
        /// window.
        /// </summary>
        public static bool? ShowImportDialog(ItemLookupView itemLookup)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
                {
                    Window currentWin = Application.Current.MainWindow;

                    if (currentWin != null)
                    {
                        itemLookup.Owner = currentWin;
                        result = itemLookup.ShowDialog();
                        currentWin.Focus();
                    }
                });
            return result;
        }

        public static bool? ShowImportDialog(ChoosingThingsMulti itemLookup)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
                {
                    Window currentWin = Application.Current.MainWindow;

                    if (currentWin != null)
                    {
                        itemLookup.Owner = currentWin;
                        result = itemLookup.ShowDialog();
                        currentWin.Focus();
                    }
                });
            return result;
        }

        public static bool? ShowImportDialog(ImportCost costDialog)
		{
			bool? result = null;
            Execute.OnUIThread(() =>
                {
                    Window currentWin = Application.Current.MainWindow;

                    if (currentWin != null)
                    {
                        costDialog.Owner = currentWin;
                        costDialog.ShowDialog();
                        currentWin.Focus();
                    }
                });
			return result;
		}

        /// <summary>
        /// Returns a plain bool: the shell's windowResult, or false when no window can own the
        /// dialog. As with message boxes, the owner is the last active window.
        /// </summary>
        public static bool ShowImportMultiVoucher(MultiImportVoucher multiImportVoucher)
        {
            bool result = false;
            Execute.OnUIThread(() =>
                {
                    Window parentWindow = Application.Current.MainWindow;
                    Window currentActiveWindow = null;
                    foreach (Window openWindow in Application.Current.Windows)
                    {
                        if (openWindow.IsActive)
                        {
                            currentActiveWindow = openWindow;
                        }
                    }
                    
                    if (currentActiveWindow != null)
                    {
                        parentWindow = currentActiveWindow;
                    }
                    
                    if (parentWindow != null)
                    {
                        ShellWindows shellWindow = new ShellWindows();
                        shellWindow.SetContent(multiImportVoucher);
                        shellWindow.Owner = parentWindow;
                        shellWindow.ShowDialog();
                        parentWindow.Focus();
                        result = shellWindow.windowResult;
                    }
                });
            return result;
        }

        public static bool? ShowItemNavigation(ItemNavigation window)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window currentWin = Application.Current.MainWindow;
                if (currentWin != null)
                {
                    window.Owner = currentWin;
                    window.ShowDialog();
                    currentWin.Focus();
                }
            });
            return result;
        }

        public static bool? ShowParamNavigation(ChoosingItem window)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
                {
                    Window currentWin = Application.Current.MainWindow;
                    if (currentWin != null)
                    {
                        window.Owner = currentWin;
                        window.ShowDialog();
                        currentWin.Focus();
                    }
                });
            return result;
        }

        /// <summary>
        /// Maps a voucher error code to a message key and shows it in an error box, with
        /// voucherCode passed as argument {0} of the message. Codes 2, 3, 5, 6 and 7 have their own
        /// messages; any other code, including 0, 1 and 4, gets MSG_POS_020. For example, errorCode
        /// 3 formats MSG_VOU_005 with the voucher code.
        /// </summary>
        public static MessageBoxResult ShowErrorVoucher(string voucherCode, int errorCode)
        {
            string msgStr = string.Empty;

            switch (errorCode)
            {
                case 5:
                    msgStr = LanguageManager.GetResource("MSG_VOU_006");
                    break;
                case 2:
                    msgStr = LanguageManager.GetResource("MSG_VOU_004");
                    break;
                case 3:
                    msgStr = LanguageManager.GetResource("MSG_VOU_005");
                    break;
                case 6:
                    msgStr = LanguageManager.GetResource(LanguageKeys.MSG_VOU_012);
                    break;
                case 7:
                    msgStr = LanguageManager.GetResource(LanguageKeys.MSG_VOU_013);
                    break;
                default:
                    msgStr = LanguageManager.GetResource("MSG_POS_020");
                    break;
            }

            // string.Format throws FormatException if the resource text refers to an argument
            // other than {0}, because only one argument is supplied.
            return ShowErrorMessage(string.Format(msgStr, voucherCode));
        }

        /// <summary>
        /// General helper for any window: sets the main window as owner and returns ShowDialog's
        /// result, or null when there is no main window.
        /// </summary>
        public static bool? ShowDialog(Window window)
        {
            bool? result = null;
            Execute.OnUIThread(() =>
            {
                Window currentWin = Application.Current.MainWindow;
                if (currentWin != null)
                {
                    window.Owner = currentWin;
                    result = window.ShowDialog();
                    currentWin.Focus();
                }
            });
            return result;
        }
    }
}
