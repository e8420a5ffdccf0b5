/*
 * Reads zip archives through SharpZipLib in three ways: it checks whether a matching file name
 * exists, extracts a whole archive into a folder, and loads one entry into memory. IsFileInZipFile
 * and ExtractToFolder are static, and each one serialises its callers on its own lock object, so
 * two extractions never overlap, but a name check can run during an extraction. ExtractToFolder
 * tests the archive first and then streams the entries one by one. It keeps every target inside
 * the destination through IsInsideFolder and asks the user through CUtil.ShowMsgBox before it
 * replaces an existing file. The overwrite answers live in static fields that each extraction
 * resets.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Core;
using TraceTool;


namespace SELDAVIK.Modules
{
    public class clExtractUtils
    {
        /// <summary>
        /// Lock object held for the whole of ExtractToFolder, so a second call waits until the
        /// first has finished writing files and answering prompts.
        /// </summary>
        public static object m_MutexExtractToFolder = new object();
        /// <summary>
        /// Lock object for IsFileInZipFile only; it is separate from the extraction lock, so a name
        /// check does not wait for an extraction to finish.
        /// </summary>
        public static object m_MutexIsFileInZipFile = new object();

        public clExtractUtils()
        {
        }

        /// <summary>
        /// Returns true when the bare name of some file entry, without its folder part, fully
        /// matches fileFilter as a pattern. Any error while opening or reading the archive,
        /// including a missing file, yields false instead of an exception.
        /// </summary>
        public static bool IsFileInZipFile(string fileName, string fileFilter)
        {
            bool bRet = false;
            lock (m_MutexIsFileInZipFile)
            {
                try
                {
                    using (ZipFile zf = new ZipFile(fileName))
                    {
                        // The anchors force the pattern to cover the whole file name, so
                        // "setup.bin" does not match an entry named "oldsetup.bin.bak".
                        NameFilter nFilter = new NameFilter(@"^" + fileFilter + "$");
                        PathFilter pFilter = new PathFilter(fileFilter);
                        if (zf.Count > 0)
                        {

                            // Placeholder directory entry whose name comes from a fixed-seed
                            // Random. Until a real directory entry is seen, file names are
                            // compared against this numeric string by the Contains test below.
                            ZipEntry zeDir = new ZipEntry(Convert.ToString((ulong)Math.Abs(new Random(1000).Next())));
                            for (int i = 0; i < zf.Count; i++)
                            {
                                ZipEntry ze = zf[i];
                                // Remembers the most recent directory entry. Later file entries
                                // whose name contains that directory name are skipped, so after
                                // "fw/" an entry "fw/a.bin" is not checked, while a top-level file
                                // is.
                                if (ze.IsDirectory)
                                {
                                    zeDir = zf[i];
                                }

                                if (ze.IsFile && !ze.Name.Contains(zeDir.Name))
                                {
                                    string dName = Path.GetDirectoryName(ze.Name);
                                    // Only the file name part is tested, so the folder part of an
                                    // entry name never decides the match.
                                    if (nFilter.IsMatch(Path.GetFileName(ze.Name)))
                                    {
                                        // Stops at the first match; leaving the using block and
                                        // the lock releases the archive and the lock object.
                                        bRet = true;
                                        break;
                                    }

                                }
                            }
                        }

                    }
                }
                catch
                {
                    bRet = false;
                }
            }

            return bRet;
        }

        private static int MAX_BUFFERSIZE = 5242880;

        private static bool overwriteAllFiles;
        private static bool alreadyAskedForOverwriteAllFiles;

        /// <summary>
        /// Extracts every entry of zipFileName below folderName and returns true when the whole
        /// archive was processed. It returns false when the archive test fails, when the stream
        /// cannot be read, or when the user picks Cancel in either prompt; files written up to that
        /// point stay on disk. With overwriteWithoutWarning set to true, existing files are
        /// replaced silently.
        /// </summary>
        public static bool ExtractToFolder(string zipFileName, string folderName, bool overwriteWithoutWarning)
        {
            // The overwrite-all answer applies to one extraction only, so both flags start cleared
            // on each call.
            overwriteAllFiles = false;
            alreadyAskedForOverwriteAllFiles = false;
            lock (m_MutexExtractToFolder)
            {
                ZipFile zf;
                zf = new ZipFile(zipFileName);

                // TestArchive(true) reads and checks every entry before anything is written, so a
                // damaged archive leaves the target folder untouched.
                bool isOk = zf.TestArchive(true);
                if (!isOk)
                    return isOk;

                // The archive is closed here and reopened as a forward-only stream, so entries are
                // then handled in archive order.
                zf.Close();

                // FileShare.ReadWrite lets the archive open even while another handle holds it
                // with write access.
                ZipInputStream s = new ZipInputStream(File.Open(zipFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                if (!s.CanRead)
                    return false;

                // One 5 MB buffer (5 × 1024 × 1024 bytes) is reused for every entry.
                byte[] data = new byte[MAX_BUFFERSIZE];
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    // An entry stored with a leading separator, such as "\a.bin", yields "\" here.
                    // Treating that as no folder writes the file directly into folderName.
                    if (directoryName == @"\") directoryName = null;
                    string fileName = Path.GetFileName(theEntry.Name);
                    string pathToCreate;
                    // create directory
                    if (directoryName != null && directoryName.Length > 0)
                        pathToCreate = Path.Combine(folderName, directoryName);
                    else
                        pathToCreate = folderName;

                    // Entries whose folder part resolves outside folderName, for example through
                    // "..\" segments, are skipped entirely.
                    if (!IsInsideFolder(folderName, pathToCreate))
                        continue;

                    // The target folder itself is also created when missing, so an archive holding
                    // only top-level files still has a place to go.
                    if ((directoryName != null && directoryName.Length > 0) || !Directory.Exists(pathToCreate))
                        Directory.CreateDirectory(pathToCreate);

                    // The complete target path is checked once more before anything is written for
                    // this entry.
                    if (!theEntry.IsDirectory && fileName != null && fileName.Length > 0 && IsInsideFolder(folderName, Path.Combine(pathToCreate, fileName)))
                    {
                        bool doOverwrite = true;
                        if (overwriteWithoutWarning == false)
                        {
                            // Once the user has agreed to overwrite all files, existing files are
                            // replaced without further questions for the rest of this call.
                            if (!overwriteAllFiles)
                                if (File.Exists(Path.Combine(pathToCreate, fileName)))
                                {
                                    // The first prompt asks about this one file: Yes overwrites
                                    // it, No skips it and moves on, and Cancel stops the whole
                                    // extraction.
                                    DialogResult result = CUtil.ShowMsgBox("Die Datei '" + fileName + "' existiert bereits im Ordner '" + pathToCreate + "'" + "\r\n\r\n" + "Soll diese Datei überschrieben werden?",
                                        Application.ProductName, eMsgBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    switch (result)
                                    {
                                        case DialogResult.Yes:
                                            doOverwrite = true;
                                            break;
                                        case DialogResult.No:
                                            doOverwrite = false;
                                            break;
                                        case DialogResult.Cancel:
                                            s.Close();
                                            return false;
                                    }
                                    // The second prompt appears only after the first Yes of a call
                                    // and is never repeated. Answering No there keeps the per-file
                                    // question for every later existing file.
                                    if (doOverwrite && !alreadyAskedForOverwriteAllFiles)
                                    {
                                        DialogResult result2;
                                        switch (result2=CUtil.ShowMsgBox("Sollen alle vorhandenen Dateien automatisch überschrieben werden?",
                                            Application.ProductName, eMsgBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                        {
                                            case DialogResult.Yes:
                                                overwriteAllFiles = true;
                                                break;
                                            case DialogResult.No:
                                                overwriteAllFiles = false;
                                                break;
                                            case DialogResult.Cancel:
                                                s.Close();
                                                return false;
                                        }
                                        alreadyAskedForOverwriteAllFiles = true;
                                    }
                                }
                        }

                        // A skipped entry's data is left unread, and the next GetNextEntry call
                        // moves on to the following entry.
                        if (doOverwrite)
                        {
                            // File.Create truncates an existing file, so the old content is gone
                            // as soon as this entry starts to be written.
                            FileStream streamWriter = File.Create(Path.Combine(pathToCreate, fileName));
                            int size;
                            do
                            {
                                // Read returns the decompressed bytes of the current entry only
                                // and returns 0 at its end, which ends the copy loop.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }

                            } while (size > 0);

                            streamWriter.Close();
                        }
                    }
                }

                s.Close();

                return true;
            }
        }

        /// <summary>
        /// Returns true when path, resolved to a full path with "." and ".." applied, lies in
        /// folderName or is folderName itself; a null or empty argument stands for the current
        /// directory. Both sides get a trailing separator and are compared ignoring case, so
        /// "C:\out" accepts "C:\out\fw" but rejects "C:\outside". Example: folderName "C:\out" with
        /// path "C:\out\..\x" becomes "C:\x\", which does not start with "C:\out\", so the result
        /// is false.
        /// </summary>
        private static bool IsInsideFolder(string folderName, string path)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folderName) ? "." : folderName);
            if (!basePath.EndsWith(sep))
                basePath += sep;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            if (!fullPath.EndsWith(sep))
                fullPath += sep;
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the decompressed bytes of the entry whose name is fileFilter, looked up by name
        /// and not as a pattern. A missing entry gives an empty array. Any exception is sent to the
        /// trace debug channel, and the method then returns whatever had been copied before the
        /// error.
        /// </summary>
        public byte[] GetFileByte(string zipFileName, string fileFilter)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                // The file is opened for asynchronous access with a 5 MB buffer and handed to
                // ZipFile, which reads the entry directory from it.
                FileStream fsIn = new FileStream(zipFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, MAX_BUFFERSIZE, true);
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(fsIn))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry item = zFile.GetEntry(fileFilter);

                    if (item != null)
                    {
                        Stream inStream = zFile.GetInputStream(item);

                        int size;
                        byte[] data = new byte[MAX_BUFFERSIZE];
                        do
                        {
                            // The entry is copied in buffer-sized chunks until Read reports 0, so
                            // entries larger than 5 MB are read completely.
                            size = inStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                ms.Write(data, 0, size);
                            }
                        } while (size > 0);
                    }
                }
            }
            catch (Exception ex)
            {
                TTrace.Debug.Send("Modules.clExtractUtils.GetFileByte", CUtil.BuildExceptionString(ex));
            }
            return ms.ToArray();
        }
    }
}
