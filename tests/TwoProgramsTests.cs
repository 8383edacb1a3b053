using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataStruct;
using PowerReuseForOffice2007;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// The two programs talk by WM_COPYDATA through stubs/WindowsShim. The main window is started as the explorer starts
    /// it (argument IsPMOpen), behind its licence prompt, which the test answers; it is sent the texts the explorer sends,
    /// from another thread as from another process, and a window of the explorer's program published in its place keeps
    /// the replies the explorer's window procedure waits for.
    /// </summary>
    [Collection("Services")]
    public class TwoProgramsTests : IDisposable
    {
        private readonly List<string> Received = new List<string>();
        private readonly IDisposable Explorer;
        private readonly PowerReuseForm Window;
        private readonly Timer Prompt = new Timer { Interval = 100 };

        public TwoProgramsTests()
        {
            ServiceSetup.Start();
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", ServiceSetup.NewFolder("messaging"));
            Explorer = ProjectExplorerTests.WindowRuns(ShareMenmoryType.ShareMemoryPE, Received);
            // the start-up dialogs: the licence prompt (answered by the test alone) and the tip of the day
            bool asked = false;
            Prompt.Tick += (s, e) =>
            {
                foreach (Form start in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is fmAskRegister || f is TipoftheDayForm)).ToList())
                {
                    asked |= start is fmAskRegister;
                    start.BeginInvoke(new Action(() => start.DialogResult = start is fmAskRegister ? DialogResult.Yes : DialogResult.Cancel));
                }
            };
            Prompt.Start();
            Window = new PowerReuseForm(null, "IsPMOpen");
            Window.Show();
            Assert.True(Await(() => asked && GetWindowHandle.GetPowerReuseHandle() == Window.Handle.ToInt32(), 60), "the main window published no handle");
        }

        public void Dispose()
        {
            Prompt.Dispose();
            Window.Dispose();
            Explorer.Dispose();
        }

        /// <summary>Pumps this thread's messages until the condition holds (false after the timeout).</summary>
        private static bool Await(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        private void SendToMainWindow(string text)
        {
            Task<bool> sent = Task.Run(() => PowerReuseUtilities.SendMsgToApplication(GetWindowHandle.GetPowerReuseHandle(), text));
            Assert.True(Await(() => sent.IsCompleted, 60) && sent.Result, text + " was not delivered");
        }

        /// <summary>Waits for a reply with this command (by name or number, as the explorer parses it) and these fields.</summary>
        private void Expect(ActionID command, params string[] fields)
        {
            Func<string, bool> match = r => (ActionID)Enum.Parse(typeof(ActionID), r.Split('#')[0], true) == command && r.Split('#').Skip(1).SequenceEqual(fields);
            Assert.True(Await(() => { lock (Received) return Received.Any(match); }, 60),
                command + " not received; received: " + string.Join(" | ", Received));
            lock (Received) Received.RemoveAll(r => match(r));
        }

        [Fact]
        public void TheMainWindowAnswersTheExplorersCommands()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Talk", 1, 0, 0);
            string id = project.ProjectID, document = project.LSProjectDocumentRefInfo[0].DocumentCode;

            SendToMainWindow(ActionID.OpenProject + "#" + id);
            Expect(ActionID.DisplayProject, id);             // the main window's "project opened" notice (PM_OPENPROJECT)
            SendToMainWindow(((int)ActionID.Restore).ToString());
            Expect(ActionID.Restore, id);                    // restoring is refused while it is open there
            SendToMainWindow(((int)ActionID.AddFID) + "#" + id + "#1#0#0");
            Expect(ActionID.NewFilesAdded, id);
            SendToMainWindow(ActionID.DocumentMove + "#" + id + "#" + document + "#Report.docx");
            Expect(ActionID.DocumentRenamedSuccess, id, document, "Report.docx");
            SendToMainWindow(((int)ActionID.DelProID) + "#" + id);
            Expect(ActionID.DeleteProFromTree, id);          // the main window closed the project first
            SendToMainWindow(((int)ActionID.Restore).ToString());
            Expect(ActionID.Restore, "");
        }
    }
}
