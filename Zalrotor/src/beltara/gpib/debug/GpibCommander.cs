/*
 * Windows Forms window for typing commands to a GPIB device and reading its replies. Every control
 * is built lazily by a private property on first access, and the content-pane property assembles
 * them, so initialize must run before the window is used. Clicks on Send and Clear reach
 * actionPerformed through JButton_Click and JButton_Click2. Send writes the text box into the
 * DeviceAdapter's Command. When the adapter raises a property change named "response", the reply
 * is appended to the reply area. Exceptions in the handlers and builders go to handleException and
 * are not propagated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beltara.api.gpib;
using beltara.gpib.debug;

namespace beltara.gpib.debug
{
	[Serializable]
	public class GpibCommander:Form
	{
		private System.Windows.Forms.Panel ivjJFrameContentPane = null;
		private System.Windows.Forms.TextBox ivjJTextField1 = null;
		private System.Windows.Forms.Label ivjResponseLabel = null;
		private System.Windows.Forms.Button ivjSendButton = null;
		private System.Windows.Forms.Label ivjCommandLabel = null;
		/// <summary>
		/// Created on the first getdevice call and kept. Commands go out through it, and its
		/// PropertyChange event brings the replies back.
		/// </summary>
		private DeviceAdapter ivjdevice = null;
		private System.Windows.Forms.Button ivjClearButton = null;
		private System.Windows.Forms.TextBox ivjReplyArea = null;
		private System.Windows.Forms.ScrollableControl ivjJScrollPane1 = null;
		
		public GpibCommander()
		{
			initialize();
		}
		
		public GpibCommander(System.String title)
		{
			this.Text = title;
		}
		
		/// <summary>
		/// initialize runs first so that the adapter exists and its change listener is attached
		/// before the device is handed to it.
		/// </summary>
		public GpibCommander(GpibDevice aDevice)
		{
			initialize();
			getdevice().setDevice(aDevice);
		}
		
		/// <summary>
		/// Dispatch compares the sender with the cached buttons. The lazy getters return the same
		/// instance every time, so the identity check matches.
		/// </summary>
		public virtual void  actionPerformed(Object event_sender, System.EventArgs e)
		{
			if (event_sender == SendButton)
				connEtoM1(event_sender, e);
			if (event_sender == ClearButton)
				connEtoC1(event_sender, e);
		}
		
		public virtual void  clearButton_ActionPerformed(Object event_sender, System.EventArgs actionEvent)
		{
			ReplyArea.Text = "";
		}
		
		private void connEtoC1(Object event_sender, System.EventArgs arg1)
		{
			try
			{
				clearButton_ActionPerformed(event_sender, arg1);
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
		}
		
		/// <summary>
		/// Assigning Command hands the text to the adapter; any reply arrives separately, through
		/// propertyChange and connEtoM3.
		/// </summary>
		private void connEtoM1(Object event_sender, System.EventArgs arg1)
		{
			try
			{
				getdevice().Command = JTextField1.Text;
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
		}
		
		/// <summary>
		/// Appends instead of replacing, so replies accumulate until Clear empties the area.
		/// </summary>
		private void connEtoM3(Object event_sender, SupportClass.PropertyChangingEventArgs arg1)
		{
			try
			{
				ReplyArea.AppendText(getdevice().Response);
			}
			catch (System.Exception e)
			{
				handleException(e);
			}
		}
		
		/// <summary>
		/// Returns the CommandLabel property value.
		/// </summary>
		/// <returns> The first command label created. </returns>
		private System.Windows.Forms.Label CommandLabel
		{
			get
			{
				// Built once on first access, and later reads return the cached label. The same
				// pattern, with positions fixed by SetBounds, holds for every control property in
				// this class.
				if (ivjCommandLabel == null)
				{
					try
					{
						ivjCommandLabel = new System.Windows.Forms.Label();
						ivjCommandLabel.Name = "CommandLabel";
						ivjCommandLabel.Text = "Command";
						ivjCommandLabel.SetBounds(24, 22, 63, 15);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjCommandLabel;
			}
		}
		
		private Button ClearButton
		{
			get
			{
				if (ivjClearButton == null)
				{
					try
					{
						ivjClearButton = new Button();
						ivjClearButton.Name = "ClearButton";
						ivjClearButton.Text = "Clear";
						ivjClearButton.SetBounds(325, 187, 85, 25);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjClearButton;
			}
		}
		
		
		/// <returns> The device adapter, created on first use.
		/// </returns>
		private DeviceAdapter getdevice()
		{
			if (ivjdevice == null)
			{
				try
				{
					ivjdevice = new DeviceAdapter();
				}
				catch (System.Exception e)
				{
					handleException(e);
				}
			}
			return ivjdevice;
		}
		
		private void  handleException(System.Exception exception)
		{
			
		}
		
		/// <summary>
		/// Both generated fields point at this form and are set before the click handlers are
		/// attached, so the forwarders can reach actionPerformed. The PropertyChange subscription
		/// is what delivers replies.
		/// </summary>
		private void  initConnections()
		{
			GpibCommander_GeneratedVar = this;
			SendButton.Click += new System.EventHandler(this.JButton_Click);
			SupportClass.CommandManager.CheckCommand(SendButton);
			GpibCommander_GeneratedVar2 = this;
			ClearButton.Click += new System.EventHandler(this.JButton_Click2);
			SupportClass.CommandManager.CheckCommand(ClearButton);
			getdevice().PropertyChange += new SupportClass.PropertyChangeEventHandler(this.propertyChange);
		}

		/// <summary>
		/// Initializes the form and its connections
		/// </summary>
		/// 
		private void  initialize()
		{
			// InitializeComponent sets the name, size, caption and closing handler. Then the
			// content pane, docked to fill the window, is added and the events are wired.
			InitializeComponent();
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			MaximizeBox = true;
			Panel compPanel = JFrameContentPane;
			compPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			Controls.Add(compPanel);
			initConnections();
		}
		
		/// <summary>
		/// The entry point for this application.
		/// </summary>
		/// <param name="args">The command line arguments.</param>
		[STAThread]
		public static void  Main(System.String[] args)
		{
			try
			{
				// After creating the window, it tries to construct a type looked up by name,
				// passing the form. If that type is absent, GetType returns null and the resulting
				// exception is swallowed, so the window is still shown.
				GpibCommander aGpibCommander = new GpibCommander();
				try
				{
					Type cTypeTmp = Type.GetType("com.ibm.uvm.abt.edit.WindowCloser");
					Type[] tParms = new Type[] { typeof(Form) };
					Object[] oParms = new Object[] { aGpibCommander };
					System.Reflection.ConstructorInfo cInfo = cTypeTmp.GetConstructor(tParms);
					cInfo.Invoke(oParms);
				}
				catch (System.Exception)
				{
				}
				aGpibCommander.Visible = true;
			}
			catch (System.Exception close_window_exception)
			{
				System.Console.Error.WriteLine("Exception occurred in main() of com.sun.java.swing.JFrame");
				SupportClass.WriteStackTrace(close_window_exception, Console.Out);
			}
		}
		
		
		/// <summary>
		/// Only "response" changes from this form's own adapter are forwarded; other senders and
		/// property names are ignored.
		/// </summary>
		public virtual void  propertyChange(Object event_sender, SupportClass.PropertyChangingEventArgs evt)
		{
			if (event_sender == getdevice() && evt.PropertyName.Equals("response"))
				connEtoM3(event_sender, evt);
		}


		/// <summary>
		/// Returns the JFrameContentPane property value.
		/// </summary>
		/// <returns> The content pane for this JFrame.  </returns>
		private System.Windows.Forms.Panel JFrameContentPane
		{
			get
			{
				if (ivjJFrameContentPane == null)
				{
					try
					{
						ivjJFrameContentPane = new System.Windows.Forms.Panel();
						ivjJFrameContentPane.Name = "JFrameContentPane";
						ivjJFrameContentPane.Size = new System.Drawing.Size(425, 200);
						// Reading JFrameContentPane here does not recurse, because the field was
						// assigned just above and the getter returns it directly. Each control is
						// undocked so that its SetBounds position holds, then brought to front.
						JFrameContentPane.Controls.Add(CommandLabel);
						CommandLabel.Dock = System.Windows.Forms.DockStyle.None;
						CommandLabel.BringToFront();
						JFrameContentPane.Controls.Add(JTextField1);
						JTextField1.Dock = System.Windows.Forms.DockStyle.None;
						JTextField1.BringToFront();
						JFrameContentPane.Controls.Add(ResponseLabel);
						ResponseLabel.Dock = System.Windows.Forms.DockStyle.None;
						ResponseLabel.BringToFront();
						JFrameContentPane.Controls.Add(SendButton);
						SendButton.Dock = System.Windows.Forms.DockStyle.None;
						SendButton.BringToFront();
						JFrameContentPane.Controls.Add(ClearButton);
						ClearButton.Dock = System.Windows.Forms.DockStyle.None;
						ClearButton.BringToFront();
						JFrameContentPane.Controls.Add(JScrollPane1);
						JScrollPane1.Dock = System.Windows.Forms.DockStyle.None;
						JScrollPane1.BringToFront();
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjJFrameContentPane;
			}
		}
		
		/// <summary>
		/// Returns the JScrollPane1 property value.
		/// </summary>
		/// <returns> The scroll pane for the response area. </returns>
		private System.Windows.Forms.ScrollableControl JScrollPane1
		{
			get
			{
				if (ivjJScrollPane1 == null)
				{
					try
					{
						System.Windows.Forms.ScrollableControl tmpVar = new System.Windows.Forms.ScrollableControl();
						tmpVar.AutoScroll = true;
						ivjJScrollPane1 = tmpVar;
						ivjJScrollPane1.Name = "JScrollPane1";
						ivjJScrollPane1.SetBounds(96, 63, 314, 105);
						// The field is already set, so this read does not build a second control.
						// ReplyArea lives inside the scrollable control, so its 0,0 bounds are
						// relative to that control and not to the pane.
						JScrollPane1.Controls.Add(ReplyArea);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjJScrollPane1;
			}
		}
		
		/// <summary>
		/// Returns the JTextField1 property value.
		/// </summary>
		/// <returns> The command text box. </returns>
		private System.Windows.Forms.TextBox JTextField1
		{
			get
			{
				if (ivjJTextField1 == null)
				{
					try
					{
						ivjJTextField1 = new System.Windows.Forms.TextBox();
						ivjJTextField1.Name = "JTextField1";
						ivjJTextField1.SetBounds(96, 19, 314, 19);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjJTextField1;
			}
		}
		
		/// <summary>
		/// Returns the ReplyArea property value.
		/// </summary>
		/// <returns> The reply area.  </returns>
		private System.Windows.Forms.TextBox ReplyArea
		{
			get
			{
				if (ivjReplyArea == null)
				{
					try
					{
						System.Windows.Forms.TextBox tmpVar = new System.Windows.Forms.TextBox();
						tmpVar.Multiline = true;
						tmpVar.WordWrap = false;
						tmpVar.ScrollBars = System.Windows.Forms.ScrollBars.Both;
						ivjReplyArea = tmpVar;
						ivjReplyArea.Name = "ReplyArea";
						ivjReplyArea.WordWrap = true;
						ivjReplyArea.SetBounds(0, 0, 314, 92);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjReplyArea;
			}
		}
		
		/// <summary>
		/// Returns the ResponseLabel property value.
		/// </summary>
		/// <returns> The reply label. </returns>
		private System.Windows.Forms.Label ResponseLabel
		{
			get
			{
				if (ivjResponseLabel == null)
				{
					try
					{
						ivjResponseLabel = new System.Windows.Forms.Label();
						ivjResponseLabel.Name = "ResponseLabel";
						ivjResponseLabel.Text = "Responses";
						ivjResponseLabel.SetBounds(24, 58, 64, 15);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjResponseLabel;
			}
		}
		
		/// <summary>
		/// Returns the SendButton property value.
		/// </summary>
		/// <returns> The send button. </returns>
		private Button SendButton
		{
			get
			{
				if (ivjSendButton == null)
				{
					try
					{
						ivjSendButton = new Button();
						ivjSendButton.Name = "SendButton";
						ivjSendButton.Text = "Send";
						ivjSendButton.SetBounds(96, 187, 85, 25);
					}
					catch (System.Exception e)
					{
						handleException(e);
					}
				}
				return ivjSendButton;
			}
		}

		public void JButton_Click(Object event_sender, System.EventArgs e)
		{
			// Forwards to actionPerformed, which decides by sender whether Send or Clear was
			// pressed.
			GpibCommander_GeneratedVar.actionPerformed(event_sender, e);
		}
		private GpibCommander GpibCommander_GeneratedVar;
		private GpibCommander GpibCommander_GeneratedVar2;

		public void JButton_Click2(Object event_sender, System.EventArgs e)
		{
			GpibCommander_GeneratedVar2.actionPerformed(event_sender, e);
		}

		/// <summary>
		/// Required method for Designer support -
		/// the contents of this method may be modified.
		/// </summary>
		
		private void  InitializeComponent()
		{
			this.SuspendLayout();
			Name = "GpibCommander";
			Closing += new System.ComponentModel.CancelEventHandler(this.GpibCommander_Closing_DISPOSE_ON_CLOSE);
			Size = new System.Drawing.Size(425, 240);
			Text = "TDS GPIB Controller";
			ResumeLayout(false);
		}

		/// <summary>
		/// Cancels the default close and hands the form and the value 2 to
		/// SupportClass.CloseOperation instead.
		/// </summary>
		private void GpibCommander_Closing_DISPOSE_ON_CLOSE(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			SupportClass.CloseOperation((Form)sender, 2);
		}
	}
}
