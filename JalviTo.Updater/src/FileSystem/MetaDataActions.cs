/*
 * Installs a metadata package while keeping the SharperLight Windows service consistent. Service
 * stops or starts it and blocks until the new state is reached. SetAct first refuses to run while
 * Excel or JalviTo is open. It stops the service only when remote mode has an enabled server,
 * backs up the installed package, installs the new one, and restarts the service even if a step
 * fails.
 */
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using JalviTo.Updater.Exceptions;
using JalviTo.Common.SharperLight;
using System.Collections.Generic;

namespace JalviTo.Updater.FileSystem
{
    public static class Service
    {
        public static void Stop()
        {
            using (ServiceController controller = new ServiceController("SharperLight Service"))
            {
                // Stop is skipped when the service is already stopped or stopping. The wait has no
                // timeout either way.
                if(controller.Status != ServiceControllerStatus.Stopped && controller.Status != ServiceControllerStatus.StopPending)
                    controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped);
            }
        }

        public static void Start()
        {
            using (ServiceController controller = new ServiceController("SharperLight Service"))
            {
                // Start is called unconditionally, and the wait blocks with no timeout until the
                // service is Running.
                controller.Start();
                controller.WaitForStatus(ServiceControllerStatus.Running);
            }
        }
    }

    public static class SetActive
    {
        public static void SetAct(MetaData meta)
        {
            bool remoteMode;
            IList<RemoteServer> servers = RemoteServer.OpenFile(out remoteMode);
            bool needsRestart = remoteMode && servers.Any(x=>x.Enabled);

            // The check runs before the service is stopped, so its exception leaves the service
            // untouched.
            CheckActiveProcesses();
            if (needsRestart)
                Service.Stop();
            try
            {
                MetaData current = MetaData.OpenInstalled();
                if (current != null) current.Backup();
                meta.Install();
            }
            finally
            {
                // This runs in finally, so the service is started again even when backup or
                // install throws.
                if (needsRestart)
                    Service.Start();
            }
        }

        private static void CheckActiveProcesses()
        {
            Process[] processes = Process.GetProcesses();
            // Names are lowercased and matched by substring, so EXCEL.EXE's process name excel
            // matches.
            if (processes.Select(x => x.ProcessName.ToLower()).Any(x => x.Contains("excel") || x.Contains("md.applications")))
            {
                throw new ProcessActiveException("Excel or JalviTo is running on this machine. Please close those programs before re-trying.");
            }
        }
    }
}
