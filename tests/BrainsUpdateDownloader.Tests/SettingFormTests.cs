/*
 * Opens the settings dialog modally on a UI thread through Ui, fills its controls through their
 * designer fields, and checks the messages shown and the settings file written. FillFtp enters the
 * test FTPS account and the hospital fields. Show runs the dialog and hands it to the script once
 * it is visible. The tests cover the required-field check and saving, the FTP connection test, and
 * the paged list of extra servers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrainsUpdateDownloader.Tests
{
    public class SettingFormTests
    {
        static T Get<T>(Form form, string name) { return Ui.Get<T>(form, name); }

        /// <summary>
        /// Ticks the download-over-FTP box and fills host, port, user, password, home folder,
        /// hospital name and phone; the password is a parameter so the connection test can try a
        /// wrong one.
        /// </summary>
        static void FillFtp(Form form, string pwd)
        {
            Get<CheckBox>(form, "chkUseDownloadFtp").Checked = true;
            Get<TextBox>(form, "txtDownloadFtpHostName").Text = TestEnv.FtpHost;
            Get<TextBox>(form, "txtDownloadFtpPortNo").Text = TestEnv.FtpPort.ToString();
            Get<TextBox>(form, "txtDownloadFtpUser").Text = TestEnv.FtpUser;
            Get<TextBox>(form, "txtDownloadFtpPwd").Text = pwd;
            Get<TextBox>(form, "txtDownloadFtpHome").Text = "/updates";
            Get<TextBox>(form, "txtHospName").Text = "テスト医院";
            Get<TextBox>(form, "txtHospTel").Text = "0312345678";
        }

        static Ui Show(Action<Form> script)
        {
            // ShowDialog blocks the thread's body until the dialog closes. Meanwhile the Ui timer
            // passes the visible dialog to the script and records and closes any message boxes it
            // raises.
            return Ui.Run(u => { using (SettingForm f = new SettingForm()) f.ShowDialog(); }, (ui, form) => script(form));
        }

        [Fact]
        public void 保存すると設定ファイルに書き空欄ならメッセージを出して保存しない()
        {
            string fileDir = TestEnv.MakeDir(Path.Combine(TestEnv.Reset("setting"), "filedir"));
            // With no settings file, the dialog shows the FileDir value from the registry, as the
            // first assert checks.
            TestEnv.SetRegistry("FileDir", fileDir);
            string shownFileDir = null;
            bool focusedOnEmpty = false;

            // The script first saves with an empty location, then fills every field and saves
            // again with F1. F1 is sent by calling the protected OnKeyDown through reflection.
            Ui ui = Show(form =>
            {
                TextBox txtFileDir = Get<TextBox>(form, "txtFileDir");
                shownFileDir = txtFileDir.Text;
                // An empty location must block the save: the message is recorded, focus returns to
                // this box, and no settings file appears.
                txtFileDir.Text = "";
                Get<Button>(form, "btnSaveSetting").PerformClick();
                focusedOnEmpty = form.ActiveControl == txtFileDir && !File.Exists(TestEnv.SettingsFile);

                txtFileDir.Text = fileDir;
                FillFtp(form, TestEnv.FtpPwd);
                // Choosing the timer option is saved as AlertSetting 1, with interval 15.
                Get<RadioButton>(form, "optAlertSettingTimer").Checked = true;
                Get<TextBox>(form, "txtAlertSettingTimerInterval").Text = "15";
                // F1 で保存
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
            });

            Assert.Equal(fileDir, shownFileDir);
            Assert.True(focusedOnEmpty);
            // One message for each save attempt, in order.
            Assert.Equal(new[] { "BRAINSファイル更新の場所を確認してください。", "設定を保存しました。" }, ui.Messages);
            Settings saved = Env.Read();
            Assert.Equal(fileDir, saved.FileDir);
            Assert.Equal(1, saved.AlertSetting);
            Assert.Equal(15, saved.AlertSettingTimerInterval);
            Assert.True(saved.UseDownloadFtp);
            Assert.Equal(TestEnv.FtpPort, saved.DownloadFtpPortNo);
            Assert.Equal("/updates", saved.DownloadFtpHome);
            // With the extra-server box left unticked, no extra servers are saved.
            Assert.Null(saved.UploadAnotherServerSettings);
        }

        [Fact]
        public void 接続テストはサーバに繋がればOKを出しパスワード違いならエラーを出す()
        {
            TestEnv.Reset("connect");
            // The connection test runs twice, first with the right password, then with a wrong one
            // whose server reply must appear in the second message.
            Ui ui = Show(form =>
            {
                FillFtp(form, TestEnv.FtpPwd);
                Get<Button>(form, "btnDownloadFtpConnectTest").PerformClick();
                Get<TextBox>(form, "txtDownloadFtpPwd").Text = "wrong";
                Get<Button>(form, "btnDownloadFtpConnectTest").PerformClick();
                form.Close();
            });

            Assert.Equal(2, ui.Messages.Count);
            Assert.Equal("接続OK!!", ui.Messages[0]);
            Assert.Contains("Login incorrect", ui.Messages[1]);
            // Closing without saving leaves no settings file.
            Assert.False(File.Exists(TestEnv.SettingsFile));
        }

        [Fact]
        public void 別サーバはページ送りで入力を保ち誤った行を表示し名称と場所のある行だけ保存する()
        {
            string work = TestEnv.Reset("another");
            string fileDir = TestEnv.MakeDir(Path.Combine(work, "filedir"));
            string other1 = TestEnv.MakeDir(Path.Combine(work, "other1"));
            // other2 is not created yet, so the second row fails the location check on the first
            // save.
            string other2 = Path.Combine(work, "other2");
            string page = null, nameAfterBack = null, nameAfterNext = null, errorPage = null;

            Ui ui = Show(form =>
            {
                Get<TextBox>(form, "txtFileDir").Text = fileDir;
                FillFtp(form, TestEnv.FtpPwd);
                Get<CheckBox>(form, "chkUseUploadAnotherServer").Checked = true;
                TextBox name = Get<TextBox>(form, "txtUploadAnotherServerHospName");
                TextBox tel = Get<TextBox>(form, "txtUploadAnotherServerHospTel");
                TextBox dir = Get<TextBox>(form, "txtUploadAnotherServerDir");
                Button add = Get<Button>(form, "btnAddUploadAnotherServerSetting");
                Label label = Get<Label>(form, "lblUploadAnotherServerSettingPage");

                // Each Add press gives a new page, so after three presses the label reads 3/3. The
                // third row has a name and a one-digit phone but no location.
                add.PerformClick();
                name.Text = "別院1"; tel.Text = "03-1111-2222"; dir.Text = other1;
                add.PerformClick();
                name.Text = "別院2"; tel.Text = "0333334444"; dir.Text = other2;
                add.PerformClick();
                name.Text = "名前だけ"; tel.Text = "0"; dir.Text = "";
                page = label.Text;
                // Going back twice and forward once must keep what was typed on each page.
                Get<Button>(form, "btnUploadAnotherServerSettingPageBack").PerformClick();
                Get<Button>(form, "btnUploadAnotherServerSettingPageBack").PerformClick();
                nameAfterBack = name.Text + "|" + dir.Text;
                Get<Button>(form, "btnUploadAnotherServerSettingPageNext").PerformClick();
                nameAfterNext = name.Text + "|" + dir.Text;

                Get<Button>(form, "btnSaveSetting").PerformClick();
                // The failed save shows the page of the row in error (2/3), with focus on its
                // location box.
                errorPage = label.Text + "|" + name.Text + "|" + (form.ActiveControl == dir);
                // Creating the folder lets the second save succeed; the name-only row is dropped
                // silently, since only two messages and two saved rows result.
                Directory.CreateDirectory(other2);
                Get<Button>(form, "btnSaveSetting").PerformClick();
            });

            Assert.Equal("3/3", page);
            Assert.Equal("別院1|" + other1, nameAfterBack);
            Assert.Equal("別院2|" + other2, nameAfterNext);
            Assert.Equal("2/3|別院2|True", errorPage);
            Assert.Equal(new[] { "BRAINSファイル更新の場所を確認してください。", "設定を保存しました。" }, ui.Messages);
            UploadAnotherServerSetting[] rows = Env.Read().UploadAnotherServerSettings;
            Assert.Equal(2, rows.Length);
            Assert.Equal("別院1", rows[0].HospName);
            // Hyphens are stripped from the phone number before saving: 03-1111-2222 becomes
            // 0311112222.
            Assert.Equal("0311112222", rows[0].HospTel);
            Assert.Equal(other1, rows[0].FileDir);
            Assert.Equal(other2, rows[1].FileDir);
        }
    }
}
