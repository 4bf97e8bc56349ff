/*
 * Command-line entry that takes an action and a path. install copies every *.trial* file in
 * subfolders of the path into the startup folder, and uninst deletes such files in subfolders of
 * the startup folder's parent. Any other argument count or action does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MInstallSystem
{
    class Program
    {
        static void Main(string[] args)
        {
            InstallHelper installHelper = new InstallHelper();


            if (args.Length == 2)//:param[0] 想要的操作，
            {
                string action = args[0].ToLower();//param[1]:所要的路径
                string strFilter = "*.trial*";
                string path = args[1].ToLower();
                // args[1] must be non-empty. One trailing quote, then one backslash, then one
                // slash are removed in that order, so c:\games\ becomes c:\games.
                if (path[path.Length-1] == '\"')
                    path = path.Substring(0, path.Length - 1);
                if (path[path.Length-1] == '\\')
                    path = path.Substring(0, path.Length - 1);
                if (path[path.Length - 1] == '/')
                    path = path.Substring(0, path.Length - 1);

                if (action == "install")
                {
                    List<string> files = new List<string>();
                    installHelper.FileSearch(path, strFilter, ref files);
                    installHelper.CopyFiles(files);
                }
                if (action == "uninst")
                {
                    List<string> files = new List<string>();
                    // Ignores args[1] and scans the parent of the startup folder. That scan
                    // includes the startup folder, where install put the copies.
                    string curPath = Application.StartupPath;
                    curPath = curPath.Substring(0, curPath.LastIndexOf(Path.DirectorySeparatorChar));
                    installHelper.FileSearch(curPath, strFilter, ref files);
                    installHelper.RemoveFiles(files);
                }
            }
        }
    }
}
