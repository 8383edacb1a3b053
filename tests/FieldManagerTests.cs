/*
 * Opens the field manager window on a project that is created and opened through the service. The
 * window is exercised by calling its private click and edit handlers through reflection, then its
 * tree and list and the fields the service stores are checked. Select simulates mouse presses
 * until the tree has focus and then selects a node. Rename goes through the rename handler and the
 * tree's private edit box. Answer runs a job that opens a modal form while a timer answers that
 * form once. Events the window raises are recorded in told in the order raised, and Open must run
 * before any helper that reads the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataStruct;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// The field manager window on an open project, opened as the main window opens it (Tools ▸ Field Manager),
    /// its jobs done through the handlers its controls are wired to.
    /// </summary>
    [Collection("Services")]
    public class FieldManagerTests : IDisposable
    {
        private readonly ReturnProjectResult project;
        /// <summary>
        /// Each event is formatted as one string so a test can compare the whole sequence at once.
        /// </summary>
        private readonly List<string> told = new List<string>();
        /// <summary>
        /// Null until Open runs.
        /// </summary>
        private FieldManager.FieldManager window;
        /// <summary>
        /// Names the opened project starts with: the new-folder and new-field texts with "1"
        /// appended.
        /// </summary>
        private static readonly string Folder1 = Strings.MsgBoxStr._CL_NewFolderTxt + "1";
        private static readonly string Field1 = Strings.MsgBoxStr._CL_NewFieldTxt + "1";

        public FieldManagerTests()
        {
            ServiceSetup.Start();
            project = ServiceSetup.NewProject("Fields", 0, 0, 0);
            // opening the project gives it its fields: one folder holding one field
            Assert.Equal(State.ExecuteFinished, ServiceSetup.Send(ActionID.PR_OpenProject, new ArrayList { project.ProjectID }).ActionState);
        }

        public void Dispose()
        {
            // Closes the window only if a test opened it and it hasn't already been disposed.
            if (window != null && !window.IsDisposed) window.Close();
        }

        private void Open()
        {
            window = new FieldManager.FieldManager();
            // Set before Show so the window loads this project's fields.
            window.ProjectID = project.ProjectID;
            window.FMChangeEvent += e => told.Add("changed " + e.ItemData.DataName + "=" + e.NewTxtValue);
            window.DeleteFieldEvent += e => told.Add("field deleted " + e.Item.DataName + " " + e.IsDeleteInOffice);
            window.DeleteFolderEvent += e => told.Add("folder deleted " + e.FolderNode.Text + " " + e.IsDeleteInOffice);
            window.Show();
            // Lets the window finish loading and fill its tree before the test reads it.
            Application.DoEvents();
        }

        private T Get<T>(string field) where T : class
        {
            // Reads a private instance field by name; `as T` yields null if the field's type
            // doesn't match.
            return typeof(FieldManager.FieldManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window) as T;
        }

        private void Handle(string handler, object sender = null, EventArgs e = null)
        {
            // Handlers take (sender, EventArgs), which default to the window and EventArgs.Empty.
            // Both Public and NonPublic are searched.
            typeof(FieldManager.FieldManager).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(window, new object[] { sender ?? window, e ?? EventArgs.Empty });
            // Processes the UI work the handler posted before the test checks the result.
            Application.DoEvents();
        }

        /// <summary>
        /// Each access reads the field again from the window.
        /// </summary>
        private TreeView Tree { get { return Get<TreeView>("FieldTreeView"); } }
        private ListView List { get { return Get<ListView>("FM_ListView"); } }

        /// <summary>Selects the node at the path of texts under the root, with the focus in the tree.</summary>
        private PRTreenode Select(params string[] path)
        {
            // With an empty path the root node itself is selected.
            TreeNode node = Tree.Nodes[0];
            // First throws if no child carries that text.
            foreach (string text in path) node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            // a click: the press on the node gives the tree the focus (a label edit open in the list ends and takes
            // it back once), then the node is selected
            for (int i = 0; i < 5 && !Tree.Focused; i++)
            {
                // OnMouseDown is protected, so it is invoked through reflection, one pixel inside
                // the node's bounds.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 1, node.Bounds.Y + 1, 0) });
                Application.DoEvents();
            }
            // Selection is set directly once the tree has focus.
            Tree.SelectedNode = node;
            Application.DoEvents();
            return (PRTreenode)node;
        }

        /// <summary>Renames the selected node in place: the Rename command opens the label editor, the text is typed, Enter ends it.</summary>
        private void Rename(PRTreenode node, string text)
        {
            // The handler opens the label editor on the selected node; the next assert checks that
            // it did.
            Handle("btnRename_Click");
            Assert.True(node.IsEditing);
            ((TextBox)typeof(TreeView).GetField("edit_text_box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Tree)).Text = text;
            // false means the edit is committed, not cancelled.
            node.EndEdit(false);
            Application.DoEvents();
        }

        /// <summary>The fields as the service holds them: folder name → field name → value.</summary>
        private static Dictionary<string, Dictionary<string, string>> Stored()
        {
            // Null summaries become "". ToDictionary throws if two folders, or two fields in one
            // folder, share a name.
            return ServiceSetup.LibraryRoot(ActionID.GET_SHAREDDATAS_ACTION).Nodes.Cast<TreeNode>().ToDictionary(f => f.Text,
                f => f.Nodes.Cast<TreeNode>().ToDictionary(n => n.Text, n => ((ItemDataInfo)n.Tag).Summary ?? ""));
        }

        /// <summary>Does the job, answering the modal dialog it opens (a message box or an editor).</summary>
        private static void Answer(Action<Form> answer, Action job)
        {
            // The timer stops at the first modal form it finds, so answer runs only once. If the
            // job opens none, ticking ends when the timer is disposed.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                // Stopped before answer because answer may itself block in another modal form.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            // The job blocks inside the modal form's loop while the timer's tick answers it.
            try { job(); }
            finally { timer.Dispose(); }
        }

        private static void Reply(Form box, DialogResult result)
        {
            // Setting DialogResult closes the modal form with that result.
            box.DialogResult = result;
        }

        private static void Edit(Form editor, string name, string value)
        {
            // A null name keeps the field's current name, as when editing an existing field.
            if (name != null) editor.Controls.Find("TxtName", true)[0].Text = name;
            editor.Controls.Find("TxtValue", true)[0].Text = value;
            ((Button)editor.Controls.Find("BtnOK", true)[0]).PerformClick();
        }

        [Fact]
        public void FoldersAndFieldsAreBrowsed()
        {
            Open();
            // Assert.Single returns the only folder under the root so its text can be checked.
            Assert.Equal(Folder1, Assert.Single(Tree.Nodes[0].Nodes.Cast<TreeNode>()).Text);
            // Selecting the root lists its folders.
            Select();
            Assert.Equal(new[] { Folder1 }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Select(Folder1);
            Assert.Equal(new[] { Field1 }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Select(Folder1, Field1);
            Assert.Single(List.Items);
            // With a field selected, the open command is enabled.
            Assert.True(Get<DevComponents.DotNetBar.ButtonItem>("btnOpen").Enabled);
        }

        [Fact]
        public void NewFolderIsAddedUnderTheRoot()
        {
            Open();
            Select();
            Handle("btnNewFolder_Click");
            // Numbered 2 because the project already has Folder1.
            string folder2 = Strings.MsgBoxStr._CL_NewFolderTxt + "2";
            Assert.Contains(folder2, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains(folder2, Stored().Keys);
        }

        [Fact]
        public void NewFieldIsSavedWithItsValue()
        {
            Open();
            PRTreenode folder = Select(Folder1);
            Answer(editor => Edit(editor, "Customer", "ACME Ltd"), () => Handle("btnNewItem_Click"));
            ItemDataInfo field = (ItemDataInfo)folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "Customer").Tag;
            // The value is written into the field's data file as well as the service.
            Assert.Contains("ACME Ltd", File.ReadAllText(field.DataPath));
            Assert.Equal("ACME Ltd", Stored()[Folder1]["Customer"]);
            Assert.Contains("Customer", List.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void EditedFieldIsSavedAndTheMainWindowIsTold()
        {
            Open();
            PRTreenode field = Select(Folder1, Field1);
            // Opening the selected field shows the editor; a null name edits only the value.
            Answer(editor => Edit(editor, null, "42"), () => Handle("btnOpen_Click"));
            Assert.Equal(new[] { "changed " + Field1 + "=42" }, told);
            Assert.Equal("42", Stored()[Folder1][Field1]);
            Assert.Contains("42", File.ReadAllText(((ItemDataInfo)field.Tag).DataPath));
            // the preview shows the new value
            Assert.Equal("42", Control.FromHandle(new IntPtr(Get<OfficeContainer.OfficeContainer>("FieldOfficeC").OfficeHnd)).Text);
        }

        [Fact]
        public void FieldIsRenamedWithItsFile()
        {
            Open();
            PRTreenode field = Select(Folder1, Field1);
            string oldPath = ((ItemDataInfo)field.Tag).DataPath;
            Rename(field, "Invoice");
            Assert.Equal("Invoice", field.Text);
            string newPath = ((ItemDataInfo)field.Tag).DataPath;
            Assert.True(File.Exists(newPath));
            // The old data file is gone, so the rename moved the file and didn't copy it.
            Assert.False(File.Exists(oldPath));
            Assert.Contains("Invoice", Stored()[Folder1].Keys);
        }

        [Fact]
        public void FolderIsRenamedInTheList()
        {
            Open();
            Select();
            // Item 0 is the only folder in the root's list.
            Handle("FM_ListView_AfterLabelEdit", List, new LabelEditEventArgs(0, "Clients"));
            Assert.Equal("Clients", Tree.Nodes[0].Nodes[0].Text);
            Assert.Equal("Clients", List.Items[0].Text);
            Assert.Equal(new[] { "Clients" }, Stored().Keys);
        }

        [Fact]
        public void RenamingAFieldToTheNameOfAnotherIsRefused()
        {
            Open();
            Select(Folder1);
            // Adds a field named Second so the rename below clashes with it.
            Answer(editor => Edit(editor, "Second", "2"), () => Handle("btnNewItem_Click"));
            PRTreenode field = Select(Folder1, Field1);
            string shown = null;
            // The refusal box opens while the rename commits, so Answer wraps Rename and records
            // the box's text.
            Answer(box => { shown = box.Text; Reply(box, DialogResult.OK); },
                () => Rename(field, "Second"));
            Assert.NotNull(shown);
            Assert.Equal(Field1, field.Text);
            // OrderBy puts Field1 first (false sorts before true), so the comparison doesn't
            // depend on the order the service returns.
            Assert.Equal(new[] { Field1, "Second" }, Stored()[Folder1].Keys.OrderBy(k => k != Field1));
            // the editor opens again for another name, and Ctrl+X/C/V stay the editor's until it ends
            Assert.True(field.IsEditing);
            // While the editor is open, the cut command has no shortcuts, so Ctrl+X reaches the
            // edit box.
            Assert.Empty(Get<DevComponents.DotNetBar.ButtonItem>("btItmCut").Shortcuts);
            field.EndEdit(false);
            Application.DoEvents();
            Assert.NotEmpty(Get<DevComponents.DotNetBar.ButtonItem>("btItmCut").Shortcuts);
        }

        [Fact]
        public void DeletedFieldAndFolderAreGoneAndTheMainWindowIsTold()
        {
            Open();
            Select(Folder1, Field1);
            // The field's delete box is answered with Yes, and the folder's below with OK.
            Answer(box => Reply(box, DialogResult.Yes), () => Handle("btnDelete_Click"));
            Assert.Empty(Stored()[Folder1]);
            Assert.Empty(List.Items);
            Select(Folder1);
            Answer(box => Reply(box, DialogResult.OK), () => Handle("btnDelete_Click"));
            Assert.Empty(Tree.Nodes[0].Nodes);
            Assert.Empty(Stored());
            // The field's delete is reported with IsDeleteInOffice True and the folder's with
            // False.
            Assert.Equal(new[] { "field deleted " + Field1 + " True", "folder deleted " + Folder1 + " False" }, told);
        }

        [Fact]
        public void CopiedFieldIsPastedIntoAnotherFolder()
        {
            Open();
            Select();
            Handle("btnNewFolder_Click");
            string folder2 = Strings.MsgBoxStr._CL_NewFolderTxt + "2";
            PRTreenode field = Select(Folder1, Field1);
            Handle("btnCopy_Click");
            PRTreenode target = Select(folder2);
            Handle("btnPaste_Click");
            ItemDataInfo copy = (ItemDataInfo)target.Nodes.Cast<TreeNode>().Single(n => n.Text == Field1).Tag;
            // A pasted copy gets its own ID and its own data file.
            Assert.NotEqual(((ItemDataInfo)field.Tag).DataID, copy.DataID);
            Assert.NotEqual(((ItemDataInfo)field.Tag).DataPath, copy.DataPath);
            Assert.True(File.Exists(copy.DataPath));
            Assert.Contains(Field1, Stored()[Folder1].Keys);
            Assert.Contains(Field1, Stored()[folder2].Keys);
        }

        [Fact]
        public void CutFieldIsMovedToAnotherFolder()
        {
            Open();
            Select();
            Handle("btnNewFolder_Click");
            string folder2 = Strings.MsgBoxStr._CL_NewFolderTxt + "2";
            PRTreenode field = Select(Folder1, Field1);
            string id = ((ItemDataInfo)field.Tag).DataID;
            Handle("btnCut_Click");
            PRTreenode target = Select(folder2);
            Handle("btnPaste_Click");
            ItemDataInfo moved = (ItemDataInfo)target.Nodes.Cast<TreeNode>().Single(n => n.Text == Field1).Tag;
            // A cut and paste keeps the field's ID.
            Assert.Equal(id, moved.DataID);
            Assert.True(File.Exists(moved.DataPath));
            Assert.Empty(Stored()[Folder1]);
            Assert.Contains(Field1, Stored()[folder2].Keys);
        }

        [Fact]
        public void ViewMenuSwitchesTheListView()
        {
            Open();
            Select(Folder1);
            DevComponents.DotNetBar.ButtonItem view = Get<DevComponents.DotNetBar.ButtonItem>("_ButtonView");
            foreach (string mode in new[] { "List", "SmallIcon", "Details" })
            {
                // The menu items are named like the View values, so each name checks both the item
                // and the list's mode.
                Handle("LVMenuItem_Click", view.SubItems[mode]);
                Assert.Equal(mode, List.View.ToString());
                // Exactly one item, the chosen one, is checked.
                Assert.Equal(new[] { mode }, view.SubItems.Cast<DevComponents.DotNetBar.ButtonItem>().Where(i => i.Checked).Select(i => i.Name));
            }
        }

        [Fact]
        public void ContentSearchFindsAFieldByItsValue()
        {
            Open();
            Select(Folder1);
            Answer(editor => Edit(editor, "Supplier", "Northwind Traders"), () => Handle("btnNewItem_Click"));
            List<string> found = new List<string>();
            Answer(search =>
            {
                search.Controls.Find("TxtKeyWord", true)[0].Text = "Northwind";
                Button find = (Button)search.Controls.Find("BtnFind", true)[0];
                find.PerformClick();
                DataGridView grid = (DataGridView)search.Controls.Find("DGVSearchResult", true)[0];
                // A timer of its own, because Answer stopped its timer before calling this answer.
                Timer poll = new Timer { Interval = 100 };
                int ticks = 0, finds = 1;
                poll.Tick += (s, e) =>
                {
                    // Waits while the grid is empty or Find is disabled, but for at most 100 ticks
                    // (about 10 s) in total, shared by both searches.
                    if ((grid.Rows.Count == 0 || !find.Enabled) && ++ticks < 100) return;
                    // Find again: the search starts over
                    if (finds++ == 1) { find.PerformClick(); return; }
                    poll.Dispose();
                    // The first cell of each row holds the field's name.
                    found.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value as string));
                    // Go to: the hit opens in the field editor, and its change reaches the main window
                    if (grid.Rows.Count > 0)
                    {
                        grid.CurrentCell = grid.Rows[0].Cells[0];
                        // A nested Answer handles the field editor that Go to opens.
                        Answer(editor => Edit(editor, null, "Contoso"), () => ((Button)search.Controls.Find("BtnGoto", true)[0]).PerformClick());
                    }
                    // Closing the search form ends the job and lets the outer Answer return.
                    search.Close();
                };
                poll.Start();
            }, () => Handle("btnConSearch_Click"));
            Assert.Equal(new[] { "Supplier" }, found);
            Assert.Equal(new[] { "changed Supplier=Contoso" }, told);
            Assert.Equal("Contoso", Stored()[Folder1]["Supplier"]);
        }
    }
}
