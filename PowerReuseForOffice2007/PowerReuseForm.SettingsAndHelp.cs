/*
 * Handles the main form's document commands, window and navigation persistence, Office version
 * check, update prompt, drag-and-drop opening and help links. The File popup handler enables or
 * disables document commands from the selected Office tab's type and dynamic data, and rebuilds
 * the recent-project list each time it opens. The Save/Load setting pairs go through
 * ContentLibraryUtility: each Save first loads the stored record so fields it does not touch keep
 * their stored values, and each Load applies whatever record comes back. Activation and
 * deactivation toggle Office07Close and the clipboard buttons, so command state follows window
 * focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Data;

using DevComponents.DotNetBar;
using OfficeContainer;

using DataStruct;
using DataControlUtility;
using DataControlUtility.Controls;
using PRApplicationlib;
using ContentLibrary;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        /// <summary>
        /// Delegate types with no parameters and no return value; none of them is invoked in the
        /// code here.
        /// </summary>
        public delegate void OpenProjectByID();
        private delegate void MessageHandle();
        private delegate void AskRegistry();

        /// <summary>
        /// This and the next two fields are static, so their values are shared by every
        /// PowerReuseForm instance rather than kept per window.
        /// </summary>
        private static bool CopyCategoryFlag = true;
        private static TreeNode GblMouseDownNode = null;
        private static int SelectRowIndex = 0;

        private void DD_DeleteField_Click(object sender, EventArgs e)
        {
            // The parameterless DeleteDynamic reports false when nothing was removed; the form is
            // brought to the foreground first so the information box shows above it.
            if (!OfficeC.DeleteDynamic())
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_ExcelNonFieldSelected, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void DD_RemoveMarks_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only PowerPoint name means there is nothing to export, so no
            // preview is built.
            if (PowerPointDocName.Trim().Equals("")) { return; } //no PPT, then return 

            // The preview path is the project folder plus the document folder, then the file's
            // base name with the PreViewDoc suffix and the original extension. For example,
            // deck.pptx becomes deck + suffix + .pptx in that folder.
            string str_PreView = OpenProPath + ProjectDocumentFolder + "\\" + Path.GetFileNameWithoutExtension(PowerPointDocName) + Strings.MsgBoxStr.PreViewDoc + Path.GetExtension(PowerPointDocName);
            List<string> newProj = new List<string>();
            List<string> Origproj = new List<string>();
            newProj.Add(PowerPointDocName);
            Origproj.Add(str_PreView);
            // The two arrays pair up by index: the current document name goes in the first and its
            // preview target in the second, one entry each here.
            bool flag = OfficeC.ExportProject(newProj.ToArray(), Origproj.ToArray());

            if (flag == true)
            {
                // The preview notice is shown only while ShowPPTMsg is false, and setting it
                // afterwards makes later previews skip it.
                if (!ShowPPTMsg)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr.PPTPreViewing, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ShowPPTMsg = true;
                }
                if (OfficeC.LoadOfficeDocument(str_PreView, DocType.PowerPoint, true, false))
                {
                    // The tab-changed handler is detached while the preview tab is added and
                    // selected, so that programmatic selection does not run it; it is reattached
                    // straight after.
                    OfficeTab.SelectedTabChanged -= OfficeTab_SelectedTabChanged;

                    PreViewItem = new TabItem();
                    PreViewItem.Text = Path.GetFileName(str_PreView);
                    PreViewItem.Name = str_PreView;
                    // The PreViewDoc tag marks this tab as a preview, separate from project and
                    // non-project tabs.
                    PreViewItem.Tag = Strings.MsgBoxStr.PreViewDoc;

                    OfficeTab.Tabs.Add(PreViewItem);
                    OfficeTab.SelectedTab = PreViewItem;

                    OfficeTab.SelectedTabChanged += OfficeTab_SelectedTabChanged;

                    // IsPreViewing is set only when the preview actually loaded; the File popup
                    // reads it to disable Remove Marks while a preview is open.
                    IsPreViewing = true;
                }
            }
            this.Refresh();
        }

        void PR_MoreInfo_Click(object sender, EventArgs e)
        {
            Process MoreInfo = new Process();
            // Starting a .url shortcut file lets the shell open it with its registered handler;
            // the file is looked up in the application's startup folder.
            MoreInfo.StartInfo.FileName = Application.StartupPath + @"\MoreInfo.url";
            MoreInfo.Start();
        }

        void BIFile_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (OfficeTab.SelectedTab != null)
            {
                // Remove Marks is disabled for tabs tagged as non-project documents and while a
                // preview is open; when no PowerPoint document name is set, it keeps its earlier
                // state.
                if (!(PowerPointDocName.Trim().Equals("")))
                {
                    string str_Tag = OfficeTab.SelectedTab.Tag as string;
                    if ((str_Tag != null) && (str_Tag.Contains(Strings.MsgBoxStr.NonProjectDoc))) { PR_RemoveMarks.Enabled = false; }
                    else
                    {
                        if (IsPreViewing){ PR_RemoveMarks.Enabled = false; }
                        else { PR_RemoveMarks.Enabled = true; }
                    }
                }
                // The document type comes from the selected tab's Name, which holds the document
                // path.
                DocType dt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);
                switch (dt)
                {
                    case DocType.Word:
                        if (OfficeC.HasDynamicData(dt))
                        {
                            PR_Convert2Static.Enabled = true;
                        }
                        else
                        {
                            PR_Convert2Static.Enabled = false;
                        }
                        break;
                    case DocType.Cell:
                        if (OfficeC.HasDynamicData(dt))
                        {
                            PR_Convert2Static.Enabled = true;
                            PR_DeleteField.Enabled = true;
                        }
                        else
                        {
                            PR_Convert2Static.Enabled = false;
                            PR_DeleteField.Enabled = false;
                        }
                        break;
                    // For PowerPoint this branch sets Remove Marks again from HasDynamicData,
                    // replacing the state chosen above.
                    case DocType.PowerPoint:
                        if (OfficeC.HasDynamicData(dt))
                        {
                            PR_Convert2Static.Enabled = true;
                            PR_RemoveMarks.Enabled = true;
                        }
                        else
                        {
                            PR_Convert2Static.Enabled = false;
                            PR_RemoveMarks.Enabled = false;
                        }
                        break;
                    // Any other document type disables all three data commands.
                    default:
                        PR_Convert2Static.Enabled = false;
                        PR_DeleteField.Enabled = false;
                        PR_RemoveMarks.Enabled = false;
                        break;
                }
            }
            else
            {
                // With no tab selected, Delete Field and Remove Marks are hidden and Convert to
                // Static starts a new group so the menu has no dangling separator.
                PR_DeleteField.Visible = false;
                PR_RemoveMarks.Visible = false;
                PR_Convert2Static.BeginGroup = true;
                PR_Convert2Static.Enabled = false;
            }

            PopupItem sender_Item = sender as PopupItem;
            // The first 13 sub-items are fixed menu entries, and the recent list is rebuilt only
            // when more than 13 are present.
            if (sender_Item.SubItems.Count > 13)
            {
                int currSubItemCount = sender_Item.SubItems.Count;
                // Items from index 13 up to, but not including, the last one are removed, so the
                // final entry stays. For example, with 20 sub-items the array holds 6 items,
                // indices 13 through 18, and index 19 remains.
                BaseItem[] toBeDeletedItem = new BaseItem[currSubItemCount - 14];
                for (int i = 13; i < currSubItemCount - 1; i++)
                {
                    toBeDeletedItem[i - 13] = sender_Item.SubItems[i];
                }
                sender_Item.SubItems.RemoveRange(toBeDeletedItem);

                List<ProjectInfo> RecentProject = GetRecentProject();

                if (RecentProject != null)
                {
                    if (RecentProject.Count > 0)
                    {
                        ButtonItem SubButtonItem;
                        int pCount = RecentProject.Count;
                        // Each new button is inserted at index 13, pushing earlier insertions
                        // down, so walking backwards leaves RecentProject[0] at the top. With
                        // three projects they end up in order 1, 2, 3, and each caption is
                        // numbered i + 1.
                        for (int i = pCount - 1; i >= 0; i--)
                        {
                            string keyTip = string.Concat((i + 1), " ", RecentProject[i].ProjectName);
                            SubButtonItem = new ButtonItem(RecentProject[i].ProjectPath, keyTip);
                            SubButtonItem.Tag = RecentProject[i];
                            SubButtonItem.Click += CurrentProject_Click;
                            BIFile.SubItems.Add(SubButtonItem, 13);
                            // The separator goes above the first recent project, which is the last
                            // one inserted.
                            if (i == 0) SubButtonItem.BeginGroup = true;
                        }
                    }
                }
            }
        }

        #region End project

        private void LibrarytreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click on a node whose Tag is ItemDataInfo opens the item;
            // folder nodes and empty space are ignored.
            if (e.Button != MouseButtons.Left) { return; }
            TreeNode DoubleClickedNode = LibrarytreeView.GetNodeAt(new Point(e.X, e.Y));
            if (DoubleClickedNode != null)
            {
                if (DoubleClickedNode.Tag is ItemDataInfo)
                {
                    // This reuses the Open Item command handler, which does not depend on the
                    // sender or the event arguments passed here.
                    PR_OpenItem_Click(new object(), new EventArgs());
                }
            }
        }

        private void PowerReuseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
            {
                // Alt+F4 is routed through the FormClosing handler with a non-cancelled
                // UserClosing argument, so the usual closing checks run. Marking the key as
                // handled stops further key processing.
                PowerReuseForm_FormClosing(this, new FormClosingEventArgs(CloseReason.UserClosing, false));
                e.Handled = true;
            }
        }

        #region Convert2Static
        /// <summary>
        /// Convert the dynamic data of the selected document to static content
        /// </summary>
        void PR_Convert2Static_Click(object sender, EventArgs e)
        {
            // The confirmation comes first, so a No answer leaves the document untouched.
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            DialogResult dr = PRMessageBox.Show(Strings.MsgBoxStr._PR_Convert2StaticSelect, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dr == DialogResult.Yes)
            {
                // The selected tab's type decides which Office document's dynamic data is removed.
                if (OfficeC.DeleteDynamic(PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name)))
                {
                    // The result message is built by replacing the {[n]} placeholder with the
                    // success or failure word.
                    PRMessageBox.Show(Strings.MsgBoxStr.ConvertData2StaticContent.Replace("{[n]}", Strings.MsgBoxStr.Successful));
                }
                else
                {
                    PRMessageBox.Show(Strings.MsgBoxStr.ConvertData2StaticContent.Replace("{[n]}", Strings.MsgBoxStr.Fail));
                }
            }
        }
        #endregion

        private bool SavePowerReuseFormSetting()
        {
            bool isSaveSuccess = false;
            PowerReuseFormLastParam currentPowerReuseFormState = new PowerReuseFormLastParam();
            PowerReuseFormLastParam previousPowerReuseFormState = null;
            // The stored record is loaded first only so its window bounds can be reused when the
            // form is minimized now.
            ContentLibraryUtility.LoadPowerReuseFormSetting(ActionID.PowerReuseForm, out previousPowerReuseFormState);

            // The expanded state is taken from whether the left panel is visible.
            currentPowerReuseFormState.IsLastExpanded = this.PRPanel.Visible;
            // A minimized window has no useful bounds. In that case the bounds saved earlier are
            // carried over when the earlier load returned a value; otherwise they stay empty.
            if (this.WindowState != FormWindowState.Minimized)
            {
                currentPowerReuseFormState.LastFormLocation = this.Location;
                currentPowerReuseFormState.LastFormWindowState = this.WindowState;
                currentPowerReuseFormState.LastFormSize = this.Size;
            }
            else if (previousPowerReuseFormState != null)
            {
                currentPowerReuseFormState.LastFormLocation = previousPowerReuseFormState.LastFormLocation;
                currentPowerReuseFormState.LastFormWindowState = previousPowerReuseFormState.LastFormWindowState;
                currentPowerReuseFormState.LastFormSize = previousPowerReuseFormState.LastFormSize;
            }
            // The left pane size and the two message flags are saved in every window state,
            // including minimized.
            currentPowerReuseFormState.LastLeftPaneSize = this.PRPanel.Size;
            currentPowerReuseFormState.IsShowSaveDDMess = IsShowSaveDDMess;
            currentPowerReuseFormState.IsShowTipForm = IsShowTipForm;
            // The returned value is the save result; the earlier load's result is not used.
            isSaveSuccess = ContentLibraryUtility.SavePowerReuseFormSetting(currentPowerReuseFormState, ActionID.SavePowerReuseFormToDB);
            return isSaveSuccess;
        }

        private bool LoadPowerReuseFormSetting()
        {
            bool isLoadSuccess = false;
            PowerReuseFormLastParam lastPRFormInfo = null;
            isLoadSuccess = ContentLibraryUtility.LoadPowerReuseFormSetting(ActionID.PowerReuseForm, out lastPRFormInfo);
            // The record is applied whenever one comes back, whatever the load reported, and the
            // method returns the load result.
            if (lastPRFormInfo != null)
            {
                this.PRPanel.Visible = lastPRFormInfo.IsLastExpanded;
                // Point.IsEmpty is true only at (0,0), so a window saved exactly at the screen
                // origin is treated as having no location and is centered.
                if (!lastPRFormInfo.LastFormLocation.IsEmpty)
                {
                    // Manual start position is needed, otherwise the form's StartPosition would
                    // override the restored Location when it is shown.
                    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    this.Location = lastPRFormInfo.LastFormLocation;
                    this.WindowState = lastPRFormInfo.LastFormWindowState;
                }
                else 
                {
                    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    this.WindowState = FormWindowState.Normal;
                }
                // A 0x0 size counts as empty and leaves the current size in place; the same goes
                // for the left pane.
                if (!lastPRFormInfo.LastFormSize.IsEmpty) this.Size = lastPRFormInfo.LastFormSize;
                if (!lastPRFormInfo.LastLeftPaneSize.IsEmpty) this.PRPanel.Size = lastPRFormInfo.LastLeftPaneSize;
                IsShowSaveDDMess = lastPRFormInfo.IsShowSaveDDMess;
                IsShowTipForm = lastPRFormInfo.IsShowTipForm;
            }
            return isLoadSuccess;
        }

        private bool SavePRLibrarySetting()
        {
            bool isSaveSuccess = false;
            LibraryFormLastParam currentPRLibraryState;
            // The stored record is loaded and updated, so when the selection gives no usable
            // category the previous LastSelectedNodeID is saved again unchanged.
            if (!ContentLibraryUtility.LoadLibaryFormSetting(ActionID.LibraryForm, out currentPRLibraryState)) 
            {
                return false;
            }

            PRTreenode selectedTreeNode = (PRTreenode)this.LibrarytreeView.SelectedNode;
            if (selectedTreeNode != null)
            {
                // A folder that has subfolders records its own category unless it sits at level 0.
                // A folder without subfolders records its parent's category, again skipping a
                // parent at level 0.
                if (selectedTreeNode.NodeType == PRNodeType.FolderWithSubFolder)
                {
                    if (selectedTreeNode.Level != 0)
                    {
                        CategoryInfo CategoryInfoData = selectedTreeNode.Tag as CategoryInfo;
                        currentPRLibraryState.LastSelectedNodeID = CategoryInfoData.CategoryID;
                    }
                }
                else if(selectedTreeNode.NodeType == PRNodeType.FolderWithNoSub)
                {
                    if (selectedTreeNode.Parent != null)
                    {
                        if (selectedTreeNode.Parent.Level != 0)
                        {
                            CategoryInfo CategoryInfoData = selectedTreeNode.Parent.Tag as CategoryInfo;
                            currentPRLibraryState.LastSelectedNodeID = CategoryInfoData.CategoryID;
                        }
                    }
                }
            }

            isSaveSuccess = ContentLibraryUtility.SaveLibaryFormSetting(currentPRLibraryState, ActionID.SavePRLibraryToDB);
            return isSaveSuccess;
        }

        private bool LoadPRLibrarySetting()
        {
            bool isLoadSuccess = false;
            LibraryFormLastParam lastPRLibrary = null;
            isLoadSuccess = ContentLibraryUtility.LoadLibaryFormSetting(ActionID.LibraryForm, out lastPRLibrary);
            if (lastPRLibrary != null)
            {
                // A null or empty ID skips the restore, leaving the tree's current selection.
                if ((lastPRLibrary.LastSelectedNodeID != null) && (lastPRLibrary.LastSelectedNodeID != ""))
                {
                    TreeNode result;
                    // The search starts from the tree's TopNode, and the node is used only when
                    // the lookup succeeds and returns a node.
                    if (ContentLibraryUtility.GetFolderNodeByID(lastPRLibrary.LastSelectedNodeID, this.LibrarytreeView.TopNode, out result))
                    {
                        if (result != null)
                        {
                            this.LibrarytreeView.SelectedNode = result;
                            // Expanding the restored node shows its children right away.
                            this.LibrarytreeView.SelectedNode.Expand();
                        }
                    }
                }
            }
            return isLoadSuccess;
        }

        private bool SavePRDataSetting()
        {
            bool isSaveSuccess = false;
            LibraryFormLastParam currentPRDataState;
            // As with the library settings, the record is loaded first so an unchanged selection
            // keeps its stored ID.
            if (!ContentLibraryUtility.LoadLibaryFormSetting(ActionID.DataForm, out currentPRDataState))
            {
                return false;
            }
            if (this.PRNavigationPane.Items.Count > 0)
            {
                if (this.PRNavigationPane.SelectedPanel != null)
                {
                    if (this.PRNavigationPane.SelectedPanel.ParentItem != null)
                    {
                        // The selected navigation panel's parent button carries a TreeNode in its
                        // Tag, and that node's CategoryInfo gives the ID to store.
                        TreeNode selectedTreeNode = this.PRNavigationPane.SelectedPanel.ParentItem.Tag as TreeNode;
                        if (selectedTreeNode != null)
                        {
                            CategoryInfo CategoryInfoData = selectedTreeNode.Tag as CategoryInfo;
                            currentPRDataState.LastSelectedNodeID = CategoryInfoData.CategoryID;
                        }
                    }
                }
            }

            isSaveSuccess = ContentLibraryUtility.SaveLibaryFormSetting(currentPRDataState, ActionID.SavePRDataToDB);
            return isSaveSuccess;
        }

        private bool LoadPRDataSetting()
        {
            bool isLoadSuccess = false;
            LibraryFormLastParam lastPRDataInfo = null;
            isLoadSuccess = ContentLibraryUtility.LoadLibaryFormSetting(ActionID.DataForm, out lastPRDataInfo);
            if (lastPRDataInfo != null)
            {
                if ((lastPRDataInfo.LastSelectedNodeID != null) && (lastPRDataInfo.LastSelectedNodeID != ""))
                {
                    ButtonItem result;
                    // The stored ID is matched against the navigation pane's buttons; a missing
                    // button leaves the pane as it is.
                    if (PowerReuseUtilities.GetButtonItemByID(lastPRDataInfo.LastSelectedNodeID, this.PRNavigationPane, out result))
                    {
                        if (result != null)
                        {
                            // Raising the button's click switches the pane the same way a user
                            // click would. The two RecalcLayout calls then refresh the pane and
                            // its bar for the new selection.
                            result.RaiseClick();
                            this.PRNavigationPane.RecalcLayout();
                            this.PRNavigationPane.NavigationBar.RecalcLayout();
                        }
                    }
                }
            }
            return isLoadSuccess;
        }

        /// <summary>
        /// Check whether the installed Office version supports the data features.
        /// </summary>
        /// <returns> True : data features can be used, False : otherwise </returns>
        private bool CheckOfficeVersionForData()
        {
            bool isUpd2Success = false;
            string errMsg = null;
            OfficeVerType curVerType = ContentLibraryUtility.CheckOfficeVersionForData(out errMsg);
            // The upgrade form is created for every result but shown only for the first two cases
            // below.
            VersionUpgradeForm n_verForm = new VersionUpgradeForm();
            n_verForm.VerErrType = curVerType;
            switch (curVerType)
            {
                // Both of these versions need the upgrade dialog, and data features are allowed
                // only when it closes with OK.
                case OfficeVerType.LessThanOffice2003:
                case OfficeVerType.Offce2003DataHasAddInVer:
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    n_verForm.ShowDialog();
                    if (n_verForm.DialogResult == DialogResult.OK)
                    {
                        isUpd2Success = true;
                    }
                    break;
                // This version is usable as is, with no dialog.
                case OfficeVerType.Offce2003DataHasNoAddInVer:
                    isUpd2Success = true;
                    break;
                // A missing Office registry entry shows the returned error text, if there is any,
                // and returns false. Any version type not listed also returns false.
                case OfficeVerType.NullOfficeRegistryData:
                    if (!String.IsNullOrEmpty(errMsg))
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(errMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
            return isUpd2Success;
        }

        #region Register / UnRegister
        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped at the start of the tick, so the update check runs once per
            // start of timer2.
            timer2.Stop();
            timer2.Enabled = false;
            try
            {
                // An alert opens only when UpdatesAvailable returns 1; any other value does
                // nothing. Any exception from the check or the alert is caught and discarded.
                int IsAskForUpdate = WinAPI.UpdatesAvailable(Product, PRRegistry);
                if (IsAskForUpdate == 1)
                {
                    AlertAskForUpdate m = new AlertAskForUpdate(this);
                    m.Show();
                }
            }
            catch { }
        }

        #endregion

        #region DragDrop
        private void PowerReuseForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] DragPath = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (DragPath != null && DragPath.Length > 0)
                {
                    // Extensions are compared in lowercase, so .USE also matches. Only the first
                    // matching file is handled, because every path through the match returns.
                    foreach (string str in DragPath)
                    {
                        if (str.ToLower().EndsWith(".use"))
                        {
                            this.Activate();
                            // CompareStr checks the dropped file's folder against the open project
                            // folder.
                            bool b_compare = PowerReuseUtilities.CompareStr(Path.GetDirectoryName(str), OpenProPath);
                            // With no project open, the dropped project opens directly. With a
                            // project from another folder, that project must close first, and a
                            // refused close stops the drop. A file from the open project's own
                            // folder does nothing.
                            if (OpenProPath == null || !b_compare)
                            {
                                if ((OpenProPath != null) && (!b_compare))
                                {
                                    if (!this.CloseCurrentProject())
                                    {
                                        return;
                                    }
                                }

                                OpenProjectByXML(str);
                            }
                            return;
                        }
                    }
                }
            }
        }

        private void PowerReuseForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] DragPath = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (DragPath != null && DragPath.Length > 0)
                {
                    foreach (string str in DragPath)
                    {
                        // The Move effect is offered as soon as one dropped path ends in .use. A
                        // drop with no file list gets None.
                        if (str.ToLower().EndsWith(".use"))
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                    }
                }
            }
            else
                e.Effect = DragDropEffects.None;
        } 

        private void LibrarytreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode tn = e.Item as TreeNode;
            // The dragged node becomes the selected node before the drag starts, so later handlers
            // that read SelectedNode see the item being dragged.
            if (LibrarytreeView.SelectedNode != tn)
            {
                LibrarytreeView.SelectedNode = tn;
            }

            GblDragSourceNode = null;
            GblDragSourceNode = e.Item as TreeNode;
            // The bounds of the panel's first control are stored as LibraryDragFrmMouseDown when
            // the drag begins.
            LibraryDragFrmMouseDown = PRPanel.Controls[0].Bounds;
        }

        #endregion

        #endregion

        private void PowerReuseForm_Activated(object sender, EventArgs e)
        {
            // Office07Close is false while this form is active and set true on deactivation, so it
            // follows window focus.
            this.Office07Close = false;
            // Both toolbar state routines run on each activation, so command states match the
            // current document and library selection.
            DD_MenuToolbarControl();
            MenuToolbarControl((PRTreenode)this.LibrarytreeView.SelectedNode);
        }

        private void PowerReuseForm_Deactivate(object sender, EventArgs e)
        {
            this.Office07Close = true;

            ButtonItem paste = this.PR_Paste;
            ButtonItem copy = this.PR_Copy;
            ButtonItem cut = this.PR_Cut;
            ButtonItem t_copy = this.PR_TCopy;
            ButtonItem t_cut = this.PR_TCut;

            // All six clipboard buttons are disabled when focus leaves the form; activation
            // recomputes them.
            this.PR_TPaste.Enabled = t_cut.Enabled = t_copy.Enabled = cut.Enabled = copy.Enabled = paste.Enabled = false;
            // A pending cell edit in the selected navigation panel's grid is committed only for
            // Office 2003 and 2007.
            if (this.OfficeC.OfficeVersion == DataStruct.OfficeVersion.Office2003 ||
                    this.OfficeC.OfficeVersion == DataStruct.OfficeVersion.Office2007)
            {
                NavigationPanePanel selectedPanel = null;
                PRDataGridView grid = null;
                try
                {
                    // A missing panel, or a first control that is not a PRDataGridView, ends in
                    // one of the catch blocks, so deactivation goes on without committing an edit.
                    selectedPanel = PRNavigationPane.SelectedPanel;
                    grid = selectedPanel.Controls[0] as PRDataGridView;
                    if (grid.IsCurrentCellInEditMode)
                        grid.EndEdit();

                }
                catch (NullReferenceException ex)
                {
                    string deEx = ex.ToString();
                }
                catch (IndexOutOfRangeException ex)
                {
                    string deEx = ex.ToString();
                }		
            }
        }

        /// <summary>
        /// Get the names of the documents open in the container
        /// </summary>
        private List<string> GetContainerDocList()
        {
            // With no tabs the method returns null, not an empty list, so callers must check for
            // null.
            List<string> retList = null;
            try
            {
                if (this.OfficeTab.Tabs.Count > 0)
                {
                    retList = new List<string>();
                    string strFileName;
                    foreach (TabItem item in this.OfficeTab.Tabs)
                    {
                        // The NonProjectDoc marker is removed from each tab caption, so the list
                        // holds plain document names.
                        strFileName = item.Text.Replace(Strings.MsgBoxStr.NonProjectDoc, "");
                        retList.Add(strFileName);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            return retList;
        }

        private void PR_Tip_Click(object sender, EventArgs e)
        {
            ShowTipForm();
        }

        private bool ShowTipForm()
        {
            bool isShow = false;
            TipoftheDayForm tipOfDay = new TipoftheDayForm();
            // The dialog starts from the current show-on-start flag, and the user's choice is read
            // back after it closes.
            tipOfDay.IsShowTipForm = IsShowTipForm;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            tipOfDay.ShowDialog();
            IsShowTipForm = tipOfDay.IsShowTipForm;
            // The Tip menu item's check mark is kept equal to the flag that
            // SavePowerReuseFormSetting stores.
            PR_Tip.Checked = IsShowTipForm;
            isShow = true;
            // The dialog always runs modally, so the method always returns true.
            return isShow;
        }

        private void PR_QuickStart_Click(object sender, EventArgs e)
        {
            // Opens the compiled help file in the startup folder at the Quick_Start topic, with
            // the desktop window as owner.
            WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0, "Quick_Start.htm");
        }

        private void PR_Tutorials_Click(object sender, EventArgs e)
        {
            // Passing a web address to Process.Start opens it with the system's default handler
            // for that address type.
            Process.Start("http://www.dralarel.com/webpage/html/tutorials.htm");
        }

        private void PR_BuyNow_Click(object sender, EventArgs e)
        {
            // This opens the product web page in the same way as the tutorials link.
            Process.Start("http://www.dralarel.com");
        }
    }
}
