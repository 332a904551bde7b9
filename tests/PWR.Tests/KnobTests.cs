/*
 * Tests a knob-linked value field by calling its protected handlers directly: KnobField exposes
 * the shown text, the focus handler, Enter in the edit box and the keypad popup. NewField sets up
 * a field's model with coarse and fine steps, limits, units and value, then adds it to a form. The
 * main test takes one field through a value set by the pane, typing, keypad entry and a knob turn
 * sent through database parameters. It checks every reported change and then draws the field in
 * two colour schemes. The other tests cover a plain field's popup and parameter moves, and typed
 * SI prefixes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;

namespace PWR.Tests
{
    /// <summary>The knob-driven value field (PWRMPK) as the configuration panes use it.</summary>
    public class KnobTests
    {
        /// <summary>The field with the user's hand on it: focus, typing then Enter, the keypad popup.</summary>
        class KnobField : PWRMPKControl
        {
            /// <summary>
            /// The edit box text is what the user sees, which is not always the model's value.
            /// </summary>
            public string Shown { get { return BeltaraDisplayEdit.Text; } }

            public void TakeFocus() { BeltaraDisplay_Enter(this, EventArgs.Empty); }

            public void Type(string text)
            {
                BeltaraDisplayEdit.Text = text;
                // Return commits the text, so it is parsed as if the user had typed it.
                BeltaraDisplayEdit_KeyDown(BeltaraDisplayEdit, new KeyEventArgs(Keys.Return));
            }

            /// <summary>Opens the keypad, enters the text into it and presses OK.</summary>
            public void UseKeypad(string text)
            {
                // The timer starts before ShowPopup because a modal popup does not return until it
                // closes. Its ticks run inside the popup's message loop, fill the TextBox controls
                // in the popup's first control and press its accept button.
                Timer timer = new Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form popup in Application.OpenForms)
                    {
                        if (popup.Modal)
                        {
                            // Stopped first, so a later tick cannot press OK a second time.
                            timer.Stop();
                            foreach (Control c in popup.Controls[0].Controls)
                                if (c is TextBox) c.Text = text;
                            ((Button)popup.AcceptButton).PerformClick();
                            return;
                        }
                    }
                };
                timer.Start();
                ShowPopup();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Value is set last, after the steps and limits, because the model rounds and clamps on
        /// set.
        /// </summary>
        static KnobField NewField(Form form, string units, double res, double fineRes, double min, double max, double value)
        {
            KnobField field = new KnobField();
            field.Caption = "Switching Frequency";
            field.MPKConnection = MPKConnectionType.ConnectToStandardMPK;
            field.IncDecButtonEnable = false;
            field.UIParamID = "extAppMgr.MPKparamName";
            field.UIParamIndex = 0;
            field.Model.Resolution = res;
            field.Model.FineResolution = fineRes;
            field.Model.MinimumValue = min;
            field.Model.MaximumValue = max;
            field.Model.Units = units;
            field.Model.Value = value;
            form.Controls.Add(field);
            return field;
        }

        [Fact]
        public void KnobDrivenValueField()
        {
            using (Form form = new Form())
            {
                // Hz with a coarse step of 100, a fine step of 10 and a range of 1000 to 1e6.
                KnobField field = NewField(form, "Hz", 100, 10, 1000, 1e6, 1000);
                List<double> changes = new List<double>();
                // Records each reported value, in order, for the check at the end.
                field.Model.ValueChangedEvent += delegate(object sender, double v) { changes.Add(v); };
                form.Show();
                Application.DoEvents();

                // 12345 rounds to the coarse step: 123.45 becomes 123, giving 12300, shown with a
                // k prefix.
                field.Model.Value = 12345;          // set by the pane: coarse step
                Assert.Equal(12300, field.Model.Value);
                Assert.Equal("12.3kHz", field.Shown);

                // 3345.6 rounds to the fine step: 334.56 becomes 335, giving 3350.
                field.Type("3.3456kHz");            // typed: fine step
                Assert.Equal(3350, field.Model.Value);
                Assert.Equal("3.35kHz", field.Shown);

                // 2e6 is clamped to the maximum of 1e6.
                field.Type("2MHz");                 // above the maximum: held there
                Assert.Equal(1e6, field.Model.Value);
                Assert.Equal("1MHz", field.Shown);

                // 12m is 0.012, below 1000, so the value is clamped up to 1000.
                field.UseKeypad("12m");             // below the minimum: held there
                Assert.Equal(1000, field.Model.Value);
                field.UseKeypad("3.3k");
                Assert.Equal(3300, field.Model.Value);
                Assert.Equal("3.3kHz", field.Shown);

                // Taking focus marks the knob active in the database.
                field.TakeFocus();                  // the upper knob "a" takes the field
                Assert.Equal("ON", CISDBClient.ISDBParameter["extAppMgr.MPKActive"][0].StringValue);
                // Three notches at the coarse step: 3300 + 3 × 100 = 3600.
                CISDBClient.ISDBParameter["extAppMgr.MPKInteger"][0].lValue = 3;   // three notches
                Assert.Equal(3600, field.Model.Value);
                Assert.Equal("3.6kHz", field.Shown);

                // Six commits give six events, in order, with none missed or repeated.
                Assert.Equal(new double[] { 12300, 3350, 1e6, 1000, 3300, 3600 }, changes);

                // Screen capture in colour (yellow "a" badge) and as black-and-white print art.
                Application.DoEvents();
                // The bitmap is sized from the origin so that the field's screen position fits
                // inside it. The scan covers only the field's area.
                Point at = field.PointToScreen(Point.Empty);
                foreach (ColorSchemes scheme in new[] { ColorSchemes.Normal, ColorSchemes.BlackAndWhite })
                {
                    using (Bitmap bmp = new Bitmap(at.X + field.Width, at.Y + field.Height))
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        Assert.True(field.DrawScreenImage(g, scheme));
                        int yellow = 0, dark = 0;
                        for (int x = at.X; x < bmp.Width; x++)
                            for (int y = at.Y; y < bmp.Height; y++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                // Strong red and green with little blue counts as yellow. All
                                // three channels below 80 count as dark.
                                if (c.R > 200 && c.G > 150 && c.B < 80) yellow++;
                                if (c.R < 80 && c.G < 80 && c.B < 80) dark++;
                            }
                        Assert.True(dark > 0);
                        // The yellow badge appears only in the Normal scheme, and dark pixels
                        // appear in both.
                        Assert.Equal(scheme == ColorSchemes.Normal, yellow > 0);
                    }
                }
            }
        }

        /// <summary>The plain value field, clicked while focused: its popup.</summary>
        class PlainField : PWRCopyBeltaraDisplay
        {
            public string Shown { get { return BeltaraDisplayEdit.Text; } }

            /// <summary>
            /// Opens the popup as a click on a focused field would.
            /// </summary>
            public void Click() { ShowPopup(); }
        }

        [Fact]
        public void FieldOnAParameterTheDatabaseLacksOpensNoKeypad()
        {
            using (Form form = new Form())
            {
                PlainField field = new PlainField();
                field.UIParamID = "extAppMgr.noSuchParam";
                form.Controls.Add(field);
                form.Show();
                field.Click();
                // Null shows that no value was read for the missing parameter.
                Assert.Null(field.UICurrentStringValueWithUnit);
            }
        }

        [Fact]
        public void FieldMovedToAnotherInstanceOfItsParameterShowsThatInstance()
        {
            using (Form form = new Form())
            {
                PlainField field = new PlainField();
                form.Controls.Add(field);
                // Instance 1 is set before the move, so the field must read it again when its
                // index changes.
                CISDBClient.ISDBParameter["extAppMgr.MPKInteger"][1].StringValue = "5";
                field.SetParamIdAndIndex("extAppMgr.MPKInteger", 0);
                field.SetParamIdAndIndex("extAppMgr.MPKInteger", 1);
                Assert.Equal("5", field.Shown);
                Assert.Equal("5", field.UICurrentStringValueWithUnit);
            }
        }

        /// <summary>Typed text: an SI prefix counts just before the units; a negative value is taken within the range;
        /// text not starting with a digit or '-' is refused.</summary>
        [Theory]
        [InlineData("12mV", 0.012)]
        [InlineData("3.3kV", 3300)]
        [InlineData("4.7uV", 4.7e-6)]
        [InlineData("2.5", 2.5)]
        [InlineData("-2mV", -0.002)]
        [InlineData("volts", 0.5)]
        public void TypedPrefixes(string typed, double expected)
        {
            using (Form form = new Form())
            {
                // A range of ±1e6 allows negative input, and a fine step of 1e-9 keeps values such
                // as 4.7e-6 unrounded. Text that is refused leaves the starting value of 0.5.
                KnobField field = NewField(form, "V", 0.01, 1e-9, -1e6, 1e6, 0.5);
                field.Type(typed);
                // Compared to 12 decimal places, so that 4.7e-6 and 0.012 match despite
                // floating-point error.
                Assert.Equal(expected, field.Model.Value, 12);
            }
        }
    }
}
