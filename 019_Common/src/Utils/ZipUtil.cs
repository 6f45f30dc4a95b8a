/*
 * Packs the top-level files of one folder into a zip and unpacks zips to disk using SharpZipLib
 * streams. CreateZipFile stores each file under its bare name at maximum compression and rethrows
 * any failure after logging it. DeCompressionZip restores into a given folder and reports failure
 * through its bool result. UnZipFile extracts relative to the current working directory and
 * returns quietly when the archive is missing. Both readers pass each entry's target path through
 * IsInsideFolder and skip entries that would land outside their root.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Common.Utils
{
    public class ZipUtil
    {
        /// <summary>
        /// 创建zip文件，用于备份数据文件
        /// </summary>
        /// <param name="filesPath">文件夹</param>
        /// <param name="zipFilePath">要生成的zip文件</param>
        public static void CreateZipFile(string filesPath, string zipFilePath)
        {
            // A missing source folder is only logged, so no zip is created and the caller gets no
            // exception.
            if (!Directory.Exists(filesPath))
            {
                Console.WriteLine("Cannot find directory '{0}'", filesPath);
                return;
            }
            try
            {
                // GetFiles lists only the files directly in the folder; subfolders and their
                // contents are not packed.
                string[] filenames = Directory.GetFiles(filesPath);
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFilePath)))
                {

                    s.SetLevel(9); // 最高压缩级别
                    byte[] buffer = new byte[4096];
                    foreach (string file in filenames)
                    { 
                        // Each entry carries the bare file name and the current time, not the
                        // file's own timestamp, so the archive has a flat layout.
                        ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;                       
                        s.PutNextEntry(entry);
   
                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            do
                            {
                                // Copies in 4096-byte chunks and stops once Read returns 0 at end
                                // of file; that last pass writes zero bytes.
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    // Finish writes the zip central directory, which the archive needs to be
                    // readable.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown; the zip file created by File.Create is not
                // removed.
                Console.WriteLine("Exception during processing {0}", ex);
                throw;
            }
        }
        /// <summary>
        /// 还原备份文件
        /// </summary>
        /// <param name="_depositPath">备份的zip文件</param>
        /// <param name="_floderPath">还原到的文件夹</param>
        /// <returns>是否还原成功</returns>
        public static bool DeCompressionZip(string _depositPath, string _floderPath)
        {
            // flag turns false only when an exception is caught. An empty archive, or one whose
            // entries were all skipped, still returns true.
            bool flag = true;
            System.IO.FileStream writer = null;
            FileStream fs = null;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream reader = null;
            try
            {
                //压缩文件流
                fs = File.OpenRead(_depositPath);
                reader = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fs);
                ICSharpCode.SharpZipLib.Zip.ZipEntry entr = reader.GetNextEntry();
                // The target folder is created even when the archive holds no file entries.
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(_floderPath);
                while (entr != null)
                {
                    // Directory entries are skipped; folders are made below from each file entry's
                    // own path.
                    if (entr.IsFile)
                    {
                        string entryPath = _floderPath + "\\" + entr.Name;
                        // Example: with _floderPath C:\data, an entry named ..\x.txt resolves to
                        // C:\x.txt, fails the check and is skipped without writing anything.
                        if (!IsInsideFolder(_floderPath, entryPath))
                        {
                            entr = reader.GetNextEntry();
                            continue;
                        }
                        // For an entry a\b\c.txt, dirs is [a, b, c.txt], and the loop creates
                        // _floderPath\a and then _floderPath\a\b, rebuilding each path from the
                        // root, before the file is opened.
                        string[] dirs = entr.Name.Split('\\');
                        if (dirs.Length > 1)
                        {
                            for (int i = 0; i < dirs.Length - 1; i++)
                            {
                                string temp = _floderPath;
                                for (int j = 0; j < i; j++)
                                {
                                    temp += "\\" + dirs[j];
                                }
                                temp += "\\" + dirs[i];
                                Directory.CreateDirectory(temp);
                            }
                        }
                        // FileMode.Create overwrites any file already at that path.
                        writer = new System.IO.FileStream(entryPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        while (true)
                        {
                            byte[] dataBytes = new byte[1024];
                            // Reading the ZipInputStream yields the current entry's decompressed
                            // bytes and returns 0 at its end, so this loop writes exactly one
                            // file.
                            int len = reader.Read(dataBytes, 0, dataBytes.Length);
                            if (len <= 0)
                            {
                                break;
                            }
                            else
                            {
                                writer.Write(dataBytes, 0, len);
                            }
                        }
                        writer.Flush();
                        writer.Close();
                    }
                    entr = reader.GetNextEntry();
                }
            }
            catch (Exception)
            {
                // Closes the file that was being written when the failure hit; files finished
                // earlier stay on disk.
                if (writer != null)
                {
                    writer.Close();
                }
                flag = false;
            }
            finally
            {
                // The reader and the file stream are closed on success and failure alike.
                if (reader != null)
                {
                    reader.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return flag;
        }

        private static bool IsInsideFolder(string folderPath, string targetPath)
        {
            // An empty or null folder means the current directory. Both paths are made absolute,
            // so .. segments are resolved before comparing.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator stops a sibling folder with a longer name from passing: root
            // C:\data\ rejects C:\data2\x, which the bare prefix C:\data would accept.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(targetPath);
            // The comparison is ordinal and case-insensitive, so C:\Data\x matches the root
            // C:\data\.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }


        #region 解压zip文件
        /// <summary>
        /// 解压zip文件
        /// </summary>
        /// <param name="zipFilePath">要解压的zip文件位置</param>
        public static void UnZipFile(string zipFilePath)
        {
            // A missing archive returns without any error or message.
            if (!File.Exists(zipFilePath))
            {
                return;
            }
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
            {

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    Console.WriteLine(theEntry.Name);
                    // Entry names are relative, so GetFullPath resolves them against the current
                    // directory, the same root the writes below use.
                    if (!IsInsideFolder(Directory.GetCurrentDirectory(), theEntry.Name))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // GetDirectoryName of a bare file name is empty, so only nested entries create
                    // folders.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    // An entry whose name ends in a separator has an empty file name and only gets
                    // its folder.
                    if (fileName != String.Empty)
                    {
                        // File.Create overwrites an existing file of the same name.
                        using (FileStream streamWriter = File.Create(theEntry.Name))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
