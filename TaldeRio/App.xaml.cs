/*
 * Keeps a single instance running, then runs the application's lifetime through a WindowHost. The
 * constructor hands off to an instance that is already running and ends its own process. OnStartup
 * picks the render mode, hooks the unhandled-exception logger and starts the host only after its
 * asynchronous initialization succeeds. OnExit shuts the host down, and failures during
 * construction or startup are logged before the process ends.
 */
namespace TaldeRio
{
    using Minolor.Common;
    using Minolor.Common.Log;
    using Minolor.Common.Loggers;
    using Minolor.Configuration;
    using Minolor.UI.WPF.Common.Helpers;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    public partial class App : Application
    {
        /// <summary>
        /// Created in OnStartup and used again in OnExit to shut the host down.
        /// </summary>
        private WindowHost currenthost;

        public App()
        {
            try
            {
                var process = Process.GetCurrentProcess();
                // Matches other processes by exact process name; SingleOrDefault throws when two
                // or more match, which lands in the catch below and ends this process.
                var anotherProccess = Process.GetProcesses().SingleOrDefault(p =>
                    p.Id != process.Id && p.ProcessName.Equals(process.ProcessName, StringComparison.Ordinal));


                if (anotherProccess != null)
                {
                    // Brings the earlier instance's main window forward before this second copy
                    // kills itself.
                    UIHelper.ShowWindow(anotherProccess.MainWindowHandle, 1);
                    Process.GetCurrentProcess().Kill();
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError(new LogData("core", $"خطا در اجرای پروسس برنامه:{ex.Message}"));
                Process.GetCurrentProcess().Kill();
            }

        }

        protected async override void OnStartup(StartupEventArgs e)
        {
            try
            {
                // Software rendering is the default; hardware rendering is switched on only when
                // configuration asks for it.
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                if (ConfigurationManager.GetRenderingMode() == RenderingMode.EnableHardwareRendering)
                {
                    RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.Default;
                }

                currenthost = new WindowHost();
                DispatcherUnhandledException += App_DispatcherUnhandledException;
                // base.OnStartup and StartApplication run only when initialization reports
                // success.
                if (await currenthost.InitializeApplication())
                {
                    base.OnStartup(e);
                    currenthost.StartApplication();
                }
            }
            catch (Exception exception)
            {
                Log.SetException(96609, "NETWORK_DELETE_OLD_VERSION_UPDATE_EXCEPTION_CODE", WhoisLog.WPF, CategoryLog.BUG, exception.Message, exception.StackTrace);
                Process.GetCurrentProcess().Kill();
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Log.SetException(100000, "UNHANDLED_CODE", WhoisLog.WPF, CategoryLog.BUG, e.Exception);
            // Marking the exception handled keeps the application running after it is logged.
            e.Handled = true;

        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            currenthost.ExitApplication();
        }
    }
}
