/*
 * Reads one URL's response into memory chunk by chunk, calling ProgressCallback after each chunk
 * with the running byte count and the reported length. Any exception goes to ErrorCallback as its
 * message and yields null. Cancel, called from another thread, sets a flag that Download checks
 * before each read, so the loop stops and returns null instead of partial data.
 */
using System;
using System.IO;
using System.Net;

namespace DataControlUtility
{
    /// <summary>
    /// Downloads one URL into memory, reporting progress; Cancel stops it from another thread.
    /// </summary>
    public class DownloadFile
    {
        /// <summary>
        /// Volatile so that a write from Cancel on another thread is seen by the read loop.
        /// </summary>
        private volatile bool _Cancel = false;

        /// <summary>
        /// The downloaded bytes, or null when it failed (ErrorCallback is told) or was cancelled.
        /// </summary>
        public byte[] Download(string Url, DownloadProgressHandler ProgressCallback, DownloadErrorHandler ErrorCallback)
        {
            DownloadInfo Info = new DownloadInfo();
            Info.ProgressCallback = ProgressCallback;
            Info.ErrorCallback = ErrorCallback;
            try
            {
                Info.Request = WebRequest.Create(Url);
                using (WebResponse Response = Info.Request.GetResponse())
                using (Info.ResponseStream = Response.GetResponseStream())
                {
                    Info.dataLength = (int)Response.ContentLength;
                    MemoryStream Data = new MemoryStream();
                    int Read;
                    // The flag is tested before each Read, so a cancel waits at most for the read
                    // in progress; Read returning 0 ends the stream.
                    while (!_Cancel && (Read = Info.ResponseStream.Read(Info.BufferRead, 0, Info.BufferRead.Length)) > 0)
                    {
                        Data.Write(Info.BufferRead, 0, Read);
                        Info.bytesProcessed += Read;
                        if (Info.ProgressCallback != null)
                            Info.ProgressCallback(Info.bytesProcessed, Info.dataLength);
                    }
                    // A cancel that arrives after the last read still discards the data.
                    return _Cancel ? null : Data.ToArray();
                }
            }
            catch (Exception ex)
            {
                if (Info.ErrorCallback != null)
                    Info.ErrorCallback(ex.Message);
                return null;
            }
        }

        public void Cancel()
        {
            _Cancel = true;
        }
    }
}
