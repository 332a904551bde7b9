/*
 * Controls the oscilloscope display over GPIB by turning each call into a DISPLAY command string.
 * Setters and property setters build a command and pass it to Device.send. Getters and property
 * getters send a query ending in "?" to Device.getReplyForQuery, then either return the reply text
 * unchanged or parse it into numbers. The only state is the Device inherited from
 * AbstractGpibProxy, which the constructor fills and which every member uses, so it must be set
 * before any command runs. Real-number values are formatted and parsed with the invariant culture.
 * verifyProxyCommands drives many of these members as set-then-read pairs and prints each
 * comparison.
 */
using System;
using System.Globalization;

using beltara.apps.dso.proxies;
using beltara.api.gpib;

/// <summary>
/// The Display Subsystem controls how waveforms, text and graticules are displayed.
/// This command class controls which elements of the display are shown, the style used
/// to display channels, and specifications for the colors used in the display.
/// Extended persistence, including both Infinite and Variable persistence styles,
/// are only supported on DPO models. Color Grades are only supported on models
/// that can display color. 
///
/// Grammar Tree
///
/// DISPLAY:CLOCk { 0 | 1 | OFF | ON }
/// DISPLAY:CLOCk?
/// DISPLAY:COLOR:CONTRAST { 0 | 1 | OFF | ON }
/// DISPLAY:COLOR:CONTRAST?
/// DISPLAY:COLOR:MAP:{ MATH1 |
///                     MATH2 |
///                     MATH3 |
///                     REF1 |
///                     REF2 |
///                     REF3 |
///                     REF4 }:BYCONTENTS { 0 | 1 | OFF | ON }
/// DISPLAY:COLOR:MAP:{ MATH1 | MATH2 | MATH3 | REF1 | REF2 | REF3 | REF4 }:BYCONTENTS?
/// DISPLAY:COLOR:MAP:{ MATH1 |
///                     MATH2 |
///                     MATH3 |
///                     REF1 |
///                     REF2 |
///                     REF3 |
///                     REF4 }:TO { CH1 | CH2 | CH3 | CH4 | MATH | REF }
/// DISPLAY:COLOR:MAP:{ MATH1 | MATH2 | MATH3 | REF1 | REF2 | REF3 | REF4 }:TO?
/// DISPLAY:COLOR:PALETTE:{ BACKGROUND | ... }
///   {{ <Nr1>, <Nr1>, <Nr1> }
///   { { REFLONum } | { { SETTING, { LEFT | RIGHT } } } }
///   DISPLAY:COLOR:PALETTE:{ BACKGROUND | ... }?
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:P<x> { { <Nr1>, <Nr1>, <Nr1> } | { REFLONum } }
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:P<x>?
///   DISPLAY:COLOR:PALETTE:{ BOLD | ... }:P<x> RESET
///   DISPLAY:COLOR:PALETTE:{ BOLD | ... }:RESET
///   DISPLAY:COLOR:PALETTE:PERSISTENCE { GRAYSCALE | ... }
///   DISPLAY:COLOR:PALETTE:PERSISTENCE?
///   DISPLAY:COLOR:PALETTE:REGULAR { BOLD | ... }
///   DISPLAY:COLOR:PALETTE:REGULAR?
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:P<x>:<RGBLegend>? { { <Nr1>, <Nr1>, <Nr1> } | { REFLO
///   Num } }
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:P<x>:<RGBLegend> { { <Nr1>, <Nr1>, <Nr1> }
/// | { REFLONum } }
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:{ BACKGROUND | ...?
/// }
///         { { <Nr1>, <Nr1>, <Nr1> }
///         | { REFLONum }
///         | { { SETTING, { LEFT | RIGHT } } } }
///   DISPLAY:COLOR:PALETTE:{ BOLD | ... }:REGULAR RESET
///   DISPLAY:COLOR:PALETTE:{ MONO | ... }:RESETALL
///   DISPLAY:DIGital:HEIGht { 1 | SMAll | 2 | LARGe }
///   DISPLAY:DIGital:HEIGht?
///   DISPLAY:DIVisions[:GRRatICULE] { FULl | GRId | OFF }
///   DISPLAY:DIVisions?
///   DISPLAY:FILTer { LINear | SMOOTHTime | SINx }
///   DISPLAY:FILTer?
///   DISPLAY:FORMat { XY | XYZ | YT }
///   DISPLAY:FORMat?
///   DISPLAY:GRAticule { CROSShair | FRAMe | FULl | ...? }
///   DISPLAY:GRAticule?
///   DISPLAY:INSTAVu:ACCumulate { DEEP | SHAllow }
///   DISPLAY:INSTAVu:ACCumulate?
///   DISPLAY:INSTAVu:AUTOBright { 0 | 1 | NO | OFF | YES | ON }
///   DISPLAY:INSTAVu:AUTOBright?
///   DISPLAY:INSTAVu:BRIghtness { <NR3> }
///   DISPLAY:INSTAVu:BRIghtness?
///   DISPLAY:INSTAVu:MAP { LINEArintensity | INVERTINTensity | PERCENT | ...?
/// }
///     DISPLAY:INSTAVu:CONTrast { <NR3> }
///     DISPLAY:INSTAVu:CONTrast?
///     DISPLAY:INSTAVu:PERCEnt:P<x> { <NR3> }
///     DISPLAY:INSTAVu:PERCEnt:P<x>?
///     DISPLAY:INSTAVu:PERSistence { INFPersist | VARPersist | NOPersist }
///     DISPLAY:INSTAVu:PERSistence?
///     DISPLAY:INSTAVu:STYle { DOTs | VECTors | VARVECtors }
///     DISPLAY:INSTAVu:STYle?
///     DISPLAY:INSTAVu:VARPERSIst { <NR3> }
///     DISPLAY:INSTAVu:VARPERSIst?
///     DISPLAY:INTENSITy:{ ALL | GRAticule | LINE | TEXT | WAVEform }
///                           { <Nr3> | AUTO }
///     DISPLAY:INTENSITy:{ ALL | GRAticule | LINE | TEXT | WAVEform }?
///     DISPLAY:MODe { INSTAVu | NORMAl }
///     DISPLAY:MODe?
///     DISPLAY:PERSistence { <Nr3> }
///     DISPLAY:PERSistence?
///     DISPLAY:STYle { DOTs | INFPersist | VARPersist | VECTors }
///     DISPLAY:STYle?
///     DISPLAY:TRIGBAr { LINe | NONe | SLAnt }
///     DISPLAY:TRIGBAr?
///     DISPLAY:TRIGT { 0 | 1 | OFF | ON }
///     DISPLAY:TRIGT?
/// </summary>
namespace beltara.tds.proxies
{
    /// <summary>
    /// Implements DisplaySystemInterface on top of the GPIB base proxy. The command methods take
    /// keyword strings such as "MATH1" or "NORMAL" and splice them into the command text unchecked,
    /// so any spelling the device rejects still goes out.
    /// </summary>
    public class DisplaySystemProxy : AbstractGpibProxy, beltara.apps.dso.proxies.DisplaySystemInterface
        {

        #region Construction

        /// <summary>
        /// Only stores the device that all later queries and commands go to. Nothing is sent here,
        /// so building the proxy does not contact the instrument.
        /// </summary>
        public DisplaySystemProxy(GpibDevice aDevice)
            {
            // Every method and property reads this Device, so the proxy is usable only after this
            // assignment.
            Device = aDevice;
            }


        #endregion
        #region Command Methods

        /// <summary>
        /// Splices itemName into the path, for example "MATH1" gives
        /// "DISPLAY:COLOR:MAP:MATH1:BYCONTENTS?". The reply is returned unparsed, and the
        /// verification expects "0" or "1" rather than OFF or ON.
        /// </summary>
        public virtual String getColorMapByContentsState(String itemName)
            {
            String reply = Device.getReplyForQuery("DISPLAY:COLOR:MAP:" + itemName + ":BYCONTENTS?");
            return reply;
            }

        /// <summary>
        /// Returns the raw reply naming the source whose color the item follows. For example, after
        /// setColorMapTo("REF2", "CH1") the verification expects "CH1".
        /// </summary>
        public virtual String getColorMapTo(String itemName)
            {
            String reply = Device.getReplyForQuery("DISPLAY:COLOR:MAP:" + itemName + ":TO?");
            return reply;
            }

        /// <summary>
        /// Reads a palette entry as three integers from a comma-separated reply. For example, the
        /// query "DISPLAY:COLOR:PALETTE:NORMAL:BACKGROUND?" answered with "0,50,15" yields {0, 50,
        /// 15}. Only the first three tokens are read, and any further tokens are ignored.
        /// </summary>
        public virtual int[] getColorPalette(String paletteName, String itemName)
            {
            // Fixed at three slots to match the three values setColorPalette writes.
            int[] value = new int[3];
            String query = Device.getReplyForQuery("DISPLAY:COLOR:PALETTE:" + paletteName + ":" + itemName + "?");
            String delimiter = ",";
            String token;
            SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(query, delimiter, false);

            // Exactly three tokens are pulled, in order, so value[0..2] keep the order the device
            // lists them.
            for (int i = 0; i < 3; i++)
                {
                token = tokenizer.NextToken();
                // Int32.Parse accepts only whole numbers, so a reply such as "0,50.5,15" throws
                // FormatException on the second token and nothing is returned.
                int numberAsInt = System.Int32.Parse(token);
                value[i] = numberAsInt;
                }
            return value;
            }

        /// <summary>
        /// Same parsing as getColorPalette, but it addresses an entry by number. For example,
        /// ("GRAY", 3) sends "DISPLAY:COLOR:PALETTE:GRAY:P3?". The verification uses it to read
        /// back an entry written through the index overload of setColorPalette.
        /// </summary>
        public virtual int[] getColorPaletteIndex(String paletteName, int index)
            {
            int[] value = new int[3];
            String query = Device.getReplyForQuery("DISPLAY:COLOR:PALETTE:" + paletteName + ":P" + index + "?");
            String delimiter = ",";
            String token;
            SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(query, delimiter, false);

            for (int i = 0; i < 3; i++)
                {
                token = tokenizer.NextToken();
                int numberAsInt = System.Int32.Parse(token);
                value[i] = numberAsInt;
                }
            return value;
            }

        /// <summary>
        /// The device answers with a real number (Nr3), read with the invariant culture and cut to
        /// its whole part. The keyword AUTO, which the grammar also allows, still throws.
        /// </summary>
        public virtual int getIntensity(String itemName)
            {
            // Builds the query from itemName, for example "TEXT" gives "DISPLAY:INTENSITY:TEXT?".
            String reply = Device.getReplyForQuery("DISPLAY:INTENSITY:" + itemName + "?");
            // The cast drops the fraction toward zero: "78.0" gives 78 and "67.9" gives 67.
            // setIntensity writes a whole number, so a round trip normally returns the same value.
            int intReply = (int) Double.Parse(reply, CultureInfo.InvariantCulture);
            return intReply;
            }

        /// <summary>
        /// Double.Parse uses the invariant culture, so a reply such as "1.5" is read the same in
        /// every locale.
        /// </summary>
        public virtual double getMapPercentageValue(int anIndex)
            {
            // The index is appended after "P" with no separator, so anIndex 2 gives
            // "DISPLAY:INSTAVU:PERCENT:P2?".
            String reply = Device.getReplyForQuery("DISPLAY:INSTAVU:PERCENT:P" + anIndex + "?");
            double doubleReply = Double.Parse(reply, CultureInfo.InvariantCulture);
            return doubleReply;
            }

        /// <summary>
        /// Sends state verbatim. The verification passes "OFF" or "ON", and the matching getter is
        /// expected to report them as "0" or "1".
        /// </summary>
        public virtual void setColorMapByContentsState(String itemName, String state)
            {
            Device.send("DISPLAY:COLOR:MAP:" + itemName + ":BYCONTENTS " + state);
            }

        /// <summary>
        /// For example, ("MATH1", "CH2") sends "DISPLAY:COLOR:MAP:MATH1:TO CH2". indexName is not
        /// checked against the CH1 to CH4, MATH and REF keywords.
        /// </summary>
        public virtual void setColorMapTo(String itemName, String indexName)
            {
            Device.send("DISPLAY:COLOR:MAP:" + itemName + ":TO " + indexName);
            }

        /// <summary>
        /// Writes the first three entries of hls as comma-separated integers. For example, ("GRAY",
        /// 3, {300, 35, 61}) sends "DISPLAY:COLOR:PALETTE:GRAY:P3 300,35,61". An array shorter than
        /// three throws IndexOutOfRangeException before anything is sent. Entries past the third
        /// are ignored.
        /// </summary>
        public virtual void setColorPalette(String paletteName, int index, int[] hls)
            {
            Device.send("DISPLAY:COLOR:PALETTE:" + paletteName + ":P" + index + " " + hls[0] + "," + hls[1] + "," + hls[2] + "");
            }

        /// <summary>
        /// Named-item counterpart of the overload above, read back by getColorPalette. For example,
        /// ("MONO", "BACKGROUND", {0, 50, 15}) sends "DISPLAY:COLOR:PALETTE:MONO:BACKGROUND
        /// 0,50,15".
        /// </summary>
        public virtual void setColorPalette(String paletteName, String itemName, int[] hls)
            {
            Device.send("DISPLAY:COLOR:PALETTE:" + paletteName + ":" + itemName + " " + hls[0] + "," + hls[1] + "," + hls[2] + "");
            }

        /// <summary>
        /// Resets a single numbered entry, for example ("GRAY", 5) sends
        /// "DISPLAY:COLOR:PALETTE:GRAY:P5 RESET". The ColorPaletteToDefault property resets a whole
        /// palette instead.
        /// </summary>
        public virtual void setColorPaletteIndexToDefault(String palette, int index)
            {
            Device.send("DISPLAY:COLOR:PALETTE:" + palette + ":P" + index + " RESET");
            }

        /// <summary>
        /// The int is written without a decimal part, so 78 goes out as "DISPLAY:INTENSITY:TEXT
        /// 78".
        /// </summary>
        public virtual void setIntensity(String itemName, int intensity)
            {
            Device.send("DISPLAY:INTENSITY:" + itemName + " " + intensity);
            }

        /// <summary>
        /// aValue is converted with the invariant culture, so 1.5 is sent as "1.5" in every
        /// locale.
        /// </summary>
        public virtual void setMapPercentageValue(int anIndex, double aValue)
            {
            Device.send("DISPLAY:INSTAVU:PERCENT:P" + anIndex + " " + aValue.ToString(CultureInfo.InvariantCulture));
            }

        /// <summary>
        /// Runs live set-then-read checks against the connected instrument, so it changes real
        /// display settings and leaves the last value of each one in place, for example Mode NORMAL
        /// and TrigT on. Each read immediately follows its own write, so each check depends only on
        /// the write before it. It does not return a result, and the outcomes go to the print
        /// helpers.
        /// </summary>
        public virtual void verifyProxyCommands()
            {
            System.Console.Out.WriteLine("Begin DisplaySystemProxy verification");
            // Takes the shared registry's system proxy so that verbose output can be switched off
            // for the whole run.
            beltara.apps.dso.proxies.ScopeProxyRegistry proxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
            proxyRegistry.ScopeSystemProxy.setVerbose(false);

            // On/off states are written as "OFF" and "ON" but compared against "0" and "1", the
            // form the query is expected to return.
            ClockState = "OFF";
            string rs = ClockState;
            printStringComparisonResultFor("ClockState", "0", rs);
            ClockState = "ON";
            rs = ClockState;
            printStringComparisonResultFor("ClockState", "1", rs);

            ColorContrastState = "OFF";
            rs = ColorContrastState;
            printStringComparisonResultFor("ColorContrastState", "0", rs);
            ColorContrastState = "ON";
            rs = ColorContrastState;
            printStringComparisonResultFor("ColorContrastState", "1", rs);

            // Each of MATH1 to MATH3 and REF1 to REF4 is turned off and then on, with a read after
            // each step.
            setColorMapByContentsState("MATH1", "OFF");
            rs = getColorMapByContentsState("MATH1");
            printStringComparisonResultFor("ColorMapByContentsState:MATH1", "0", rs);
            setColorMapByContentsState("MATH1", "ON");
            rs = getColorMapByContentsState("MATH1");
            printStringComparisonResultFor("ColorMapByContentsState:MATH1", "1", rs);

            setColorMapByContentsState("MATH2", "OFF");
            rs = getColorMapByContentsState("MATH2");
            printStringComparisonResultFor("ColorMapByContentsState:MATH2", "0", rs);
            setColorMapByContentsState("MATH2", "ON");
            rs = getColorMapByContentsState("MATH2");
            printStringComparisonResultFor("ColorMapByContentsState:MATH2", "1", rs);

            setColorMapByContentsState("MATH3", "OFF");
            rs = getColorMapByContentsState("MATH3");
            printStringComparisonResultFor("ColorMapByContentsState:MATH3", "0", rs);
            setColorMapByContentsState("MATH3", "ON");
            rs = getColorMapByContentsState("MATH3");
            printStringComparisonResultFor("ColorMapByContentsState:MATH3", "1", rs);

            setColorMapByContentsState("REF1", "OFF");
            rs = getColorMapByContentsState("REF1");
            printStringComparisonResultFor("ColorMapByContentsState:REF1", "0", rs);
            setColorMapByContentsState("REF1", "ON");
            rs = getColorMapByContentsState("REF1");
            printStringComparisonResultFor("ColorMapByContentsState:REF1", "1", rs);

            setColorMapByContentsState("REF2", "OFF");
            rs = getColorMapByContentsState("REF2");
            printStringComparisonResultFor("ColorMapByContentsState:REF2", "0", rs);
            setColorMapByContentsState("REF2", "ON");
            rs = getColorMapByContentsState("REF2");
            printStringComparisonResultFor("ColorMapByContentsState:REF2", "1", rs);

            setColorMapByContentsState("REF3", "OFF");
            rs = getColorMapByContentsState("REF3");
            printStringComparisonResultFor("ColorMapByContentsState:REF3", "0", rs);
            setColorMapByContentsState("REF3", "ON");
            rs = getColorMapByContentsState("REF3");
            printStringComparisonResultFor("ColorMapByContentsState:REF3", "1", rs);

            setColorMapByContentsState("REF4", "OFF");
            rs = getColorMapByContentsState("REF4");
            printStringComparisonResultFor("ColorMapByContentsState:REF4", "0", rs);
            setColorMapByContentsState("REF4", "ON");
            rs = getColorMapByContentsState("REF4");
            printStringComparisonResultFor("ColorMapByContentsState:REF4", "1", rs);

            // Only MATH1 is mapped through all six targets. The remaining items are checked
            // against CH1 and CH2 only.
            setColorMapTo("MATH1", "CH1");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "CH1", rs);
            setColorMapTo("MATH1", "CH2");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "CH2", rs);
            setColorMapTo("MATH1", "CH3");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "CH3", rs);
            setColorMapTo("MATH1", "CH4");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "CH4", rs);
            setColorMapTo("MATH1", "MATH");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "MATH", rs);
            setColorMapTo("MATH1", "REF");
            rs = getColorMapTo("MATH1");
            printStringComparisonResultFor("ColorMapTo:MATH1", "REF", rs);

            setColorMapTo("MATH2", "CH1");
            rs = getColorMapTo("MATH2");
            printStringComparisonResultFor("ColorMapTo:MATH2", "CH1", rs);
            setColorMapTo("MATH2", "CH2");
            rs = getColorMapTo("MATH2");
            printStringComparisonResultFor("ColorMapTo:MATH2", "CH2", rs);

            setColorMapTo("MATH3", "CH1");
            rs = getColorMapTo("MATH3");
            printStringComparisonResultFor("ColorMapTo:MATH3", "CH1", rs);
            setColorMapTo("MATH3", "CH2");
            rs = getColorMapTo("MATH3");
            printStringComparisonResultFor("ColorMapTo:MATH3", "CH2", rs);

            setColorMapTo("REF1", "CH1");
            rs = getColorMapTo("REF1");
            printStringComparisonResultFor("ColorMapTo:REF1", "CH1", rs);
            setColorMapTo("REF1", "CH2");
            rs = getColorMapTo("REF1");
            printStringComparisonResultFor("ColorMapTo:REF1", "CH2", rs);

            setColorMapTo("REF2", "CH1");
            rs = getColorMapTo("REF2");
            printStringComparisonResultFor("ColorMapTo:REF2", "CH1", rs);
            setColorMapTo("REF2", "CH2");
            rs = getColorMapTo("REF2");
            printStringComparisonResultFor("ColorMapTo:REF2", "CH2", rs);

            setColorMapTo("REF3", "CH1");
            rs = getColorMapTo("REF3");
            printStringComparisonResultFor("ColorMapTo:REF3", "CH1", rs);
            setColorMapTo("REF3", "CH2");
            rs = getColorMapTo("REF3");
            printStringComparisonResultFor("ColorMapTo:REF3", "CH2", rs);

            setColorMapTo("REF4", "CH1");
            rs = getColorMapTo("REF4");
            printStringComparisonResultFor("ColorMapTo:REF4", "CH1", rs);
            setColorMapTo("REF4", "CH2");
            rs = getColorMapTo("REF4");
            printStringComparisonResultFor("ColorMapTo:REF4", "CH2", rs);

            // The triple {0, 50, 15} is written to the BACKGROUND entry of four palettes in turn,
            // and each is read back and compared component by component.
            int[] hls = new int[3];
            hls[0] = 0; hls[1] = 50; hls[2] = 15;
            setColorPalette("NORMAL", "BACKGROUND", hls);
            int[] hls2 = getColorPalette("NORMAL", "BACKGROUND");
            printIntComparisonResultFor("ColorPalette:NORMAL:BACKGROUND:[0]", hls[0], hls2[0]);
            printIntComparisonResultFor("ColorPalette:NORMAL:BACKGROUND:[1]", hls[1], hls2[1]);
            printIntComparisonResultFor("ColorPalette:NORMAL:BACKGROUND:[2]", hls[2], hls2[2]);
            setColorPalette("MONO", "BACKGROUND", hls);
            hls2 = getColorPalette("MONO", "BACKGROUND");
            printIntComparisonResultFor("ColorPalette:MONO:BACKGROUND:[0]", hls[0], hls2[0]);
            printIntComparisonResultFor("ColorPalette:MONO:BACKGROUND:[1]", hls[1], hls2[1]);
            printIntComparisonResultFor("ColorPalette:MONO:BACKGROUND:[2]", hls[2], hls2[2]);
            setColorPalette("BOLD", "BACKGROUND", hls);
            hls2 = getColorPalette("BOLD", "BACKGROUND");
            printIntComparisonResultFor("ColorPalette:BOLD:BACKGROUND:[0]", hls[0], hls2[0]);
            printIntComparisonResultFor("ColorPalette:BOLD:BACKGROUND:[1]", hls[1], hls2[1]);
            printIntComparisonResultFor("ColorPalette:BOLD:BACKGROUND:[2]", hls[2], hls2[2]);
            setColorPalette("HARDCOPY", "BACKGROUND", hls);
            hls2 = getColorPalette("HARDCOPY", "BACKGROUND");
            printIntComparisonResultFor("ColorPalette:HARDCOPY:BACKGROUND:[0]", hls[0], hls2[0]);
            printIntComparisonResultFor("ColorPalette:HARDCOPY:BACKGROUND:[1]", hls[1], hls2[1]);
            printIntComparisonResultFor("ColorPalette:HARDCOPY:BACKGROUND:[2]", hls[2], hls2[2]);

            // The expected strings are shortened forms, such as "TEMPE" for TEMPERATURE, so the
            // comparison assumes the device answers with abbreviated keywords rather than the full
            // name that was sent.
            ColorPalettePersistence = "TEMPERATURE";
            rs = ColorPalettePersistence;
            printStringComparisonResultFor("ColorPalettePersistence", "TEMPE", rs);
            ColorPalettePersistence = "SPECTRAL";
            rs = ColorPalettePersistence;
            printStringComparisonResultFor("ColorPalettePersistence", "SPECT", rs);
            ColorPalettePersistence = "GRAYSCALE";
            rs = ColorPalettePersistence;
            printStringComparisonResultFor("ColorPalettePersistence", "GRAY", rs);

            ColorPaletteRegular = "NORMAL";
            rs = ColorPaletteRegular;
            printStringComparisonResultFor("ColorPaletteRegular", "NORM", rs);
            ColorPaletteRegular = "BOLD";
            rs = ColorPaletteRegular;
            printStringComparisonResultFor("ColorPaletteRegular", "BOL", rs);
            ColorPaletteRegular = "HARDCOPY";
            rs = ColorPaletteRegular;
            printStringComparisonResultFor("ColorPaletteRegular", "HARDC", rs);
            ColorPaletteRegular = "MONO";
            rs = ColorPaletteRegular;
            printStringComparisonResultFor("ColorPaletteRegular", "MON", rs);

            // These four resets are only sent and never read back, so no comparison covers
            // ColorPaletteToDefault.
            ColorPaletteToDefault = "NORMAL";
            ColorPaletteToDefault = "BOLD";
            ColorPaletteToDefault = "HARDCOPY";
            ColorPaletteToDefault = "MONO";

            // Expected values again use short forms: "LINEA" for LINEAR, while "SINX" is compared
            // in full.
            Filter = "LINEAR";
            rs = Filter;
            printStringComparisonResultFor("Filter", "LINEA", rs);
            Filter = "SINX";
            rs = Filter;
            printStringComparisonResultFor("Filter", "SINX", rs);

            Format = "XY";
            rs = Format;
            printStringComparisonResultFor("Format", "XY", rs);
            Format = "XYZ";
            rs = Format;
            printStringComparisonResultFor("Format", "XYZ", rs);
            Format = "YT";
            rs = Format;
            printStringComparisonResultFor("Format", "YT", rs);

            Graticule = "CROSSHAIR";
            rs = Graticule;
            printStringComparisonResultFor("Graticule", "CROSSH", rs);
            Graticule = "FRAME";
            rs = Graticule;
            printStringComparisonResultFor("Graticule", "FRA", rs);
            Graticule = "FULL";
            rs = Graticule;
            printStringComparisonResultFor("Graticule", "FUL", rs);

            // Printed under the label "DPODepth", although the property is AccumulationDepth.
            AccumulationDepth = "DEEP";
            rs = AccumulationDepth;
            printStringComparisonResultFor("DPODepth", "DEEP", rs);
            AccumulationDepth = "SHALLOW";
            rs = AccumulationDepth;
            printStringComparisonResultFor("DPODepth", "SHAL", rs);

            // Only the OFF state is checked here, and no ON write follows.
            AutobrightState = "OFF";
            rs = AutobrightState;
            printStringComparisonResultFor("DPOAutoBright", "0", rs);

            // The int 34 widens to a double, sent as "34". The reply is parsed back and compared
            // with a tolerance argument of 1.01.
            DPOBrightness = 34;
            double results = DPOBrightness;
            printDoubleComparisonResultFor("DPOBrightness", 34.0, results, 1.01);

            DPOColorMapping = "PERCENT";
            rs = DPOColorMapping;
            printStringComparisonResultFor("DPOColorMapping", "PERC", rs);

            DPOContrast = 43;
            results = DPOContrast;
            printDoubleComparisonResultFor("DPOContrast", 43.0, results, 1.01);

            DPOPersistence = "INFPERSIST";
            rs = DPOPersistence;
            printStringComparisonResultFor("DPOPersistence", "INFP", rs);
            DPOPersistence = "VARPERSIST";
            rs = DPOPersistence;
            printStringComparisonResultFor("DPOPersistence", "VAR", rs);
            DPOPersistence = "NOPERSIST";
            rs = DPOPersistence;
            printStringComparisonResultFor("DPOPersistence", "NOP", rs);

            DPOStyle = "DOTS";
            rs = DPOStyle;
            printStringComparisonResultFor("DPOStyle", "DOT", rs);
            DPOStyle = "VECTORS";
            rs = DPOStyle;
            printStringComparisonResultFor("DPOStyle", "VEC", rs);

            // 1.234 is sent as "1.234" through the invariant culture and read back the same way.
            DPOVarPersist = 1.234;
            results = DPOVarPersist;
            printDoubleComparisonResultFor("DPOVarPersist", 1.234, results, 1.01);

            // Fills GRAY entries 1 to 15 with hue 300. The middle value starts at 25 and rises by
            // 5 after each write, so entry 1 gets 25, entry 3 gets 35 and entry 15 gets 95. The
            // third value stays 61 until after entry 14 is written, so only entry 15 gets 100.
            hls[0] = 300; hls[1] = 25; hls[2] = 61;
            for (int i = 1; i <= 15; i++)
                {
                setColorPalette("GRAY", i, hls);
                hls[1] += 5;
                if (i == 14)
                    {
                    hls[2] = 100;
                    }
                }
            // Rebuilds the triple written to entry 3, {300, 35, 61}, because the loop left hls at
            // {300, 100, 100}.
            hls[1] = 35; hls[2] = 61;
            hls2 = getColorPaletteIndex("GRAY", 3);
            printIntComparisonResultFor("GRAY Palette index 3:[0]", hls[0], hls2[0]);
            printIntComparisonResultFor("GRAY Palette index 3:[1]", hls[1], hls2[1]);
            printIntComparisonResultFor("GRAY Palette index 3:[2]", hls[2], hls2[2]);

            // Each intensity is written as an int and read back through getIntensity, which
            // truncates the device's real-number reply.
            setIntensity("TEXT", 78);
            int intResults = getIntensity("TEXT");
            printIntComparisonResultFor("Intensity:TEXT", 78, intResults);
            setIntensity("WAVEFORM", 67);
            intResults = getIntensity("WAVEFORM");
            printIntComparisonResultFor("Intensity:WAVEFORM", 67, intResults);

            // "INS" and "NORM" are the abbreviated replies expected for INSTAVU and NORMAL.
            Mode = "INSTAVU";
            rs = Mode;
            printStringComparisonResultFor("Mode", "INS", rs);
            Mode = "NORMAL";
            rs = Mode;
            printStringComparisonResultFor("Mode", "NORM", rs);

            // Uses the same invariant-culture round trip as DPOVarPersist, but on the
            // DISPLAY:PERSISTENCE command.
            Persistence = 1.234;
            results = Persistence;
            printDoubleComparisonResultFor("Persistence", 1.234, results, 1.01);

            Style = "DOTS";
            rs = Style;
            printStringComparisonResultFor("Style", "DOT", rs);
            Style = "INFPERSIST";
            rs = Style;
            printStringComparisonResultFor("Style", "INFP", rs);
            Style = "VECTORS";
            rs = Style;
            printStringComparisonResultFor("Style", "VEC", rs);

            // Writes SHORT, OFF and LONG in turn. Only SHORT is expected back in a shortened form,
            // "SHOR".
            Trigbar = "SHORT";
            rs = Trigbar;
            printStringComparisonResultFor("Trigbar", "SHOR", rs);
            Trigbar = "OFF";
            rs = Trigbar;
            printStringComparisonResultFor("Trigbar", "OFF", rs);
            Trigbar = "LONG";
            rs = Trigbar;
            printStringComparisonResultFor("Trigbar", "LONG", rs);

            // This is the last pair, so the display finishes with TrigT set to ON.
            TrigTState = "OFF";
            rs = TrigTState;
            printStringComparisonResultFor("TrigTState", "0", rs);
            TrigTState = "ON";
            rs = TrigTState;
            printStringComparisonResultFor("TrigTState", "1", rs);

            System.Console.Out.WriteLine("DisplaySystemProxy verification complete\n");
            }

        #endregion
        #region Properties

        /// <summary>
        /// Like the other string properties, the getter returns the reply untouched and the setter
        /// appends value after a single space.
        /// </summary>
        public virtual String AccumulationDepth
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:INSTAVU:ACCUMULATE?");
                return s;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:ACCUMULATE " + value);
                }
            }
        /// <summary>
        /// The setter passes value through as is. The verification writes "OFF" and expects "0"
        /// back.
        /// </summary>
        public virtual String AutobrightState
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:INSTAVU:AUTOBRIGHT?");
                return s;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:AUTOBRIGHT " + value);
                }
            }
        /// <summary>
        /// Reading sends "DISPLAY:CLOCK?" and returns the device text, for example "1" after
        /// writing "ON".
        /// </summary>
        public virtual String ClockState
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:CLOCK?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:CLOCK " + value);
                }
            }

        /// <summary>
        /// Uses the same pattern as ClockState on the COLOR:CONTRAST path.
        /// </summary>
        public virtual String ColorContrastState
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:COLOR:CONTRAST?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:COLOR:CONTRAST " + value);
                }
            }

        /// <summary>
        /// Selects the palette used for persistence display. The reply keeps the device's own
        /// spelling, for example "TEMPE" after writing TEMPERATURE.
        /// </summary>
        public virtual String ColorPalettePersistence
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:COLOR:PALETTE:PERSISTENCE?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:COLOR:PALETTE:PERSISTENCE " + value);
                }
            }
        /// <summary>
        /// Selects the palette used for regular display, for example NORMAL, BOLD, HARDCOPY or
        /// MONO.
        /// </summary>
        public virtual String ColorPaletteRegular
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:COLOR:PALETTE:REGULAR?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:COLOR:PALETTE:REGULAR " + value);
                }
            }
        /// <summary>
        /// Write-only, so there is no getter. Only the exact, case-sensitive value "ALL" sends
        /// "DISPLAY:COLOR:PALETTE:RESETALL" without a palette name. Any other value is spliced in,
        /// so "BOLD" sends "DISPLAY:COLOR:PALETTE:BOLD:RESET" and "all" sends
        /// "DISPLAY:COLOR:PALETTE:all:RESET". A null value throws NullReferenceException at Equals.
        /// </summary>
        public virtual String ColorPaletteToDefault
            {
            set
                {
                if (value.Equals("ALL"))
                    this.Device.send("DISPLAY:COLOR:PALETTE:RESETALL");
                else
                    this.Device.send("DISPLAY:COLOR:PALETTE:" + value + ":RESET");
                }
            }
        /// <summary>
        /// Setting and reading go through the invariant culture, so values are sent and read
        /// with a dot decimal in every locale.
        /// </summary>
        public virtual double DPOBrightness
            {
            get
                {
                string s = Device.getReplyForQuery("DISPLAY:INSTAVU:BRIGHTNESS?");
                double d = double.Parse(s, CultureInfo.InvariantCulture);
                return d;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:BRIGHTNESS " + value.ToString(CultureInfo.InvariantCulture));
                }
            }
        /// <summary>
        /// Selects the InstaVu intensity mapping. The verification writes PERCENT, which pairs with
        /// the per-point values of setMapPercentageValue.
        /// </summary>
        public virtual String DPOColorMapping
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:INSTAVU:MAP?");
                return s;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:MAP " + value);
                }
            }
        /// <summary>
        /// Double.Parse with its default number styles also accepts exponent form, so an Nr3 reply
        /// such as "4.3000E+01" reads as 43.0.
        /// </summary>
        public virtual double DPOContrast
            {
            get
                {
                String reply = Device.getReplyForQuery("DISPLAY:INSTAVU:CONTRAST?");
                // The parsed value is returned as a double, with no rounding.
                Double doubleReply = Double.Parse(reply, CultureInfo.InvariantCulture);
                return doubleReply;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:CONTRAST " + value.ToString(CultureInfo.InvariantCulture));
                }
            }
        /// <summary>
        /// This is the InstaVu persistence command, separate from the DISPLAY:STYLE keywords
        /// INFPERSIST and VARPERSIST.
        /// </summary>
        public virtual String DPOPersistence
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:INSTAVU:PERSISTENCE?");
                return s;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:PERSISTENCE " + value);
                }
            }
        /// <summary>
        /// Sends DISPLAY:INSTAVU:STYLE, a different command from the Style property below, although
        /// both accept DOTS and VECTORS.
        /// </summary>
        public virtual String DPOStyle
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:INSTAVU:STYLE?");
                return s;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:STYLE " + value);
                }
            }
        /// <summary>
        /// Both directions use the invariant culture, so 1.234 is sent as "1.234" and a reply of
        /// "1.234" reads back as 1.234 in every locale.
        /// </summary>
        public virtual double DPOVarPersist
            {
            get
                {
                string s = Device.getReplyForQuery("DISPLAY:INSTAVU:VARPERSIST?");
                double d = Double.Parse(s, CultureInfo.InvariantCulture);
                return d;
                }
            set
                {
                Device.send("DISPLAY:INSTAVU:VARPERSIST " + value.ToString(CultureInfo.InvariantCulture));
                }
            }
        /// <summary>
        /// The value goes out unchanged, and the verification expects the reply "LINEA" after
        /// writing LINEAR.
        /// </summary>
        public virtual String Filter
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:FILTER?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:FILTER " + value);
                }
            }
        /// <summary>
        /// Switches the display format, for example XY, XYZ or YT. The reply is expected to be the
        /// same keyword that was written.
        /// </summary>
        public virtual String Format
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:FORMAT?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:FORMAT " + value);
                }
            }
        /// <summary>
        /// Chooses the graticule, for example CROSSHAIR, FRAME or FULL. The replies are expected in
        /// shortened form, such as "CROSSH".
        /// </summary>
        public virtual String Graticule
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:GRATICULE?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:GRATICULE " + value);
                }
            }
        /// <summary>
        /// Switches between INSTAVU and NORMAL display modes. The getter returns the device's
        /// shortened keyword, for example "INS".
        /// </summary>
        public virtual String Mode
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:MODE?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:MODE " + value);
                }
            }
        /// <summary>
        /// Top-level DISPLAY:PERSISTENCE, separate from DPOVarPersist on the INSTAVU path. Values
        /// are written and read in invariant-culture form.
        /// </summary>
        public virtual double Persistence
            {
            get
                {
                string s = Device.getReplyForQuery("DISPLAY:PERSISTENCE?");
                double d = Double.Parse(s, CultureInfo.InvariantCulture);
                return d;
                }
            set
                {
                Device.send("DISPLAY:PERSISTENCE " + value.ToString(CultureInfo.InvariantCulture));
                }
            }
        /// <summary>
        /// Sends DISPLAY:STYLE, which besides DOTS and VECTORS also takes the persistence keywords
        /// INFPERSIST and VARPERSIST.
        /// </summary>
        public virtual String Style
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:STYLE?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:STYLE " + value);
                }
            }
        /// <summary>
        /// value is sent unchecked. The verification writes SHORT, OFF and LONG and expects "SHOR",
        /// "OFF" and "LONG" back.
        /// </summary>
        public virtual String Trigbar
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:TRIGBAR?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:TRIGBAR " + value);
                }
            }
        /// <summary>
        /// Like the other on/off properties, it takes "ON" or "OFF" and expects "1" or "0" in
        /// reply.
        /// </summary>
        public virtual String TrigTState
            {
            get
                {
                String s = this.Device.getReplyForQuery("DISPLAY:TRIGT?");
                return s;
                }
            set
                {
                this.Device.send("DISPLAY:TRIGT " + value);
                }
            }
        #endregion
        }
}
