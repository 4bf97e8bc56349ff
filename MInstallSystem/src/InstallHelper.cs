/*
 * Recursively collects matching files or folders below a root, then copies them into the
 * application's startup folder or deletes them. The search methods fill a list the caller
 * supplies, and CopyFiles or RemoveFiles then works through that list. Each file's copy or delete
 * is tried on its own, and a failure is skipped without notice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MInstallSystem
{
    public class InstallHelper
    {
        private WebClient wClient;
        private int nAttempts;

        public InstallHelper()
        {
            wClient = new WebClient();
            nAttempts = 0;
        }

        /// <summary>
        /// Collects only files inside subdirectories of sDir, not files lying directly in sDir. An
        /// exception at any level is printed and ends that level's loop, but entries already added
        /// stay in the list.
        /// </summary>
        public void FileSearch(string sDir, string searchPattern, ref List<string> files)
        {
            try
            {
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    foreach (string f in Directory.GetFiles(d, searchPattern))
                    {
                        files.Add(f);
                    }
                    FileSearch(d, searchPattern, ref files);
                }
            }
            catch (System.Exception excpt)
            {
                Console.WriteLine(excpt.Message);
            }
        }

        public void DirSearch(string sDir, string searchPattern, ref List<string> folders)
        {
            try
            {
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    // Matches the last backslash-separated segment exactly and case-insensitively,
                    // with no wildcards, so c:\a\Bin matches the pattern bin.
                    if (d.Substring(d.LastIndexOf('\\') + 1, d.Length - d.LastIndexOf('\\') - 1).ToLower() == searchPattern.ToLower())
                        folders.Add(d);
                    DirSearch(d, searchPattern, ref folders);
                }
            }
            catch (System.Exception excpt)
            {
                Console.WriteLine(excpt.Message);
            }
        }
        public void CopyFiles(List<string> strFiles)
        {
            if (strFiles.Count > 0)
            {
                foreach (string strFile in strFiles)
                {
                    // Keeps only the file name, so d:\x\a.trial.dll goes to
                    // StartupPath\a.trial.dll. Files with the same name from different folders
                    // overwrite one another, and the last one wins.
                    string desFile = Application.StartupPath + Path.DirectorySeparatorChar + strFile.Substring(strFile.LastIndexOf(Path.DirectorySeparatorChar) + 1, strFile.Length - strFile.LastIndexOf(Path.DirectorySeparatorChar) - 1);
                    try
                    {
                        File.Copy(strFile, desFile, true);
                    }
                    catch
                    { 
                    }
                }
            }
        }

        public void RemoveFiles(List<string> strFiles)
        {
            if (strFiles.Count > 0)
            {
                foreach (string strFile in strFiles)
                {
                    // Each delete is attempted independently, and a failure is silently skipped.
                    try
                    {
                        File.Delete(strFile);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
