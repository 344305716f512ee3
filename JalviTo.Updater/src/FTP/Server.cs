/*
 * Builds the download locations from a server root and a subfolder.
 */
using JalviTo.Common.Controls;
using JalviTo.Common.SharperLight;

namespace JalviTo.Updater.FTP
{
    public class Server
    {
        public static string QUAVORIA_SERVER = "http://downloads.vendor.example";
        private static string JALVITO_SUBFOLDER = "sl";
        /// <summary>
        /// This is computed on every read, so it follows App.Beta at that moment and appends /beta
        /// to the storage root when it is set.
        /// </summary>
        public static string JalviTo_ResolvedStorage => JALVITO_STORAGE + (App.Beta ? "/beta" : "");
        /// <summary>
        /// Static fields initialise in textual order, so QUAVORIA_SERVER and JALVITO_SUBFOLDER are
        /// already set when this one is built.
        /// </summary>
        public static string JALVITO_STORAGE = $"{QUAVORIA_SERVER}/{JALVITO_SUBFOLDER}";
    }
}
