using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ContentLibrary;
using DataStruct;
using DevComponents.DotNetBar;
using PRApplicationlib;
using PRXMLClass;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// The content library window (LibraryForm), opened as the main window opens it (ShowDialogWith), on a
    /// library made by hand in a temporary folder: folders Letters {Greeting} and Notes {Memo}. Each job goes
    /// through the window's handlers as its designer wires them; dialogs are answered from Application.OpenForms.
    /// Office is the stand-in (stubs/Office), registered by ServiceSetup.
    /// </summary>
    [Collection("Services")]
    public class ContentLibraryTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "ContentLibraryTests." + Guid.NewGuid().ToString("N"));
        private string Library { get { return Path.Combine(Folder, "Library"); } }
        private string Xml { get { return Path.Combine(Library, "ContentLibrary.xml"); } }
        private readonly string[] Saved;
        private Exception Failure;

        public ContentLibraryTests()
        {
            // The process's services (ServiceSetup registers the Office stand-in); this class works on its own
            // library and settings and gives the others theirs back afterwards.
            ServiceSetup.Start();
            Saved = new[] { PowerReuseUtilities.ContentLiberyXmlPath, PowerReuseUtilities.ContentLibraryFolderPath, PowerReuseUtilities.SystemConfigXMLPath };
            Directory.CreateDirectory(Path.Combine(Folder, "Config"));
            WriteItem("Greeting", "Hello from the content library.");
            WriteItem("Memo", "Remember the milk.");
            File.WriteAllText(Xml, @"<?xml version=""1.0"" encoding=""utf-8""?>
<package packagename=""ContentLibrary"" packageguid=""{A7B34F9A-0085-4A33-B887-5D751A0BA826}"">
  <metadata><meta name=""creatorname"" content=""Tests"" /><meta name=""creatorversion"" content=""1"" /><meta name=""xmldocversion"" content=""1"" /><meta name=""creattime"" content=""2024-01-01 00:00:00"" /><meta name=""summary"" content="""" /></metadata>
  <categories>
    <item id=""1"" name=""Letters"" createtime=""2024-01-01 00:00:00"" lastmodifytime=""2024-01-01 00:00:00""><![CDATA[]]></item>
    <item id=""2"" name=""Notes"" createtime=""2024-01-02 00:00:00"" lastmodifytime=""2024-01-02 00:00:00""><![CDATA[]]></item>
  </categories>
  <manifest>
    <item id=""1"" name=""Greeting"" type=""Text"" author=""Tests"" createtime=""2024-01-01 00:00:00"" lastmodifytime=""2024-01-01 00:00:00"" officeintver=""12.0.4518.1014"" officeextver=""Microsoft Office Enterprise 2007"" href=""\Greeting\Greeting.xml"">Hello</item>
    <item id=""2"" name=""Memo"" type=""Text"" author=""Tests"" createtime=""2024-01-03 00:00:00"" lastmodifytime=""2024-01-03 00:00:00"" officeintver=""12.0.4518.1014"" officeextver=""Microsoft Office Enterprise 2007"" href=""\Memo\Memo.xml"">A memo</item>
  </manifest>
  <spine>
    <catref idref=""1""><![CDATA[]]><itemref idref=""1""><![CDATA[Hello]]></itemref></catref>
    <catref idref=""2""><![CDATA[]]><itemref idref=""2""><![CDATA[A memo]]></itemref></catref>
  </spine>
</package>");
            Use(Xml, Path.Combine(Library, "ContentLibraryData"), Path.Combine(Folder, "Config", "SystemConfig.xml"));
        }

        public void Dispose()
        {
            Use(Saved[0], Saved[1], Saved[2]);
            Directory.Delete(Folder, true);
        }

        /// <summary>Points the window's services at a library and a settings file.</summary>
        private static void Use(string LibraryXml, string LibraryData, string Settings)
        {
            PowerReuseUtilities.ContentLiberyXmlPath = LibraryXml;
            PowerReuseUtilities.ContentLibraryFolderPath = LibraryData;
            PowerReuseUtilities.SystemConfigXMLPath = Settings;
            if (!File.Exists(Settings))
                Assert.True(SystemConfigClass.CreatSystemConfigXmlDoc("product", "1.0", "English", "Linux", "1033",
                    SystemConfigClass.GetDefaultOfficeSupportInfo(), "ProjectList.xml", "ContentLibrary.xml", Settings));
            Assert.True(SystemConfigClass.LoadSystemConfigXmlDoc(Settings));
            ActionStruct Acs = new ActionStruct();
            Assert.True(PRService.OfficeServiceTmp.InitContentLibrabry(ref Acs));
        }

        private void WriteItem(string Name, string Text)
        {
            string ItemFolder = Path.Combine(Library, "ContentLibraryData", Name);
            Directory.CreateDirectory(ItemFolder);
            File.WriteAllText(Path.Combine(ItemFolder, Name + ".xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><document><text>" + Text + "</text></document>");
        }

        #region the window and its dialogs
        /// <summary>Opens the window as PowerReuseForm.PR_Lib_Click does, runs Steps once it shows, then closes it.</summary>
        private void Open(Action<LibraryForm> Steps)
        {
            LibraryForm Form = new LibraryForm();
            Form.Owner = new Form();
            Timer Start = new Timer { Interval = 100 };
            Start.Tick += delegate
            {
                Start.Stop();
                Guard(delegate { Steps(Form); });
                Form.Close();
            };
            Start.Start();
            Form.ShowDialogWith("Tester", "Organization", "Product");
            Form.Owner.Dispose();
            Form.Dispose();
            if (Failure != null) ExceptionDispatchInfo.Capture(Failure).Throw();
        }

        /// <summary>Acts on the next window of the named type that opens (a dialog shown by a handler).</summary>
        private void Answer(string TypeName, Action<Form> Act)
        {
            Timer Wait = new Timer { Interval = 100 };
            Wait.Tick += delegate
            {
                Form Dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == TypeName && f.Visible);
                if (Dialog == null) return;
                Wait.Stop();
                Guard(delegate { Act(Dialog); });
            };
            Wait.Start();
        }

        private void AnswerMessage(DialogResult Result)
        {
            Answer("MessageBoxForm", delegate(Form Box) { Box.DialogResult = Result; });
        }

        private void Guard(Action Act)
        {
            try { Act(); }
            catch (Exception e) { if (Failure == null) Failure = e; }
        }

        private static T Get<T>(object Owner, string Field)
        {
            for (Type Type = Owner.GetType(); Type != null; Type = Type.BaseType)
            {
                FieldInfo Info = Type.GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (Info != null) return (T)Info.GetValue(Owner);
            }
            throw new MissingFieldException(Owner.GetType().Name, Field);
        }

        private static void Click(object Owner, string Item)
        {
            object Control = Get<object>(Owner, Item);
            if (Control is ButtonItem) ((ButtonItem)Control).PerformClick();
            else ((Button)Control).PerformClick();
        }

        /// <summary>A mouse click on a check box.</summary>
        private static void Press(CheckBox Box)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Box, new object[] { EventArgs.Empty });
        }

        private static TreeView Tree(LibraryForm Form)
        {
            return Get<TreeView>(Form, "LibraryTreeView");
        }

        /// <summary>Selects the node at the path of names below the root with a click (the press gives the tree the focus).</summary>
        private static PRTreenode Select(LibraryForm Form, params string[] Names)
        {
            TreeNode Node = Tree(Form).Nodes[0];
            foreach (string Name in Names) Node = Node.Nodes.Cast<TreeNode>().Single(n => n.Text == Name);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree(Form), new object[] { new MouseEventArgs(MouseButtons.Left, 1, Node.Bounds.X + 1, Node.Bounds.Y + 1, 0) });
            Tree(Form).SelectedNode = Node;
            return (PRTreenode)Node;
        }

        private static string[] Children(TreeNode Node)
        {
            return Node.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray();
        }

        private static string[] ListRows(LibraryForm Form)
        {
            return Get<ListView>(Form, "CL_ListView").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
        }

        /// <summary>The text of the document the container shows.</summary>
        private static string Shown(OfficeContainer.OfficeContainer OfficeC)
        {
            return ((TextBox)Control.FromHandle(new IntPtr(OfficeC.OfficeHnd))).Text;
        }

        private ContentLibraryClass Index()
        {
            return new ContentLibraryClass(Xml);
        }

        private static void Pump(Func<bool> Done)
        {
            DateTime Until = DateTime.Now.AddSeconds(20);
            while (!Done() && DateTime.Now < Until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
        #endregion

        [Fact]
        public void BrowsesFoldersAndItems()
        {
            Open(delegate(LibraryForm Form)
            {
                Assert.Equal(new[] { "Letters", "Notes" }, Children(Tree(Form).Nodes[0]));
                Select(Form, "Letters");
                Assert.Equal(new[] { "Greeting" }, ListRows(Form));
                Assert.True(Get<ButtonItem>(Form, "btnNewFolder").Enabled);
                Select(Form, "Notes", "Memo");
                Assert.Equal(new[] { "Memo" }, ListRows(Form));
                Assert.False(Get<ButtonItem>(Form, "btnNewFolder").Enabled);
            });
        }

        [Fact]
        public void PreviewShowsTheSelectedItem()
        {
            Open(delegate(LibraryForm Form)
            {
                Select(Form, "Letters", "Greeting");
                Assert.Equal("Hello from the content library.", Shown(Get<OfficeContainer.OfficeContainer>(Form, "LibPROfficeC")));
            });
        }

        [Fact]
        public void NewFolderIsAddedUnderTheSelectedFolder()
        {
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Letters = Select(Form, "Letters");
                Click(Form, "btnNewFolder");
                TreeNode Added = Assert.Single(Letters.Nodes.Cast<TreeNode>(), n => n.Tag is CategoryInfo);
                Assert.Contains(Index().GetCategoryList(), c => c.CategoryName == Added.Text);
                Assert.Contains(Added.Text, ListRows(Form));
            });
        }

        [Fact]
        public void NewItemIsWrittenInTheEditor()
        {
            Answer("ItemEditor", delegate(Form Editor)
            {
                Get<TextBox>(Editor, "TxtName").Text = "Invoice";
                Get<TextBox>(Editor, "TxtSummary").Text = "Due in May";
                ((TextBox)Control.FromHandle(new IntPtr(Get<OfficeContainer.OfficeContainer>(Editor, "EditorOfficeC").OfficeHnd))).Text = "Please pay.";
                Click(Editor, "BtnOK");
            });
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Letters = Select(Form, "Letters");
                Click(Form, "BtnNewItem");
                Assert.Equal(new[] { "Greeting", "Invoice" }, Children(Letters));
                Assert.Equal(new[] { "Greeting", "Invoice" }, ListRows(Form));
                ItemDataInfo Invoice = Assert.Single(Index().GetItemDataList(), i => i.DataName == "Invoice");
                Select(Form, "Letters", "Invoice");
                Assert.Equal("Due in May", ((PRTreenode)Tree(Form).SelectedNode).Summary);
                Assert.Equal("Please pay.", Shown(Get<OfficeContainer.OfficeContainer>(Form, "LibPROfficeC")));
            });
        }

        [Fact]
        public void OpenEditsTheItemsDocumentAndComment()
        {
            Answer("ItemEditor", delegate(Form Editor)
            {
                TextBox Document = (TextBox)Control.FromHandle(new IntPtr(Get<OfficeContainer.OfficeContainer>(Editor, "EditorOfficeC").OfficeHnd));
                Assert.Equal("Hello from the content library.", Document.Text);
                Document.Text = "Hello again.";
                Get<TextBox>(Editor, "TxtSummary").Text = "Edited";
                Click(Editor, "BtnOK");
            });
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Greeting = Select(Form, "Letters", "Greeting");
                Click(Form, "btnOpen");
                Assert.Equal("Edited", Greeting.Summary);
                Assert.Contains("Hello again.", File.ReadAllText(Path.Combine(Library, "ContentLibraryData", "Greeting", "Greeting.xml")));
                Assert.Contains("<![CDATA[Edited]]>", File.ReadAllText(Xml));
            });
        }

        [Fact]
        public void RenameRenamesTheItemAndItsFile()
        {
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Greeting = Select(Form, "Letters", "Greeting");
                Click(Form, "btnReName");
                Edit(Form, Greeting, " Welcome ");
                Assert.Equal("Welcome", Greeting.Text);
                Assert.Equal("Welcome", ((ItemDataInfo)Greeting.Tag).DataName);
                Assert.Contains(Index().GetItemDataList(), i => i.DataName == "Welcome");
                Assert.True(File.Exists(Path.Combine(Library, "ContentLibraryData", "Welcome", "Welcome.xml")));
            });
        }

        [Fact]
        public void RenameRefusesTheNameOfASiblingFolder()
        {
            AnswerMessage(DialogResult.OK);
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Letters = Select(Form, "Letters");
                Click(Form, "btnReName");
                Edit(Form, Letters, "Notes");
                Letters.EndEdit(true);
                Assert.Equal("Letters", Letters.Text);
                Assert.Contains(Index().GetCategoryList(), c => c.CategoryName == "Letters");
            });
        }

        [Fact]
        public void DeleteRemovesTheItemAndItsFiles()
        {
            AnswerMessage(DialogResult.Yes);
            Open(delegate(LibraryForm Form)
            {
                Select(Form, "Notes", "Memo");
                Click(Form, "btnItmDelete");
                Assert.Empty(Children(Tree(Form).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Notes")));
                Assert.DoesNotContain(Index().GetItemDataList(), i => i.DataName == "Memo");
                Assert.False(Directory.Exists(Path.Combine(Library, "ContentLibraryData", "Memo")));

                // a folder deleted with a copied item in it leaves nothing to paste
                Select(Form, "Letters", "Greeting");
                Click(Form, "btnItmCopy");
                Select(Form, "Letters");
                AnswerMessage(DialogResult.Yes);
                Click(Form, "btnItmDelete");
                Select(Form, "Notes");
                Assert.False(Get<ButtonItem>(Form, "btnItmPaste").Enabled);
            });
        }

        [Fact]
        public void CopyPastesACopyAndCutPasteMoves()
        {
            Open(delegate(LibraryForm Form)
            {
                Select(Form, "Letters", "Greeting");
                Click(Form, "btnItmCopy");
                PRTreenode Notes = Select(Form, "Notes");
                Assert.True(Get<ButtonItem>(Form, "btnItmPaste").Enabled);
                Click(Form, "btnItmPaste");
                Assert.Equal(new[] { "Greeting", "Memo" }, Children(Notes));
                Assert.Equal(2, Index().GetItemDataList().Count(i => i.DataName == "Greeting"));

                Select(Form, "Notes", "Memo");
                Click(Form, "btnItmCut");
                PRTreenode Letters = Select(Form, "Letters");
                Click(Form, "btnItmPaste");
                Assert.Equal(new[] { "Greeting", "Memo" }, Children(Letters));
                Assert.Equal(new[] { "Greeting" }, Children(Notes));
            });
        }

        [Fact]
        public void SearchFindsTheItemAndOpensIt()
        {
            Answer("ContentSearchForm", delegate(Form Search)
            {
                Get<TextBox>(Search, "TxtKeyWord").Text = "memo";
                Click(Search, "BtnFind");
                ListView Result = Get<ListView>(Search, "LVSearchResult");
                Pump(() => Result.Items.Count > 0 && Get<ButtonX>(Search, "BtnFind").Enabled);
                Assert.Equal("Memo", Assert.Single(Result.Items.Cast<ListViewItem>()).Text);
                Result.Items[0].Selected = true;
                Answer("ItemEditor", delegate(Form Editor)
                {
                    Get<TextBox>(Editor, "TxtSummary").Text = "Found";
                    Click(Editor, "BtnOK");
                });
                Click(Search, "BtnGoto");
                Assert.True(Get<bool>(Search, "IsEditSucceed"));
                Search.Close();
            });
            Open(delegate(LibraryForm Form)
            {
                Click(Form, "BtnConSearch");
                Assert.Equal("Found", Select(Form, "Notes", "Memo").Summary);
            });
        }

        [Fact]
        public void PropertiesStoreTheItemsComment()
        {
            Answer("PropertiesForm", delegate(Form Properties)
            {
                Assert.Equal("Hello", Get<TextBox>(Properties, "TxtSummary").Text);
                Get<TextBox>(Properties, "TxtSummary").Text = "Kind words";
                Click(Properties, "BT_OK");
            });
            Open(delegate(LibraryForm Form)
            {
                PRTreenode Greeting = Select(Form, "Letters", "Greeting");
                Click(Form, "btItemPro");
                Assert.Equal("Kind words", Greeting.Summary);
                Assert.Contains("<![CDATA[Kind words]]>", File.ReadAllText(Xml));
            });
        }

        [Fact]
        public void LayoutIsSavedOnCloseAndRestoredOnOpen()
        {
            Open(delegate(LibraryForm Form)
            {
                Select(Form, "Notes");
                Get<ListView>(Form, "CL_ListView").View = View.Details;
                Click(Form, "btnFolders");
                Form.Size = new System.Drawing.Size(800, 560);
            });
            Open(delegate(LibraryForm Form)
            {
                Assert.Equal("Notes", Tree(Form).SelectedNode.Text);
                Assert.Equal(View.Details, Get<ListView>(Form, "CL_ListView").View);
                Assert.False(Get<Control>(Form, "panelEx1").Visible);
                Assert.Equal(new System.Drawing.Size(800, 560), Form.Size);
            });
        }

        [Fact]
        public void BackupCopiesTheLibraryAndRestoreBringsItBack()
        {
            string Backup = Path.Combine(Folder, "Backup");
            Directory.CreateDirectory(Backup);
            Answer("DataBackup", delegate(Form Dialog)
            {
                Get<TextBox>(Dialog, "TxtLocation").Text = Backup;
                AnswerMessage(DialogResult.OK);
                Click(Dialog, "BT_OK");
            });
            Open(delegate(LibraryForm Form) { Click(Form, "btItmBackup"); });
            string Made = Assert.Single(Directory.GetDirectories(Backup));
            Assert.True(File.Exists(Path.Combine(Made, "ContentLibrary", "ContentLibrary.xml")));
            Assert.True(File.Exists(Path.Combine(Made, "ContentLibrary", "ContentLibraryData", "Memo", "Memo.xml")));

            // Memo is deleted after the backup; the restore overwrites the library with the backup.
            File.Delete(Path.Combine(Library, "ContentLibraryData", "Memo", "Memo.xml"));
            File.WriteAllText(Xml, File.ReadAllText(Xml).Replace("Memo", "Gone"));
            string Said = null;
            Action<Action<LibraryForm>> Restore = delegate(Action<LibraryForm> Then)
            {
                Answer("DataRestore", delegate(Form Dialog)
                {
                    Get<TextBox>(Dialog, "TxtLocation").Text = Made;
                    AnswerMessage(DialogResult.Yes);
                    Answer("ActionForm", delegate(Form Ask)
                    {
                        Press(Get<CheckBox>(Ask, "rbOverwrite"));
                        Press(Get<CheckBox>(Ask, "cbApplyAll"));
                        Click(Ask, "btnOK");
                    });
                    Click(Dialog, "BT_OK");
                    Answer("MessageBoxForm", delegate(Form Finished) { Said = Get<string>(Finished, "msgbox_text"); Finished.DialogResult = DialogResult.OK; });
                });
                Open(delegate(LibraryForm Form)
                {
                    Click(Form, "btItmRestore");
                    Then(Form);
                });
            };
            Restore(delegate(LibraryForm Form) { Assert.Equal(new[] { "Memo" }, Children(Select(Form, "Notes"))); });
            Assert.Equal(DataStruct.Strings.MsgBoxStr.FinishMsg, Said);
            Assert.True(File.Exists(Path.Combine(Library, "ContentLibraryData", "Memo", "Memo.xml")));

            // A file that can't be copied (held open by another program) ends the restore with a failure.
            using (File.Open(Path.Combine(Made, "ContentLibrary", "ContentLibraryData", "Memo", "Memo.xml"), FileMode.Open, FileAccess.Read, FileShare.None))
                Restore(delegate(LibraryForm Form) { });
            Assert.Equal(DataStruct.Strings.MsgBoxStr.OperationFailMsg, Said);

            // An item of a newer Office in a later folder is refused, though the first folder's items match.
            string Backed = Path.Combine(Made, "ContentLibrary", "ContentLibrary.xml"), Text = File.ReadAllText(Backed);
            int Memo = Text.IndexOf("12.0", Text.IndexOf("name=\"Memo\""));
            File.WriteAllText(Backed, Text.Remove(Memo, 2).Insert(Memo, "14"));
            Answer("DataRestore", delegate(Form Dialog)
            {
                Get<TextBox>(Dialog, "TxtLocation").Text = Made;
                Answer("MessageBoxForm", delegate(Form Box) { Said = Get<string>(Box, "msgbox_text"); Box.DialogResult = DialogResult.OK; });
                Click(Dialog, "BT_OK");
                Click(Dialog, "BT_Cancel");
            });
            Open(delegate(LibraryForm Form) { Click(Form, "btItmRestore"); });
            Assert.Equal(DataStruct.Strings.MsgBoxStr._CL_RestoreHigh2Low, Said);
        }

        /// <summary>Types Label into the tree's open label edit box and ends the edit, as Enter does.</summary>
        private static void Edit(LibraryForm Form, TreeNode Node, string Label)
        {
            Assert.True(Node.IsEditing);
            Tree(Form).Controls.OfType<TextBox>().Single().Text = Label;
            Node.EndEdit(false);
        }
    }
}
