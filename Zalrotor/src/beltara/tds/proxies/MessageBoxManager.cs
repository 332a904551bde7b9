using System;
using System.Text;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies {
	/// <summary>
	/// Keeps a local copy of the instrument's message box state. Active must match what was last
	/// sent, because show, hide and reshape decide which commands to send from it.
	/// </summary>
	public class MessageBoxManager : AbstractGpibProxy, beltara.apps.dso.proxies.MessageBoxInterface {
		
		/// <summary> Attribute used to keep track of whether the message box is currently
		/// mapped to the screen.
		/// </summary>
		private bool active = false;
		
		/// <summary> Attribute used to keep track of message box contents.</summary>
		private System.String contents = "";
		
		/// <summary> Attribute used to keep track of message box opaqueness.</summary>
		private bool opaque = true;
		
		/// <summary> Attribute used to keep track of message box x coordinate.</summary>
		private int fieldXCoord = 0;
		
		/// <summary> Attribute used to keep track of message box y coordinate.</summary>
		private int fieldYCoord = 0;
		
		/// <summary> Attribute used to keep track of message box width.</summary>
		private int fieldWidth = 50;
		
		/// <summary> Attribute used to keep track of message box height.</summary>
		private int fieldHeight = 50;
		
		/// <summary> Attribute used to keep track of whether the message box is enabled.</summary>
		private bool fieldEnabled = true;

        public virtual System.String Contents
        {
            get => contents;
            set { contents = value; }
        }

        protected internal virtual int Height { get => fieldHeight; set { fieldHeight = value; } }

        protected internal virtual System.String OpaqueString
        {
            get
            {
                System.String opaqueString;
                
                if (Opaque)
                {
                    opaqueString = "ON";
                }
                else
                {
                    opaqueString = "OFF";
                }
                
                return opaqueString;
            }
        }

        protected internal virtual int Width { get => fieldWidth; set { fieldWidth = value; } }

        protected internal virtual int XCoord { get => fieldXCoord; set { fieldXCoord = value; } }

        protected internal virtual int YCoord { get => fieldYCoord; set { fieldYCoord = value; } }
        
		/// <summary> Whether this message box has been mapped to the screen yet.
		/// </summary>
		protected internal virtual bool Active { get => active; set { active = value; } }

        public virtual bool Enabled => fieldEnabled;

        /// <summary> Whether or not this message box is opaque.
		/// Setting the opacity of the message box to something different from whatever it is now requires
		/// that we remap the message box to the display.
		/// </summary>
		public virtual bool Opaque { get => opaque; set
			{
				// The instrument reads the opaque setting only when the box is first shown, so a
				// visible box must be hidden and shown again for the change to take effect.
				if (Active == true)
				{
					hide();
					opaque = value;
					show();
				}
				else
				{
					opaque = value;
				}
			}
		}

        public MessageBoxManager(GpibDevice aDevice)
		{
			Device = aDevice;
		}
		
        /// <summary> When the application menu button is pressed but before the application menu is drawn, then
        /// be sure to take down the msg box so there's no overlap.
        /// </summary>
        public virtual void  appMenuActivated()
		{
		}
		
        /// <summary>When the application menu button is chosen, but *after* the application menu
        /// has been taken down, restore the msgbox.
        /// </summary>
        public virtual void  appMenuDeactivated()
		{
		}

        public virtual void closeWaitIcon()
        {
            Device.send("WAITICON CLOSE");
        }
		/// <summary> Disable this message box (don't let anyone show it. This is done to avoid
		/// display cluttering from random 'do test' messages which may display a
		/// wait dialog prior to initialization if the instrument has not initialized
		/// properly.
		/// </summary>
		public virtual void  disable()
		{
			fieldEnabled = false;
		}
		
		/// <summary> Enable this message box (let applications show it). By default, it always
		/// enabled, which is the standard 'as-shipped' scope setting.
		/// </summary>
		public virtual void  enable()
		{
			fieldEnabled = true;
		}
		
		/// <summary> Remove the message box from the user display.</summary>
		public virtual void  hide()
		{
			Device.send("MESSAGE:STATE OFF ");
			Active = false;
		}
		
		/// <summary> (Re)Shapes the message box.</summary>
		public virtual void  reshape(int x, int y, int width, int height)
		{
			//If the message box is currently live, we must first turn it off before we
			//can change the location. It will be turned back on below where attribute
			//visibility is checked.
			if (Active)
			{
				// This turns the box off without clearing Active, so the block below still runs to
				// restore it.
				Device.send("MESSAGE:STATE OFF ");
			}
			
			XCoord = x;
			YCoord = y;
			Width = width;
			Height = height;
			
			//If we neede to turn off the visibility above, now's the time to make it visible again.
			if (Active)
			{
				// Coordinates are sent only while the box is shown. A hidden box gets the stored
				// values on its next show.
				updateMessageBoxCoordinates();
				Device.send("MESSAGE:STATE ON ");
			}
		}
		
		/// <summary> Display the message box on the user display.</summary>
		public virtual void  show()
		{
			// When disabled, show does nothing at all, including updating the contents.
			if (Enabled)
			{
                System.String showCommand;

                // The device lock keeps the box, opaque and show commands together, with no
                // commands from other threads in between.
                lock (Device)
                {
                    // Only the first show sends the box and opaque commands. Later calls while
                    // active just replace the text.
                    if (!Active)
                    {
                        Active = true;
                        updateMessageBoxCoordinates();
                        Device.send("MESSAGE:OPAQUE " + OpaqueString);
                    }

                    // Contents is wrapped in double quotes without escaping, so a quote in the
                    // text would end the string early on the instrument.
                    showCommand = new StringBuilder("MESSAGE:SHOW \"" + Contents + "\"").ToString();
                    // The write length is showCommand.Length in characters, which equals the byte
                    // count only when every character maps to a single byte.
                    Device.writeBytes(SupportClass.ToSByteArray(
                        SupportClass.ToByteArray(showCommand)), showCommand.Length);
                }
			}
		}
		
		/// <summary> Resets all of the message box options to their power up status.</summary>
		public virtual void  terminateDisplay()
		{
			//Remove application menu contents
			//Remove message box contents
			Device.send("CLEARMENU");
			Device.send("MESSAGE:CLEAR");
			Device.send("MESSAGE:STATE OFF");
			Active = false;
			Device.send("APPLICATION:GPKNOB:ACTIVE OFF");
			Device.send("APPMENU:TITLE 'Application\nMenu'");
			
			Device.send("APPMENU:LABEL:BOTTOM1 ''");
			Device.send("APPMENU:LABEL:BOTTOM2 ''");
			Device.send("APPMENU:LABEL:BOTTOM3 ''");
			Device.send("APPMENU:LABEL:BOTTOM4 ''");
			Device.send("APPMENU:LABEL:BOTTOM5 ''");
			Device.send("APPMENU:LABEL:BOTTOM6 ''");
			Device.send("APPMENU:LABEL:BOTTOM7 ''");
			
			Device.send("APPMENU:LABEL:RIGHT1 ''");
			Device.send("APPMENU:LABEL:RIGHT2 ''");
			Device.send("APPMENU:LABEL:RIGHT3 ''");
			Device.send("APPMENU:LABEL:RIGHT4 ''");
			Device.send("APPMENU:LABEL:RIGHT5 ''");
		}
		
		/// <summary> Updates the scope with the current message box coordinates.</summary>
		protected internal virtual void  updateMessageBoxCoordinates()
		{
			System.String x = System.Convert.ToString(XCoord);
			System.String y = System.Convert.ToString(YCoord);
			// MESSAGE:BOX takes corner coordinates, not a size. For example x=10, width=50 gives a
			// right edge of 60.
			System.String width = System.Convert.ToString(XCoord + Width);
			System.String height = System.Convert.ToString(YCoord + Height);
			System.String coords;
			
			coords = x + ", " + y + ", " + width + ", " + height;
			Device.send("MESSAGE:BOX " + coords);
		}
	}
}
