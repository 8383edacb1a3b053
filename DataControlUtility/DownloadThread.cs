/*
 * Runs a single DownloadFile download behind Start and Stop, forwarding the progress and error
 * callbacks and passing the downloaded bytes to CompleteCallback. DownloadInfo holds the buffers
 * and counters for one request, with their starting values.
 */
using System.IO;
using DataStruct;

namespace DataControlUtility
{
    public class DownloadThread
    {
        public string _DownloadUrl = "";

        //file download complete callback handler
        public event DownloadCompleteHandler CompleteCallback;

        //file download progress indicator callback handler
        public event DownloadProgressHandler ProgressCallback;

        //file download error callback handler
        public event DownloadErrorHandler ErrorCallback;

        DownloadFile dfDownload;
        public string DownloadUrl
        {
            get { return _DownloadUrl; }
            set { _DownloadUrl = value; }
        }

        public void Start()
        {
            // Nothing happens unless a completion handler is attached and a URL is set. Start does
            // not return until Download returns.
            if (CompleteCallback != null && DownloadUrl != "")
            {
                Downloads();
            }
        }

        public void Stop()
        {
            // Cancels only the download created most recently. Before any Start there is nothing
            // to cancel.
            if (dfDownload != null)
            {
                dfDownload.Cancel();
            }
        }
        private void Downloads()
        {
            dfDownload = new DownloadFile();
            byte[] bt = dfDownload.Download(DownloadUrl, ProgressCallback, ErrorCallback);
            if (CompleteCallback != null)
            { 
                // A null result from Download does not raise CompleteCallback.
                if(bt != null)
                    CompleteCallback(bt);
            }
        }
    }

    public class DownloadInfo
    {
        const int BufferSize = 1024;

        public byte[] BufferRead;
        public bool bUseFastBuffers;
        public byte[] dataBufferFast;
        public System.Collections.ArrayList dataBufferSlow;
        public int dataLength;
        public int bytesProcessed;
        public System.Net.WebRequest Request;
        public Stream ResponseStream;
        public DownloadProgressHandler ProgressCallback;
        public DownloadErrorHandler ErrorCallback;

        public DownloadInfo()
        {
            BufferRead = new byte[BufferSize];
            Request = null;
            // -1 marks the length as not yet known. bytesProcessed starts at zero, and BufferRead
            // holds 1024 bytes.
            dataLength = -1;
            bytesProcessed = 0;
            bUseFastBuffers = true;
        }
    }
}
