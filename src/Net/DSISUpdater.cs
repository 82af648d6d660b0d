/*
 * Holds one process-wide TelemetryUploader. The first Initialize call creates it, and it is
 * disposed when the app domain unloads or the process exits.
 */
using System;

namespace Syvotro.Net
{
    public static class DSISUpdater
    {
        private static Callbacks.TelemetryUploader updater;

        static DSISUpdater()
        {
            updater = null;
        }

        public static void Initialize(string product, string productVersion, string hostOS)
        {
            // Later calls return here, so the arguments from the first call stay in effect.
            if (updater != null)
            {
                return;
            }

            updater = new Callbacks.TelemetryUploader(product, productVersion, hostOS);

            // Both events call Uninitialize. Its null check turns whichever event fires second
            // into a no-op.
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                Uninitialize();
            };

            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                Uninitialize();
            };
        }

        private static void Uninitialize()
        {
            if (updater == null)
            {
                return;
            }

            updater.Dispose();
            updater = null;
        }
    }
}
