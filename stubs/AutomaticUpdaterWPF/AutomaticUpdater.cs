// Stand-in for wyDay's AutomaticUpdater WPF control, which runs wyUpdate beside the program to
// check for, download and install new versions. Here no update server or wyUpdate exists: a check
// finds nothing, so the control raises none of its events, and installing does nothing.
using System;
using System.Windows;
using System.Windows.Controls;

namespace AutomaticUpdaterWPF
{
    public delegate void BeforeHandler(object sender, BeforeArgs e);

    public delegate void SuccessHandler(object sender, SuccessArgs e);

    /// <summary>
    /// Passed before a step starts; setting Cancel stops the step.
    /// </summary>
    public class BeforeArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Passed when an update has been installed; Version is the version now installed.
    /// </summary>
    public class SuccessArgs : EventArgs
    {
        public string Version { get; set; }
    }

    public class AutomaticUpdater : Control
    {
        public AutomaticUpdater()
        {
            Visibility = Visibility.Collapsed;
        }

        /// <summary>Raised before an update starts downloading.</summary>
        public event BeforeHandler BeforeDownloading;

        /// <summary>Raised when an update has been downloaded and extracted.</summary>
        public event EventHandler ReadyToBeInstalled;

        /// <summary>Raised on the start after an update was installed.</summary>
        public event SuccessHandler UpdateSuccessful;

        /// <summary>Raised when closing the program to install an update was cancelled.</summary>
        public event EventHandler ClosingAborted;

        /// <summary>
        /// Starts a check for updates; returns false when no check could be started, as here.
        /// </summary>
        public bool ForceCheckForUpdate(bool recheck)
        {
            return false;
        }

        /// <summary>
        /// Closes the program and installs the downloaded update; nothing is downloaded here.
        /// </summary>
        public void InstallNow()
        {
        }
    }
}
