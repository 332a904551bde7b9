////////////////////////////////////////////////////////////
///  InductanceConfigPane.cs
////////////////////////////////////////////////////////////	

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Configuration pane for the core-saturation inductance settings: an edge source drop-down, a
    /// units drop-down, two knob displays for reference level and hysteresis, a math destination
    /// drop-down and a Deskew button. User edits go out to the CoreSaturationAlgorithm returned by
    /// Model through the ChangeString handlers and the knob models' ValueChangedEvent. Changes made
    /// in that model come back through MeasConfig_PropertyChanged, which reselects drop-down items
    /// and moves the knobs. The controls and the model stay in step in both directions.
    /// </summary>
    public class InductanceConfigPane : NavigationBasePane
    {
        /// <summary>
        /// Container for components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BeltaraPushButton m_deskewButton;
        private BeltaraDropDown m_mathDestDropDown;
        private BeltaraPanelEx m_onOffPanel;
        private BeltaraDropDown m_edgeSourceUnitsDropDown;
        /// <summary>
        /// Bound to KnobA. Its range, step and unit text depend on the current units selection,
        /// percentage or absolute.
        /// </summary>
        private PWRMPKControl m_refLevelBeltaraDisplay;
        /// <summary>
        /// Bound to KnobB and handled in the same way as the reference level display.
        /// </summary>
        private PWRMPKControl m_hysBeltaraDisplay;
        private BeltaraDropDown m_objSourceDropDown;
        private BeltaraLabel m_edgeSourceLabel;

        // Constructor to initialize the pane
        public InductanceConfigPane()
        {
            // InitializeComponent must run first, because Initialize sets Items and SelectedIndex
            // on the controls it creates.
            InitializeComponent();
            Initialize();
        }

        #region Private Methods

        // Initializes the pane styles, drop downs, displays and connections
        private void Initialize()
        {
            // Double buffering with all painting done in WM_PAINT cuts flicker. ResizeRedraw
            // repaints the whole pane whenever it is resized.
            SetStyle( ControlStyles.DoubleBuffer , true );
            SetStyle( ControlStyles.ResizeRedraw , true );
            SetStyle( ControlStyles.AllPaintingInWmPaint , true );
            SetStyle( ControlStyles.UserPaint , true );

            // Replaces the twelve items set in InitializeComponent with the live and math channel
            // list. Because of this, the selection comes from the default edge source and not from
            // the earlier SelectedIndex of 4.
            m_objSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
            string l_objSource = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE;
            int l_index = FindItemInDropDown( m_objSourceDropDown , l_objSource );
            // FindItemInDropDown returns -1 when the default is not in the list, and then the
            // first item is selected instead. Every drop-down lookup in this class uses the same
            // fallback to index 0.
            m_objSourceDropDown.SelectedIndex = ( l_index > -1 ) ? l_index : 0;

            string l_strUnits = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS;
            // The units drop-down keeps its two items, Percentage and Absolute. The default units
            // string must equal one of them exactly, or index 0 is selected.
            l_index = FindItemInDropDown( m_edgeSourceUnitsDropDown , l_strUnits );
            m_edgeSourceUnitsDropDown.SelectedIndex = ( l_index > -1 ) ? l_index : 0;

            // Sets the knob models to their percentage ranges before InitConnections subscribes to
            // model property changes.
            InitBeltaraDisplays();

            // After this call, the pane reacts to changes in both the core-saturation settings and
            // the common inputs.
            InitConnections();
        }

        // Disposes objects used by the pane
        protected override void Dispose( bool disposing )
        {
            // disposing is false when the call comes from a finalizer. Owned components are
            // released only on an explicit dispose.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the controls and sets their captions, items, positions and handlers. Several of
        /// the items and values set here are later replaced by Initialize and InitBeltaraDisplays.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_deskewButton = new BeltaraPushButton();
            this.m_mathDestDropDown = new BeltaraDropDown();
            this.m_onOffPanel = new BeltaraPanelEx();
            this.m_edgeSourceUnitsDropDown = new BeltaraDropDown();
            this.m_refLevelBeltaraDisplay = new PWRMPKControl();
            this.m_hysBeltaraDisplay = new PWRMPKControl();
            this.m_objSourceDropDown = new BeltaraDropDown();
            this.m_edgeSourceLabel = new BeltaraLabel();
            this.m_onOffPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = ButtonTypes.Normal;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font( "Arial" , 9F , System.Drawing.FontStyle.Bold );
            this.m_deskewButton.Location = new System.Drawing.Point( 699 , 88 );
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size( 65 , 48 );
            this.m_deskewButton.SizeMode = ControlSizeOption.ClipControl;
            this.m_deskewButton.TabIndex = 2;
            this.m_deskewButton.Text = "PWR:Config:Inductance:Deskew:Button";
            this.m_deskewButton.UICurrentStringValue = null;
            this.m_deskewButton.UIParamID = null;
            this.m_deskewButton.UIParamIndex = 0;
            this.m_deskewButton.VectorImageSource = null;
            this.m_deskewButton.Click += new System.EventHandler( this.m_deskewButton_Click );
            // 
            // m_mathDestDropDown
            // 
            this.m_mathDestDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_mathDestDropDown.Caption = "Math Destination";
            this.m_mathDestDropDown.CaptionSource = CaptionSourceOption.Custom;
            this.m_mathDestDropDown.Font = new System.Drawing.Font( "Arial" , 9.75F , System.Drawing.FontStyle.Regular , System.Drawing.GraphicsUnit.Point , ( ( byte )( 0 ) ) );
            this.m_mathDestDropDown.Items = new string[] {
                "Math1",
                "Math2",
                "Math3",
                "Math4"};
            this.m_mathDestDropDown.ListItemSource = CaptionSourceOption.Custom;
            this.m_mathDestDropDown.Location = new System.Drawing.Point( 692 , 152 );
            this.m_mathDestDropDown.Name = "m_mathDestDropDown";
            this.m_mathDestDropDown.SelectedIndex = ( ( long )( 0 ) );
            this.m_mathDestDropDown.Size = new System.Drawing.Size( 80 , 56 );
            this.m_mathDestDropDown.SizeMode = ControlSizeOption.FixedSize;
            this.m_mathDestDropDown.TabIndex = 38;
            this.m_mathDestDropDown.Text = "PWR:Config:Inductance:MathDestination:DropDown";
            this.m_mathDestDropDown.UICurrentEnum = ( ( long )( 0 ) );
            this.m_mathDestDropDown.UICurrentEnumIndex = ( ( long )( 0 ) );
            this.m_mathDestDropDown.UICurrentNumericValue = ( ( object )( 0 ) );
            this.m_mathDestDropDown.UICurrentStringValue = "";
            this.m_mathDestDropDown.UIParamID = null;
            this.m_mathDestDropDown.UIParamIndex = -1;
            this.m_mathDestDropDown.ChangeString += new ChangeStringHandler( this.m_mathDestDropDown_ChangeString );
            // 
            // m_onOffPanel
            // 
            this.m_onOffPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_onOffPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_onOffPanel.Controls.Add( this.m_edgeSourceUnitsDropDown );
            this.m_onOffPanel.Controls.Add( this.m_refLevelBeltaraDisplay );
            this.m_onOffPanel.Controls.Add( this.m_hysBeltaraDisplay );
            this.m_onOffPanel.Controls.Add( this.m_objSourceDropDown );
            this.m_onOffPanel.Controls.Add( this.m_edgeSourceLabel );
            this.m_onOffPanel.Location = new System.Drawing.Point( 97 , 50 );
            this.m_onOffPanel.Name = "m_onOffPanel";
            this.m_onOffPanel.Size = new System.Drawing.Size( 590 , 190 );
            this.m_onOffPanel.TabIndex = 39;
            this.m_onOffPanel.Text = "PWR:Config:Inductance:OnOffLevel:Panel";
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = CaptionSourceOption.Custom;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font( "Arial" , 9.75F , System.Drawing.FontStyle.Regular , System.Drawing.GraphicsUnit.Point , ( ( byte )( 0 ) ) );
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
                "Percentage",
                "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = CaptionSourceOption.Custom;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point( 164 , 28 );
            this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = ( ( long )( 0 ) );
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size( 104 , 44 );
            this.m_edgeSourceUnitsDropDown.SizeMode = ControlSizeOption.FixedSize;
            this.m_edgeSourceUnitsDropDown.TabIndex = 27;
            this.m_edgeSourceUnitsDropDown.Text = "PWR:Config:Inductance:OnOffLevel:Units1:DropDown";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = ( ( long )( 0 ) );
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = ( ( long )( 0 ) );
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = ( ( object )( 0 ) );
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ChangeString += new ChangeStringHandler( this.m_edgeSourceUnitsDropDown_ChangeString );
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = CaptionSourceOption.ParamInfo;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font( "Arial Narrow" , 8.25F , System.Drawing.FontStyle.Bold , System.Drawing.GraphicsUnit.Point , ( ( byte )( 0 ) ) );
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point( 144 , 82 );
            this.m_refLevelBeltaraDisplay.MPKConnection = MPKConnectionType.KnobA;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size( 122 , 40 );
            this.m_refLevelBeltaraDisplay.TabIndex = 28;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:Inductance:OnOffLevel:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = CaptionSourceOption.ParamInfo;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font( "Arial Narrow" , 8.25F , System.Drawing.FontStyle.Bold , System.Drawing.GraphicsUnit.Point , ( ( byte )( 0 ) ) );
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point( 144 , 138 );
            this.m_hysBeltaraDisplay.MPKConnection = MPKConnectionType.KnobB;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size( 120 , 40 );
            this.m_hysBeltaraDisplay.TabIndex = 29;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:Inductance:OnOffLevel:Hys:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_objSourceDropDown
            // 
            this.m_objSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objSourceDropDown.Caption = "Source";
            this.m_objSourceDropDown.CaptionSource = CaptionSourceOption.Custom;
            this.m_objSourceDropDown.Font = new System.Drawing.Font( "Arial" , 9.75F , System.Drawing.FontStyle.Regular , System.Drawing.GraphicsUnit.Point , ( ( byte )( 0 ) ) );
            this.m_objSourceDropDown.Items = new string[] {
                "Ch1",
                "Ch2",
                "Ch3",
                "Ch4",
                "Math1",
                "Math2",
                "Math3",
                "Math4",
                "Ref1",
                "Ref2",
                "Ref3",
                "Ref4"};
            this.m_objSourceDropDown.ListItemSource = CaptionSourceOption.Custom;
            this.m_objSourceDropDown.Location = new System.Drawing.Point( 35 , 28 );
            this.m_objSourceDropDown.Name = "m_objSourceDropDown";
            this.m_objSourceDropDown.SelectedIndex = ( ( long )( 4 ) );
            this.m_objSourceDropDown.Size = new System.Drawing.Size( 80 , 44 );
            this.m_objSourceDropDown.SizeMode = ControlSizeOption.FixedSize;
            this.m_objSourceDropDown.TabIndex = 40;
            this.m_objSourceDropDown.Text = "PWR:Config:Inductance:OnOffLevel:VoltageSource:DropDown";
            this.m_objSourceDropDown.UICurrentEnum = ( ( long )( 0 ) );
            this.m_objSourceDropDown.UICurrentEnumIndex = ( ( long )( 0 ) );
            this.m_objSourceDropDown.UICurrentNumericValue = ( ( object )( 0 ) );
            this.m_objSourceDropDown.UICurrentStringValue = "";
            this.m_objSourceDropDown.UIParamID = null;
            this.m_objSourceDropDown.UIParamIndex = -1;
            this.m_objSourceDropDown.ChangeString += new ChangeStringHandler( this.m_objSourceDropDown_ChangeString );
            // 
            // m_edgeSourceLabel
            // 
            this.m_edgeSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceLabel.Font = new System.Drawing.Font( "Arial" , 9F , System.Drawing.FontStyle.Bold );
            this.m_edgeSourceLabel.Location = new System.Drawing.Point( 113 , 8 );
            this.m_edgeSourceLabel.Name = "m_edgeSourceLabel";
            this.m_edgeSourceLabel.Size = new System.Drawing.Size( 80 , 16 );
            this.m_edgeSourceLabel.TabIndex = 41;
            this.m_edgeSourceLabel.Text = "Edge Source";
            // 
            // InductanceConfigPane
            // 
            this.Controls.Add( this.m_onOffPanel );
            this.Controls.Add( this.m_mathDestDropDown );
            this.Controls.Add( this.m_deskewButton );
            this.Name = "InductanceConfigPane";
            this.Size = new System.Drawing.Size( 816 , 256 );
            this.m_onOffPanel.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Both knob models start in percentage form, matching the units branch of
        /// MeasConfig_PropertyChanged. Ref level runs from 10 to 90 and hysteresis from 5 to 40,
        /// both in steps of 10 and shown with "%". Both models report changes to
        /// UpdateDisplayValueInModel, which tells them apart by sender.
        /// </summary>
        private void InitBeltaraDisplays()
        {
            m_refLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate( UpdateDisplayValueInModel );
            m_refLevelBeltaraDisplay.Model.MaximumValue = 90;
            m_refLevelBeltaraDisplay.Model.MinimumValue = 10;
            m_refLevelBeltaraDisplay.Model.Resolution = 10;
            m_refLevelBeltaraDisplay.Model.FineResolution = 10;
            m_refLevelBeltaraDisplay.Model.Units = "%";
            m_refLevelBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL;
            m_refLevelBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL;
            m_refLevelBeltaraDisplay.UICurrentStringValue = "5";
            m_refLevelBeltaraDisplay.UIParamIndex = 0;
            m_refLevelBeltaraDisplay.Caption = "Ref Level";
            m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";

            m_hysBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate( UpdateDisplayValueInModel );
            m_hysBeltaraDisplay.Model.MaximumValue = 40;
            m_hysBeltaraDisplay.Model.MinimumValue = 5;
            m_hysBeltaraDisplay.Model.Resolution = 10;
            m_hysBeltaraDisplay.Model.FineResolution = 10;
            m_hysBeltaraDisplay.Model.Units = "%";
            m_hysBeltaraDisplay.Model.Value = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL;
            m_hysBeltaraDisplay.UICurrentNumericValue = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL;
            m_hysBeltaraDisplay.UICurrentStringValue = "5";
            m_hysBeltaraDisplay.UIParamIndex = 0;
            m_hysBeltaraDisplay.Caption = "Hysteresis";
            m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// Looked up on each access from the application's data controller rather than stored in a
        /// field.
        /// </summary>
        private CoreSaturationAlgorithm Model
        {
            get
            {
                return PWR2App.Application.DataController.CoreSaturationConfigInterface;
            }
        }

        #endregion

        #region Connections & Events

        // Initializes the connections between the pane and the associated models
        private void InitConnections()
        {
            // The pane listens to two sources. The core-saturation settings drive its own
            // controls. The common inputs supply the source type, which decides which channel list
            // the edge source drop-down shows.
            Model.PropertyChange += new PWRPropertyChangedEventHandler( MeasConfig_PropertyChanged );
            PWR2App.Application.DataController.CommonInputsConfigInterface.PropertyChange += new PWRPropertyChangedEventHandler( Source_PropertyChanged );
        }

        /// <summary>
        /// Routes a knob value into the model. The same value goes to either the percentage
        /// property or the absolute property, depending on the model's current units string. If the
        /// units match neither constant, nothing is written. Example: with Absolute units, turning
        /// the hysteresis knob to 1.5 sets CoreSaturationInductanceAbsoluteHysterisis to 1.5.
        /// </summary>
        private void UpdateDisplayValueInModel( object sender , double p_Value )
        {
            if ( sender != null )
            {
                // Only the two knob models are subscribed to this handler in InitBeltaraDisplays,
                // so the sender is one of them. The reference comparisons below pick which knob
                // fired.
                PWRKnobControllerModel l_beltaraKnob = ( PWRKnobControllerModel )sender;
                if ( l_beltaraKnob == m_refLevelBeltaraDisplay.Model)
                {
                    // The units are read from the model, not from the drop-down, so the target
                    // property follows the model's state.
                    string l_units = Model.CoreSaturationInductanceUnits;

                    if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE.Equals( l_units ) )
                    {
                        Model.CoreSaturationInductanceRefLevel = p_Value;
                    }
                    if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE.Equals( l_units ) )
                    {
                        Model.CoreSaturationInductanceAbsoluteRefLevel = p_Value;
                    }
                }

                else if ( l_beltaraKnob == m_hysBeltaraDisplay.Model )
                {
                    string l_units = Model.CoreSaturationInductanceUnits;

                    if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE.Equals( l_units ) )
                    {
                        Model.CoreSaturationInductanceHysterisis = p_Value;
                    }
                    if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE.Equals( l_units ) )
                    {
                        Model.CoreSaturationInductanceAbsoluteHysterisis = p_Value;
                    }
                }
            }
        }

        //event handler for the Deskew button's click 
        private void m_deskewButton_Click( object sender , EventArgs e )
        {
            // With NoAIL set, the control window is reached through PWRAppCW.AppCW. Otherwise it
            // is looked up through AILClass by the application name. Both paths show the deskew
            // config pane.
            if ( PWR2App.NoAIL )
            {
                ( PWRAppCW.AppCW as PWRAppCW ).SetDeskewConfigPaneVisible( true );
            }
            else
            {
                PWRBeltaraApplication pwrApp = AILClass.Instance.GetApplication( PWR2App.Application.AppName ) as PWRBeltaraApplication;
                PWRAppCW pwrCW = pwrApp.GetControlWindow() as PWRAppCW;
                pwrCW.SetDeskewConfigPaneVisible( true );
            }
        }

        //event handler for the math destination drop down's change
        private void m_mathDestDropDown_ChangeString( object p_objParent , string p_strValue )
        {
            // Writes straight to the model. The model's property change then returns through
            // MeasConfig_PropertyChanged, which reselects the matching item.
            Model.CoreSaturationMathDestination = p_strValue;
        }
        private void m_objSourceDropDown_ChangeString( object p_objParent , string p_strValue )
        {
            // Stores the chosen edge source in the model. The model's change comes back through
            // MeasConfig_PropertyChanged, which reselects the matching item.
            Model.CoreSaturationInductanceedgeSource = p_strValue;
        }

        private void m_edgeSourceUnitsDropDown_ChangeString( object p_objParent , string p_strValue )
        {
            // Changing units in the model also triggers the knob range swap in
            // MeasConfig_PropertyChanged.
            Model.CoreSaturationInductanceUnits = p_strValue;
        }

        /// <summary>
        /// Linear, case-sensitive search that returns the first matching index. It returns -1 when
        /// the item is absent or the list is empty. Example: searching for "Ch3" in the twelve-item
        /// source list returns 2. Every caller turns -1 into index 0.
        /// </summary>
        private int FindItemInDropDown( BeltaraDropDown p_dropDown , string p_findItem )
        {
            string[] items = p_dropDown.Items;
            int index = -1;
            for ( int i = 0 ; i < items.Length ; i++ )
            {
                if ( items[i].Equals( p_findItem ) )
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void LocateControls( BeltaraButtonPad p_controls , string p_id , bool p_bool )
        {
            BeltaraRadioButton ctrl;
            foreach ( Control childcontrol in p_controls.Controls )
            {
                if ( childcontrol is BeltaraRadioButton )
                {
                    ctrl = ( BeltaraRadioButton )childcontrol;
                    if ( ctrl.ButtonText.Equals( p_id ) )
                    {
                        ctrl.Checked = p_bool;
                    }
                }
            }
        }

        //event handler to listen to any change in property in the Measurement Config interface model
        private void MeasConfig_PropertyChanged( object sender , PWRPropertyChangedEventArgs e )
        {
            // Model events can arrive on another thread. In that case the handler re-posts itself
            // with BeginInvoke, so control updates only run on the thread that owns the pane.
            if ( !this.InvokeRequired )
            {
                string propertyName = e.PropertyName;

                //To update display pane config controls for a change in math destinations
                if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_MATH_DESTINATION ) )
                {
                    // NewValue is cast to string, so this property is expected to carry a string
                    // value.
                    string math_des = ( string )e.NewValue;
                    int index = FindItemInDropDown( m_mathDestDropDown , math_des );
                    m_mathDestDropDown.SelectedIndex = ( index > -1 ) ? index : 0;
                }

                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_EDGE_SOURCE ) )
                {
                    string src = ( string )e.NewValue;
                    int index = FindItemInDropDown( m_objSourceDropDown , src );
                    m_objSourceDropDown.SelectedIndex = ( index > -1 ) ? index : 0;
                }

                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_UNITS ) )
                {
                    string unitstr = ( string )e.NewValue;
                    int index = FindItemInDropDown( m_edgeSourceUnitsDropDown , unitstr );
                    // The drop-down is reselected first, and the knob ranges are changed after it.
                    m_edgeSourceUnitsDropDown.SelectedIndex = ( index > -1 ) ? index : 0;

                    // Switching units also swaps each knob's range, step, value and unit text.
                    // Percentage gives ref level 10 to 90 and hysteresis 5 to 40, both in steps of
                    // 10, matching InitBeltaraDisplays. Absolute gives ref level -5990 to 5990 V
                    // and hysteresis 0 to 3000 V, both in steps of 0.01. A units string matching
                    // neither constant leaves the knobs as they are.
                    if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE.Equals( unitstr ) )
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits( m_refLevelBeltaraDisplay , 10 , 90 , 10 , 10 , Model.CoreSaturationInductanceRefLevel , "%" );
                        PWR2App.Application.ChangeBeltaraDisplayUnits( m_hysBeltaraDisplay , 5 , 40 , 10 , 10 , Model.CoreSaturationInductanceHysterisi , "%" );
                    }
                    else if ( PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE.Equals( unitstr ) )
                    {
                        PWR2App.Application.ChangeBeltaraDisplayUnits( m_refLevelBeltaraDisplay , -5990 , 5990 , 0.01 , 0.01 , Model.CoreSaturationInductanceAbsoluteRefLevel , "V" );
                        PWR2App.Application.ChangeBeltaraDisplayUnits( m_hysBeltaraDisplay , 0 , 3000 , 0.01 , 0.01 , Model.CoreSaturationInductanceAbsoluteHysterisis , "V" );
                    }
                }
                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_REF_LEVEL ) )
                {
                    // KeypadMode is true only while the value is written, and only in stress mode.
                    // It is reset to false straight after.
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble( e.NewValue );
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }

                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_HYSTERISIS ) )
                {
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_hysBeltaraDisplay.Model.Value = Convert.ToDouble( e.NewValue );
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }                
                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_ABSOLUTE_REF_LEVEL ) )
                {
                    // The absolute reference level goes into the same knob as the percentage one.
                    // Which form the knob shows depends on the range last set by the units branch.
                    m_refLevelBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_refLevelBeltaraDisplay.Model.Value = Convert.ToDouble( e.NewValue );
                    m_refLevelBeltaraDisplay.Model.KeypadMode = false;
                }

                else if ( propertyName.Equals( PropertyNameConstants.CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS ) )
                {
                    // Same pattern as the percentage hysteresis branch, writing into the same
                    // hysteresis knob.
                    m_hysBeltaraDisplay.Model.KeypadMode = PWR2App.Application.InStressMode;
                    m_hysBeltaraDisplay.Model.Value = Convert.ToDouble( e.NewValue );
                    m_hysBeltaraDisplay.Model.KeypadMode = false;
                }
            }
            else
            {
                // BeginInvoke returns at once. The same sender and event args are handled again
                // later on the UI thread.
                BeginInvoke( new PWRPropertyChangedEventHandler( MeasConfig_PropertyChanged ) , new object[] { sender , e } );
            }
        }

        // Event handler to listen to the changes in property in the Common Inputs interface model
        private void Source_PropertyChanged( object sender , PWRPropertyChangedEventArgs e )
        {
            if ( !this.InvokeRequired )
            {
                string propertyName = e.PropertyName;

                // Only the source type property is handled. Other common-input properties are
                // ignored.
                if ( propertyName.Equals( CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE ) )
                {
                    string type = ( string )e.NewValue;

                    // A live source type shows the live and math channels and selects the default
                    // edge source. Any other type shows the reference channels and selects REF1.
                    if ( type.Equals( Constants_Fields.SOURCE_TYPE_LIVE ) )
                    {
                        m_objSourceDropDown.Items = Constants_Fields.CHANNELS_LIVE_MATH;
                        // From here on, type holds the item to select rather than the source type.
                        type = DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE;
                    }
                    else
                    {
                        m_objSourceDropDown.Items = Constants_Fields.CHANNELS_REF;
                        type = Constants_Fields.REF1;
                    }

                    int index = FindItemInDropDown( m_objSourceDropDown , type );
                    // After Items is replaced, the selection is set to the wanted entry, or to
                    // index 0 if that entry is missing.
                    m_objSourceDropDown.SelectedIndex = ( index > -1 ) ? index : 0;
                }
            }
            else
            {
                // Same thread handoff as in MeasConfig_PropertyChanged.
                BeginInvoke( new PWRPropertyChangedEventHandler( Source_PropertyChanged ) , new object[] { sender , e } );
            }
        }

        #endregion
    }
}
