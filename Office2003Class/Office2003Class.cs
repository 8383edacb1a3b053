using System;
using System.IO;
using DataStruct;

namespace Office2003Class
{
    /// <summary>
    /// Office 2003: the Office 2007 class, plus what OfficeContainer asks only of the older versions: the content
    /// type of the selection, the selection and TransferXML written to a given file, and printing PowerPoint.
    /// </summary>
    public class Office2003Class : global::Office2007Class.Office2007Class
    {
        /// <summary>
        /// 内容类型: what the selection of the active document of the type holds.
        /// </summary>
        public DocumentContentType ContentType(DocType DocType)
        {
            try
            {
                return HasActive(DocType) ? SelectionContent(DocType) : DocumentContentType.NoneType;
            }
            catch (Exception)
            {
                return DocumentContentType.Unknow;
            }
        }

        /// <summary>
        /// 获得选择内容: with IsText the selection's text; otherwise the selection is written, as a document of
        /// its own, to the file named by Content.
        /// </summary>
        public bool GetSelectedContent(DocType DocType, bool IsText, ref string Content, out DocumentContentType ContentType)
        {
            string Selected;
            int StartPlace, EndPlace;
            if (!GetSelectedContent(DocType, IsText, out Selected, out StartPlace, out EndPlace, out ContentType)) return false;
            if (IsText)
            {
                Content = Selected;
                return true;
            }
            return WriteFile(Content, Selected);
        }

        /// <summary>
        /// 获得选择内容: the same for the shown document.
        /// </summary>
        public bool GetSelectedContent(SourceXmlType SourceType, bool IsText, ref string Content, out DocumentContentType ContentType)
        {
            return GetSelectedContent(ActiveType, IsText, ref Content, out ContentType);
        }

        /// <summary>
        /// 转换成XML: writes plain text as an item document to the file XMLText.
        /// </summary>
        public bool TransferXML(string PlainText, string XMLText)
        {
            string Xml;
            return TransferXML(PlainText, out Xml) && WriteFile(XMLText, Xml);
        }

        /// <summary>
        /// Prints the active PowerPoint presentation.
        /// </summary>
        public void PowerPointPrint()
        {
            PPTApplication.ActivePresentation.PrintOut();
        }

        private static bool WriteFile(string FileName, string Content)
        {
            try
            {
                File.WriteAllText(FileName, Content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
