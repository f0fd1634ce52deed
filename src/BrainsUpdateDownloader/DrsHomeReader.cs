/*
 * Looks up files and settings tied to a download folder and to home.dat. checkUpdateAgent and
 * getDownloadDatetime test for per-version log files, and getHome reads one home_strN entry from a
 * Shift_JIS text file in the folder given by Reg.getKeyValue("DrsDir"). All three return a default
 * (false, DateTime.MinValue, "") instead of throwing. UploadAnotherServerSetting is a plain
 * container for one extra upload destination.
 */
using System;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace BrainsUpdateDownloader
{
    public static class DrsHomeReader
    {
        public static bool checkUpdateAgent(string version, string FileDir)
        {
            bool ret = false;
            try
            {
                // The folder is upper-cased and has "BRAINSファイル更新" removed before the log name is
                // appended; for FileDir "X:\Data" and version "7" it tests
                // "X:\DATA\UPDAGENT7.log".
                ret = File.Exists(FileDir.ToUpper().Replace("BRAINSファイル更新","") + "\\UPDAGENT" + version + ".log");
            }
            catch (Exception)
            {

            }
            return ret;
        }

        public static DateTime getDownloadDatetime(string version, string FileDir)
        {
            DateTime ret = DateTime.MinValue;
            try
            {
                string downloadlogfile = FileDir + "\\Downloaded" + version + ".log";
                if (File.Exists(downloadlogfile))
                {
                    // The log's creation time is what is reported as the download time of that
                    // version.
                    ret = File.GetCreationTime(downloadlogfile);
                }
                
                
            }
            catch (Exception)
            {

            }
            return ret;
        }


        /// <summary>
        /// home.datのhome_str(num)を取得
        /// </summary>
        public static string getHome(int num = 1)
        {
            string retValue = "";
            try
            {
                string strFile = Reg.getKeyValue("DrsDir") + "\\exe\\home.dat";
                if (File.Exists(strFile))
                {
                    // For num 2 the key is "home_str2=", and the line "home_str2=abc" yields
                    // "abc".
                    string key = "home_str"+num.ToString()+"=";

                    using (StreamReader reader = new StreamReader(
                    strFile, System.Text.Encoding.GetEncoding("shift_jis")))
                    {
                        while (reader.Peek() > -1)
                        {
                            string strbuf = reader.ReadLine().Trim();
                            //--未入力・コメントは除く
                            if (strbuf != "" && strbuf.Substring(0, 1) != ";")
                            {
                                // The first non-blank line that does not start with ";" and
                                // contains the key anywhere wins, and Replace removes every
                                // occurrence of the key from it.
                                if (strbuf.IndexOf(key) >= 0)
                                {
                                    retValue = strbuf.Replace(key, "");
                                    break;
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
            
            }

            return retValue;
        }


    }
    public class UploadAnotherServerSetting
    {
        public string HospName; //--医療機関名
        public string HospTel; //--医療機関電話番号
        public string FileDir; //--ネットワークダウンロードフォルダ
    }
}
