/*
 * Runs a copy of MInstallSystem.exe under mono in a per-test temp folder and checks its effects on
 * files. Install copies trial files such as a.trial and b.trial.lic from subfolders of the given
 * folder, flat, into the program's folder. Uninst deletes such files from subfolders of the folder
 * above the program. Any other argument count leaves everything alone.
 */
using System.IO;
using Xunit;

namespace MInstall.Tests
{
    public class MInstallSystemTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own root with app
        /// beneath it.
        /// </summary>
        readonly string root = MonoProcess.NewTempFolder();

        string AppFolder { get { return Path.Combine(root, "app"); } }

        string MakeFile(string relativePath)
        {
            // Each file holds its own relative path as text, so a copy's content shows which
            // source it came from.
            return MonoProcess.WriteFile(root, relativePath, relativePath);
        }

        [Fact]
        public void InstallCopiesTrialFilesOfSubfoldersNextToTheProgram()
        {
            string exe = MonoProcess.CopyProgram("MInstallSystem.exe", AppFolder);
            MakeFile("lic/sub/a.trial");
            MakeFile("lic/sub/deep/b.trial.lic");
            MakeFile("lic/c.trial");
            MakeFile("lic/sub/other.txt");

            MonoProcess.Run(exe, "install", Path.Combine(root, "lic"));

            Assert.Equal("lic/sub/a.trial", File.ReadAllText(Path.Combine(AppFolder, "a.trial")));
            Assert.Equal("lic/sub/deep/b.trial.lic", File.ReadAllText(Path.Combine(AppFolder, "b.trial.lic")));
            // c.trial lies directly in the given folder rather than in a subfolder, so it is
            // expected to stay behind.
            Assert.False(File.Exists(Path.Combine(AppFolder, "c.trial")));
            Assert.False(File.Exists(Path.Combine(AppFolder, "other.txt")));
        }

        [Fact]
        public void UninstDeletesTrialFilesInTheSubfoldersAboveTheProgram()
        {
            string exe = MonoProcess.CopyProgram("MInstallSystem.exe", AppFolder);
            string copied = MakeFile("app/a.trial");
            string deep = MakeFile("lic/sub/b.trial.lic");
            string top = MakeFile("top.trial");
            string other = MakeFile("lic/sub/other.txt");

            MonoProcess.Run(exe, "uninst", "unused");

            Assert.False(File.Exists(copied));
            Assert.False(File.Exists(deep));
            // top.trial sits in the root itself rather than in a subfolder, and other.txt is not a
            // trial file, so both survive.
            Assert.True(File.Exists(top));
            Assert.True(File.Exists(other));
        }

        [Fact]
        public void AnotherNumberOfArgumentsChangesNothing()
        {
            string exe = MonoProcess.CopyProgram("MInstallSystem.exe", AppFolder);
            string copied = MakeFile("app/a.trial");
            MakeFile("lic/sub/b.trial");

            MonoProcess.Run(exe, "uninst");
            MonoProcess.Run(exe, "install", Path.Combine(root, "lic"), "extra");

            Assert.True(File.Exists(copied));
            Assert.False(File.Exists(Path.Combine(AppFolder, "b.trial")));
        }
    }
}
