/*
 * Starts the application as a single instance: a named mutex decides whether this process shows
 * the main form or brings an already running copy's window to the front and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace Project_Manager
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture;
            bool PECreated = false;
            //检查Project Explorer是程序是否已经运行
            System.Threading.Mutex FindPEPrge = new Mutex(true ,"Project Explorer",out PECreated);
            if (PECreated)
                Application.Run(new ProjectExplorer());
            else
            {
                //找到并打开已存在的程序，过后退出本程序的运行
                System.Diagnostics.Process PEPrcess = ProjectExplorer.FindParallelProcess();
                // If no other process is found even though the name is already held, a window
                // opens here anyway.
                if (PEPrcess == null) Application.Run(new ProjectExplorer());
                else
                {
                    DataStruct.WinAPI.SetForegroundWindow(PEPrcess.MainWindowHandle.ToInt32());
                }
            }
            // Keeps the mutex reachable until Main returns, so the name stays held while the form
            // runs.
            GC.KeepAlive(FindPEPrge);
        }
    }
}
