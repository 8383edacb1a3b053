/*
 * Hosts an Office application window inside a Windows Forms user control and passes document,
 * project and editing requests to one of four version-specific wrapper objects. Setting
 * OfficeVersion creates the wrapper for the chosen version and closes and discards the others.
 * Every public method then switches on the stored version and calls only that wrapper. Methods
 * that show or open a document store one of the wrapper's Word, Excel or PowerPoint window handles
 * in OfficeHnd and call SetDimension, which stretches that window over the control using system
 * frame and caption sizes. File events from the active wrapper are raised again through this
 * control's FileOperation event.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Office2000Class;
using OfficeXPClass;
using Office2003Class;
using Office2007Class;
using DataStruct;
using System.ComponentModel;

namespace OfficeContainer
{
    /// <summary>
    /// Office Container
    /// </summary>
    public partial class OfficeContainer : UserControl
    {
        #region Delegate and Events
        /// <summary>
        /// This is the handler signature for FileOperation. It is raised with this control as the
        /// sender.
        /// </summary>
        public delegate void FileOperationDelegte(object sender, FileOperationEventArgs e);
        /// <summary>
        /// This event is raised for file events coming from whichever version wrapper is active.
        /// </summary>
        public event FileOperationDelegte FileOperation;
        #endregion

        #region Field
        /// <summary>
        /// Office 窗口句柄
        /// </summary>
        public int OfficeHnd;

        //外框线宽埋,字幕条高度,窗体标题栏高度,工具窗口标题栏高度.
        private int FrameBorderWidth = SystemInformation.FrameBorderSize.Width;
        /// <summary>
        /// These system metrics are read once, when the control is constructed, so a later change
        /// to window metrics is not picked up by an existing control. SetDimension uses them to
        /// push the embedded window's borders and title bar outside the control's visible area.
        /// </summary>
        private int FrameBorderHeight = SystemInformation.FrameBorderSize.Height;
        /// <summary>
        /// Only the Office 2000, XP and 2003 branches of SetDimension use the caption height and
        /// the tool-window caption height. The Office 2007 branch uses the frame border sizes
        /// alone.
        /// </summary>
        private int CaptionHeight = SystemInformation.CaptionHeight;
        /// <summary>
        /// The tool-window caption height only adds to the height given to the older suites'
        /// windows. It does not move their top edge, which is offset by the frame border and the
        /// normal caption only.
        /// </summary>
        private int ToolWindowCaptionHeight = SystemInformation.ToolWindowCaptionHeight;

        /// <summary>
        /// Office 2000
        /// </summary>
        private Office2000Class.Office2000Class Office2000 = null;
        /// <summary>
        /// Office XP
        /// </summary>
        private OfficeXPClass.OfficeXPClass OfficeXP = null;
        /// <summary>
        /// Office 2003
        /// </summary>
        private Office2003Class.Office2003Class Office2003 = null;
        /// <summary>
        /// Office 2007
        /// </summary>
        private Office2007Class.Office2007Class Office2007 = null;
        #endregion

        /// <summary>
        /// The constructor creates no Office wrapper. A wrapper comes into being only through the
        /// OfficeVersion setter, so until that setter runs every dispatch method falls to its
        /// default or empty case.
        /// </summary>
        public OfficeContainer()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// This raises wrapper file events again with this control as the sender. A null event args
        /// object is dropped rather than forwarded.
        /// </summary>
        private void OfficeFileOperation(object sender, FileOperationEventArgs e)
        {
            // Checking the event for null matters because invoking an event that has no
            // subscribers would throw NullReferenceException inside a wrapper's callback.
            if ((this.FileOperation != null) && (e != null))
            {
                // The sender the wrapper supplied is replaced by this control, so subscribers
                // cannot tell which version's wrapper raised the event.
                this.FileOperation(this, e);
            }
        }

        /// <summary>
        /// Close File
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="IsSaved">是否保存</param>
        public bool CloseFile(string FileName, bool IsSaved)
        {
            // FileName and IsSaved are passed through unchanged. The result is whatever the active
            // wrapper reports. It is false for None, for Office2001 and for any other value that
            // has no case.
            bool ReturnValue = false;

            // Methods like this forward to the wrapper for the active version. With no matching
            // version they return false.
            switch (this._OfficeVersion)
            {
                // Each case calls the wrapper that the OfficeVersion setter created for the same
                // enum value. Office2002 is the value that selects the OfficeXP wrapper, and every
                // dispatch method in this control maps it that way.
                case OfficeVersion.Office2000:
                    ReturnValue = this.Office2000.CloseFile(FileName, IsSaved);
                    break;
                case OfficeVersion.Office2002:
                    ReturnValue = this.OfficeXP.CloseFile(FileName, IsSaved);
                    break;
                case OfficeVersion.Office2003:
                    ReturnValue = this.Office2003.CloseFile(FileName, IsSaved);
                    break;
                case OfficeVersion.Office2007:
                    ReturnValue = this.Office2007.CloseFile(FileName, IsSaved);
                    break;
                default:
                    ReturnValue = false;
                    break;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 关闭 Office
        /// </summary>
        /// <param name="NeedSave">是否保存</param>
        public void CloseOffices(bool NeedSave)
        {
            // Unknown and versions that are not listed do nothing here.
            switch (this._OfficeVersion)
            {
                // NeedSave is handed to the wrapper, but the wrapper field itself stays assigned
                // here, unlike in the OfficeVersion setter. Later calls on this control therefore
                // still reach the same wrapper.
                case OfficeVersion.Office2000:
                    this.Office2000.CloseOffices(NeedSave);
                    break;
                case OfficeVersion.Office2002:
                    this.OfficeXP.CloseOffices(NeedSave);
                    break;
                case OfficeVersion.Office2003:
                    this.Office2003.CloseOffices(NeedSave);
                    break;
                case OfficeVersion.Office2007:
                    this.Office2007.CloseOffices(NeedSave);
                    break;
                // Office2001 has an explicit empty case, and None has no case at all, so both
                // leave every wrapper alone.
                case OfficeVersion.Office2001:
                    break;
            }
        }

        /// <summary>
        /// 关闭 Word
        /// </summary>
        public void CloseWord()
        {
            // This returns nothing, so a caller cannot tell whether Word was closed or whether no
            // version was active. Only the Word side is closed, through the active wrapper.
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    this.Office2000.CloseWord();
                    break;
                case OfficeVersion.Office2002:
                    this.OfficeXP.CloseWord();
                    break;
                case OfficeVersion.Office2003:
                    this.Office2003.CloseWord();
                    break;
                case OfficeVersion.Office2007:
                    this.Office2007.CloseWord();
                    break;
                case OfficeVersion.Office2001:
                    break;
            }
        }

        /// <summary>
        /// The result is the wrapper's project-close result, or false when no version case matches.
        /// For each version the preview check comes first and the project close second.
        /// </summary>
        public bool CloseProject()
        {
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // A running Excel preview is closed before the project is closed, for every
                    // version.
                    if (this.IsExcelPreview())
                    {
                        this.Office2000.ClosePreview();
                    }
                    // The preview check goes through IsExcelPreview, which switches on the same
                    // _OfficeVersion again. It therefore queries the same wrapper that this case
                    // then closes.
                    ReturnResult = this.Office2000.CloseProject();
                    break;
                case OfficeVersion.Office2002:
                    if (this.IsExcelPreview())
                    {
                        this.OfficeXP.ClosePreview();
                    }
                    ReturnResult = this.OfficeXP.CloseProject();
                    break;
                case OfficeVersion.Office2003:
                    if (this.IsExcelPreview())
                    {
                        this.Office2003.ClosePreview();
                    }
                    ReturnResult = this.Office2003.CloseProject();
                    break;
                case OfficeVersion.Office2007:
                    if (this.IsExcelPreview())
                    {
                        this.Office2007.ClosePreview();
                    }
                    ReturnResult = this.Office2007.CloseProject();
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Keeps the embedded Office window filling the control whenever the control is resized.
        /// </summary>
        private void OfficeContainer_Resize(object sender, EventArgs e)
        {
            // Resize can fire before OfficeVersion is set or before any document is shown.
            // SetDimension then either does nothing or passes the wrapper a handle of 0.
            SetDimension(this.OfficeHnd);
        }

        /// <summary>
        /// 内容类型
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <returns>文档内容类型</returns>
        public DocumentContentType ContentType(DocType DocType)
        {
            // Only Office 2000, XP and 2003 are asked. Office 2007 and every other version give
            // NoneType.
            DocumentContentType FindReturn = DocumentContentType.NoneType;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // DocType is passed through unchanged, and the wrapper decides what content
                    // type to report for it. NoneType set above also stands as the answer when no
                    // wrapper is asked.
                    FindReturn = this.Office2000.ContentType(DocType);
                    break;
                case OfficeVersion.Office2002:
                    FindReturn = this.OfficeXP.ContentType(DocType);
                    break;
                case OfficeVersion.Office2003:
                    FindReturn = this.Office2003.ContentType(DocType);
                    break;
                default:
                    FindReturn = DocumentContentType.NoneType;
                    break;
            }

            return FindReturn;
        }

        /// <summary>
        /// 删除动态内容
        /// </summary>
        /// <param name="MarkedID">标记ID</param>
        /// <param name="Content">内容</param>
        /// <param name="DeleteContent">是否删除内容</param>
        /// <returns>操作是否成功</returns>
        public bool DeleteDynamic(string MarkedID, string Content, bool DeleteContent)
        {
            // The three DeleteDynamic overloads differ only in what they hand to the wrapper. This
            // one passes a marker ID, content and a delete flag, the next passes nothing, and the
            // third passes a document type. Each returns the wrapper's result, or false when no
            // version case matches.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.DeleteDynamic(MarkedID, Content, DeleteContent);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.DeleteDynamic(MarkedID, Content, DeleteContent);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.DeleteDynamic(MarkedID, Content, DeleteContent);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.DeleteDynamic(MarkedID, Content, DeleteContent);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 删除动态内容
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool DeleteDynamic()
        {
            // This overload gives the wrapper no marker, content or document type, so the wrapper
            // alone decides what is deleted.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.DeleteDynamic();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.DeleteDynamic();
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.DeleteDynamic();
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.DeleteDynamic();
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 删除动态内容
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <returns>操作是否成功</returns>
        public bool DeleteDynamic(DocType DocType)
        {
            // This overload narrows the deletion to one document type. The result is false both
            // when the wrapper fails and when no version is active.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.DeleteDynamic(DocType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.DeleteDynamic(DocType);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.DeleteDynamic(DocType);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.DeleteDynamic(DocType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        ///  显示出报表文档或模板在应用程序中
        /// </summary>
        /// <param name="XMLName">XML名称</param>
        /// <param name="ShowMenu">是否显示菜单</param>
        /// <param name="ReadOnly">是否只读</param>
        /// <returns>显示是否成功</returns>
        public bool DisplayAcessData(string XMLName, bool ShowMenu, bool ReadOnly)
        {
            // This differs from DisplayOffice and OpenProject in two ways: it also gives the
            // wrapper the control's Bounds, and it always embeds the Word window.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // The wrapper gets this control's handle and Bounds as the parent and the area
                    // to fill. Reading Handle creates the control's window if it does not exist
                    // yet. IntPtr.ToInt32 throws OverflowException if the handle value does not
                    // fit in 32 bits.
                    ReturnResult = this.Office2000.DisplayAcessData(this.Handle.ToInt32(), this.Bounds, XMLName, ShowMenu, ReadOnly);
                    // Report data is always shown in the Word window, so OfficeHnd is taken from
                    // WordWnd whatever the data is.
                    OfficeHnd = this.Office2000.WordWnd;
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.DisplayAcessData(this.Handle.ToInt32(), this.Bounds, XMLName, ShowMenu, ReadOnly);
                    OfficeHnd = this.OfficeXP.WordWnd;
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.DisplayAcessData(this.Handle.ToInt32(), this.Bounds, XMLName, ShowMenu, ReadOnly);
                    OfficeHnd = this.Office2003.WordWnd;
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.DisplayAcessData(this.Handle.ToInt32(), this.Bounds, XMLName, ShowMenu, ReadOnly);
                    OfficeHnd = this.Office2007.WordWnd;
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            // SetDimension runs on every path. On the default path OfficeHnd keeps whatever handle
            // an earlier display or open stored, but SetDimension has no case for None or
            // Office2001 anyway, so nothing is moved.
            SetDimension(this.OfficeHnd);
            return ReturnResult;
        }

        /// <summary>
        /// 展现的对象
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="DocType">文件类型</param>
        /// <param name="HostHandle">宿主句柄</param>
        /// <param name="InProject">是否放在项目中</param>
        /// <returns>操作是否成功</returns>
        public bool DisplayOffice(string FileName, DocType DocType, int HostHandle, bool InProject)
        {
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // This control's own handle is passed to the wrapper as the host window.
                    ReturnResult = this.Office2000.DisplayOffice(FileName, DocType, this.Handle.ToInt32(), InProject);
                    // DocType picks which of the wrapper's three window handles is embedded.
                    // NoneDocType or any other value sets OfficeHnd to 0, and SetDimension still
                    // passes that 0 on to the wrapper.
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2000.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2000.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2000.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.DisplayOffice(FileName, DocType, this.Handle.ToInt32(), InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.OfficeXP.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.OfficeXP.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.OfficeXP.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.DisplayOffice(FileName, DocType, this.Handle.ToInt32(), InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2003.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2003.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2003.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.DisplayOffice(FileName, DocType, this.Handle.ToInt32(), InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2007.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2007.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2007.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            // On the default path OfficeHnd is not reassigned, so it still holds the handle from
            // the last successful display, load or open.
            SetDimension(this.OfficeHnd);
            return ReturnResult;
        }

        /// <summary>
        /// Export Project
        /// </summary>
        /// <param name="ProjectFile">项目文件路径</param>
        /// <param name="ExportFile">导出文件路径</param>
        /// <returns>操作是否成功</returns>
        public bool ExportProject(string[] ProjectFile, string[] ExportFile)
        {
            // Both arrays go to the wrapper as they are. No null or length check is made in this
            // control.
            bool ReturnValue = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnValue = this.Office2000.ExportProject(ProjectFile, ExportFile);
                    break;
                case OfficeVersion.Office2002:
                    ReturnValue = this.OfficeXP.ExportProject(ProjectFile, ExportFile);
                    break;
                case OfficeVersion.Office2003:
                    ReturnValue = this.Office2003.ExportProject(ProjectFile, ExportFile);
                    break;
                case OfficeVersion.Office2007:
                    ReturnValue = this.Office2007.ExportProject(ProjectFile, ExportFile);
                    break;
                default:
                    ReturnValue = false;
                    break;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 查找与替换
        /// </summary>
        /// <param name="FileNames">文件名列表</param>
        /// <param name="DocumentType">文档类型</param>
        /// <param name="RangeStartX">范围起始坐标X</param>
        /// <param name="RangeStartY">范围起始坐标Y</param>
        /// <param name="RangeEndX">范围结束坐标X</param>
        /// <param name="RangeEndY">范围结束坐标Y</param>
        /// <param name="StringFind">需要查找的字符串</param>
        /// <param name="StringReplace">需要替换的字符串</param>
        /// <param name="ReplaceOption">替换方式</param>
        /// <returns>操作是否成功</returns>
        public bool FindAndReplace(ref string[] FileNames, ref DocType[] DocumentType, int RangeStartX, int RangeStartY, int RangeEndX, int RangeEndY, string StringFind, string StringReplace, ReplaceOption ReplaceOption)
        {
            // FileNames and DocumentType are ref parameters, so the wrapper may replace either
            // array and the caller sees the new arrays afterwards. On the default path both arrays
            // are left as the caller passed them. The range coordinates and the find and replace
            // strings pass through unchanged.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.FindAndReplace(ref FileNames, ref DocumentType, RangeStartX, RangeStartY, RangeEndX, RangeEndY, StringFind, StringReplace, ReplaceOption);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.FindAndReplace(ref FileNames, ref DocumentType, RangeStartX, RangeStartY, RangeEndX, RangeEndY, StringFind, StringReplace, ReplaceOption);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.FindAndReplace(ref FileNames, ref DocumentType, RangeStartX, RangeStartY, RangeEndX, RangeEndY, StringFind, StringReplace, ReplaceOption);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.FindAndReplace(ref FileNames, ref DocumentType, RangeStartX, RangeStartY, RangeEndX, RangeEndY, StringFind, StringReplace, ReplaceOption);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 获得选择内容
        /// </summary>
        /// <param name="SourceType">Xml来源类型</param>
        /// <param name="DataType">内容类型</param>
        /// <param name="IsText">是否返回文本</param>
        /// <param name="Content">内容</param>
        /// <param name="ContentType">文档内容类型</param>
        /// <returns>内容，内容类型</returns>
        public bool GetSelectedContent(SourceXmlType SourceType, DataType DataType, bool IsText, ref string Content, out DocumentContentType ContentType)
        {
            // Content is ref on most paths, but Office 2003 SP1 and Office 2007 pass it as out. On
            // those two paths the value the caller passed in is discarded rather than read.
            bool ReturnResult = false;
            // ContentType is an out parameter, and the default and unmatched-suite paths never
            // assign it. Presetting it here satisfies definite assignment and gives those paths
            // NoneType.
            ContentType = DocumentContentType.NoneType;

            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // Office 2000 and XP do not receive DataType.
                    ReturnResult = this.Office2000.GetSelectedContent(SourceType, IsText, ref Content, out ContentType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.GetSelectedContent(SourceType, IsText, ref Content, out ContentType);
                    break;
                case OfficeVersion.Office2003:
                    // On Office 2003 the call depends on OfficeSuit. SP1 uses the overload that
                    // takes DataType and writes Content as out. SP2, SP3, Professional and None
                    // use the ref overload, which ignores DataType. OfficeSuit defaults to
                    // Default, which none of these cases match, so it must be set before this call
                    // or the call returns false.
                    switch (this.OfficeSuit)
                    {
                        case OfficeProductVersion.OfficeVersionSP1:
                            // Content is cleared first, so it is already empty before the out
                            // overload assigns it.
                            Content = "";
                            ReturnResult = this.Office2003.GetSelectedContent(SourceType, DataType, IsText, out Content, out ContentType);
                            break;
                        case OfficeProductVersion.OfficeVersionSP2:
                        case OfficeProductVersion.OfficeVersionSP3:
                        case OfficeProductVersion.OfficeVersionProfessional:
                        case OfficeProductVersion.OfficeVersionNone:
                            ReturnResult = this.Office2003.GetSelectedContent(SourceType, IsText, ref Content, out ContentType);
                            break;
                        default:
                            ReturnResult = false;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    // Office 2007 always uses the DataType overload and writes Content as out,
                    // whatever OfficeSuit is.
                    ReturnResult = this.Office2007.GetSelectedContent(SourceType, DataType, IsText, out Content, out ContentType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }
            return ReturnResult;
        }

        /// <summary>
        /// 获得选择内容
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <param name="IsText">是否返回文本</param>
        /// <param name="Content">内容</param>
        /// <param name="StartPlace">开始位置</param>
        /// <param name="EndPlace">结束位置</param>
        /// <param name="ContentType">文档内容类型</param>
        /// <returns>内容</returns>
        public bool GetSelectedContent(DocType DocType, bool IsText, ref string Content, out int StartPlace, out int EndPlace, out DocumentContentType ContentType)
        {
            bool ReturnResult = false;
            // The out values are preset, so versions that are not listed, and suites that fall to
            // the default case, still return defined zeros and NoneType.
            StartPlace = 0;
            EndPlace = 0;
            ContentType = DocumentContentType.NoneType;

            // Office 2000 and XP use a four-argument wrapper overload keyed on DocType that
            // reports no positions. For them StartPlace and EndPlace stay 0.
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.GetSelectedContent(DocType, IsText, ref Content, out ContentType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.GetSelectedContent(DocType, IsText, ref Content, out ContentType);
                    break;
                case OfficeVersion.Office2003:
                    // StartPlace and EndPlace are filled only on Office 2003 SP1 and Office 2007.
                    // Every other path leaves them at the 0 set above.
                    switch (this.OfficeSuit)
                    {
                        case OfficeProductVersion.OfficeVersionSP1:
                            Content = "";
                            ReturnResult = this.Office2003.GetSelectedContent(DocType, IsText, out Content, out StartPlace, out EndPlace, out ContentType);
                            break;
                        case OfficeProductVersion.OfficeVersionSP2:
                        case OfficeProductVersion.OfficeVersionSP3:
                        case OfficeProductVersion.OfficeVersionProfessional:
                        case OfficeProductVersion.OfficeVersionNone:
                            ReturnResult = this.Office2003.GetSelectedContent(DocType, IsText, ref Content, out ContentType);
                            break;
                        default:
                            ReturnResult = false;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.GetSelectedContent(DocType, IsText, out Content, out StartPlace, out EndPlace, out ContentType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }
            return ReturnResult;
        }

        /// <summary>
        /// 全局更新
        /// </summary>
        /// <param name="MarkedID">标记ID</param>
        /// <param name="OldValue">原始值</param>
        /// <param name="ChangedValue">变化值</param>
        /// <param name="FileName">文件名</param>
        /// <param name="DocumentType">文档类型</param>
        /// <param name="StartPlace">开始位置</param>
        /// <param name="EndPlace">结束位置</param>
        /// <returns>操作是否成功</returns>
        public bool GlobalUpdate(string MarkedID, string OldValue, string ChangedValue, ref string[] FileName, ref DocType[] DocumentType, out int StartPlace, out int EndPlace)
        {
            // StartPlace and EndPlace are preset only so the out parameters are assigned on the
            // default path. Every matching case passes them straight to the wrapper, which must
            // overwrite them.
            bool ReturnResult = false;
            StartPlace = 0;
            EndPlace = 0;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // As in FindAndReplace, FileName and DocumentType are ref arrays that may come
                    // back replaced by the wrapper. The marker ID and the old and new values are
                    // passed by value.
                    ReturnResult = this.Office2000.GlobalUpdate(MarkedID, OldValue, ChangedValue, ref FileName, ref DocumentType, out StartPlace, out EndPlace);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.GlobalUpdate(MarkedID, OldValue, ChangedValue, ref FileName, ref DocumentType, out StartPlace, out EndPlace);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.GlobalUpdate(MarkedID, OldValue, ChangedValue, ref FileName, ref DocumentType, out StartPlace, out EndPlace);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.GlobalUpdate(MarkedID, OldValue, ChangedValue, ref FileName, ref DocumentType, out StartPlace, out EndPlace);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 是否有动态内容
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <returns>操作是否成功</returns>
        public bool HasDynamicData(DocType DocType)
        {
            // The wrapper method is named HasDynamic, and this control only forwards to it under
            // another name. A version without a case reports no dynamic data.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.HasDynamic(DocType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.HasDynamic(DocType);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.HasDynamic(DocType);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.HasDynamic(DocType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 是否有编辑选区
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <returns>操作是否成功</returns>
        public bool HasSelection(DocType DocType)
        {
            // False is returned both when the wrapper finds no selection and when no version is
            // active, so callers cannot tell the two apart from the result.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.HasSelection(DocType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.HasSelection(DocType);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.HasSelection(DocType);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.HasSelection(DocType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }
        
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <param name="Content">内容</param>
        /// <param name="IsDynamic">是否动态</param>
        /// <returns>操作是否成功</returns>
        public bool InsertData(DocType DocType, string Content, int IsDynamic)
        {
            // This overload takes IsDynamic as an int, and the next takes IsClear as a bool. The
            // C# compiler picks the overload by the type of the third argument, so an integer such
            // as 0 or 1 reaches this one and true or false reaches the other.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.InsertData(DocType, Content, IsDynamic);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.InsertData(DocType, Content, IsDynamic);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.InsertData(DocType, Content, IsDynamic);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.InsertData(DocType, Content, IsDynamic);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <param name="Content">内容</param>
        /// <param name="IsClear">是否清除</param>
        /// <returns>操作是否成功</returns>
        public bool InsertData(DocType DocType, string Content, bool IsClear)
        {
            // IsClear is passed through unchanged, and what clearing does is decided inside the
            // wrapper. The result follows the same false-on-no-version rule as every dispatch
            // method here.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.InsertData(DocType, Content, IsClear);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.InsertData(DocType, Content, IsClear);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.InsertData(DocType, Content, IsClear);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.InsertData(DocType, Content, IsClear);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 已修改文档
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <returns>操作是否成功</returns>
        public bool IsFileChanged(string FileName)
        {
            // Passing a file name asks the wrapper about that one file. The parameterless overload
            // below asks the wrapper without naming a file. A false result may also mean that no
            // version is active.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.IsFileChanged(FileName);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.IsFileChanged(FileName);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.IsFileChanged(FileName);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.IsFileChanged(FileName);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 文件是否已修改
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool IsFileChanged()
        {
            // This asks the wrapper with no file name. As with every dispatch method, None and
            // Office2001 report false.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.IsFileChanged();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.IsFileChanged();
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.IsFileChanged();
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.IsFileChanged();
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// This asks the active wrapper whether a preview is showing. With no active version it
        /// returns false.
        /// </summary>
        public bool IsExcelPreview()
        {
            // CloseProject calls this so that a running preview can be shut before the project is
            // closed. The wrapper method being asked is IsPreview.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.IsPreview();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.IsPreview();
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.IsPreview();
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.IsPreview();
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 判断项目是否已改变
        /// </summary>
        /// <param name="FileNames">工程文件</param>
        /// <returns>操作是否成功</returns>
        public bool IsProjectChanged(string[] FileNames)
        {
            // FileNames is handed to the wrapper unchanged, with no null or empty check in this
            // control. False means either unchanged or no active version.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.IsProjectChanged(FileNames);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.IsProjectChanged(FileNames);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.IsProjectChanged(FileNames);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.IsProjectChanged(FileNames);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 载入Office文档
        /// </summary>
        /// <param name="FileName">需要打开的文件名</param>
        /// <param name="DocType">文档类型</param>
        /// <param name="ReadOnly">是否只读</param>
        /// <param name="InProject">是否在项目中</param>
        /// <returns>操作是否成功</returns>
        public bool LoadOfficeDocument(string FileName, DocType DocType, bool ReadOnly, bool InProject)
        {
            bool ReturnResult = false;
            if (!File.Exists(FileName))
            {
                ReturnResult = false;
            }
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // Besides this control's handle, the wrapper receives the file name and the
                    // ReadOnly and InProject flags in that order.
                    ReturnResult = this.Office2000.LoadOfficeDocument(this.Handle.ToInt32(), FileName, ReadOnly, InProject);
                    // As in OpenProject, DocType selects only which wrapper window is sized
                    // afterwards. The wrapper call itself does not receive DocType.
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2000.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2000.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2000.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.LoadOfficeDocument(this.Handle.ToInt32(), FileName, ReadOnly, InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.OfficeXP.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.OfficeXP.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.OfficeXP.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.LoadOfficeDocument(this.Handle.ToInt32(), FileName, ReadOnly, InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2003.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2003.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2003.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.LoadOfficeDocument(this.Handle.ToInt32(), FileName, ReadOnly, InProject);
                    switch (DocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2007.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2007.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2007.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                // Office_2001 leaves ReturnResult false and OfficeHnd unchanged. Because this
                // switch has no default case, Unknown behaves the same way.
                case OfficeVersion.Office2001:
                    break;
            }
            // This is reached even when loading fails, so the window held in OfficeHnd is resized
            // either way.
            SetDimension(this.OfficeHnd);
            // The result comes only from a wrapper load call. Paths that call no wrapper return
            // the false set at the start of the method.
            return ReturnResult;
        }

        /// <summary>
        /// 做记号
        /// </summary>
        /// <param name="MarkedID">标记ID</param> 
        /// <param name="MarkType">操作类型</param> 
        /// <param name="FileName">File Name</param> 
        /// <param name="DocumentType">文件类型</param> 
        /// <param name="ReturnID">返回ID</param> 
        /// <param name="StartPlace">开始位置</param> 
        /// <param name="EndPlace">结束位置</param> 
        /// <param name="Content">内容</param> 
        /// <returns>操作是否成功</returns>
        public bool MakeMarked(string MarkedID, SurpportDataType MarkType, string FileName, DocType DocumentType, out int ReturnID, out int StartPlace, out int EndPlace, out string Content)
        {
            bool ReturnResult = false;
            // The outputs are preset, so an unmatched version returns ID 0, positions 0 and empty
            // content.
            ReturnID = 0;
            StartPlace = 0;
            EndPlace = 0;
            Content = "";
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // MarkedID, MarkType, FileName and DocumentType go in. ReturnID, the two
                    // positions and Content come back from the wrapper and overwrite the presets.
                    ReturnResult = this.Office2000.MakeMarked(MarkedID, MarkType, FileName, DocumentType, out ReturnID, out StartPlace, out EndPlace, out Content);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.MakeMarked(MarkedID, MarkType, FileName, DocumentType, out ReturnID, out StartPlace, out EndPlace, out Content);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.MakeMarked(MarkedID, MarkType, FileName, DocumentType, out ReturnID, out StartPlace, out EndPlace, out Content);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.MakeMarked(MarkedID, MarkType, FileName, DocumentType, out ReturnID, out StartPlace, out EndPlace, out Content);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }
            return ReturnResult;
        }

        /// <summary>
        /// 移动数据项
        /// </summary>
        /// <param name="FirstItemName">第一个数据项名称</param>
        /// <param name="SecondItemName">第二个数据名称</param>
        /// <returns>操作是否成功</returns>
        public bool MoveDataItem(string FirstItemName, string SecondItemName)
        {
            // Both item names go to the wrapper in the order given. The result is false for any
            // version without a case.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.MoveDataItem(FirstItemName, SecondItemName);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.MoveDataItem(FirstItemName, SecondItemName);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.MoveDataItem(FirstItemName, SecondItemName);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.MoveDataItem(FirstItemName, SecondItemName);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Open a Project
        /// </summary>
        /// <param name="ProjectPath">The path of project</param>
        /// <param name="ProjectFile">Project items</param>
        /// <param name="IsReadOnly">Is Read Only?</param>
        /// <returns>Open In normal way is True.</returns>
        public bool OpenProject(int HostHandle, string ProjectPath, string[] ProjectFile, bool IsReadOnly)
        {
            bool ReturnValue = false;
            DocType TmpDocType = DocType.NoneDocType;
            // The window handle to embed is chosen from the first project file's extension.
            // ProjectFile must not be null, because Length is read before anything else.
            if (ProjectFile.Length > 0)
            {
                // Only the first entry is examined. For example, ProjectFile {"a.DOC", "b.xls"}
                // gives WordDocType, because the extension is lowercased, so the Word window is
                // sized even though the second file is a workbook.
                TmpDocType = this.RetrieveDocTypeFromContents(ProjectFile[0]);
            }
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnValue = this.Office2000.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, IsReadOnly);
                    // The wrapper exposes separate Word, Excel and PowerPoint windows. The
                    // document type only decides which one becomes OfficeHnd for sizing, and an
                    // unrecognised type gives 0.
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2000.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2000.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2000.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2002:
                    ReturnValue = this.OfficeXP.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.OfficeXP.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.OfficeXP.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.OfficeXP.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2003:
                    ReturnValue = this.Office2003.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2003.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2003.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2003.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    ReturnValue = this.Office2007.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2007.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2007.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2007.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                default:
                    ReturnValue = false;
                    break;
            }
            // SetDimension runs even when the wrapper's OpenProject returns false. It uses
            // whatever handle the inner switch chose, which is 0 for an unrecognised first file.
            SetDimension(this.OfficeHnd);
            return ReturnValue;
        }

        /// <summary>
        /// Open a Project
        /// </summary>
        /// <param name="ProjectPath">The path of project</param>
        /// <param name="ProjectFile">Project items</param>
        /// <param name="DisplayFile">File Path which to display</param>
        /// <param name="IsReadOnly">Is Read Only?</param>
        /// <returns>Open In normal way is True.</returns>
        public bool OpenProject(int HostHandle, string ProjectPath, string[] ProjectFile, string DisplayFile, bool IsReadOnly)
        {
            bool ReturnValue = false;
            DocType TmpDocType = DocType.NoneDocType;
            // Here the handle is chosen from DisplayFile, but only when ProjectFile has at least
            // one entry. With an empty list the type stays NoneDocType and OfficeHnd becomes 0.
            if (ProjectFile.Length > 0)
            {
                // For example, DisplayFile "report.PPTX" with a non-empty ProjectFile gives
                // PPTDocType, so the wrapper's PowerPoint window is the one sized. DisplayFile is
                // never checked for null, so a null DisplayFile here throws when its extension is
                // lowercased.
                TmpDocType = this.RetrieveDocTypeFromContents(DisplayFile);
            }
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // Unlike the four-argument overload, the wrapper also receives DisplayFile, so
                    // the wrapper can choose which project item to show.
                    ReturnValue = this.Office2000.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, DisplayFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2000.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2000.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2000.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2002:
                    ReturnValue = this.OfficeXP.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, DisplayFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.OfficeXP.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.OfficeXP.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.OfficeXP.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2003:
                    ReturnValue = this.Office2003.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, DisplayFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2003.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2003.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2003.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    ReturnValue = this.Office2007.OpenProject(this.Handle.ToInt32(), ProjectPath, ProjectFile, DisplayFile, IsReadOnly);
                    switch (TmpDocType)
                    {
                        case DocType.WordDocType:
                            OfficeHnd = this.Office2007.WordWnd;
                            break;
                        case DocType.ExcelDocType:
                            OfficeHnd = this.Office2007.ExcelWnd;
                            break;
                        case DocType.PPTDocType:
                            OfficeHnd = this.Office2007.PPTWnd;
                            break;
                        default:
                            OfficeHnd = 0;
                            break;
                    }
                    break;
                default:
                    ReturnValue = false;
                    break;
            }
            SetDimension(this.OfficeHnd);
            return ReturnValue;
        }

        public bool PowerPointPrint()
        {
            // IsOK starts true, so the method reports true whenever the matched case runs without
            // throwing. It takes no result back from the wrapper's print call.
            bool IsOK = true;

            // Any exception from the wrapper is caught and reported as false instead of being
            // thrown.
            try
            {
                switch (this._OfficeVersion)
                {
                    case OfficeVersion.Office2000:
                        this.Office2000.PowerPointPrint();
                        break;
                    case OfficeVersion.Office2002:
                        this.OfficeXP.PowerPointPrint();
                        break;
                    case OfficeVersion.Office2003:
                        this.Office2003.PowerPointPrint();
                        break;
                    case OfficeVersion.Office2007:
                        break;
                    // Versions without a case here return false.
                    default:
                        IsOK = false;
                        break;
                }
            }
            catch
            {
                IsOK = false;
            }

            return IsOK;
        }

        /// <summary>
        /// 项目重命名
        /// </summary>
        /// <param name="OldName">原文件名</param>
        /// <param name="NewName">新文件名</param>
        /// <returns>操作是否成功</returns>
        public bool ReName(string OldName, string NewName)
        {
            // OldName and NewName go to the wrapper as given. This control makes no check that
            // they differ or that either file exists.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.ReName(OldName, NewName);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.ReName(OldName, NewName);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.ReName(OldName, NewName);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.ReName(OldName, NewName);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Retrieve Document Type from file extension
        /// </summary>
        private DocType RetrieveDocTypeFromContents(string FileName)
        {
            // Only the file name's extension is examined, and the file itself is not opened. Any
            // extension other than the six listed below gives NoneDocType.
            string Extention = "";
            DocType ReturnValue = DocType.NoneDocType;

            //Take extention and convert to Lower
            Extention = Path.GetExtension(FileName).ToLower();

            // For example, "Plan.DOC" gives WordDocType and "deck.pptx" gives PPTDocType.
            // "notes.txt" and a name with no extension fall through every branch to NoneDocType.
            if ((Extention == ".doc") || (Extention == ".docx"))
            {
                ReturnValue = DocType.WordDocType;
            }
            else if ((Extention == ".ppt") || (Extention == ".pptx"))
            {
                ReturnValue = DocType.PPTDocType;
            }
            else if ((Extention == ".xls") || (Extention == ".xlsx"))
            {
                ReturnValue = DocType.ExcelDocType;
            }
            return ReturnValue;
        }

        /// <summary>
        /// 保存指定类型文件
        /// </summary>
        /// <param name="DocType">文档类型</param>
        /// <returns>操作是否成功</returns>
        public bool SaveFile(DocType DocType)
        {
            // DocType is the only argument passed to the wrapper, while SaveProject below passes
            // none. The result is false when no version case matches.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.SaveFile(DocType);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.SaveFile(DocType);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.SaveFile(DocType);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.SaveFile(DocType);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 保存文档
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool SaveProject()
        {
            // This returns the wrapper's save result. It is false both when saving fails and when
            // no version is active.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.SaveProject();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.SaveProject();
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.SaveProject();
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.SaveProject();
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// This sizes the embedded Office window to this control's current Bounds. It runs on Load,
        /// on Resize and after every display or open. OfficeHnd may be 0 when the document type was
        /// not recognised, and versions not listed here leave the window untouched.
        /// </summary>
        private void SetDimension(int OfficeHnd)
        {
            // The parameter hides the OfficeHnd field of the same name. Every caller in this
            // control passes that field, so the two hold the same value.
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    // For the older suites the Office window is placed up and to the left by its
                    // frame border and caption. Its size is grown by both borders, the caption and
                    // a tool-window caption. For example, with a 4x4 frame border, a 23 caption, a
                    // 17 tool caption and an 800x600 control, the call gets x -4, y -27, width 808
                    // and height 600+8+23+17 = 648.
                    this.Office2000.SetOfficeSize(OfficeHnd, -FrameBorderWidth, -(FrameBorderHeight + CaptionHeight), this.Bounds.Width + 2 * FrameBorderWidth, this.Bounds.Height + 2 * FrameBorderHeight + CaptionHeight + ToolWindowCaptionHeight);
                    break;
                case OfficeVersion.Office2002:
                    this.OfficeXP.SetOfficeSize(OfficeHnd, -FrameBorderWidth, -(FrameBorderHeight + CaptionHeight), this.Bounds.Width + 2 * FrameBorderWidth, this.Bounds.Height + 2 * FrameBorderHeight + CaptionHeight + ToolWindowCaptionHeight);
                    break;
                case OfficeVersion.Office2003:
                    this.Office2003.SetOfficeSize(OfficeHnd, -FrameBorderWidth, -(FrameBorderHeight + CaptionHeight), this.Bounds.Width + 2 * FrameBorderWidth, this.Bounds.Height + 2 * FrameBorderHeight + CaptionHeight + ToolWindowCaptionHeight);
                    break;
                case OfficeVersion.Office2007:
                    // Office 2007 is shifted only by the frame border, and its height grows by a
                    // single border height. With a 4x4 border and an 800x600 control, the call
                    // gets -4, -4, 808, 604.
                    this.Office2007.SetOfficeSize(OfficeHnd, -FrameBorderWidth, -FrameBorderHeight, this.Bounds.Width + 2 * FrameBorderWidth, this.Bounds.Height + FrameBorderHeight);
                    break;
                // Office2001 is listed only to do nothing. None has no case, so it also leaves
                // every window untouched.
                case OfficeVersion.Office2001:
                    break;
            }
        }

        public bool SendKey()
        {
            bool IsOK = true;

            // Wrapper exceptions become a false return, and versions that are not listed return
            // false.
            try
            {
                switch (this._OfficeVersion)
                {
                    case OfficeVersion.Office2000:
                        this.Office2000.SendKey();
                        break;
                    case OfficeVersion.Office2002:
                        this.OfficeXP.SendKey();
                        break;
                    case OfficeVersion.Office2003:
                        this.Office2003.SendKey();
                        break;
                    case OfficeVersion.Office2007:
                        // Here Office 2007 is forwarded like the other versions, so a wrapper
                        // exception on any of the four paths becomes false.
                        this.Office2007.SendKey();
                        break;
                    default:
                        IsOK = false;
                        break;
                }
            }
            catch
            {
                IsOK = false;
            }

            return IsOK;
        }

        /// <summary>
        /// 英文拼写检查
        /// </summary>
        /// <param name="Content">待检查内容</param>
        /// <returns>操作是否成功</returns>
        public bool SpellCheck(string Content)
        {
            // Content is handed to the wrapper to check. The bool result is the wrapper's, and it
            // is false for a version without a case.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.SpellCheck(Content);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.SpellCheck(Content);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.SpellCheck(Content);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.SpellCheck(Content);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Sizes the Office window once when the control first loads. Before any document is opened
        /// OfficeHnd is still 0.
        /// </summary>
        private void OfficeContainer_Load(object sender, EventArgs e)
        {
            // At first load OfficeHnd is normally 0, so this call only matters if a document was
            // already shown before the control loaded.
            SetDimension(this.OfficeHnd);
        }

        /// <summary>
        /// 转换版本(93版->XP版)
        /// </summary>
        /// <param name="OldFile">原始文件路径</param>
        /// <param name="NewFile">新文件路径</param>
        /// <returns>操作是否成功</returns>
        public bool TransferVersionData(string[] OldFile, string[] NewFile)
        {
            // OldFile and NewFile go to the wrapper unchanged. How entries in the two arrays
            // correspond is left to the wrapper, because no length or null check is made here.
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.TransferVersionData(OldFile, NewFile);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.TransferVersionData(OldFile, NewFile);
                    break;
                case OfficeVersion.Office2003:
                    ReturnResult = this.Office2003.TransferVersionData(OldFile, NewFile);
                    break;
                case OfficeVersion.Office2007:
                    ReturnResult = this.Office2007.TransferVersionData(OldFile, NewFile);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// 转换成XML
        /// </summary>
        /// <param name="PlainText">纯文本</param>
        /// <param name="XMLText">XML文本</param>
        /// <returns>操作是否成功</returns>
        public bool TransferXML(string PlainText, ref string XMLText)
        {
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.TransferXML(PlainText, XMLText);
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.TransferXML(PlainText, XMLText);
                    break;

                case OfficeVersion.Office2003:
                    // As in GetSelectedContent, Office 2003 needs OfficeSuit set to one of the
                    // listed values. The default value Default returns false.
                    switch (this.OfficeSuit)
                    {
                        case OfficeProductVersion.OfficeVersionSP1:
                            // Clearing XMLText before the out call means the caller's string is
                            // already empty if the wrapper throws before assigning it.
                            XMLText = "";
                            ReturnResult = this.Office2003.TransferXML(PlainText, out XMLText);
                            break;
                        case OfficeProductVersion.OfficeVersionSP2:
                        case OfficeProductVersion.OfficeVersionSP3:
                        case OfficeProductVersion.OfficeVersionProfessional:
                        case OfficeProductVersion.OfficeVersionNone:
                            ReturnResult = this.Office2003.TransferXML(PlainText, XMLText);
                            break;
                        default:
                            ReturnResult = false;
                            break;
                    }
                    break;
                case OfficeVersion.Office2007:
                    // Office 2007 always uses the out overload, whatever OfficeSuit holds, so the
                    // caller's XMLText is replaced by the wrapper's output.
                    ReturnResult = this.Office2007.TransferXML(PlainText, out XMLText);
                    break;
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Copy is forwarded only on Office 2000 and XP. Office 2003, 2007 and any other version
        /// return false.
        /// </summary>
        public bool WordCopy()
        {
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.WordCopy();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.WordCopy();
                    break;
                case OfficeVersion.Office2003:
                // Office2003 and Office2007 share the default block, so they return false without
                // calling any wrapper.
                case OfficeVersion.Office2007:
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Paste is forwarded only on Office 2000 and XP. Office 2003, 2007 and any other version
        /// return false.
        /// </summary>
        public bool WordPaste()
        {
            bool ReturnResult = false;
            switch (this._OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    ReturnResult = this.Office2000.WordPaste();
                    break;
                case OfficeVersion.Office2002:
                    ReturnResult = this.OfficeXP.WordPaste();
                    break;
                case OfficeVersion.Office2003:
                // Paste mirrors WordCopy: the 2003, 2007 and unmatched cases share one block that
                // returns false without touching a wrapper.
                case OfficeVersion.Office2007:
                default:
                    ReturnResult = false;
                    break;
            }

            return ReturnResult;
        }

        #region properties
        /// <summary>
        /// The value is stored only on this control. It reaches a wrapper only at the moment the
        /// OfficeVersion setter creates that wrapper.
        /// </summary>
        public ContainerType ContainerType
        {
            get { return _ContainerType; }
            set { _ContainerType = value; }
        }
        /// <summary>
        /// The default container type is Web. It is copied into each wrapper when the wrapper is
        /// created.
        /// </summary>
        private ContainerType _ContainerType = ContainerType.Web;

        /// <summary>
        /// Only the Office 2003 branches of both GetSelectedContent overloads and of TransferXML
        /// read this value. There it picks between the wrapper's out-based SP1 overloads and its
        /// ref-based overloads, and the other versions ignore it.
        /// </summary>
        public OfficeProductVersion OfficeSuit
        {
            get
            {
                return _OfficeSuit;
            }
            set
            {
                _OfficeSuit = value;
            }
        }
        /// <summary>
        /// The default suite is Default, which the Office 2003 suite switches do not accept.
        /// </summary>
        private OfficeProductVersion _OfficeSuit = OfficeProductVersion.Default;

        public OfficeVersion OfficeVersion
        {
            get { return _OfficeVersion; }
            // Switching versions keeps exactly one wrapper alive. The wrapper for the new version
            // is created only if it is absent, so setting the same version again reuses it. Every
            // other wrapper is closed with saving requested and then dropped. Methods in this
            // control call only the wrapper that matches _OfficeVersion, so that wrapper has to
            // exist once the version is set.
            set
            {
                try
                {
                    // For example, going from Office2003 to Office2007 creates the 2007 wrapper
                    // first. It then closes the 2003 wrapper with saving requested and sets that
                    // field to null, while the 2000 and XP fields are already null and are
                    // skipped.
                    switch (value)
                    {
                        case OfficeVersion.Office2000:
                            if (Office2000 == null)
                            {
                                Office2000 = new Office2000Class.Office2000Class();
                                // ContainerType is copied only when the wrapper is created.
                                // Setting ContainerType on this control later does not reach an
                                // existing wrapper, so set ContainerType before OfficeVersion.
                                Office2000.ContainerType = ContainerType;
                                // This hands wrapper file events to OfficeFileOperation, which
                                // raises them again as this control's FileOperation event.
                                Office2000.FileOperation += new Office2000Class.Office2000Class.FileOperationDelegte(OfficeFileOperation);
                            }

                            // The new wrapper is created before any old one is closed. If
                            // construction throws, the catch below returns while the old wrapper
                            // is still open and still matches _OfficeVersion.
                            if (OfficeXP != null)
                            {
                                OfficeXP.CloseOffices(true);
                                OfficeXP = null;
                            }
                            if (Office2003 != null)
                            {
                                Office2003.CloseOffices(true);
                                Office2003 = null;
                            }
                            if (Office2007 != null)
                            {
                                Office2007.CloseOffices(true);
                                Office2007 = null;
                            }
                            break;
                        case OfficeVersion.Office2002:
                            // Office2002 creates the OfficeXP wrapper. Its ContainerType and event
                            // wiring follow the same steps as the Office 2000 case.
                            if (OfficeXP == null)
                            {
                                OfficeXP = new OfficeXPClass.OfficeXPClass();
                                OfficeXP.ContainerType = ContainerType;
                                OfficeXP.FileOperation += new OfficeXPClass.OfficeXPClass.FileOperationDelegte(OfficeFileOperation);
                            }

                            if (Office2000 != null)
                            {
                                Office2000.CloseOffices(true);
                                Office2000 = null;
                            }
                            if (Office2003 != null)
                            {
                                Office2003.CloseOffices(true);
                                Office2003 = null;
                            }
                            if (Office2007 != null)
                            {
                                Office2007.CloseOffices(true);
                                Office2007 = null;
                            }
                            break;
                        case OfficeVersion.Office2003:
                            // Office 2003 is created the same way. Its dispatch methods also
                            // depend on OfficeSuit, which is set separately and is not checked
                            // here.
                            if (Office2003 == null)
                            {
                                Office2003 = new Office2003Class.Office2003Class();
                                Office2003.ContainerType = ContainerType;
                                Office2003.FileOperation += new Office2003Class.Office2003Class.FileOperationDelegte(OfficeFileOperation);
                            }

                            if (Office2000 != null)
                            {
                                Office2000.CloseOffices(true);
                                Office2000 = null;
                            }
                            if (OfficeXP != null)
                            {
                                OfficeXP.CloseOffices(true);
                                OfficeXP = null;
                            }
                            if (Office2007 != null)
                            {
                                Office2007.CloseOffices(true);
                                Office2007 = null;
                            }
                            break;
                        case OfficeVersion.Office2007:
                            // The Office 2007 wrapper is created and wired like the others. The
                            // three older wrappers are then closed in the order 2000, XP, 2003.
                            if (Office2007 == null)
                            {
                                Office2007 = new Office2007Class.Office2007Class();
                                Office2007.ContainerType = ContainerType;
                                Office2007.FileOperation += new Office2007Class.Office2007Class.FileOperationDelegte(OfficeFileOperation);
                            }

                            if (Office2000 != null)
                            {
                                Office2000.CloseOffices(true);
                                Office2000 = null;
                            }
                            if (OfficeXP != null)
                            {
                                OfficeXP.CloseOffices(true);
                                OfficeXP = null;
                            }
                            if (Office2003 != null)
                            {
                                Office2003.CloseOffices(true);
                                Office2003 = null;
                            }
                            break;
                        // Unknown closes and drops every wrapper without creating one. All
                        // dispatch methods then return false or do nothing.
                        case OfficeVersion.None:
                            // When None is set, every wrapper that exists is closed with saving
                            // requested, one after another. If one close throws, the wrappers
                            // after it in this sequence stay open.
                            if (Office2000 != null)
                            {
                                Office2000.CloseOffices(true);
                                Office2000 = null;
                            }
                            if (OfficeXP != null)
                            {
                                OfficeXP.CloseOffices(true);
                                OfficeXP = null;
                            }
                            if (Office2003 != null)
                            {
                                Office2003.CloseOffices(true);
                                Office2003 = null;
                            }
                            if (Office2007 != null)
                            {
                                Office2007.CloseOffices(true);
                                Office2007 = null;
                            }
                            break;
                        // Office_2001 creates and closes nothing. _OfficeVersion is still set to
                        // it below, and no dispatch switch calls a wrapper for it.
                        case OfficeVersion.Office2001:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // If creating or closing a wrapper throws, the message is shown and the return
                    // skips the assignment below. The previous version stays in effect, though
                    // some wrappers may already have been closed and set to null.
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The version is recorded only after the wrapper changes succeed, so the dispatch
                // switches never see a version whose wrapper setup failed.
                _OfficeVersion = value;
            }
        }
        /// <summary>
        /// Until OfficeVersion is set, no wrapper exists. Every dispatch method then returns false
        /// or does nothing, and SetDimension has no effect.
        /// </summary>
        private OfficeVersion _OfficeVersion = OfficeVersion.None;

        #endregion
    }
}
