/*
 * Shows a text box preloaded with a notice that the application needs an option key before it can
 * be used. Main hosts the box in a plain form of the same size for standalone display, and closing
 * that form ends the whole process.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace beltara.apps.dso {
        [Serializable()]
        public class AppNotEnabledMessage : System.Windows.Forms.RichTextBox      
        {
                public AppNotEnabledMessage() 
                {                                                       
                        initialize();
                }

                private void  handleException(Exception exception) 
                {
                }

                private void  initialize() 
                {
                        InitializeComponent();
                        try 
                        {                                
                        }
                        catch (Exception exception)
                        {
                                handleException(exception);
                        }
                }

                [STAThread]
                public static void  Main(System.String[] args) 
                {
                        try 
                        {
                                System.Windows.Forms.Form frame = new System.Windows.Forms.Form();
                                AppNotEnabledMessage message = new AppNotEnabledMessage();
                                message.Dock = System.Windows.Forms.DockStyle.Fill;
                                frame.Controls.Add(message);
                                // The control was sized to 240 by 120 in InitializeComponent, and
                                // the form takes that as its outer size. Because the box is docked
                                // to Fill, it then fills the form's smaller client area.
                                frame.Size = message.Size;
                                // Routes the form's Closing event to the nested adapter, so
                                // closing the window exits the process instead of only closing the
                                // form.
                                frame.Closing += new System.ComponentModel.CancelEventHandler(new AnonymousClassWindowAdapter().windowClosing);
                                frame.Visible = true;
                        }
                        catch (System.Exception exc)
                        {
                                System.Console.Error.WriteLine("Exception occurred in main() of beltara.util.swing.AppNotEnabledMessage");
                                SupportClass.WriteStackTrace(exc, Console.Out);
                        }
                }

                /// <summary>
                /// This private nested class exists only to supply the Closing handler that Main
                /// attaches.
                /// </summary>
                private class AnonymousClassWindowAdapter
                {	
                        public void  windowClosing(System.Object event_sender, System.ComponentModel.CancelEventArgs e) 
                        {
                                // Cancel is set first so the form itself never finishes closing.
                                // Environment.Exit(0) then ends the process with exit code 0.
                                e.Cancel = true;
                                System.Environment.Exit(0);
                        }	
                }

		#region Windows Forms Designer generated code

		// Required by the Windows Forms Designer
		private void InitializeComponent()
		{
			this.SuspendLayout();		
			this.Name = "AppNotEnabledMessage";
			this.Text = "This application has not been enabled for use. To enable the application,   you must enter a key using the Option Installation function in the Utility menu.  \n\nTo purchase a key, contact your Zalrotor representative.  For information on the ways you can contact Zalrotor, select Technical Support in the Help menu.";						
			this.Size = new System.Drawing.Size(240, 120);			
			this.Font = new Font("sansserif",12,FontStyle.Regular);
			this.Size = new System.Drawing.Size(240, 120);
			this.ResumeLayout(false);
		}		
		#endregion
	}

	
}
