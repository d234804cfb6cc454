using System;
using System.IO;
using System.IO.Compression;

namespace Calranex.Utility
{
    /// <summary>
    /// Zips files (Page5 zips the run's log to attach it to the notification mail).
    /// </summary>
    public static class CompressedFiles
    {
        /// <summary>
        /// Stores the files in the zip under their file names; false on failure (its cause is logged).
        /// </summary>
        /// <param name="pZipFilePath">The zip to write.</param>
        /// <param name="pAddToExisting">Add to the zip when it exists; false starts a new one.</param>
        /// <param name="pFolderInZip">Folder inside the zip to put the files in; empty for its root.</param>
        /// <param name="pFilePaths">The files to store.</param>
        public static bool CompressFilesToZip(string pZipFilePath, bool pAddToExisting, string pFolderInZip, params string[] pFilePaths)
        {
            try
            {
                if (!pAddToExisting && File.Exists(pZipFilePath)) File.Delete(pZipFilePath);
                ZipArchiveMode mode = File.Exists(pZipFilePath) ? ZipArchiveMode.Update : ZipArchiveMode.Create;
                using (ZipArchive zip = ZipFile.Open(pZipFilePath, mode))
                {
                    foreach (string filePath in pFilePaths)
                    {
                        string entryName = Path.GetFileName(filePath);
                        if (!string.IsNullOrEmpty(pFolderInZip)) entryName = pFolderInZip.Replace('\\', '/').TrimEnd('/') + "/" + entryName;
                        if (mode == ZipArchiveMode.Update) zip.GetEntry(entryName)?.Delete();
                        zip.CreateEntryFromFile(filePath, entryName, CompressionLevel.Optimal);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // the caller logs the failure as its error; this line gives the cause
                Logger.Log("    zipping into " + pZipFilePath + " failed:" + ex.Message, true, true, false, false, false, false, false);
                return false;
            }
        }
    }
}
