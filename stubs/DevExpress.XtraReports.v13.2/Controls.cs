// Stand-in for DevExpress.XtraReports.v13.2, namespace DevExpress.XtraReports.UI: the report
// controls (labels, panels, lines, tables) with the layout and style properties that the
// designer-generated report templates set. Compile-only: the controls hold their values; nothing
// is laid out or rendered.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    [Flags]
    public enum VerticalAnchorStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Both = Top | Bottom
    }

    public enum LineDirection
    {
        Horizontal,
        Vertical,
        Slant,
        BackSlant
    }

    /// <summary>Which of a control's own style values override its style sheet and parent.</summary>
    public class StylePriority
    {
        /// <summary>
        /// Each flag here starts false, unlike XtraReports, where each starts true, so a control's
        /// own style values win there unless set to false.
        /// </summary>
        public bool UseFont { get; set; }

        public bool UsePadding { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseBorderColor { get; set; }

        public bool UseBorders { get; set; }

        public bool UseTextAlignment { get; set; }
    }

    /// <summary>Binds a control property to a data member of a data source.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
        }

        public string PropertyName { get; private set; }

        public object DataSource { get; private set; }

        public string DataMember { get; private set; }
    }

    public class XRBindingCollection : CollectionBase
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            XRBinding binding = new XRBinding(propertyName, dataSource, dataMember);
            List.Add(binding);
            return binding;
        }
    }

    public class XRControlCollection : CollectionBase
    {
        /// <summary>
        /// Only stores the controls in order, unlike XtraReports, which also makes the owning
        /// control the parent of each one added.
        /// </summary>
        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
            {
                List.Add(control);
            }
        }
    }

    public class XRControl : Component
    {
        private readonly XRControlCollection controls = new XRControlCollection();

        private readonly XRBindingCollection dataBindings = new XRBindingCollection();

        private readonly StylePriority stylePriority = new StylePriority();

        public string Name { get; set; }

        public virtual string Text { get; set; }

        public Font Font { get; set; }

        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderSide Borders { get; set; }

        public PaddingInfo Padding { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public PointFloat LocationFloat { get; set; }

        public SizeF SizeF { get; set; }

        /// <summary>
        /// HeightF is stored apart from SizeF here, unlike XtraReports, where it is the height of
        /// SizeF; setting one leaves the other unchanged.
        /// </summary>
        public float HeightF { get; set; }

        public VerticalAnchorStyles AnchorVertical { get; set; }

        /// <summary>
        /// CanGrow starts false here, unlike XtraReports, where it starts true.
        /// </summary>
        public bool CanGrow { get; set; }

        public XRControlCollection Controls
        {
            get { return controls; }
        }

        public XRBindingCollection DataBindings
        {
            get { return dataBindings; }
        }

        public StylePriority StylePriority
        {
            get { return stylePriority; }
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
    }

    public class XRPanel : XRControl
    {
    }

    public class XRLine : XRControl
    {
        public LineDirection LineDirection { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        /// <summary>Share of the row width that the cell takes.</summary>
        public double Weight { get; set; }
    }

    public class XRTableCellCollection : CollectionBase
    {
        public void AddRange(XRTableCell[] cells)
        {
            foreach (XRTableCell cell in cells)
            {
                List.Add(cell);
            }
        }
    }

    public class XRTableRow : XRControl
    {
        private readonly XRTableCellCollection cells = new XRTableCellCollection();

        /// <summary>Share of the table height that the row takes.</summary>
        public double Weight { get; set; }

        public XRTableCellCollection Cells
        {
            get { return cells; }
        }
    }

    public class XRTableRowCollection : CollectionBase
    {
        public void AddRange(XRTableRow[] rows)
        {
            foreach (XRTableRow row in rows)
            {
                List.Add(row);
            }
        }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        private readonly XRTableRowCollection rows = new XRTableRowCollection();

        public XRTableRowCollection Rows
        {
            get { return rows; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
