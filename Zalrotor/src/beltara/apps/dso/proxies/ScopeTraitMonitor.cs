/*
 * Lets an object register and unregister interest in traits by name and receive updates as
 * strings.
 */
namespace beltara.apps.dso.proxies
{
    public interface ScopeTraitMonitor
    {
        void addMonitorFor(string aTrait);
        void removeMonitorFor(string aTrait);
		void updateScopeTrait(string aString);
    }
}
