/*
 * Downloads a URI to a local file through frmMain.NewWebClient, returning true on success, or
 * logging the exception message and returning false.
 */
using System;

namespace PCComm.Common
{
    public static class HttpDownloader
    {
        public static bool DownloadFile(Uri uri, string filename)
        {
            frmMain.NewWebClient wc = new frmMain.NewWebClient();

            try
            {
                wc.DownloadFile(uri, filename);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
