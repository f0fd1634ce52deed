/*
 * Starts the whole program in two ways: by invoking the assembly entry point in-process on a Ui
 * thread, and as a separate mono process. The first test checks that a missing settings file leads
 * to a warning, then the settings dialog, then the main form, and that the start is logged. The
 * second test places a newer executable and a reboot marker. It checks that the program replaces
 * itself, starts again, and removes the old file and the marker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BrainsUpdateDownloader.Tests
{
    public class StartTests
    {
        [Fact]
        public void 設定ファイルが無ければ警告して環境設定を開く()
        {
            string appPath = Utility.Const.AppPath;
            // Without the settings file in the app folder the program must warn and open the
            // settings dialog first.
            File.Delete(Path.Combine(appPath, Utility.Const.AppName + ".xml"));
            List<string> forms = new List<string>();

            Ui ui = Ui.Run(u => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), (ui2, form) =>
            {
                forms.Add(form.GetType().Name);
                // Closing the settings dialog lets start-up go on to the main form, which is
                // disposed at once to end the run.
                if (form is SettingForm) form.Close();
                else if (form is MainForm) form.Dispose();
            });

            Assert.Equal(new[] { "環境を設定してください。" }, ui.Messages);
            Assert.Equal(new[] { "SettingForm", "MainForm" }, forms);
            // The day's log is read as Shift_JIS and named with the app title and today's date.
            string log = File.ReadAllText(Path.Combine(appPath, "Log", Utility.Const.AppTitle + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), Encoding.GetEncoding("shift_jis"));
            Assert.Contains("アプリケーションを開始します。", log);
        }
    
        [Fact]
        public void 新しい本体があれば置き換えてupで起動し直し旧ファイルを消す()
        {
            string work = TestEnv.Reset("selfupdate");
            // The program runs from a copy of the app folder so the swap never touches the test's
            // own binaries.
            string app = TestEnv.MakeDir(Path.Combine(work, "app"));
            foreach (string file in Directory.GetFiles(Utility.Const.AppPath))
            {
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            }
            string exe = Path.Combine(app, Utility.Const.AppName + ".exe");
            string newDir = TestEnv.MakeDir(Path.Combine(work, "filedir", "BRAINSファイル更新ダウンローダ"));
            string newExe = Path.Combine(newDir, Utility.Const.AppName + ".exe");
            File.Copy(exe, newExe);
            // One extra byte makes the new exe distinguishable by length; backdating the running
            // exe makes the new one the later file.
            using (FileStream fs = new FileStream(newExe, FileMode.Append)) fs.WriteByte(0);
            File.SetLastWriteTime(exe, DateTime.Now.AddHours(-1));
            Env.Write(new Settings { FileDir = Path.Combine(work, "filedir") });
            File.Copy(TestEnv.SettingsFile, Path.Combine(app, Utility.Const.AppName + ".xml"));
            // The marker file names the folder that holds the new executable.
            File.WriteAllText(Path.Combine(app, "$reboot.txt"), newDir + "\r\n", Encoding.GetEncoding("shift_jis"));
            string log = Path.Combine(app, "Log", Utility.Const.AppTitle + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            // MONO_IOMAP=all lets Mono resolve paths case-insensitively and with backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process first = Process.Start(psi);
            bool updated = false;
            try
            {
                // Polls every 100 ms for at most 600 tries, about a minute, until the log reports
                // the update complete.
                for (int i = 0; i < 600 && !updated; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    updated = File.Exists(log) && File.ReadAllText(log, Encoding.GetEncoding("shift_jis")).Contains("更新完了");
                }
                // The extra second gives the first process time to finish exiting after it logs.
                System.Threading.Thread.Sleep(1000);
                Assert.True(first.HasExited);
            }
            finally
            {
                if (!first.HasExited) first.Kill();
                // "up" で起動し直したプロセス（Mono ではプロセス名が mono-sgen になるのでコマンドラインで探す）
                foreach (string proc in Directory.GetDirectories("/proc"))
                {
                    int pid;
                    // Any process whose command line contains the copied exe path is killed, so
                    // the restarted instance does not outlive the test.
                    if (int.TryParse(Path.GetFileName(proc), out pid) && File.Exists(proc + "/cmdline") && File.ReadAllText(proc + "/cmdline").Contains(exe))
                        Process.GetProcessById(pid).Kill();
                }
            }

            Assert.True(updated);
            // Equal lengths show the new file replaced the exe; the .old copy and the marker must
            // both be gone.
            Assert.Equal(new FileInfo(newExe).Length, new FileInfo(exe).Length);
            Assert.False(File.Exists(Path.Combine(app, Utility.Const.AppName + ".old")));
            Assert.False(File.Exists(Path.Combine(app, "$reboot.txt")));
        }
    }
}
