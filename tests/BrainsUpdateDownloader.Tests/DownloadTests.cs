/*
 * Runs the main form end to end against the local FTPS server. It zips one month's update package
 * into the server's updates folder and writes settings that point at that server, with one extra
 * destination folder. It then checks that the update is unpacked into both folders and that a
 * download log per phone number is put back on the server. It also checks that the history grid
 * shows the month as pending. A second run, with the package already in every folder, must not
 * download it again.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace BrainsUpdateDownloader.Tests
{
    public class DownloadTests
    {
        [Fact]
        public void FTPサーバの新しい更新を取り込み各フォルダに展開しログを返す()
        {
            string work = TestEnv.Reset("download");
            TestEnv.SetRegistry("DrsDir", TestEnv.MakeDir(Path.Combine(work, "drs")));
            string fileDir = TestEnv.MakeDir(Path.Combine(work, "filedir"));
            string other = TestEnv.MakeDir(Path.Combine(work, "other"));
            string package = TestEnv.MakeDir(Path.Combine(work, "package"));
            MainFormTests.WriteUpdateXml(package, "202612");
            File.WriteAllText(Path.Combine(TestEnv.MakeDir(Path.Combine(package, "files")), "更新.txt"), "12");
            string updates = Path.Combine(TestEnv.FtpRoot, "updates");
            // Empties the server's updates folder first so the server offers only the zip made
            // here.
            foreach (string dir in Directory.GetDirectories(updates)) Directory.Delete(dir, true);
            foreach (string file in Directory.GetFiles(updates)) File.Delete(file);
            ZipFile.CreateFromDirectory(package, Path.Combine(updates, "cd202612.zip"));
            Env.Write(new Settings
            {
                FileDir = fileDir,
                UseDownloadFtp = true,
                DownloadFtpHostName = TestEnv.FtpHost,
                DownloadFtpPortNo = TestEnv.FtpPort,
                DownloadFtpUser = TestEnv.FtpUser,
                DownloadFtpPwd = TestEnv.FtpPwd,
                DownloadFtpHome = "/updates",
                HospName = "テスト医院",
                HospTel = "0312345678",
                UploadAnotherServerSettings = new[] { new UploadAnotherServerSetting { HospName = "別院", HospTel = "0399998888", FileDir = other } }
            });
            string[] rows = null;

            // History is read inside the script, which runs after the form's first activation has
            // done the download.
            MainFormTests.RunMainForm(form => rows = MainFormTests.History(form));

            foreach (string dir in new[] { fileDir, other })
            {
                foreach (string name in new[] { "BrainsUpdate202612.xml", Path.Combine("files", "更新.txt"), "cd202612.zip", "Downloaded202612.log" })
                {
                    Assert.True(File.Exists(Path.Combine(dir, name)), Path.Combine(dir, name));
                }
            }
            // Each destination's phone number from the settings names its own log, in a server
            // folder named after the zip.
            Assert.True(File.Exists(Path.Combine(updates, "cd202612", "Downloaded202612_0312345678.log")));
            Assert.True(File.Exists(Path.Combine(updates, "cd202612", "Downloaded202612_0399998888.log")));
            // One row: pending, month 202612, red because it is the first pending month, and with
            // a download time.
            Assert.Equal(new[] { "未|202612|red|dl" }, rows);

            // 2回目はどのフォルダにもあるのでダウンロードしない
            string downloaded = Path.Combine(Utility.Const.AppPath, "updates", "cd202612.zip");
            // Deleting the copy under the app folder makes any new download visible. Its staying
            // absent shows the second run skipped the download because every destination already
            // had the files.
            File.Delete(downloaded);
            MainFormTests.RunMainForm(form => { });
            Assert.False(File.Exists(downloaded));
        }
    }
}
