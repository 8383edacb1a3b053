/*
 * Drives the main document window end to end against services started by ServiceSetup, reaching
 * menu items, handlers and fields by reflection and checking tabs, fields, files on disk and the
 * dialogs that appeared. A modal dialog blocks the calling code until it closes, so Drive runs a
 * timer that finds the innermost modal form on each tick, records it once in Seen, and queues an
 * answer on it. Answer functions such as Press, Type, FileOr and Yes either click one of the
 * dialog's own buttons and return None, or return the result Drive should set. OpenNewProject and
 * TabMenu build on Drive for the common steps of opening a project and using a document tab's
 * context menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar;
using PowerReuseForOffice2007;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The main window's jobs, through its menu items and handlers as the window wires them; dialogs are answered from a timer.</summary>
    [Collection("Services")]
    public class PowerReuseFormTests : IDisposable
    {
        /// <summary>
        /// Created in the constructor for each test and disposed after it; Field, Call and Click
        /// all act on this instance.
        /// </summary>
        private readonly PowerReuseForm Window;
        /// <summary>
        /// One entry per distinct modal dialog in the order it appeared, as "TypeName: text", so
        /// tests can assert on the position, count and exact text of each dialog.
        /// </summary>
        private readonly List<string> Seen = new List<string>();

        public PowerReuseFormTests()
        {
            // Set before Start and before the window is built, so anything that reads the variable
            // during either sees the folder under the test root.
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", ServiceSetup.Root + "/messaging");
            ServiceSetup.Start();
            // With no argument, no project file is opened at start.
            Window = Open(null);
        }

        public void Dispose()
        {
            Window.Dispose();
        }

        private static PowerReuseForm Open(string argument)
        {
            PowerReuseForm window = new PowerReuseForm(null, argument);
            // DoEvents after Show lets the window's load and first layout run before a test reads
            // its fields.
            window.Show();
            Application.DoEvents();
            return window;
        }

        private T Field<T>(string name)
        {
            // Reads a field of Window whatever its access; a misspelt name makes GetField return
            // null, and the GetValue call then throws, so the test fails at once instead of
            // reading a wrong value.
            return (T)typeof(PowerReuseForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Window);
        }

        private object Call(string method, params object[] args)
        {
            // GetMethod by name alone throws if the method is overloaded, and an exception thrown
            // inside the handler arrives wrapped in a TargetInvocationException.
            return typeof(PowerReuseForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Window, args);
        }

        private void Click(string item)
        {
            // PerformClick raises the item's Click event, so the window's own handler runs exactly
            // as for a user's click.
            Field<ButtonItem>(item).PerformClick();
        }

        /// <summary>
        /// Looked up again on every use, so it reflects the window's current tab control.
        /// </summary>
        private DevComponents.DotNetBar.TabControl Tabs { get { return Field<DevComponents.DotNetBar.TabControl>("OfficeTab"); } }

        /// <summary>Runs the action; each modal dialog that opens meanwhile is answered by answer, outside the timer's tick
        /// (None leaves it open). Its type and text are kept in Seen, once.</summary>
        private void Drive(Action action, Func<Form, DialogResult> answer)
        {
            // Forms already recorded: a dialog still open on a later tick is answered again but
            // entered in Seen only once.
            HashSet<Form> noted = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread and only while messages are pumped,
            // which happens inside a dialog's modal loop or in DoEvents.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last open form that is both modal and visible is taken as the innermost
                // dialog; the main window is not modal, so with no dialog up the tick does
                // nothing.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null) return;
                if (noted.Add(top))
                    Seen.Add(top.GetType().Name + ": " + Text(top));
                // BeginInvoke runs the answer after the tick returns, so a dialog that the answer
                // itself opens runs its modal loop outside the timer's handler, inside
                // DialogGuardAttribute.Guarded.
                top.BeginInvoke(new Action(() => DialogGuardAttribute.Guarded(() =>
                {
                    DialogResult result = answer(top);
                    // Setting DialogResult closes a modal form; None leaves it open for the
                    // dialog's own button code or a later tick, and a form disposed between the
                    // tick and this call is left alone.
                    if (result != DialogResult.None && !top.IsDisposed) top.DialogResult = result;
                })));
            };
            timer.Start();
            // The final DoEvents lets answers still queued by BeginInvoke run before the timer is
            // disposed.
            try { action(); Application.DoEvents(); }
            finally { timer.Dispose(); }
        }

        /// <summary>The text of a dialog: Mono's message box draws its text, other dialogs show it in controls.</summary>
        private static string Text(Form dialog)
        {
            // Mono's message box keeps its text in the private field msgbox_text; when the form
            // has no such field, the texts of all its nested controls are joined with spaces in
            // depth-first order.
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return message != null ? (string)message.GetValue(dialog) : string.Join(" ", All(dialog).Select(c => c.Text));
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Pre-order walk: each control comes just before all of its descendants, however
            // deeply nested.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Clicks the dialog's button of that name (its DialogResult then follows from the dialog's own code).</summary>
        private static DialogResult Press(Form dialog, string button)
        {
            ((IButtonControl)dialog.Controls.Find(button, true)[0]).PerformClick();
            // None tells Drive not to set a result of its own, since the clicked button decides
            // how the dialog closes.
            return DialogResult.None;
        }

        private static DialogResult Type(Form dialog, string box, string text, string button)
        {
            // Find searches nested controls too; a box name the dialog lacks throws at the index,
            // which fails the test.
            dialog.Controls.Find(box, true)[0].Text = text;
            return Press(dialog, button);
        }

        /// <summary>Answers a file dialog (Mono's file dialog form) with a path, as a user types it and presses Open;
        /// any other dialog is answered with OK or Yes.</summary>
        private static DialogResult FileOr(Form dialog, string path)
        {
            // The file-name box is a plain ComboBox with the DropDown style; the exact type check
            // leaves out classes derived from ComboBox, and finding none means the dialog is not a
            // file dialog.
            ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null)
                return Yes(dialog);
            name.Text = path;
            // The ampersand of a mnemonic is removed first, so a button shown as "&Open" also
            // matches.
            All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            return DialogResult.None;
        }

        private static DialogResult Yes(Form dialog)
        {
            // A question with a Yes button is answered Yes; any other dialog, such as a plain
            // notice, is answered OK.
            return All(dialog).Any(c => c.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
        }

        private ReturnProjectResult OpenNewProject(int word, int excel)
        {
            // The numbers are document counts by kind for the new project; the last kind is always
            // zero here.
            ReturnProjectResult project = ServiceSetup.NewProject("Window", word, excel, 0);
            // Yes answers any confirmation the window asks for while opening.
            Drive(() => Call("OpenProject", project.ProjectID), Yes);
            return project;
        }

        private void TabMenu(TabItem tab, string item, Func<Form, DialogResult> answer)
        {
            // The window's mouse-down handler is called with a right-button press so it prepares
            // its tab menu for this tab; the popup it opens is closed at once and the item is then
            // clicked through its field.
            Call("DocTab_MouseDown", tab, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Field<ContextMenuBar>("OfficeMenu").Items[0].DropDown.Close();
            Drive(() => Field<ButtonItem>(item).PerformClick(), answer);
        }

        [Fact]
        public void StartAsksForTheLicenceThenShowsTheStartDialog()
        {
            // The licence question gets Yes and every other dialog, the start dialog included,
            // gets Cancel, so no project is opened and no tab appears.
            Drive(Window.ShowStartForm, f => f is fmAskRegister ? DialogResult.Yes : DialogResult.Cancel);
            Assert.StartsWith("fmAskRegister", Seen[0]);
            Assert.Contains(Seen, s => s.StartsWith("StartForm"));
            Assert.True(Field<ButtonItem>("PR_Activation").Enabled);
            Assert.Equal(0, Tabs.Tabs.Count);
        }

        [Fact]
        public void LicencePromptWithNoDaysLeftOffersNoContinueAndRefusesAMadeUpKey()
        {
            // One entry each time the licence prompt appears: whether its Continue button was
            // visible then.
            List<bool> continueOffered = new List<bool>();
            Drive(() => Click("PR_Activation"), f =>
            {
                if (f is fmAskRegister)
                {
                    continueOffered.Add(f.Controls.Find("btnContinue", true)[0].Visible);
                    // On the first prompt Seen holds only that prompt, so Activate is pressed;
                    // when the prompt returns, Seen already holds the key dialog and the failure
                    // message, so Cancel ends the loop.
                    return Press(f, Seen.Count < 2 ? "btnActivate" : "btnCancel");
                }
                // Trace: the key dialog arrives with Seen at two entries and is filled in; the
                // failure message makes three and gets Cancel.
                if (!(f is VerifyProductKey) || Seen.Count > 2) return DialogResult.Cancel;
                f.Controls.Find("tbEmail", true)[0].Text = "user@example.com";
                return Type(f, "tbProductKey", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z", "btnOK");
            });
            // Continue was hidden every time the prompt showed, which is the case with no trial
            // days left.
            Assert.Equal(new[] { false }, continueOffered.Distinct());
            Assert.StartsWith("fmAskRegister", Seen[0]);
            Assert.StartsWith("VerifyProductKey", Seen[1]);
            Assert.Equal("MessageBoxForm: " + Strings.MsgBoxStr.ActivationFailMsg, Seen[2]);
            Assert.StartsWith("fmAskRegister", Seen[3]);
            Assert.True(Field<ButtonItem>("PR_Activation").Enabled);
        }

        [Fact]
        public void NewProjectIsCreatedAndOpened()
        {
            // A random suffix keeps repeated runs from meeting a project of the same name.
            string name = "Created" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Drive(() => Click("PR_NewProject"), f => f is DataControlUtility.NewProject ? Type(f, "TxtName", name, "BT_OK") : Yes(f));
            Assert.EndsWith(name, Field<string>("OpenProPath"));
            Assert.NotEqual(0, Tabs.Tabs.Count);
        }

        [Fact]
        public void OpenedProjectShowsItsDocumentsInTabs()
        {
            ReturnProjectResult project = OpenNewProject(1, 1);
            Assert.Equal(project.ProjectID, Field<string>("OpenProID"));
            // Tabs are named by each document's FileName and follow the project's document order.
            Assert.Equal(project.LSProjectDocumentRefInfo.Select(d => d.FileName), Tabs.Tabs.Cast<TabItem>().Select(t => t.Name));
            Tabs.SelectedTab = Tabs.Tabs[1];
            // Selecting the second tab, the Excel document, sets PreViewExcel to its bare file
            // name.
            Assert.Equal(Path.GetFileName(project.LSProjectDocumentRefInfo[1].FileName), Field<string>("PreViewExcel"));
            Assert.True(Field<OfficeContainer.OfficeContainer>("OfficeC").Visible);
        }

        [Fact]
        public void ZippedProjectIsUnpackedAndOpened()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Zipped", 1, 0, 0);
            string usz = ServiceSetup.NewFolder("zip") + "/" + Path.GetFileName(project.ProjectPath) + ".usz";
            // The archive holds the project folder itself, not only its contents, because
            // includeBaseDirectory is true.
            ZipFile.CreateFromDirectory(project.ProjectPath, usz, CompressionLevel.Fastest, true);
            string unpacked = ServiceSetup.NewFolder("unpacked");
            // the project is in the list already, so the unpacked copy is imported under a new name
            Drive(() => Click("PR_OpenProject"), f => f is DataControlUtility.PM_Export ? Type(f, "PRM_PathText", unpacked, "PME_OK")
                : f is DataControlUtility.ImportProjectFrm ? Press(f, "BT_OK") : FileOr(f, usz));
            Assert.StartsWith(unpacked, Field<string>("OpenProPath"));
            // A new project ID shows the unpacked copy was imported rather than the listed
            // original being reopened.
            Assert.NotEqual(project.ProjectID, Field<string>("OpenProID"));
            Assert.Equal(1, Tabs.Tabs.Count);
        }

        [Fact]
        public void ProjectFileOnTheCommandLineIsOpened()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("CommandLine", 1, 0, 0);
            PowerReuseForm window = null;
            // The window is built inside Drive because opening a project file from the command
            // line shows dialogs during construction; the licence prompt gets Yes, others OK.
            Drive(() => window = Open(Directory.GetFiles(project.ProjectPath, "*.use")[0]), f => f is fmAskRegister ? DialogResult.Yes : DialogResult.OK);
            // The second window is disposed after the check, and its field is read directly
            // because Field always reads Window.
            using (window)
                Assert.Equal(1, ((DevComponents.DotNetBar.TabControl)typeof(PowerReuseForm).GetField("OfficeTab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Tabs.Count);
        }

        [Fact]
        public void RecentProjectOfTheFileMenuIsOpened()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            Call("CloseCurrentProject");
            ButtonItem file = Field<ButtonItem>("BIFile");
            // Opening the File popup fills it with recent projects, each item carrying its
            // ProjectInfo in Tag; First throws if the project is missing from the list.
            Call("BIFile_PopupOpen", file, new PopupOpenEventArgs());
            ButtonItem recent = file.SubItems.Cast<BaseItem>().OfType<ButtonItem>().First(i => (i.Tag as ProjectInfo)?.ProjectID == project.ProjectID);
            Drive(() => recent.PerformClick(), Yes);
            Assert.Equal(project.ProjectID, Field<string>("OpenProID"));
        }

        [Fact]
        public void SaveThenCloseProjectEmptiesTheWindow()
        {
            OpenNewProject(1, 0);
            // Save is clicked outside Drive, so it has to complete without showing a modal dialog.
            Click("PR_SaveProject");
            Drive(() => Click("PR_CloseProject"), f => DialogResult.Yes);
            Assert.Null(Field<string>("OpenProID"));
            Assert.Equal(0, Tabs.Tabs.Count);
            // With no project open the Save item is disabled.
            Assert.False(Field<ButtonItem>("PR_SaveProject").Enabled);
        }

        [Fact]
        public void ExitKeepsTheLayoutForTheNextStart()
        {
            // Exit is expected to store this width, which the next window reads back at start.
            Field<Panel>("PRPanel").Width = 321;
            Click("PR_Exit");
            using (PowerReuseForm window = Open(null))
                Assert.Equal(321, ((Panel)typeof(PowerReuseForm).GetField("PRPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Width);
        }

        [Fact]
        public void NewFileIsAddedToTheProject()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            // the dialog offers one document of each kind
            Drive(() => Click("PR_NewFile"), f => Press(f, "NF_Ok"));
            // One starting document plus one new document of each kind the dialog offers gives
            // four tabs, and the service lists as many documents.
            Assert.Equal(4, Tabs.Tabs.Count);
            Assert.Equal(ServiceSetup.Documents(project.ProjectID).Count, Tabs.Tabs.Count);
        }

        [Fact]
        public void OpenedFileIsAddedToTheProjectFromItsTab()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            string outside = ServiceSetup.NewFolder("outside") + "/Letter.docx";
            File.Copy(project.ProjectPath + project.LSProjectDocumentRefInfo[0].FileName, outside);
            Drive(() => Click("PR_OpenFile"), f => FileOr(f, outside));
            TabItem tab = Tabs.Tabs[1];
            // A file outside the project gets a tab named by its full path.
            Assert.Equal(outside, tab.Name);
            TabMenu(tab, "DocItemAdd", Yes);
            Assert.Equal(2, ServiceSetup.Documents(project.ProjectID).Count);
            // After Add, the selected tab's name is a path relative to the project folder, and the
            // copied file exists there.
            Assert.True(File.Exists(project.ProjectPath + Tabs.SelectedTab.Name));
        }

        [Fact]
        public void ExitAsksToSaveEachChangedOutsideFile()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            string folder = ServiceSetup.NewFolder("exit");
            foreach (string name in new[] { "/First.docx", "/Second.docx" })
            {
                File.Copy(project.ProjectPath + project.LSProjectDocumentRefInfo[0].FileName, folder + name);
                Drive(() => Click("PR_OpenFile"), f => FileOr(f, folder + name));
            }
            // the first is changed, the unchanged second is the selected tab
            Tabs.SelectedTab = Tabs.Tabs[1];
            // Text is set on the control behind the container's OfficeHnd handle, which marks the
            // first outside file as changed.
            Control.FromHandle(new IntPtr(Field<OfficeContainer.OfficeContainer>("OfficeC").OfficeHnd)).Text = "typed";
            Tabs.SelectedTab = Tabs.Tabs[2];
            // The save question is answered No so nothing is written; every other dialog gets Yes
            // or OK.
            Drive(() => Click("PR_Exit"), f => Text(f) == Strings.MsgBoxStr.AskForSaveFileMsg ? DialogResult.No : Yes(f));
            Assert.Contains("MessageBoxForm: " + Strings.MsgBoxStr.AskForSaveFileMsg, Seen);
        }

        [Fact]
        public void ImportedFileBecomesAProjectDocument()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            string outside = ServiceSetup.NewFolder("import") + "/Imported.docx";
            File.Copy(project.ProjectPath + project.LSProjectDocumentRefInfo[0].FileName, outside);
            Drive(() => Click("PR_Import"), f => FileOr(f, outside));
            // An imported file becomes a project document, shown in the selected tab under its
            // bare file name.
            Assert.Equal("Imported.docx", Tabs.SelectedTab.Text);
            Assert.Equal(2, ServiceSetup.Documents(project.ProjectID).Count);
        }

        [Fact]
        public void ExportCopiesTheCurrentFileAllFilesAndTheProject()
        {
            ReturnProjectResult project = OpenNewProject(1, 1);
            string current = ServiceSetup.NewFolder("current"), all = ServiceSetup.NewFolder("all"), whole = ServiceSetup.NewFolder("whole");
            // Each export dialog gets its own target folder; all other dialogs are confirmed.
            Drive(() => Click("PR_ExpCurrentFile"), f => f is DataControlUtility.PM_Export ? Type(f, "PRM_PathText", current, "PME_OK") : Yes(f));
            Drive(() => Click("PR_ExpAllFiles"), f => f is DataControlUtility.PM_Export ? Type(f, "PRM_PathText", all, "PME_OK") : Yes(f));
            Drive(() => Click("PR_ExportProject"), f => f is DataControlUtility.PM_Export ? Type(f, "PRM_PathText", whole, "PME_OK") : Yes(f));
            // Exporting the current file writes only the selected tab's file, and exporting all
            // files writes both documents.
            Assert.Equal(new[] { Tabs.SelectedTab.Text }, Directory.GetFiles(current).Select(Path.GetFileName));
            Assert.Equal(2, Directory.GetFiles(all).Length);
            Assert.Contains(Seen, s => s.EndsWith(Strings.MsgBoxStr.FilesHaveExportedMsg));
            // The project export keeps the project folder's name, and the document's stored
            // relative path has its backslashes turned into slashes for this file system.
            Assert.True(File.Exists(whole + "/" + Path.GetFileName(project.ProjectPath) + project.LSProjectDocumentRefInfo[1].FileName.Replace('\\', '/')));
        }

        [Fact]
        public void DocumentTabMenuCopiesAndDeletesADocument()
        {
            ReturnProjectResult project = OpenNewProject(1, 0);
            // Copying adds a tab and a project document; the copy's file lies under the project
            // folder.
            TabMenu(Tabs.Tabs[0], "DocItemCopy", Yes);
            Assert.Equal(2, Tabs.Tabs.Count);
            Assert.Equal(2, ServiceSetup.Documents(project.ProjectID).Count);

            string copy = project.ProjectPath + Tabs.Tabs[1].Name;
            Assert.True(File.Exists(copy));
            // The delete confirmation is answered Yes, which removes the tab and the file on disk.
            TabMenu(Tabs.Tabs[1], "DocItemDelete", f => DialogResult.Yes);
            Assert.Equal(1, Tabs.Tabs.Count);
            Assert.False(File.Exists(copy));
        }

        [Fact]
        public void DocumentTabMenuRenamesADocument()
        {
            // a Word document (renamed by the viewer) and a PowerPoint one (closed and copied)
            ReturnProjectResult project = ServiceSetup.NewProject("Window", 1, 0, 1);
            // Known text is written into each document so the rename can be checked to keep the
            // content, both on disk and in the viewer.
            foreach (DocumentRefInfo doc in project.LSProjectDocumentRefInfo)
                File.WriteAllText(project.ProjectPath + doc.FileName, File.ReadAllText(project.ProjectPath + doc.FileName).Replace("<text></text>", "<text>Kept</text>"));
            Drive(() => Call("OpenProject", project.ProjectID), Yes);
            foreach (TabItem tab in Tabs.Tabs.Cast<TabItem>().ToList())
            {
                string old = project.ProjectPath + tab.Name, name = "Renamed" + Path.GetExtension(old);
                Tabs.SelectedTab = tab;
                // Only the base name is typed; the assertion below shows the old extension is
                // kept.
                TabMenu(tab, "DocItemRename", f => f is RenameDocument ? Type(f, "NewNameTxT", "Renamed", "Re_OK") : Yes(f));
                Assert.Equal(name, tab.Text);
                Assert.False(File.Exists(old));
                Assert.Contains("<text>Kept</text>", File.ReadAllText(project.ProjectPath + tab.Name));
                // A visible text box inside the container shows the kept text, so the renamed
                // document is displayed again.
                Assert.Contains(All(Field<OfficeContainer.OfficeContainer>("OfficeC")), c => c is TextBox && c.Visible && c.Text == "Kept");
                Assert.Contains(ServiceSetup.Documents(project.ProjectID), d => Path.GetFileName(d.FileName) == name);
            }
            // Exactly two dialogs appeared, both rename dialogs, so neither rename asked anything
            // else.
            Assert.Equal(new[] { "RenameDocument", "RenameDocument" }, Seen.Select(s => s.Split(':')[0]));
        }

        [Fact]
        public void ProjectExplorerThatRunsIsBroughtForward()
        {
            using (Form explorer = new Form())
            {
                explorer.Show();
                ShareMemory block = new ShareMemory();
                block.Init(ShareMenmoryType.ShareMemoryPE);
                // The explorer's window handle is written as UTF-16 text into the shared memory
                // block the window reads.
                byte[] handle = new UnicodeEncoding().GetBytes(explorer.Handle.ToString());
                block.Write(handle, handle.Length);
                // StartprXplore returns the handle found in the block, here the explorer form's
                // own.
                Assert.Equal(explorer.Handle.ToInt32(), (int)Call("StartprXplore"));
                // The block is emptied so a later read does not find a handle that is gone once
                // the form is disposed.
                block.Write(new byte[0], 0);
            }
        }

        [Fact]
        public void ToolsOpenTheLibraryAndTheFieldManager()
        {
            // The library opens without a project; the field manager is tried only after a project
            // is open, and both are cancelled.
            Drive(() => Click("PR_Lib"), f => DialogResult.Cancel);
            OpenNewProject(1, 0);
            Drive(() => Click("PR_FM"), f => DialogResult.Cancel);
            Assert.StartsWith("LibraryForm", Seen[0]);
            Assert.StartsWith("FieldManager", Seen.Last());
        }

        [Fact]
        public void BackupRunsAndRestoreWaitsForTheProjectToClose()
        {
            // The two items are hidden in the menu (as the designer has them); their handlers run them.
            string backups = ServiceSetup.NewFolder("backups");
            // The Restore dialog also serves backup; the location is typed only once its panel is
            // visible, and until then each tick leaves it open.
            Drive(() => Call("PR_Backup_Click", null, EventArgs.Empty), f => !(f is DataControlUtility.Restore) ? Yes(f)
                : f.Controls.Find("PLDesPanel", true)[0].Visible ? Type(f, "TxtLocation", backups, "BT_OK") : DialogResult.None);
            // A backup is one new folder that holds the project list under Configuration.
            Assert.True(File.Exists(Directory.GetDirectories(backups).Single() + "/Configuration/ProjectList.xml"));
            OpenNewProject(1, 0);
            // Cleared so the assertion below counts only dialogs shown by the restore.
            Seen.Clear();
            Drive(() => Call("PR_Restore_Click", null, EventArgs.Empty), f => DialogResult.OK);
            // With a project open, restore shows only the message asking for the project to be
            // closed first.
            Assert.Equal("MessageBoxForm: " + Strings.MsgBoxStr.ReStoreBeforeClose, Seen.Single());
        }

        [Fact]
        public void HelpMenuShowsHelpTopicsTipsAndAbout()
        {
            Click("PR_Help");
            Click("PR_QuickStart");
            // Help and Quick Start each open a HelpViewer on the help file, and Quick Start's
            // viewer also names its topic.
            Assert.Equal(2, Application.OpenForms.OfType<WindowsShim.HelpViewer>().Count(v => v.Controls[0].Text.Contains("PowerReuse.chm")));
            Assert.Contains(Application.OpenForms.OfType<WindowsShim.HelpViewer>(), v => v.Controls[0].Text.Contains("Quick_Start.htm"));
            foreach (WindowsShim.HelpViewer viewer in Application.OpenForms.OfType<WindowsShim.HelpViewer>().ToList())
                viewer.Dispose();
            Drive(() => Click("PR_Tip"), f => DialogResult.OK);
            Drive(() => Click("PR_About"), f => DialogResult.OK);
            // Tips and About are modal, and Seen records them in click order.
            Assert.StartsWith("TipoftheDayForm", Seen[0]);
            Assert.StartsWith("GenericAbout", Seen[1]);
            Assert.Contains(Strings.ConstVariablesStr.ProductName, Seen[1]);
            // it shows the running program's file version (here the test host's): the program's is 1.0
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(PowerReuseForm).Assembly.Location);
            Assert.Equal("1.0", version.FileMajorPart + "." + version.FileMinorPart);
        }

        [Fact]
        public void CheckForUpdateComparesWithTheUpdateServer()
        {
            string server = ServiceSetup.NewFolder("UpdateServer");
            string saved = Upgrade.UpdateServer.Folder;
            // The server folder is a static setting, so it is swapped for a test folder and
            // restored in finally even when a step throws.
            Upgrade.UpdateServer.Folder = server;
            try
            {
                File.WriteAllText(Path.Combine(server, Strings.ConstVariablesStr.ProductName + ".update"), "version=" + Strings.ConstVariablesStr.ProductVersion);
                // The server lists this very version, so a notice that it is the latest is shown
                // and confirmed.
                Drive(() => Click("PR_Update"), f => DialogResult.OK);
                // the same version written with more parts is no newer one
                File.WriteAllText(Path.Combine(server, Strings.ConstVariablesStr.ProductName + ".update"), "version=" + Strings.ConstVariablesStr.ProductVersion + ".0");
                Drive(() => Click("PR_Update"), f => DialogResult.No);
                // Version 99.0 is newer, so the window asks whether to download it; No declines.
                File.WriteAllText(Path.Combine(server, Strings.ConstVariablesStr.ProductName + ".update"), "version=99.0");
                Drive(() => Click("PR_Update"), f => DialogResult.No);
            }
            finally { Upgrade.UpdateServer.Folder = saved; }
            // two notices that this version is the latest, then the question whether to download the newer one
            string latest = "MessageBoxForm: " + Strings.MsgBoxStr.CurVerIsLatesMsg;
            Assert.Equal(new[] { latest, latest, "MessageBoxForm: " + Strings.MsgBoxStr.UpdatesAvailableMsg }, Seen);
        }
    }
}
