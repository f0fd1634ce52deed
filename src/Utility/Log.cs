/*
 * Appends lines to a per-day Shift_JIS log at "<AppPath>\Log\<AppTitle>_yyyyMMdd.log". Info writes
 * a timestamp, any non-empty titles and the message, separated by "|". Error writes a timestamp
 * followed by the exception's full text. Both swallow every failure, including a missing Log
 * folder, so logging never throws to the caller.
 */
using System;
using System.Text;
using System.IO;

namespace Utility
{
    public class Log
    {
        /// <summary>
        /// Logファイルに情報を書き込む
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="title1"></param>
        /// <param name="title2"></param>
        public static void Info(string msg, string title1 = "", string title2 = "", string title3 = "")
        {
            string writefile = Const.AppPath + "\\Log\\" + Const.AppTitle +"_"+ DateTime.Now.ToString("yyyyMMdd") + ".log";

            try
            {
                System.Text.StringBuilder logMsg = new System.Text.StringBuilder();
                logMsg.Append(DateTime.Now.ToString("HH:mm:ss")).Append("|");
                if (title1 != "")
                {
                    logMsg.Append(title1).Append("|");
                }
                if (title2 != "")
                {
                    logMsg.Append(title2).Append("|");
                }
                if (title3 != "")
                {
                    logMsg.Append(title3).Append("|");
                }
                // For Info("a.zip", "FTP", "download", "START") at 10:15:00, the line is
                // "10:15:00|FTP|download|START|a.zip|"; empty titles are left out together with
                // their separators.
                logMsg.Append(msg).Append("|");
                using (StreamWriter sw = new System.IO.StreamWriter(writefile, true, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    sw.WriteLine(logMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                
            }

           
        }

        public static void Error(Exception ex)
        {
            string writefile = Const.AppPath + "\\Log\\" + Const.AppTitle + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log";

            try
            {
                System.Text.StringBuilder logMsg = new System.Text.StringBuilder();
                logMsg.Append(DateTime.Now.ToString("HH:mm:ss")).Append("|");
                
                using (StreamWriter sw = new System.IO.StreamWriter(writefile, true, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    // The concatenation uses the exception's ToString, which includes its type,
                    // message and stack trace.
                    sw.WriteLine(logMsg.ToString() + ex);
                }
            }
            catch (Exception ex2)
            {

            }
        }
    }
}
