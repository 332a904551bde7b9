/*
 * Declares one member, releaseKnob, which takes no arguments and returns nothing.
 */
namespace beltara.apps.dso.proxies
{
    public interface GPKnobOwner
    {
        void releaseKnob();
    }
}
