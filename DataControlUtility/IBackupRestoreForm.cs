using System;

namespace DataControlUtility
{
    /// <summary>
    /// The dialog a DataBackupThread reports to. Invoke runs a delegate on the dialog's thread (a Form's own
    /// Control.Invoke implements it); UpdateInfoEvent takes (file name, file count, file index), AskForDlg the
    /// question whose answer goes back through DataBackupThread.Ansert, WorkingFinished whether a file failed to copy.
    /// </summary>
    public interface IBackupRestoreForm
    {
        object Invoke(Delegate method, params object[] args);

        Delegate UpdateInfoEvent { get; }

        Delegate AskForDlg { get; }

        Delegate WorkingFinished { get; }
    }
}
