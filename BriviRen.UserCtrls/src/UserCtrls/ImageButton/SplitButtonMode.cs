/*
 * Enumerates three display modes for the button: split, dropdown, or plain image button.
 */
using System.Windows.Controls;
using Microsoft.Win32;

namespace BriviRen.UserCtrls.ImageButton
{
    public enum SplitButtonMode { Split, Dropdown, ImageButton }
}
