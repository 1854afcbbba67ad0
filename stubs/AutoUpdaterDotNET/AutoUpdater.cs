// Stand-in for AutoUpdater.NET (not served by any registry): the update feed is not reachable
// here, so a check always ends with no update available and there is nothing to download.
namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static bool IsUpdateAvailable;

        public static void Start(string appCast)
        {
            IsUpdateAvailable = false;
        }

        public static bool DownloadUpdate()
        {
            return false;
        }
    }

    public class UpdateInfoEventArgs
    {
        public bool IsUpdateAvailable { get; set; }
    }
}
