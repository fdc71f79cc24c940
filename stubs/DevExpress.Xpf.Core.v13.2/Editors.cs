// Stand-in for DevExpress.Xpf.Core.v13.2, namespace DevExpress.Xpf.Editors: the WPF data editors
// (TextEdit, ButtonEdit, ComboBoxEdit, DateEdit, CheckEdit, ListBoxEdit) with the
// properties and events this code base sets from XAML and code. Compile-only: they hold their
// values and raise nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Editors
{
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : RoutedEventArgs
    {
    }

    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);

    public class ValidationEventArgs : RoutedEventArgs
    {
        public ValidationEventArgs(object value)
        {
            Value = value;
            IsValid = true;
        }

        public object Value { get; private set; }

        public bool IsValid { get; set; }

        public object ErrorContent { get; set; }
    }

    /// <summary>Visual style settings of an editor (plain combo, checked combo, checked list...).</summary>
    public abstract class BaseEditStyleSettings : DependencyObject
    {
    }

    public class ComboBoxStyleSettings : BaseEditStyleSettings
    {
    }

    public class CheckedComboBoxStyleSettings : ComboBoxStyleSettings
    {
    }

    public class ListBoxEditStyleSettings : BaseEditStyleSettings
    {
    }

    public class CheckedListBoxEditStyleSettings : ListBoxEditStyleSettings
    {
    }

    public enum EditMode
    {
        Standalone,
        InplaceInactive,
        InplaceActive
    }

    public abstract class BaseEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit));

        public static readonly DependencyProperty StyleSettingsProperty =
            DependencyProperty.Register("StyleSettings", typeof(BaseEditStyleSettings), typeof(BaseEdit));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit));

        /// <summary>
        /// Setting EditValue here leaves Text untouched, and setting Text leaves EditValue
        /// untouched. In DevExpress a text editor keeps the two in step.
        /// </summary>
        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public BaseEditStyleSettings StyleSettings
        {
            get { return (BaseEditStyleSettings)GetValue(StyleSettingsProperty); }
            set { SetValue(StyleSettingsProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>Whether a validation error is shown on the editor.</summary>
        public bool ShowError { get; set; }

        public EditMode EditMode { get; set; }

        /// <summary>
        /// Never raised by this stub, and neither is Validate. In DevExpress these fire when
        /// EditValue changes or is about to be accepted, so handlers of either event stay idle
        /// here.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        public event ValidationEventHandler Validate;
    }

    public class TextEditBase : BaseEdit
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextEditBase));

        public static readonly DependencyProperty NullTextProperty =
            DependencyProperty.Register("NullText", typeof(string), typeof(TextEditBase));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// NullText is only stored. IsNullTextVisible is never set and stays false even when the
        /// editor is empty, unlike DevExpress.
        /// </summary>
        public string NullText
        {
            get { return (string)GetValue(NullTextProperty); }
            set { SetValue(NullTextProperty, value); }
        }

        /// <summary>True while the editor is empty and shows its NullText.</summary>
        public bool IsNullTextVisible { get; protected set; }
    }

    public class TextEdit : TextEditBase
    {
        public event SpinEventHandler Spin;
    }

    public class ButtonInfoBase : FrameworkContentElement
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ButtonInfoBase));

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }
    }

    public class ButtonInfo : ButtonInfoBase
    {
        public event RoutedEventHandler Click;
    }

    public class ButtonInfoCollection : ObservableCollection<ButtonInfoBase>
    {
    }

    public class ButtonEdit : TextEdit
    {
        private readonly ButtonInfoCollection buttons = new ButtonInfoCollection();

        public ButtonInfoCollection Buttons
        {
            get { return buttons; }
        }

        public bool IsTextEditable { get; set; }

        public event RoutedEventHandler DefaultButtonClick;
    }

    public class PopupBaseEdit : ButtonEdit
    {
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase));

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(LookUpEditBase), new PropertyMetadata(-1));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(LookUpEditBase));

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// SelectedIndex, SelectedItem, EditValue and ItemsSource are stored apart here, so
        /// changing one moves none of the others, and SelectedIndexChanged is never raised.
        /// DevExpress keeps the selection in step with the items and raises that event.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>The checked items of a multi-select (checked) combo box.</summary>
        public ObservableCollection<object> SelectedItems
        {
            get { return selectedItems; }
        }

        public string DisplayMember { get; set; }

        /// <summary>The member of an item that the edit value holds (the item itself when empty).</summary>
        public string ValueMember { get; set; }

        /// <summary>The text that joins the checked items of a multi-select combo box.</summary>
        public string SeparatorString { get; set; }

        /// <summary>Filter applied to the items that the drop-down lists.</summary>
        public CriteriaOperator FilterCriteria { get; set; }

        public void UnselectAllItems()
        {
            selectedItems.Clear();
        }

        public event RoutedEventHandler SelectedIndexChanged;
    }

    public class ComboBoxEdit : LookUpEditBase
    {
    }

    public class DateEdit : PopupBaseEdit
    {
        public static readonly DependencyProperty DateTimeProperty =
            DependencyProperty.Register("DateTime", typeof(DateTime), typeof(DateEdit));

        /// <summary>
        /// DateTime is not linked to EditValue in this stub, unlike DevExpress, where both hold the
        /// same date.
        /// </summary>
        public DateTime DateTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }
    }

    public class CheckEdit : BaseEdit
    {
        public event RoutedEventHandler Checked;

        public event RoutedEventHandler Unchecked;
    }

    public class ListBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(ListBoxEdit));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        public SelectionMode SelectionMode { get; set; }

        public string DisplayMember { get; set; }

        public ObservableCollection<object> SelectedItems
        {
            get { return selectedItems; }
        }

        public CriteriaOperator FilterCriteria { get; set; }

        public void UnSelectAll()
        {
            selectedItems.Clear();
        }
    }
}
