/*
 * Shows a knob-controller model's value as text with an SI prefix and units, and lets the user
 * change it by typing or through a popup keypad. The constructor creates the model and subscribes
 * to its value-changed event; each change is marshalled to the UI thread and redrawn by UpdateUI.
 * Typed text is parsed on Return by GetNewTextFieldValue, and keypad text is parsed in ShowPopup
 * with GetResultFor; both write Model.Value with KeypadMode set true around the assignment.
 * Escape, or an exception while committing typed text, rewrites the field from the model.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeltaraKeypad;
using beltara.util;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
	public class PWRMPKControl : PWRCopyBeltaraDisplay
	{
		#region Data Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components ;
		private PWRKnobControllerModel m_PWRKnobControllerModel;
		private beltara.util.NumberToScientificFormatter formatter = new beltara.util.NumberToScientificFormatter();
		#endregion
		 
		#region "Constructors, destructors and Initializers"
		public PWRMPKControl()
		{
			InitializeComponent();
			// InitializeModel has to run before UpdateUI, because UpdateUI reads Model.Value and
			// Model is null until the model is created.
			InitializeModel();
			UpdateUI();
			
		}
		private void InitializeModel()
		{
			// The null check means repeated calls neither create a second model nor attach
			// UpdateBeltaraDisplay to the event twice.
			if(m_PWRKnobControllerModel == null)
			{
				m_PWRKnobControllerModel = new PWRKnobControllerModel();
				Model.ValueChangedEvent += new ValueChangedDelegate(UpdateBeltaraDisplay);
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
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
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}		
		#endregion 

		#region Properties
		public PWRKnobControllerModel Model
		{
			get
			{
				return m_PWRKnobControllerModel;
			}
		}
		#endregion

		#region Overridden Protected Virtual Methods
		protected override void BeltaraDisplay_Enter(object sender, EventArgs e)
		{
			Model.Activate(true);
			base.BeltaraDisplay_Enter(sender,e);
			UpdateUI();
			this.Invalidate(true);
			// Selecting all text after UpdateUI has refreshed it means the first keystroke
			// replaces the shown value instead of appending to it.
			BeltaraDisplayEdit.SelectAll();
		}
		protected override void BeltaraDisplay_Leave(object sender, EventArgs e)
		{
			Model.Activate(false);
			base.BeltaraDisplay_Leave(sender,e);
			UpdateUI();
			this.Invalidate(true);
		}
		protected override void BeltaraDisplayEdit_KeyDown(object sender, KeyEventArgs e)
		{
			base.BeltaraDisplayEdit_KeyDown (sender, e);
			if(!ReadOnly) //Can edit only when not Readonly
			{
				if(e.KeyCode == Keys.Return)
				{
					try
					{
						// If committing throws, UpdateUI puts the model's value back, so the field
						// never keeps text the model did not accept.
						EnsureTextFieldValueIsValid();
					}
					catch(Exception)
					{
						UpdateUI();
					}
				}
				else if(e.KeyCode == Keys.Escape)
				{
					UpdateUI();
				}
			}
			this.Invalidate();
		}

		//UpdateDisplay with the No Unit String,Absolute Value and the Units passed
		private delegate void UIUpdateDelegate(object sender,double p_absValue);
		protected void UpdateBeltaraDisplay(object sender,double p_absValue)
		{
			// On the UI thread the text is refreshed directly; otherwise the method re-posts
			// itself with BeginInvoke, and that second call finds InvokeRequired false. The text
			// comes from Model.Value, not from p_absValue.
			if(!this.InvokeRequired)
			{ 
				UpdateUI(); 
				return;
			}
			UIUpdateDelegate uiUpdateDelegate = new UIUpdateDelegate(UpdateBeltaraDisplay);
			this.BeginInvoke(uiUpdateDelegate, new object[] { sender, p_absValue });
 
		}
		protected override void Connect(bool p_bAddNotify)
		{
			base.Connect (p_bAddNotify);
			// The inherited mode index is copied into the model before the first text is shown, so
			// later increments use the right index.
			Model.MPKIndex =  m_iMPKModeIndex;
			try
			{
				SetParamValueToDisplayText(Model.Value.ToString(), Model.Units );
				this.Invalidate();
			}
			catch(Exception ex)
			{
				// Failures are only traced, so the field keeps its previous text.
				System.Diagnostics.Trace.WriteLine("Exception : Connect():"+ex.Message);
			}
		}
		protected override void ShowPopup()
		{
			Configs cfg = new Configs();
			string stringValue="";
			
			((DigitLimitedNumberFormatter)formatter).setValueToConvert(Model.Value);
            // The current value, maximum and minimum all go through the same formatter and get
            // Units appended, giving the keypad matching text for its value and limits.
            stringValue = (((DigitLimitedNumberFormatter)formatter).stringForValue()); 

			string absval = stringValue + Model.Units;

			// Instead of setting the Max Value & Min Value to Double.Max/Min, change it.
			((DigitLimitedNumberFormatter)formatter).setValueToConvert(Model.MaximumValue);
			stringValue = (((DigitLimitedNumberFormatter)formatter).stringForValue()); 
            cfg.PresetValues.maxval = stringValue + Model.Units;

			((DigitLimitedNumberFormatter)formatter).setValueToConvert(Model.MinimumValue);
			stringValue = (((DigitLimitedNumberFormatter)formatter).stringForValue()); 
            cfg.PresetValues.minval = stringValue + Model.Units;


			if(DialogResult.OK == BeltaraKeypad.BeltaraKeypad.ShowKeypad(Caption, ref absval, ref cfg))
			{
				try
				{
                    Model.KeypadMode = true; //Going to on the KeypadMode
					double newvalue;
					string newvalstr;
					string unitprefix;
					newvalstr=absval;
					// The last character decides the parse: a non-digit is treated as an SI prefix
					// and removed, e.g. "4.7k" gives GetResultFor("k","4.7") = 4700; otherwise the
					// whole string is parsed.
					unitprefix=newvalstr.Substring(newvalstr.Length-1,1);
					if(!char.IsDigit( unitprefix[0] ))
                    {
						newvalue=GetResultFor(unitprefix,newvalstr.Substring(0,newvalstr.Length-1));
                    }
					else
                    {
						newvalue=Double.Parse(newvalstr);
                    }
                    Model.Value = newvalue;
                    Model.KeypadMode = false; //Coming out of KeypadMode
				}
				catch 
				{
					//Format not correct or something
				}
			}
			// Focus comes back to the control whether or not the keypad returned OK.
			this.Focus();
		}
		protected override void HandleMouseWheelPress()
		{
			base.HandleMouseWheelPress ();
		}

		//UpdateISDB is called when PC sends updates
		public override void UpdateISDBParamData(CNotifyChangedParameterData p_NotifyObject)
		{
			base.UpdateISDBParamData(p_NotifyObject);
			UpdateUI();
		}

		//UpdateISDB is called when the mouse over/leave and also called by OnCREATE
		public override void UpdateISDBData(CNotifyChangedParameterData p_NotifyObject)
		{
			base.UpdateISDBData (p_NotifyObject);
			UpdateUI();
		}
		public override void IncrementValue(int iIncrVal,IncDecType eIncDecMode)
		{
			Model.SetMPKValueFor(iIncrVal,Model.MPKIndex);
		}
		#endregion 

		#region Private Methods	
		private void SetParamValueToDisplayText(string val,string units)
		{
			// The test matches a units string holding the four characters \xb0 as text; the field
			// then shows the degree sign itself after the value.
			if(units == "\\xb0")
			{
				BeltaraDisplayEdit.Text = val + "\xb0";
				return;
			}
			// A trailing 'u' marks micro; Replace swaps every 'u' in val, e.g. "2.2u" becomes
			// "2.2µ".
			if(val != string.Empty && val!= null && val.Length!=0 && val[(val.Length-1)] == 'u')
				val = val.Replace('u','µ');
			BeltaraDisplayEdit.Text = val + units;
		}
	    private void EnsureTextFieldValueIsValid()
		{
			if(Model != null)
			{
				// The current value is the fallback that GetNewTextFieldValue returns when the
				// text cannot be read.
				double oldValue = Model.Value;
					
				double newValue = GetNewTextFieldValue(oldValue);
                Model.KeypadMode = true;
				Model.Value = newValue;
                Model.KeypadMode = false;
			}
		}
		private double GetNewTextFieldValue(double oldValue)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string s;
			string p = "";
			if(BeltaraDisplayEdit != null)
			{
				s = BeltaraDisplayEdit.Text;
				if(s != null && s.Length > 0)
				{
					// Text that does not start with a digit or '-', including a leading '.', is
					// rejected and the old value kept.
					if(!char.IsDigit(s[0]) && s[0] != '-')
						return oldValue;
					double result;
					try
					{
						// A plain number such as "-3.5" or "1E3" returns here; only when this
						// parse throws does the prefix handling below run.
						result = Double.Parse(s);
						return result;
					}
					catch(Exception  )
					{ 
					}	
					if(Model.Units != null && Model.Units.Length > 0)
					{
						string str = s.ToLower();
						string str2 = Model.Units.ToLower();
						
						// The units are found case-insensitively, and the character just before
						// them is taken as the prefix candidate, e.g. "10mV" with Units "V" gives
						// index 3 and p = "m".
						int index = str.IndexOf(str2);
						if(index != -1 && !char.IsDigit(str[index]))
						{
							p = s.Substring(index-1,1);
						}
						else
							p = "";
					}
					else
					{
						p = "";
					}
					string separator = "fpnumkMGT";
					char[] charSeparator = separator.ToCharArray();
					// Splitting on the prefix letters keeps the text before the first one, e.g.
					// "10mV" gives "10".
					string[] strArray = s.Split(charSeparator);
					s = strArray[0];
					// If the kept part does not end in a digit, no prefix letter cut it, so p is
					// cleared; e.g. "10V" stays "10V" and p, which was "0", becomes empty.
					if(!char.IsDigit(s[s.Length-1]))
						p= "";
					try
					{
						int i;
						// Only digits, '.' and '-' are kept, so "10V" becomes "10".
						for(i = 0;i<=s.Length-1;i++)
						{
							if(char.IsDigit(s[i]) || s[i] == '.' || s[i]=='-')
							{
								sb = sb.Append(s[i]);
							}
						}
						s = sb.ToString();
						if(s.Length <= 0)
							return oldValue;
						result = Double.Parse(s);
						if(p.Length >0)
						{
							// The prefix is applied by appending an exponent and parsing again,
							// e.g. "10" plus "E-3" gives 0.01; any other character in p leaves the
							// plain parse.
							switch(p[0])
							{
								case 'f' : result = Double.Parse(s+"E-15");break;
								case 'p' : result = Double.Parse(s+"E-12");break;
								case 'n' : result = Double.Parse(s+"E-9");break;
								case 'u' : result = Double.Parse(s+"E-6");break;
								case 'm' : result = Double.Parse(s+"E-3");break;
								case 'k' : result = Double.Parse(s+"E3");break;
								case 'M' : result = Double.Parse(s+"E6");break;
								case 'G' : result = Double.Parse(s+"E9");break;
								case 'T' : result = Double.Parse(s+"E12");break;
							}
						}
						return result;
					}
					catch(Exception eEx)
					{
						Console.WriteLine(eEx.Message);
						return oldValue;
					}
				}
			}
			return oldValue;
		}
		private double GetResultFor(string p_UnitPrefix,string p_newValue)
		{
			double newValue;
			// The model's current value is returned unchanged when the prefix is not one of the
			// nine letters handled.
			newValue=Model.Value;
			if(p_UnitPrefix.Length >0)
			{
				switch(p_UnitPrefix[0])
				{
					case 'f' : newValue = Double.Parse(p_newValue+"E-15");break;
					case 'p' : newValue = Double.Parse(p_newValue+"E-12");break;
					case 'n' : newValue = Double.Parse(p_newValue+"E-9");break;
					case 'u' : newValue = Double.Parse(p_newValue+"E-6");break;
					case 'm' : newValue = Double.Parse(p_newValue+"E-3");break;
					case 'k' : newValue = Double.Parse(p_newValue+"E3");break;
					case 'M' : newValue = Double.Parse(p_newValue+"E6");break;
					case 'G' : newValue = Double.Parse(p_newValue+"E9");break;
					case 'T' : newValue = Double.Parse(p_newValue+"E12");break;
				}
			}
			return newValue;
		}
		
		private void UpdateUI()
		{
            string val = "";
			string unit = "";


			((DigitLimitedNumberFormatter)formatter).setValueToConvert(Model.Value);
            val = (((DigitLimitedNumberFormatter)formatter).stringForValue());
     
			// A trailing letter from the formatter is the SI prefix; it is moved into unit so the
			// zero trimming below sees only digits.
			if(char.IsLetter(val[val.Length-1]))
			{
				unit = "" + val[val.Length-1];
				val = val.Substring(0,val.Length-1);
			}        
			// When a double space appears anywhere in val, its first two characters are dropped.
			int spaceIndex = val.IndexOf("  ");
			if(spaceIndex>=0)
			{
				val = val.Substring(2);
			}

			// Remove trailing zeros if any (upto 1 significant digit after . )
			int endIndex=val.Length-1;
			// The scan stops at index 1 and walks back over zeros: "2.500" stops at '5' and
			// becomes "2.5", while "3.000" reaches the '.' and becomes "3".
			for(;endIndex>1;endIndex--)
			{
				if(val[endIndex]!='0')
					break;
			}
			if(val[endIndex]!='.')
			{
				endIndex++;
			}
			val = val.Substring(0,endIndex);

            if ((Model.Units != null) && Model.Units.Length > 0)
            {
                BeltaraDisplayEdit.Text = val + unit + Model.Units;
            }
            else
            {
                // With no Units, both branches produce val plus unit, because appending a null or
                // empty Units adds nothing.
                if (unit.Trim().Equals(""))
                {
                    BeltaraDisplayEdit.Text = val + unit + Model.Units;
                }
                else
                {
                    BeltaraDisplayEdit.Text = val + unit;
                }
            }

		}	

		#endregion
	}
}
