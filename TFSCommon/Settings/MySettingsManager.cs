using Common;

namespace TFSCommon.Settings
{
    /// <summary>
    /// The TFS settings: the keys that MySettingsControl maps.
    /// </summary>
    public class MySettingsManager : SettingsManager
    {
        public static readonly string TFS_COLLECTION = "TFS_COLLECTION";
        public static readonly string TFS_COLLECTION_URI = "TFS_COLLECTION_URI";
        public static readonly string TFS_PROJECT = "TFS_PROJECT";

        public MySettingsManager()
        {
            Add(TFS_COLLECTION);
            Add(TFS_COLLECTION_URI);
            Add(TFS_PROJECT);
        }

        /// <summary>
        /// Registers the keys, then applies a parameters string ("TFS_PROJECT=P;...").
        /// </summary>
        public MySettingsManager(string parameters) : this()
        {
            Set(parameters);
        }

        public string CollectionUri { get { return this[TFS_COLLECTION_URI]; } }
        public string Project { get { return this[TFS_PROJECT]; } }
    }
}
