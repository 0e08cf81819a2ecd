/*
 * Runs midaDex.exe under mono with an install folder and either a package zip or "-r", then checks
 * the files it left behind. Each test gets its own random root holding the app folder, a tmp
 * folder and the package, since xUnit builds a new instance per test. The tests cover three cases:
 * a package replaces the folder's contents, a package with an entry leading out of the extract
 * folder is refused whole, and a restart runs the installed program without changing the folder.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace TaldeRio.Tests.Setup
{
    /// <summary>
    /// Runs the updater as its own process under Mono, as the client starts it, in a temp folder of the test's.
    /// </summary>
    public class MidaDexTests
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "midaDex-" + Path.GetRandomFileName());

        private void RunUpdater(string appDir, string secondArgument)
        {
            var tmp = Directory.CreateDirectory(Path.Combine(_root, "tmp")).FullName;
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "midaDex.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + appDir + "\" \"" + secondArgument + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Temp paths the updater takes from TMPDIR fall under the test's root, where the
            // escape test looks for escaped.dll.
            info.EnvironmentVariables["TMPDIR"] = tmp;
            using (var process = Process.Start(info))
            {
                // Closing input means any read by the updater gets end of input at once instead of
                // blocking.
                process.StandardInput.Close();
                // Draining output before waiting keeps a full pipe from stalling the child
                // process.
                process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }
        }

        private string MakeInstallFolder()
        {
            // The trailing "/" lets the tests build file paths by plain concatenation.
            var appDir = Directory.CreateDirectory(Path.Combine(_root, "app")).FullName + "/";
            File.WriteAllText(appDir + "old.dll", "old");
            return appDir;
        }

        [Fact]
        public void UpdateReplacesTheInstallFolderWithThePackage()
        {
            var appDir = MakeInstallFolder();
            var package = Path.Combine(_root, "package.zip");
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("TaldeRio.exe.config").Open())) w.Write("config");
                using (var w = new StreamWriter(zip.CreateEntry("Media/newcaller.wav").Open())) w.Write("wav");
            }

            RunUpdater(appDir, package);

            Assert.False(File.Exists(appDir + "old.dll"));
            Assert.Equal("config", File.ReadAllText(appDir + "TaldeRio.exe.config"));
            Assert.Equal("wav", File.ReadAllText(appDir + "Media/newcaller.wav"));
        }

        [Fact]
        public void AnEntryThatEscapesTheExtractFolderIsRefused()
        {
            var appDir = MakeInstallFolder();
            var package = Path.Combine(_root, "evil.zip");
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("good.dll").Open())) w.Write("good");
                using (var w = new StreamWriter(zip.CreateEntry("../escaped.dll").Open())) w.Write("evil");
            }

            RunUpdater(appDir, package);

            // good.dll being absent shows the whole package was refused, not just the bad entry.
            Assert.False(File.Exists(appDir + "good.dll"));
            Assert.False(File.Exists(Path.Combine(_root, "tmp", "escaped.dll")));
            Assert.False(File.Exists(appDir + "escaped.dll"));
        }

        [Fact]
        public void RestartOnlyLeavesTheInstallFolderUntouched()
        {
            var appDir = MakeInstallFolder();
            File.WriteAllText(appDir + "TaldeRio", "#!/bin/sh\necho started > started.txt\n");
            Process.Start("chmod", "+x \"" + appDir + "TaldeRio\"").WaitForExit();

            RunUpdater(appDir, "-r");

            Assert.Equal("old", File.ReadAllText(appDir + "old.dll"));
            // The restarted program runs on its own after the updater exits, so this polls up to
            // 50 × 100 ms = 5 s for started.txt to appear in the app folder.
            for (var i = 0; i < 50 && !File.Exists(appDir + "started.txt"); i++) System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(appDir + "started.txt"));
        }
    }
}
