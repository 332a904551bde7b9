/*
 * Declares the display settings one object exposes. Most settings are string or double properties.
 * Per-item colour, intensity and map values go through get and set methods keyed by an item name,
 * a palette name or an integer index. How each value is stored or applied is left to the
 * implementing class.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of DisplaySystemProxy class.
    /// </summary>
    public interface DisplaySystemInterface
    {
        string AccumulationDepth {get;set;}
        string AutobrightState {get;set;}
        string ClockState {get;set;}
		string ColorContrastState { get; set; }
        string ColorPaletteRegular {get;set;}
        string ColorPalettePersistence {get;set;}
		/// <summary>
		/// Set-only, unlike the other palette properties; a value written here has no matching
		/// getter on this interface.
		/// </summary>
		string ColorPaletteToDefault { set; }
        double DPOBrightness {get;set;}
        string DPOColorMapping {get;set;}
        double DPOContrast {get;set;}
        string DPOPersistence {get;set;}
        string DPOStyle {get;set;}
        double DPOVarPersist {get;set;}
        string Filter {get;set;}
        string Format {get;set;}
        string Graticule {get;set;}
        string Mode {get;set;}
        double Persistence {get;set;}
        string Style {get;set;}
        string Trigbar {get;set;}
        string TrigTState {get;set;}

        string getColorMapByContentsState(string itemName);
        string getColorMapTo(string itemName);
        /// <summary>
        /// Palette entries are reached two ways: by palette and item name, or by palette and
        /// numeric index. Each returns an int array of the kind the matching setColorPalette
        /// overload takes as its last argument.
        /// </summary>
        int[] getColorPalette(string paletteName, string itemName);
        int[] getColorPaletteIndex(string paletteName, int index);
        int getIntensity(string itemName);
        /// <summary>
        /// getMapPercentageValue and setMapPercentageValue address entries by integer index with a
        /// double value. This interface does not fix the valid index range.
        /// </summary>
        double getMapPercentageValue(int anIndex);
        void setColorMapByContentsState(string itemName, string state);
        void setColorMapTo(string itemName, string indexName);
        void setColorPalette(string paletteName, string itemName, int[] hls);
        void setColorPalette(string paletteName, int index, int[] hls);
        void setColorPaletteIndexToDefault(string palette, int index);
        void setIntensity(string itemName, int intensity);
        void setMapPercentageValue(int anIndex, double aValue);

        void verifyProxyCommands();
    }
}
