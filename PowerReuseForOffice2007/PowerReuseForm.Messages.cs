using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The window procedure: the text commands Project Explorer sends by WM_COPYDATA, "&lt;ActionID name or number&gt;#&lt;project
    /// ID&gt;#...". Each command is taken off the message and done after the explorer's send has returned (BeginInvoke);
    /// the reply its DefWndProc waits for is sent from a worker thread, and what the main window does after the explorer's
    /// part comes back to this window's thread.
    /// </summary>
    public partial class PowerReuseForm : Form
    {
        protected override void DefWndProc(ref Message m)
        {
            if (m.Msg != WinAPI.WM_COPYDATA)
            {
                base.DefWndProc(ref m);
                return;
            }
            MsgStruct = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
            message = MsgStruct.lpData;
            string[] Command = message.Split('#');
            ActionID CommandID;
            try
            {
                CommandID = (ActionID)Enum.Parse(typeof(ActionID), Command[0], true);
            }
            catch (ArgumentException)
            {
                return;
            }
            messageHandler = () => DealCommand(CommandID, Command);
            BeginInvoke(messageHandler);
        }

        private void DealCommand(ActionID CommandID, string[] Command)
        {
            string ProjectID = Command.Length > 1 ? Command[1] : "";
            bool IsOpen = OpenProID != null && OpenProID.Length > 0 && OpenProID == ProjectID;
            switch (CommandID)
            {
                case ActionID.OpenProject:          // OpenProject#id[#document]: the project opened here tells the explorer itself (Refresh_prXplore)
                    if (!IsOpen)
                        OpenProject(ProjectID);
                    foreach (TabItem Tab in OfficeTab.Tabs)
                        if (Command.Length > 2 && Tab.Text == Command[2])
                            OfficeTab.SelectedTab = Tab;
                    Activate();
                    break;
                case ActionID.Restore:              // the explorer restores only while no project is open here
                    ReplyToExplorer(ActionID.Restore + "#" + OpenProID, null);
                    break;
                case ActionID.DelProID:
                    if (IsOpen && !CloseCurrentProject())
                        ReplyToExplorer(ActionID.DeleteProFromTree + "#" + ProjectID + "#" + Strings.MsgBoxStr.OperationFailMsg, null);
                    else
                        ReplyToExplorer(ActionID.DeleteProFromTree + "#" + ProjectID, null);
                    break;
                case ActionID.ProjectMove:          // the folder is renamed by the explorer, so an open project is closed and opened again under its new path
                    if (IsOpen && !CloseCurrentProject())
                        ReplyToExplorer(ActionID.RenameProject + "#" + ProjectID + "#" + Strings.MsgBoxStr.OperationFailMsg, null);
                    else
                        ReplyToExplorer(ActionID.RenameProject + "#" + ProjectID, IsOpen ? (MethodInvoker)(() => OpenProject(ProjectID)) : null);
                    break;
                case ActionID.DocumentMove:         // DocumentMove#id#old#new: the document is saved and closed here, then renamed by the explorer
                case ActionID.EditDocumentProperties:
                    foreach (TabItem Tab in OfficeTab.Tabs.Cast<TabItem>().ToList())
                        if (IsOpen && Tab.Text == Command[2])
                        {
                            OfficeC.CloseFile(OpenProPath + Tab.Name, true);
                            OfficeTab.Tabs.Remove(Tab);
                        }
                    ReplyToExplorer(ActionID.DocumentRenamedSuccess + "#" + string.Join("#", Command, 1, Command.Length - 1), RefreshProjectTabs);
                    break;
                case ActionID.AddFID:               // AddFID#id#words#workbooks#presentations: the explorer adds them
                    ReplyToExplorer(ActionID.NewFilesAdded + "#" + ProjectID, RefreshProjectTabs);
                    break;
                case ActionID.PowerPoint_CloseDoc:  // before a delete and a cut, the PowerPoint preview kept in the project folder is closed
                    ClosePowerPointPreview();
                    ReplyToExplorer(ActionID.DeleteDocFromLView + "#" + ProjectID, RefreshProjectTabs);
                    break;
                case ActionID.PowerPoint_CloseCutDoc:
                    ClosePowerPointPreview();
                    ReplyToExplorer(ActionID.CutDocument + "#" + ProjectID, null);
                    break;
                case ActionID.PM_DropDocument:      // the explorer moves the dropped document after the reply; the flag message returns once it has
                    ClosePowerPointPreview();
                    ReplyToExplorer(ActionID.SynchronizeToDanish + "#" + ProjectID,
                        () => ReplyToExplorer(ActionID.DelSynchronizeToDanishFlag + "#" + ProjectID, RefreshProjectTabs));
                    break;
                case ActionID.DOCUMENT_IMPORT_CMD:  // DOCUMENT_IMPORT_CMD#id#file...: imported, pasted or copied by the explorer
                case ActionID._4014:
                    if (IsOpen)
                        ImportDoc(ProjectID, new List<string>(Command).GetRange(2, Command.Length - 2));
                    else
                        RefreshProjectTabs();
                    break;
            }
        }

        /// <summary>Sends the explorer a reply from a worker thread; After runs on this window's thread once the explorer has dealt with it.</summary>
        private void ReplyToExplorer(string Reply, MethodInvoker After)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                PowerReuseUtilities.SendMsgToApplication(GetWindowHandle.FindPEWindow(), Reply);
                if (After != null && !IsDisposed)
                    BeginInvoke(After);
            });
        }

        /// <summary>Brings the open project's tabs in line with its documents: a tab whose document left the project is closed, a new document gets one.</summary>
        private void RefreshProjectTabs()
        {
            if (OpenProID == null || OpenProID.Length == 0)
                return;
            List<DocumentRefInfo> Docs = GetDocList(OpenProID) ?? new List<DocumentRefInfo>();     // none when the project has no document left
            List<string> FileNames = Docs.ConvertAll(Doc => Doc.FileName);
            foreach (TabItem Tab in OfficeTab.Tabs.Cast<TabItem>().ToList())
                if ((Tab.Tag as string ?? "").EndsWith("#" + OpenProID) && !FileNames.Contains(Tab.Name))
                {
                    OfficeC.CloseFile(OpenProPath + Tab.Name, false);
                    OfficeTab.Tabs.Remove(Tab);
                }
            DisplayOfficeTab(Docs, OpenProID, true);
            ShowOffice();
        }

        private void ClosePowerPointPreview()
        {
            if (!IsPreViewing || PreViewItem == null)
                return;
            OfficeC.CloseFile(PreViewItem.Name, false);
            OfficeTab.Tabs.Remove(PreViewItem);
            File.Delete(PreViewItem.Name);
            PreViewItem = null;
            IsPreViewing = false;
        }
    }
}
