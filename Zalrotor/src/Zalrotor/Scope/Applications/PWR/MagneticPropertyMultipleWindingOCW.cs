/*
 * Collects the number of turns and the current source for one winding and writes each answer into
 * the shared core saturation configuration. The constructor builds the controls, selects a
 * starting source and sets up the turns knob. It then subscribes to the configuration's change
 * event. Edits in the window go to the model through UpdateDisplayValueInModel and the drop-down
 * handler. Model changes come back through MeasConfig_PropertyChanged, which moves itself onto the
 * UI thread when needed. Yes, No and Escape each write 6 or 7 to the Yes/No field, hide the window
 * and set DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Zalrotor.Scope.Applications.PWR
{
	/// <summary>
	/// Pop-up asking for one winding's turns and current source, then whether more windings follow;
	/// answers are written straight into the core saturation model.
	/// </summary>
	public class MagneticPropertyMultipleWindingOCW : 
		Zalrotor.Scope.UI.ControlWindows.OverlayControlWindowBase
	{

		#region User Defined Constants

		//*********************************
		// User defined constants.
		//*********************************

		#endregion

		#region User Defined Attributes

		//*********************************
		// User defined attributes.
		//*********************************

		#endregion

		#region Containers

		private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel controlWindowPanel1;
		/// <summary>
		/// This stays null because InitializeComponent never creates it, which is why Dispose
		/// checks it before use.
		/// </summary>
		private System.ComponentModel.Container components=null;
		private System.Windows.Forms.TextBox m_objTextBox;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objYesButton;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objCurrentSourceDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objNoButton;
		/// <summary>
		/// The Model of this knob display raises the value-change event that
		/// UpdateDisplayValueInModel compares against to decide whether to write the turns count.
		/// </summary>
		private Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl m_objNumOfTurnsBeltaraDisplay;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine1;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine2;

		//*******************************
		// Private containers.
		//*******************************

		#endregion

		#region Events

		//*********************************
		// Events.
		//*********************************

		#endregion

		#region Constructor

		public MagneticPropertyMultipleWindingOCW()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it overrides designer defaults such as the
			// drop-down's initial index.
			Initialize();
		}

		/// <summary>
		/// 	Perform any initializations needed before the user can use the class.</summary>
		private void Initialize()
		{
			m_objTextBox.Text="Enter the Num of Turns.\r\n\r\nDo you have more windings?\r\n\r\nPress Yes to acquire more.\r\nPress No to continure the measurement.";
			// The close button is hidden so the window can only be left through Yes, No or Escape,
			// each of which records an answer.
			this.m_objOCWCloseButton.Visible=false;
			// The lookup compares strings exactly against the designer's item list, so the
			// constant finds an item only if it is spelled the same way.
			string strSource = interfaces.constants.Constants_Fields.CH4;
			int sourceIndex = FindItemInDropDown(m_objCurrentSourceDropDown, strSource);
			// If the CH4 constant is not one of the drop-down items, the first item is selected
			// instead.
			m_objCurrentSourceDropDown.SelectedIndex = sourceIndex > -1 ? sourceIndex : 0; //default to ch1
			InitBeltaraDisplays();
			InitConnections();
			// Making the application's parent form the owner keeps this window tied to that form
			// while it is shown.
			this.Owner = PWR2App.Application.PWRAppParentForm;
		}

		#endregion

		#region Destructor

		#endregion

		#region Helper methods

		/// <summary>
		/// Releases the designer container, if there is one, before the base class cleans up its
		/// own controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{	
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
			this.m_objTextBox = new System.Windows.Forms.TextBox();
			this.m_objYesButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_objNumOfTurnsBeltaraDisplay = new Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl();
			this.m_objCurrentSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_objNoButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
			this.controlWindowPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_objCWGripper
			// 
			this.m_objCWGripper.Name = "m_objCWGripper";
			// 
			// m_objOCWCloseButton
			// 
			this.m_objOCWCloseButton.Location = new System.Drawing.Point(432, 8);
			this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
			// 
			// controlWindowPanel1
			// 
			this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
			this.controlWindowPanel1.Caption = "Multiple Windings";
			this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.OptionControl;
			this.controlWindowPanel1.Controls.Add(this.beltaraLine1);
			this.controlWindowPanel1.Controls.Add(this.m_objBeltaraLine1);
			this.controlWindowPanel1.Controls.Add(this.m_objBeltaraLine2);
			this.controlWindowPanel1.Controls.Add(this.m_objNoButton);
			this.controlWindowPanel1.Controls.Add(this.m_objNumOfTurnsBeltaraDisplay);
			this.controlWindowPanel1.Controls.Add(this.m_objCurrentSourceDropDown);
			this.controlWindowPanel1.Controls.Add(this.m_objTextBox);
			this.controlWindowPanel1.Controls.Add(this.m_objYesButton);
			this.controlWindowPanel1.Location = new System.Drawing.Point(19, 22);
			this.controlWindowPanel1.Name = "controlWindowPanel1";
			this.controlWindowPanel1.ShowDropShadow = true;
			this.controlWindowPanel1.Size = new System.Drawing.Size(412, 216);
			this.controlWindowPanel1.TabIndex = 4;
			this.controlWindowPanel1.Text = "PWR:Config:MultipleWindings:CWPanel";
			// 
			// m_objTextBox
			// 
			this.m_objTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objTextBox.Location = new System.Drawing.Point(154, 40);
			this.m_objTextBox.Multiline = true;
			this.m_objTextBox.Name = "m_objTextBox";
			this.m_objTextBox.ReadOnly = true;
			this.m_objTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_objTextBox.Size = new System.Drawing.Size(230, 128);
			this.m_objTextBox.TabIndex = 24;
			this.m_objTextBox.Text = "";
			// 
			// m_objYesButton
			// 
			this.m_objYesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.m_objYesButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objYesButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Button;
			this.m_objYesButton.ButtonText = "Yes";
			this.m_objYesButton.Caption = "";
			this.m_objYesButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objYesButton.Location = new System.Drawing.Point(253, 176);
			this.m_objYesButton.Name = "m_objYesButton";
			this.m_objYesButton.Size = new System.Drawing.Size(65, 28);
			this.m_objYesButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
			this.m_objYesButton.TabIndex = 23;
			this.m_objYesButton.Text = "PWR:Config:MultipleWindings:Yes:Button";
			this.m_objYesButton.UICurrentStringValue = null;
			this.m_objYesButton.UIParamID = null;
			this.m_objYesButton.UIParamIndex = 0;
			this.m_objYesButton.VectorImageSource = null;
			this.m_objYesButton.Click += new System.EventHandler(this.m_objYesButton_Click);
			// 
			// m_objNumOfTurnsBeltaraDisplay
			// 
			this.m_objNumOfTurnsBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objNumOfTurnsBeltaraDisplay.Caption = "Num Of Turns";
            this.m_objNumOfTurnsBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.StaticText;
			this.m_objNumOfTurnsBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_objNumOfTurnsBeltaraDisplay.IncDecButtonEnable = false;
			this.m_objNumOfTurnsBeltaraDisplay.Location = new System.Drawing.Point(24, 120);
			this.m_objNumOfTurnsBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.DoubleWithNoneOption;
			this.m_objNumOfTurnsBeltaraDisplay.Name = "m_objNumOfTurnsBeltaraDisplay";
			this.m_objNumOfTurnsBeltaraDisplay.Size = new System.Drawing.Size(122, 40);
			this.m_objNumOfTurnsBeltaraDisplay.TabIndex = 53;
			this.m_objNumOfTurnsBeltaraDisplay.Text = "PWR:Config:MultipleWindings:NumOfTurns:BeltaraDisplay";
            this.m_objNumOfTurnsBeltaraDisplay.UIParamIndex = 0;
			// 
			// m_objCurrentSourceDropDown
			// 
			this.m_objCurrentSourceDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_objCurrentSourceDropDown.Caption = "Current Source";
			this.m_objCurrentSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Fixed;
			this.m_objCurrentSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_objCurrentSourceDropDown.Items = new string[] {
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
			this.m_objCurrentSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Fixed;
			this.m_objCurrentSourceDropDown.Location = new System.Drawing.Point(45, 40);
			this.m_objCurrentSourceDropDown.Name = "m_objCurrentSourceDropDown";
			this.m_objCurrentSourceDropDown.SelectedIndex = 4;
			this.m_objCurrentSourceDropDown.Size = new System.Drawing.Size(80, 56);
			this.m_objCurrentSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Large;
			this.m_objCurrentSourceDropDown.TabIndex = 54;
			this.m_objCurrentSourceDropDown.Text = "PWR:Config:MultipleWindings:CurrentSource:DropDown";
			this.m_objCurrentSourceDropDown.UICurrentEnum = ((long)(0));
			this.m_objCurrentSourceDropDown.UICurrentEnumIndex = ((long)(0));
			this.m_objCurrentSourceDropDown.UICurrentNumericValue = 0;
			this.m_objCurrentSourceDropDown.UICurrentStringValue = "";
			this.m_objCurrentSourceDropDown.UIParamID = null;
			this.m_objCurrentSourceDropDown.UIParamIndex = -1;
			this.m_objCurrentSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objCurrentSourceDropDown_ChangeString);
			// 
			// m_objNoButton
			// 
			this.m_objNoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.m_objNoButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objNoButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Button;
			this.m_objNoButton.ButtonText = "No";
			this.m_objNoButton.Caption = "";
			this.m_objNoButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objNoButton.Location = new System.Drawing.Point(323, 176);
			this.m_objNoButton.Name = "m_objNoButton";
			this.m_objNoButton.Size = new System.Drawing.Size(65, 28);
			this.m_objNoButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Fixed;
			this.m_objNoButton.TabIndex = 55;
			this.m_objNoButton.Text = "PWR:Config:MultipleWindings:No:Button";
			this.m_objNoButton.UICurrentStringValue = null;
			this.m_objNoButton.UIParamID = null;
			this.m_objNoButton.UIParamIndex = 0;
			this.m_objNoButton.VectorImageSource = null;
			this.m_objNoButton.Click += new System.EventHandler(this.m_objNoButton_Click);
			// 
			// beltaraLine1
			// 
			this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(153)), ((System.Byte)(0)));
			this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
			this.beltaraLine1.Location = new System.Drawing.Point(8, 146);
			this.beltaraLine1.Name = "beltaraLine1";
			this.beltaraLine1.Size = new System.Drawing.Size(30, 2);
			this.beltaraLine1.SQEName = "";
			this.beltaraLine1.TabIndex = 61;
			// 
			// m_objBeltaraLine1
			// 
			this.m_objBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(153)), ((System.Byte)(0)));
			this.m_objBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.m_objBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
			this.m_objBeltaraLine1.Location = new System.Drawing.Point(9, 85);
			this.m_objBeltaraLine1.Name = "m_objBeltaraLine1";
			this.m_objBeltaraLine1.Size = new System.Drawing.Size(1, 64);
			this.m_objBeltaraLine1.SQEName = "";
			this.m_objBeltaraLine1.TabIndex = 60;
			// 
			// m_objBeltaraLine2
			// 
			this.m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(153)), ((System.Byte)(0)));
			this.m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
			this.m_objBeltaraLine2.Location = new System.Drawing.Point(8, 84);
			this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
			this.m_objBeltaraLine2.Size = new System.Drawing.Size(30, 2);
			this.m_objBeltaraLine2.SQEName = "";
			this.m_objBeltaraLine2.TabIndex = 59;
			// 
			// MagneticPropertyMultipleWindingOCW
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 256);
			this.Controls.Add(this.controlWindowPanel1);
			this.Name = "MagneticPropertyMultipleWindingOCW";
			this.Text = "Details";
			this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
			this.Controls.SetChildIndex(this.m_objCWGripper, 0);
			this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
			this.controlWindowPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 
		#endregion


		#endregion

		#region End Helper methods

		/// <summary>
		/// This method gets called when the close button on the Control
		/// Window is clicked.
		/// </summary>
		/// <param name="p_objCloseButton">close button that was clicked</param>
		/// <param name="p_objEventArg">Event Arguments</param>
		#endregion
	
		protected override void	OnCloseButtonClick(object p_objCloseButton, System.EventArgs p_objEventArg)
		{
			// The window is only hidden here and not disposed, so the instance and its model
			// subscription stay alive. No Yes/No answer is recorded on this path.
			Visible = false;
		}

		private void InitBeltaraDisplays()
		{
			// Hooked before Value is set below, so the initial value of 1 is also pushed into the
			// model.
			m_objNumOfTurnsBeltaraDisplay.Model.ValueChangedEvent +=new Applications.UI.CommonControls.ValueChangedDelegate(UpdateDisplayValueInModel);
			// Turns are limited to whole numbers from 1 to 1,000,000; both resolutions of 1 keep
			// the knob on integers.
			m_objNumOfTurnsBeltaraDisplay.Model.MaximumValue = 1000000.0d;
			m_objNumOfTurnsBeltaraDisplay.Model.MinimumValue = 1.0d;
			m_objNumOfTurnsBeltaraDisplay.Model.Resolution=1.0d;
			m_objNumOfTurnsBeltaraDisplay.Model.FineResolution=1.0d;
			// numOfTurns can only be integer
			m_objNumOfTurnsBeltaraDisplay.Model.Units = "";
			m_objNumOfTurnsBeltaraDisplay.Model.Value = 1;
			// need to set UI current values to initial values
			m_objNumOfTurnsBeltaraDisplay.UICurrentNumericValue = 1;
			m_objNumOfTurnsBeltaraDisplay.UICurrentStringValue = "1";
			m_objNumOfTurnsBeltaraDisplay.UIParamIndex = 0;
			m_objNumOfTurnsBeltaraDisplay.Caption = "Num of Turns";
			m_objNumOfTurnsBeltaraDisplay.UIParamID = "extAppMgr.MPKparamName";
		}

		private void UpdateDisplayValueInModel(object sender, double p_Value)
		{
			if(sender != null)
			{
				// The cast assumes the sender is a knob model, so a sender of any other type would
				// throw here.
				Applications.UI.CommonControls.PWRKnobControllerModel p = (Applications.UI.CommonControls.PWRKnobControllerModel)sender;
				// Only changes from this window's own turns display are written back; the value is
				// truncated to int.
				if(p == this.m_objNumOfTurnsBeltaraDisplay.Model)
					this.Model.CoreSaturationmagneticPropertyMWPopupTurns = (int)p_Value;
			}
		}
		/// <summary>
		/// Every read and write in this window goes through this property, including the event
		/// subscription in InitConnections.
		/// </summary>
		private meas.CoreSaturationAlgorithm Model
		{
			get 
			{ 
				// Read on every access, so the window always talks to whichever configuration the
				// data controller currently holds.
				return PWR2App.Application.DataController.CoreSaturationConfigInterface ;
			}
		}
		private void InitConnections()
		{
			// The subscription is made after the knob and drop-down have their starting values, so
			// changes made elsewhere update the controls through MeasConfig_PropertyChanged.
			Model.PropertyChange +=new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged);
		}

		#region Event Handlers
		private void m_objYesButton_Click(object sender, System.EventArgs e)
		{
			// 6 marks Yes and 7 marks No in the model; Escape also writes 7.
			Model.CoreSaturationmagneticPropertyMWPopupYNCancel = 6;
			this.Visible = false;
			this.DialogResult = DialogResult.Yes;
		}

		/// <summary>
		/// This handler repeats the Yes steps with 7 and DialogResult.No. ProcessDialogKey does the
		/// same three steps for Escape.
		/// </summary>
		private void m_objNoButton_Click(object sender, System.EventArgs e)
		{
			Model.CoreSaturationmagneticPropertyMWPopupYNCancel = 7;
			this.Visible = false;
			this.DialogResult = DialogResult.No;
		}

		private void m_objCurrentSourceDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			// The selected text is stored exactly as shown, for example "Math1".
			// MeasConfig_PropertyChanged turns it back into an index when the model reports it.
			Model.CoreSaturationmagneticPropertyMWPopupSrc = p_strValue;
		}

		#endregion

		

		private void MeasConfig_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
		{
			// Model changes may arrive off the UI thread; in that case the handler re-queues
			// itself onto the UI thread with BeginInvoke and returns at once.
			if(!this.InvokeRequired)
			{
				String propertyName = e.PropertyName;
				// Property names other than the turns and source names are ignored.
				if(propertyName.Equals(interfaces.constants.PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP_TURNS))
				{
					m_objNumOfTurnsBeltaraDisplay.Model.Value = System.Convert.ToDouble(e.NewValue);
				}
				else if(propertyName.Equals(interfaces.constants.PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP_SRC))
				{
					// A null NewValue passes the cast. Because no item equals null,
					// FindItemInDropDown returns -1 and the first item is selected. A NewValue
					// that is not a string would throw here.
					string findItem = (string)e.NewValue;
					int sourceIndex = FindItemInDropDown(m_objCurrentSourceDropDown, findItem);
					// An unknown source name falls back to the first item rather than leaving an
					// invalid selection.
					m_objCurrentSourceDropDown.SelectedIndex = sourceIndex > -1 ? sourceIndex : 0; //default to ch1
				}
			}
			else
			{
				// BeginInvoke queues the call without waiting, so this handler runs again later on
				// the UI thread with the same sender and arguments.
				this.BeginInvoke(new PWRPropertyChangedEventHandler(MeasConfig_PropertyChanged), new object[] {sender, e});
			}
		}

		/// <summary>
		/// Returns the index of the first exact, case-sensitive match, or -1 when absent or the
		/// list is empty.
		/// </summary>
		private int FindItemInDropDown(Zalrotor.Scope.UI.CommonControls.BeltaraDropDown p_dropDown, string p_findItem)
		{
			string[] itemList = p_dropDown.Items;
			int foundIndex = -1;
			// For example, "Math2" matches at index 5 and stops the loop, while "ch4" matches
			// nothing and returns -1.
			for(int i = 0; i < itemList.Length; i++)
			{
				if(itemList[i].Equals(p_findItem))
				{
					foundIndex = i;
					break;
				}
			}
			return foundIndex;
		}

		/// <summary>
		/// Returning true tells WinForms the key was consumed, so it is not passed on for any
		/// further processing.
		/// </summary>
		override protected bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			bool handled = false;
			// Escape is treated exactly like No so the model always gets an answer.
			if(keyData == Keys.Escape )
			{
				Model.CoreSaturationmagneticPropertyMWPopupYNCancel = 7;
				this.Visible = false;
				this.DialogResult = DialogResult.No;
				handled = true;
			}
			else
			{
				// Every other key is reported as handled regardless of what the base class
				// returns.
				base.ProcessDialogKey(keyData);
				handled = true;
			}
			return handled;
		}
	}
}
