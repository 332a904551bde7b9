/*
 * Describes a display color theme: a name, a regular and a persistence palette name, text and
 * waveform intensities, and five color triples for background, channel 1, graticule, histogram
 * mask and text. The static properties build preset themes, and each access constructs a fresh
 * instance, so changing one returned theme does not affect later calls. loadTheme pushes a theme's
 * settings to the display proxy of the current scope registry. The setters store the given arrays
 * by reference, without checks.
 */
using beltara.apps.dso.proxies;
namespace beltara.tds.util
{
	public class TDSColorTheme
	{
		virtual public int[] BackgroundHLS
		{
			set
			{
				backgroundHLS = value;
			}
			
			get
			{
				return backgroundHLS;
			}
			
		}
		public static TDSColorTheme BlackTheme
		{
			get
			{
				// Channel 1, graticule and text get equal triples but separate arrays, so changing
				// one later leaves the others untouched.
				TDSColorTheme black = new TDSColorTheme("Black");
				
				int[] background = new int[]{308, 0, 78};
				int[] ch1 = new int[]{180, 70, 33};
				int[] graticule = new int[]{180, 70, 33};
				int[] histomask = new int[]{181, 55, 100};
				int[] text = new int[]{180, 70, 33};
				
				
				black.RegularPalette = "MONO";
				black.PersistencePalette = "TEMPERATURE";
				black.BackgroundHLS = background;
				black.Ch1HLS = ch1;
				black.GraticuleHLS = graticule;
				black.HistoMaskHLS = histomask;
				black.TextHLS = text;
				
				return black;
			}
			
		}
		virtual public int[] Ch1HLS
		{
			set
			{
				ch1HLS = value;
			}
			
			get
			{
				return ch1HLS;
			}
			
		}
		virtual public int[] GraticuleHLS
		{
			set
			{
				graticuleHLS = value;
			}
			
			get
			{
				return graticuleHLS;
			}
			
		}
		public static TDSColorTheme GreenTheme
		{
			get
			{
				// Channel 1 and text share values here, while the graticule differs only in its
				// first element.
				TDSColorTheme green = new TDSColorTheme("Green");
				int[] background = new int[]{303, 0, 65};
				int[] ch1 = new int[]{243, 41, 100};
				int[] graticule = new int[]{253, 41, 100};
				int[] histomask = new int[]{338, 49, 100};
				int[] text = new int[]{243, 41, 100};
				
				
				green.RegularPalette = "MONO";
				green.PersistencePalette = "GRAY";
				green.BackgroundHLS = background;
				green.Ch1HLS = ch1;
				green.GraticuleHLS = graticule;
				green.HistoMaskHLS = histomask;
				green.TextHLS = text;
				
				return green;
			}
			
		}
		virtual public int[] HistoMaskHLS
		{
			set
			{
				histoMaskHLS = value;
			}
			
			get
			{
				return histoMaskHLS;
			}
			
		}
		public static TDSColorTheme MildTheme
		{
			get
			{
				// Graticule and text use the same triple; background and channel 1 differ from
				// them.
				TDSColorTheme mild = new TDSColorTheme("Mild");
				
				int[] background = new int[]{303, 20, 18};
				int[] ch1 = new int[]{180, 80, 100};
				int[] graticule = new int[]{303, 86, 83};
				int[] histomask = new int[]{283, 41, 100};
				int[] text = new int[]{303, 86, 83};
				
				
				mild.RegularPalette = "MONO";
				mild.PersistencePalette = "GRAY";
				mild.BackgroundHLS = background;
				mild.Ch1HLS = ch1;
				mild.GraticuleHLS = graticule;
				mild.HistoMaskHLS = histomask;
				mild.TextHLS = text;
				
				return mild;
			}
			
		}
		virtual public string PersistencePalette
		{
			set
			{
				persistencePalette = value;
			}
			
			get
			{
				return persistencePalette;
			}
			
		}
		public static TDSColorTheme PurpleTheme
		{
			get
			{
				// The SPECTRAL persistence palette sets this preset apart from the others, which
				// use TEMPERATURE or GRAY.
				TDSColorTheme purple = new TDSColorTheme("Purple");
				int[] background = new int[]{303, 0, 18};
				int[] ch1 = new int[]{232, 80, 100};
				int[] graticule = new int[]{303, 80, 83};
				int[] histomask = new int[]{142, 51, 100};
				int[] text = new int[]{303, 80, 83};
				
				
				purple.RegularPalette = "MONO";
				purple.PersistencePalette = "SPECTRAL";
				purple.BackgroundHLS = background;
				purple.Ch1HLS = ch1;
				purple.GraticuleHLS = graticule;
				purple.HistoMaskHLS = histomask;
				purple.TextHLS = text;
				
				return purple;
			}
			
		}
		virtual public string RegularPalette
		{
			set
			{
				regularPalette = value;
			}
			
			get
			{
				return regularPalette;
			}
			
		}
		public static TDSColorTheme SteelTheme
		{
			get
			{
				// All five triples differ; graticule and text differ only in their middle value.
				TDSColorTheme steel = new TDSColorTheme("Steel");
				int[] background = new int[]{303, 15, 65};
				int[] ch1 = new int[]{180, 78, 100};
				int[] graticule = new int[]{180, 53, 37};
				int[] histomask = new int[]{102, 65, 100};
				int[] text = new int[]{180, 73, 37};
				
				
				steel.RegularPalette = "MONO";
				steel.PersistencePalette = "GRAY";
				steel.BackgroundHLS = background;
				steel.Ch1HLS = ch1;
				steel.GraticuleHLS = graticule;
				steel.HistoMaskHLS = histomask;
				steel.TextHLS = text;
				
				return steel;
			}
			
		}
		public static TDSColorTheme TdsDefaultTheme
		{
			get
			{
				// The only preset whose regular palette is NORMAL rather than MONO.
				TDSColorTheme def = new TDSColorTheme("TDS Default");
				
				int[] background = new int[]{303, 0, 78};
				int[] ch1 = new int[]{0, 65, 0};
				int[] graticule = new int[]{165, 50, 15};
				int[] histomask = new int[]{0, 60, 100};
				int[] text = new int[]{165, 50, 35};
				
				
				def.RegularPalette = "NORMAL";
				def.PersistencePalette = "TEMPERATURE";
				def.BackgroundHLS = background;
				def.Ch1HLS = ch1;
				def.GraticuleHLS = graticule;
				def.HistoMaskHLS = histomask;
				def.TextHLS = text;
				
				return def;
			}
			
		}
		public static TDSColorTheme BeltaraBlueTheme
		{
			get
			{
				// Channel 1 and graticule share values; text differs from them only in its middle
				// value.
				TDSColorTheme dflt = new TDSColorTheme("Beltara Blue");
				int[] background = new int[]{308, 18, 78};
				int[] ch1 = new int[]{232, 80, 33};
				int[] graticule = new int[]{232, 80, 33};
				int[] histomask = new int[]{181, 66, 100};
				int[] text = new int[]{232, 90, 33};
				
				
				dflt.RegularPalette = "MONO";
				dflt.PersistencePalette = "TEMPERATURE";
				dflt.BackgroundHLS = background;
				dflt.Ch1HLS = ch1;
				dflt.GraticuleHLS = graticule;
				dflt.HistoMaskHLS = histomask;
				dflt.TextHLS = text;
				
				return dflt;
			}
			
		}
		virtual public int[] TextHLS
		{
			set
			{
				textHLS = value;
			}
			
			get
			{
				return textHLS;
			}
			
		}
		virtual public int TextIntensity
		{
			set
			{
				// Neither intensity setter checks the range; loadTheme passes the value on as
				// given.
				textIntensity = value;
			}
			
			get
			{
				return textIntensity;
			}
			
		}
		virtual public int WfmIntensity
		{
			set
			{
				wfmIntensity = value;
			}
			
			get
			{
				return wfmIntensity;
			}
			
		}
		private string regularPalette; // enumerated colorPaletteRegular
		private string persistencePalette; // enumerated colorPalettePersistence
		private int textIntensity; // text intensity ( 1 - 100% )
		private int wfmIntensity; // Waveform style intensity (1 - 100%)
		/// <summary> * Background color states; hue in degrees, saturation and lightness * percents. 
		/// </summary>
		private int[] backgroundHLS;
		
		/// <summary> * Graticule color states; hue in degrees, saturation and lightness * percents. 
		/// </summary>
		private int[] graticuleHLS;
		
		/// <summary> * Text color states; hue in degrees, saturation and lightness * percents. 
		/// </summary>
		private int[] textHLS;
		
		/// <summary> * Histogram mask color states; hue in degrees, saturation and * lightness percents. 
		/// </summary>
		private int[] histoMaskHLS;
		
		/// <summary>
		/// Channel 1 color, in the same three-element layout as the other color fields.
		/// </summary>
		private int[] ch1HLS;
		
		private string name;
		/// <summary>
		/// Intensities start at 100, while the palettes and color arrays stay null until set; the
		/// presets set each of them.
		/// </summary>
		public TDSColorTheme(string aName)
		{
			setName(aName);
			
			initialize();
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		protected internal virtual void  initialize()
		{
			TextIntensity = 100;
			WfmIntensity = 100;
		}
		
		/// <summary>
		/// Sends the palette names first, then the text and waveform intensities, then each of the
		/// five colors. Every color is registered under RegularPalette, never under
		/// PersistencePalette. Values go out as stored, so a theme built with only the constructor
		/// passes null palettes and arrays.
		/// </summary>
		public virtual void  loadTheme()
		{
			DisplaySystemInterface display = ScopeProxyRegistry.Registry.DisplaySystemProxy;
			
			display.ColorPalettePersistence = PersistencePalette;
			display.ColorPaletteRegular = RegularPalette;
			display.setIntensity("TEXT", TextIntensity);
			display.setIntensity("WAVEFORM", WfmIntensity);
			display.setColorPalette(RegularPalette, "BACKGROUND", BackgroundHLS);
			display.setColorPalette(RegularPalette, "CH1", Ch1HLS);
			display.setColorPalette(RegularPalette, "GRATICULE", GraticuleHLS);
			display.setColorPalette(RegularPalette, "HISTOMASK", HistoMaskHLS);
			display.setColorPalette(RegularPalette, "TEXT", TextHLS);
		}
		
		protected internal virtual void  setName(string newValue)
		{
			name = newValue;
		}
	}
}
