/*
 * Zoom settings as properties for dual mode, graticule, horizontal lock, and position and scale on
 * both axes, plus reset, which takes a string argument.
 */
namespace beltara.apps.dso.proxies
{

    /// <summary>
    /// Interface of ZoomSystemProxy class.
    /// </summary>
    public interface ZoomSystemInterface 
    {
        string DualMode {get;set;}
        double DualOffset {get;set;}
        string Graticule {get;set;}
        string HorizontalLock {get;set;}
        double HorizontalPosition {get;set;}
        double HorizontalScale {get;set;}
        string State {get;set;}

        double VerticalPosition {get;set;}
        double VerticalScale {get;set;}

        void reset(string aString);

        void verifyProxyCommands();
    }
}
