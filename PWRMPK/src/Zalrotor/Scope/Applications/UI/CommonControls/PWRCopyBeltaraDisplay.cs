using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.UI.MPKManager;
using Zalrotor.Scope.ISDBClient;
using System.Diagnostics;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;
using System.Drawing.Drawing2D;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
    /// <summary>
    /// Represents winform graphical BeltaraDisplay control
    /// This is used in Range,Delay,Thresold,Vertical ISDB controls etc.
    /// Different types of BeltaraDisplays can be created by specifying the sizeMode value differently
    /// </summary>
    public class PWRCopyBeltaraDisplay : UserControl, ICommonControlBase, IImageManager
    {
        //This constant is used in mouse wheel event handler
        private const int m_iWHEEL_DELTA = 120;

        //This  holds the value of the editbox height
        const int m_iTextboxHeight = 20;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        // event object that get triggered when keypad popups and inc/dec buttons
        // are pressed
        public event NotifyIncDecButtonPressHandler NotifyIncDecButtonPress;

        /// <summary>
        /// The single artwork object holding named graphic parts (buttons with up and down images,
        /// keypad, focus frame, MPK marks, black-and-white line art). State changes only toggle the
        /// IsVisible flags of these parts; the draw routines then paint them and the mouse handlers
        /// hit-test them through this same instance.
        /// </summary>
        private PWRMPK.PaintingNameSpace.PWRDisplayGraphic m_objBeltaraDisplay = new PWRMPK.PaintingNameSpace.PWRDisplayGraphic();

        // This is used to track the parameter for MPK assignment
        // by UI.MpkManager
        private CMPKAssignments.MPKAssignmentNotify m_delMPKAssignments = null;

        // This holds the UI parameter
        private CISDBParameter m_objISDBParam = null;

        // This holds the index of MPKTopMode or MPKBottomMode parameter
        // to control the mode options of MPK 
        protected CISDBParameter m_objISDBMPKMode = null;
        /// <summary>
        /// Slot of the extAppMgr.MPKMode parameter that belongs to this control: MPKConnection sets
        /// 0 for MPK_Top, 1 for MPK_Bottom and -1 for None. IncDecMode writes nothing while it is
        /// -1, and UpdateISDBData applies only notifications whose index equals this value.
        /// </summary>
        protected int m_iMPKModeIndex = -1;

        //Graphic transforms of the control
        private Matrix m_objTransform = null;
        /// <summary>
        /// Transform returned by the keypad Paint call in the focused layouts; like the others
        /// below it stays null until the matching part has been painted once.
        /// </summary>
        private Matrix m_objKPDTransform = null;
        /// <summary>
        /// The increment and decrement transforms are written by the draw routines and read back by
        /// BeltaraDisplay_MouseDown, which measures the button bounding boxes in them to decide
        /// whether a click landed on a button, so hit-testing uses the geometry of the most recent
        /// paint.
        /// </summary>
        private Matrix m_objIncBTNsTransform = null;
        private Matrix m_objDecBTNsTransform = null;
        private Matrix m_objMPKTransform = null;
        private Matrix m_objEditTransform = null;

        //This flag used to do the repositioning for the child controls based on resizing of the control
        private bool m_bDoRepos = true;

        //Variable used to store the edit control boundaries for all the sizemodes in focus
        private Rectangle m_rectEdit;
        //Variable used to store the edit control boundaries for all the sizemodes except in focus
        private Rectangle m_rectEditNoFocus;

        //Destination points calculated to draw sizemode variations
        private RectangleF m_rectDestinationF = new RectangleF();

        // Store the mouse hitting areas of display graphic
        private MouseHitAreas m_eMousehits;

        //forces control to assign the assigned parameter or not
        private bool m_bMPKAssign = false;

        //This flag is used to indicate the state of the control whether it has focus or not
        //True: has focus, False: no focus
        private bool m_bFocusFlag = false;

        //This flag is used to indicate the state of the MPK assignments for this control
        //True if assigned otherwise false
        private bool m_bMPKConnected = false;

        // previous value broadcast
        private Object m_objOldNumericValue = null;

        // variables to store the offsets when mpkconnectiontype property changes
        private MPKType m_eMPKType = MPKType.eMPKTop;

        // Holds the control style information
        private ControlSizeOption m_eControlSizeMode = ControlSizeOption.Normal;

        // Group of properties
        #region :: Behavior ::

        // holds the uiparamid of the UI parameter
        private String m_strUIParamID = null;

        // holds the instrument index of the UI parameter
        private Int32 m_iUIParamIndex;

        // holds the string value of the UI parameter
        private String m_strUICurrentStringValue = null;

        // holds the numeric value of the UI parameter
        private Object m_objUICurrentNumericValue = null;

        /// <summary>
        /// Matches the signature of both ISDB notification handlers so that each can wrap itself
        /// and re-post the same notification object to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void UIUpdateDelegate(CNotifyChangedParameterData p_parameterData);

        //Returns and set the caption of the textbox
        private string m_strCaption = null;

        //Returns and sets the caption Source values
        private CaptionSourceOption m_eCaptionSource = CaptionSourceOption.Long;

        // Tells the control it is read only or not
        private Boolean m_bReadOnly = false;

        // This property defines the MPK Connection type
        private MPKConnectionType m_eMPKConnectionType = MPKConnectionType.None;
        #endregion

        // This property defines the incdec mode type
        protected IncDecType m_eIncDecType = IncDecType.Coarse;

        // holds the enabled state of the increment and decrement buttons
        private bool m_bIncDecButtonEnable = true;

        // holds the association information between subcontrols
        private String m_strBuddyParam = null;
        /// <summary>
        /// Buddy index defaults to -1; SetMPKAssignment writes the buddy ID and this index into the
        /// MPK slot opposite to the one this control uses.
        /// </summary>
        private int m_iBuddyIndex = -1;

        // holds the height value of the BeltaraDisplay graphic control
        private float m_fHeight = 0;

        //To show the popup when double click
        private bool m_bShowPopup = false;

        // Tells whether the MPK indicator is drawn in the normal size mode
        protected bool bShowAB;

        /// <summary>
        /// creates a new instance of the BeltaraDisplay class
        /// </summary>
        public PWRCopyBeltaraDisplay()
        {
            // InitializeComponent must run first so that BeltaraDisplayLabel exists before its back
            // color is set below.
            InitializeComponent();
            // The field is set directly, not through Caption, so the label keeps the text given by
            // InitializeComponent, which is the same string.
            m_strCaption = "BeltaraDisplay";

            // Enable transparency in this control
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Transparent back color is required for this control
            this.BackColor = this.BeltaraDisplayLabel.BackColor = Color.Transparent;

            // Prevent windows from erasing the background
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose passes true; the finalizer path must not touch other
            // managed objects, so the ISDB and MPK unhooking is kept inside this branch.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Ends the registrations made by Connect and MPKConnection, so later notifications
                // from the parameter database or the MPK assignments are no longer routed to this
                // instance.
                DisconnectISDBConnections();
            }
            // The base class is disposed after this control has released its own registrations.
            base.Dispose(disposing);
        }

        //This method removes the ISDB parameters connection
        //and the MPK manager connection
        private void DisconnectISDBConnections()
        {
            // A fresh delegate is built for removal; it compares equal to the one passed to
            // AddNotification in Connect because delegate equality is by target instance and
            // method.
            if (m_objISDBParam != null)
            {
                m_objISDBParam.RemoveNotification(new ISDBParameterNotify(UpdateISDBParamData));
            }
            if (m_objISDBMPKMode != null)
            {
                // The mode handler was added by MPKConnection when it bound extAppMgr.MPKMode; it
                // is removed the same way, with a new but equal delegate.
                m_objISDBMPKMode.RemoveNotification(new ISDBParameterNotify(UpdateISDBData));
            }
            if (m_delMPKAssignments != null)
            {
                // The delegate is only in a CMPKAssignments list while the connection type is Top
                // or Bottom, and m_eMPKType names that list.
                if (m_eMPKConnectionType != MPKConnectionType.None)
                {
                    CMPKAssignments.RemoveMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                }
                // Clearing the field lets a later MPKConnection change build and register a new
                // delegate from scratch.
                m_delMPKAssignments = null;
            }
        }

        /// <summary>
        /// The BeltaraDisplayLabel Control for Tekdisplay class
        /// </summary>
        private System.Windows.Forms.Label BeltaraDisplayLabel;

        /// <summary>
        /// The textbox control for the Tekdisplay class
        /// </summary>
        protected System.Windows.Forms.TextBox BeltaraDisplayEdit;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BeltaraDisplayLabel = new System.Windows.Forms.Label();
            this.BeltaraDisplayEdit = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // BeltaraDisplayLabel
            // 
            this.BeltaraDisplayLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.BeltaraDisplayLabel.BackColor = System.Drawing.SystemColors.Control;
            this.BeltaraDisplayLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BeltaraDisplayLabel.Location = new System.Drawing.Point(16, 8);
            this.BeltaraDisplayLabel.Name = "BeltaraDisplayLabel";
            this.BeltaraDisplayLabel.Size = new System.Drawing.Size(62, 16);
            this.BeltaraDisplayLabel.TabIndex = 1;
            this.BeltaraDisplayLabel.Text = "BeltaraDisplay";
            this.BeltaraDisplayLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BeltaraDisplayLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BeltaraDisplayLabel_MouseDown);
            // 
            // BeltaraDisplayEdit
            // 
            this.BeltaraDisplayEdit.AutoSize = false;
            this.BeltaraDisplayEdit.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.BeltaraDisplayEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BeltaraDisplayEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BeltaraDisplayEdit.Location = new System.Drawing.Point(8, 32);
            this.BeltaraDisplayEdit.Name = "BeltaraDisplayEdit";
            this.BeltaraDisplayEdit.Size = new System.Drawing.Size(56, 16);
            this.BeltaraDisplayEdit.TabIndex = 0;
            this.BeltaraDisplayEdit.Text = "BeltaraDisplay";
            this.BeltaraDisplayEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.BeltaraDisplayEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeltaraDisplayEdit_KeyDown);
            this.BeltaraDisplayEdit.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.BeltaraDisplayEdit_MouseWheel);
            this.BeltaraDisplayEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BeltaraDisplayEdit_MouseDown);
            //
            // PWRCopyBeltaraDisplay
            //
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.BeltaraDisplayEdit);
            this.Controls.Add(this.BeltaraDisplayLabel);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "BeltaraDisplay";
            this.Size = new System.Drawing.Size(110, 75);
            this.Resize += new System.EventHandler(this.BeltaraDisplay_Resize);
            this.Enter += new System.EventHandler(this.BeltaraDisplay_Enter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BeltaraDisplay_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BeltaraDisplay_Paint);
            this.Leave += new System.EventHandler(this.BeltaraDisplay_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BeltaraDisplay_MouseDown);
            this.ResumeLayout(false);
        }

        // Group of properties
        #region :: Appearance::

        /// <summary>
        /// Gets or Sets the SizeMode value.
        /// Based on the sizemode value, the control may have diffrent
        /// set of subcontrols in different layout positions.
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(ControlSizeOption.Normal)
        ]
        public ControlSizeOption SizeMode
        {
            get { return m_eControlSizeMode; }
            set
            {
                m_eControlSizeMode = value;
                // ApplySizeMode switches on the field just stored, so the order matters; for Small
                // it also turns the increment and decrement buttons off and changes the edit font.
                ApplySizeMode();
            }
        }
        #endregion

        // Group of properties
        #region :: Behavior ::

        /// <summary>
        /// Gets or sets the ISDB parameter ID
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.All),
            DefaultValue(null),
            Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public String UIParamID
        {
            get { return m_strUIParamID; }
            set
            {
                // Setting the same ID again does nothing at all, not even a reconnect;
                // SetParamIdAndIndex calls Connect itself for that case.
                if (m_strUIParamID != value)
                {
                    m_strUIParamID = value;
                    // Connect(true) removes the notification from the previously bound parameter,
                    // binds the new one and registers on it.
                    Connect(true);
                    // The MPK slots are written only when the control has focus or the MPK already
                    // holds this ID, so an unfocused control does not take the MPK away from
                    // another one.
                    if (m_bFocusFlag || MPKParamMatch())
                    {
                        SetMPKAssignment();
                    }
                    // CheckMPKState then recomputes whether the MPK holds this exact ID and index
                    // and updates the mark and m_bMPKAssign accordingly.
                    CheckMPKState();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or Sets the ISDB index value
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(-1),
            Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public Int32 UIParamIndex
        {
            get { return m_iUIParamIndex; }
            set
            {
                // The index is stored without a range check; Connect clamps it to the parameter's
                // index count.
                m_iUIParamIndex = value;
                // With a parameter already bound, Connect(false) rebinds to the new index without
                // removing or adding a notification; UpdateISDBParamData compares each
                // notification against m_iUIParamIndex, so only updates for the new index are
                // applied.
                if (m_objISDBParam != null)
                {
                    Connect(false);
                }
                else
                {
                    // When nothing is bound yet, Connect(true) both binds and registers the
                    // notification.
                    Connect(true);
                }
                // Unlike the UIParamID setter, the MPK state is refreshed only while focused, and
                // the slots are written only if m_bMPKAssign is already set.
                if (m_bFocusFlag)
                {
                    if (m_bMPKAssign)
                    {
                        SetMPKAssignment();
                    }
                    CheckMPKState();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the current string value displayed in the textbox
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(null),
            Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public String UICurrentStringValue
        {
            get { return m_strUICurrentStringValue; }
            set
            {
                // With a bound parameter the value is written to the database and cached; the edit
                // box is not touched here and is refreshed by UpdateISDBParamData, Connect or
                // focus leave.
                if (m_objISDBParam != null)
                {
                    m_objISDBParam.StringValue = value;
                    m_strUICurrentStringValue = value;
                }
                else if (m_strUIParamID == null || m_strUIParamID == string.Empty || m_strUIParamID.Length == 0)
                {
                    // With no ID at all the control acts as a plain text field: it stores and
                    // shows the value and raises ChangeValue. When an ID is set but no parameter
                    // is bound, the value is dropped.
                    m_strUICurrentStringValue = value;
                    BeltaraDisplayEdit.Text = value;
                    // The empty checks keep the last-character test below from indexing into an
                    // empty string.
                    if (BeltaraDisplayEdit.Text != string.Empty && BeltaraDisplayEdit.Text != null && BeltaraDisplayEdit.Text.Length != 0)
                    {
                        // A trailing 'u' is read as the micro prefix, and Replace then swaps every
                        // 'u' in the text for 'µ'; for example "2.5u" is shown as "2.5µ".
                        if (BeltaraDisplayEdit.Text[BeltaraDisplayEdit.Text.Length - 1] == 'u')
                        {
                            BeltaraDisplayEdit.Text = BeltaraDisplayEdit.Text.Replace('u', 'µ');
                        }
                    }

                    // ChangeValue receives the value as given, not the µ-converted text now in the
                    // edit box.
                    if (ChangeValue != null)
                    {
                        ChangeValue(this, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the current string value of the ISDB parameter with its unit
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(null)
        ]
        public String UICurrentStringValueWithUnit
        {
            get
            {
                // Returns null when no parameter is bound; unlike the edit box text, this unit
                // string is not passed through ASCIIToUnicodeConvertor.
                if (m_objISDBParam == null)
                {
                    return null;
                }
                return m_objISDBParam.StringValueWithUnit;
            }
        }

        /// <summary>
        /// Gets or sets the current numeric value
        /// This value will not notify to ISDB
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(null)
        ]
        public object UICurrentNumericValue
        {
            get { return m_objUICurrentNumericValue; }
            set
            {
                // The != between two object values compares references, so ChangeValue fires when
                // a different object arrives; Connect and UpdateISDBParamData pass the parameter's
                // StringValue, so in those paths this property holds a string.
                m_objUICurrentNumericValue = value;
                if (m_objOldNumericValue != m_objUICurrentNumericValue)
                {
                    if (ChangeValue != null)
                    {
                        ChangeValue(this, m_objUICurrentNumericValue);
                    }
                }
                // The last object is remembered so that assigning the same reference again does
                // not raise ChangeValue a second time.
                m_objOldNumericValue = m_objUICurrentNumericValue;
            }
        }

        /// <summary>
        /// Gets or Sets the caption
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(null)
        ]
        public String Caption
        {
            get { return m_strCaption; }
            // The chained assignment updates the label text and the cached caption together.
            set { BeltaraDisplayLabel.Text = m_strCaption = value; }
        }

        /// <summary>
        /// Gets or Sets the caption source from long or short captions
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(CaptionSourceOption.Long)
        ]
        public CaptionSourceOption CaptionSource
        {
            get { return m_eCaptionSource; }
            set
            {
                m_eCaptionSource = value;
                // The caption is refreshed from the bound parameter's short or long label; with
                // nothing bound only the choice is stored, and Connect applies it when a parameter
                // is bound later.
                switch (m_eCaptionSource)
                {
                    case CaptionSourceOption.Short:
                        {
                            if (m_objISDBParam != null)
                            {
                                Caption = m_objISDBParam.ShortLabel;
                            }
                        }
                        break;
                    case CaptionSourceOption.Long:
                        if (m_objISDBParam != null)
                        {
                            Caption = m_objISDBParam.LongLabel;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the groupbox read only state
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(false),
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public Boolean ReadOnly
        {
            get { return m_bReadOnly; }
            set
            {
                m_bReadOnly = value;
                // m_bReadOnly is already true when MPKConnection and IncDecButtonEnable run below,
                // so both setters force their off state (None, buttons hidden) whatever value is
                // passed, and MPKConnection also removes its MPK registrations.
                if (m_bReadOnly)
                {
                    // If the control has set to read only
                    // Code optimization techniques: group items below
                    // and repeat them in the else part
                    BeltaraDisplayEdit.BackColor = SystemColors.ControlDark;
                    BeltaraDisplayEdit.ForeColor = Color.White;
                    BeltaraDisplayEdit.Enabled = false;

                    // Make the mpk connection as none
                    MPKConnection = MPKConnectionType.None;

                    // Disable the increment and decrement buttons
                    IncDecButtonEnable = false;

                    // Clear all the variables
                    m_bMPKAssign = m_bFocusFlag = false;
                }
                else
                {
                    // Leaving read-only restores colours and enables the edit box, but the MPK
                    // connection and the buttons stay off until the caller sets MPKConnection and
                    // IncDecButtonEnable again.
                    BeltaraDisplayEdit.BackColor = SystemColors.ActiveBorder;
                    BeltaraDisplayEdit.ForeColor = SystemColors.ControlText;
                    BeltaraDisplayEdit.Enabled = true;
                }

                // Repositions and Redraws to get the graphics
                // have a look as readonly mode
                m_bDoRepos = true;
                // m_bDoRepos makes the next paint move the edit box and label onto the rectangles
                // that paint computes for the new state.
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the assigned MPK mode
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(MPKConnectionType.None),
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public MPKConnectionType MPKConnection
        {
            get { return m_eMPKConnectionType; }
            set
            {
                // In read-only mode the type is forced to None and the switch below still runs,
                // tearing down any MPK registration; otherwise an unchanged value returns at once
                // without repainting.
                if (m_bReadOnly)
                {
                    // If control is on read only mode
                    // Can not connect to the MPK connection type
                    m_eMPKConnectionType = MPKConnectionType.None;
                }
                else if (m_eMPKConnectionType != value)
                {
                    m_eMPKConnectionType = value;
                }
                else
                {
                    return;
                }

                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.upperMPK.IsVisible = true;
                        m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                        // Slot 0 of extAppMgr.MPKMode holds the coarse or fine mode for the top
                        // MPK.
                        m_iMPKModeIndex = 0;

                        // add MPKmode modes to work with the MPK
                        if (m_delMPKAssignments == null)
                        {
                            // The delegate is created once and reused when the connection moves
                            // between Top and Bottom.
                            m_delMPKAssignments = new CMPKAssignments.MPKAssignmentNotify(this.UpdateMPKAssignments);
                        }

                        // The delegate is removed from the list named by the old m_eMPKType before
                        // being added to the new one, so it sits in only one list; for example a
                        // change from Top to Bottom takes it off the top list and puts it on the
                        // bottom list.
                        if (m_delMPKAssignments != null)
                        {
                            CMPKAssignments.RemoveMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                            m_eMPKType = MPKType.eMPKTop;
                            CMPKAssignments.AddMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                        }

                        // The mode parameter is looked up and subscribed only when the field is
                        // null; switching between Top and Bottom keeps the same binding and
                        // changes only m_iMPKModeIndex.
                        if (m_objISDBMPKMode == null)
                        {
                            m_objISDBMPKMode = CISDBClient.ISDBParameter["extAppMgr.MPKMode"];
                            if (m_objISDBMPKMode != null)
                            {
                                m_objISDBMPKMode.AddNotification(new ISDBParameterNotify(UpdateISDBData));
                            }
                        }
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.upperMPK.IsVisible = false;
                        m_objBeltaraDisplay.lowerMPK.IsVisible = true;
                        // Slot 1 of extAppMgr.MPKMode holds the mode for the bottom MPK.
                        m_iMPKModeIndex = 1;

                        // add MPKmode modes to work with the MPK
                        if (m_delMPKAssignments == null)
                        {
                            m_delMPKAssignments = new CMPKAssignments.MPKAssignmentNotify(this.UpdateMPKAssignments);
                        }

                        if (m_delMPKAssignments != null)
                        {
                            CMPKAssignments.RemoveMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                            m_eMPKType = MPKType.eMPKBottom;
                            CMPKAssignments.AddMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                        }

                        if (m_objISDBMPKMode == null)
                        {
                            m_objISDBMPKMode = CISDBClient.ISDBParameter["extAppMgr.MPKMode"];
                            if (m_objISDBMPKMode != null)
                            {
                                m_objISDBMPKMode.AddNotification(new ISDBParameterNotify(UpdateISDBData));
                            }
                        }
                        break;
                    // None (or any other value) hides both MPK marks, clears the mode slot and
                    // drops the MPK assignment delegate after removing it from its list.
                    default:
                        m_objBeltaraDisplay.upperMPK.IsVisible = false;
                        m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                        m_iMPKModeIndex = -1;

                        if (m_delMPKAssignments != null)
                        {
                            CMPKAssignments.RemoveMPKAssignmentNotification(m_eMPKType, m_delMPKAssignments);
                            m_delMPKAssignments = null;
                        }

                        // Only the handler added in the Top and Bottom branches is removed here.
                        if (m_objISDBMPKMode != null)
                        {
                            m_objISDBMPKMode.RemoveNotification(new ISDBParameterNotify(UpdateISDBData));
                        }
                        break;
                }

                // Repositions and Redraws to get the graphics
                // have a look as readonly mode
                m_bDoRepos = true;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or Sets the IncDecButton Enable 
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            RefreshProperties(RefreshProperties.Repaint),
            DefaultValue(true)
        ]
        public bool IncDecButtonEnable
        {
            get { return m_bIncDecButtonEnable; }
            set
            {
                // If sizemode is small then set to false
                // else to user requested
                if (m_eControlSizeMode == ControlSizeOption.Small || m_bReadOnly)
                {
                    // Small size and read-only mode both force the buttons off whatever the caller
                    // asked for.
                    m_bIncDecButtonEnable = false;
                }
                else
                {
                    m_bIncDecButtonEnable = value;
                }

                // Only the "up" images are made visible; MouseDown swaps in the matching "down"
                // image during a press and MouseUp swaps it back.
                if (m_bIncDecButtonEnable)
                {
                    m_objBeltaraDisplay.btnDecUp.IsVisible = true;
                    m_objBeltaraDisplay.btnDecDwn.IsVisible = false;
                    m_objBeltaraDisplay.btnIncUp.IsVisible = true;
                    m_objBeltaraDisplay.btnIncDwn.IsVisible = false;
                }
                else
                {
                    m_objBeltaraDisplay.btnDecUp.IsVisible = false;
                    m_objBeltaraDisplay.btnDecDwn.IsVisible = false;
                    m_objBeltaraDisplay.btnIncUp.IsVisible = false;
                    m_objBeltaraDisplay.btnIncDwn.IsVisible = false;
                }

                // Repositions and Redraws to get the graphics
                // have a look as readonly mode
                m_bDoRepos = true;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting the mode also writes it into this control's slot of extAppMgr.MPKMode: Coarse
        /// writes "EXTAPPcoarse" and any other value writes "EXTAPPfine". UpdateISDBData maps
        /// anything but "EXTAPPcoarse" back to ExtraFine, so a value written here returns as
        /// ExtraFine.
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(IncDecType.Coarse)
        ]
        protected IncDecType IncDecMode
        {
            get { return m_eIncDecType; }
            set
            {
                m_eIncDecType = value;
                // Nothing is written while the mode parameter is unbound or no slot is selected
                // (connection None).
                if (m_objISDBMPKMode != null && m_iMPKModeIndex != -1)
                {
                    if (m_eIncDecType == IncDecType.Coarse)
                    {
                        // The indexer picks the slot for this control's MPK, 0 for top or 1 for
                        // bottom.
                        m_objISDBMPKMode[m_iMPKModeIndex].StringValue = "EXTAPPcoarse";
                    }
                    else
                    {
                        m_objISDBMPKMode[m_iMPKModeIndex].StringValue = "EXTAPPfine";
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the buddy ISDB parameter ID
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(null),
            Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string BuddyParamID
        {
            get { return m_strBuddyParam; }
            set
            {
                // Same pattern as UIParamID but without a reconnect, because the buddy is never
                // displayed; it matters only when SetMPKAssignment fills the opposite MPK slot.
                if (m_strBuddyParam != value)
                {
                    m_strBuddyParam = value;
                    if (m_bFocusFlag || MPKParamMatch())
                    {
                        SetMPKAssignment();
                    }
                    CheckMPKState();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or Sets the buddy instrument index
        /// </summary>
        [
            Category("BeltaraControl"),
            Browsable(true),
            DefaultValue(-1),
            Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public int BuddyParamIndex
        {
            get { return m_iBuddyIndex; }
            set
            {
                // An unchanged index is ignored; a new one is pushed to the MPK only when focused
                // or when the MPK already shows this control's ID.
                if (m_iBuddyIndex != value)
                {
                    m_iBuddyIndex = value;
                    if (m_bFocusFlag || MPKParamMatch())
                    {
                        SetMPKAssignment();
                    }
                    CheckMPKState();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Shows the label value
        /// </summary>
        [
            Browsable(true),
            Category("BeltaraControl"),
            RefreshProperties(RefreshProperties.Repaint),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Gets Caption font
        /// </summary>
        [Browsable(false)]
        public Font CaptionFont
        {
            get { return BeltaraDisplayLabel.Font; }
        }

        /// <summary>
        /// Gets is this caption multi line
        /// </summary>
        [Browsable(false)]
        public bool IsCaptionMultiline
        {
            get
            {
                // Returns true only when the caption contains a line feed, for example
                // "Trigger\nLevel"; an empty caption gives false.
                if ((BeltaraDisplayLabel.Text != string.Empty) && (BeltaraDisplayLabel.Text.Length > 0) && (BeltaraDisplayLabel.Text != null))
                {
                    if (-1 == BeltaraDisplayLabel.Text.IndexOf("\n"))
                        return false;
                    else
                        return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets Graphic size described by the control tekdisplay
        /// </summary>
        [Browsable(false)]
        public Size GraphicSize
        {
            get
            {
                SizeF size;
                float iWidth;
                Graphics g;
                Matrix objMatrix;

                // Small measures the unscaled artwork: width from the left of the grayed display
                // to the right of the upper MPK mark, height of the grayed display.
                switch (m_eControlSizeMode)
                {
                    case ControlSizeOption.Small:
                        RectangleF rectDisplay = this.m_objBeltaraDisplay.displayGrayed.AllBoundingBox();
                        RectangleF rectUpperMPK = this.m_objBeltaraDisplay.upperMPK.AllBoundingBox();
                        size = new SizeF(rectUpperMPK.Right - rectDisplay.Left, rectDisplay.Height);
                        break;
                    default:
                        // Other sizes add a fixed 14 to the scaled width.
                        iWidth = 14;    //Approx

                        // A Graphics is created only to copy its current transform and is disposed
                        // at once; the copy is scaled by the same 1.38 and 1.5 factors the normal
                        // and large draw routines use, so the measured size matches their layout.
                        g = this.CreateGraphics();
                        objMatrix = g.Transform.Clone();
                        g.Dispose();
                        g = null;

                        objMatrix.Scale(1.38F, 1.5F);
                        RectangleF rect = this.m_objBeltaraDisplay.AllBoundingBox(objMatrix);

                        // With buttons the caption's height is taken off the whole scaled artwork;
                        // without buttons only the grayed display's height is used.
                        if (m_bIncDecButtonEnable == true)
                        {
                            size = new SizeF(rect.Width + iWidth, rect.Height - m_objBeltaraDisplay.displayCaption.AllBoundingBox(objMatrix).Height);
                        }
                        else
                        {
                            size = new SizeF(rect.Width + iWidth, m_objBeltaraDisplay.displayGrayed.AllBoundingBox(objMatrix).Height);
                        }
                        break;
                }
                // ToSize truncates the fractions, so a measured 52.7 by 30.4 becomes 52 by 30.
                return size.ToSize();
            }
        }
        #endregion

        #region :: ICommonControlBase Members ::

        /// <summary>
        /// Event that triggers when UI Child textbox value changes
        /// </summary>
        public event ChangeValueHandler ChangeValue;

        /// <summary>
        /// Renders the control onto an outside Graphics at its screen position: the artwork goes
        /// through an offscreen bitmap, and the edit text and caption are drawn with DrawString
        /// because child controls are not part of that bitmap. Returns false when hidden or given
        /// no Graphics, true after drawing.
        /// </summary>
        public bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            if (!this.Visible || null == p_objGrx)
            {
                return false;
            }

            // The draw routines called below update m_rectEdit, m_rectDestinationF, m_fHeight and
            // the button transforms as a side effect, exactly as a normal paint does.
            Bitmap objBmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            Graphics g = Graphics.FromImage(objBmp);

            Brush objBGBrush = null, objFGBrush = null;
            // ColorSchemes.Normal uses the colour artwork; every other scheme uses the
            // black-and-white line art.
            switch (p_eDrawMode)
            {
                case ColorSchemes.Normal:
                    switch (m_eControlSizeMode)
                    {
                        default:
                            DrawNormalSizeDisplay(g);
                            break;
                        case ControlSizeOption.Small:
                            DrawSmallSizeDisplay(g);
                            break;
                        case ControlSizeOption.Large:
                            DrawVariableSizeDisplay(g);
                            break;
                    }

                    // The brushes copy the edit box's current colours, so the white focus
                    // background or the dark read-only background appears in the image.
                    objBGBrush = new SolidBrush(BeltaraDisplayEdit.BackColor);
                    objFGBrush = new SolidBrush(BeltaraDisplayEdit.ForeColor);
                    break;

                default:

                    // The line art is made visible only for the duration of this draw and hidden
                    // again, so on-screen paints keep showing the colour artwork.
                    m_objBeltaraDisplay.BW_Line_Art.IsVisible = true;

                    switch (m_eControlSizeMode)
                    {
                        default:
                            DrawBWNormalSizeDisplay(g);
                            break;
                        case ControlSizeOption.Small:
                            DrawBWSmallSizeDisplay(g);
                            break;
                        case ControlSizeOption.Large:
                            DrawBWVariableSizeDisplay(g);
                            break;
                    }
                    // Hidden again right after drawing, before the text is added.
                    m_objBeltaraDisplay.BW_Line_Art.IsVisible = false;

                    objBGBrush = new SolidBrush(Color.Transparent);
                    objFGBrush = new SolidBrush(Color.Black);

                    break;
            }

            // The target Graphics is used in screen coordinates: the client origin is converted
            // with PointToScreen and the bitmap is drawn there.
            Point ptLocation = this.PointToScreen(new Point(0, 0));
            p_objGrx.DrawImage(objBmp, ptLocation);         //draw entire control artwork

            StringFormat objStrFormat = new StringFormat();
            objStrFormat.Alignment = StringAlignment.Center;

            //Draw the Editbox text
            m_rectEdit.Location = this.PointToScreen(BeltaraDisplayEdit.Location);
            // m_rectEdit is reused as scratch space for the edit box's screen rectangle; the next
            // paint recomputes it before RepositionCtrls reads it.
            m_rectEdit.Size = BeltaraDisplayEdit.Size;
            // The text rectangle is raised by one pixel relative to the edit box.
            m_rectEdit.Offset(0, -1);
            // The background is filled before the text so the text covers whatever the bitmap
            // holds at that spot; in the black-and-white scheme the fill is transparent.
            p_objGrx.FillRectangle(objBGBrush, m_rectEdit);
            p_objGrx.DrawString(BeltaraDisplayEdit.Text, BeltaraDisplayEdit.Font, objFGBrush, m_rectEdit, objStrFormat);

            //To display actual forecolor as per requirement

            objFGBrush.Dispose();
            objFGBrush = null;
            // The foreground brush is replaced with the label's colour for the caption.
            objFGBrush = new SolidBrush(BeltaraDisplayLabel.ForeColor);

            //Draw the Caption label
            m_rectEdit.Location = ptLocation;
            // The caption is drawn centred across the label's size, starting at the control's
            // screen origin.
            m_rectEdit.Size = BeltaraDisplayLabel.Size;
            p_objGrx.DrawString(BeltaraDisplayLabel.Text, BeltaraDisplayLabel.Font, objFGBrush, m_rectEdit, objStrFormat);

            objBGBrush.Dispose();
            objBGBrush = null;

            objFGBrush.Dispose();
            objFGBrush = null;

            objStrFormat.Dispose();
            objStrFormat = null;

            g.Dispose();
            g = null;

            objBmp.Dispose();
            objBmp = null;

            return true;
        }

        /// <summary>
        /// Raises NotifyIncDecButtonPress event
        /// </summary>
        /// <param name="iIncrVal"></param>
        /// <param name="eIncDecMode"></param>
        public virtual void IncrementValue(int iIncrVal, IncDecType eIncDecMode)
        {
            // With a bound parameter the step goes to the database as a relative change and keeps
            // its size and sign, so three wheel notches send 3. Without one, only the direction
            // reaches NotifyIncDecButtonPress: true for a positive step, false for zero or
            // negative.
            if (m_objISDBParam != null)
            {
                // Coarse uses Relative; Fine and ExtraFine both use RelativeFine.
                if (eIncDecMode == IncDecType.Coarse)
                    m_objISDBParam.Relative = iIncrVal;
                else
                    m_objISDBParam.RelativeFine = iIncrVal;
            }
            else
            {
                //Notify the relative change
                if (NotifyIncDecButtonPress != null)
                {
                    // The event is raised only if someone subscribed; otherwise the step is lost.
                    NotifyIncDecButtonPress((iIncrVal > 0) ? true : false, eIncDecMode);
                }
            }
        }

        /// <summary>
        /// Updates the UI Object values relevant to ISDB
        /// </summary>
        /// <param name="p_NotifyObject"></param>
        public virtual void UpdateISDBParamData(CNotifyChangedParameterData p_NotifyObject)
        {
            // On the UI thread the notification is applied directly; from any other thread it is
            // re-posted with BeginInvoke and this call returns at once, so the update happens
            // later.
            if (!InvokeRequired)
            {
                // if on timeout us the previous string value
                // if not use the recieved string value.
                if (((p_NotifyObject.EventType == EventType.eEVENT_SYNC) ||
                    (p_NotifyObject.EventType == EventType.eEVENT_ASYNC)) &&
                    (m_iUIParamIndex == p_NotifyObject.ParameterIndex))
                {
                    // Only sync and async events for the bound index are applied; other event
                    // types leave the shown value as it is. The index test also filters out
                    // notifications still arriving for an index bound earlier, since
                    // Connect(false) keeps the old registration.
                    m_strUICurrentStringValue = p_NotifyObject.StringValue;
                    // The edit box shows the value with its unit after character conversion, while
                    // m_strUICurrentStringValue keeps the value without unit.
                    BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(p_NotifyObject.StringValueWithUnit);
                    // Going through the property may raise ChangeValue.
                    UICurrentNumericValue = p_NotifyObject.StringValue;
                }
            }
            else
            {
                // The same method is wrapped and re-posted with the notification object as its
                // single argument.
                UIUpdateDelegate del = new UIUpdateDelegate(UpdateISDBParamData);
                // Invoke the delegate
                BeginInvoke(del, (object)p_NotifyObject);
            }
        }

        /// <summary>
        /// Updates the UI object values of this class wiht reference to the ISDB MPKMode parameter
        /// </summary>
        /// <param name="p_NotifyObject"></param>
        public virtual void UpdateISDBData(CNotifyChangedParameterData p_NotifyObject)
        {
            // Same thread handling as UpdateISDBParamData; only extAppMgr.MPKMode notifications
            // for this control's slot are applied.
            if (!InvokeRequired)
            {
                // if on timeout us the previous string value
                // if not use the recieved string value.
                if (((p_NotifyObject.EventType == EventType.eEVENT_SYNC) ||
                    (p_NotifyObject.EventType == EventType.eEVENT_ASYNC)) &&
                    (p_NotifyObject.ParameterName == "extAppMgr.MPKMode") &&
                    (p_NotifyObject.ParameterIndex == m_iMPKModeIndex))
                {
                    // Any value other than "EXTAPPcoarse" maps to ExtraFine. The field is set
                    // directly rather than through IncDecMode, so nothing is written back to the
                    // database.
                    if (p_NotifyObject.StringValue == "EXTAPPcoarse")
                    {
                        m_eIncDecType = IncDecType.Coarse;
                    }
                    else
                    {
                        m_eIncDecType = IncDecType.ExtraFine;
                    }
                }
            }
            else
            {
                UIUpdateDelegate del = new UIUpdateDelegate(UpdateISDBData);
                // Invoke the delegate
                BeginInvoke(del, (object)p_NotifyObject);
            }
        }

        /// <summary>
        /// Assigns the MPK
        /// </summary>
        public void AssignMPK()
        {
            // Needs a non-empty ID and a bound parameter; SetMPKAssignment further requires the
            // control to be visible.
            if (m_strUIParamID == null || m_strUIParamID == string.Empty || m_objISDBParam == null)
                return;

            // The flag makes the Small and Large layouts draw the MPK mark.
            m_bMPKAssign = true;

            SetMPKAssignment();
        }

        /// <summary>
        /// Removes the MPK assignment with this MPK 
        /// </summary>
        public void UnassignMPK()
        {
            // Same preconditions as AssignMPK; the flag is cleared even if the slot below is left
            // alone.
            if (m_strUIParamID == null || m_strUIParamID == string.Empty || m_objISDBParam == null)
                return;

            m_bMPKAssign = false;
            string strTempParamID = string.Empty;
            long lTempLongParameterIndex = -1;

            // With connection None neither slot is read, so the temporary ID stays empty and can
            // never equal the non-empty ID checked above, and nothing is cleared.
            if (m_eMPKConnectionType == MPKConnectionType.MPK_Top)
            {
                CMPKAssignments.GetMPKTop(ref strTempParamID, ref lTempLongParameterIndex);
            }
            else if (m_eMPKConnectionType == MPKConnectionType.MPK_Bottom)
            {
                CMPKAssignments.GetMPKBottom(ref strTempParamID, ref lTempLongParameterIndex);
            }

            // A slot is cleared only if it still holds this exact ID and index; for example if the
            // top slot holds the same ID with index 2 while this control shows index 1, it is left
            // alone.
            if (strTempParamID == m_strUIParamID && lTempLongParameterIndex == m_iUIParamIndex)
            {
                if (m_eMPKConnectionType == MPKConnectionType.MPK_Top)
                {
                    CMPKAssignments.SetMPKTop(string.Empty, -1);
                }
                else if (m_eMPKConnectionType == MPKConnectionType.MPK_Bottom)
                {
                    CMPKAssignments.SetMPKBottom(string.Empty, -1);
                }
            }
        }

        /// <summary>
        /// Called when remote UI MPK manager assigns parameters to the MPK 
        /// </summary>
        /// <param name="p_MPKNotifyType"></param>
        /// <param name="p_strParameterName"></param>
        /// <param name="p_lParameterIndex"></param>
        /// <param name="p_strISDBPrecisionFormat"></param>
        public void UpdateMPKAssignments(MPKNotifyType p_MPKNotifyType, string p_strParameterName, long p_lParameterIndex, string p_strISDBPrecisionFormat)
        {
            // Called through the delegate registered by MPKConnection whenever the MPK manager
            // changes an assignment; it only updates the mark visibility and m_bMPKAssign, then
            // repaints.
            switch (p_MPKNotifyType)
            {
                case MPKNotifyType.AssignUpperMPK:
                case MPKNotifyType.SwapUpperAndLowerMPK:
                    {
                        // Swap notices are handled like plain assignments; a match needs both ID
                        // and index. On a mismatch only the upper mark is hidden and the lower one
                        // keeps its state.
                        if (p_strParameterName == m_strUIParamID && m_iUIParamIndex == p_lParameterIndex)
                        {
                            m_objBeltaraDisplay.upperMPK.IsVisible = true;
                            m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                            m_bMPKAssign = true;
                        }
                        else
                        {
                            m_objBeltaraDisplay.upperMPK.IsVisible = false;
                            m_bMPKAssign = false;
                        }
                    }
                    break;
                // When the buddy takes the upper MPK, this control's upper mark is hidden and the
                // flag cleared.
                case MPKNotifyType.AssignUpperMPKBuddy:
                    {
                        m_objBeltaraDisplay.upperMPK.IsVisible = false;
                        m_bMPKAssign = false;
                    }
                    break;
                case MPKNotifyType.AssignLowerMPK:
                case MPKNotifyType.SwapLowerAndUpperMPK:
                    {
                        if (p_strParameterName == m_strUIParamID && m_iUIParamIndex == p_lParameterIndex)
                        {
                            m_objBeltaraDisplay.upperMPK.IsVisible = false;
                            m_objBeltaraDisplay.lowerMPK.IsVisible = true;
                            m_bMPKAssign = true;
                        }
                        else
                        {
                            m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                            m_bMPKAssign = false;
                        }
                    }
                    break;
                case MPKNotifyType.AssignLowerMPKBuddy:
                    {
                        m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                        m_bMPKAssign = false;
                    }
                    break;
                // Any other notice type hides both marks.
                default:
                    m_objBeltaraDisplay.upperMPK.IsVisible = false;
                    m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                    m_bMPKAssign = false;
                    break;
            }

            // The Small and Large layouts draw the mark from m_bMPKAssign, so a repaint is needed
            // to show the change.
            Invalidate();
        }

        /// <summary>
        /// Sets the param index to the UI parameter
        /// </summary>
        /// <param name="p_strParamID"></param>
        /// <param name="p_iParamIndex"></param>
        public void SetParamIdAndIndex(string p_strParamID, int p_iParamIndex)
        {
            // The index is stored first so the UIParamID setter connects to the right instance; if
            // the ID is unchanged the setter does nothing, so the new instance is connected here.
            m_iUIParamIndex = p_iParamIndex;
            if (m_strUIParamID == p_strParamID)
                Connect(true);
            UIParamID = p_strParamID;
        }

        /// <summary>
        /// Applies the StringLeft alignment to the textbox control
        /// This used in the VerticalBeltaraDisplay positioning class
        /// </summary>
        public void DoTextAlignmentForMyScope()
        {
            // Only the alignment changes; the layout and sizes are untouched.
            BeltaraDisplayEdit.TextAlign = HorizontalAlignment.Left;
        }
        #endregion

        #region :: Helper Routines ::
        /// <summary>
        /// Connects to the ISDB object
        /// </summary>
        /// <param name="p_bAddNotify"></param>
        protected virtual void Connect(Boolean p_bAddNotify)
        {
            // Any exception from the ISDB lookups is written to the trace and swallowed, so a
            // failure can leave the fields partly updated and the old notification removed.
            try
            {
                // A null ID skips the rebinding, but an already bound parameter is still re-read
                // below. An empty ID is not null and goes through the lookup.
                if (m_strUIParamID != null)
                {
                    if (m_objISDBParam != null)
                    {
                        // The old notification is removed only when a new one will be added, so
                        // Connect(false) keeps the existing registration in place.
                        if (p_bAddNotify)
                        {
                            m_objISDBParam.RemoveNotification(new ISDBParameterNotify(UpdateISDBParamData));
                        }
                    }

                    Int64 lNoofIndexes = -1;
                    // A count above zero means the parameter is indexed and one instance is picked
                    // below.
                    lNoofIndexes = CISDBClient.GetNoofIndexesForParameter(m_strUIParamID);
                    if (lNoofIndexes > 0)
                    {
                        // The index is clamped into range: with 4 indexes, 7 becomes 3 and -1
                        // becomes 0.
                        if (m_iUIParamIndex >= lNoofIndexes)
                        {
                            m_iUIParamIndex = (int)lNoofIndexes - 1;
                        }
                        else if (m_iUIParamIndex < 0)
                        {
                            m_iUIParamIndex = 0;
                        }
                        m_objISDBParam = CISDBClient.ISDBParameter[m_strUIParamID][m_iUIParamIndex];
                    }
                    else
                    {
                        // A parameter without indexes binds as a whole and the index becomes -1,
                        // so UpdateISDBParamData then applies only notifications carrying index
                        // -1.
                        m_iUIParamIndex = -1;
                        m_objISDBParam = CISDBClient.ISDBParameter[m_strUIParamID];
                    }

                    // An ID the database does not know leaves no parameter bound and returns
                    // before copying values or repainting.
                    if (m_objISDBParam == null)
                        return;

                    if (p_bAddNotify)
                    {
                        m_objISDBParam.AddNotification(new ISDBParameterNotify(UpdateISDBParamData));
                    }
                }

                if (m_objISDBParam != null)
                {
                    m_strUICurrentStringValue = m_objISDBParam.StringValue;

                    BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
                    // The caption is replaced only for Long and Short; other caption sources keep
                    // the current text.
                    if (m_eCaptionSource == CaptionSourceOption.Long)
                    {
                        Caption = m_objISDBParam.LongLabel;
                    }
                    else if (m_eCaptionSource == CaptionSourceOption.Short)
                    {
                        Caption = m_objISDBParam.ShortLabel;
                    }
                    // Going through the property raises ChangeValue when a different value object
                    // arrives.
                    UICurrentNumericValue = m_objISDBParam.StringValue;
                }

                this.Invalidate();
            }
            catch (Exception ex)
            {
                // Nothing is rethrown; callers cannot tell that the connect failed.
                Trace.WriteLine("Exception : Connect():" + ex.Message);
            }
        }

        /// <summary>
        /// Checks the MPK state of connection
        /// </summary>
        private void CheckMPKState()
        {
            // Without an MPK connection neither the flags nor the marks are changed.
            if (m_eMPKConnectionType == MPKConnectionType.None)
            {
                return;
            }
            // Needs an ID and a bound parameter; otherwise the previous state is kept.
            if (m_strUIParamID != null && m_objISDBParam != null)
            {
                // The old value is kept so the marks change and the control repaints only on a
                // transition between connected and not connected.
                bool bOldMPKConnected = m_bMPKConnected;
                String strParamID = "";
                Int64 iParamIndex = -1;
                m_bMPKConnected = false;

                if (m_eMPKConnectionType == MPKConnectionType.MPK_Top)
                {
                    CMPKAssignments.GetMPKTop(ref strParamID, ref iParamIndex);
                    // Connected requires both the ID and the index to match the slot, while
                    // MPKParamMatch checks the ID only.
                    m_bMPKConnected = (strParamID == m_strUIParamID) && (iParamIndex == m_iUIParamIndex);
                    if (bOldMPKConnected != m_bMPKConnected)
                    {
                        if (m_bMPKConnected)
                        {
                            m_objBeltaraDisplay.upperMPK.IsVisible = true;
                        }
                        else
                        {
                            m_objBeltaraDisplay.upperMPK.IsVisible = false;
                        }
                    }
                }
                else if (m_eMPKConnectionType == MPKConnectionType.MPK_Bottom)
                {
                    CMPKAssignments.GetMPKBottom(ref strParamID, ref iParamIndex);
                    m_bMPKConnected = (strParamID == m_strUIParamID) && (iParamIndex == m_iUIParamIndex);
                    if (bOldMPKConnected != m_bMPKConnected)
                    {
                        if (m_bMPKConnected)
                        {
                            m_objBeltaraDisplay.lowerMPK.IsVisible = true;
                        }
                        else
                        {
                            m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                        }
                    }
                }

                if (bOldMPKConnected != m_bMPKConnected)
                {
                    this.Invalidate();
                }
                // m_bMPKAssign follows the computed state, and the Small and Large layouts read it
                // to decide whether to draw the mark.
                m_bMPKAssign = m_bMPKConnected;
            }
        }

        /// <summary>
        /// Sets the MPK assignments with a value received from MPK Manager
        /// </summary>
        private void SetMPKAssignment()
        {
            // Hidden controls and controls without a bound parameter never write to the MPK slots.
            if (!this.Visible || m_objISDBParam == null)
                return;

            // One call fills both slots: for MPK_Top this parameter goes to the top and the buddy
            // to the bottom, and MPK_Bottom mirrors that. With buddy "x" index 2 the bottom
            // becomes ("x", 2); with no buddy it is cleared to ("", -1).
            if (m_eMPKConnectionType == MPKConnectionType.MPK_Top)
            {
                // A null ID leaves this control's own slot as it was while the opposite slot is
                // still written.
                if (m_strUIParamID != null)
                {
                    CMPKAssignments.SetMPKTop(m_strUIParamID, m_iUIParamIndex);
                }
                if (m_strBuddyParam != null)
                {
                    CMPKAssignments.SetMPKBottom(m_strBuddyParam, m_iBuddyIndex);
                }
                else
                {
                    CMPKAssignments.SetMPKBottom(string.Empty, -1);
                }
            }
            else if (m_eMPKConnectionType == MPKConnectionType.MPK_Bottom)
            {
                if (m_strUIParamID != null)
                {
                    CMPKAssignments.SetMPKBottom(m_strUIParamID, m_iUIParamIndex);
                }
                if (m_strBuddyParam != null)
                {
                    CMPKAssignments.SetMPKTop(m_strBuddyParam, m_iBuddyIndex);
                }
                else
                {
                    CMPKAssignments.SetMPKTop(string.Empty, -1);
                }
            }
        }

        /// <summary>
        /// Checks this instance of the control with the UI parameter id
        /// </summary>
        /// <returns></returns>
        private bool MPKParamMatch()
        {
            // Compares the ID only, so any index of the same parameter counts as a match.
            if (m_strUIParamID == null)
                return false;

            string strTmpParamID = string.Empty;
            long lTmpParameterIndex = -1;

            // With connection None no slot is read and the temporary ID stays empty, so only an
            // empty ID would match.
            if (m_eMPKConnectionType == MPKConnectionType.MPK_Top)
            {
                CMPKAssignments.GetMPKTop(ref strTmpParamID, ref lTmpParameterIndex);
            }
            else if (m_eMPKConnectionType == MPKConnectionType.MPK_Bottom)
            {
                CMPKAssignments.GetMPKBottom(ref strTmpParamID, ref lTmpParameterIndex);
            }

            // Case-sensitive string comparison against the slot's ID.
            if (m_strUIParamID == strTmpParamID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the middle mouse wheel press with two state toggles
        /// between Normal and ExtraFine IncDecTypes
        /// </summary>
        protected virtual void HandleMouseWheelPress()
        {
            // Needs a bound parameter, a bound mode parameter and focus; otherwise the press is
            // ignored.
            if (m_objISDBParam == null || m_objISDBMPKMode == null || !m_bFocusFlag)
            {
                return;
            }

            // Toggles between ExtraFine and Coarse; Fine counts as not ExtraFine and moves to
            // ExtraFine. Going through IncDecMode writes the new mode into the database slot.
            if (m_eIncDecType == IncDecType.ExtraFine)
            {
                IncDecMode = IncDecType.Coarse;
            }
            else
            {
                IncDecMode = IncDecType.ExtraFine;
            }
        }

        /// <summary>
        /// Sizes the control based on the size option
        /// </summary>
        private void ApplySizeMode()
        {
            // Each branch sets the edit font for the size and flags a reposition, since the edit
            // box bounds depend on the layout routine of that size.
            switch (m_eControlSizeMode)
            {
                case ControlSizeOption.Small:

                    // Increments Decrements Buttons will be disabled
                    if (m_bIncDecButtonEnable)
                    {
                        // Buttons are only ever switched off here; after leaving Small they stay
                        // hidden until IncDecButtonEnable is set to true again.
                        IncDecButtonEnable = false;
                    }

                    // Small will use smaller font size
                    BeltaraDisplayEdit.Font = new Font("Arial", (float)8.25, FontStyle.Bold);

                    // Redraw to get correct graphics.
                    m_bDoRepos = true;
                    Invalidate();
                    break;
                // Large and the default size both use the 9.75 point font; they differ only in the
                // draw routine chosen by Paint.
                case ControlSizeOption.Large:
                    // Large will use larger font size
                    BeltaraDisplayEdit.Font = new Font("Arial", (float)9.75, FontStyle.Bold);

                    // Repositions and Redraws to get the graphics
                    // have a look as readonly mode
                    m_bDoRepos = true;
                    Invalidate();
                    break;
                default:
                    // Large will use larger font size
                    BeltaraDisplayEdit.Font = new Font("Arial", (float)9.75, FontStyle.Bold);

                    // Repositions and Redraws to get the graphics
                    // have a look as readonly mode
                    m_bDoRepos = true;
                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Repositions the subscontrols fr the layout
        /// </summary>
        private void RepositionCtrls()
        {
            // Moves the edit box onto the rectangle computed by the last draw routine; Paint calls
            // this only after drawing so the values are current.
            BeltaraDisplayEdit.Location = m_rectEdit.Location;
            BeltaraDisplayEdit.Size = m_rectEdit.Size;
            // The label spans the full width and runs from the top down to m_fHeight, the top of
            // the edit area. Focused layouts do not recompute m_fHeight, so the value from the
            // last unfocused paint is used.
            BeltaraDisplayLabel.SetBounds(0, 0, this.Width, (int)m_fHeight);
        }

        /// <summary>
        /// Draws the normal size control display
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawNormalSizeDisplay(Graphics p_gDisplay)
        {
            // The Graphics transform is copied and scaled by 1.38 horizontally and 1.5 vertically;
            // every bounding box below is measured in this scaled space.
            m_objTransform = p_gDisplay.Transform.Clone();
            m_objTransform.Scale(1.38F, 1.5F);

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox(m_objTransform);
            RectangleF rectA = m_objBeltaraDisplay.upperMPK.AllBoundingBox(m_objTransform);
            // The MPK mark's width plus 5 is taken off, so the centred block excludes the mark,
            // which is drawn to the right of m_rectDestinationF further down.
            rect.Width -= (rectA.Width + 5);
            RectangleF rectDestination;

            // The block is centred and bottom-aligned; the integer half of the client width is
            // used, so with a client width of 111 and a block 80 wide the left edge is 55 - 40 - 1
            // = 14.
            if (m_bIncDecButtonEnable == true)
            {
                //Calculate Destination to draw display, keypad, MPK and buttons
                m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2 - 1, this.ClientRectangle.Bottom - rect.Height, rect.Width, rect.Height);

                //Calculate Graphics for btnIncDec - btnInc
                rectA = m_objBeltaraDisplay.btnIncUp.AllBoundingBox(m_objTransform);
                // Each button keeps its horizontal offset from the artwork's left edge, moved 2
                // left, and sits on the block's bottom; Paint hands back the transform that
                // MouseDown uses to hit-test this button.
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left) - 2, m_rectDestinationF.Bottom - rectA.Height, rectA.Width, rectA.Height);
                m_objBeltaraDisplay.btnIncUp.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objIncBTNsTransform);
                // The pressed image is painted into the same rectangle; its IsVisible flag,
                // switched by the mouse handlers, decides which image shows.
                m_objBeltaraDisplay.btnIncDwn.Paint(p_gDisplay, rectDestination, (float)2.0);

                //Calculate Graphics for btnIncDec - btnDec
                rectA = m_objBeltaraDisplay.btnDecUp.AllBoundingBox(m_objTransform);
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left) - 2, m_rectDestinationF.Bottom - rectA.Height, rectA.Width, rectA.Height);
                m_objBeltaraDisplay.btnDecUp.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objDecBTNsTransform);
                m_objBeltaraDisplay.btnDecDwn.Paint(p_gDisplay, rectDestination, (float)2.0);
            }
            else
            {
                // Without buttons the block's height runs from the artwork top to the bottom of
                // the grayed display and sits 2 above the client bottom.
                rectA = m_objBeltaraDisplay.displayGrayed.AllBoundingBox(m_objTransform);
                m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2 - 1, this.ClientRectangle.Bottom - (rectA.Bottom - rect.Top) - 2, rect.Width, rectA.Bottom - rect.Top);
            }

            Pen objColorPen;
            // Only a focused, editable control gets the keypad icon and the narrowed,
            // orange-framed edit area.
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.displayKeypad.AllBoundingBox(m_objTransform);
                rectDestination = new RectangleF(m_rectDestinationF.Left, m_rectDestinationF.Top + (rectA.Top - rect.Top) + 3, rectA.Width + 1, rectA.Height + 1);
                m_objBeltaraDisplay.displayKeypad.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objKPDTransform);

                //Indicate that keypad icon is displayed
                //so MouseDown can test to see if the
                //mouse clicked up on it
                m_bShowPopup = true;

                //draws editbox
                m_rectEdit = m_rectEditNoFocus;
                // The focused edit rectangle starts from the last unfocused one, moved right of
                // the keypad by 5 and narrowed by the keypad width plus 1: with an unfocused box
                // at X 14 width 80 and a keypad at 14 width 20, it becomes X 39 width 59. Before
                // any unfocused paint the stored rectangle is empty.
                m_rectEdit.X = (int)(rectDestination.Left + rectDestination.Width + 5);
                m_rectEdit.Width = m_rectEdit.Width - ((int)rectDestination.Width);
                m_rectEdit.Width -= 1;

                // Two black lines on the left and top edges give the box a sunken look; the orange
                // rectangle below frames the area from the keypad's right edge to the block's
                // right edge.
                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Left - 1, m_rectEdit.Bottom - 1);
                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Right - 1, m_rectEdit.Top - 1);
                objColorPen = new Pen(Color.FromArgb(255, 255, 153, 0));
                if (objColorPen != null)
                {
                    objColorPen.Width = 1;
                    rectDestination.X = rectDestination.Left + rectDestination.Width + 2;
                    rectDestination.Y = m_rectEdit.Top - 2;
                    rectDestination.Width = m_rectDestinationF.Right - rectDestination.Left;
                    rectDestination.Height = m_rectEdit.Bottom - rectDestination.Top;
                    p_gDisplay.DrawRectangle(objColorPen, Rectangle.Round(rectDestination));

                    objColorPen.Dispose();
                    objColorPen = null;
                }
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.displayGrayed.AllBoundingBox(m_objTransform);

                // m_fHeight is the top of the edit box, 5 below the grayed display's offset in the
                // artwork; the box height is the fixed textbox height of 20.
                m_fHeight = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 5;
                // The box spans the block's full width.
                rectDestination = new RectangleF(m_rectDestinationF.Left, m_fHeight, (m_rectDestinationF.Right - m_rectDestinationF.Left), (float)m_iTextboxHeight);
                p_gDisplay.DrawRectangle(Pens.White, rectDestination.Left, rectDestination.Top, rectDestination.Width, rectDestination.Height);

                m_rectEdit = Rectangle.Round(rectDestination);
                if (m_bReadOnly == false)
                {
                    p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 2, rectDestination.Top + 2, rectDestination.Left + 2, rectDestination.Bottom - 2);
                    p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 2, rectDestination.Top + 2, rectDestination.Right - 2, rectDestination.Top + 2);
                    // An editable box sits 3 inside the white frame with height 17 to leave room
                    // for the sunken lines; a read-only box uses an inset of 2 and height 18.
                    m_rectEdit.Offset(3, 3);
                    m_rectEdit.Width -= 3;
                    m_rectEdit.Height = 17;
                }
                else
                {
                    m_rectEdit.Offset(2, 2);
                    m_rectEdit.Width -= 1;
                    m_rectEdit.Height = 18;
                }
                // Saved so the focused paint can derive its narrower rectangle from it.
                m_rectEditNoFocus = m_rectEdit;
            }

            // The normal layout draws the MPK mark only while bShowAB is set, which happens on
            // focus entry and is cleared on leave, or in the designer; the other layouts test
            // m_bMPKAssign instead.
            if ((this.DesignMode || bShowAB) == true)
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.upperMPK.AllBoundingBox(m_objTransform);
                // The mark is placed 2 to the right of the block, at its vertical offset in the
                // artwork plus 3.
                rectA.X = m_rectDestinationF.Right + 2;
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 3;

                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        // The visibility flags are reset here so the mark for the current
                        // connection type is the one painted.
                        m_objBeltaraDisplay.upperMPK.IsVisible = true;
                        m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                        m_objBeltaraDisplay.upperMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.upperMPK.IsVisible = false;
                        m_objBeltaraDisplay.lowerMPK.IsVisible = true;
                        m_objBeltaraDisplay.lowerMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the small size display
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawSmallSizeDisplay(Graphics p_gDisplay)
        {
            // The small layout uses the artwork at its natural size with no extra scaling, and has
            // no button branch because Small always hides the buttons.
            m_objTransform = p_gDisplay.Transform.Clone();

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox();
            RectangleF rectA = m_objBeltaraDisplay.displayGrayed.AllBoundingBox();
            RectangleF rectDestination;

            // Centred horizontally, with the height running from the artwork top to the bottom of
            // the grayed display, placed on the client bottom.
            m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2, this.ClientRectangle.Bottom - (rectA.Bottom - rect.Top), rect.Width, rectA.Bottom - rect.Top);

            // Painting in the focused state is what sets m_bShowPopup, so a click can open the
            // popup only after a focused paint has happened.
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                // indicate focus flag is on
                // so that mouseup operation shows the keypad edit box
                m_bShowPopup = true;
                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.displayKeypad.AllBoundingBox();
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left) + 3, m_rectDestinationF.Top + (rectA.Top - rect.Top) - 1, rectA.Width, rectA.Height);
                m_objBeltaraDisplay.displayKeypad.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objKPDTransform);

                //draws editbox
                m_rectEdit = m_rectEditNoFocus;
                m_rectEdit.X = (int)(rectDestination.Left + rectDestination.Width + 5);
                // The focused box is narrowed by a fixed 7 rather than by the keypad width used in
                // the other layouts.
                m_rectEdit.Width = m_rectEdit.Width - 7;

                //To draw yellow solid border around the keypad
                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Left - 1, m_rectEdit.Bottom - 1);
                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Right - 1, m_rectEdit.Top - 1);
                Pen objColorPen = new Pen(Color.FromArgb(255, 255, 153, 0));// orange
                if (objColorPen != null)
                {
                    objColorPen.Width = 1;
                    rectDestination.X = rectDestination.Left + rectDestination.Width + 2;
                    rectDestination.Y = m_rectEdit.Top - 2;
                    // The orange frame stops 13 short of the block's right edge.
                    rectDestination.Width = m_rectDestinationF.Right - rectDestination.Left - 13;
                    rectDestination.Height = m_rectEdit.Bottom - rectDestination.Top;
                    p_gDisplay.DrawRectangle(objColorPen, Rectangle.Round(rectDestination));
                    objColorPen.Dispose();
                    objColorPen = null;
                }
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.displayGrayed.AllBoundingBox();
                // m_fHeight is the top of the grayed display in this unscaled layout, with no
                // extra margin.
                m_fHeight = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                // The box starts 8 right of the block's left and is as wide as the distance from
                // the artwork left to the grayed display's right, minus 5.
                rectDestination = new RectangleF(m_rectDestinationF.Left + 8, m_fHeight, rectA.Right - rect.Left - 5, rectA.Height);
                p_gDisplay.DrawRectangle(Pens.White, rectDestination.Left + 1, rectDestination.Top, rectDestination.Width - 4, rectDestination.Height - 2);

                m_rectEdit = Rectangle.Round(rectDestination);
                if (m_bReadOnly == false)
                {
                    p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 3, rectDestination.Top + 2, rectDestination.Left + 3, rectDestination.Bottom - 3);
                    p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 3, rectDestination.Top + 2, rectDestination.Right - 4, rectDestination.Top + 2);
                    m_rectEdit.Offset(3, 3);
                    m_rectEdit.Width -= 6;
                    m_rectEdit.Height -= 5;
                }
                else
                {
                    m_rectEdit.Offset(2, 2);
                    m_rectEdit.Width -= 5;
                    m_rectEdit.Height -= 4;
                }
                m_rectEditNoFocus = m_rectEdit;
            }

            // The MPK mark is drawn when this control holds the MPK or in the designer, inside the
            // block's right edge rather than beside it.
            if ((m_bMPKAssign == true) || (this.DesignMode == true))
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.upperMPK.AllBoundingBox();
                rectA.X = (m_rectDestinationF.Right - rectA.Width + 2);
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.upperMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.lowerMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the variable size display
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawVariableSizeDisplay(Graphics p_gDisplay)
        {
            // The large layout stretches across the full client width instead of centring the
            // artwork's own width.
            m_objTransform = p_gDisplay.Transform.Clone();
            m_objTransform.Scale(1.38F, 1.5F);

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox(m_objTransform);
            RectangleF rectA, rectB, rectC;

            if (m_bIncDecButtonEnable == true)
            {
                //Calculate Destination to draw display, keypad, MPK and buttons
                m_rectDestinationF = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y + this.ClientRectangle.Bottom - rect.Height, this.ClientRectangle.Width, rect.Height);

                //Calculate Graphics for btnIncDec - btnDec
                rectB = m_objBeltaraDisplay.btnIncUp.AllBoundingBox(m_objTransform);
                rectC = m_objBeltaraDisplay.btnDecUp.AllBoundingBox(m_objTransform);
                // The buttons are centred about the block's middle while keeping the artwork's gap
                // between them, both shifted 5 left: with left 0, width 200, a gap of 10 and a
                // decrement width of 30, decrement goes to X 60 and increment to X 100. Both use
                // the increment button's size.
                rectA = new RectangleF(m_rectDestinationF.Left + (m_rectDestinationF.Width / 2) - (rectB.Left - rectC.Right) / 2 - rectC.Width - 5, m_rectDestinationF.Bottom - rectC.Height, rectB.Width, rectB.Height);
                m_objBeltaraDisplay.btnDecUp.Paint(p_gDisplay, rectA, (float)2.0, out m_objDecBTNsTransform);
                m_objBeltaraDisplay.btnDecDwn.Paint(p_gDisplay, rectA, (float)2.0);

                //Calculate Graphics for btnIncDec - btnInc
                rectA.X = m_rectDestinationF.Left + m_rectDestinationF.Width / 2 + (rectB.Left - rectC.Right) / 2 - 5;
                // Same rectangle with only X moved; the transform returned here is the one
                // MouseDown uses for the increment button.
                m_objBeltaraDisplay.btnIncUp.Paint(p_gDisplay, rectA, (float)2.0, out m_objIncBTNsTransform);
                m_objBeltaraDisplay.btnIncDwn.Paint(p_gDisplay, rectA, (float)2.0);
            }
            else
            {
                rectB = m_objBeltaraDisplay.displayGrayed.AllBoundingBox(m_objTransform);
                // Without buttons the block runs from the artwork top to the grayed display's
                // bottom, full client width, on the client bottom.
                m_rectDestinationF = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y + this.ClientRectangle.Bottom - (rectB.Bottom - rect.Top), this.ClientRectangle.Width, rectB.Bottom - rect.Top);
            }

            Pen objColorPen;
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                // indicate focus flag is on
                // so that mouseup operation shows the keypad edit box
                m_bShowPopup = true;

                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.displayKeypad.AllBoundingBox(m_objTransform);
                // The keypad sits at the block's left at its artwork offset plus 1, one pixel
                // larger than its artwork in each direction.
                rectB = new RectangleF(m_rectDestinationF.Left, m_rectDestinationF.Top + (rectA.Top - rect.Top) + 1, rectA.Width + 1, rectA.Height + 1);
                m_objBeltaraDisplay.displayKeypad.Paint(p_gDisplay, rectB, (float)2.0, out m_objKPDTransform);

                //draws editbox
                m_rectEdit = m_rectEditNoFocus;
                // The focused box starts 4 right of the keypad and is narrowed by the keypad width
                // plus 1.
                m_rectEdit.X = (int)(rectB.Left + rectB.Width + 4);
                m_rectEdit.Width = m_rectEdit.Width - (int)rectB.Width - 1;

                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Left - 1, m_rectEdit.Bottom - 1);
                p_gDisplay.DrawLine(Pens.Black, m_rectEdit.Left - 1, m_rectEdit.Top - 1, m_rectEdit.Right - 1, m_rectEdit.Top - 1);
                objColorPen = new Pen(Color.FromArgb(255, 255, 153, 0));
                if (objColorPen != null)
                {
                    objColorPen.Width = 1;
                    rectB.X = rectB.Left + rectB.Width + 2;             //To keep just inside top-right keypad edge
                    rectB.Y = m_rectEdit.Top - 2;
                    // The orange frame ends 20 short of the block's right edge.
                    rectB.Width = m_rectDestinationF.Right - rectB.Left - 20;
                    rectB.Height = m_rectEdit.Bottom - rectB.Top;
                    p_gDisplay.DrawRectangle(objColorPen, Rectangle.Round(rectB));

                    objColorPen.Dispose();
                    objColorPen = null;
                }
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.displayGrayed.AllBoundingBox(m_objTransform);
                m_fHeight = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 3;

                // With an MPK connection the box stops where the grayed display ends in the
                // artwork, leaving room at the right for the MPK mark; without one it spans the
                // block's width minus 1.
                if (m_eMPKConnectionType != MPKConnectionType.None)
                {
                    rectB = new RectangleF(m_rectDestinationF.Left, m_fHeight, m_rectDestinationF.Right - (rect.Right - rectA.Right) - m_rectDestinationF.Left - 2, (float)m_iTextboxHeight);
                }
                else
                {
                    rectB = new RectangleF(m_rectDestinationF.Left, m_fHeight, m_rectDestinationF.Width - 1, (float)m_iTextboxHeight);
                }

                objColorPen = new Pen(Color.White);
                if (objColorPen != null)
                {
                    objColorPen.Width = 1;

                    p_gDisplay.DrawRectangle(objColorPen, rectB.Left, rectB.Top, rectB.Width, rectB.Height);
                    objColorPen.Dispose();
                    objColorPen = null;
                }
                // The editable and read-only insets below differ from the normal layout only in
                // the read-only X offset of 1.
                m_rectEdit = Rectangle.Round(rectB);
                if (m_bReadOnly == false)
                {
                    p_gDisplay.DrawLine(Pens.Black, rectB.Left + 2, rectB.Top + 2, rectB.Left + 2, rectB.Bottom - 2);
                    p_gDisplay.DrawLine(Pens.Black, rectB.Left + 2, rectB.Top + 2, rectB.Right - 2, rectB.Top + 2);
                    m_rectEdit.Offset(3, 3);
                    m_rectEdit.Width -= 3;
                    m_rectEdit.Height = 17;
                }
                else
                {
                    // Read-only boxes have no sunken lines, so they take a smaller inset.
                    m_rectEdit.Offset(1, 2);
                    m_rectEdit.Width -= 1;
                    m_rectEdit.Height = 18;
                }
                m_rectEditNoFocus = m_rectEdit;
            }

            // The MPK mark is placed flush with the block's right edge.
            if ((m_bMPKAssign == true) || (this.DesignMode == true))
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.upperMPK.AllBoundingBox(m_objTransform);
                rectA.X = m_rectDestinationF.Right - rectA.Width;
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.upperMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.lowerMPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the readonly display
        /// </summary>
        /// <param name="p_gReadOnly"></param>
        /// <param name="objBeltaraDisplay"></param>
        /// <param name="bBlackAndWhite"></param>
        private void DrawReadOnlyDisplay(Graphics p_gReadOnly, ref PWRMPK.PaintingNameSpace.PWRDisplayGraphic objBeltaraDisplay, bool bBlackAndWhite)
        {
            // Computes a bottom-aligned edit rectangle as wide as m_rectDestinationF, with the
            // grayed or line-art display's height (fixed 20 outside Small), draws a white or black
            // border around it and updates m_fHeight and m_rectEdit. It measures with
            // m_objTransform and m_rectDestinationF, so one of the layout routines must have run
            // first.
            RectangleF rect;
            Pen objColorPen = null;
            if (bBlackAndWhite == true)
            {
                rect = objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                objColorPen = new Pen(Color.Black);
            }
            else
            {
                rect = objBeltaraDisplay.displayGrayed.AllBoundingBox(m_objTransform);
                objColorPen = new Pen(Color.White);
            }

            //Calculate the graphics of the displayEditbox
            if (this.m_eControlSizeMode != ControlSizeOption.Small)
                rect.Height = 20;

            // The rectangle is moved onto the destination block and stretched to its width.
            rect.X = m_rectDestinationF.Left;
            // The chained assignment also records the top as m_fHeight, so the label ends where
            // this box begins.
            rect.Y = m_fHeight = m_rectDestinationF.Bottom - rect.Height;
            rect.Width = m_rectDestinationF.Width;
            m_rectEdit = Rectangle.Round(rect);
            // The edit box sits 1 right and 2 down inside the border.
            m_rectEdit.Offset(1, 2);

            // Only the small layout takes 2 more off the width.
            if (m_eControlSizeMode == ControlSizeOption.Small)
                m_rectEdit.Width -= 2;

            m_rectEdit.Height -= 3;

            if (objColorPen != null)
            {
                objColorPen.Width = 1;
                p_gReadOnly.DrawRectangle(objColorPen, rect.Left, rect.Top, rect.Width, rect.Height);
                objColorPen.Dispose();
                objColorPen = null;
            }
        }

        /// <summary>
        /// Draws to black and white normal display of the control
        /// This is used for printing purpose
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawBWNormalSizeDisplay(Graphics p_gDisplay)
        {
            // Black-and-white copy of the normal layout using the line-art parts: single button
            // images without pressed states, black borders, and the keypad and display artwork
            // with a focus outline instead of drawn lines. It does not update m_rectEditNoFocus.
            m_objTransform = p_gDisplay.Transform.Clone();
            m_objTransform.Scale(1.38F, 1.5F);

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox(m_objTransform);
            RectangleF rectA = m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.AllBoundingBox(m_objTransform);
            rect.Width -= (rectA.Width + 5);
            RectangleF rectDestination;

            // The buttons keep their artwork offsets exactly as in the colour version; their
            // transforms replace the ones MouseDown uses.
            if (m_bIncDecButtonEnable == true)
            {
                //Calculate Destination to draw display, keypad, MPK and buttons
                m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2, this.ClientRectangle.Bottom - rect.Height, rect.Width, rect.Height);

                //Calculate Graphics for btnIncDec - btnInc
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWButtonInc.AllBoundingBox(m_objTransform);
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left) - 2, m_rectDestinationF.Bottom - rectA.Height, rectA.Width, rectA.Height);
                m_objBeltaraDisplay.BW_Line_Art.BWButtonInc.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objIncBTNsTransform);

                //Calculate Graphics for btnIncDec - btnDec
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWButtonDec.AllBoundingBox(m_objTransform);
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left) - 2, m_rectDestinationF.Bottom - rectA.Height, rectA.Width, rectA.Height);
                m_objBeltaraDisplay.BW_Line_Art.BWButtonDec.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objDecBTNsTransform);
            }
            else
            {
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2 - 1, this.ClientRectangle.Bottom - (rectA.Bottom - rect.Top) - 2, rect.Width, rectA.Bottom - rect.Top);
            }

            // In the focused state the line-art display and its focus outline are painted in place
            // of the drawn box, and m_rectEdit keeps its earlier value.
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWKeypad.AllBoundingBox(m_objTransform);
                rectDestination = new RectangleF(m_rectDestinationF.Left, m_rectDestinationF.Top + (rectA.Top - rect.Top) + 3, rectA.Width + 1, rectA.Height + 1);
                m_objBeltaraDisplay.BW_Line_Art.BWKeypad.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objKPDTransform);

                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                rectDestination.X = m_rectDestinationF.Left + (rectA.Left - rect.Left) - 2;
                rectDestination.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 4;
                rectDestination.Width = rectA.Width;
                rectDestination.Height = rectA.Height;

                m_objBeltaraDisplay.BW_Line_Art.BWDisplay.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objEditTransform);
                // Inflate grows the rectangle by 1 on every side, so a 40 by 18 rectangle becomes
                // 42 by 20, one pixel up and left, which places the focus outline just outside the
                // display.
                rectDestination.Inflate(1, 1);
                m_objBeltaraDisplay.BW_Line_Art.BWDisplayFocus.Paint(p_gDisplay, rectDestination, (float)2.0);
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                // The unfocused box is 1 below the display's artwork offset, spans the block and
                // has the fixed height of 20.
                rectDestination = new RectangleF(m_rectDestinationF.Left, m_rectDestinationF.Top + (rectA.Top - rect.Top) + 1, m_rectDestinationF.Right - m_rectDestinationF.Left, (float)m_iTextboxHeight);
                p_gDisplay.DrawRectangle(Pens.Black, rectDestination.Left, rectDestination.Top, rectDestination.Width, rectDestination.Height);

                m_rectEdit = Rectangle.Round(rectDestination);
                m_rectEdit.Offset(2, 2);
                m_rectEdit.Width -= 1;
                m_rectEdit.Height = 18;
            }

            // Unlike the colour normal layout, this one draws the MPK mark when m_bMPKAssign is
            // set or in the designer.
            if ((m_bMPKAssign == true) || (this.DesignMode == true))
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.AllBoundingBox(m_objTransform);
                rectA.X = m_rectDestinationF.Right + 1;
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 2;
                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.BW_Line_Art.Lower_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws to black and white small size display
        /// This is used for printing purpose
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawBWSmallSizeDisplay(Graphics p_gDisplay)
        {
            // Black-and-white copy of the small layout, unscaled, with black lines instead of
            // white and orange frames.
            m_objTransform = p_gDisplay.Transform.Clone();

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox();
            RectangleF rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox();
            RectangleF rectDestination;

            m_rectDestinationF = new RectangleF(this.ClientRectangle.Width / 2 - rect.Width / 2, this.ClientRectangle.Bottom - (rectA.Bottom - rect.Top), rect.Width, rectA.Bottom - rect.Top);

            // Focused: the keypad and the display box keep their exact artwork offsets, with no
            // extra nudges.
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWKeypad.AllBoundingBox();
                rectDestination = new RectangleF(m_rectDestinationF.Left + (rectA.Left - rect.Left), m_rectDestinationF.Top + (rectA.Top - rect.Top), rectA.Width, rectA.Height);
                m_objBeltaraDisplay.BW_Line_Art.BWKeypad.Paint(p_gDisplay, rectDestination, (float)2.0, out m_objKPDTransform);

                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox();
                rectDestination.X = m_rectDestinationF.Left + (rectA.Left - rect.Left);
                rectDestination.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                rectDestination.Width = rectA.Width;
                rectDestination.Height = rectA.Height;

                // In this layout the focused branch also sets m_rectEdit, inset 3 and shrunk by 5
                // each way.
                m_rectEdit = Rectangle.Round(rectDestination);
                m_rectEdit.Offset(3, 3);
                m_rectEdit.Width -= 5;
                m_rectEdit.Height -= 5;

                p_gDisplay.DrawRectangle(Pens.Black, rectDestination.Left + 1, rectDestination.Top, rectDestination.Width - 3, rectDestination.Height - 2);

                p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 2, rectDestination.Top + 2, rectDestination.Left + 2, rectDestination.Bottom - 3);
                p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 2, rectDestination.Top + 2, rectDestination.Right - 4, rectDestination.Top + 2);
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox();
                // m_fHeight is the display top, as in the colour small layout.
                m_fHeight = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                rectDestination = new RectangleF(m_rectDestinationF.Left + 1, m_fHeight, rectA.Right - rect.Left, rectA.Height);
                p_gDisplay.DrawRectangle(Pens.Black, rectDestination.Left + 1, rectDestination.Top, rectDestination.Width - 4, rectDestination.Height - 2);
                p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 3, rectDestination.Top + 2, rectDestination.Left + 3, rectDestination.Bottom - 3);
                p_gDisplay.DrawLine(Pens.Black, rectDestination.Left + 3, rectDestination.Top + 2, rectDestination.Right - 4, rectDestination.Top + 2);

                m_rectEdit = Rectangle.Round(rectDestination);
                m_rectEdit.Offset(3, 3);
                m_rectEdit.Width -= 6;
                m_rectEdit.Height -= 5;
            }

            // The mark sits 1 inside the block's right edge.
            if ((m_bMPKAssign == true) || (this.DesignMode == true))
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.AllBoundingBox();
                rectA.X = m_rectDestinationF.Right - rectA.Width - 1;
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.BW_Line_Art.Lower_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws to black and white variable size display
        /// This is used for printing purpose
        /// </summary>
        /// <param name="p_gDisplay"></param>
        private void DrawBWVariableSizeDisplay(Graphics p_gDisplay)
        {
            // Black-and-white copy of the large layout with the same 1.38 by 1.5 scaling and
            // full-width block.
            m_objTransform = p_gDisplay.Transform.Clone();
            m_objTransform.Scale(1.38F, 1.5F);

            RectangleF rect = m_objBeltaraDisplay.AllBoundingBox(m_objTransform);
            RectangleF rectA, rectB, rectC;

            if (m_bIncDecButtonEnable == true)
            {
                //Calculate Destination to draw display, keypad, MPK and buttons
                m_rectDestinationF = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y + this.ClientRectangle.Bottom - rect.Height, this.ClientRectangle.Width, rect.Height);

                //Calculate Graphics for btnIncDec - btnDec
                rectB = m_objBeltaraDisplay.BW_Line_Art.BWButtonInc.AllBoundingBox(m_objTransform);
                rectC = m_objBeltaraDisplay.BW_Line_Art.BWButtonDec.AllBoundingBox(m_objTransform);
                // Same centring about the middle with the artwork gap kept and a 5 pixel left
                // shift as in the colour version.
                rectA = new RectangleF(m_rectDestinationF.Left + (m_rectDestinationF.Width / 2) - (rectB.Left - rectC.Right) / 2 - rectC.Width - 5, m_rectDestinationF.Bottom - rectC.Height, rectB.Width, rectB.Height);
                m_objBeltaraDisplay.BW_Line_Art.BWButtonDec.Paint(p_gDisplay, rectA, (float)2.0, out m_objDecBTNsTransform);

                //Calculate Graphics for btnIncDec - btnInc
                rectA.X = m_rectDestinationF.Left + m_rectDestinationF.Width / 2 + (rectB.Left - rectC.Right) / 2 - 5;
                m_objBeltaraDisplay.BW_Line_Art.BWButtonInc.Paint(p_gDisplay, rectA, (float)2.0, out m_objIncBTNsTransform);
            }
            else
            {
                rectB = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                m_rectDestinationF = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y + this.ClientRectangle.Bottom - (rectB.Bottom - rect.Top), this.ClientRectangle.Width, rectB.Bottom - rect.Top);
            }

            // Focused: the keypad is drawn, then a black box runs from the display's artwork
            // offset to where the display ends relative to the artwork's right.
            if (m_bFocusFlag == true && m_bReadOnly == false)
            {
                //Calculate the graphics of the displayKeypad
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWKeypad.AllBoundingBox(m_objTransform);
                rectB = new RectangleF(m_rectDestinationF.Left, m_rectDestinationF.Top + (rectA.Top - rect.Top), rectA.Width + 1, rectA.Height + 1);
                m_objBeltaraDisplay.BW_Line_Art.BWKeypad.Paint(p_gDisplay, rectB, (float)2.0, out m_objKPDTransform);

                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                rectB.X = m_rectDestinationF.Left + (rectA.Left - rect.Left) - 1;
                rectB.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 1;
                // The width stops where the line-art display ends in the artwork, leaving the MPK
                // area at the right free.
                rectB.Width = m_rectDestinationF.Right - (rect.Right - rectA.Right) - rectB.Left;
                rectB.Height = (float)m_iTextboxHeight;

                p_gDisplay.DrawRectangle(Pens.Black, rectB.Left, rectB.Top, rectB.Width, rectB.Height);
                m_rectEdit = Rectangle.Round(rectB);
                m_rectEdit.Offset(2, 3);
                m_rectEdit.Width -= 3;
                m_rectEdit.Height -= 5;
            }
            else
            {
                //Calculate the graphics of the displayEditbox
                rectA = m_objBeltaraDisplay.BW_Line_Art.BWDisplay.AllBoundingBox(m_objTransform);
                m_fHeight = m_rectDestinationF.Top + (rectA.Top - rect.Top) + 3;

                // The MPK space rule matches the colour large layout: room is kept at the right
                // only when a connection type is set.
                if (m_eMPKConnectionType != MPKConnectionType.None)
                {
                    rectB = new RectangleF(m_rectDestinationF.Left, m_fHeight, m_rectDestinationF.Right - (rect.Right - rectA.Right) - m_rectDestinationF.Left - 2, (float)m_iTextboxHeight);
                }
                else
                {
                    rectB = new RectangleF(m_rectDestinationF.Left, m_fHeight, m_rectDestinationF.Width - 1, (float)m_iTextboxHeight);
                }
                p_gDisplay.DrawRectangle(Pens.Black, rectB.Left, rectB.Top, rectB.Width, rectB.Height);
                m_rectEdit = Rectangle.Round(rectB);
                m_rectEdit.Offset(2, 3);
                m_rectEdit.Width -= 3;
                m_rectEdit.Height -= 5;
            }

            // The mark is placed 1 inside the right edge, at the mark's vertical offset in the
            // artwork.
            if ((m_bMPKAssign == true) || (this.DesignMode == true))
            {
                //Calculate the graphics of the upper/lower MPK
                rectA = m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.AllBoundingBox(m_objTransform);
                rectA.X = m_rectDestinationF.Right - rectA.Width - 1;
                rectA.Y = m_rectDestinationF.Top + (rectA.Top - rect.Top);
                switch (m_eMPKConnectionType)
                {
                    case MPKConnectionType.None:
                        break;
                    case MPKConnectionType.MPK_Top:
                        m_objBeltaraDisplay.BW_Line_Art.Upper_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    case MPKConnectionType.MPK_Bottom:
                        m_objBeltaraDisplay.BW_Line_Art.Lower_MPK.Paint(p_gDisplay, rectA, (float)2.0, out m_objMPKTransform);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the popup based on the validation of the Isdb parameter
        /// </summary>
        protected virtual void ShowPopup()
        {
            // Leave runs first so m_bShowPopup is false and the focus artwork is hidden while the
            // modal dialog is open; Enter at the end restores the focus state and writes the MPK
            // slots again. Both return early in read-only mode.
            BeltaraDisplay_Leave(null, null);

            string strUser;
            BeltaraKeypad.Configs udtConfig;
            string strMinVal, strMaxVal, strResol;
            strMinVal = string.Empty;
            strMaxVal = string.Empty;
            strResol = string.Empty;

            // Without a parameter ID or for string parameters a text keyboard is used; numeric
            // parameters get the keypad with limits; an ID the database lacks opens neither.
            if (m_strUIParamID == null || m_strUIParamID == string.Empty || m_strUIParamID.Length == 0 || (m_objISDBParam != null && m_objISDBParam.Type == Beltara.Scope.ISDB.ParameterType.String))
            {
                // The text keyboard starts from the edit box text; a confirmed result goes through
                // UICurrentStringValue, which writes a bound string parameter or, with no ID,
                // stores and shows the text.
                strUser = BeltaraDisplayEdit.Text;

                if (DialogResult.OK == BeltaraKeyboard.BeltaraKeyboard.ShowKeyboard(BeltaraDisplayLabel.Text, ref strUser))
                {
                    UICurrentStringValue = strUser;
                }
            }
            else if (m_objISDBParam != null)
            {
                // Numeric parameters open the keypad with the parameter's limits.
                udtConfig = new BeltaraKeypad.Configs();
                // For the trigger-level IDs the keypad gets three presets: button labels from
                // preferenceMgr.trigLevelLabel indexes 0 to 2 and values with units from
                // preferenceMgr.trigLevelValue indexes 0 to 2.
                if (IsTriggerLevelParam() == true)
                {
                    udtConfig.ButtonLabels.PST1 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelLabel"][0].StringValue;
                    udtConfig.ButtonLabels.PST2 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelLabel"][1].StringValue;
                    udtConfig.ButtonLabels.PST3 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelLabel"][2].StringValue;

                    udtConfig.PresetValues.PST1 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelValue"][0].StringValueWithUnit;
                    udtConfig.PresetValues.PST2 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelValue"][1].StringValueWithUnit;
                    udtConfig.PresetValues.PST3 = CISDBClient.ISDBParameter["preferenceMgr.trigLevelValue"][2].StringValueWithUnit;
                }

                // The keypad starts from the current value with its unit, converted the same way
                // as the edit box text.
                strUser = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
                // The minimum and maximum are filled in by the parameter and converted before
                // being handed to the keypad; the resolution is read but not passed on.
                m_objISDBParam.GetMinMaxResValues(ref strMinVal, ref strMaxVal, ref strResol);

                udtConfig.PresetValues.maxval = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(strMaxVal);
                udtConfig.PresetValues.minval = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(strMinVal);
                udtConfig.bType = false;

                if (DialogResult.OK == BeltaraKeypad.BeltaraKeypad.ShowKeypad(Caption, ref strUser, ref udtConfig))
                {
                    try
                    {
                        // Exceptions from the database are ignored, so a rejected entry leaves the
                        // parameter unchanged.
                        m_objISDBParam.StringValue = strUser;
                    }
                    catch
                    {
                        // Exception is thrown by ISDB No Action
                    }
                }
            }
            // Called with null arguments, as Leave was above; neither handler reads them.
            BeltaraDisplay_Enter(null, null);
        }

        /// <summary>
        /// Checks the UI Parameter with the Trigger level parameter ids
        /// </summary>
        /// <returns></returns>
        private bool IsTriggerLevelParam()
        {
            // Exact, case-sensitive comparison against twelve fixed IDs; only these get the
            // trigger presets in ShowPopup.
            return (m_strUIParamID == "trigMgr.UImainTriggerLevel" || m_strUIParamID == "trigMgr.UIdelayedTriggerLevel"
                     || m_strUIParamID == "trigMgr.UIsetHoldDataLevel" || m_strUIParamID == "trigMgr.UIsetHoldClockLevel"
                     || m_strUIParamID == "trigMgr.UItransitionLowThreshold" || m_strUIParamID == "trigMgr.UItransitionHighThreshold"
                     || m_strUIParamID == "trigMgr.UIruntHighThreshold" || m_strUIParamID == "trigMgr.UIruntLowThreshold"
                     || m_strUIParamID == "trigMgr.UImainLogicCh1Threshold" || m_strUIParamID == "trigMgr.UImainLogicCh2Threshold"
                     || m_strUIParamID == "trigMgr.UImainLogicCh3Threshold" || m_strUIParamID == "trigMgr.UImainLogicCh4Threshold");
        }
        #endregion

        #region :: Control Events ::

        /// <summary>
        /// Called to paint the control in this container
        /// </summary>
        private void BeltaraDisplay_Paint(object sender, PaintEventArgs e)
        {
            // Antialiasing applies to the artwork drawn in this paint; any size value other than
            // Small or Large uses the normal layout.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The draw routine runs before the reposition below because RepositionCtrls reads
            // m_rectEdit and m_fHeight from it.
            switch (m_eControlSizeMode)
            {
                default:
                    DrawNormalSizeDisplay(e.Graphics);
                    break;
                case ControlSizeOption.Small:
                    DrawSmallSizeDisplay(e.Graphics);
                    break;
                case ControlSizeOption.Large:
                    DrawVariableSizeDisplay(e.Graphics);
                    break;
            }

            // The child controls are moved only after a resize or state change set the flag, not
            // on every paint.
            if (m_bDoRepos == true)
            {
                RepositionCtrls();
                m_bDoRepos = false;
            }
        }

        /// <summary>
        /// Called when the control got resized
        /// </summary>
        private void BeltaraDisplay_Resize(object sender, System.EventArgs e)
        {
            // The resize only flags; the ResizeRedraw style set in the constructor brings the
            // repaint that then repositions.
            m_bDoRepos = true;
        }

        /// <summary>
        /// Called on the control mousedown event
        /// </summary>
        private void BeltaraDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            // Read-only controls and right clicks are ignored.
            if (m_bReadOnly || e.Button == MouseButtons.Right)
            {
                return;
            }
            // A middle click toggles between coarse and extra-fine stepping instead of acting as a
            // press.
            if (e.Button == MouseButtons.Middle)
            {
                HandleMouseWheelPress();
                return;
            }

            if (m_bIncDecButtonEnable == true)
            {
                // The button bounding boxes are measured with the transforms saved by the last
                // paint, which puts them in client coordinates to compare with the click point.
                RectangleF rect = m_objBeltaraDisplay.btnDecUp.BoundingBox(m_objDecBTNsTransform);
                if (rect.Contains(new Point(e.X, e.Y)))
                {
                    // The pressed image shows until MouseUp restores it, and exactly one step is
                    // sent per press.
                    m_objBeltaraDisplay.btnDecUp.IsVisible = false;
                    m_objBeltaraDisplay.btnDecDwn.IsVisible = true;
                    m_eMousehits = MouseHitAreas.Decrement;

                    IncrementValue(-1, m_eIncDecType);

                    // A click on either button never opens the popup.
                    m_bShowPopup = false;
                }
                else if (m_objBeltaraDisplay.btnIncUp.BoundingBox(m_objIncBTNsTransform).Contains(new Point(e.X, e.Y)))
                {
                    m_objBeltaraDisplay.btnIncUp.IsVisible = false;
                    m_objBeltaraDisplay.btnIncDwn.IsVisible = true;
                    m_eMousehits = MouseHitAreas.Increment;

                    IncrementValue(1, m_eIncDecType);
                    m_bShowPopup = false;
                }
                Invalidate();
            }
            // Any other click while the keypad icon has been painted opens the popup, wherever it
            // lands outside the two buttons.
            if (m_bShowPopup == true)
            {
                ShowPopup();
            }
        }

        /// <summary>
        /// Called on the control mouseup event
        /// </summary>
        private void BeltaraDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            // Same filter as MouseDown, so a right-button release leaves a pressed image as it is.
            if (m_bReadOnly || e.Button == MouseButtons.Right)
            {
                return;
            }

            if (m_bIncDecButtonEnable == true)
            {
                // m_eMousehits still holds the last button pressed; its up image is restored and
                // the other is left alone.
                if (m_eMousehits == MouseHitAreas.Decrement)
                {
                    m_objBeltaraDisplay.btnDecUp.IsVisible = true;
                    m_objBeltaraDisplay.btnDecDwn.IsVisible = false;
                }
                else if (m_eMousehits == MouseHitAreas.Increment)
                {
                    m_objBeltaraDisplay.btnIncUp.IsVisible = true;
                    m_objBeltaraDisplay.btnIncDwn.IsVisible = false;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Called on the editbox mousedown event
        /// </summary>
        private void BeltaraDisplayEdit_MouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks and read-only controls are ignored.
            if (m_bReadOnly || e.Button == MouseButtons.Right)
            {
                return;
            }
            // Focusing the child edit box raises Enter on this control if it is not focused yet;
            // Enter does not set m_bShowPopup, so a first click only focuses and the popup opens
            // on a later click after a focused paint.
            BeltaraDisplayEdit.Focus();

            if (e.Button == MouseButtons.Middle)
            {
                HandleMouseWheelPress();
                return;
            }

            // Unlike the control's own MouseDown, any left click in the edit box opens the popup
            // once focused.
            if (m_bShowPopup == true)
            {
                ShowPopup();
            }
        }

        /// <summary>
        /// Called on the editbox mouseover event
        /// </summary>
        private void BeltaraDisplayEdit_MouseWheel(object sender, MouseEventArgs e)
        {
            // Read-only controls ignore the wheel.
            if (m_bReadOnly)
            {
                return;
            }

            // Control or Shift pressed alone selects extra-fine stepping; the exact comparison
            // means Control and Shift together do not.
            bool bControlKeyOn = ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift;
            // Integer division gives whole notches: 120 gives 1 and -240 gives -2, while a delta
            // below 120 gives 0.
            int wheelNotches = (e.Delta / m_iWHEEL_DELTA);
            // A control already in ExtraFine mode steps extra-fine without a modifier key.
            bControlKeyOn = bControlKeyOn || (m_eIncDecType == IncDecType.ExtraFine);
            if (!bControlKeyOn)
            {
                IncrementValue(wheelNotches, IncDecType.Coarse);
            }
            else
            {
                IncrementValue(wheelNotches, IncDecType.ExtraFine);
            }
        }

        /// <summary>
        /// Called on the caption label mousedown event
        /// </summary>
        private void BeltaraDisplayLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Same filtering as the edit box handler.
            if (m_bReadOnly || e.Button == MouseButtons.Right)
            {
                return;
            }
            // The control itself takes focus here rather than the edit box.
            this.Focus();

            if (e.Button == MouseButtons.Middle)
            {
                HandleMouseWheelPress();
                return;
            }

            if (m_bShowPopup == true)
            {
                ShowPopup();
            }
        }

        /// <summary>
        /// Called on the control onenter evevent
        /// </summary>
        protected virtual void BeltaraDisplay_Enter(object sender, System.EventArgs e)
        {
            // A read-only control never takes on the focus state.
            if (m_bReadOnly == true)
            {
                return;
            }

            // The flags take effect on the next paint, which draws the focused layout and
            // repositions the edit box.
            m_bFocusFlag = true;
            m_bDoRepos = true;

            BeltaraDisplayEdit.BackColor = Color.White;
            m_objBeltaraDisplay.displayFocus.IsVisible = true;

            switch (m_eMPKConnectionType)
            {
                case MPKConnectionType.MPK_Top:
                    m_objBeltaraDisplay.upperMPK.IsVisible = true;
                    m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                    // Focus alone sets m_bMPKAssign, whatever the MPK manager currently holds.
                    m_bMPKAssign = true;
                    break;
                case MPKConnectionType.MPK_Bottom:
                    m_objBeltaraDisplay.upperMPK.IsVisible = false;
                    m_objBeltaraDisplay.lowerMPK.IsVisible = true;
                    m_bMPKAssign = true;
                    break;
                default:
                    m_objBeltaraDisplay.upperMPK.IsVisible = false;
                    m_objBeltaraDisplay.lowerMPK.IsVisible = false;
                    m_bMPKAssign = false;
                    break;
            }

            // Entering the control writes this parameter and its buddy into the MPK slots,
            // provided it is visible and bound.
            SetMPKAssignment();

            // bShowAB is what lets the normal layout draw the MPK mark.
            bShowAB = true;
            this.Invalidate();
        }

        /// <summary>
        /// Called on the control onleave event
        /// </summary>
        protected virtual void BeltaraDisplay_Leave(object sender, System.EventArgs e)
        {
            // Read-only controls keep their state unchanged.
            if (m_bReadOnly == true)
            {
                return;
            }

            // The flags take effect on the next paint, which draws the unfocused layout and moves
            // the edit box back.
            m_bFocusFlag = false;
            m_bDoRepos = true;
            m_bShowPopup = false;

            m_objBeltaraDisplay.displayFocus.IsVisible = false;
            BeltaraDisplayEdit.BackColor = SystemColors.ActiveBorder;

            // Both marks are hidden on leave; the MPK slots themselves are not cleared.
            m_objBeltaraDisplay.upperMPK.IsVisible = false;
            m_objBeltaraDisplay.lowerMPK.IsVisible = false;

            // Text typed but not confirmed is discarded and the database value with unit is shown
            // again.
            if (m_objISDBParam != null)
            {
                BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
            }
            // Without this flag the normal layout stops drawing the MPK mark.
            bShowAB = false;

            this.Invalidate();
        }

        /// <summary>
        /// Called on the editbox keydown event
        /// </summary>
        protected virtual void BeltaraDisplayEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return and Escape are acted on; other keys edit the text normally.
            if (!m_bReadOnly)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (m_objISDBParam != null)
                    {
                        try
                        {
                            // The typed text is assigned to SyncStringValue and the edit box is
                            // then refilled from the parameter with its unit, so the box shows
                            // what the database holds after the write.
                            m_objISDBParam.SyncStringValue = BeltaraDisplayEdit.Text;
                            BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
                        }
                        catch (Exception)
                        {
                            // On any exception the box is refilled the same way, dropping the
                            // rejected text.
                            BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
                        }
                    }
                    else if (m_strUIParamID == null || m_strUIParamID == string.Empty || m_strUIParamID.Length == 0)
                    {
                        // With no ID the text goes through UICurrentStringValue, which applies the
                        // micro conversion and raises ChangeValue.
                        UICurrentStringValue = BeltaraDisplayEdit.Text;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape restores the database value only when a parameter is bound.
                    if (m_objISDBParam != null)
                    {
                        BeltaraDisplayEdit.Text = ASCIIToUnicodeConvertor.ConvertASCIIwithUnicodeCharacters(m_objISDBParam.StringValueWithUnit);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Enums MouseHitAreas
        /// </summary>
        private enum MouseHitAreas
        {
            /// <summary>
            /// MouseDown records Increment or Decrement so MouseUp can restore the matching button
            /// image.
            /// </summary>
            Increment,
            Decrement,
            Keypad,
            Editbox
        }
    }
}
