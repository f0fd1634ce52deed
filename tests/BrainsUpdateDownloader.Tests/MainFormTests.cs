/*
 * Drives the main form on a UI thread through Ui and checks what it shows and does on start. The
 * tests cover history order and colouring, copying documents, the balloon for a pending update,
 * tray menu and close behaviour, and removal of old logs. Prepare builds a three-month fixture,
 * and WriteUpdateXml writes the per-month XML the form reads. RunMainForm runs the form as the
 * program does and calls the test script once, after the first activation. History turns grid rows
 * into strings that asserts can compare. Two tests call helpers directly: the unzip replacement
 * and the M16UTI32 launcher.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BrainsUpdateDownloader.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Folder under the user's Personal folder that the form copies documents into; the alert
        /// test deletes it first so only copies from this run count.
        /// </summary>
        static readonly string Documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BRAINSファイル更新の資料");

        /// <summary>FileDir に更新データ 3 か月分（10月: インストール済、11月: レジストリで済、12月: 未）を置く</summary>
        static Settings Prepare(string name, out string drsDir)
        {
            string work = TestEnv.Reset(name);
            drsDir = TestEnv.MakeDir(Path.Combine(work, "drs"));
            string fileDir = TestEnv.MakeDir(Path.Combine(work, "filedir"));
            TestEnv.SetRegistry("DrsDir", drsDir);
            // 202611 counts as installed through a registry value named after the month, and
            // 202610 through the installer log written below, whose name matches the
            // InstallerLogFile in its XML.
            TestEnv.SetRegistry("202611", "True");
            foreach (string ym in new[] { "202610", "202611", "202612" })
            {
                WriteUpdateXml(fileDir, ym);
            }
            File.WriteAllText(Path.Combine(drsDir, "installer202610.log"), "");
            // This name also begins with BrainsUpdate and ends in .xml, but the content is not
            // update XML; the three-row history asserts show it adds no row.
            File.WriteAllText(Path.Combine(fileDir, "BrainsUpdateDownloader.xml"), "対象外");
            Settings settings = new Settings { FileDir = fileDir };
            Env.Write(settings);
            return settings;
        }

        /// <summary>
        /// Writes a minimal update XML for month ym without a byte order mark; the zip and
        /// installer log it names are created by each test as needed.
        /// </summary>
        internal static void WriteUpdateXml(string dir, string ym)
        {
            File.WriteAllText(Path.Combine(dir, "BrainsUpdate" + ym + ".xml"),
                "<BrainsUpdateXml><YM>" + ym + "</YM><File>cd" + ym + ".zip</File><InstallerLogFile>installer" + ym + ".log</InstallerLogFile><Comment>" + ym + "分の更新</Comment></BrainsUpdateXml>",
                new UTF8Encoding(false));
        }

        /// <summary>プログラムと同じく MainForm を Application.Run で動かし、最初のアクティブ化の処理の後で script を実行する</summary>
        internal static Ui RunMainForm(Action<MainForm> script)
        {
            return Ui.Run(ui =>
            {
                using (MainForm form = new MainForm())
                {
                    // Activated can fire more than once, so the flag limits the script to a single
                    // run.
                    bool activated = false;
                    form.Activated += (s, e) =>
                    {
                        if (activated) return;
                        activated = true;
                        // Posting defers the script until after this handler, so the form's own
                        // first-activation work has finished when the script runs.
                        ui.Post(form, () =>
                        {
                            script(form);
                            // Ends the message loop unless the script already closed the form, in
                            // which case Application.Run returns by itself.
                            if (!form.IsDisposed) Application.ExitThread();
                        });
                    };
                    Application.Run(form);
                }
            }, null);
        }

        internal static string[] History(MainForm form)
        {
            // Ui.Get reads the designer field by name, so renaming the grid breaks every history
            // assert.
            DataGridView grid = Ui.Get<DataGridView>(form, "dgvHistory");
            string[] rows = new string[grid.Rows.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                // Each row becomes status|month|red|dl. The red part is set when the row colour is
                // IndianRed, and dl when the column 3 time is later than DateTime.MinValue, e.g.
                // "未|202612|red|dl".
                rows[i] = grid[0, i].Value + "|" + grid[1, i].Value + "|" + (grid.Rows[i].DefaultCellStyle.BackColor == System.Drawing.Color.IndianRed ? "red" : "")
                    + "|" + ((DateTime)grid[3, i].Value > DateTime.MinValue ? "dl" : "");
            }
            return rows;
        }

        [Fact]
        public void 更新履歴は新しい順に済と未を表示し最初の未を赤くしダウンロード日時を出す()
        {
            string drsDir;
            Settings settings = Prepare("history", out drsDir);
            // A Downloaded log for 202612 gives that row a download time; the other months get
            // none.
            File.WriteAllText(Path.Combine(settings.FileDir, "Downloaded202612.log"), "");
            string[] rows = null;

            RunMainForm(form => rows = History(form));

            // Newest month first, and only the pending month is red.
            Assert.Equal(new[] { "未|202612|red|dl", "済|202611||", "済|202610||" }, rows);
        }

        [Fact]
        public void 未の更新があればドキュメントをコピーしZIPから資料を取り出しバルーンで知らせる()
        {
            string drsDir;
            Settings settings = Prepare("alert", out drsDir);
            // Removes earlier copies so the asserts see only files copied in this run.
            if (Directory.Exists(Documents))
                Directory.Delete(Documents, true);
            Directory.CreateDirectory(Path.Combine(drsDir, "exe"));
            // home.dat is written in Shift_JIS with a comment line; its home_str5 value H0005 is
            // the same folder name used inside the zip built below.
            File.WriteAllText(Path.Combine(drsDir, "exe", "home.dat"), ";コメント\r\nhome_str1=テスト医院\r\nhome_str5=H0005\r\n", Encoding.GetEncoding("shift_jis"));
            string docs = TestEnv.MakeDir(Path.Combine(settings.FileDir, "ドキュメント"));
            File.WriteAllText(Path.Combine(TestEnv.MakeDir(Path.Combine(docs, "202611")), "11月.txt"), "11");
            // The 202612 folder starts empty, so 12月.txt can only come from the zip.
            TestEnv.MakeDir(Path.Combine(docs, "202612"));
            string zipSrc = Path.Combine(Path.GetDirectoryName(settings.FileDir), "zip");
            File.WriteAllText(Path.Combine(TestEnv.MakeDir(Path.Combine(zipSrc, "common", "H0005", "ドキュメント", "202612")), "12月.txt"), "12");
            ZipFile.CreateFromDirectory(zipSrc, Path.Combine(settings.FileDir, "cd202612.zip"));
            string balloon = null, tip = null;

            RunMainForm(form =>
            {
                NotifyIcon icon = Ui.Get<NotifyIcon>(form, "notifyIcon1");
                balloon = icon.BalloonTipText;
                tip = icon.Text;
                icon.Visible = false;   // Mono: 表示中のバルーンは X の接続があるうちに閉じる
            });

            // 11月.txt comes from the plain document folder and 12月.txt from the zip; the extracted
            // file is also left in FileDir's document folder.
            Assert.True(File.Exists(Path.Combine(Documents, "202611", "11月.txt")));
            Assert.True(File.Exists(Path.Combine(Documents, "202612", "12月.txt")));
            Assert.True(File.Exists(Path.Combine(docs, "202612", "12月.txt")));
            Assert.Contains("【 202612分の更新 】", balloon);
            Assert.EndsWith("［更新ファイルがあります］", tip);
        }

        [Fact]
        public void 展開の代替はZIPが無ければエラーコードと出力で例外にする()
        {
            string work = TestEnv.Reset("unzip");
            // A missing archive must raise an ApplicationException whose message carries the exit
            // code and the zip path.
            ApplicationException ex = Assert.Throws<ApplicationException>(() => unzip32.Extract(Path.Combine(work, "無い.zip"), Path.Combine(work, "out")));
            Assert.Contains("エラーコード=1", ex.Message);
            Assert.Contains("無い.zip", ex.Message);
        }

        [Fact]
        public void M16UTI32には空白を含むファイル名を一つの引数で渡す()
        {
            string dir = TestEnv.MakeDir(Path.Combine(TestEnv.Reset("m16"), "Program Files"));
            string tool = Path.Combine(dir, "M16UTI32.exe");
            // A shell script under the tool's name writes each argument it receives to args.txt
            // beside it, one per line; the folder name contains a space.
            File.WriteAllText(tool, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            // chmod makes the script executable so the launcher can start it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            string data = Path.Combine(dir, "更新 データ.dat");
            // The working directory is saved and restored in finally in case the launcher changes
            // it.
            string cwd = Directory.GetCurrentDirectory();

            try { Utility.comfn.ExecM16Uti32(data); }
            finally { Directory.SetCurrentDirectory(cwd); }

            // Exactly two lines, /e and the full path, show that the path containing a space
            // arrived as one argument.
            Assert.Equal(new[] { "/e", data }, File.ReadAllLines(Path.Combine(dir, "args.txt")));
        }

        [Fact]
        public void トレイメニューで画面を表示し閉じるボタンでは隠れ終了で終わる()
        {
            string drsDir;
            Prepare("tray", out drsDir);
            string afterShow = null, afterClose = null;
            bool disposed = false;
            int rows = 0;

            RunMainForm(form =>
            {
                // After the tray item "show window" the form must be visible, in normal state and
                // shown in the taskbar.
                Ui.Get<ToolStripMenuItem>(form, "画面を表示ToolStripMenuItem").PerformClick();
                afterShow = form.Visible + "|" + form.WindowState + "|" + form.ShowInTaskbar;
                rows = History(form).Length;
                // Close only hides the form; it is the exit menu item that disposes it.
                form.Close();
                afterClose = form.Visible + "|" + form.IsDisposed;
                Ui.Get<ToolStripMenuItem>(form, "終了ToolStripMenuItem").PerformClick();
                disposed = form.IsDisposed;
            });

            Assert.Equal("True|Normal|True", afterShow);
            Assert.Equal(3, rows);
            Assert.Equal("False|False", afterClose);
            Assert.True(disposed);
        }

        [Fact]
        public void 起動時に32日以上前のログを消す()
        {
            string drsDir;
            Prepare("log", out drsDir);
            string logDir = Path.Combine(Utility.Const.AppPath, "Log");
            // A log dated 32 days back must be deleted and one from 31 days back kept, which pins
            // down the cut-off.
            string old = Path.Combine(logDir, Utility.Const.AppTitle + "_" + DateTime.Now.AddDays(-32).ToString("yyyyMMdd") + ".log");
            string recent = Path.Combine(logDir, Utility.Const.AppTitle + "_" + DateTime.Now.AddDays(-31).ToString("yyyyMMdd") + ".log");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");

            RunMainForm(form => { });

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
        }
    }
}
