/*
 * Base class for states owned by a Sequencer. ActiveState compares this object with the parent's
 * active state through Equals, so Parent must be set before it is read. activate and deactivate
 * are empty hooks.
 */
using System;
using beltara.util;

namespace beltara.util {
 public abstract class SequencerState {
   private Sequencer fieldParent = null;
   public virtual Sequencer Parent {
     get {
       return  fieldParent;
     }
     set {
       this.fieldParent = value;
     }
   }
   protected internal virtual bool ActiveState {
     get {
       bool slotResult;
       
       slotResult = this.Equals (this.Parent.getActiveState ());
       return  slotResult;
     }
   }
   public virtual void  activate () {}
   public virtual void  deactivate () {}
 }
}
