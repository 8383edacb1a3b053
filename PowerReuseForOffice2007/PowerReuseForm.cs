/*
 * Holds the main window's state: the DotNetBar menu bar, tabs, splitter, panels and button items
 * for its menus and toolbars, an Office container control, two timers and several super tooltips.
 * It also keeps fields for joining the Win32 clipboard viewer chain, for a COPYDATASTRUCT message,
 * for signalling between threads and for the start of a mouse-down drag. Dispose is the only
 * behaviour here: it releases the components container and then the base form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using PowerReuseForOffice2007.Properties;

using DataStruct;
using ContentLibrary;
using FieldManager;
using DataControlUtility;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007 
{
    public partial class PowerReuseForm : Form
    {
        /// <summary>
        /// Win32 sends WM_DRAWCLIPBOARD to the clipboard viewer chain when clipboard contents
        /// change; the value must equal the Windows header constant or incoming messages will never
        /// match it.
        /// </summary>
        private const int WM_DRAWCLIPBOARD = 0x0308;
        /// <summary>
        /// WM_CHANGECBCHAIN is sent when a window leaves the clipboard viewer chain, so a viewer
        /// can relink around the window that left.
        /// </summary>
        private const int WM_CHANGECBCHAIN = 0x030D;

        /// <summary>
        /// The control fields from here down to PreViewItem hold no value until they are assigned,
        /// so using one before it is set throws NullReferenceException.
        /// </summary>
        private DevComponents.DotNetBar.TabItem DataTab;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem LibraryTab;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem BITools;
        private DevComponents.DotNetBar.ButtonItem BIHelp;
        private DevComponents.DotNetBar.ButtonItem PR_About;
        private DevComponents.DotNetBar.Bar PRMenuBar;
        private DevComponents.DotNetBar.ButtonItem BIFile;
        private DevComponents.DotNetBar.ButtonItem PR_Exit;
        private DevComponents.DotNetBar.TabControl PRTab;
        private DevComponents.DotNetBar.TabControl OfficeTab;
        private DevComponents.DotNetBar.PanelEx MSOfficePanel;
        private DevComponents.DotNetBar.ExpandableSplitter PRSplitter;
        private DevComponents.DotNetBar.PanelEx PRPanel;
        private DevComponents.DotNetBar.ButtonItem PRNew;
        private DevComponents.DotNetBar.ButtonItem PR_Open;
        private DevComponents.DotNetBar.ButtonItem PR_NewFile;
        private DevComponents.DotNetBar.ButtonItem PR_NewProject;
        private DevComponents.DotNetBar.ButtonItem prXplorer;
        private DevComponents.DotNetBar.ButtonItem PR_Lib;
        private DevComponents.DotNetBar.ButtonItem PR_Update;
        private DevComponents.DotNetBar.ButtonItem PR_Activation;
        private DevComponents.DotNetBar.ButtonItem PR_Help;
        private DevComponents.DotNetBar.ButtonItem PR_CloseProject;
        private DevComponents.DotNetBar.ButtonItem PR_Restore;
        private DevComponents.DotNetBar.ButtonItem PR_FM;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.TreeView LibrarytreeView;
        private DevComponents.DotNetBar.ButtonItem PR_MoreInfo;
        private DevComponents.DotNetBar.ButtonItem PR_Backup;
        private DevComponents.DotNetBar.ButtonItem PR_OpenFile;
        private DevComponents.DotNetBar.ButtonItem PR_OpenProject;
        private DevComponents.DotNetBar.ButtonItem PR_Rename;
        private DevComponents.DotNetBar.ButtonItem PR_SaveProject;
        private DevComponents.DotNetBar.ButtonItem PR_Properties;
        private DevComponents.DotNetBar.ButtonItem PR_Import;
        private DevComponents.DotNetBar.ButtonItem PR_Export;
        private DevComponents.DotNetBar.ButtonItem BIEdit;
        private DevComponents.DotNetBar.ButtonItem PR_Options;
        private DevComponents.DotNetBar.ButtonItem PR_Cut;
        private DevComponents.DotNetBar.ButtonItem PR_Copy;
        private DevComponents.DotNetBar.ButtonItem PR_Paste;
        private DevComponents.DotNetBar.ButtonItem PR_InsetToDoc;
        private DevComponents.DotNetBar.ButtonItem PR_InsertToFolder;
        private DevComponents.DotNetBar.ButtonItem PR_btnNewField;
        private DevComponents.DotNetBar.ButtonItem PR_TSave;
        private DevComponents.DotNetBar.ButtonItem PR_TCut;
        private DevComponents.DotNetBar.ButtonItem PR_TPaste;
        private DevComponents.DotNetBar.ButtonItem PR_Insert_Doc;
        private DevComponents.DotNetBar.ButtonItem PR_Insert_Folder;
        /// <summary>
        /// The type is fully qualified because its namespace and class share the same name.
        /// </summary>
        private OfficeContainer.OfficeContainer OfficeC;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handlers may touch the form's
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonItem PR_btnNewFolder;
        private DevComponents.DotNetBar.ButtonItem btnItmNewFolder;
        private DevComponents.DotNetBar.ButtonItem btnItmNewField;
        private DevComponents.DotNetBar.NavigationPane PRNavigationPane;
        private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel1;
        private DevComponents.DotNetBar.ButtonItem PR_Delete;
        private DevComponents.DotNetBar.ButtonItem PR_PasteShortcut;
        private DevComponents.DotNetBar.ButtonItem PR_ExportProject;
        private DevComponents.DotNetBar.ButtonItem PR_ExpCurrentFile;
        private DevComponents.DotNetBar.ButtonItem PR_ExpAllFiles;
        private DevComponents.DotNetBar.ButtonItem PR_OpenItem;
        private DevComponents.DotNetBar.ButtonItem PR_TCopy;
        private DevComponents.DotNetBar.ButtonItem PR_NewItem;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem PR_OpenField;
        private DevComponents.DotNetBar.ButtonItem PR_btnNewItem;
        private DevComponents.DotNetBar.ButtonItem PR_MN_Preview;
        private DevComponents.DotNetBar.ButtonItem PR_MN_Print;
        private DevComponents.DotNetBar.ButtonItem PR_DeleteField;
        private DevComponents.DotNetBar.ButtonItem PR_RemoveMarks;
        private DevComponents.DotNetBar.SuperTooltip superTooltipWithLink;
        private DevComponents.DotNetBar.SuperTooltip superTooltip2;
        private DevComponents.DotNetBar.ButtonItem PR_Convert2Static;
        private DevComponents.DotNetBar.ButtonItem PR_DataEdit;
        /// <summary>
        /// Like timer1, this is a UI-thread timer, so a long Tick handler stalls the window.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem PR_Tip;
        private DevComponents.DotNetBar.SuperTooltip superTooltipSubmit;
        private DevComponents.DotNetBar.ButtonItem PR_BuyNow;
        private DevComponents.DotNetBar.ButtonItem PR_QuickStart;
        private DevComponents.DotNetBar.ButtonItem PR_Tutorials;
        private DevComponents.DotNetBar.TabItem PreViewItem;

        /// <summary>
        /// The default is IntPtr.Zero, which in the Win32 protocol means no next viewer exists and
        /// there is nowhere to pass messages on to.
        /// </summary>
        IntPtr NextClipbrdViewer;// 保持着剪贴板内容查看器链中下一个窗口的句柄

        COPYDATASTRUCT MsgStruct;
        string message;

        ActionStruct Acs;
        /// <summary>
        /// Starts explicitly as null, so any reader must check it before enumerating.
        /// </summary>
        ArrayList ParameterData = null;
        /// <summary>
        /// Public so other objects can attach a handler; it stays null until one is assigned, and
        /// invoking it directly while null throws.
        /// </summary>
        public System.EventHandler updateHandler = null;

        /// <summary>
        /// Constructed unsignaled, so any thread calling WaitOne blocks until Set is called; once
        /// set it stays signaled and releases every waiter until Reset.
        /// </summary>
        ManualResetEvent LauchUpdateExeEvent = new ManualResetEvent(false);

        /// <summary>
        /// Like the two delegate fields below, this one is null until assigned and must be checked
        /// before invoking.
        /// </summary>
        private OpenProjectByID openProjectByIdHandler = null;

        private AskRegistry askRegistryHandler = null;

        private MessageHandle messageHandler = null;

        /// <summary>
        /// Defaults to Rectangle.Empty until a mouse-down stores a rectangle here.
        /// </summary>
        private Rectangle DD_DragBoxFromMouseDown;
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int MouseDownRowIndex;
        public String[] ProInfo;
        /// <summary>
        /// Null until a thread is created; a Thread object can be started only once, so a second
        /// run needs a new instance.
        /// </summary>
        private Thread WatcherThread;
        #region 属性

        #endregion
        
        #region 方法---初始化与释放

        /// <summary>
        /// Follows the standard dispose pattern: disposing is true for an explicit Dispose call and
        /// false when run from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, because during
            // finalization they may already have been collected; the null check covers a form that
            // never created the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called last so the base Form can release its window handle and child controls after
            // the components are released.
            base.Dispose(disposing);
        }

        # endregion

    }
}
