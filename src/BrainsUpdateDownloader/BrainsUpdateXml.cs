/*
 * Describes one update package as read from an XML file, plus a plain row type for listing
 * packages. BrainsUpdateXmlSetting.ReadXml turns a UTF-8 file into a BrainsUpdateXml through
 * XmlSerializer. BrainsUpdateXmlList carries an update name, a year-month string, a comment and a
 * download time, set through its constructor and exposed as read-write properties.
 */
namespace BrainsUpdateDownloader
{
    using System;
    
    using System.Xml.Serialization;
    using System.IO;
    using System.Text;
    
    /// <summary>
    /// XmlSerializer maps each public field to a child element of the BrainsUpdateXml root. A field
    /// whose element is absent keeps its initial value, so the three flags read as false when
    /// omitted.
    /// </summary>
    [XmlRootAttribute("BrainsUpdateXml")]
    public class BrainsUpdateXml
    {
        //ファイル更新
        public string YM;
        public string File;
        public string InstallerLogFile;
        public string Comment;

        public bool UpdAgent = false;
        public bool UpdAgentOnly = false;
        public bool DBUpdate = false;

    }

    class BrainsUpdateXmlSetting
    {
        /// <summary>
        /// Any error while opening or parsing the file, such as a missing file or malformed XML,
        /// reaches the caller; on success the deserialized object is returned.
        /// </summary>
        public static BrainsUpdateXml ReadXml(string xmlfile)
        {
            BrainsUpdateXml cw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(BrainsUpdateXml));

                //ファイルを開く
                using (StreamReader sr = new StreamReader(
                    xmlfile
                    , new System.Text.UTF8Encoding(false)))
                {
                    //XMLファイルから読み込み、逆シリアル化する
                    cw = (BrainsUpdateXml)serializer.Deserialize(sr);
                    //閉じる
                    sr.Close();
                }

            }
            catch (Exception)
            {
                throw;
            }
            return cw;
        }
    }

    class BrainsUpdateXmlList
    {
        private string m_update;
        private string m_ym;
        private string m_comment;
        /// <summary>
        /// Starts as DateTime.MinValue, but the constructor always overwrites it with its argument.
        /// </summary>
        private System.DateTime m_DownloadDatetime = DateTime.MinValue;

        public BrainsUpdateXmlList(string 更新, string 年月, string コメント ,System.DateTime ダウンロードした日時)
        {
            m_update = 更新;
            m_ym = 年月;
            m_comment = コメント;
            m_DownloadDatetime = ダウンロードした日時;
        }

        public string 更新
        {
            get
            {
                return m_update;
            }
            set
            {
                m_update = value;
            }
        }
        public string 年月
        {
            get
            {
                return m_ym;
            }
            set
            {
                m_ym = value;
            }
        }
        public string コメント
        {
            get
            {
                return m_comment;
            }
            set
            {
                m_comment = value;
            }
        }
        public System.DateTime ダウンロードした日時
        {
            get
            {
                return m_DownloadDatetime;
            }
            set
            {
                m_DownloadDatetime = value;
            }
        }


    }
}
