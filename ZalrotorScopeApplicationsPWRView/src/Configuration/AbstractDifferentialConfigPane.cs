/*
 * Abstract base pane that builds a fixed control layout for a differential configuration and
 * leaves its behaviour to derived panes through virtual hooks and the abstract GetModel. The
 * constructor runs designer setup, then Initialize, which sets the range and default for the
 * reference-level and hysteresis displays and subscribes both to the single
 * UpdateDisplayValueInModel hook. It then calls the InitConnections hook. The dropdown-change and
 * value-change handlers here are empty, so nothing reaches a model unless a derived pane overrides
 * them. The deskew button only opens the deskew configuration pane on the PWR control window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;


namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	/**
 	 * AbstractDifferentialConfigPane class holds all the user interface controls required to build the Abstract
     * Differential configuration
 	 */
    public abstract class AbstractDifferentialConfigPane : NavigationBasePane
    {

        #region --------- local variable declaration ------

        /// <summary>
        /// This object is used to store the controls DropDown
        /// </summary>
        protected BeltaraDropDown    m_edgeSourceUnitsDropDown;
        /// <summary>
        /// This object is used to store the controls RefLevelBeltaraDisplay
        /// </summary>
        protected PWRMPKControl m_refLevelBeltaraDisplay        ;
        /// <summary>
        /// This object is used to store the controls HystBeltaraDisplay
        /// </summary>
        protected PWRMPKControl m_hysBeltaraDisplay             ;
        /// <summary>
        /// This object is used to store the controls DeskewButton
        /// </summary>
        private   BeltaraPushButton  m_deskewButton              ;
        /// <summary>
        /// This object is used to store the controls DispInnerPanel
        /// </summary>
        private   BeltaraPanel m_innerPanel            ;
        /// <summary>
        /// This object is used to store the controls MathDestinationDropDown
        /// </summary>
        protected   BeltaraDropDown    m_mathDestinationDropDown;
        /// <summary>
        /// This object is used to store the controls EdgeLevelLabel
        /// </summary>
        private BeltaraLabel m_edgeLevelLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Gets the model the derived pane works on.
        /// </summary>
        protected abstract object GetModel();

        #region--- constructor and init ---

        /// <summary>
        /// class constructor 
        /// </summary>
        public AbstractDifferentialConfigPane()
        {
            // InitializeComponent must run before Initialize, because InitBeltaraDisplays dereferences
            // the designer-created controls.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The initialize member of AbstractDifferentialConfigPane class. 
        /// </summary>
        private void Initialize()
        {
            // Both calls are virtual and run from the base constructor, so a derived override
            // executes before the derived class's own constructor body has assigned its fields.
            InitBeltaraDisplays();
            InitConnections();
            // Setting the inner panel transparent lets the pane's background show through behind
            // the grouped edge-level controls.
            m_innerPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Inits the beltara displays.
        /// </summary>
        protected virtual void InitBeltaraDisplays()
        {
            // Set up the RefLevel ----------------
            m_refLevelBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // The reference level accepts 1 to 99 percent in whole steps and starts at 50.
            m_refLevelBeltaraDisplay.Model.MaximumValue = 99;
            m_refLevelBeltaraDisplay.Model.MinimumValue = 1;
            m_refLevelBeltaraDisplay.Model.Resolution = 1;
            m_refLevelBeltaraDisplay.Model.FineResolution = 1;
            m_refLevelBeltaraDisplay.Model.Units = "%";
            m_refLevelBeltaraDisplay.Model.Value = 50;

            // The UI numeric and string values repeat the model's starting value, so the control
            // shows 50 before any change arrives.
            m_refLevelBeltaraDisplay.UICurrentNumericValue = 50;
            m_refLevelBeltaraDisplay.UICurrentStringValue = "50";
            m_refLevelBeltaraDisplay.UIParamIndex = 0;
            m_refLevelBeltaraDisplay.Caption = "Ref Level";
            m_refLevelBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
            
            // Set up the Hys ----------------------
            m_hysBeltaraDisplay.Model.ValueChangedEvent += new ValueChangedDelegate(UpdateDisplayValueInModel);
            // Hysteresis accepts 5 to 50 percent in whole steps and starts at 10, and its UI
            // values are seeded to match in the same way.
            m_hysBeltaraDisplay.Model.MaximumValue = 50;
            m_hysBeltaraDisplay.Model.MinimumValue = 5;
            m_hysBeltaraDisplay.Model.Resolution = 1;
            m_hysBeltaraDisplay.Model.FineResolution = 1;
            m_hysBeltaraDisplay.Model.Units = "%";
            m_hysBeltaraDisplay.Model.Value = 10;
            m_hysBeltaraDisplay.UICurrentNumericValue = 10;
            m_hysBeltaraDisplay.UICurrentStringValue = "10";
            m_hysBeltaraDisplay.UIParamIndex = 0;
            m_hysBeltaraDisplay.Caption = "Hysteresis";
            m_hysBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
        }

        /// <summary>
        /// update the model each time we have a valuechange event from PWRMPK control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="p_Value"></param>
        protected virtual void UpdateDisplayValueInModel(object sender, double p_Value)
        {
        }
        /// <summary>
        /// CLass assembled of the control that has an MPK attached and meant 
        /// to communicate with the IAILParamCollection
        /// Unit events are used inside the App but need to propogate to the Model which is the defining
        /// factor of the state of the application. The commiunication then follows 
        /// Control -> Model ( via user interface ) -> Control ( via model change ) -> IAILParamCollection( via MPK association )
        /// </summary>
        protected virtual void InitConnections()
        {

        }

        #endregion 

        /// <summary>
        /// The designer container is released only on an explicit dispose; the finalizer path
        /// passes false and goes straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component_Designer_generated_code
        /// <summary>
        /// The units dropdown, both numeric displays and the edge label are placed inside the inner
        /// panel, while the math destination dropdown and deskew button sit directly on the pane.
        /// Layout is suspended for the whole setup and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_edgeSourceUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_refLevelBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_hysBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_mathDestinationDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_deskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_innerPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_edgeLevelLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_innerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(49, 25);
            this.m_edgeSourceUnitsDropDown.Name = "m_edgeSourceUnitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = 0;
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(104, 44);
            this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_edgeSourceUnitsDropDown.TabIndex = 30;
            this.m_edgeSourceUnitsDropDown.Text = "PWR:Config:AbstractDifferential:Units:DropDown";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = 0;
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = "";
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_edgeSourceUnitsDropDown_ChangeString);
            // 
            // m_refLevelBeltaraDisplay
            // 
            this.m_refLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USERDEFINED;
            this.m_refLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplay.Location = new System.Drawing.Point(30, 80);
            this.m_refLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.EditFocus;
            this.m_refLevelBeltaraDisplay.Name = "m_refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
            this.m_refLevelBeltaraDisplay.TabIndex = 31;
            this.m_refLevelBeltaraDisplay.Text = "PWR:Config:AbstractDifferential:RefLevel:BeltaraDisplay";
            this.m_refLevelBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_hysBeltaraDisplay
            // 
            this.m_hysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplay.Caption = "Hysteresis";
            this.m_hysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.USERDEFINED;
            this.m_hysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplay.Location = new System.Drawing.Point(30, 136);
            this.m_hysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.UpperThreshold;
            this.m_hysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_hysBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_hysBeltaraDisplay.TabIndex = 32;
            this.m_hysBeltaraDisplay.Text = "PWR:Config:AbstractDifferential:Hysteresis:BeltaraDisplay";
            this.m_hysBeltaraDisplay.UIParamIndex = 0;
            // 
            // m_mathDestinationDropDown
            // 
            this.m_mathDestinationDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_mathDestinationDropDown.Caption = "Math Destination";
            this.m_mathDestinationDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_mathDestinationDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_mathDestinationDropDown.Items = new string[] {
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_mathDestinationDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_mathDestinationDropDown.Location = new System.Drawing.Point(692, 152);
            this.m_mathDestinationDropDown.Name = "m_mathDestinationDropDown";
            this.m_mathDestinationDropDown.SelectedIndex = 0;
            this.m_mathDestinationDropDown.Size = new System.Drawing.Size(80, 56);
            this.m_mathDestinationDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SMALL;
            this.m_mathDestinationDropDown.TabIndex = 40;
            this.m_mathDestinationDropDown.Text = "PWR:Config:AbstractDifferential:MathDestination:DropDown";
            this.m_mathDestinationDropDown.UICurrentEnum = ((long)(0));
            this.m_mathDestinationDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_mathDestinationDropDown.UICurrentNumericValue = 0;
            this.m_mathDestinationDropDown.UICurrentStringValue = "";
            this.m_mathDestinationDropDown.UIParamID = null;
            this.m_mathDestinationDropDown.UIParamIndex = -1;
            this.m_mathDestinationDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_mathDestinationDropDown_ChangeString);
            // 
            // m_deskewButton
            // 
            this.m_deskewButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NoRadio;
            this.m_deskewButton.ButtonText = "Deskew";
            this.m_deskewButton.Caption = "Utility";
            this.m_deskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_deskewButton.Location = new System.Drawing.Point(699, 88);
            this.m_deskewButton.Name = "m_deskewButton";
            this.m_deskewButton.Size = new System.Drawing.Size(65, 48);
            this.m_deskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_deskewButton.TabIndex = 39;
            this.m_deskewButton.Text = "PWR:Config:AbstractDifferential:Deskew:Button";
            this.m_deskewButton.UICurrentStringValue = null;
            this.m_deskewButton.UIParamID = null;
            this.m_deskewButton.UIParamIndex = 0;
            this.m_deskewButton.VectorImageSource = null;
            this.m_deskewButton.Click += new System.EventHandler(this.m_deskewButton_Click);
            // 
            // m_innerPanel
            // 
            this.m_innerPanel.Controls.Add(this.m_edgeLevelLabel);
            this.m_innerPanel.Controls.Add(this.m_hysBeltaraDisplay);
            this.m_innerPanel.Controls.Add(this.m_refLevelBeltaraDisplay);
            this.m_innerPanel.Controls.Add(this.m_edgeSourceUnitsDropDown);
            this.m_innerPanel.Location = new System.Drawing.Point(97, 50);
            this.m_innerPanel.Name = "m_innerPanel";
            this.m_innerPanel.Size = new System.Drawing.Size(590, 190);
            this.m_innerPanel.TabIndex = 41;
            this.m_innerPanel.Text = "PWR:AbstractDifferentialConfig:Inner:Panel";
            // 
            // m_edgeLevelLabel
            // 
            this.m_edgeLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeLevelLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_edgeLevelLabel.Location = new System.Drawing.Point(65, 8);
            this.m_edgeLevelLabel.Name = "m_edgeLevelLabel";
            this.m_edgeLevelLabel.Size = new System.Drawing.Size(73, 16);
            this.m_edgeLevelLabel.TabIndex = 42;
            this.m_edgeLevelLabel.Text = "Edge Level";
            // 
            // AbstractDifferentialConfigPane
            // 
            this.Controls.Add(this.m_innerPanel);
            this.Controls.Add(this.m_mathDestinationDropDown);
            this.Controls.Add(this.m_deskewButton);
            this.Name = "AbstractDifferentialConfigPane";
            this.Size = new System.Drawing.Size(808, 248);
            this.m_innerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region --- local event handlerss ---

        /// <summary>
        /// The handler receives notification of change of the text containedin the 
        /// edge source units dropdown.
        /// </summary>
        protected virtual void m_edgeSourceUnitsDropDown_ChangeString(
            object p_objParent,
             string p_strValue)
        {

        }

        /// <summary>
        /// Empty hook raised by the math destination dropdown, whose items are Math1 to Math4; a
        /// derived pane overrides it to act on the choice.
        /// </summary>
        protected virtual void m_mathDestinationDropDown_ChangeString(
            object p_objParent,
             string p_strValue)
        {

        }

        /// <summary>
        /// When the deskew button is clicked, set the deskew config panel in the Control Window to be visible.
        /// </summary>
        protected virtual void m_deskewButton_Click(object sender, System.EventArgs e)
        {
            // When there is no AIL, the static control window is used directly and the application
            // lookup is skipped.
            if (PWR2App.NoAIL)
            {
                PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
                // Returning here keeps the no-AIL case from falling through to the AIL application
                // lookup below.
                return;
            }
            // This requires the application registered under AppName to be a PWRBeltaraApplication
            // whose control window is a PWRAppCW. Otherwise the as casts yield null and the next
            // calls throw NullReferenceException.
            PWRBeltaraApplication pwrBeltaraApp = Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.GetApplication(PWR2App.Application.AppName) as Zalrotor.Scope.Applications.PWR.View.PWRBeltaraApplication;
            // The control window is taken from the application instance registered under the PWR
            // application name, not from the static AppCW used in the no-AIL branch.
            PWRAppCW         pwrAppCW  = pwrBeltaraApp.GetControlWindow() as PWRAppCW;
            pwrAppCW.SetDeskewConfigPaneVisible(true);
        }

        /// <summary>
        /// Small helper method to find a item from available list in a drop down.
        /// </summary>
        protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // This is a linear, case-sensitive exact match that returns the first matching index,
            // or -1 when nothing matches. For example, with items {"Percentage","Absolute"},
            // "Absolute" gives 1 and "absolute" gives -1. A null Items array or a null element
            // throws NullReferenceException.
            string[] ddList = p_dropDown.Items;
            int foundIdx = -1;
            for (int idx = 0; idx < ddList.Length; idx++)
            {
                if (ddList[idx].Equals(p_findItem))
                {
                    foundIdx = idx;
                    // Stopping at the first hit means that when an item appears twice, the lower
                    // index is returned.
                    break;
                }
            }
            return foundIdx;
        }

        #endregion
    }
}
