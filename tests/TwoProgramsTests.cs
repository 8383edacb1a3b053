using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DataStruct;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// The two programs as two processes (mono bin/prXplore.exe, mono bin/PowerReuse.exe IsPMOpen), each with a home of
    /// this run, Office "installed" in a registry of this run by its setup, and the content library of the test services.
    /// The test sends the main window the texts the explorer sends, by WM_COPYDATA, and sees the effect on disk or, as a
    /// window published in the explorer's place, the replies the explorer's window procedure waits for.
    /// </summary>
    [Collection("Services")]
    public class TwoProgramsTests : IDisposable
    {
        private readonly string Folder = ServiceSetup.NewFolder("TwoPrograms");
        private readonly string Messaging = ServiceSetup.Root + "/messaging";
        private readonly string ProjectList;
        private readonly List<Process> Started = new List<Process>();
        private ExplorerWindow Explorer;

        public TwoProgramsTests()
        {
            ServiceSetup.Start();
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", Messaging);
            Directory.CreateDirectory(Messaging);
            foreach (string block in Directory.GetFiles(Messaging, "block-*"))
                File.Delete(block);
            Assert.True(Start("OfficeSetup.exe").WaitForExit(60000));
            // the services' configuration (its content library), with a project list of this home
            string config = Folder + "/config/DralaRel/PowerReuse";
            ProjectList = config + "/ProjectList.xml";
            Directory.CreateDirectory(config);
            File.WriteAllText(config + "/SystemConfig.xml", Regex.Replace(File.ReadAllText(PowerReuseUtilities.SystemConfigXMLPath),
                "(relname=\"ProjectList\" href=\")[^\"]*", "${1}" + ProjectList));
        }

        public void Dispose()
        {
            foreach (Process process in Started)
            {
                if (!process.HasExited) process.Kill();
                process.WaitForExit(10000);
            }
            if (Explorer != null) Explorer.Dispose();
        }

        private Process Start(string program, string arguments = "")
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(ServiceSetup.Install, program) + "\" " + arguments) { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = Folder;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Folder + "/config";
            info.EnvironmentVariables["XDG_DATA_HOME"] = Folder + "/data";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Folder + "/registry";
            info.EnvironmentVariables["MESSAGING_FOLDER"] = Messaging;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(info);
            Started.Add(process);
            return process;
        }

        /// <summary>Pumps this thread's messages until the condition holds (false after the timeout).</summary>
        private static bool Await(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return true;
        }

        private void StartMainWindow()
        {
            Start("PowerReuse.exe", "IsPMOpen");
            Assert.True(Await(() => GetWindowHandle.GetPowerReuseHandle() > 0, 120), "the main window published no handle");
        }

        /// <summary>The sample project the first start imports: its ID and last-modified time in the project list.</summary>
        private string[] Sample()
        {
            Match item = File.Exists(ProjectList) ? Regex.Match(File.ReadAllText(ProjectList), "<item id=\"([^\"]+)\" name=\"Sample\"[^>]*lastmodifytime=\"([^\"]+)\"") : Match.Empty;
            return item.Success ? new[] { item.Groups[1].Value, item.Groups[2].Value } : null;
        }

        private static void SendToMainWindow(string text)
        {
            Assert.True(PowerReuseUtilities.SendMsgToApplication(GetWindowHandle.GetPowerReuseHandle(), text));
        }

        [Fact]
        public void OpenFromTheExplorerOpensTheProjectInTheMainWindow()
        {
            Start("prXplore.exe");
            Assert.True(Await(() => GetWindowHandle.FindPEWindow() > 0 && Sample() != null, 120), "the explorer published no handle");
            StartMainWindow();
            string[] sample = Sample();
            Thread.Sleep(1100);

            SendToMainWindow(ActionID.OpenProject + "#" + sample[0]);
            // the main window opened it through the services: the project's last-modified time moves on
            Assert.True(Await(() => Sample() != null && Sample()[1] != sample[1], 60), "the main window did not open the project");
            Assert.True(GetWindowHandle.FindPEWindow() > 0 && GetWindowHandle.GetPowerReuseHandle() > 0);
        }

        [Fact]
        public void TheMainWindowAnswersTheExplorersCommands()
        {
            Explorer = new ExplorerWindow();
            Explorer.Show();
            byte[] handle = new UnicodeEncoding().GetBytes(Explorer.Handle.ToString());
            ShareMemory memory = new ShareMemory();
            Assert.Equal(0, memory.Init(ShareMenmoryType.ShareMemoryPE));
            memory.Write(handle, handle.Length);
            StartMainWindow();
            Assert.True(Await(() => Sample() != null, 60));
            string id = Sample()[0];

            SendToMainWindow(ActionID.OpenProject + "#" + id);
            Explorer.Expect(ActionID.DisplayProject, id);             // the main window's "project opened" notice (PM_OPENPROJECT)
            SendToMainWindow(((int)ActionID.Restore).ToString());
            Explorer.Expect(ActionID.Restore, id);                    // restoring is refused while it is open there
            SendToMainWindow(((int)ActionID.AddFID) + "#" + id + "#1#0#0");
            Explorer.Expect(ActionID.NewFilesAdded, id);
            SendToMainWindow(ActionID.DocumentMove + "#" + id + "#Sample.docx#Report.docx");
            Explorer.Expect(ActionID.DocumentRenamedSuccess, id, "Sample.docx", "Report.docx");
            SendToMainWindow(((int)ActionID.DelProID) + "#" + id);
            Explorer.Expect(ActionID.DeleteProFromTree, id);          // the main window closed the project first
            SendToMainWindow(((int)ActionID.Restore).ToString());
            Explorer.Expect(ActionID.Restore, "");
        }

        /// <summary>A window in the explorer's place: it keeps the texts it receives by WM_COPYDATA.</summary>
        private class ExplorerWindow : Form
        {
            private readonly List<string[]> Received = new List<string[]>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WinAPI.WM_COPYDATA)
                    Received.Add(((COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT))).lpData.Split('#'));
                base.WndProc(ref m);
            }

            /// <summary>Waits for a reply with this command (by name or number, as the explorer parses it) and these fields.</summary>
            public void Expect(ActionID command, params string[] fields)
            {
                Func<string[], bool> match = r => (ActionID)Enum.Parse(typeof(ActionID), r[0], true) == command && r.Skip(1).SequenceEqual(fields);
                Assert.True(Await(() => Received.Any(match), 60),
                    command + " not received; received: " + string.Join(" | ", Received.Select(r => string.Join("#", r))));
                Received.RemoveAll(r => match(r));
            }
        }
    }
}
