/*
 * Drives the shared DataControlUtility dialogs modally while a timer hands the topmost visible
 * modal form to a step callback every 100 ms, so a test can fill fields, click buttons and answer
 * the message boxes a dialog opens. Steps tell the dialog from a message box by comparing the top
 * form with the dialog, and use captured locals (messages, shown, refused) to decide whether to
 * submit, answer or cancel on each tick. The constructor reads five saved path settings and
 * Dispose writes them back, so a test that changes them leaves them as they were for the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataControlUtility;
using DataStruct;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The shared dialogs of DataControlUtility, shown and answered the way the windows use them.</summary>
    [Collection("Services")]
    public class DataControlUtilityTests : IDisposable
    {
        // The saved values the dialogs change, put back after each test for the other tests.
        private readonly PathType[] kept = { PathType.NewOfficeRecord, PathType.CurrentPath, PathType.NewProject, PathType.Backup, PathType.Restore };
        /// <summary>
        /// Parallel to kept: values[i] is the setting read for kept[i] before the test, and Dispose
        /// writes it back under the same index.
        /// </summary>
        private readonly string[] values;

        public DataControlUtilityTests()
        {
            // Started before the settings below are read.
            ServiceSetup.Start();
            // The one-argument SendPathAction reads a setting and the two-argument form writes
            // one, as the tests below use them.
            values = kept.Select(CommonUtilityClass.SendPathAction).ToArray();
        }

        public void Dispose()
        {
            // Restores by index, so kept and values must stay in the same order.
            for (int i = 0; i < kept.Length; i++)
                CommonUtilityClass.SendPathAction(kept[i], values[i]);
        }

        [Fact]
        public void NewFilesReturnsAndKeepsTheCounts()
        {
            // The record holds '#'-separated counts. The first, 1, is the Word count the dialog
            // starts from, and the second, 0, leaves checkBoxX2 cleared.
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#0#2");
            New_Files dialog = new New_Files(OfficeVersion.Office2007);
            string label = null;
            bool excel = true;
            // This step clicks OK on the first tick, which closes the dialog, so it runs only
            // once.
            DialogResult result = Drive(dialog, top =>
            {
                label = Find<Control>(dialog, "Lab_Word").Text;
                excel = Find<CheckBoxX>(dialog, "checkBoxX2").Checked;
                // Raises the Word count from 1 to 3, so OK yields "3","0","2" and rewrites the
                // record as "3#0#2".
                Find<DomainUpDown>(dialog, "WordCount").Text = "3";
                Find<Button>(dialog, "NF_Ok").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(Strings.UIStr.NewWord2007Msg, label);
            Assert.False(excel);
            Assert.Equal(new[] { "3", "0", "2" }, dialog.NewProInfo.Cast<string>());
            Assert.Equal("3#0#2", CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord));
        }

        [Fact]
        public void NewFilesRefusesNoDocumentAtAll()
        {
            // Every count starts nonzero, so the test must clear the checkboxes itself to reach
            // the refusal.
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#1#1");
            New_Files dialog = new New_Files(OfficeVersion.Office2003);
            List<string> messages = new List<string>();
            // First tick: clear all three boxes and press OK. The refusal box then becomes top and
            // is recorded and closed. On the next tick one message is recorded, so Cancel ends the
            // dialog.
            DialogResult result = Drive(dialog, top =>
            {
                if (top != dialog)
                {
                    messages.Add(MessageText(top));
                    // Setting DialogResult on a modal form closes it with that result.
                    top.DialogResult = DialogResult.OK;
                }
                else if (messages.Count == 0)
                {
                    foreach (string box in new[] { "checkBoxX1", "checkBoxX2", "checkBoxX3" })
                        Find<CheckBoxX>(dialog, box).Checked = false;
                    Find<Button>(dialog, "NF_Ok").PerformClick();
                }
                else
                    Find<Button>(dialog, "NF_Cancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { Strings.MsgBoxStr.MustInputDocNumberMsg }, messages);
            // Cancel leaves NewProInfo unset.
            Assert.Null(dialog.NewProInfo);
        }

        [Fact]
        public void ExportDialogCreatesAndKeepsTheDestination()
        {
            // A Guid in "N" format (32 hex digits, no hyphens) gives each run its own folder.
            string destination = ServiceSetup.Root + "/exported-" + Guid.NewGuid().ToString("N");
            // The last segment of the source path, Report, is the project name that the clash
            // check below looks for.
            PM_Export dialog = new PM_Export(false, "/projects/Report");
            DialogResult result = Drive(dialog, top =>
            {
                Find<TextBox>(dialog, "PRM_PathText").Text = destination;
                Find<Button>(dialog, "PME_OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(destination, dialog.DesPath);
            // Pressing OK creates the missing folder and stores it as CurrentPath, which the next
            // dialog starts from.
            Assert.True(Directory.Exists(destination));
            Assert.Equal(destination, CommonUtilityClass.SendPathAction(PathType.CurrentPath));

            // The next export starts in that folder, and refuses it once it holds a folder of the project's name.
            Directory.CreateDirectory(destination + "/Report");
            PM_Export again = new PM_Export(false, "/projects/Report");
            string shown = null, refused = null;
            // Three phases: record the prefilled path and press OK; record and close the refusal
            // box; then cancel the still-open dialog.
            result = Drive(again, top =>
            {
                if (top != again) { refused = MessageText(top); top.DialogResult = DialogResult.OK; }
                else if (shown == null) { shown = Find<TextBox>(again, "PRM_PathText").Text; Find<Button>(again, "PME_OK").PerformClick(); }
                else again.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(destination, shown);
            // The message's {[n]} placeholder is filled with the project name.
            Assert.Equal(Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", "Report"), refused);
            Assert.Equal(DialogResult.Cancel, result);

            // A folder that cannot be made (below a file) is refused with a message, and the dialog stays open.
            File.WriteAllText(destination + "/file", "");
            // A directory can't be created under a path that is a regular file, so this
            // destination fails.
            PM_Export below = new PM_Export(false, "/projects/Report");
            refused = null;
            result = Drive(below, top =>
            {
                if (top != below) { refused = MessageText(top); top.DialogResult = DialogResult.OK; }
                else if (refused == null) { Find<TextBox>(below, "PRM_PathText").Text = destination + "/file/sub"; Find<Button>(below, "PME_OK").PerformClick(); }
                else below.DialogResult = DialogResult.Cancel;
            });
            // On failure the dialog shows this message and stays open; the step then cancels it,
            // giving the Cancel result.
            Assert.Equal(Strings.MsgBoxStr.MsgNotNetWorkFlder, refused);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void NewProjectRefusesAnExistingFolder()
        {
            string folder = ServiceSetup.NewFolder("taken");
            // A subfolder with the name typed below, so the new project's folder already exists.
            Directory.CreateDirectory(folder + "/Taken");
            NewProject dialog = new NewProject(OfficeVersion.Office2007);
            string refused = null;
            DialogResult result = Drive(dialog, top =>
            {
                if (top != dialog) { refused = MessageText(top); top.DialogResult = DialogResult.OK; }
                else if (refused == null)
                {
                    Find<TextBox>(dialog, "TxtName").Text = "Taken";
                    Find<TextBox>(dialog, "TxtFolder").Text = folder;
                    Find<Button>(dialog, "BT_OK").PerformClick();
                }
                else Find<Button>(dialog, "BT_Cancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", "Taken"), refused);
            // A refused or cancelled dialog leaves Result null.
            Assert.Null(dialog.Result);
        }

        [Fact]
        public void ImportDialogCopiesTheProjectUnderTheNewName()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Clash", 1, 0, 0);
            // The .use file sits in the project folder and is named after the project.
            string useFile = project.ProjectPath + "\\" + project.ProjectName + ".use";
            ImportProjectFrm dialog = new ImportProjectFrm(useFile);
            string offered = null;
            DialogResult result = Drive(dialog, top =>
            {
                offered = Find<TextBox>(dialog, "TxtName").Text;
                Find<Button>(dialog, "BT_OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            // The name offered for the import is the project name with "(1)" appended.
            Assert.Equal(project.ProjectName + "(1)", offered);
            // The copy goes in a sibling folder of the original project, named after the offered
            // name.
            string copy = Path.GetDirectoryName(project.ProjectPath) + "/" + offered;
            // Backslashes are turned into slashes so the comparison doesn't depend on the
            // separator the dialog used.
            Assert.Equal(copy + "/" + offered + ".use", dialog.NewFullName.Replace('\\', '/'));
            Assert.True(File.Exists(dialog.NewFullName));
            // FileName is appended directly to the folder, so it begins with its own separator.
            Assert.True(File.Exists(copy + project.LSProjectDocumentRefInfo[0].FileName));
            // The source .use file is still there: the project is copied, not moved.
            Assert.True(File.Exists(useFile));
        }

        /// <summary>The text of a message box (Mono's MessageBox form draws it).</summary>
        private static string MessageText(Form box)
        {
            // Reads the private instance field msgbox_text through reflection.
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
        }

        private static T Find<T>(Control dialog, string name) where T : Control
        {
            // Searches all nested children by name; [0] throws if no control has that name.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>Shows the dialog modally (or runs show, which does) and calls step with the top modal dialog every 100 ms.</summary>
        private static DialogResult Drive(Form dialog, Action<Form> step, Action show = null)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps running inside the modal
            // loop that ShowDialog starts.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form is the newest one, for example a message box opened
                // over the dialog.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Run outside the tick: the timer does not tick again while its handler runs, and a step may
                // open the next modal dialog.
                if (top != null) top.BeginInvoke(new Action(() => DialogGuardAttribute.Guarded(() => step(top))));
            };
            timer.Start();
            try
            {
                if (show == null) return dialog.ShowDialog();
                show();
                // When show opened the dialog, the result is read from the dialog after show
                // returns.
                return dialog.DialogResult;
            }
            finally
            {
                // Disposing stops the timer, so no step runs after the dialog has closed. Until
                // then a step is called on every tick and must either move forward or close the
                // form.
                timer.Dispose();
            }
        }
    }
}
