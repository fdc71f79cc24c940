/*
 * Moves pivot fields by drag and drop between a tree of available fields and four list boxes for
 * filters, columns, rows and measures. A press records startPoint, and a mouse move past the
 * system drag distance wraps the selected item in a PivotDataTransfer stored under the DATA
 * format. That transfer carries a Callback that takes the item out of its source. The drop handler
 * adds the item to its target and then runs the Callback, so a move is an add followed by a
 * removal. Within one list box, DraggedItem marks the drag as a reorder instead, and the Callback
 * is not run.
 */
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Condition.Infrastructure;
using BriviRen.Report.Condition.Infrastructure.VO;
using Hardcodet.Wpf.Util;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



namespace BriviRen.Report.Condition.ConditionTemplate.Master
{
/// <summary>
/// Interaction logic for ExcelPivotMaster.xaml
/// </summary>
public partial class ExcelPivotMaster : AbsConditionTemplate
{
#region Var
/// <summary>
/// Format name under which every drag stores its PivotDataTransfer; the drop handlers read only
/// this format.
/// </summary>
private const string DATA = "data";
/// <summary>
/// Position of the last press or tree scroll, relative to the control it happened in; drag distance
/// is measured from here.
/// </summary>
private Point startPoint { get; set; }
/// <summary>
/// Set when a list-box drag starts over a TextBlock and cleared when a tree drag starts;
/// Abstract_Drop compares its SenderType with the target's type to tell a reorder from a move.
/// </summary>
private PivotDataTransfer DraggedItem{ get; set; }
public const string CALLBACK = "callback";
#endregion

public ExcelPivotMaster()
{
    InitializeComponent();
}

private void OLAP_PreviewMouseMove(object sender, MouseEventArgs e)
{
    // Get the current mouse position
    var mousePos = Mouse.GetPosition(sender as TreeView);
    Vector diff = mousePos - startPoint;

    // A drag begins only with a selected node, the left button down and pointer travel beyond the
    // minimum drag distance from startPoint.
    if (treeview.SelectedValue != null && e.LeftButton == MouseButtonState.Pressed)
    {
        if ((Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
           Math.Abs(diff.Y) > SystemParameters.MinimumHorizontalDragDistance))
        {
            // Clearing it keeps a list box from treating a tree drop as a reorder of its own
            // items.
            DraggedItem = null;
            var d = new PivotDataTransfer();
            d.Data = treeview.SelectedValue as PivotItemWrapper;
            d.SenderType = SenderType.TreeView;         
            if (d.Data != null)
            {
                // Run by the list-box drop after it has added the item; it rebuilds the node's
                // parent group without the entry of the same ID.
                d.Callback = () =>
                {                
                    // ParentID is used as the index into treeview.Items to find the group node.
                    var parent = (treeview.Items[(d.Data as PivotItemWrapper).ParentID] as TreeNodeWrapper);
                    var current = parent.ItemsSources.Where(x => x.ID != (d.Data as PivotItemWrapper).ID).ToList();
                    ObservableCollection<PivotItemWrapper> col = new ObservableCollection<PivotItemWrapper>();
                    for (int i = 0; i < current.Count; i++)
                    {
                        var item = current[i];
                        col.Add(new PivotItemWrapper() { Code = item.Code, Name = item.Name, Display = item.Display, ParentID = item.ParentID, ID = item.ID, Type = item.Type, AllowFilter = item.AllowFilter, AllowDragColumn = item.AllowDragColumn, SortOrder = item.SortOrder, Filters = item.Filters });
                    }
                    // A new collection replaces the old one instead of the old one being edited in
                    // place.
                    parent.ItemsSources = col;
                };
                var dd = new DataObject(DATA, d);
                DragDrop.DoDragDrop(treeview, dd, DragDropEffects.Move);
            }
        }
    }
}

private void OLAP_PreviewDrop(object sender, DragEventArgs e)
{
    // Marking the preview handled when there is no DATA entry, or the drop comes from the sender
    // itself, keeps OLAP_Drop from acting on it.
    if (!e.Data.GetDataPresent(DATA) || sender == e.Source)
    {
        e.Handled = true;
    }
}

public void OLAP_Drop(object sender, DragEventArgs e)
{
    PivotDataTransfer node = e.Data.GetData(DATA) as PivotDataTransfer;
    if (node != null)
    {
        // Items dragged from the tree back onto the tree are ignored.
        if (node.SenderType == SenderType.TreeView)
        {
            return;
        }
        var data = node.Data as PivotItemWrapper;
        if (data != null)
        {
            var parent = (treeview.Items[(data).ParentID] as TreeNodeWrapper);
            var current = parent.ItemsSources;
            current.Add(node.Data as PivotItemWrapper);
            // The returned item is sorted back into its group by SortOrder; for example, a group
            // with SortOrder 1 and 3 plus a returned 2 becomes 1, 2, 3.
            var ordered = current.OrderBy(x => x.SortOrder).ToList();
            ObservableCollection<PivotItemWrapper> col = new ObservableCollection<PivotItemWrapper>();
            for (int i = 0; i < ordered.Count; i++)
            {
                var item = ordered[i];
                col.Add(new PivotItemWrapper() { Code = item.Code, Name = item.Name, Display = item.Display, ParentID = item.ParentID, ID = item.ID, Type = item.Type, AllowFilter = item.AllowFilter, AllowDragColumn = item.AllowDragColumn, SortOrder = item.SortOrder, Filters = item.Filters });
            }
            parent.ItemsSources = col;
            if (node.Callback != null)
            {
                // The source list box then removes its copy.
                node.Callback();
            }
        }
    }
}

private void Filter_PreviewMouseMove(object sender, MouseEventArgs e)
{
    Abstract_PreviewMouseMove(sender, e, SenderType.ListBoxFilter);
}

public void Filter_Drop(object sender, DragEventArgs e)
{
    // The filter list accepts only dimensions that have AllowFilter set.
    Abstract_Drop(sender, e, SenderType.ListBoxFilter, (x => {
        var data = (x as PivotDataTransfer).Data as PivotItemWrapper;
        return (data.AllowFilter &&  data.Type == PivotType.Dimension);
    }));
}

private void Column_PreviewMouseMove(object sender, MouseEventArgs e)
{
    Abstract_PreviewMouseMove(sender, e, SenderType.ListBoxColumn);
}

public void Column_Drop(object sender, DragEventArgs e) {
    // The column list accepts any item with AllowDragColumn, whatever its type.
    Abstract_Drop(sender, e, SenderType.ListBoxColumn, (x =>
    {
        return ((x as PivotDataTransfer).Data as PivotItemWrapper).AllowDragColumn;

    }));
}

private void Row_PreviewMouseMove(object sender, MouseEventArgs e)
{
    Abstract_PreviewMouseMove(sender, e, SenderType.ListBoxRow);
}

private void Row_Drop(object sender, DragEventArgs e) {
    // The row list accepts only dimensions.
    Abstract_Drop(sender, e, SenderType.ListBoxRow, (x =>
    {
        return ((x as PivotDataTransfer).Data as PivotItemWrapper).Type == PivotType.Dimension;
    }));
}

private void Measure_PreviewMouseMove(object sender, MouseEventArgs e)
{
    Abstract_PreviewMouseMove(sender, e, SenderType.ListBoxMeasure);
}

private void Measure_Drop(object sender, DragEventArgs e)
    {
        // The measure list accepts only measures.
        Abstract_Drop(sender, e, SenderType.ListBoxMeasure, (x =>
        {
            return ((x as PivotDataTransfer).Data as PivotItemWrapper).Type == PivotType.Measure;
        }));
    }

private void D_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        var lstBox = (sender as ListBox);
    if (lstBox != null)
    {
        startPoint = Mouse.GetPosition(lstBox);
    }
    else
    {
        // Any sender that is not a ListBox is taken to be the TreeView.
        startPoint = Mouse.GetPosition(sender as TreeView);
    }
}

private void treeview_ScrollChanged(object sender, ScrollChangedEventArgs e)
{
    // Moving the origin to the current pointer position means pointer travel during a scroll is
    // not counted as a drag.
    startPoint = Mouse.GetPosition(sender as TreeView);
}

private void Abstract_PreviewMouseMove(object sender, MouseEventArgs e, SenderType senderType)
    {
        ListBox lstBox = (sender as ListBox);
        Point mousePos = e.GetPosition(lstBox);
        Vector diff = mousePos - startPoint;
        int currentValue = 0;
        if (lstBox.SelectedValue != null && e.LeftButton == MouseButtonState.Pressed)
        {
            if ((Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
               Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                var d = new PivotDataTransfer();
                d.Data = lstBox.SelectedItem;
                d.SenderType = senderType;
                // This index is captured at drag start, and the Callback removes by it with a
                // bounds check; for example, index 3 in a list that now holds 3 items removes
                // nothing.
                currentValue = lstBox.SelectedIndex;
                d.Callback = () =>
                {
                    if (currentValue < lstBox.Items.Count)
                    {
                        lstBox.Items.RemoveAt(currentValue);
                    }
                };
                var dd = new DataObject(DATA, d);
                // The TextBlock under startPoint identifies the dragged item by its Display text;
                // when several items share that text, the first one is taken.
                TextBlock element = UIHelpers.TryFindFromPoint<TextBlock>(lstBox, startPoint);
                if (element != null)
                {
                    var disPlay = element.Text;
                    DraggedItem = new PivotDataTransfer();
                    DraggedItem.Data = lstBox.Items.Cast<PivotItemWrapper>().Where(x => x != null && x.Display.Equals(disPlay)).FirstOrDefault();
                    DraggedItem.SenderType = senderType;
                }
                DragDrop.DoDragDrop(lstBox, dd, DragDropEffects.Move);
            }
        }
    }

    /// <summary>
    /// Validators receive the whole PivotDataTransfer, and a failing validator ends the drop with
    /// nothing changed. When process is given, it runs after validation and before placement.
    /// </summary>
    public void Abstract_Drop(object sender, DragEventArgs e, SenderType type,Func<object,bool> validator = null, Func<object, bool> process = null  )
    {
        PivotDataTransfer node = e.Data.GetData(DATA) as PivotDataTransfer;
        if (node != null)
        {        
                if (validator != null && !validator(node))
                {
                    return;
                }
                if (process !=null)
                {
                    process(node);
                }
            
            // A drag that started in this same list box is a reorder; anything else is an add
            // followed by the source's Callback.
            if (DraggedItem !=null && DraggedItem.SenderType == type)

            {                
                var lstBox = sender as ListBox;               
                Point p = e.GetPosition(lstBox);              
                var element = UIHelpers.TryFindFromPoint<TextBlock>(lstBox, p);                
                if (element !=null)
                {
                    var disPlay = element.Text;
                    var currentItem = lstBox.Items.Cast<PivotItemWrapper>().Where(x => x!=null && x.Display.Equals(disPlay)).FirstOrDefault() ;              
                    var col = lstBox.Items;
                    // The item under the drop point gives the target index, and the dragged item
                    // is removed and then inserted there. For example, in [A,B,C], dragging A onto
                    // C gives index 2, removal leaves [B,C] and insertion gives [B,C,A]; dragging
                    // C onto A gives index 0 and [C,A,B].
                    int currentIndex = col.IndexOf(currentItem); 
                    col.Remove(DraggedItem.Data);
                    col.Insert(currentIndex, DraggedItem.Data);                   
                    lstBox.SelectedIndex = currentIndex;                   
                }
                
            }
            else
            {
                (sender as ListBox).Items.Add(node.Data);
                if (node.Callback != null)
                {
                    node.Callback();
                }
            }
        }
    }
}

/// <summary>
/// Payload of every drag: the item itself, the kind of control it came from, and the action that
/// removes it from that control.
/// </summary>
public class PivotDataTransfer
{
    public Action Callback { get; set; }
    public object Data { get; set; }

    public SenderType SenderType { get; set; }
}
}
