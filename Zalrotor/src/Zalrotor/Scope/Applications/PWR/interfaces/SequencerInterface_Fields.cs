/*
 * Names the sequencer's state strings and its two run modes, single and free run, together with
 * the name of the property that carries the current sequencer state.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces {
    using System;

    public struct SequencerInterface_Fields {
        public static readonly string READY_STATE;

        public static readonly string SEQUENCING_STATE;

        public static readonly string SINGLE;

        public static readonly string FREE_RUN;

        public static readonly string SEQ_STATE_PROPERTY;

        public static readonly string STOPPING_STATE;

        public static readonly string INITIALIZING_STATE;

        public static readonly string TRIGGERING_STATE;

        public static readonly string IMPORTING_STATE;

        public static readonly string ANALYZING_STATE;

        public static readonly string CONFIGURING_STATE;

        public static readonly string RESTORING_STATE;

        /// <summary>
        /// The values are set once here, before any field is first used. Readonly keeps them fixed
        /// afterwards.
        /// </summary>
        static SequencerInterface_Fields() {
            SequencerInterface_Fields.READY_STATE = "Ready";
            SequencerInterface_Fields.SEQUENCING_STATE = "Sequencing";
            SequencerInterface_Fields.SINGLE = "Single";
            // This value and RESTORING_STATE contain a space, so a text comparison against them
            // has to keep that space.
            SequencerInterface_Fields.FREE_RUN = "Free Run";
            // This is the name of the property that carries the state, not a state value like its
            // neighbours.
            SequencerInterface_Fields.SEQ_STATE_PROPERTY = "sequencerState";
            SequencerInterface_Fields.STOPPING_STATE = "Stopping";
            SequencerInterface_Fields.INITIALIZING_STATE = "Initializing";
            SequencerInterface_Fields.TRIGGERING_STATE = "Triggering";
            SequencerInterface_Fields.IMPORTING_STATE = "Importing";
            SequencerInterface_Fields.ANALYZING_STATE = "Analyzing";
            SequencerInterface_Fields.CONFIGURING_STATE = "Configuring";
            SequencerInterface_Fields.RESTORING_STATE = "Restoring State";
        }
    }
}
