// Stand-in for the host's grid library (Zalrotor.Scope.Applications.UI.CommonControls.Grid): the option
// enums, the cell position and range, and the event arguments and delegates the views handle. Each enum
// holds every spelling the views use; spellings of one meaning share one value.
using System;

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid
{
    /// <summary>Keys the grid acts on; combined with |.</summary>
    [Flags]
    public enum GridSpecialKeys : long
    {
        Reset = 0,
        ArrowUp = 1L << 0, Up = ArrowUp,
        ArrowDown = 1L << 1, Down = ArrowDown,
        ArrowLeft = 1L << 2, Left = ArrowLeft,
        ArrowRight = 1L << 3, Right = ArrowRight,
        Arrows = ArrowUp | ArrowDown | ArrowLeft | ArrowRight, ArrowKeys = Arrows,
        Tab = 1L << 4, ShiftTab = 1L << 5, CtrlTab = 1L << 6, Tabs = Tab | ShiftTab | CtrlTab,
        Enter = 1L << 7, Return = Enter, CtrlEnter = 1L << 8, EnterTab = Enter | Tab,
        Escape = 1L << 9, Esc = Escape,
        Delete = 1L << 10, CtrlDelete = 1L << 11, Back = 1L << 12,
        PageUp = 1L << 13, PageDown = 1L << 14,
        PageDownPageUp = PageUp | PageDown, PageDownUp = PageDownPageUp, PageUpDown = PageDownPageUp, PageKeys = PageDownPageUp,
        Home = 1L << 15, End = 1L << 16,
        CtrlC = 1L << 17, Ctrl_C = CtrlC, Copy = CtrlC,
        Ctrl_V = 1L << 18, Paste = Ctrl_V,
        Ctrl_X = 1L << 19, Cut = Ctrl_X,
        Undo = 1L << 20,
        CtrlA = 1L << 21, CtrlShiftA = 1L << 22, Ctrl0 = 1L << 23, CtrlG = 1L << 24,
        AltArrowUp = 1L << 25, AltArrowDown = 1L << 26, AltArrowLeft = 1L << 27, AltArrowRight = 1L << 28,
        CtrlUpArrow = 1L << 29, CtrlDownArrow = 1L << 30, CtrlLeftArrow = 1L << 31, CtrlRightArrow = 1L << 32,
        CtrlArrows = CtrlUpArrow | CtrlDownArrow | CtrlLeftArrow | CtrlRightArrow,
        CtrlHome = 1L << 33, CtrlEnd = 1L << 34, CtrlPgUp = 1L << 35, CtrlPgDn = 1L << 36,
        F2 = 1L << 37, Space = 1L << 38, SpaceSelection = 1L << 39,
        Control = 1L << 40, Shift = 1L << 41, ShiftControl = Control | Shift,
        Navigation = Arrows | Tab | ShiftTab | PageKeys | Home | End,
        Default = Navigation | Enter | Escape | Delete | F2 | CtrlC | CtrlA | Control | Shift, GridStandard = Default,
        All = (1L << 42) - 1, AllKeys = All,
    }

    /// <summary>Which context menu a right click opens (None: no menu).</summary>
    public enum ContextMenuStyle
    {
        None, GridMenu, HorizontalMenu, SimpleMenu, MicrosoftOffice, MicrosoftOutlook, WindowsApp, DisableOnExcelMode,
    }

    /// <summary>How a cell's data model lets the user edit it.</summary>
    public enum EditableMode
    {
        None = 0, NONE = None, Never = None, ReadOnly = None,
        SimpleEdit = 1,            // double click, F2 or Enter
        RightClickEditable = 2,    // right click
    }

    /// <summary>What a click selects.</summary>
    public enum GridSelectionMode { Cell, Row, Column }

    /// <summary>A cell's place in the grid.</summary>
    public class Position
    {
        public Position(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    /// <summary>A block of cells from Start to End.</summary>
    public class Range
    {
        public Range(Position start, Position end) { Start = start; End = end; }
        public Position Start { get; }
        public Position End { get; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position) { Position = position; }
        public Position Position { get; }
    }

    /// <summary>A mouse button went down or up over the cell at Position.</summary>
    public class PositionMouseEventArgs : PositionEventArgs
    {
        public PositionMouseEventArgs(Position position) : base(position) { }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
        public SelectionChangeEventArgs(Range range) { Range = range; }
        public Range Range { get; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(RowInfo row) { Row = row; }
        public RowInfo Row { get; }
    }

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(ColumnInfo column) { Column = column; }
        public ColumnInfo Column { get; }
    }

    public delegate void SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}
