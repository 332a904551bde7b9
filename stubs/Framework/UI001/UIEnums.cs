// Stand-in for the oscilloscope host's UI framework types (Zalrotor.Scope.UI.CommonControls,
// Zalrotor.Scope.UI.Constants): the enums, the value-changed delegate and the design-time editor
// that the knob library (001) and the views (002, 003) name. Each enum holds every spelling the
// parts use; spellings of one meaning share one value, so e.g. a view's ConnectToStandardMPK is
// the knob library's MPK_Top.
using System.Drawing.Design;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>Raised by a control when the user changed its value.</summary>
    public delegate void ChangeValueHandler(object p_objParent, object p_objValue);

    /// <summary>Size variants of the host's controls.</summary>
    public enum ControlSizeOption
    {
        Normal = 0, NORMAL = Normal, SizeNormal = Normal, Default = Normal, Standard = Normal, etDefaultSize = Normal,
        Small = 1, SMALL = Small,
        Large = 2,
        ExtraSmall = 3, Extra_Small = ExtraSmall,
        Medium = 4,
        ActualSize = 5, ActualSize2, Auto, AutoSizeAll, ButtonPad_80x128, ButtonWithNoTextWrap, Caption, ClipControl,
        Compact, ConfigSize, Custom, DRL, DropDownOnly, DropDown_85x40, Fit, Fixed, FixedBoth, FixedMajor, FixedSize,
        Horizontal_96x44, Horizontal_96x50, ListFit, NormalButton_55x28, PopupOption, Pushbutton, ShrinkToFit,
        StandardDodHalf, Static
    }

    /// <summary>Where a control takes its caption from (Long/Short: the parameter's labels).</summary>
    public enum CaptionSourceOption
    {
        Long = 0,
        Short = 1,
        Alternate, Bottom, ConfigCaption, ControlCaption, Custom, Fixed, GLOBALCAPTION, Internal, ItemCaption,
        LOCALCAPTION, Load, LoadedFromShared, Local, MPKParameter, Manual, Model, NORMAL, NQ_Inherit, NoCaption, Off,
        ParamInfo, Passed, Standard, Static, StaticText, Text, Top, UI, UICaption,
        USERDEFINED, USER_DEFINED = USERDEFINED, UserDefined = USERDEFINED,
        User, UserText, User_Capable
    }

    /// <summary>Which front-panel multipurpose knob drives a control: the upper "a" or the lower "b".</summary>
    public enum MPKConnectionType
    {
        None = 0,
        // upper knob "a" (reference level, start, X, A, upper)
        MPK_Top = 1, ConnectToStandardMPK = MPK_Top, KnobA = MPK_Top, UPPERUSER = MPK_Top, Left = MPK_Top,
        MPKLeft = MPK_Top, MPK = MPK_Top, SIMPLE_MPK = MPK_Top, EditFocus = MPK_Top, AlwaysConnected = MPK_Top,
        CalibratorAndSSControls = MPK_Top, NormalResolution = MPK_Top, INPUT_R1_VERTICAL_STACK_BOTTOM = MPK_Top,
        Xmax = MPK_Top, PWR_SOAX_MaX_STEP = MPK_Top,
        // lower knob "b" (hysteresis, stop, Y, B, lower)
        MPK_Bottom = 2, ConnectToCrossCoupledMPK = MPK_Bottom, KnobB = MPK_Bottom, LOWERUSER = MPK_Bottom,
        Left2 = MPK_Bottom, Right = MPK_Bottom, UpperThreshold = MPK_Bottom, StateConnected = MPK_Bottom,
        InfraredRemoteControl = MPK_Bottom, AutoIncrement = MPK_Bottom, INPUT_V_OFFSET = MPK_Bottom,
        YMax = MPK_Bottom, PWR_SOAY_MaX_STEP = MPK_Bottom,
        // no knob of their own
        Both = 3, ControlAndCategory, DoubleWithNoneOption, Internal, ParameterValueWithSpecifiers, Single_Spot_Size_96
    }

    /// <summary>Step size used by the increment/decrement buttons and the knob.</summary>
    public enum IncDecType
    {
        Coarse = 0,
        ExtraFine = 1
    }

    /// <summary>Design-time property editor named in the controls' [Editor] attributes.</summary>
    public class PropertyEditor : UITypeEditor
    {
    }
}

namespace Zalrotor.Scope.UI.Constants
{
    /// <summary>How a control draws itself for screen capture and print: colour, or black-and-white line art.</summary>
    public enum ColorSchemes
    {
        Normal = 0,
        BlackAndWhite = 1
    }
}
