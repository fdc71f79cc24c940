/*
 * Base view models for closable MDI tabs on Caliburn.Micro's Screen: a plain one and a generic one
 * on ViewModelBase<TService>. Each treats its Parent as a dynamic main view and calls ActivateItem
 * on it at run time; the generic one also calls SetCurrentTaskStatus, so the parent must expose
 * those members. The closable flag drives both CanClose and CloseVisibility, and changes in
 * activation raise CloseVisibility so that a bound close button shows only on the active tab. The
 * generic base also keeps a task status that it pushes to the parent when set, pushes again when
 * its view loads and clears on deactivation.
 */
using System;
using BriviRen.Framework;
using System.Runtime.CompilerServices;
using System.Windows;
using Caliburn.Micro;

namespace BriviRen.ServicesInterface.MDITab
{
  public class MDITabViewBase : Screen, IMDITabViewBase
  {
    private string _screenName;
    public string ScreenName
    {
      get { return _screenName; }
      set { _screenName = value; }
    }

    private string languageKey;
    public string LanguageKey
    {
      get { return languageKey; }
      set { languageKey = value; }
    }

    /// <summary>
    /// Starts true and is changed through the write-only Closable property. When false, CanClose
    /// refuses to close and the close button stays collapsed.
    /// </summary>
    protected bool m_bClosable = true;

    protected dynamic MainView
    {
      get { return Parent; }
    }

    public bool IsCloseable
    {
      get { return m_bClosable; }
    }

    /// <summary>
    /// Visible only when the tab is both closable and active, so inactive tabs hide their close
    /// button.
    /// </summary>
    public Visibility CloseVisibility
    {
      get
      {
        if (!m_bClosable)
          return Visibility.Collapsed;
        if (!IsActive)
          return Visibility.Collapsed;
        return Visibility.Visible;
      }
    }

    public string IconLogo
    {
      get { return "../../images/buttonImages/display.png"; }
    }

    public bool Closable
    {
      set { m_bClosable = value; }
    }

    public bool IsPharmacy
    {
      get
      {
        // The literal is on the left, so a null Channel gives false rather than an exception.
        if ("P".Equals(BriviRen.Framework.Config.GetInstance.Terminal.Channel))
          return true;
        else
          return false;
      }
      // The assigned value is ignored; setting either IsPharmacy or IsRetail only makes bindings
      // re-read both channel flags.
      set
      {
        NotifyOfPropertyChange(() => IsRetail);
        NotifyOfPropertyChange(() => IsPharmacy);
      }
    }

    public bool IsRetail
    {
      get
      {
        if ("R".Equals(BriviRen.Framework.Config.GetInstance.Terminal.Channel))
          return true;
        else
          return false;
      }
      set
      {
        NotifyOfPropertyChange(() => IsRetail);
        NotifyOfPropertyChange(() => IsPharmacy);
      }
    }

    public override void CanClose(Action<bool> callback)
    {
      callback(m_bClosable);
    }

    protected override void OnActivate()
    {
      // CloseVisibility depends on IsActive, so activation changes are announced; non-closable
      // tabs skip this because their button is always collapsed.
      if (m_bClosable)
        NotifyOfPropertyChange("CloseVisibility");
      base.OnActivate();
    }

    protected override void OnDeactivate(bool close)
    {
      if (m_bClosable)
        NotifyOfPropertyChange("CloseVisibility");
      base.OnDeactivate(close);
    }

    /// <summary>
    /// Needs a parent with an ActivateItem method, resolved at run time through the dynamic
    /// MainView.
    /// </summary>
    public void DoActivate()
    {
      MainView.ActivateItem(this);
    }
  }

  public abstract class MDITabViewBase<TService> : ViewModelBase<TService>, IMDITabViewBase
    where TService : class
  {
    private string _IconLogo = "../../images/buttonImages/display.png";
    protected dynamic MainView
    {
      get { return Parent; }
      set { Parent = value; }
    }
    private string _screenName;
    public string ScreenName
    {
      get { return _screenName; }
      set { _screenName = value; }
    }


    /// <summary>
    /// Set to the closable flag whenever CanClose is asked and to the close argument of each
    /// deactivation, so it reports whichever of the two happened last.
    /// </summary>
    protected bool m_Closed;
    public bool IsClosed
    {
      get { return m_Closed; }
    }

    protected bool m_bClosable = true;

    public bool IsCloseable
    {
      get { return m_bClosable; }
    }

    private bool _notProcessing = true;

    public bool NotProcessing
    {
      get { return _notProcessing; }
      set { _notProcessing = value; NotifyOfPropertyChange(() => NotProcessing); }
    }
    private string _CurrentTaskStatus;

    public string CurrentTaskStatus
    {
      get { return _CurrentTaskStatus; }
      // Stores the status and forwards it to the parent at once if one is attached; OnViewLoaded
      // sends the stored value again later.
      protected set
      {
        _CurrentTaskStatus = value;
        if (MainView != null)
        {
          MainView.SetCurrentTaskStatus(this, value);
        }
      }
    }
    public Visibility CloseVisibility
    {
      get
      {
        if (!m_bClosable)
          return Visibility.Collapsed;
        if (!IsActive)
          return Visibility.Collapsed;
        return Visibility.Visible;
      }
    }

    public bool IsPharmacy
    {
      get
      {
        if (Config.GetInstance.Terminal.Channel.Equals("P"))
          return true;
        else
          return false;
      }
    }

    public bool IsRetail
    {
      get
      {
        if (Config.GetInstance.Terminal.Channel.Equals("R"))
          return true;
        else
          return false;
      }
    }

    public string IconLogo
    {
      get { return _IconLogo; }
      set { _IconLogo = value; }
    }

    /// <summary>
    /// Sends the stored status again once the view loads, which covers a status set while no parent
    /// was attached.
    /// </summary>
    protected override void OnViewLoaded(object view)
    {
      base.OnViewLoaded(view);
      if (MainView != null)
      {
        MainView.SetCurrentTaskStatus(this, _CurrentTaskStatus);
      }
    }

    protected MDITabViewBase() { }

    public override void CanClose(Action<bool> callback)
    {
      callback(m_bClosable);
      m_Closed = m_bClosable;
    }

    protected override void OnActivate()
    {
      if (m_bClosable)
        NotifyOfPropertyChange("CloseVisibility");
      base.OnActivate();
    }

    /// <summary>
    /// Records whether this deactivation closes the tab, then, after the base handling, clears this
    /// tab's status on the parent by sending null.
    /// </summary>
    protected override void OnDeactivate(bool close)
    {
      if (m_bClosable)
        NotifyOfPropertyChange("CloseVisibility");
      m_Closed = close;
      base.OnDeactivate(close);
      if (MainView != null)
      {
        MainView.SetCurrentTaskStatus(this, null);
      }
    }

    public void DoActivate()
    {
      MainView.ActivateItem(this);
    }
  }
}
