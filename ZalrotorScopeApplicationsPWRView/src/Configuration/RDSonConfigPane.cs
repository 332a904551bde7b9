/*
 * Lets the user pick where the two dynamic resistance results go, real time and average, each to
 * one of four math slots, and opens the deskew settings. A dropdown change writes the chosen
 * string into DynamicResistanceConfigInterface. That interface's PropertyChange event drives the
 * dropdowns back to its current values, so the view follows changes made anywhere. The Deskew
 * button asks the control window to show its deskew pane.
 */
namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using Zalrotor.Scope.UI.CommonControls;

	using Zalrotor.Scope.Applications.PWR;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using Zalrotor.Scope.Applications.UI.CommonControls;

	using Zalrotor.Scope.Applications.AILClassLibrary;

	/// <summary>
	/// Summary description for RDSonConfigPane.
	/// </summary>
	public class RDSonConfigPane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
	{
		private Zalrotor.Scope.UI.CommonControls.BeltaraPanel m_innerPanel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_mathDestinationLabel;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_realTimeDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_avgDropDown;
		private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objDeskewButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RDSonConfigPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent, since Initialize uses m_innerPanel, which only
			// exists once the designer code has built it.
			Initialize();	
			
		}


		private void Initialize()
		{
			// From here on, every PropertyChange raised by the dynamic resistance interface
			// reaches RDSonConfigPane_PropertyChange.
			InitConnections();
			m_innerPanel.BackColor = Color.Transparent;
		}

		private void InitConnections()
		{
			PWR2App.Application.DataController.DynamicResistanceConfigInterface.PropertyChange += new PWR.PWRPropertyChangedEventHandler(RDSonConfigPane_PropertyChange);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.m_innerPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
			this.m_mathDestinationLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
			this.m_avgDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_realTimeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_objDeskewButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
			this.m_innerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_innerPanel
			// 
			this.m_innerPanel.Controls.Add(this.m_mathDestinationLabel);
			this.m_innerPanel.Controls.Add(this.m_avgDropDown);
			this.m_innerPanel.Controls.Add(this.m_realTimeDropDown);
			this.m_innerPanel.Location = new System.Drawing.Point(97, 50);
			this.m_innerPanel.Name = "m_innerPanel";
			this.m_innerPanel.Size = new System.Drawing.Size(590, 190);
			this.m_innerPanel.TabIndex = 0;
			this.m_innerPanel.Text = "PWR:RDSOnConfig:Inner:Panel";
			// 
			// m_mathDestinationLabel
			// 
			this.m_mathDestinationLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_mathDestinationLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_mathDestinationLabel.Location = new System.Drawing.Point(40, 32);
			this.m_mathDestinationLabel.Name = "m_mathDestinationLabel";
			this.m_mathDestinationLabel.Size = new System.Drawing.Size(108, 16);
			this.m_mathDestinationLabel.TabIndex = 34;
			this.m_mathDestinationLabel.Text = "Math Destination";
			// 
			// m_avgDropDown
			// 
			this.m_avgDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_avgDropDown.Caption = "Average";
			this.m_avgDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NQ_Inherit;
			this.m_avgDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_avgDropDown.Items = new string[] {
														"Math1",
														"Math2",
														"Math3",
														"Math4"};
			this.m_avgDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NQ_Inherit;
			this.m_avgDropDown.Location = new System.Drawing.Point(56, 112);
			this.m_avgDropDown.Name = "m_avgDropDown";
			this.m_avgDropDown.SelectedIndex = ((System.Int64)(1));
			this.m_avgDropDown.Size = new System.Drawing.Size(72, 40);
			this.m_avgDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
			this.m_avgDropDown.TabIndex = 33;
			this.m_avgDropDown.Text = "PWR:Config:RDSon:Avg:DropDown";
			this.m_avgDropDown.UICurrentEnum = ((System.Int64)(0));
			this.m_avgDropDown.UICurrentEnumIndex = ((System.Int64)(0));
			this.m_avgDropDown.UICurrentNumericValue = 0;
			this.m_avgDropDown.UICurrentStringValue = "";
			this.m_avgDropDown.UIParamID = null;
			this.m_avgDropDown.UIParamIndex = -1;
			this.m_avgDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_avgDropDown_ChangeString);
			// 
			// m_realTimeDropDown
			// 
			this.m_realTimeDropDown.BackColor = System.Drawing.Color.Transparent;
			this.m_realTimeDropDown.Caption = "Real Time";
			this.m_realTimeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NQ_Inherit;
			this.m_realTimeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_realTimeDropDown.Items = new string[] {
															 "Math1",
															 "Math2",
															 "Math3",
															 "Math4"};
			this.m_realTimeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NQ_Inherit;
			this.m_realTimeDropDown.Location = new System.Drawing.Point(56, 56);
			this.m_realTimeDropDown.Name = "m_realTimeDropDown";
			this.m_realTimeDropDown.SelectedIndex = ((System.Int64)(0));
			this.m_realTimeDropDown.Size = new System.Drawing.Size(72, 40);
			this.m_realTimeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Medium;
			this.m_realTimeDropDown.TabIndex = 31;
			this.m_realTimeDropDown.Text = "PWR:Config:RDSon:RealTime:DropDown";
			this.m_realTimeDropDown.UICurrentEnum = ((System.Int64)(0));
			this.m_realTimeDropDown.UICurrentEnumIndex = ((System.Int64)(0));
			this.m_realTimeDropDown.UICurrentNumericValue = 0;
			this.m_realTimeDropDown.UICurrentStringValue = "";
			this.m_realTimeDropDown.UIParamID = null;
			this.m_realTimeDropDown.UIParamIndex = -1;
			this.m_realTimeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_realTimeDropDown_ChangeString);
			// 
			// m_objDeskewButton
			// 
			this.m_objDeskewButton.BackColor = System.Drawing.Color.Transparent;
			this.m_objDeskewButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
			this.m_objDeskewButton.ButtonText = "Deskew";
			this.m_objDeskewButton.Caption = "Utility";
			this.m_objDeskewButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_objDeskewButton.Location = new System.Drawing.Point(699, 88);
			this.m_objDeskewButton.Name = "m_objDeskewButton";
			this.m_objDeskewButton.Size = new System.Drawing.Size(65, 48);
			this.m_objDeskewButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
			this.m_objDeskewButton.TabIndex = 40;
			this.m_objDeskewButton.Text = "PWR:Config:RDSOn:Deskew:Button";
			this.m_objDeskewButton.UICurrentStringValue = null;
			this.m_objDeskewButton.UIParamID = null;
			this.m_objDeskewButton.UIParamIndex = 0;
			this.m_objDeskewButton.VectorImageSource = null;
			this.m_objDeskewButton.Click += new System.EventHandler(this.m_objDeskewButton_Click);
			// 
			// RDSonConfigPane
			// 
			this.Controls.Add(this.m_objDeskewButton);
			this.Controls.Add(this.m_innerPanel);
			this.Name = "RDSonConfigPane";
			this.Size = new System.Drawing.Size(808, 248);
			this.m_innerPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_objParent"></param>
		/// <param name="p_strValue"></param>
		private void m_realTimeDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			// The item text itself, such as "Math2", is stored as the destination;
			// FindItemInDropDown later matches that same text to restore the selection.
			PWR2App.Application.DataController.DynamicResistanceConfigInterface.DynamicResistanceRealTimeMathDestination = p_strValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_objParent"></param>
		/// <param name="p_strValue"></param>
		private void m_avgDropDown_ChangeString(object p_objParent, string p_strValue)
		{
			PWR2App.Application.DataController.DynamicResistanceConfigInterface.DynamicResistanceAverageMathDestination = p_strValue;
		}

		/// <summary>
		/// Event handler that listens for RDSonConfigChange events
		/// and updates view accordingly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RDSonConfigPane_PropertyChange(object sender, PWRPropertyChangedEventArgs e)
		{
			string propertyName = e.PropertyName;
			// Only the two math destination properties are handled and every other property name
			// is ignored. NewValue must hold a string, or the cast throws.
			if (propertyName.Equals(PropertyNameConstants.DYNAMIC_RESISTANCE_AVERAGE_MATH_DESTINATION))
			{
				string mathDestination = (string)e.NewValue;
				int itemFound = FindItemInDropDown(m_avgDropDown, mathDestination);
				// An unknown value falls back to the first item: "Math3" selects index 2, while
				// "Math7" finds -1 and selects index 0, "Math1".
				m_avgDropDown.SelectedIndex = (itemFound>-1) ? itemFound : 0;

			}
			else if (propertyName.Equals(PropertyNameConstants.DYNAMIC_RESISTANCE_REAL_TIME_MATH_DESTINATION))
			{
				string mathDestination = (string)e.NewValue;
				int itemFound = FindItemInDropDown(m_realTimeDropDown, mathDestination);
				m_realTimeDropDown.SelectedIndex = (itemFound>-1) ? itemFound : 0;
			}
		}

		/// <summary>
		/// Method returns the index of the item
		/// </summary>
		/// <param name="p_dropDown">BeltaraDropDown to search</param>
		/// <param name="p_findItem">String to search for</param>
		/// <returns></returns>
		protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
		{
			// Linear scan for the first item equal to p_findItem by case-sensitive string.Equals.
			// It returns -1 when nothing matches or the list is empty, so "math2" gives -1.
			string[] p_items = p_dropDown.Items;
			int itemFoundIndex = -1;
			int i;
			for (i = 0; i<=p_items.Length-1;i++)
			{
				if (p_items[i].Equals(p_findItem))
				{
					itemFoundIndex = i;
					break;
				}
			}
			return itemFoundIndex;
		}

		private void m_objDeskewButton_Click(object sender, System.EventArgs e)
		{
			// With NoAIL set, the control window is reached through the static PWRAppCW.AppCW;
			// otherwise it is looked up through AILClass by this application's name.
			if(PWR2App.NoAIL)
			{
				PWRAppCW.AppCW.SetDeskewConfigPaneVisible(true);
				return;
			}

			PWRBeltaraApplication tkApp = AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
			PWRAppCW pwrApp = tkApp.GetControlWindow() as PWRAppCW;
			pwrApp.SetDeskewConfigPaneVisible(true);

		}
	}
}
