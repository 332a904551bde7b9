// Stand-in for the host's grid library (Zalrotor.Scope.Applications.UI.CommonControls.Grid): the cells a
// BeltaraGrid holds (Cells, Cells.Real), how a cell looks (VisualModels), how it is edited (DataModels) and
// what it does when clicked (BehaviorModels).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels;

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells
{
    /// <summary>A cell's look and editor.</summary>
    public interface ICellVirtual
    {
        VisualModels.Common VisualModel { get; set; }
        EditorTextBox DataModel { get; set; }
    }
}

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real
{
    /// <summary>A cell holding its own value.</summary>
    public class Cell : ICellVirtual
    {
        private object m_value;
        private bool m_select;
        private VisualModels.Common m_visualModel = new VisualModels.Common();
        internal BeltaraGrid Grid;

        public object Value { get { return m_value; } set { m_value = value; Grid?.Repaint(); } }
        public bool Select { get { return m_select; } set { m_select = value; Grid?.Repaint(); } }
        public VisualModels.Common VisualModel { get { return m_visualModel; } set { m_visualModel = value; Grid?.Repaint(); } }
        public EditorTextBox DataModel { get; set; }
        public List<BehaviorModels.Common> Behaviors { get; } = new List<BehaviorModels.Common>();

        internal string Text { get { return m_value == null ? "" : m_value.ToString(); } }
    }

    /// <summary>A header cell; a click on it sorts the rows below the fixed rows by its column when EnableSort is set.</summary>
    public class ColumnHeader : Cell
    {
        public bool EnableSort { get; set; } = true;
    }

    /// <summary>Symbols for cell and label texts.</summary>
    public static class FirstWindow
    {
        public const char INTEGRAL_CHAR = '\u222B';
        public const char PROPORTIONALITY_CHAR = '\u221D';
        public const char DELTA_CHAR = '\u0394';
    }
}

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid.VisualModels
{
    /// <summary>Font, colours and image of a cell; one model may be shared by many cells.</summary>
    public class Common
    {
        public Common() : this(false) { }
        public Common(bool readOnly) { ReadOnly = readOnly; }

        /// <summary>Cells with a read-only model are never edited.</summary>
        internal bool ReadOnly { get; }
        /// <summary>null: the grid's font.</summary>
        public Font Font { get; set; }
        /// <summary>Color.Empty: see SetDefaultColor.</summary>
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Image Image { get; set; }
        /// <summary>true: a colour left empty paints in the window colours; false: in the grid's colours.</summary>
        public bool SetDefaultColor { get; set; } = true;
    }
}

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid.DataModels
{
    /// <summary>Edits a cell in a text box and stores the text converted to the value type.</summary>
    public class EditorTextBox
    {
        public EditorTextBox(Type valueType) { ValueType = valueType; }
        public Type ValueType { get; }
        public EditableMode EditableMode { get; set; } = EditableMode.SimpleEdit;

        internal virtual TextBox CreateEditor() { return new TextBox { BorderStyle = BorderStyle.None }; }

        /// <summary>The text as a value of ValueType; throws FormatException when it is not one.</summary>
        internal object ValueFromText(string text)
        {
            return ValueType == typeof(string) ? text : Convert.ChangeType(text, ValueType, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A text box editor that takes only the characters of a number.</summary>
    public class EditorTextBoxNumeric : EditorTextBox
    {
        public EditorTextBoxNumeric(Type valueType) : base(valueType) { }

        internal override TextBox CreateEditor()
        {
            TextBox box = base.CreateEditor();
            box.TextAlign = HorizontalAlignment.Right;
            box.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "+-eE.,".IndexOf(e.KeyChar) < 0;
            return box;
        }
    }
}

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid.BehaviorModels
{
    /// <summary>What a cell does on pointer events; the grid calls these for the cell under the pointer.</summary>
    public class Common
    {
        public virtual void OnClick(PositionEventArgs e) { }
        public virtual void OnDoubleClick(PositionEventArgs e) { }
        public virtual void OnMouseDown(PositionMouseEventArgs e) { }
        public virtual void OnMouseUp(PositionMouseEventArgs e) { }
    }
}
