using System;
using System.Collections.Generic;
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
            File.Delete(Path.Combine(appPath, Utility.Const.AppName + ".xml"));
            List<string> forms = new List<string>();

            Ui ui = Ui.Run(u => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), (ui2, form) =>
            {
                forms.Add(form.GetType().Name);
                if (form is SettingForm) form.Close();
                else if (form is MainForm) form.Dispose();
            });

            Assert.Equal(new[] { "環境を設定してください。" }, ui.Messages);
            Assert.Equal(new[] { "SettingForm", "MainForm" }, forms);
            string log = File.ReadAllText(Path.Combine(appPath, "Log", Utility.Const.AppTitle + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), Encoding.GetEncoding("shift_jis"));
            Assert.Contains("アプリケーションを開始します。", log);
        }
    }
}
