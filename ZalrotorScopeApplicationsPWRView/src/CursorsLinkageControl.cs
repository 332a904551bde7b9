/*
 * A panel with a caption, a hit display and three momentary buttons (Prev, Link and Next), which
 * turns each button press into one event carrying one of three fixed strings. Construction builds
 * and places the child controls, then makes the panel's own background transparent. The three
 * click handlers follow the same order: store the chosen string, wrap it in a
 * ClickArgCursorsLinkageControl, then call the subscribers attached through
 * OnCursorLinkageControlClick. The owner can also reach each child control through the handle
 * properties.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
#endregion

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Summary description for CursorsLinkageControl.
    /// </summary>
    public class CursorsLinkageControl : System.Windows.Forms.UserControl
    {
        #region Public Member Variables

        /// <summary>
        /// These strings are the only values ever placed in ClickArgCursorsLinkageControl.ItemName;
        /// listeners compare against them, so renaming one changes what they see.
        /// </summary>
        public static readonly string m_strLinkButtonClick = "LinkButtonClick";//default
        public static readonly string m_strPrevButtonClick = "PrevButtonClick";
        public static readonly string m_strNextButtonClick = "NextButtonClick";
        #endregion
        #region Members
        /// <summary>
        /// Children sit on a 240 by 104 panel. Prev, Link and Next are 56 wide at x 0, 92 and 184,
        /// so Next ends exactly at 240. The label and display are 120 wide at x 60, leaving 60 on
        /// each side, which centres them.
        /// </summary>
        private System.Windows.Forms.Label m_CursorLinkageLabel;
        private PWRMPKControl m_objAppBeltaraDisplay;
        private BeltaraPushButton m_objLinkButton;
        private BeltaraPushButton m_objPrevButton;
        private BeltaraPushButton m_objNextButton;
        /// <summary>
        /// Backing delegate for the event; it stays null until the first subscriber is added, and
        /// the add and remove accessors combine into it.
        /// </summary>
        private CursorLinkageControlClick m_CursorLinkageControlClick;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Starts as the Link choice, so before any press the selection reads as Link.
        /// </summary>
        private string strCurrentSelection = m_strLinkButtonClick;
        #endregion
        public CursorsLinkageControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The style must be set before BackColor is made transparent, since a control without
            // it rejects a transparent back colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Every child also sets a transparent BackColor in InitializeComponent, so whatever
            // lies behind the panel shows through all of it.
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, and Control's own Dispose also
            // disposes the controls held in Controls.
            base.Dispose(disposing);
        }
        #region private void InitializeComponent()
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CursorLinkageLabel = new System.Windows.Forms.Label();
            this.m_objAppBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
            this.m_objLinkButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objPrevButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objNextButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.SuspendLayout();
            //
            // m_CursorLinkageLabel
            //
            this.m_CursorLinkageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_CursorLinkageLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_CursorLinkageLabel.Location = new System.Drawing.Point(60, 0);
            this.m_CursorLinkageLabel.Name = "m_CursorLinkageLabel";
            this.m_CursorLinkageLabel.Size = new System.Drawing.Size(120, 16);
            this.m_CursorLinkageLabel.TabIndex = 0;
            this.m_CursorLinkageLabel.Text = "Cursor Linkage";
            this.m_CursorLinkageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // m_AppBeltaraDisplay
            //
            this.m_objAppBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objAppBeltaraDisplay.Caption = "Hits";
            this.m_objAppBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objAppBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objAppBeltaraDisplay.Location = new System.Drawing.Point(60, 23);
            this.m_objAppBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ControlAndCategory;
            this.m_objAppBeltaraDisplay.Name = "m_objAppBeltaraDisplay";
            this.m_objAppBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_objAppBeltaraDisplay.TabIndex = 1;
            this.m_objAppBeltaraDisplay.Text = "PWR:PlotPanels:CursorLinkage:AppBeltaraDisplay";
            this.m_objAppBeltaraDisplay.UIParamIndex = 0;
            this.m_objAppBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.m_AppBeltaraDisplay_ChangeValue);
            //
            // m_LinkButton
            //
            this.m_objLinkButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objLinkButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.IsNotLabelButton;
            this.m_objLinkButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.MomentaryMode;
            this.m_objLinkButton.ButtonText = "Link";
            this.m_objLinkButton.Caption = "Label";
            this.m_objLinkButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objLinkButton.Location = new System.Drawing.Point(92, 75);
            this.m_objLinkButton.Name = "m_objLinkButton";
            this.m_objLinkButton.Size = new System.Drawing.Size(56, 28);
            this.m_objLinkButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ExtraSmall;
            this.m_objLinkButton.TabIndex = 2;
            this.m_objLinkButton.Text = "PWR:PlotPanels:CursorLinkage:Link:Button";
            this.m_objLinkButton.UICurrentStringValue = null;
            this.m_objLinkButton.UIParamID = null;
            this.m_objLinkButton.UIParamIndex = 0;
            this.m_objLinkButton.VectorImageSource = null;
            this.m_objLinkButton.Click += new System.EventHandler(this.m_LinkButton_Click);
            //
            // m_PrevButton
            //
            this.m_objPrevButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objPrevButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.IsNotLabelButton;
            this.m_objPrevButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.MomentaryMode;
            this.m_objPrevButton.ButtonText = "<<Prev";
            this.m_objPrevButton.Caption = "Label";
            this.m_objPrevButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objPrevButton.Location = new System.Drawing.Point(0, 75);
            this.m_objPrevButton.Name = "m_objPrevButton";
            this.m_objPrevButton.Size = new System.Drawing.Size(56, 28);
            this.m_objPrevButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ExtraSmall;
            this.m_objPrevButton.TabIndex = 3;
            this.m_objPrevButton.Text = "PWR:PlotPanels:CursorLinkage:Prev:Button";
            this.m_objPrevButton.UICurrentStringValue = null;
            this.m_objPrevButton.UIParamID = null;
            this.m_objPrevButton.UIParamIndex = 0;
            this.m_objPrevButton.VectorImageSource = null;
            this.m_objPrevButton.Click += new System.EventHandler(this.m_PrevButton_Click);
            //
            // m_NextButton
            //
            this.m_objNextButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objNextButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.IsNotLabelButton;
            this.m_objNextButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.MomentaryMode;
            this.m_objNextButton.ButtonText = "Next>>";
            this.m_objNextButton.Caption = "Label";
            this.m_objNextButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objNextButton.Location = new System.Drawing.Point(184, 75);
            this.m_objNextButton.Name = "m_objNextButton";
            this.m_objNextButton.Size = new System.Drawing.Size(56, 28);
            this.m_objNextButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ExtraSmall;
            this.m_objNextButton.TabIndex = 4;
            this.m_objNextButton.Text = "PWR:PlotPanels:CursorLinkage:Next:Button";
            this.m_objNextButton.UICurrentStringValue = null;
            this.m_objNextButton.UIParamID = null;
            this.m_objNextButton.UIParamIndex = 0;
            this.m_objNextButton.VectorImageSource = null;
            this.m_objNextButton.Click += new System.EventHandler(this.m_NextButton_Click);
            //
            // CursorLinkageControl
            //
            this.Controls.Add(this.m_objNextButton);
            this.Controls.Add(this.m_objPrevButton);
            this.Controls.Add(this.m_objLinkButton);
            this.Controls.Add(this.m_objAppBeltaraDisplay);
            this.Controls.Add(this.m_CursorLinkageLabel);
            this.Name = "CursorsLinkageControl";
            this.Size = new System.Drawing.Size(240, 104);
            this.ResumeLayout(false);
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Exposed so the owner can change the buttons and hit display directly; clicks still reach
        /// listeners only through OnCursorLinkageControlClick.
        /// </summary>
        public BeltaraPushButton NextButtonHandle
        {
            get
            {
                return m_objNextButton;
            }
        }
        public BeltaraPushButton PrevButtonHandle
        {
            get
            {
                return m_objPrevButton;
            }
        }
        public BeltaraPushButton LinkButtonHandle
        {
            get
            {
                return m_objLinkButton;
            }
        }
        public PWRMPKControl BeltaraDisplayHandle
        {
            get
            {
                return m_objAppBeltaraDisplay;
            }
            
        }
        #endregion
        #region Event CursorLinkageControlClick
        /// <summary>
        /// Subscribers receive the pressed button as obj, because each handler passes its own
        /// sender through rather than this control.
        /// </summary>
        public delegate void CursorLinkageControlClick(object obj, ClickArgCursorsLinkageControl e);
        /// <summary>
        /// Custom accessors mean the event has no field of its own; subscribers are stored and
        /// invoked only through m_CursorLinkageControlClick.
        /// </summary>
        public event CursorLinkageControlClick OnCursorLinkageControlClick
        {
            // Synchronized locks on this instance, so add and remove from different threads cannot
            // lose a subscription while the delegate is combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_CursorLinkageControlClick += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_CursorLinkageControlClick -= value;
            }
        }

        #endregion
        #region Event Triggers
        /// <summary>
        /// Subscribed to the display's ChangeValue in InitializeComponent.
        /// </summary>
        private void m_AppBeltaraDisplay_ChangeValue(object p_objParent, object p_objValue)
        {
        }
        /// <summary>
        /// Each handler records the choice in strCurrentSelection before raising the event, so the
        /// last button pressed is kept even though only the args carry it out.
        /// </summary>
        private void m_LinkButton_Click(object sender, System.EventArgs e)
        {
            strCurrentSelection = m_strLinkButtonClick;

            // A new args object is built on every press, so a listener that holds one keeps the
            // value from that press.
            ClickArgCursorsLinkageControl args = new ClickArgCursorsLinkageControl(strCurrentSelection);
            // The event field is checked for null, so a click before any handler is
            // attached raises nothing.
            CursorLinkageControlClick handler = m_CursorLinkageControlClick;
            if (handler != null)
                handler(sender, args);
        }
        private void m_PrevButton_Click(object sender, System.EventArgs e)
        {

            strCurrentSelection = m_strPrevButtonClick;

            ClickArgCursorsLinkageControl args = new ClickArgCursorsLinkageControl(strCurrentSelection);
            // Copying the field into a local first means a remove on another thread between the
            // null test and the call cannot leave the call on null.
            CursorLinkageControlClick handler = m_CursorLinkageControlClick;
            if (handler != null)
                handler(sender, args);
        }
        private void m_NextButton_Click(object sender, System.EventArgs e)
        {
            // Same sequence as Link and Prev; only the string stored here differs.
            strCurrentSelection = m_strNextButtonClick;

            ClickArgCursorsLinkageControl args = new ClickArgCursorsLinkageControl(strCurrentSelection);
            CursorLinkageControlClick handler = m_CursorLinkageControlClick;
            if (handler != null)
                handler(sender, args);
        }
        #endregion
    }
}
