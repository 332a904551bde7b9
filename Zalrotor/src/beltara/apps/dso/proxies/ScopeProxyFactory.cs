/*
 * Abstract base whose subclasses turn a proxy name into a proxy object.
 */
using System;
namespace beltara.apps.dso.proxies
{
	public abstract class ScopeProxyFactory
	{
		public abstract System.Object createProxyNamed(System.String aName);
		protected ScopeProxyFactory()
		{
		}
	}
}
