/*
 * Controls a message box's visibility, contents and layout. Enabled is read-only here and changes
 * only through enable and disable. reshape takes a position and a size as four ints.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of MessageBoxProxy class.
    /// </summary>
	public interface MessageBoxInterface
	{
		string Contents{get;set;}
        bool Enabled { get;}
        bool Opaque { get; set; }

        void appMenuActivated();
        void appMenuDeactivated();
        void closeWaitIcon();
        void disable();
        void enable();
        void hide();
        void reshape(int x, int y, int width, int height);
        void show();
        void terminateDisplay();
	}
}
