/*
 * A sequencer state that, when it is the parent's active state, checks the setup and asks the
 * parent to switch to "Sequencing". If the setup is invalid, it calls invalidSequenceSetup
 * instead, which is empty here. As written, determineSetupValidity always sets the flag to true,
 * so only an override can block the switch.
 */
using beltara.util;

namespace beltara.util {
 public class ReadyState : SequencerState {
   internal bool fieldStateValidity = true;
   public virtual bool ValidSetup {
     get {
       return  fieldStateValidity;
     }
   }
   public ReadyState (Sequencer aParent) {Parent = aParent;
   }
   protected internal virtual void determineSetupValidity () {
     validateState ();
   }
   protected internal virtual void invalidateState () {
     fieldStateValidity = false;
   }
   protected internal virtual void  invalidSequenceSetup () {}
   public virtual void startSequencing () {
     bool ready;
     
     // Calls on a state that is not active are ignored.
     if (ActiveState) {
       determineSetupValidity ();
       ready = ValidSetup;
       if (ready) {Parent.activateState("Sequencing");} else {invalidSequenceSetup ();}
     }
   }
   protected internal virtual void  validateState () {
     fieldStateValidity = true;
   }
 }
}
