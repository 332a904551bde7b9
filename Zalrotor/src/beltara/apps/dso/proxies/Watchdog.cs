/*
 * Pairs a trait name with a ScopeTraitMonitor. The execute method hands that name to the monitor's
 * updateScopeTrait. If a null monitor is given, execute throws unless a derived class overrides
 * Owner.
 */
namespace beltara.apps.dso.proxies
{
	
	/// <summary> Listener/Worker pattern for event notification to ScopeTraitMonitor</summary>
	
	public class Watchdog
	{
	    protected internal virtual ScopeTraitMonitor Owner
	    {
	        get
	        {
	            return fieldOwner;
	        }
	        set
	        {
	            fieldOwner = value;
	        }
	    }
	    protected internal virtual System.String Trait
	    {
	        get
	        {
	            return fieldTrait;
	        }
	        set
	        {
	            fieldTrait = value;
	        }
	    }
	    private System.String fieldTrait = null;
	    private ScopeTraitMonitor fieldOwner = null;
		
		public Watchdog(System.String aTrait, ScopeTraitMonitor anObj)
		{
			Trait = aTrait;
			Owner = anObj;
		}
		
		public virtual void  execute()
		{
            Owner.updateScopeTrait(Trait);
		}
	}
}
