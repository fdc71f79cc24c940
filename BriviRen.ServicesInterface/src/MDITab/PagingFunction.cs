/*
 * Pages a search through a data service whose count and search methods are named at construction
 * and called by reflection with a criteria object. The constructor resolves the service, counts
 * rows and builds PageList, but loads no items; LoadData or a Go method fetches a page. Each load
 * writes the page number and page size into the criteria, raises BusyChange around the search,
 * hands the result array to Change, then counts again. Every change to PageSelected re-raises the
 * four CanGo flags and PageList.
 */
using System;
using Caliburn.Micro;
using BriviRen.Framework;
using System.Threading;

namespace BriviRen.ServicesInterface.MDITab
{
  public class PagingFunction<ItemClass, TService, SCOClass>
    : PropertyChangedBase
    where ItemClass : class, new()
    where SCOClass : class, new()
  {
    public event SizeChange Change;
    public event BusyChange BusyChange;
    /// <summary>
    /// One-based; 1 is the first page.
    /// </summary>
    private int _pageSelected = 1;
    public int PageSelected
    {
      get
      {
        return _pageSelected;
      }
      set
      {
        _pageSelected = value;
        NotifyOfPropertyChange(() => PageSelected);
        NotifyAll();
      }
    }
    /// <summary>
    /// maxpage is the number of rows per page; searchMethod and countMethod must name public
    /// methods on TService that take one SCOClass argument.
    /// </summary>
    public PagingFunction(int maxpage, string searchMethod, string countMethod)
    {
      isCheckDeleteFlag = true;
      MAX_PAGE = maxpage;
      searchingMethod = searchMethod;
      countingMethod = countMethod;
      scoItem = new SCOClass();
      PageSelected = 1;
      _dataService = CALDAVIOUnityContainer.Current.GetInstance<TService>();
      Paging();
    }
    /// <summary>
    /// Builds a new PageList holding pages 1 to ceiling(count / MAX_PAGE): with 25 rows and 10 per
    /// page, 25 / 10 = 2 plus 1 for the remainder 5 gives pages 1 to 3, while 20 rows give 2. A
    /// count of zero, or one not boxed as a long, still leaves the single page 1.
    /// </summary>
    private void Paging()
    {
      PageList = new BindableCollection<Int32>();
      if (isCheckDeleteFlag)
      {
        // When isCheckDeleteFlag is on, SCOClass must expose writable deleteFlag and
        // deleteFlagSpecified properties, or GetProperty returns null and SetValue throws.
        scoItem.GetType().GetProperty("deleteFlag").SetValue(scoItem, false, null);
        scoItem.GetType().GetProperty("deleteFlagSpecified").SetValue(scoItem, true, null);
      }
      Object totalCount = _dataService.GetType().GetMethod(countingMethod).Invoke(_dataService, new Object[] { scoItem });
      var temp = totalCount as long?;
      if (temp.HasValue)
      {
        for (int i = 0; i < temp / MAX_PAGE + (temp % MAX_PAGE == 0 ? 0 : 1); i++)
        {
          PageList.Add(i + 1);
        }
      }
      if (PageList.Count == 0)
      {
        PageList.Add(1);
        PageSelected = 1;
      }

      if (PageList.Count == 1)
      {
        PageSelected = 1;
      }
      NotifyAll();
    }

    private void NotifyAll()
    {
      NotifyOfPropertyChange(() => CanGoFirst);
      NotifyOfPropertyChange(() => CanGoPrevious);
      NotifyOfPropertyChange(() => CanGoNext);
      NotifyOfPropertyChange(() => CanGoLast);
      NotifyOfPropertyChange(() => PageList);
    }

    public BindableCollection<ItemClass> ItemList { get; set; }
    public BindableCollection<Int32> PageList { get; set; }
    public Boolean CanGoFirst
    {
      get
      {
        return PageSelected > 1;
      }
    }
    public Boolean CanGoPrevious
    {
      get
      {
        return PageSelected > 1;
      }
    }
    public Boolean CanGoNext
    {
      get
      {
        return PageSelected < PageList.Count;
      }
    }
    public Boolean CanGoLast
    {
      get
      {
        return PageSelected < PageList.Count;
      }
    }
    /// <summary>
    /// Each Go method moves only when its CanGo flag allows it but reloads in every case, so on an
    /// edge page it reloads the current page.
    /// </summary>
    public void GoFirst()
    {
      if (CanGoFirst)
      {
        PageSelected = 1;
      }
      LoadData();
    }

    public void GoPrevious()
    {
      if (CanGoPrevious)
      {
        PageSelected--;
      }
      LoadData();
    }
    public void GoNext()
    {
      if (CanGoNext)
      {
        PageSelected++;
      }
      LoadData();
    }
    public void GoLast()
    {
      if (CanGoLast)
      {
        PageSelected = PageList.Count;
      }
      LoadData();
    }
    /// <summary>
    /// Returns at once; the page loads on a new thread, so Change and BusyChange are raised on that
    /// thread and not on the caller's.
    /// </summary>
    public void LoadData()
    {
      // Load threads take turns, so each reads the page selected when its turn comes; the
      // caller never waits for them.
      Thread searchThread = new System.Threading.Thread (() =>
      {
        lock (_loadLock)
        {
          try
          {
            LoadDataAsync();
          }
          catch (Exception)
          {
            // A failed search on this thread leaves the current page data in place.
          }
        }
      });
      searchThread.Start();
    }

    /// <summary>
    /// Replaces the criteria, goes back to page 1 and loads on the calling thread, returning after
    /// the search and the new count.
    /// </summary>
    public void LoadData(SCOClass sco)
    {
      scoItem = sco;
      PageSelected = 1;
      LoadDataAsync();
    }
    private readonly object _loadLock = new object();
    /// <summary>
    /// Runs synchronously on the calling thread. BusyChange(false) is raised even when the search
    /// throws, but the page count is rebuilt only after a search that succeeds.
    /// </summary>
    public void LoadDataAsync()
    {
      if (BusyChange != null)
        this.BusyChange(true);
      try
      {
        if (isCheckDeleteFlag)
        {
          scoItem.GetType().GetProperty("deleteFlag").SetValue(scoItem, false, null);
          scoItem.GetType().GetProperty("deleteFlagSpecified").SetValue(scoItem, true, null);
        }
        // SCOClass must also expose writable currentPage and maxResult properties; they receive
        // the one-based page and the page size.
        scoItem.GetType().GetProperty("currentPage").SetValue(scoItem, PageSelected, null);
        scoItem.GetType().GetProperty("maxResult").SetValue(scoItem, MAX_PAGE, null);
        // A result of any type other than ItemClass[] reaches Change as null.
        var Result = _dataService.GetType().GetMethod(searchingMethod).Invoke(_dataService, new Object[] { scoItem }) as ItemClass[];
        if (Change != null)
          Change(Result as ItemClass[]);
      }
      finally
      {
        if (BusyChange != null)
          this.BusyChange(false);
      }
      Paging();
    }

    /// <summary>
    /// Rows per page: sent as maxResult and used as the divisor in Paging.
    /// </summary>
    private int MAX_PAGE { get; set; }
    private TService _dataService { get; set; }
    private String searchingMethod { get; set; }
    private String countingMethod { get; set; }
    public SCOClass scoItem { get; set; }
    public bool isCheckDeleteFlag { get; set; }

  }
}
