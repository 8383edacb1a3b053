/*
 * Shows the start dialog that lets the user pick a project in one of three ways and returns the
 * choice through public fields. On load it sends PRService a request ActionStruct for the recent
 * project list and fills the list box with RecentProject wrappers. Each path (the new project
 * dialog, the recent list by button or double-click, the file picker) ends in Done, which fills
 * the result fields and sets DialogResult to OK, closing the modal dialog. Cancel closes without
 * calling Done, so the result fields keep their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The start dialog: create a project, open one of the recent projects, or open a project file. On OK either
    /// IsProjectID is true and ProjectID names the project, or ProjectXMLPath is the chosen project file.
    /// </summary>
    public class StartForm : Office2007Form
    {
        private LabelX lbRecent;
        private ListBox lstRecent;
        private ButtonX btnNewProject;
        private ButtonX btnOpenRecent;
        private ButtonX btnOpenProject;
        private ButtonX btnCancel;
        /// <summary>
        /// Passed unchanged to the new project dialog.
        /// </summary>
        private OfficeVersion _OfficeVersion;
        /// <summary>
        /// When true, the file picker starts in the Sample folder under the default project path.
        /// </summary>
        private bool IsPRFirstStart;

        /// <summary>
        /// Set only by Done: true when ProjectID holds the result, false when ProjectXMLPath does.
        /// </summary>
        public bool IsProjectID;
        public string ProjectID;
        public string ProjectXMLPath;

        public StartForm(OfficeVersion OfficeVersion, bool FirstStart)
        {
            _OfficeVersion = OfficeVersion;
            IsPRFirstStart = FirstStart;
            this.lbRecent = new LabelX();
            this.lstRecent = new ListBox();
            this.btnNewProject = new ButtonX();
            this.btnOpenRecent = new ButtonX();
            this.btnOpenProject = new ButtonX();
            this.btnCancel = new ButtonX();
            this.lbRecent.Location = new Point(12, 8);
            this.lbRecent.Size = new Size(260, 20);
            this.lbRecent.Text = "Recent projects:";
            this.lstRecent.Location = new Point(12, 30);
            this.lstRecent.Size = new Size(260, 134);
            this.lstRecent.Name = "lstRecent";
            // A double-click takes the same path as the Open Recent button, so it also needs a
            // selected item to do anything.
            this.lstRecent.DoubleClick += new EventHandler(btnOpenRecent_Click);
            this.btnNewProject.Location = new Point(284, 30);
            this.btnNewProject.Size = new Size(120, 25);
            this.btnNewProject.Name = "btnNewProject";
            this.btnNewProject.Text = "&New Project...";
            this.btnNewProject.Click += new EventHandler(btnNewProject_Click);
            this.btnOpenRecent.Location = new Point(284, 62);
            this.btnOpenRecent.Size = new Size(120, 25);
            this.btnOpenRecent.Name = "btnOpenRecent";
            this.btnOpenRecent.Text = "Open &Recent";
            this.btnOpenRecent.Click += new EventHandler(btnOpenRecent_Click);
            this.btnOpenProject.Location = new Point(284, 94);
            this.btnOpenProject.Size = new Size(120, 25);
            this.btnOpenProject.Name = "btnOpenProject";
            this.btnOpenProject.Text = "&Open Project...";
            this.btnOpenProject.Click += new EventHandler(btnOpenProject_Click);
            this.btnCancel.Location = new Point(284, 139);
            this.btnCancel.Size = new Size(120, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // With DialogResult on the button and CancelButton set, both the button and Escape
            // close the dialog as Cancel without calling Done.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(416, 176);
            this.Controls.AddRange(new Control[] { this.lbRecent, this.lstRecent, this.btnNewProject, this.btnOpenRecent, this.btnOpenProject, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "StartForm";
            this.Text = DataStruct.Strings.ConstVariablesStr.ProductTitle;
            // The recent list is filled in Load, not in the constructor, so the service is called
            // only when the form is shown.
            this.Load += new EventHandler(StartForm_Load);
        }

        /// <summary>Lists the recent projects the service keeps.</summary>
        private void StartForm_Load(object sender, EventArgs e)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ActionID.ProjectOpenWindowRecentProjectListGet;
            Acs.ActionState = State.Request;
            new PRApplicationlib.PRService().ParseService(ref Acs);
            // The result is used only when the state comes back OK and the result is a
            // List<ProjectInfo>; anything else leaves the list empty.
            List<ProjectInfo> ProList = Acs.ActionState == State.OK ? Acs.Result as List<ProjectInfo> : null;
            if (ProList != null)
            {
                foreach (ProjectInfo Pro in ProList)
                    lstRecent.Items.Add(new RecentProject(Pro));
            }
            // Selecting the first entry gives Open Recent something to act on. With an empty list
            // the button is disabled, and a double-click reaches the handler but does nothing
            // because no item is selected.
            if (lstRecent.Items.Count > 0)
                lstRecent.SelectedIndex = 0;
            btnOpenRecent.Enabled = lstRecent.Items.Count > 0;
        }

        private void btnNewProject_Click(object sender, EventArgs e)
        {
            DataControlUtility.NewProject newproject = new DataControlUtility.NewProject(_OfficeVersion);
            // A project counts as created only when the dialog returns OK with a non-null Result
            // and a non-null ProjectID; otherwise StartForm stays open.
            if (newproject.ShowDialog() == DialogResult.OK && newproject.Result != null && newproject.Result.ProjectID != null)
                Done(newproject.Result.ProjectID, null);
        }

        private void btnOpenRecent_Click(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, and the click then does nothing.
            RecentProject Selected = lstRecent.SelectedItem as RecentProject;
            if (Selected != null)
                Done(Selected.Project.ProjectID, null);
        }

        private void btnOpenProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = DataStruct.Strings.ConstVariablesStr.PowerReuseProjectFilter;
            openFileDialog1.Title = DataStruct.Strings.MsgBoxStr.OpenProjectTitleMsg;
            openFileDialog1.RestoreDirectory = true;
            // On first start the dialog opens in the sample projects folder.
            if (IsPRFirstStart)
                openFileDialog1.InitialDirectory = PowerReuseUtilities.DefaultProPath + "\\Sample";
            // Cancelling the picker leaves StartForm open. On OK the file name becomes the path
            // and the ID is null, so IsProjectID ends up false.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                Done(null, openFileDialog1.FileName);
        }

        private void Done(string ID, string XMLPath)
        {
            // IsProjectID depends on ID alone. For example, Done(null, path) gives IsProjectID
            // false, a null ProjectID and ProjectXMLPath set to path.
            IsProjectID = ID != null;
            ProjectID = ID;
            ProjectXMLPath = XMLPath;
            // Setting DialogResult on a modal form closes it, so this is the last step of every
            // path.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Wraps ProjectInfo so the list box shows a readable line while SelectedItem still gives
        /// back the whole ProjectInfo.
        /// </summary>
        private class RecentProject
        {
            public ProjectInfo Project;
            public RecentProject(ProjectInfo Pro) { Project = Pro; }
            /// <summary>
            /// ListBox displays items through ToString. For example, name Demo with path D:\Work
            /// shows as "Demo  (D:\Work)", with two spaces before the bracket.
            /// </summary>
            public override string ToString() { return Project.ProjectName + "  (" + Project.ProjectPath + ")"; }
        }
    }
}
