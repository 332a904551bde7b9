/*
 * Gives fixed string names for save and recall work: property names for the save and recall file
 * names and directories, the setup directory and the ini file, a check-result name, and result
 * codes for success and for each kind of failure. Callers compare against these fields, so the
 * text each one holds is what matters, not the field's name.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces {
    public struct SaveRecallInterface_Fields {
        public static readonly string RECALL_NAME;

        public static readonly string SAVE_NAME;

        public static readonly string RECALL_DIRECTORY;

        public static readonly string SAVE_DIRECTORY;

        public static readonly string SETUP_DIRECTORY;

        public static readonly string INI_FILE;

        public static readonly string CHK_RESULT;

        public static readonly string SAVE_SUCCEEDS;

        public static readonly string RECALL_SUCCEEDS;

        public static readonly string DEFAULT_SUCCEEDS;

        public static readonly string INVALID_EXTENTION;

        public static readonly string INVALID_CHARACTERS;

        public static readonly string INVALID_DRIVE;

        public static readonly string DRIVE_NOT_READY;

        public static readonly string INVALID_LENGTH;

        public static readonly string ACCESS_DENIED;

        /// <summary>
        /// The static constructor runs once, before any field is first read, and the fields are
        /// readonly, so the values cannot change after that.
        /// </summary>
        static SaveRecallInterface_Fields() {
            SaveRecallInterface_Fields.RECALL_NAME = "recallName";
            SaveRecallInterface_Fields.SAVE_NAME = "saveName";
            SaveRecallInterface_Fields.RECALL_DIRECTORY = "recallDirectory";
            SaveRecallInterface_Fields.SAVE_DIRECTORY = "saveDirectory";
            SaveRecallInterface_Fields.SETUP_DIRECTORY = "setupDirectory";
            SaveRecallInterface_Fields.INI_FILE = "iniFile";
            SaveRecallInterface_Fields.CHK_RESULT = "chkResult";
            SaveRecallInterface_Fields.SAVE_SUCCEEDS = "saveSucceeds";
            SaveRecallInterface_Fields.RECALL_SUCCEEDS = "recallSucceeds";
            SaveRecallInterface_Fields.DEFAULT_SUCCEEDS = "defaultSucceeds";
            SaveRecallInterface_Fields.INVALID_EXTENTION = "invalidExtention";
            SaveRecallInterface_Fields.INVALID_CHARACTERS = "invalidCharacters";
            SaveRecallInterface_Fields.INVALID_DRIVE = "invalidDrive";
            // DRIVE_NOT_READY holds "accessDenied", while ACCESS_DENIED holds "permissionDenied".
            // A comparison meant for one of these codes has to use the field itself rather than
            // text inferred from its name.
            SaveRecallInterface_Fields.DRIVE_NOT_READY = "accessDenied";
            SaveRecallInterface_Fields.INVALID_LENGTH = "invalidLength";
            SaveRecallInterface_Fields.ACCESS_DENIED = "permissionDenied";
        }
    }
}
