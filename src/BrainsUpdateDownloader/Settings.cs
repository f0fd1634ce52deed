/*
 * Holds the application's settings as an XML-serialized object and loads or saves it at
 * "<AppPath>\<AppName>.xml" as UTF-8 without a byte order mark. Env.Read returns null on any
 * failure, while Env.Write lets failures propagate and replaces the whole file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using Utility;

namespace BrainsUpdateDownloader
{
    /// <summary>
    /// Every public field becomes a child element of the Settings root, and the
    /// UploadAnotherServerSettings array becomes a nested list of entries.
    /// </summary>
    [XmlRootAttribute("Settings")]
    public class Settings
    {
        public string FileDir; //--ネットワークダウンロードフォルダ
        public int AlertSetting; //--0:指定時間 1:指定間隔
        public int AlertSettingTimerInterval; //タイマーインターバル600000=10分
        
        //--FTPサーバより先行ダウンロード
        public bool UseDownloadFtp;
        public string DownloadFtpHostName;
        public int DownloadFtpPortNo;
        public string DownloadFtpUser;
        public string DownloadFtpPwd;
        public string DownloadFtpHome;
        public int DownloadFtpExec; //0:指定なし  1:指定時間 2:指定間隔
        public int DownloadFtpExecTimerInterval; //タイマーインターバル600000=10分

        public string HospName; //--医療機関名
        public string HospTel; //--医療機関電話番号
        public UploadAnotherServerSetting[] UploadAnotherServerSettings;
    }

    /// <summary>
    /// Xmlファイル環境設定
    /// </summary>
    class Env
    {
        /// <summary>
        /// Missing files, unreadable XML and other errors are swallowed, so callers receive null
        /// and must check for it.
        /// </summary>
        public static Settings Read()
        {
            string xmlfile = Const.AppPath + "\\" + Const.AppName + ".xml";

            Settings setting = null;


            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                //ファイルを開く
                using (StreamReader sr = new StreamReader(xmlfile, new System.Text.UTF8Encoding(false))
                    )
                {

                    //XMLファイルから読み込み、逆シリアル化する
                    setting = (Settings)serializer.Deserialize(sr);
                    //閉じる
                    sr.Close();
                }
            }
            catch (Exception)
            { }

            return setting;
        }


        /// <summary>
        /// Passing false to StreamWriter truncates any existing file; errors such as a read-only
        /// file or a missing folder propagate to the caller.
        /// </summary>
        public static void Write(Settings obj)
        {
            string xmlfile = Const.AppPath + "\\" + Const.AppName + ".xml";

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));

                //ファイルを開く
                using (StreamWriter sw = new StreamWriter(
                    xmlfile
                    , false
                    , new System.Text.UTF8Encoding(false))
                     )
                {
                    serializer.Serialize(sw, obj);

                    //閉じる
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
