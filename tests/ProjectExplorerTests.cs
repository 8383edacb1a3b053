/*
 * Drives the project explorer window the way a user would, then checks what each job leaves in the
 * tree, the document list, the files on disk and the project records that ServiceSetup reads back.
 * Each test builds its projects through ServiceSetup and calls Open, then reaches the window's
 * private controls and menu items by reflection through Field, Item, Tree and List. Any step that
 * may show a modal dialog runs inside Answering. Its UI timer notes each message box text in
 * messages and hands any other dialog to a callback such as ChooseFile, Destination or Start. The
 * constructor points MESSAGING_FOLDER at a folder of its own, and Dispose closes the window and
 * restores the variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataControlUtility;
using DataStruct;
using DevComponents.DotNetBar;
using Project_Manager;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The project explorer window (prXplore): each job done through the menus, the context menus, the mouse
    /// and the label edits as the window wires them, its dialogs answered here. The main window is not running.</summary>
    [Collection("Services")]
    public class ProjectExplorerTests : IDisposable
    {
        /// <summary>
        /// Set by Open; it stays null in a test that never opens the window, which Dispose allows
        /// for.
        /// </summary>
        private ProjectExplorer window;
        /// <summary>
        /// Texts of the message boxes that Answering has answered, in order, over the whole test.
        /// Single and Last in the asserts therefore count every box shown since the test began.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the value from before
        /// the constructor replaces it, ready for Dispose to restore.
        /// </summary>
        private readonly string messaging = Environment.GetEnvironmentVariable("MESSAGING_FOLDER");

        public ProjectExplorerTests()
        {
            ServiceSetup.Start();
            // shared-memory blocks of this test only: no main window (PowerReuse) is found
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", ServiceSetup.NewFolder("messaging"));
        }

        public void Dispose()
        {
            // The window may already be disposed, as after the Exit test, so it is checked before
            // it is disposed.
            if (window != null && !window.IsDisposed) window.Dispose();
            // Puts the earlier value back; a null value removes the variable again.
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", messaging);
        }

        [Fact]
        public void BrowseShowsTheProjectsAndADocumentList()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Browse", 1, 1, 1);
            Open();
            Assert.Equal(Strings.ConstVariablesStr.ProjectTreeRootNode, Tree.Nodes[0].Text);
            TreeNode node = Node(project.ProjectID);
            Assert.Equal(project.ProjectName, node.Text);

            Select(node);
            string[] names = project.LSProjectDocumentRefInfo.Select(d => d.DocumentName).ToArray();
            // The names are compared as sequences, so the children of the node and the list items
            // must follow the order of the project's document records.
            Assert.Equal(names, node.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(names, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            // For a project node, Name holds the project's folder path, which the new-project test
            // also relies on.
            Assert.Equal(node.Name, Field<Label>("StatusLab").Text);
            // With a project selected, a new document can be made but a new project cannot.
            Assert.True(Item("PM_NewFile").Enabled && !Item("PM_NewProject").Enabled);
        }

        [Fact]
        public void MissingProjectsAndDocumentsAreCleanedUp()
        {
            ReturnProjectResult kept = ServiceSetup.NewProject("Kept", 2, 0, 0), gone = ServiceSetup.NewProject("Gone", 1, 0, 0);
            Open();
            // FileName is joined straight onto ProjectPath with no separator added.
            File.Delete(kept.ProjectPath + kept.LSProjectDocumentRefInfo[0].FileName);
            Directory.Delete(gone.ProjectPath, true);

            // Selecting the project finds its missing document. Only the text before the first '{'
            // is checked, because the window fills in the rest; for example, "X {0} Y" is checked
            // as starting with "X ".
            Answering(() => Select(Node(kept.ProjectID)));
            Assert.StartsWith(Strings.MsgBoxStr.HasRemoveFileStartMsg.Split('{')[0], messages.Single());
            Assert.Single(List.Items);
            Assert.Single(ServiceSetup.Documents(kept.ProjectID));

            Answering(() => Select(Node(gone.ProjectID)));
            // Last is used because the box from the first selection is still in messages.
            Assert.Equal(Strings.MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", gone.ProjectName), messages.Last());
            Assert.Null(Node(gone.ProjectID));
            Assert.DoesNotContain(gone.ProjectID, ServiceSetup.ProjectIDs());
        }

        [Fact]
        public void NewProjectAddsItToTheTree()
        {
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#1#1");
            string folder = ServiceSetup.NewFolder("created"), name = "Made" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Open();
            Select(Tree.Nodes[0]);
            // The callback fills in the new-project dialog; any message box on the way is answered
            // by the timer instead.
            Answering(() => Item("PM_NewProject").PerformClick(), top =>
            {
                Find<TextBox>(top, "TxtName").Text = name;
                Find<TextBox>(top, "TxtFolder").Text = folder;
                Find<Button>(top, "BT_OK").PerformClick();
            });
            // Single fails if the name is missing or appears twice; the random suffix makes the
            // name differ from run to run.
            TreeNode node = Tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            // The node's Name is the project folder, and the project file, named after the project
            // with a .use extension, lies in it.
            Assert.True(File.Exists(node.Name + "/" + name + ".use"));
            Assert.Equal(3, node.Nodes.Count);
            Assert.Contains(((ProjectInfo)node.Tag).ProjectID, ServiceSetup.ProjectIDs());
        }

        [Fact]
        public void NewFilesAddsBlankDocuments()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Grow", 1, 0, 0);
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "2#1#0");
            Open();
            Select(Node(project.ProjectID));
            // NF_Ok accepts the dialog as it opens. The project then holds four documents: the one
            // it had and the ones just made.
            Answering(() => Item("PM_NewFile").PerformClick(), top => Find<Button>(top, "NF_Ok").PerformClick());
            Assert.Equal(4, List.Items.Count);
            Assert.Equal(4, Node(project.ProjectID).Nodes.Count);
            // Every record the service holds for the project must have its file on disk.
            Assert.All(ServiceSetup.Documents(project.ProjectID), d => Assert.True(File.Exists(project.ProjectPath + d.FileName)));
        }

        [Fact]
        public void ImportCopiesDocumentsIntoTheProject()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Import", 0, 1, 0);
            // A file outside every project, copied from the installed template, which the test
            // then imports.
            string outside = ServiceSetup.NewFolder("outside") + "/Letter.docx";
            File.Copy(ServiceSetup.Install + "/Template/Document.docx", outside);
            Open();
            Select(Node(project.ProjectID));
            // Importing shows an open-file dialog, which is answered by typing the path into it.
            Answering(() => Item("PM_ImportFile").PerformClick(), top => ChooseFile(top, outside));
            Assert.Contains("Letter.docx", List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.True(File.Exists(project.ProjectPath + "/Documents/Letter.docx"));

            // the project's own document is refused, not copied onto itself
            string own = project.ProjectPath + "/Documents/" + project.LSProjectDocumentRefInfo[0].DocumentName;
            // The size taken here is compared afterwards, to show that the file was not written
            // over.
            long size = new FileInfo(own).Length;
            // Two kinds of dialog can appear here. An ActionForm asking what to do with an
            // existing file is answered with overwrite, so the refusal is checked with overwrite
            // chosen; any other dialog is treated as the open-file dialog.
            Answering(() => Item("PM_ImportFile").PerformClick(), top => { if (top is PRApplicationlib.ActionForm) ServiceSetup.Choose(top, "rbOverwrite"); else ChooseFile(top, own); });
            // The refusal must be the only message box shown in this test.
            Assert.Equal(Strings.MsgBoxStr.CanNotImportSelfFile, messages.Single());
            Assert.Equal(size, new FileInfo(own).Length);
        }

        [Fact]
        public void ImportProjectAddsAProjectFile()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Again", 1, 0, 0);
            // taken out of the project list only, its folder stays
            ServiceSetup.Send(ActionID._DeletProject, new System.Collections.ArrayList { project.ProjectID, false });
            Open();
            // The removed project is absent from the tree, although its folder and .use file are
            // still there.
            Assert.DoesNotContain(project.ProjectName, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Select(Tree.Nodes[0]);
            // The project file is chosen in the open-file dialog, and the imported project becomes
            // the selected node.
            Answering(() => Item("PM_ImportProject").PerformClick(), top => ChooseFile(top, project.ProjectPath + "/" + project.ProjectName + ".use"));
            Assert.Equal(project.ProjectName, Tree.SelectedNode.Text);
            // The project ID is read from the selected node's Tag; the project comes back with its
            // one document.
            Assert.Single(ServiceSetup.Documents(((ProjectInfo)Tree.SelectedNode.Tag).ProjectID));
        }

        [Fact]
        public void ExportProjectCopiesItToAFolder()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Out", 1, 1, 0);
            string destination = ServiceSetup.NewFolder("exported");
            Open();
            Select(Node(project.ProjectID));
            // Destination types the folder into the export dialog and presses OK.
            Answering(() => Item("PM_ExProject").PerformClick(), top => Destination(top, destination));
            Assert.Equal(Strings.MsgBoxStr.ProjectHaveExportedMsg, messages.Single());
            // The export creates a subfolder named after the project inside the destination, and
            // the project file is in it.
            Assert.True(File.Exists(destination + "/" + project.ProjectName + "/" + project.ProjectName + ".use"));
        }

        [Fact]
        public void ExportFileCopiesADocumentToAFolder()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Files", 1, 1, 0);
            string destination = ServiceSetup.NewFolder("files");
            Open();
            Select(Node(project.ProjectID));
            // Nodes[1] is the project's second document; only that one file must reach the folder.
            Select(Node(project.ProjectID).Nodes[1]);
            Answering(() => Item("PM_ExportFile").PerformClick(), top => Destination(top, destination));
            Assert.Equal(Strings.MsgBoxStr.FileHaveExportedMsg, messages.Single());
            // The destination folder must hold exactly that one file name.
            Assert.Equal(new[] { project.LSProjectDocumentRefInfo[1].DocumentName }, Directory.GetFiles(destination).Select(Path.GetFileName));
        }

        [Fact]
        public void DeleteProjectRemovesItsFolder()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("龥Doomed", 1, 0, 0); // sorts last in the tree: no project follows it into the selection
            Open();
            Select(Node(project.ProjectID));
            Answering(() => Item("MN_Delete").PerformClick());
            Assert.Equal(Strings.MsgBoxStr.AskForDeleteProMsg, messages.Single());
            Assert.Null(Node(project.ProjectID));
            Assert.Empty(List.Items);
            // Deleting a project removes its folder from the disk and its record from the service.
            Assert.False(Directory.Exists(project.ProjectPath));
            Assert.DoesNotContain(project.ProjectID, ServiceSetup.ProjectIDs());
        }

        [Fact]
        public void DeleteDocumentRemovesTheFile()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Shrink", 2, 1, 0), other = ServiceSetup.NewProject("Other", 0, 0, 1);
            string file = project.ProjectPath + project.LSProjectDocumentRefInfo[0].FileName;
            Open();
            Select(Node(project.ProjectID));
            Select(Node(project.ProjectID).Nodes[0]);
            // Delete acts on the selected document node and asks once before removing it.
            Answering(() => Item("MN_Delete").PerformClick());
            Assert.Equal(Strings.MsgBoxStr.AskForDeleteFileMsg, messages.Single());
            Assert.False(File.Exists(file));
            // Two of the three documents remain, both in the list and in the tree.
            Assert.Equal(2, List.Items.Count);
            Assert.Equal(2, Node(project.ProjectID).Nodes.Count);

            // from the list: a right-click on the selected document opens its menu (no rename), whose Delete acts on it
            Select(Node(project.ProjectID));
            ListViewItem sheet = List.Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith(".xlsx"));
            // The list's items live in an inner control held in a private field, so the mouse
            // messages go to that control rather than to the ListView.
            Control items = (Control)typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(List);
            // (the list reads the pointer's place, not the message's point)
            Cursor.Position = List.PointToScreen(new System.Drawing.Point(sheet.Bounds.X + 2, sheet.Bounds.Y + 2));
            // A left press and release select the item; wParam 1 means the left button is held,
            // and 0 means no button is.
            Mouse(items, 0x201, 1, sheet.Bounds.X + 2, sheet.Bounds.Y + 2); // WM_LBUTTONDOWN
            Mouse(items, 0x202, 0, sheet.Bounds.X + 2, sheet.Bounds.Y + 2);
            // A right press and release then open the document menu for the item just selected.
            Mouse(items, 0x204, 2, sheet.Bounds.X + 2, sheet.Bounds.Y + 2); // WM_RBUTTONDOWN
            Mouse(items, 0x205, 0, sheet.Bounds.X + 2, sheet.Bounds.Y + 2);
            // The menu entry is picked by its Tag rather than by its position; Equals compares the
            // boxed enum values.
            Answering(() => Field<ButtonItem>("LVMenuItem1").SubItems.Cast<ButtonItem>().Single(i => Equals(i.Tag, DocRightMenu.Remove)).PerformClick());
            Assert.False(File.Exists(project.ProjectPath + "/Documents/" + sheet.Text));
            Assert.Single(List.Items);
            Assert.Single(Node(project.ProjectID).Nodes);

            // while the list shows another project
            Select(Node(other.ProjectID));
            // The list now shows the other project, while the document being deleted belongs to
            // the first one.
            Select(Node(project.ProjectID).Nodes[0]);
            Answering(() => Item("MN_Delete").PerformClick());
            // The first project had one document left, so after this delete none remain in the
            // tree.
            Assert.Empty(Node(project.ProjectID).Nodes);
        }

        [Fact]
        public void RenameProjectMovesItsFolder()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Old", 1, 0, 0);
            string name = "New" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Open();
            TreeNode node = Node(project.ProjectID);
            Select(node);
            // Rename starts a label edit on the selected node, and FinishTreeEdit asserts that the
            // edit is open.
            Item("MN_Rename").PerformClick();
            FinishTreeEdit(node, name);
            Assert.Equal(name, node.Text);
            // The folder moves with the rename: the node's Name now points to the new folder, and
            // the old path is gone.
            Assert.True(File.Exists(node.Name + "/" + name + ".use"));
            Assert.False(Directory.Exists(project.ProjectPath));
        }

        [Fact]
        public void RenameDocumentInTheTreeAndInTheList()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Names", 1, 1, 0);
            Open();
            Select(Node(project.ProjectID));
            TreeNode document = Node(project.ProjectID).Nodes[0];
            Select(document);
            Item("MN_Rename").PerformClick();
            // Only the base name is typed; the extension is kept, which gives Plan.docx.
            FinishTreeEdit(document, "Plan");
            Assert.True(File.Exists(project.ProjectPath + "/Documents/Plan.docx"));
            Assert.Contains("Plan.docx", List.Items.Cast<ListViewItem>().Select(i => i.Text));

            Select(Node(project.ProjectID));
            ListViewItem sheet = List.Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith(".xlsx"));
            // The list gets the focus, and the item is both selected and focused, so that Rename
            // reaches the list item rather than the tree node.
            List.Focus();
            sheet.Selected = sheet.Focused = true;
            Item("MN_Rename").PerformClick();
            // The list's inner item control owns both the edit box and the EndEdit method; all of
            // them are private and are reached by reflection.
            object items = typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(List);
            ((TextBox)items.GetType().GetField("edit_text_box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(items)).Text = "Sums.xlsx";
            sheet.Selected = false; // the edit ends on a click on an empty part of the list, which has cleared the selection
            // EndEdit runs under Answering so that any message box is caught; the next assert
            // expects that none was shown.
            Answering(() => items.GetType().GetMethod("EndEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(items, new object[] { sheet }));
            Assert.Empty(messages);
            Assert.True(File.Exists(project.ProjectPath + "/Documents/Sums.xlsx"));
            // The service must keep both new names, in this order.
            Assert.Equal(new[] { "Plan.docx", "Sums.xlsx" }, ServiceSetup.Documents(project.ProjectID).Select(d => d.DocumentName));
        }

        [Fact]
        public void CutCopyAndPasteMoveDocumentsBetweenProjects()
        {
            ReturnProjectResult from = ServiceSetup.NewProject("From", 1, 1, 0), to = ServiceSetup.NewProject("To", 0, 0, 1);
            Open();
            Select(Node(from.ProjectID));
            Select(Node(from.ProjectID).Nodes[0]);
            // Copy leaves the document where it is; pasting into the second project adds it there,
            // giving two documents in all.
            Item("MN_Copy").PerformClick();
            Select(Node(to.ProjectID));
            Answering(() => Item("MN_Paste").PerformClick());
            Assert.Equal(2, ServiceSetup.Documents(to.ProjectID).Count);

            Select(Node(from.ProjectID));
            Select(Node(from.ProjectID).Nodes[1]);
            Item("MN_Rename").PerformClick();
            // Renaming to "Renamed" keeps the .xlsx extension, so the node is afterwards found by
            // the name Renamed.xlsx.
            FinishTreeEdit(Node(from.ProjectID).Nodes[1], "Renamed");
            Select(Node(from.ProjectID).Nodes.Cast<TreeNode>().Single(n => n.Name == "Renamed.xlsx"));
            Item("MN_Cut").PerformClick();
            Select(Node(to.ProjectID));
            Answering(() => Item("MN_Paste").PerformClick());
            // The cut document moves: the target project has three documents, the source keeps
            // one, and the document's old file is gone.
            Assert.Equal(3, ServiceSetup.Documents(to.ProjectID).Count);
            Assert.Equal(3, List.Items.Count);
            Assert.Single(ServiceSetup.Documents(from.ProjectID));
            Assert.False(File.Exists(from.ProjectPath + from.LSProjectDocumentRefInfo[1].FileName));
            Assert.Single(Node(from.ProjectID).Nodes);
        }

        [Fact]
        public void CopyAndPasteDuplicateAProject()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Twin", 1, 0, 0);
            Open();
            Select(Node(project.ProjectID));
            Item("MN_Copy").PerformClick();
            Select(Tree.Nodes[0]);
            Answering(() => Item("MN_Paste").PerformClick());
            // After the paste, the copy is the selected node, and its Tag holds the new project's
            // record.
            ProjectInfo copy = (ProjectInfo)Tree.SelectedNode.Tag;
            Assert.NotEqual(project.ProjectID, copy.ProjectID);
            Assert.True(File.Exists(copy.ProjectPath + "/" + copy.ProjectName + ".use"));
            Assert.Single(ServiceSetup.Documents(copy.ProjectID));

            Select(Tree.Nodes[0]);
            Answering(() => Item("MN_Paste").PerformClick());
            // A second paste of the same copied project gets a name different from the first
            // copy's.
            Assert.NotEqual(copy.ProjectName, Tree.SelectedNode.Text);
        }

        [Fact]
        public void DraggingADocumentOntoAnotherProjectMovesIt()
        {
            ReturnProjectResult from = ServiceSetup.NewProject("Drag", 1, 0, 0), to = ServiceSetup.NewProject("Drop", 0, 1, 0);
            Open();
            Select(Node(from.ProjectID));
            TreeNode document = Node(from.ProjectID).Nodes[0], target = Node(to.ProjectID);
            // A left press on the document node is where the drag starts.
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, document.Bounds.X + 2, document.Bounds.Y + 2, 0));
            // DragEventArgs takes screen coordinates, so the point on the target node is converted
            // from the tree's coordinates.
            System.Drawing.Point drop = Tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            // The data object passed is empty; the test expects the document pressed above to be
            // the one that moves onto the target project.
            Answering(() => Raise("OnDragDrop", new DragEventArgs(new DataObject(), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move)));
            Assert.Empty(ServiceSetup.Documents(from.ProjectID));
            Assert.Equal(2, ServiceSetup.Documents(to.ProjectID).Count);
            Assert.Empty(Node(from.ProjectID).Nodes);
        }

        [Fact]
        public void OpenHandsTheProjectToTheMainWindow()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Opened", 1, 0, 0);
            Open();
            List<string> received = new List<string>();
            // The window from MainWindowRuns must be running while Open is clicked. Disposing it
            // ends that window before the received texts are compared.
            using (MainWindowRuns(received))
            {
                Select(Node(project.ProjectID));
                Item("MN_Open").PerformClick();
                Select(Node(project.ProjectID).Nodes[0]);
                Item("MN_Open").PerformClick();
            }
            // Opening a project sends its ID; opening a document adds the document's name after a
            // further '#'.
            Assert.Equal(new[] { "OpenProject#" + project.ProjectID, "OpenProject#" + project.ProjectID + "#" + project.LSProjectDocumentRefInfo[0].DocumentName },
                received);
        }

        /// <summary>Stands in for the running main window of the other program (PowerReuse): its handle is published in
        /// shared memory and its process answers the window messages sent to it; the texts of WM_COPYDATA are kept.
        /// Disposing it ends that program (its port and its handle are taken away).</summary>
        private static IDisposable MainWindowRuns(List<string> received)
        {
            return WindowRuns(ShareMenmoryType.OpenDataMappFile, received);
        }

        /// <summary>A window of another program, published in the shared memory block of that program.</summary>
        internal static IDisposable WindowRuns(ShareMenmoryType block, List<string> received)
        {
            // The window handle published for the other program; messages addressed to any other
            // handle are answered with false.
            const int handle = 424242;
            // Port 0 lets the system pick a free loopback port, which is then read back from
            // LocalEndpoint.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string folder = WindowsShim.Messaging.Folder;
            // The chosen port is written as text to a .port file in the messaging folder.
            File.WriteAllText(folder + "/999999.port", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString());
            // The handle's digits go into the block as the bytes from Str2Arr. The length counts
            // two bytes per character, so "424242", with 6 characters, gives 12.
            WindowsShim.Messaging.WriteBlock(block.ToString(), ProjectExplorer.Str2Arr(handle.ToString()), handle.ToString().Length * 2);
            // A background thread serves one connection at a time; being a background thread, it
            // does not keep the test process alive.
            new System.Threading.Thread(() =>
            {
                while (true)
                    using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient())
                    {
                        BinaryReader reader = new BinaryReader(client.GetStream());
                        // Each request is read as the target handle, the message number and a
                        // string, in that order, and is answered with a bool and an int.
                        int window = reader.ReadInt32(), message = reader.ReadInt32();
                        string text = reader.ReadString();
                        // Only WM_COPYDATA texts sent to the published handle are kept; the list
                        // is locked because the test thread reads it.
                        if (window == handle && message == WinAPI.WM_COPYDATA) lock (received) received.Add(text);
                        BinaryWriter writer = new BinaryWriter(client.GetStream());
                        // The reply says whether the message reached this window, followed by a
                        // zero.
                        writer.Write(window == handle);
                        writer.Write(0);
                    }
            }) { IsBackground = true }.Start();
            // Disposing deletes the port file and empties the block, so no main window is found
            // afterwards.
            return new Ended(() =>
            {
                File.Delete(folder + "/999999.port");
                WindowsShim.Messaging.WriteBlock(block.ToString(), new byte[0], 0);
            });
        }

        /// <summary>
        /// Runs the given action when disposed; WindowRuns returns one of these.
        /// </summary>
        private class Ended : IDisposable
        {
            private readonly Action end;
            public Ended(Action end) { this.end = end; }
            public void Dispose() { end(); }
        }

        [Fact]
        public void BackupAndRestoreBringADeletedProjectBack()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Kept", 1, 0, 0);
            string backups = ServiceSetup.NewFolder("backups"), restored = ServiceSetup.NewFolder("restored");
            Open();
            // A backup needs only a location; Start leaves the destination box alone when it is
            // given null.
            Answering(() => Item("MN_Tools_Backup").PerformClick(), top => Start(top, backups, null));
            // Single checks that this one backup run made exactly one folder inside the location.
            string backup = Directory.GetDirectories(backups).Single();
            Assert.True(Directory.Exists(backup + "/Projects/" + project.ProjectName));

            Select(Node(project.ProjectID));
            Answering(() => Item("MN_Delete").PerformClick());
            Assert.Null(Node(project.ProjectID));
            // Restore reads the backup folder and writes the projects into the restored folder,
            // answering overwrite if asked.
            Answering(() => Item("MN_Tools_Restore").PerformClick(), top => Start(top, backup, restored));
            Assert.NotNull(Node(project.ProjectID));
            Assert.True(File.Exists(restored + "/" + project.ProjectName + "/" + project.ProjectName + ".use"));
            // The last message box must be the finished message, not a failure.
            Assert.Equal(Strings.MsgBoxStr.FinishMsg, messages.Last());

            // A file that can't be copied (held open by another program) ends the run with a failure, not "finished".
            string document = Directory.GetFiles(backup + "/Projects", "*", SearchOption.AllDirectories).First(f => !f.EndsWith(".use"));
            // FileShare.None keeps the backup's document locked for the whole restore, so copying
            // it fails.
            using (File.Open(document, FileMode.Open, FileAccess.Read, FileShare.None))
                Answering(() => Item("MN_Tools_Restore").PerformClick(), top => Start(top, backup, restored));
            Assert.Equal(Strings.MsgBoxStr.OperationFailMsg, messages.Last());
            // Locking the project list file in the same way makes the backup fail.
            using (File.Open(PowerReuseUtilities.ProjectListXmlPath, FileMode.Open, FileAccess.Read, FileShare.None))
                Answering(() => Item("MN_Tools_Backup").PerformClick(), top => Start(top, backups, null));
            Assert.Equal(Strings.MsgBoxStr.OperationFailMsg, messages.Last());
        }

        [Fact]
        public void AboutShowsTheUnregisteredUser()
        {
            Open();
            string user = null;
            // The About box is read and closed inside the timer callback, and the label text is
            // saved for the assert.
            Answering(() => Item("MN_Help_About").PerformClick(), top => { user = Find<Control>(top, "lbUsername").Text; top.Close(); });
            Assert.Contains(Strings.UIStr.NonActUserTxt, user);
            // it shows the running program's file version (here the test host's): the explorer's is 1.0
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(Project_Manager.ProjectExplorer).Assembly.Location);
            Assert.Equal("1.0", version.FileMajorPart + "." + version.FileMinorPart);
        }

        [Fact]
        public void HelpShowsTheExplorerTopic()
        {
            Open();
            // Help returns without Answering, so the viewer is taken as the last open form rather
            // than handled by a dialog callback.
            Item("MN_Help_Help").PerformClick();
            Form viewer = Application.OpenForms.Cast<Form>().Last();
            Assert.Contains("Project_Explorer.htm", viewer.Controls[0].Text);
            viewer.Close();
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            Open();
            Item("MN_Exit").PerformClick();
            // The close is handled by the message loop, so pending messages are processed before
            // the window is checked.
            Application.DoEvents();
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void TheListShowsLargeIconsSmallIconsListOrDetails()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Views", 1, 0, 0);
            Open();
            Select(Node(project.ProjectID));
            List.Focus();
            // A point near the bottom middle of the list, which shows a single document, is used
            // as empty space for the right-click.
            System.Drawing.Point blank = new System.Drawing.Point(List.Width / 2, List.Height - 10);
            foreach (string view in new[] { "LargeIcon", "SmallIcon", "List", "Details" })
            {
                RaiseOn(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, blank.X, blank.Y, 0));
                RaiseOn(List, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, blank.X, blank.Y, 0));
                ButtonItem views = Field<ButtonItem>("_ButtonView");
                // The menu entry's key is the value of the Strings.UIStr field named from the
                // view; for example, "LargeIcon" reads BtnLargeIconName.
                views.SubItems[(string)typeof(Strings.UIStr).GetField("Btn" + view + "Name").GetValue(null)].PerformClick();
                // The same text parses to the View enum; for example, "Details" gives
                // View.Details.
                Assert.Equal((View)Enum.Parse(typeof(View), view), List.View);
                // Exactly one view entry must be checked after each choice.
                Assert.Single(views.SubItems.Cast<ButtonItem>(), i => i.Checked);
            }
        }

        [Fact]
        public void TheSplitterHidesAndShowsTheTree()
        {
            Open();
            Control splitter = Field<Control>("expandableSplitter1"), panel = Field<Control>("panelExLeft");
            // The width before any toggle, compared after each time the panel is shown again.
            int width = panel.Width;
            for (int i = 0; i < 2; i++)
            {
                // Each click on the splitter hides the tree panel, and the next click shows it;
                // the two rounds check that the width survives.
                Click(splitter);
                Assert.False(panel.Visible);
                Click(splitter);
                Assert.True(panel.Visible);
                Assert.Equal(width, panel.Width);
            }
            // a drag resizes the tree and leaves it shown
            Mouse(splitter, 0x201, 1, 2, 20); // WM_LBUTTONDOWN
            Mouse(splitter, 0x200, 1, 102, 20); // WM_MOUSEMOVE
            Mouse(splitter, 0x202, 0, 102, 20);
            Assert.True(panel.Visible);
            Assert.Equal(width + 100, panel.Width);
        }

        #region the window
        /// <summary>
        /// Every read goes through reflection again, so it returns whatever control the window
        /// holds at that moment.
        /// </summary>
        private TreeView Tree { get { return Field<TreeView>("treeView1"); } }
        private ListView List { get { return Field<ListView>("listViewEx1"); } }

        private void Open()
        {
            // Creates and shows a fresh window; DoEvents processes its pending messages before the
            // test reads it.
            window = new ProjectExplorer();
            window.Show();
            Application.DoEvents();
        }

        private T Field<T>(string name)
        {
            // A wrong field name gives a null FieldInfo, and GetValue on it throws, which fails
            // the test.
            return (T)typeof(ProjectExplorer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        private ButtonItem Item(string name)
        {
            return Field<ButtonItem>(name);
        }

        private TreeNode Node(string projectID)
        {
            // Looks only at the root's children and returns null when no project node carries that
            // ID, which the delete tests assert.
            return Tree.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => ((ProjectInfo)n.Tag).ProjectID == projectID);
        }

        /// <summary>Clicks a node as the user does: the tree gets the focus and the node is selected.</summary>
        private void Select(TreeNode node)
        {
            // Focus comes first, so that the selection is made in a focused tree, as a click would
            // leave it.
            Tree.Focus();
            Tree.SelectedNode = node;
            // Processes the messages the selection queued before the test goes on.
            Application.DoEvents();
        }

        private void Raise(string method, EventArgs e)
        {
            RaiseOn(Tree, method, e);
        }

        private static void RaiseOn(Control control, string method, EventArgs e)
        {
            // Control's protected On... method is called by name, which raises the event as if the
            // control had received it.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>A left click that does not move.</summary>
        private static void Click(Control control)
        {
            Mouse(control, 0x201, 1, 2, 20); // WM_LBUTTONDOWN
            Mouse(control, 0x202, 0, 2, 20); // WM_LBUTTONUP
        }

        /// <summary>A mouse message with the buttons held and the point, as the window system hands it to the control's window procedure.</summary>
        private static void Mouse(Control control, int message, int buttons, int x, int y)
        {
            // lParam packs y into the high 16 bits and x into the low ones: x 2 and y 20 give 20
            // << 16 | 2 = 1310722. wParam carries the buttons held.
            object[] m = { Message.Create(control.Handle, message, (IntPtr)buttons, (IntPtr)((y << 16) | x)) };
            // WndProc is protected, so it is invoked by reflection, the same way the control would
            // receive a message from the system.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, m);
            Application.DoEvents();
        }

        /// <summary>Types the new label into the tree's edit box and presses Enter.</summary>
        private void FinishTreeEdit(TreeNode node, string label)
        {
            // Fails early if Rename did not open a label edit on this node.
            Assert.True(node.IsEditing);
            ((TextBox)typeof(TreeView).GetField("edit_text_box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Tree)).Text = label;
            // EndEdit(false) keeps the typed label instead of cancelling it.
            node.EndEdit(false);
            Application.DoEvents();
        }
        #endregion

        #region the dialogs
        /// <summary>Runs act; each message box shown meanwhile is noted and answered Yes (or OK), any other dialog goes to answer.</summary>
        private void Answering(Action act, Action<Form> answer = null)
        {
            // A Windows Forms timer ticks on the UI thread. While act shows a modal dialog, the
            // dialog's message loop keeps the ticks coming every 100 milliseconds.
            Timer timer = new Timer { Interval = 100 };
            // Each tick handles whichever dialog is on top at that moment, so a callback that
            // leaves its dialog open is called again on the next tick.
            timer.Tick += (s, e) =>
            {
                // Of the open forms that are modal and visible, the last one is on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null) return;
                // Only a message box has this private text field; any other dialog lacks it and
                // goes to answer.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(top));
                    // Setting DialogResult closes a modal form. Yes is chosen when some button
                    // reads Yes once the '&' mnemonic is removed; otherwise OK is chosen.
                    top.DialogResult = top.Controls.Cast<Control>().Any(c => c.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
                }
                else if (answer != null)
                    answer(top);
            };
            timer.Start();
            try
            {
                act();
                Application.DoEvents();
            }
            finally
            {
                // Disposing in finally stops the timer even when act throws, so it answers no
                // dialog from a later step.
                timer.Dispose();
            }
        }

        private static T Find<T>(Control dialog, string name) where T : Control
        {
            // Searches all nested controls; [0] throws when no control has that name.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>Types the file's path into the open-file dialog and presses Open.</summary>
        private static void ChooseFile(Form top, string path)
        {
            // The form shown holds its FileDialog in a private owner field, and the name box and
            // the Open button are private fields of FileDialog.
            object dialog = top.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top);
            FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
            ((ComboBox)name.GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        }

        private static void Destination(Form top, string folder)
        {
            // The export dialog's path box takes the folder, and OK then starts the export.
            Find<TextBox>(top, "PRM_PathText").Text = folder;
            Find<Button>(top, "PME_OK").PerformClick();
        }

        /// <summary>Backup or restore: the folders, then OK; a restore overwrites what it finds.</summary>
        private static void Start(Form top, string location, string destination)
        {
            // An ActionForm asks what to do with files that already exist; overwrite is chosen and
            // the callback returns.
            if (top is ActionForm)
            {
                ServiceSetup.Choose(top, "rbOverwrite");
                return;
            }
            // While the destination panel is hidden, nothing is pressed. The timer calls this
            // again while the dialog stays on top, so the fields are filled on a later tick.
            if (!Find<Control>(top, "PLDesPanel").Visible) return;
            Find<TextBox>(top, "TxtLocation").Text = location;
            // A backup passes no destination, so that box keeps whatever it shows.
            if (destination != null) Find<TextBox>(top, "TxtDestination").Text = destination;
            Find<Button>(top, "BT_OK").PerformClick();
        }
        #endregion
    }
}
