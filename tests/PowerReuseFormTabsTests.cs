using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using PowerReuseForOffice2007;
using PRApplicationlib;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// The main window's Library and Data tabs, on a content library written by hand (folders Letters {Greeting} and
    /// Notes) and a project whose Word document is written by hand. Each job goes through the handlers the window
    /// wires to its menus, toolbar, tree and grid; dialogs are answered from a timer.
    /// </summary>
    [Collection("Services")]
    public class PowerReuseFormTabsTests : IDisposable
    {
        private readonly string SavedLibrary;
        private readonly PowerReuseForm Window;
        private readonly ReturnProjectResult Project;
        private readonly List<string> Seen = new List<string>();

        public PowerReuseFormTabsTests()
        {
            Environment.SetEnvironmentVariable("MESSAGING_FOLDER", ServiceSetup.Root + "/messaging");
            ServiceSetup.Start();
            // The library is written by hand where the services keep it (and put back afterwards).
            SavedLibrary = File.ReadAllText(PowerReuseUtilities.ContentLiberyXmlPath);
            string Data = PowerReuseUtilities.ContentLibraryFolderPath;
            Directory.CreateDirectory(Path.Combine(Data, "Greeting"));
            File.WriteAllText(Path.Combine(Data, "Greeting", "Greeting.xml"), "<document><text>Hello from the library.</text></document>");
            File.WriteAllText(PowerReuseUtilities.ContentLiberyXmlPath, @"<?xml version=""1.0"" encoding=""utf-8""?>
<package packagename=""ContentLibrary"" packageguid=""{A7B34F9A-0085-4A33-B887-5D751A0BA826}"">
  <metadata><meta name=""creatorname"" content=""Tests"" /><meta name=""creatorversion"" content=""1"" /><meta name=""xmldocversion"" content=""1"" /><meta name=""creattime"" content=""2024-01-01 00:00:00"" /><meta name=""summary"" content="""" /></metadata>
  <categories>
    <item id=""1"" name=""Letters"" createtime=""2024-01-01 00:00:00"" lastmodifytime=""2024-01-01 00:00:00""><![CDATA[]]></item>
    <item id=""2"" name=""Notes"" createtime=""2024-01-02 00:00:00"" lastmodifytime=""2024-01-02 00:00:00""><![CDATA[]]></item>
  </categories>
  <manifest>
    <item id=""1"" name=""Greeting"" type=""Text"" author=""Tests"" createtime=""2024-01-01 00:00:00"" lastmodifytime=""2024-01-01 00:00:00"" officeintver="""" officeextver="""" href=""\Greeting\Greeting.xml"">Hello from the library.</item>
  </manifest>
  <spine>
    <catref idref=""1""><![CDATA[]]><itemref idref=""1""><![CDATA[Hello from the library.]]></itemref></catref>
    <catref idref=""2""><![CDATA[]]></catref>
  </spine>
</package>");
            ActionStruct Acs = new ActionStruct();
            Assert.True(PRService.OfficeServiceTmp.InitContentLibrabry(ref Acs));

            Project = ServiceSetup.NewProject("Tabs", 1, 1, 1);
            File.WriteAllText(Document(0), "<document><text>Dear customer, thank you.</text></document>");
            // Started with the project file, as Project Explorer starts it.
            Window = new PowerReuseForm(null, Directory.GetFiles(Project.ProjectPath, "*.use")[0]);
            Drive(() => { Window.Show(); Application.DoEvents(); }, f => f is fmAskRegister ? DialogResult.Yes : DialogResult.Cancel);
        }

        public void Dispose()
        {
            Window.Dispose();
            File.WriteAllText(PowerReuseUtilities.ContentLiberyXmlPath, SavedLibrary);
            ActionStruct Acs = new ActionStruct();
            PRService.OfficeServiceTmp.InitContentLibrabry(ref Acs);
        }

        #region the window
        private string Document(int i)
        {
            return Project.ProjectPath + Project.LSProjectDocumentRefInfo[i].FileName.Replace('\\', '/');
        }

        private T Field<T>(string name)
        {
            return (T)typeof(PowerReuseForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Window);
        }

        private object Call(string method, params object[] args)
        {
            return typeof(PowerReuseForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Window, args);
        }

        private void Click(string item)
        {
            Field<ButtonItem>(item).PerformClick();
        }

        private TreeView Tree { get { return Field<TreeView>("LibrarytreeView"); } }

        private TreeNode Node(string text)
        {
            return Find(Tree.Nodes, text);
        }

        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text) return node;
                TreeNode found = Find(node.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        private void Library(string select)
        {
            Field<DevComponents.DotNetBar.TabControl>("PRTab").SelectedTab = Field<TabItem>("LibraryTab");
            Tree.SelectedNode = select == null ? Tree.Nodes[0] : Node(select);
            Window.Activate();
            Tree.Focus();
        }

        /// <summary>Runs the action; each modal dialog that opens meanwhile is answered by answer (its type and text are kept in Seen).</summary>
        private void Drive(Action action, Func<Form, DialogResult> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null) return;
                Seen.Add(top.GetType().Name + ": " + string.Join(" ", top.Controls.Cast<Control>().Select(c => c.Text)));
                DialogResult result = answer(top);
                if (result != DialogResult.None) top.DialogResult = result;
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }

        private static void Type(Form dialog, string control, string text)
        {
            dialog.Controls.Find(control, true)[0].Text = text;
        }

        private static DialogResult Press(Form dialog, string button)
        {
            ((IButtonControl)dialog.Controls.Find(button, true)[0]).PerformClick();
            return DialogResult.None;
        }

        /// <summary>Starts editing a value cell with the window's Edit command; the Edit menu then shows what it offers.</summary>
        private TextBox Begin(DataGridViewCell cell)
        {
            Press(cell, MouseButtons.Left);
            Click("PR_DataEdit");
            Window.Activate();
            cell.DataGridView.EditingControl.Focus();
            Call("BIEdit_PopupOpen", Field<ButtonItem>("BIEdit"), new PopupOpenEventArgs());
            return (TextBox)cell.DataGridView.EditingControl;
        }

        /// <summary>Types a new text into a grid cell as the user does (the window's Edit command, then Enter).</summary>
        private void Edit(DataGridViewCell cell, string text)
        {
            Press(cell, MouseButtons.Left);
            Click("PR_DataEdit");
            cell.DataGridView.EditingControl.Text = text;
            Drive(() => cell.DataGridView.EndEdit(), f => DialogResult.OK);
        }

        /// <summary>Types into a grid cell as the user does (a key starts the edit, then Enter).</summary>
        private void Type(DataGridViewCell cell, string text)
        {
            cell.DataGridView.CurrentCell = cell;
            cell.DataGridView.BeginEdit(true);
            cell.DataGridView.EditingControl.Text = text;
            Drive(() => cell.DataGridView.EndEdit(), f => DialogResult.OK);
        }

        private DataGridViewX Grid { get { return (DataGridViewX)Pane.SelectedPanel.Controls[0]; } }

        private static ItemDataInfo Field(DataGridViewRow row)
        {
            return (ItemDataInfo)((TreeNode)row.Tag).Tag;
        }

        /// <summary>A right press on a grid cell opens the name or value menu (closed again; the item is clicked by the test).</summary>
        private ButtonItem Menu(DataGridViewCell cell, ButtonItem item)
        {
            Press(cell, MouseButtons.Right);
            ButtonItem menu = Field<ButtonItem>(cell.ColumnIndex == 0 ? "DGViewNamePopItem" : "DGViewValuePopItem");
            menu.DropDown.Close();
            return Item(menu, item);
        }

        /// <summary>A press on a grid cell: the grid makes it current, then the window's handler runs.</summary>
        private void Press(DataGridViewCell cell, MouseButtons button)
        {
            cell.DataGridView.CurrentCell = cell;
            Call("DD_DataGridViewX_CellMouseDown", cell.DataGridView, new DataGridViewCellMouseEventArgs(cell.ColumnIndex, cell.RowIndex, 0, 0, new MouseEventArgs(button, 1, 0, 0, 0)));
        }

        private NavigationPane Pane { get { return Field<NavigationPane>("PRNavigationPane"); } }

        /// <summary>The project's fields as its index file holds them.</summary>
        private PRXMLClass.ContentLibraryClass Fields
        {
            get { return new PRXMLClass.ContentLibraryClass(Project.ProjectPath + "/DynamicDatas/DynamicDataIndex.xml"); }
        }

        private void Data()
        {
            Field<DevComponents.DotNetBar.TabControl>("PRTab").SelectedTab = Field<TabItem>("DataTab");
        }

        /// <summary>A right press on a folder's button opens its menu (closed again here; its items are clicked by the test).</summary>
        private PopupItem RightClick(ButtonItem folder)
        {
            Call("TempItem_MouseDown", folder, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            ButtonItem menu = Field<ButtonItem>("NavPanePopupItem");
            menu.DropDown.Close();
            return menu;
        }

        private static ButtonItem Item(PopupItem menu, ButtonItem item)
        {
            return (ButtonItem)menu.SubItems[item.Name];
        }

        /// <summary>Selects the document's tab; its window is the stand-in's text box (a grid for a workbook).</summary>
        private TextBox ShowDocument(int i)
        {
            DevComponents.DotNetBar.TabControl tabs = Field<DevComponents.DotNetBar.TabControl>("OfficeTab");
            tabs.SelectedTab = tabs.Tabs[i];
            Application.DoEvents();
            return Control.FromHandle(new IntPtr(Field<OfficeContainer.OfficeContainer>("OfficeC").OfficeHnd)) as TextBox;
        }

        private static OfficeContainer.OfficeContainer Editor(Form f)
        {
            return (OfficeContainer.OfficeContainer)f.Controls.Find("EditorOfficeC", true)[0];
        }
        #endregion

        [Fact]
        public void LibraryFolderIsCreatedRenamedAndDeleted()
        {
            Library(null);
            // the root's label cannot be edited, and the refused edit leaves Ctrl+X/C/V on
            Tree.Nodes[0].BeginEdit();
            Assert.NotEmpty(Field<ButtonItem>("PR_Copy").Shortcuts);
            Click("btnItmNewFolder");
            TreeNode folder = Tree.SelectedNode;
            Assert.Equal(Tree.Nodes[0], folder.Parent);
            Call("LibrarytreeView_AfterLabelEdit", Tree, new NodeLabelEditEventArgs(folder, "Contracts"));
            Assert.Equal("Contracts", folder.Text);
            Assert.Contains("Contracts", ServiceSetup.Library.GetCategoryList().Select(c => c.CategoryName));

            Library("Contracts");
            Drive(() => Click("PR_Delete"), f => DialogResult.Yes);
            Assert.Null(Node("Contracts"));
            Assert.DoesNotContain("Contracts", ServiceSetup.Library.GetCategoryList().Select(c => c.CategoryName));
        }

        [Fact]
        public void LibraryItemIsWrittenOpenedAndRenamed()
        {
            Library("Notes");
            Drive(() => Click("PR_NewItem"), f =>
            {
                Type(f, "TxtName", "Thanks");
                Control.FromHandle(new IntPtr(Editor(f).OfficeHnd)).Text = "Thank you for your order.";
                return Press(f, "BtnOK");
            });
            TreeNode item = Node("Thanks");
            Assert.Equal("Notes", item.Parent.Text);
            Assert.Contains("Thank you for your order.", File.ReadAllText(((ItemDataInfo)item.Tag).DataPath));

            string shown = null;
            Library("Thanks");
            Drive(() => Click("PR_OpenItem"), f =>
            {
                shown = Control.FromHandle(new IntPtr(Editor(f).OfficeHnd)).Text;
                Type(f, "TxtSummary", "For orders");
                return Press(f, "BtnOK");
            });
            Assert.Equal("Thank you for your order.", shown);
            Assert.Equal("For orders", ServiceSetup.Library.GetItemDataList().Single(i => i.DataName == "Thanks").Summary);

            Click("PR_Rename");
            Call("LibrarytreeView_AfterLabelEdit", Tree, new NodeLabelEditEventArgs(item, "Thank you"));
            Assert.Equal("Thank you", item.Text);
            Assert.Contains("Thank you for your order.", File.ReadAllText(((ItemDataInfo)item.Tag).DataPath));
            Assert.Contains("Thank you", ServiceSetup.Library.GetItemDataList().Select(i => i.DataName));
        }

        [Fact]
        public void LibraryItemsAndFoldersAreCopiedCutAndPasted()
        {
            Library("Greeting");
            Click("PR_Copy");
            Library("Notes");
            Click("PR_Paste");
            TreeNode copy = Node("Notes").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Greeting", copy.Text);
            Assert.NotEqual(((ItemDataInfo)Node("Greeting").Tag).DataID, ((ItemDataInfo)copy.Tag).DataID);
            Assert.Contains("Hello from the library.", File.ReadAllText(((ItemDataInfo)copy.Tag).DataPath));

            // a shortcut is the same item under another folder
            Library("Greeting");
            Click("PR_Copy");
            Library(null);
            Call("PR_PasteShortcut_Click", Field<ButtonItem>("PR_PasteShortcut"), EventArgs.Empty);
            TreeNode shortcut = Tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Greeting");
            Assert.Equal(((ItemDataInfo)Node("Letters").Nodes[0].Tag).DataID, ((ItemDataInfo)shortcut.Tag).DataID);

            Library("Notes");
            Click("PR_Cut");
            Library("Letters");
            Click("PR_Paste");
            Assert.Equal("Letters", Node("Notes").Parent.Text);
            Assert.Single(Tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "Notes" || n.Text == "Letters");
            Assert.Equal(2, ServiceSetup.Library.GetCategoryList().Count);
        }

        [Fact]
        public void LibraryItemIsInsertedIntoTheDocumentAndTheSelectionBecomesAnItem()
        {
            TextBox word = ShowDocument(0);
            word.Select(0, 0);
            Library("Greeting");
            Click("PR_InsetToDoc");
            Assert.StartsWith("Hello from the library.", word.Text);

            // the selection dragged from the document and dropped on a folder
            word.Select(word.Text.IndexOf("Dear customer"), "Dear customer".Length);
            Library(null);
            System.Drawing.Point drop = Tree.PointToScreen(System.Drawing.Point.Add(Node("Notes").Bounds.Location, new System.Drawing.Size(2, 2)));
            DragEventArgs args = new DragEventArgs(new DataObject("Dear customer"), 0, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Drive(() => Call("LibrarytreeView_DragDrop", Tree, args), f => { Type(f, "txtDataName", "Salutation"); return Press(f, "cmdOK"); });
            TreeNode item = Node("Salutation");
            Assert.Equal("Notes", item.Parent.Text);
            Assert.Contains("Dear customer", File.ReadAllText(((ItemDataInfo)item.Tag).DataPath));
            Assert.Contains("Salutation", ServiceSetup.Library.GetItemDataList().Select(i => i.DataName));
        }

        [Fact]
        public void DataFolderIsCreatedRenamedAndDeleted()
        {
            Data();
            Click("btnItmNewFolder");
            ButtonItem folder = Pane.Items.Cast<ButtonItem>().Last();
            Assert.Equal(2, Fields.GetCategoryList().Count);
            PopupItem menu = RightClick(folder);
            Drive(() => Item(menu, Strings.PRMenuItems.Rename).PerformClick(), f => { Type(f, "txtName", "Customer"); return Press(f, "btnOK"); });
            Assert.Equal("Customer", folder.Text);
            Assert.Contains("Customer", Fields.GetCategoryList().Select(c => c.CategoryName));

            menu = RightClick(folder);
            Drive(() => Item(menu, Strings.PRMenuItems.Delete).PerformClick(), f => DialogResult.OK);
            Assert.Single(Pane.Items);
            Assert.DoesNotContain("Customer", Fields.GetCategoryList().Select(c => c.CategoryName));
        }

        [Fact]
        public void FieldIsAddedRenamedEditedOpenedAndDeleted()
        {
            Data();
            Click("btnItmNewField");
            DataGridViewX grid = Grid;
            DataGridViewRow row = grid.Rows[1];
            Assert.Equal(2, Fields.GetItemDataList().Count);

            // rename: the name cell is edited in place
            Menu(row.Cells[0], Strings.PRMenuItems.Rename).PerformClick();
            Assert.True(grid.IsCurrentCellInEditMode);
            grid.EditingControl.Text = "Company";
            grid.EndEdit();
            Assert.Contains("Company", Fields.GetItemDataList().Select(i => i.DataName));

            // edit: the value cell
            Menu(row.Cells[1], Strings.PRMenuItems.Edit).PerformClick();
            grid.EditingControl.Text = "Acme";
            Drive(() => grid.EndEdit(), f => DialogResult.OK);
            Assert.Contains("Acme", File.ReadAllText(Field(row).DataPath));

            // open: the field editor changes the value
            Drive(() => Menu(row.Cells[0], Strings.PRMenuItems.Open).PerformClick(), f => { Type(f, "TxtValue", "Acme Ltd"); return Press(f, "BtnOK"); });
            Assert.Equal("Acme Ltd", row.Cells[1].Value);
            Assert.Contains("Acme Ltd", File.ReadAllText(Field(row).DataPath));

            // delete: only this field (No), the other one stays
            string file = Field(row).DataPath;
            Drive(() => Menu(row.Cells[0], Strings.PRMenuItems.Delete).PerformClick(), f => DialogResult.No);
            Assert.DoesNotContain("Company", Fields.GetItemDataList().Select(i => i.DataName));
            Assert.False(File.Exists(file));
            Assert.Equal(1, Fields.GetItemDataList().Count);
        }

        [Fact]
        public void FieldIsTypedIntoTheBlankRow()
        {
            Data();
            DataGridViewX grid = Grid;
            Edit(grid.Rows[0].Cells[1], "Acme");
            ShowDocument(0).Select(0, 0);
            Press(grid.Rows[0].Cells[1], MouseButtons.Left);
            Click("PR_InsetToDoc");

            // a click on the blank row makes no field, and the value typed next goes into the document
            Press(grid.Rows[1].Cells[1], MouseButtons.Left);
            Assert.Equal(1, Fields.GetItemDataList().Count);
            Edit(grid.Rows[0].Cells[1], "Globex");
            Assert.StartsWith("Globex", ShowDocument(0).Text);

            // a name and a value typed into the blank row; the value typed next still goes into the document
            Type(grid.Rows[1].Cells[0], "City");
            Edit(grid.Rows[1].Cells[1], "Berlin");
            Type(grid.Rows[2].Cells[1], "Solo");
            Edit(grid.Rows[0].Cells[1], "Initech");
            Assert.StartsWith("Initech", ShowDocument(0).Text);
            Assert.Equal(new[] { "City", Strings.MsgBoxStr._CL_NewFieldTxt + "2" }, Fields.GetItemDataList().Skip(1).Select(i => i.DataName));
            Assert.Contains("Berlin", File.ReadAllText(Field(grid.Rows[1]).DataPath));
            Assert.Contains("Solo", File.ReadAllText(Field(grid.Rows[2]).DataPath));
        }

        [Fact]
        public void FieldInsertedIntoTheDocumentsFollowsItsNewValue()
        {
            Data();
            DataGridViewRow row = Grid.Rows[0];
            Edit(row.Cells[1], "Acme");
            TextBox word = ShowDocument(0);
            word.Select(0, 0);
            Press(row.Cells[1], MouseButtons.Left);
            Click("PR_InsetToDoc");
            Assert.StartsWith("Acme", word.Text);
            ShowDocument(1);
            Click("PR_Insert_Doc");
            Assert.True(Field<OfficeContainer.OfficeContainer>("OfficeC").HasDynamicData(DocType.Excel));

            // the new value goes into both documents, which are saved; the reminder is shown once
            Edit(row.Cells[1], "Globex");
            Edit(row.Cells[1], "Initech");
            Assert.Single(Seen, s => s.StartsWith("RemindForm"));
            Assert.StartsWith("Initech", ShowDocument(0).Text);
            Assert.Contains("Initech", File.ReadAllText(Document(0)));
            Assert.Contains("Initech", File.ReadAllText(Document(1)));
            Assert.DoesNotContain("Acme", File.ReadAllText(Document(1)));
        }

        [Fact]
        public void SelectionInTheDocumentBecomesANewField()
        {
            TextBox word = ShowDocument(0);
            word.Select(word.Text.IndexOf("thank you"), "thank you".Length);
            Data();
            Click("PR_Insert_Folder");
            DataGridViewRow row = Grid.Rows[1];
            Assert.Equal("thank you", row.Cells[1].Value);
            Assert.Contains("thank you", File.ReadAllText(Field(row).DataPath));
            Assert.Equal(2, Fields.GetItemDataList().Count);
        }

        [Fact]
        public void MarkedFieldsAreConvertedToStaticDeletedOrPreviewedWithoutMarks()
        {
            OfficeContainer.OfficeContainer office = Field<OfficeContainer.OfficeContainer>("OfficeC");
            Data();
            Edit(Grid.Rows[0].Cells[1], "Acme");
            for (int i = 0; i < 3; i++)
            {
                ShowDocument(i);
                Press(Grid.Rows[0].Cells[1], MouseButtons.Left);
                Click("PR_InsetToDoc");
            }
            ButtonItem file = Field<ButtonItem>("BIFile");

            // Word: Convert to Static keeps the text without its mark
            TextBox word = ShowDocument(0);
            Call("BIFile_PopupOpen", file, new PopupOpenEventArgs());
            Drive(() => Click("PR_Convert2Static"), f => DialogResult.Yes);
            Assert.False(office.HasDynamicData(DocType.Word));
            Assert.StartsWith("Acme", word.Text);

            // Excel: Delete Field removes the selected field
            ShowDocument(1);
            Call("BIFile_PopupOpen", file, new PopupOpenEventArgs());
            Click("PR_DeleteField");
            Assert.False(office.HasDynamicData(DocType.Excel));

            // PowerPoint: Remove Marks shows a copy of the saved presentation without marks in a preview tab
            Click("PR_SaveProject");
            ShowDocument(2);
            Call("BIFile_PopupOpen", file, new PopupOpenEventArgs());
            Drive(() => Click("PR_RemoveMarks"), f => DialogResult.OK);
            TabItem preview = Field<DevComponents.DotNetBar.TabControl>("OfficeTab").SelectedTab;
            Assert.Contains(Strings.MsgBoxStr.PreViewDoc, preview.Text);
            Assert.Contains("Acme", File.ReadAllText(preview.Name.Replace('\\', '/')));
            Assert.DoesNotContain("<tag", File.ReadAllText(preview.Name.Replace('\\', '/')));
            Assert.Contains("<tag", File.ReadAllText(Document(2)));
        }

        [Fact]
        public void FieldTextIsCutCopiedAndPastedInTheGrid()
        {
            Data();
            DataGridViewX grid = Grid;
            Edit(grid.Rows[0].Cells[1], "Acme Ltd");
            Click("btnItmNewField");

            // copy from a value while editing it, paste into the other field's value
            Begin(grid.Rows[0].Cells[1]).Select(0, 4);
            Click("PR_Copy");
            grid.CancelEdit();
            Begin(grid.Rows[1].Cells[1]);
            Click("PR_Paste");
            Drive(() => grid.EndEdit(), f => DialogResult.OK);
            Assert.Equal("Acme", grid.Rows[1].Cells[1].Value);
            Assert.Contains("Acme", File.ReadAllText(Field(grid.Rows[1]).DataPath));

            // cut: the end of the first value goes to the clipboard
            Begin(grid.Rows[0].Cells[1]).Select(4, 4);
            Click("PR_Cut");
            Drive(() => grid.EndEdit(), f => DialogResult.OK);
            Assert.Equal(" Ltd", Clipboard.GetText());
            Assert.Equal("Acme", grid.Rows[0].Cells[1].Value);
        }
    }
}
