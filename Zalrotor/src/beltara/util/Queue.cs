/*
 * A first-in, first-out list: write appends at the end, and read removes and returns the front
 * item.
 */
namespace beltara.util
{
	using System;
	using System.Collections;
	
	[Serializable]
	public class Queue : ArrayList
	{
		public override void  Clear()
		{
			base.Clear();
		}
		public virtual bool empty()
		{
			return Count == 0;
		}
		public virtual System.Object read()
		{
			System.Object retVal;
			int size;
			lock (this)
			{
				size= Count;
				
				// On an empty queue, index 0 is out of range and ArgumentOutOfRangeException is
				// thrown.
				retVal = this[0];
				RemoveAt(0);
				return retVal;
			}
		}
		
		public virtual void  write(System.Object item)
		{
			Add(item);
		}
	}
}
