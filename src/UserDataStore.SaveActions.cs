public static partial class UserDataStore
{
    private sealed partial class SetConfigAction
    {
        /// <summary>
        /// Runs on the main window's thread: writes the configuration to MainDataPath.
        /// </summary>
        public void Run()
        {
            // Overwrites the whole file with Config as it stands when Run executes.
            SaveMainData(Config);
        }
    }

    private sealed partial class ApplyConfigAction
    {
        /// <summary>
        /// Runs on the main window's thread and saves before returning, so a LoadOrCreateConfig
        /// after ApplyOnUiThread reads the new values.
        /// </summary>
        public void Run()
        {
            // Changes made to Config after this call are not on disk until it is saved again.
            SaveMainData(Config);
        }
    }
}
