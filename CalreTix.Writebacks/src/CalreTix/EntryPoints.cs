/*
 * Static hooks called with a Context, most of which do nothing. Startup hands the product item to
 * Main.Startup. Test connection, user logon and logoff, and table pre- and post-processing each
 * build a fresh Connection over the context and pass it to Main.
 */
using System.Windows.Forms;
using CalreTix.Writebacks;
using md.Library;
using md.Schema.Process;
using md.Schema.State;
using md.Types;

namespace CalreTix
{
    public static class EntryPoints
    {

        public static void OnCustomSetup(Context context)
        {
        }

        public static void OnLoad(Context context)
        {
        }

        public static void OnRefresh(Context context)
        {
        }

        public static void OnSerialisation(Context context)
        {
        }

        public static void OnShutdown(Context context)
        {
        }

        public static void OnStartup(Context context)
        {
            Main.Startup(context.productItem);
        }

        public static void OnSuperField(Context context)
        {
        }

        public static void OnTestConnection(Context context)
        {
            var conn = new Connection(context);
            Main.ShowTestConnectionWindow(conn);
        }

        public static void OnUserGroup(Context context)
        {
        }

        public static void OnUserList(Context context)
        {
        }

        public static void OnUserLogon(Context context)
        {
            var conn = new Connection(context);
            Main.UserLogon(conn);
        }

        public static void OnUserLogoff(Context context)
        {
            var conn = new Connection(context);
            Main.UserLogoff(conn);
        }

        public static void OnUserSuperField(Context context)
        {
        }

        public static void OnUserValidation(Context context)
        {
        }

        public static void OnTablePreProcess(Context context)
        {
            // Each hook builds a new Connection, so its cached Database and transaction field do
            // not carry over between calls. The shared per-session state is the static
            // DatabaseList.
            var conn = new Connection(context);
            Main.TableLogon(conn);
        }

        public static void OnTablePostProcess(Context context)
        {
            var conn = new Connection(context);
            Main.TableLogoff(conn);
        }
    }
}
