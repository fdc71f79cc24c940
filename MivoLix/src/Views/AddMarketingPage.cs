/*
 * An abstract Caliburn.Micro screen for pages hosted by CRM.AddMarketingCampaignViewModel. Each
 * subclass reports which of its test, send, back, next and close buttons are enabled and visible,
 * and handles each button's action. MainView gives a page typed access to that host through
 * Parent.
 */
using System.Windows;
using Caliburn.Micro;

namespace MivoLix.Views
{
    public abstract class AddMarketingPage : Screen
    {
        protected AddMarketingPage()
        {

        }

        public abstract bool CanTest { get; }

        public abstract bool CanSendNow { get; }

        public abstract bool CanGoBack { get; }

        public abstract bool CanGoNext { get; }

        public abstract bool CanClosed { get; }

        public abstract Visibility TestBtnVisibility { get; }

        public abstract Visibility SendBtnVisibility { get; }

        public abstract Visibility BackBtnVisibility { get; }

        public abstract Visibility NextBtnVisibility { get; }

        public abstract Visibility CloseBtnVisibility { get; }

        public abstract void OnTest();

        public abstract void OnSend();

        public abstract void OnGoBack();

        public abstract void OnGoNext();

        public abstract void OnClose();

        public CRM.AddMarketingCampaignViewModel MainView
        {
            get
            {
                // The as cast returns null when the page has no parent or its parent is another
                // type, so callers must check for null before use.
                return Parent as CRM.AddMarketingCampaignViewModel;
            }
        }
    }
}
