// Stand-in for the AutoUpdater.NET package, which no package registry here serves. Written from the
// program's own calls (Loader.cs): it reads the update feed at the given URL (an <item> with
// <version> and <url>), compares the version with the running program's, and hands the result to
// CheckForUpdateEvent on the caller's thread. When the feed cannot be read (no network) it reports
// that nothing was found, and loading goes on.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public class UpdateInfoEventArgs : EventArgs
    {
        public bool IsUpdateAvailable { get; set; }
        public string DownloadURL { get; set; }
        public Version CurrentVersion { get; set; }
        public Version InstalledVersion { get; set; }
    }

    public static class AutoUpdater
    {
        public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;
        public static bool RunUpdateAsAdmin = true;

        private static UpdateInfoEventArgs lastResult;

        public static void Start(string appCast, Assembly myAssembly = null)
        {
            Assembly assembly = myAssembly ?? Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                UpdateInfoEventArgs result = check(appCast, assembly.GetName().Version);
                lastResult = result;
                if (context != null) context.Post(delegate { raise(result); }, null);
                else raise(result);
            });
        }

        private static void raise(UpdateInfoEventArgs result)
        {
            CheckForUpdateEventHandler handler = CheckForUpdateEvent;
            if (handler != null) handler(result);
        }

        private static UpdateInfoEventArgs check(string appCast, Version installed)
        {
            var result = new UpdateInfoEventArgs { InstalledVersion = installed };
            try
            {
                var request = WebRequest.Create(appCast);
                request.Timeout = 5000;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    var doc = new XmlDocument();
                    doc.Load(stream);
                    XmlNode version = doc.SelectSingleNode("//item/version");
                    XmlNode url = doc.SelectSingleNode("//item/url");
                    if (version == null) return result;
                    result.CurrentVersion = new Version(version.InnerText.Trim());
                    result.DownloadURL = url != null ? url.InnerText.Trim() : null;
                    result.IsUpdateAvailable = result.CurrentVersion > installed && result.DownloadURL != null;
                }
            }
            catch (Exception)
            {
                result.IsUpdateAvailable = false;
            }
            return result;
        }

        /// <summary>
        /// Downloads the installer of the update last found and starts it; true when it was started.
        /// </summary>
        public static bool DownloadUpdate()
        {
            if (lastResult == null || !lastResult.IsUpdateAvailable) return false;
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(lastResult.DownloadURL).LocalPath));
            using (var client = new WebClient())
            {
                client.DownloadFile(lastResult.DownloadURL, file);
            }
            var info = new ProcessStartInfo(file) { UseShellExecute = true };
            if (RunUpdateAsAdmin) info.Verb = "runas";
            Process.Start(info);
            return true;
        }
    }
}
