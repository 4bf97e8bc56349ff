/*
 * Gives the tests their file and process plumbing: built programs are copied from the test output
 * folder, started with mono and waited on, and inputs are written under fresh temp folders.
 * StartInfo is separate from Run so that callers can set environment variables or redirect output
 * before starting.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MInstall.Tests
{
    /// <summary>
    /// Copies a built program of the solution into a folder and runs it there under mono; makes the
    /// temp folders and files that the runs work on.
    /// </summary>
    static class MonoProcess
    {
        public static string CopyProgram(string name, string folder)
        {
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, name);
            // Overwrite is on, so copying into a folder that already holds the program replaces
            // it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), exe, true);
            return exe;
        }

        public static ProcessStartInfo StartInfo(string exe, params string[] args)
        {
            // Only the exe path is quoted; the arguments are joined with single spaces, so each
            // must be free of spaces and quotes to reach the program as one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            return info;
        }

        public static void Run(string exe, params string[] args)
        {
            Run(StartInfo(exe, args));
        }

        public static void Run(ProcessStartInfo info)
        {
            using (Process process = Process.Start(info))
            {
                // A run still going after 60000 ms makes this throw TimeoutException carrying the
                // argument line.
                if (!process.WaitForExit(60000))
                    throw new TimeoutException(info.Arguments);
            }
        }

        public static string NewTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "minstall-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteFile(string root, string relativePath, string text)
        {
            string path = Path.Combine(root, relativePath);
            // Parent folders are created first, so a relative path may name folders that don't
            // exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }
    }
}
