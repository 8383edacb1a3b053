/*
 * Holds an error as a numeric code plus a message and keeps a combined "code|message" string in
 * step with both. Setting Code or Msg rebuilds that string, and setting ErrorStr parses it back
 * into the two parts. A private helper appends the message to a log file beside the executable,
 * and a static helper adds one access rule to a file's ACL.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DataStruct.Strings;
using System.Threading;

namespace DataStruct
{
    public class PRErrorMsg
    {
        private const string LOGFILENAME = "PRLog.log";
        private string _ErrorStr;
        private ErrorType _ErrorType;
        private int _Code=0;
        private string _Msg="";
        private bool _IsShowMsg=false;
        /// <summary>
        /// The log file is resolved against the application's startup folder when the instance is
        /// created.
        /// </summary>
        private string logFileName = Application.StartupPath + "\\" + LOGFILENAME;


        public PRErrorMsg()
        {
 
        }

        public bool IsShowMsg
        {
            get { return _IsShowMsg; }
            set { _IsShowMsg = value; }
        }

        public ErrorType ErrorType
        {
            get { return _ErrorType; }
            set { _ErrorType = value; }
        }

        public int Code
        {
            get { return _Code; }
            set { _Code = value; _ErrorStr = _Code.ToString() + "|" + _Msg; }
        }

        public string Msg
        {
            get { return _Msg; }
            // Any new message resets the show flag, so IsShowMsg must be set again after Msg.
            set { _Msg = value; _IsShowMsg = false; _ErrorStr = _Code.ToString() + "|" + _Msg; }
        }


        public string ErrorStr
        {
            get { return _ErrorStr; }
            set { _ErrorStr = value; 
                try
                {
                    // The code is everything before the last "|". For example, "12|Disk full"
                    // gives 12, and a string with no "|" fails here.
                    _Code = Int32.Parse(_ErrorStr.Substring(0, _ErrorStr.LastIndexOf("|")));
                }
                catch
                {
                    throw new Exception("Error in Msg.code,It must be int");
                }
                // Assigning through Msg rather than _Msg rebuilds _ErrorStr in normalized form and
                // clears IsShowMsg.
                Msg = _ErrorStr.Substring(_ErrorStr.LastIndexOf("|") + 1, _ErrorStr.Length - _ErrorStr.LastIndexOf("|") - 1);
            }
        }
        //Add Log Infomation to file
        private void AddLog()
        {
            // The writer opens in append mode, so each call adds one line with a tab-separated
            // timestamp.
            using (StreamWriter sw = new StreamWriter(logFileName, true))
            {
                sw.WriteLine(_Msg+"\t#####\t"+System.DateTime.Now.ToString());
            }
        }

        public static void AddFileSecurity(string fileName, string account, FileSystemRights rights, AccessControlType controlType) 
        {
            
            // This reads the current ACL, adds the rule and writes it back, so existing entries
            // are kept.
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            //Set the new access settings.
            fSecurity.AddAccessRule(new FileSystemAccessRule(account, rights, controlType));
            //Set the access control
            File.SetAccessControl(fileName, fSecurity);
        }
    }
}
