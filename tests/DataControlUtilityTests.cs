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
        private readonly string[] values;

        public DataControlUtilityTests()
        {
            ServiceSetup.Start();
            values = kept.Select(CommonUtilityClass.SendPathAction).ToArray();
        }

        public void Dispose()
        {
            for (int i = 0; i < kept.Length; i++)
                CommonUtilityClass.SendPathAction(kept[i], values[i]);
        }

        [Fact]
        public void NewFilesReturnsAndKeepsTheCounts()
        {
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#0#2");
            New_Files dialog = new New_Files(OfficeVersion.Office2007);
            DialogResult result = Drive(dialog, top =>
            {
                Assert.Equal(Strings.UIStr.NewWord2007Msg, Find<Control>(dialog, "Lab_Word").Text);
                Assert.False(Find<CheckBoxX>(dialog, "checkBoxX2").Checked);
                Find<DomainUpDown>(dialog, "WordCount").Text = "3";
                Find<Button>(dialog, "NF_Ok").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "3", "0", "2" }, dialog.NewProInfo.Cast<string>());
            Assert.Equal("3#0#2", CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord));
        }

        [Fact]
        public void NewFilesRefusesNoDocumentAtAll()
        {
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#1#1");
            New_Files dialog = new New_Files(OfficeVersion.Office2003);
            List<string> messages = new List<string>();
            DialogResult result = Drive(dialog, top =>
            {
                if (top != dialog)
                {
                    messages.Add(MessageText(top));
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
            Assert.Null(dialog.NewProInfo);
        }

        [Fact]
        public void ExportDialogCreatesAndKeepsTheDestination()
        {
            string destination = ServiceSetup.Root + "/exported-" + Guid.NewGuid().ToString("N");
            PM_Export dialog = new PM_Export(false, "/projects/Report");
            DialogResult result = Drive(dialog, top =>
            {
                Find<TextBox>(dialog, "PRM_PathText").Text = destination;
                Find<Button>(dialog, "PME_OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(destination, dialog.DesPath);
            Assert.True(Directory.Exists(destination));
            Assert.Equal(destination, CommonUtilityClass.SendPathAction(PathType.CurrentPath));

            // The next export starts in that folder, and refuses it once it holds a folder of the project's name.
            Directory.CreateDirectory(destination + "/Report");
            PM_Export again = new PM_Export(false, "/projects/Report");
            string shown = null, refused = null;
            result = Drive(again, top =>
            {
                if (top != again) { refused = MessageText(top); top.DialogResult = DialogResult.OK; }
                else if (shown == null) { shown = Find<TextBox>(again, "PRM_PathText").Text; Find<Button>(again, "PME_OK").PerformClick(); }
                else again.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(destination, shown);
            Assert.Equal(Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", "Report"), refused);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void NewProjectCreatesTheProject()
        {
            CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord, "1#1#0");
            string folder = ServiceSetup.NewFolder("newproject"), name = "Created" + Guid.NewGuid().ToString("N").Substring(0, 6);
            NewProject dialog = new NewProject(OfficeVersion.Office2007);
            DialogResult result = Drive(dialog, top =>
            {
                Assert.Equal("Office2007", Find<Control>(dialog, "labOfficeVersion").Text);
                Find<TextBox>(dialog, "TxtName").Text = name;
                Find<TextBox>(dialog, "TxtFolder").Text = folder;
                Find<Button>(dialog, "BT_OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(name, dialog.TansPro.ProjectName);
            Assert.Equal(name, dialog.Result.ProjectName);
            Assert.True(File.Exists(folder + "/" + name + "/" + name + ".use"));
            Assert.Equal(2, dialog.Result.LSProjectDocumentRefInfo.Count);
            Assert.Contains(dialog.Result.ProjectID, ServiceSetup.ProjectIDs());
            Assert.Equal(folder, CommonUtilityClass.SendPathAction(PathType.NewProject));
        }

        [Fact]
        public void NewProjectRefusesAnExistingFolder()
        {
            string folder = ServiceSetup.NewFolder("taken");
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
            Assert.Null(dialog.Result);
        }

        [Fact]
        public void ImportDialogCopiesTheProjectUnderTheNewName()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Clash", 1, 0, 0);
            string useFile = project.ProjectPath + "\\" + project.ProjectName + ".use";
            ImportProjectFrm dialog = new ImportProjectFrm(useFile);
            string offered = null;
            DialogResult result = Drive(dialog, top =>
            {
                offered = Find<TextBox>(dialog, "TxtName").Text;
                Find<Button>(dialog, "BT_OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(project.ProjectName + "(1)", offered);
            string copy = Path.GetDirectoryName(project.ProjectPath) + "/" + offered;
            Assert.Equal(copy + "/" + offered + ".use", dialog.NewFullName.Replace('\\', '/'));
            Assert.True(File.Exists(dialog.NewFullName));
            Assert.True(File.Exists(copy + project.LSProjectDocumentRefInfo[0].FileName));
            Assert.True(File.Exists(useFile));
        }

        [Fact]
        public void BackupThenRestoreBringsTheDataBack()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Saved", 1, 0, 0);
            string document = project.ProjectPath + project.LSProjectDocumentRefInfo[0].FileName;
            File.WriteAllText(document, "backed up");
            string library = PowerReuseUtilities.ContentLiberyXmlPath;
            string libraryText = File.ReadAllText(library);
            string backupFolder = ServiceSetup.NewFolder("backup");

            Restore backup = new Restore(ProcessFormType.NomalProcess, false);
            Assert.Equal(DialogResult.OK, Drive(backup, top => Answer(top, backup, backupFolder, null)));
            string saved = Assert.Single(Directory.GetDirectories(backupFolder));
            Assert.True(File.Exists(saved + "/Configuration/ProjectList.xml"));
            Assert.True(File.Exists(saved + "/Configuration/SystemConfig.xml"));
            Assert.Equal("backed up", File.ReadAllText(saved + "/Projects/" + project.ProjectName + project.LSProjectDocumentRefInfo[0].FileName));
            Assert.Equal(libraryText, File.ReadAllText(saved + "/ContentLibrary/ContentLibrary.xml"));

            // The data changes after the backup; the restore puts the backed-up project into another folder.
            File.WriteAllText(document, "changed");
            File.WriteAllText(library, "changed");
            string destination = ServiceSetup.NewFolder("restored");
            Restore restore = new Restore(ProcessFormType.ActiveProcess, false);
            Assert.Equal(DialogResult.OK, Drive(restore, top => Answer(top, restore, saved, destination)));
            Assert.Equal(libraryText, File.ReadAllText(library));
            Assert.Equal("backed up", File.ReadAllText(destination + "/" + project.ProjectName + project.LSProjectDocumentRefInfo[0].FileName));
            ProjectInfo listed = (ServiceSetup.Send(ActionID.LoadID, null).Result as List<ProjectInfo>).Single(p => p.ProjectID == project.ProjectID);
            Assert.Equal(destination + "\\" + project.ProjectName, listed.ProjectPath);
        }

        [Fact]
        public void EveryDialogOpensWithItsTexts()
        {
            GenericAbout about = new GenericAbout();
            Drive(about, top => { Assert.StartsWith("Product ", Find<Control>(about, "lbProductName").Text); about.Close(); },
                () => about.ShowDialogWith("Product", "Explorer", "User", "Org", "ID", false));
            Assert.Equal("About Explorer", about.Text);

            DataControlUtility.UIForm.MessageBoxFrm message = new DataControlUtility.UIForm.MessageBoxFrm();
            Drive(message, top => Find<Button>(message, "buttonX1").PerformClick(), () => message.Show("Office is missing"));
            Assert.Equal("Office is missing", Find<Control>(message, "labelX1").Text);

            string name = "/files/Item.xml";
            ActionType action = ActionType.Skip;
            bool toAll = false;
            ActionForm ask = new ActionForm("Item.xml has been found.", true, true);
            Drive(ask, top => ServiceSetup.Choose(ask, "rbOverwrite"), () => ask.Action("Restore", ref name, ref action, ref toAll));
            Assert.Equal(ActionType.Overwrite, action);
            Assert.Equal("Item.xml has been found.", Find<Control>(ask, "lbTitle").Text);

            foreach (Form dialog in new Form[] { new ConversionWizard("x.use"), new PropertiesForm(), new Restore(ProcessFormType.BackUp, true) })
            {
                dialog.Show();
                Assert.All(dialog.Controls.Find("BT_OK", true).Concat(dialog.Controls.Find("btnOk", true)), c => Assert.Equal("OK", c.Text));
                dialog.Dispose();
            }
        }

        [Fact]
        public void LibraryTreeHelpersFollowTheReferences()
        {
            CategoryInfo shared = new CategoryInfo { CategoryID = "7", CategoryName = "Shared" };
            ItemDataInfo item = new ItemDataInfo { DataID = "9", DataName = "Letter" };
            TreeNode root = new PRTreenode(PRNodeType.Category, "root", "", "", new CategoryInfo { CategoryID = "1" });
            TreeNode folder = new PRTreenode(PRNodeType.Category, "Folder", "", "", new CategoryInfo { CategoryID = "2" });
            TreeNode inside = new PRTreenode(PRNodeType.Category, "Shared", "", "", shared);
            TreeNode outside = new PRTreenode(PRNodeType.Category, "Shared", "", "", shared);
            TreeNode letter = new PRTreenode(PRNodeType.Item, "Letter", "", "", item);
            root.Nodes.AddRange(new[] { folder, outside });
            folder.Nodes.AddRange(new[] { inside, letter });

            Assert.Equal(new[] { inside, outside }, ContentLibraryUtility.GetRefNodes(root, inside));
            List<CategoryInfo> categories = new List<CategoryInfo>();
            List<ItemDataInfo> items = new List<ItemDataInfo>();
            ContentLibraryUtility.GetNonRefNodeList(ref folder, ref categories, ref items, root);
            Assert.Empty(categories);
            Assert.Equal(new[] { item }, items);

            Assert.Equal("Shared1", ContentLibraryUtility.MakeName(1, "Shared", PRNodeType.Category, ref folder));
            Assert.Equal("Letter1", ContentLibraryUtility.MakeName(1, "Letter", PRNodeType.Item, ref folder));
            Assert.True(ContentLibraryUtility.CheckRepeatRename("letter", "Note", PRNodeType.Item, folder));
            Assert.False(ContentLibraryUtility.CheckRepeatRename("LETTER", "Letter", PRNodeType.Item, folder));
            Assert.True(ContentLibraryUtility.IsChildNode(folder, letter));
            Assert.False(ContentLibraryUtility.IsChildNode(letter, folder));
        }

        /// <summary>Backup or restore: fills the dialog and starts; then says yes to every question and overwrites
        /// every library file, answering the first conflict for all.</summary>
        private static void Answer(Form top, Form dialog, string location, string destination)
        {
            if (top == dialog)
            {
                if (!Find<Control>(dialog, "PLDesPanel").Visible) return;
                Find<TextBox>(dialog, "TxtLocation").Text = location;
                if (destination != null) Find<TextBox>(dialog, "TxtDestination").Text = destination;
                Find<Button>(dialog, "BT_OK").PerformClick();
            }
            else if (top is ActionForm)
            {
                Find<CheckBoxX>(top, "cbApplyAll").Checked = true;
                ServiceSetup.Choose(top, "rbOverwrite");
            }
            else
                top.DialogResult = top.Controls.Cast<Control>().Any(c => c.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
        }

        /// <summary>The text of a message box (Mono's MessageBox form draws it).</summary>
        private static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
        }

        private static T Find<T>(Control dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>Shows the dialog modally (or runs show, which does) and calls step with the top modal dialog every 100 ms.</summary>
        private static DialogResult Drive(Form dialog, Action<Form> step, Action show = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Run outside the tick: the timer does not tick again while its handler runs, and a step may
                // open the next modal dialog.
                if (top != null) top.BeginInvoke(new Action(() => step(top)));
            };
            timer.Start();
            try
            {
                if (show == null) return dialog.ShowDialog();
                show();
                return dialog.DialogResult;
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
