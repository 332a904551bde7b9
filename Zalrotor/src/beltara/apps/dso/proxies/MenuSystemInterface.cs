/*
 * Sets the application menu title, which is write-only, and sets item and menu labels by integer
 * index or number. Nothing here reads labels back.
 */
using System.Collections;   // ArrayList


namespace beltara.apps.dso.proxies
{
    #region MenuSystemInterface
    public interface MenuSystemInterface
    {
        string AppMenuTitle { set; }

        void activateApplicationMenu();
        void clearMenu();
        void setAppMenuItemLabel(int anIndex, string aLabel);
        void setAppMenuLabel(int aMenuNumber, string aLabel);
    }
    #endregion
}
