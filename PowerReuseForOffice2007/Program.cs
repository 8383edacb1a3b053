using System;
using System.Threading;
using System.Windows.Forms;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// Entry point: one instance per user; the splash shows while the main window is built. The first
    /// argument is "IsPMOpen" when Project Explorer starts the program, or the path of a project (.use) to open.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool PRCreated = false;
            Mutex FindPRPrge = new Mutex(true, "PowerReuse", out PRCreated);
            // The window handle another instance published is the check that holds across processes here.
            int RunningPR = DataStruct.GetWindowHandle.GetPowerReuseHandle();
            if (!PRCreated || RunningPR > 0)
            {
                if (RunningPR > 0)
                    DataStruct.WinAPI.SetForegroundWindow(RunningPR);
                return;
            }
            SplashContext splashContext = new SplashContext();
            splashContext.Run(new PowerReuseForm(splashContext, args.Length > 0 ? args[0] : null));
            Application.Run(splashContext);
            GC.KeepAlive(FindPRPrge);
        }
    }
}
