/*
 * Shared setup for every test: the FTPS account, the settings file path in the app folder, a fresh
 * work folder under the temp directory, and the registry values the program reads. Tests run one
 * at a time because they share the settings file, the registry key, the app folder and the FTP
 * folder.
 */
using System;
using System.IO;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrainsUpdateDownloader.Tests
{
    /// <summary>テストの環境（設定ファイル、レジストリ、作業フォルダ、テスト用 FTPS サーバ）</summary>
    static class TestEnv
    {
        // tests/ftps/start.sh が用意するアカウント
        public const string FtpHost = "localhost";
        public const int FtpPort = 2121;
        public const string FtpUser = "brainsftp";
        public const string FtpPwd = "brainsftp-pass";
        public const string FtpRoot = "/srv/brainsftp";

        public static string SettingsFile
        {
            get { return Path.Combine(Utility.Const.AppPath, Utility.Const.AppName + ".xml"); }
        }

        /// <summary>設定ファイルを消し（ログ用フォルダは Program.Main と同じく作り）、空の作業フォルダを返す</summary>
        public static string Reset(string name)
        {
            // Removing the settings file makes each test start unconfigured unless it writes one
            // with Env.Write.
            File.Delete(SettingsFile);
            Directory.CreateDirectory(Path.Combine(Utility.Const.AppPath, "Log"));
            // Each test gets its own named folder, wiped and recreated on every call.
            string dir = Path.Combine(Path.GetTempPath(), "brains-tests", name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string MakeDir(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>プログラムと同じキー名で書く（Mono はキー名ごとに値をキャッシュする）</summary>
        public static void SetRegistry(string name, string value)
        {
            // CreateSubKey opens the key when it already exists, so repeated calls overwrite
            // earlier values.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\jaltebex\BRAINSファイル更新\"))
            {
                key.SetValue(name, value);
            }
        }
    }
}
