// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// option enums and the string-changed delegate the views name. Each enum holds every spelling the
// views use; spellings of one meaning share one value.
namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>Raised by a drop-down when the user picked an item; the value is the item's text.</summary>
    public delegate void ChangeStringHandler(object p_objParent, string p_strValue);

    /// <summary>How a push button behaves.</summary>
    public enum ButtonTypes
    {
        // momentary push / action button
        PushButton = 0, PUSHBUTTON = PushButton, Button = PushButton, Normal = PushButton, NormalButton = PushButton,
        NormalPush = PushButton, Standard = PushButton, Default = PushButton, Momentary = PushButton,
        MomentaryMode = PushButton, etMomentary = PushButton, Action = PushButton, ACTION = PushButton,
        ActionButton = PushButton, ButtonExecute = PushButton, ExecuteButton = PushButton, NoRadio = PushButton,
        // latching two-state button
        BELTARA_TOGGLE = 1, Latch = BELTARA_TOGGLE, PushOn = BELTARA_TOGGLE, TwoStateButton = BELTARA_TOGGLE,
        NONE = 2, Flat, KeypadButton, ButtonAdvanced, Horizontal_104x48, Small_Label, Time
    }

    /// <summary>Whether and where a button shows its label (its caption): Text, Inline and LabelTop outside its face,
    /// above or beside it (the stand-in draws none there), None not at all. 0 is the host's default, on a button the
    /// designer sets no option on: its face shows one line, the button text or, where there is none, the caption.</summary>
    public enum ButtonLabelOption
    {
        None = 4, ButtonLabelNone = None, IsNotLabelButton = None, LabelOff = None, NOTVISIBLE = None, NoLabel = None,
        No_Label = None, OFF = None, etNoLabel = None,
        Text = 1, ButtonText = Text, LABEL_ON = Text, ShowButtonLabel = Text, UseTranslatedText = Text,
        Inline = 2, LABEL_BESIDE = Inline, Left = Inline,
        LabelTop = 3
    }

    /// <summary>Order in which a button pad lays out its buttons.</summary>
    public enum LayoutOrder
    {
        HORIZONTAL = 0, ROW = HORIZONTAL, RowMajor = HORIZONTAL,
        Vertical = 1, TopDown = Vertical, SingleColumn = Vertical,
        HorizontalRight = 2, VerticalRVerC, VerticalWithCaption, Buttons_Top_Caption_Bottom, Caption_ButtonArea,
        TextFirst, TwoColumns
    }

    /// <summary>How the buttons of a pad act: one checked at a time, or each toggling on its own (MultiSelect).</summary>
    public enum ActionType
    {
        RadioGroup = 0, RADIOBUTTON = RadioGroup, Select = RadioGroup, Set = RadioGroup, ActiveOnly = RadioGroup,
        MultiSelect = 1,
        ACTION = 2, ACTION_MODE = ACTION,
        IndexingButtons = 3, TWO, UIProperty
    }

    /// <summary>Direction of a separator line.</summary>
    public enum EnumLineDirection
    {
        Horizontal = 0, HORIZONTAL = Horizontal, EnumHorizontal = Horizontal, HorizontalLine = Horizontal,
        LineHorizontal = Horizontal,
        Vertical = 1, VERTICAL = Vertical, eVert = Vertical
    }

    /// <summary>Stroke of a separator line.</summary>
    public enum EnumLineType
    {
        Solid = 0, SOLID = Solid, solid = Solid, SolidLine = Solid, LineSolid = Solid, eSolid = Solid,
        Graph_Line_Solid = Solid, CONTINUOUS = Solid, Single = Solid, SINGLE = Solid, SingleLine = Solid,
        etLineSingle = Solid, Normal = Solid,
        Dashed = 1,
        EnumOrange = 2,
        LEFT = 3
    }

    /// <summary>What a button face shows.</summary>
    public enum FaceContentOption
    {
        VectorOnly = 0
    }
}
