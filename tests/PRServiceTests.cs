using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataStruct;
using Microsoft.Win32;
using PRApplicationlib;
using PRXMLClass;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The services, sent their requests through PRService.ParseService the way the windows send them.</summary>
    [Collection("Services")]
    public class PRServiceTests
    {
        public PRServiceTests()
        {
            ServiceSetup.Start();
        }

        [Fact]
        public void ExportingOverAnExistingFileOverwritesItWhenAnswered()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Export", 1, 0, 0);
            DocumentRefInfo doc = project.LSProjectDocumentRefInfo[0];
            string folder = ServiceSetup.NewFolder("export");
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(doc.FileName)), "old");
            ActionStruct acs = ServiceSetup.Answer(form => ServiceSetup.Choose(form, "rbOverwrite"),
                () => ServiceSetup.Send(ActionID.ExportID, new ArrayList { ServiceSetup.Command(project, doc.DocumentCode), folder }));
            Assert.Equal(State.Finished, acs.ActionState);
            Assert.Equal(File.ReadAllBytes(project.ProjectPath + doc.FileName), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(doc.FileName))));
        }

        [Fact]
        public void ExportedProjectIsImportedUnderItsName()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Exported", 1, 0, 1);
            string folder = ServiceSetup.NewFolder("zip");
            ActionStruct acs = ServiceSetup.Send(ActionID.ExportProject, new ArrayList { ServiceSetup.Command(project), folder, true });
            Assert.Equal(State.Result, acs.ActionState);
            string zip = folder + "/" + project.ProjectName + ".usz";
            Assert.True(File.Exists(zip));

            acs = ServiceSetup.Send(ActionID.UnWrap, new ArrayList { zip, ServiceSetup.NewFolder("unzipped") });
            Assert.Equal(State.Completed, acs.ActionState);
            string use = (acs.Result as List<string>)[0];
            // The name is listed already, at the first project's folder: the window asks for a new name.
            acs = ServiceSetup.Send(ActionID.ImportProject, new ArrayList { use });
            Assert.Equal(ErrorType.ImportWithNewName, (acs.Message as PRErrorMsg).ErrorType);

            ServiceSetup.Send(ActionID._DeletProject, new ArrayList { project.ProjectID, true });
            acs = ServiceSetup.Send(ActionID.ImportProject, new ArrayList { use });
            Assert.Equal(State.Result, acs.ActionState);
            ReturnProjectResult imported = acs.Result as ReturnProjectResult;
            Assert.Equal(project.ProjectName, imported.ProjectName);
            Assert.Equal(2, imported.LSProjectDocumentRefInfo.Count);
        }

        [Fact]
        public void LibraryItemIsAddedRenamedAndDeleted()
        {
            PRTreenode root = ServiceSetup.LibraryRoot(ActionID.LoadContentLibraryTreeView);
            PRTreenode item = ServiceSetup.AddLibraryItem(root, "Greeting", "<w>Hello</w>");
            Assert.Equal("<w>Hello</w>", File.ReadAllText((item.Tag as ItemDataInfo).DataPath));
            ServiceSetup.AddLibraryItem(root, "Welcome", "<w>Welcome</w>");

            // The window asks first whether the new name is taken beside the item, then renames it.
            ItemDataInfo check = new ItemDataInfo { DataID = (item.Tag as ItemDataInfo).DataID, DataName = "Welcome" };
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.CheckRepeatOpinionText, CurrentItemDataInfo = check };
            ActionStruct acs = ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param);
            Assert.Equal(State.FAILURE, acs.ActionState);
            Assert.NotNull((acs.Result as ArrayList)[0]);
            check.DataName = "Hi";
            Assert.NotEqual(State.FAILURE, ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param).ActionState);

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.UpdateNodeText, CurrentNode = item, NewNodeText = "Hi" };
            acs = ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param);
            Assert.Equal(State.FAILURE, acs.ActionState);
            ItemDataInfo renamed = acs.Result as ItemDataInfo;
            Assert.Equal("<w>Hello</w>", File.ReadAllText(renamed.DataPath));
            Assert.False(File.Exists((item.Tag as ItemDataInfo).DataPath));

            item.Tag = renamed;
            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.DeleteItem, CurrentNode = item, CurrentItemDataInfo = renamed, IsDeletePermanently = true };
            Assert.Equal(State.Response, ServiceSetup.Send(ActionID.CONTENT_LIBRARY, param).ActionState);
            Assert.False(File.Exists(renamed.DataPath));
            Assert.DoesNotContain("Hi", ServiceSetup.Library.GetItemDataList().Select(i => i.DataName));
        }

        [Fact]
        public void ProjectNameThatExistsIsRefused()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Twice", 0, 0, 0);
            PM_NewProjectParameter again = new PM_NewProjectParameter { ProjectName = project.ProjectName, CommandType = NewProjectType.New,
                ProjectPath = ServiceSetup.NewFolder("other") + "/" + project.ProjectName };
            ActionStruct acs = ServiceSetup.Send(ActionID.PM_AddProject, new ArrayList { again });
            Assert.Equal(State.ExecuteError, acs.ActionState);
            PRErrorMsg error = acs.Message as PRErrorMsg;
            Assert.True(error.IsShowMsg);
            Assert.Equal(Strings.MsgBoxStr.ProjectEixstsMsg, error.Msg);
            Assert.False(Directory.Exists(again.ProjectPath));
        }

        [Fact]
        public void ProjectWhoseFolderIsGoneIsDropped()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Gone", 1, 0, 0);
            Directory.Delete(project.ProjectPath, true);
            ActionStruct acs = ServiceSetup.Send(ActionID._CopyPrject, new ArrayList { project.ProjectID });
            Assert.Equal(State.ExecuteError, acs.ActionState);
            Assert.Equal(ErrorType.FolderNotExist, (acs.Message as PRErrorMsg).ErrorType);

            // Loading the list drops it and tells the user so.
            string told = null;
            acs = ServiceSetup.Answer(form => { told = form.Text; form.DialogResult = DialogResult.OK; },
                () => ServiceSetup.Send(ActionID.GetProjects, null));
            Assert.Equal(State.Completed, acs.ActionState);
            Assert.Equal(Strings.MsgBoxStr.InformationTitleMsg, told);
            Assert.DoesNotContain(project.ProjectID, ServiceSetup.ProjectIDs());
        }
    }

    /// <summary>
    /// The services of the test process, started once as the programs start them: the program's folders
    /// (PowerReuseUtilities) and Mono's registry point into a temp folder, Office 2007 is "installed" there
    /// the way the Office stand-in's setup does it, a content library is made, and VIEW_STARTLOADPR and
    /// COMMAND_START_POWERREUSE are sent. Tests that go through the services join the "Services" collection.
    /// </summary>
    public static class ServiceSetup
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ea-services-" + Guid.NewGuid().ToString("N"));
        public static readonly string Install = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        public static ContentLibraryClass Library { get { return new ContentLibraryClass(PowerReuseUtilities.ContentLiberyXmlPath); } }
        private static bool Started;

        public static void Start()
        {
            if (Started) return;
            Started = true;
            DialogGuardAttribute.Start();
            // What the programs write outside this folder (their temporary work folders, the file dialog's recent
            // files) is put back as it was when the tests end.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string[] outside = { Path.GetTempPath() + "PRBackup", Path.GetTempPath() + Strings.ConstVariablesStr.DefaultProName,
                home + "/.recently-used" };
            List<string> absent = outside.Where(p => !File.Exists(p) && !Directory.Exists(p)).ToList();
            Dictionary<string, byte[]> kept = outside.Where(File.Exists).ToDictionary(p => p, File.ReadAllBytes);
            // Mono's settings of Windows Forms (the file dialog's last folder and files) are kept in this folder: the
            // file dialogs start from Mono's defaults, not from a folder an earlier run left there
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig+MWFConfigInstance")
                .GetField("full_file_name", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root + "/mwf_config");
            // (the runner unloads the tests' application domain before the process exits)
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                Directory.Delete(Root, true);
                foreach (string path in absent)
                {
                    if (Directory.Exists(path)) Directory.Delete(path, true);
                    File.Delete(path);
                }
                foreach (KeyValuePair<string, byte[]> file in kept)
                    File.WriteAllBytes(file.Key, file.Value);
            };
            string data = Root + "/AppData", common = Root + "/Common", docs = Root + "/Documents";
            PowerReuseUtilities.SystemConfigXMLPath = data + "/SystemConfig.xml";
            PowerReuseUtilities.ProjectListXmlPath = data + "/ProjectList.xml";
            PowerReuseUtilities.TemplatePath = data + "/Template";
            // the item editor's and preview's files, named from TemplatePath when the class loads
            PowerReuseUtilities.ItemEditorXML07 = data + "/Template/EditorWordMLX.xml";
            PowerReuseUtilities.PreviewXMLFile07 = data + "/Template/PreviewWordMLX.xml";
            PowerReuseUtilities.ContentLiberyXmlPath = common + "/ContentLibrary.xml";
            PowerReuseUtilities.ContentLibraryFolderPath = common + "/ContentLibraryData";
            PowerReuseUtilities.MyDocumentPath = docs;
            PowerReuseUtilities.DefaultProPath = docs + "/My Projects";
            PowerReuseUtilities.DefaultBackupPath = docs + "/My Backup";
            // The install folder is bin/ (the test host is elsewhere).
            PowerReuseUtilities.TemplateInstallPath = Install + "/Template";
            PowerReuseUtilities.SampleProjectInstallPath = Install + "/Sample";
            PowerReuseUtilities.SampleLibraryInstallPath = Install + "/Library";

            // Mono keeps HKLM under MONO_REGISTRY_PATH (/etc/mono/registry) and HKCU under ~/.mono/registry.
            Type store = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
            if (store != null)
            {
                store.GetField("machine_store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root + "/registry");
                store.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root + "/registry");
            }
            string office = @"SOFTWARE\Microsoft\Office\12.0\", product = "{90120000-0030-0000-0000-0000000FF1CE}";
            foreach (string key in new[] { "Common", "Word", "Excel", "PowerPoint" })
                Set(Registry.LocalMachine, office + key + @"\InstallRoot", "Path", Install + "/");
            Set(Registry.LocalMachine, office + @"Registration\" + product, "ProductName", "Microsoft Office Enterprise 2007");
            Set(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + product, "DisplayName", "Microsoft Office Enterprise 2007");
            Set(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + product, "DisplayVersion", "12.0.4518.1014");
            Set(Registry.LocalMachine, @"SOFTWARE\DralaRel\PowerReuse", "OfficeVersion", "2007");
            Set(Registry.LocalMachine, @"SOFTWARE\DralaRel\PowerReuse", "InstallTime", "2026-01-01 00:00:00");
            Set(Registry.LocalMachine, @"SOFTWARE\DralaRel\PowerReuse", "ActivationURL", "http://localhost/PowerReuse/activate");
            // Not the user's first start, so no sample project is imported.
            Set(Registry.CurrentUser, @"SOFTWARE\DralaRel\PowerReuse", "LaunchedInstall", "2026-01-01 00:00:00");

            Directory.CreateDirectory(PowerReuseUtilities.ContentLibraryFolderPath);
            Assert.True(ContentLibraryClass.CreatContentXmlDoc(PowerReuseUtilities.ContentLiberyXmlPath));

            new PRService(0);
            Assert.Equal(State.SUCCEED, Send(ActionID.VIEW_STARTLOADPR, new ArrayList { Install }).ActionState);
            Assert.Equal(State.FormService, Send(ActionID.COMMAND_START_POWERREUSE, new ArrayList { Install }).ActionState);
        }

        private static void Set(RegistryKey root, string key, string name, object value)
        {
            using (RegistryKey sub = root.CreateSubKey(key))
                sub.SetValue(name, value);
        }

        public static ActionStruct Send(ActionID id, object parameter)
        {
            ActionStruct acs = new ActionStruct { ActionID = id, ActionState = State.Request, ParameterData = parameter, Message = "" };
            new PRService().ParseService(ref acs);
            return acs;
        }

        public static string NewFolder(string name)
        {
            string folder = Root + "/" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A new project in the default project folder, as the new-project dialog asks for it.</summary>
        public static ReturnProjectResult NewProject(string name, int word, int excel, int powerPoint)
        {
            name += Guid.NewGuid().ToString("N").Substring(0, 6);
            PM_NewProjectParameter project = new PM_NewProjectParameter { ProjectName = name, ProjectPath = PowerReuseUtilities.DefaultProPath + "/" + name,
                CommandType = NewProjectType.New, WordCount = word, ExcelCount = excel, PowerPointCount = powerPoint,
                CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            ActionStruct acs = Send(ActionID.PM_AddProject, new ArrayList { project });
            Assert.True(acs.ActionState == State.ExecuteFinished, (acs.Message as PRErrorMsg)?.Msg);
            return acs.Result as ReturnProjectResult;
        }

        public static PM_ProjectCommandParameter Command(ProjectInfo project, params string[] documents)
        {
            return new PM_ProjectCommandParameter { ProjcetID = project.ProjectID, LSDocumentCode = documents.ToList() };
        }

        public static List<DocumentRefInfo> Documents(string projectID)
        {
            ActionStruct acs = Send(ActionID._GetDocInfos, new ArrayList { new PM_ProjectCommandParameter { ProjcetID = projectID } });
            Assert.Equal(State.Successful, acs.ActionState);
            return acs.Result as List<DocumentRefInfo> ?? new List<DocumentRefInfo>();
        }

        /// <summary>The listed projects; the notice about projects whose folder is gone (if any) is closed.</summary>
        public static List<string> ProjectIDs()
        {
            ActionStruct acs = Answer(notice => notice.DialogResult = DialogResult.OK, () => Send(ActionID.LoadID, null));
            Assert.Equal(State.Finished, acs.ActionState);
            return (acs.Result as List<ProjectInfo>).Select(p => p.ProjectID).ToList();
        }

        /// <summary>The root of a library tree (content library or fields) as the windows load it.</summary>
        public static PRTreenode LibraryRoot(ActionID id)
        {
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.GetAllShareData,
                RootTreeNode = new PRTreenode(PRNodeType.Category, "root", "", "", null) };
            ActionStruct acs = Send(id, param);
            Assert.Equal(State.ExecuteFinished, acs.ActionState);
            return acs.Result as PRTreenode;
        }

        /// <summary>An item made from Office XML in a library folder, as the library window adds it (CL_SERVICE_NODEOPER, EditAddData).</summary>
        public static PRTreenode AddLibraryItem(PRTreenode folder, string name, string xml)
        {
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.EditAddData, ParentTreeNode = folder,
                CurrentItemDataInfo = new ItemDataInfo { DataName = name, Author = "test", Summary = "" }, SelectXmlContent = xml };
            ActionStruct acs = Send(ActionID.CL_SERVICE_NODEOPER, param);
            Assert.Equal(State.Success, acs.ActionState);
            return acs.Result as PRTreenode;
        }

        /// <summary>Runs the job and answers the modal dialog it shows with answer.</summary>
        public static ActionStruct Answer(Action<Form> answer, Func<ActionStruct> job)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            try
            {
                return job();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Picks the option named choice in a dialog and presses its OK button.</summary>
        public static void Choose(Form dialog, string choice)
        {
            foreach (string option in new[] { "rbSkip", "rbOverwrite", "rbRename" })
                ((CheckBox)dialog.Controls.Find(option, true)[0]).Checked = option == choice;
            ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
        }
    }
}
