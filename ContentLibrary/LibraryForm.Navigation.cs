/*
 * Keeps the library window's navigation buttons, clipboard buttons and preview in step with its
 * tree and list views. The back, forward and up buttons hand the move to the tree view, which
 * reports its history back through the navigation handler so the buttons' enabled state follows
 * it. On activation, the type and menu state is refreshed from whichever of the tree or list has
 * focus; with neither focused, or on deactivation, all six copy, cut and paste buttons are
 * disabled. Preview requests are routed by variety, and only single and all data produce a
 * preview.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using OfficeContainer;
using DataStruct;

namespace ContentLibrary
{
    public partial class LibraryForm : System.Windows.Forms.Form
    {
        #region private ControlMethod

        private void CL_ListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            DataControlUtility.Controls.ListViewEx LV = sender as DataControlUtility.Controls.ListViewEx;
            LV.Refresh();
            // Shortcut keys are turned off only when an item is both selected and focused as the
            // label edit begins.
            if (LV.SelectedItems != null && LV.SelectedItems.Count > 0)
            {
                LV.Refresh();
                if (LV.FocusedItem != null)
                {
                    ISCManager.DisableShortCutKey();
                }
            }
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            this.LibraryTreeView.Up();
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            this.LibraryTreeView.Backward();
        }

        private void btnForward_Click(object sender, System.EventArgs e)
        {
            this.LibraryTreeView.Forward();
        }

        /// <summary>
        /// Called by the tree view with its current state; each flag sets exactly one button.
        /// </summary>
        private void LibraryTreeView_NavigationHandler(bool CanBackward, bool CanForward, bool CanUp)
        {
            this.btnBack.Enabled = CanBackward;
            this.btnForward.Enabled = CanForward;
            this.btnUp.Enabled = CanUp;
        }

        private void btnFolders_Click(object sender, System.EventArgs e)
        {
            // Each click flips the folder panel between shown and hidden.
            this.panelEx1.Visible = !panelEx1.Visible;
        }

        private void LibraryForm_Activated(object sender, EventArgs e)
        {
            if (LibraryTreeView.Focused)
            {
                SelectTypeAndMenu(LibraryTreeView.SelectedNode as DataStruct.PRTreenode);
            }
            else if (CL_ListView.Focused)
            {
                // Uses the focused item rather than the selection; with no focused item nothing is
                // updated, including the clipboard buttons.
                ListViewItem listItem = CL_ListView.FocusedItem;

                if (listItem != null)
                {
                    if (listItem != null)
                    {
                        // A tag that isn't a PRTreenode becomes null and is passed on as null.
                        DataStruct.PRTreenode nodeData = listItem.Tag as DataStruct.PRTreenode;
                        SelectTypeAndMenu(nodeData);
                    }
                }
            }
            else
            {
                this.BtnCopy.Enabled = this.BtnCut.Enabled = this.BtnPaste.Enabled = this.btnItmCopy.Enabled = this.btnItmCut.Enabled = this.btnItmPaste.Enabled = false;
            }
        }

        private void LibraryForm_Deactivate(object sender, EventArgs e)
        {
            this.BtnCopy.Enabled = this.BtnCut.Enabled = this.BtnPaste.Enabled = this.btnItmCopy.Enabled = this.btnItmCut.Enabled = this.btnItmPaste.Enabled = false;
        }

        private void ShowPreView(DataStruct.ShowPreVariety PreViewVariety, string FileName)
        {
            // A null file name becomes an empty string, so the preview arguments never carry null.
            FileName = (FileName == null) ? "" : FileName;

            switch (PreViewVariety)
            {
                case DataStruct.ShowPreVariety.SingleData:
                case DataStruct.ShowPreVariety.AllData:
                    DataControlUtility.ContentLibraryUtility.ShowContainerData(new ShowPreviewArgs()
                    {
                        FileName = FileName,
                        OfficeC = LibPROfficeC,
                        PreViewVariety = PreViewVariety
                    });
                    break;
                // Package and phase files are accepted but show no preview.
                case DataStruct.ShowPreVariety.PackageFile:
                    break;
                case DataStruct.ShowPreVariety.PhaseFile:
                    break;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
