/*
 * Shared static helpers. Const supplies the application folder, name and title used in file paths.
 * comfn offers number parsing, Shift_JIS byte-length string handling, process lookup, kill and
 * start, host name and IPv4 lookup, directory copy and delete, running M16UTI32.exe, a Temp
 * folder, and Windows version text read from the registry. The string helpers count lengths in
 * Shift_JIS bytes, where ASCII characters take one byte and double-byte characters take two.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;
using System.Security.Cryptography;


namespace Utility
{
    class Const
    {

        public const string CrLf = "\r\n";
        public const string Tab = "\t";

        public const string Shift_JIS = "Shift_JIS";

        /// <summary>
        /// Folder of the running assembly; the log, settings, download and Temp paths in this
        /// program are built on it.
        /// </summary>
        public static string AppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        public static string AppName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        /// <summary>
        /// AppName and AppTitle both take the assembly name, so the settings file and the log file
        /// share the same base name.
        /// </summary>
        public static string AppTitle = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        public static Utility.Log Logger = null;
    }
    
    public class comfn
    {
        public static bool IsNumeric(string stTarget)
        {
            double result;

            // NumberStyles.Any with a null provider uses the current culture, so signs, group
            // separators, currency symbols and exponents are accepted; "1,234" and " 12.5 " both
            // count as numeric.
            return double.TryParse(
                stTarget,
                System.Globalization.NumberStyles.Any,
                null,
                out result);
        }
        
       

        /// <summary>
        /// Strips date and time separators and units before parsing, so "12:30" gives 1230.
        /// Anything still not numeric gives 0, and a null argument also ends in 0 because the
        /// exception from Trim is caught.
        /// </summary>
        public static double ToNumber(string varTarget)
        {
            double dblReturn = 0.0;
            try
            {
                if (!System.Convert.IsDBNull(varTarget))
                {
                    //前後の空白は除く
                    varTarget = varTarget.Trim();

                    //不要文字は除く "/"または"-"
                    varTarget = varTarget.Replace("/", "");
                    varTarget = varTarget.Replace(":", "");
                    varTarget = varTarget.Replace("-", "");
                    varTarget = varTarget.Replace("年", "");
                    varTarget = varTarget.Replace("月", "");
                    varTarget = varTarget.Replace("日", "");
                    varTarget = varTarget.Replace("時", "");
                    varTarget = varTarget.Replace("分", "");

                    if (comfn.IsNumeric(varTarget)) {
                        dblReturn = double.Parse(varTarget, System.Globalization.NumberStyles.Any);
                    }
                }
            }
            catch { }
            return dblReturn;
        }

        /// <summary>
        /// Returns nLen Shift_JIS bytes starting at byte position nStart (counting from 1),
        /// right-padded with spaces to nLen bytes. MidB("abc", 2, 5) clamps the length to 2, takes
        /// "bc" and pads it to "bc   ". A start past the end, as in MidB("abc", 5, 2), returns "".
        /// </summary>
        public static string MidB(string sData, int nStart, int nLen)
        {
            //最大モジを保存
            int maxlen = nLen;

            //Shift JIS エンコードを取得
            Encoding enc = System.Text.Encoding.GetEncoding(Const.Shift_JIS);
            byte[] EncodedBytes = enc.GetBytes(sData);

            // バイト配列長がスタート位置より小さかったら空文字を返す
            if (EncodedBytes.Length < nStart)
            {
                return "";
            }

            // バイト配列長が求めた部分文字列の長さよりも短かったらその長さをlenに指定する
            if (EncodedBytes.Length < nStart - 1 + nLen)
            {
                nLen = EncodedBytes.Length - (nStart - 1);
            }

            // 部分文字列を返す。ただし１バイトでSJISの文字を切り離したときはエラーになる場合があるので、
            // その際は前か後ろを追加で切り離す（中途半端な文字列を返してしまうので）
            string tmp = enc.GetString(EncodedBytes, nStart - 1, nLen);
            // The bytes up to and including the piece's first byte are decoded to find which
            // character of sData holds that byte. If the piece does not begin with that character,
            // the cut fell inside a double-byte character, and the broken leading character is
            // dropped.
            string sMae = enc.GetString(EncodedBytes, 0, nStart);
            char mae1 = sData[sMae.Length - 1];

            if (tmp != "" && mae1 != tmp[0])
            {
                tmp = tmp.Substring(1);
            }

            // The same check runs at the end: the bytes up to the piece's last byte locate the
            // original character there, and a mismatch drops the broken trailing character.
            // Dropping characters can leave fewer than nLen bytes, which the padding below
            // restores.
            sMae = enc.GetString(EncodedBytes, 0, nStart - 1 + nLen);
            char mae2 = sData[sMae.Length - 1];
            if (tmp != "" && mae2 != tmp[tmp.Length - 1])
            {
                tmp = tmp.Substring(0, tmp.Length - 1);
            }

            if (LenB(tmp) < maxlen)
            {
                tmp = tmp + new String(' ', maxlen - LenB(tmp));
            }

            return tmp;
        }
        
        /// <summary>
        /// Counts Shift_JIS bytes, so "aあ" gives 3.
        /// </summary>
        public static int LenB(string value)
        {
            int nLenB = 0;
            
            if (value != "")
            {
                nLenB = System.Text.Encoding.GetEncoding(Const.Shift_JIS).GetByteCount(value);
            }
            return nLenB;
        }

        /// <summary>
        /// 文字列を指定したバイト数で分割する
        /// </summary>
        /// <param name="inStr">分割したい文字列</param>
        /// <param name="length">指定バイト数</param>
        /// <returns>分割された文字を返す</returns>
        public static string[] StrSplit(string inStr, int length)
        {
            List<string> result = new List<string>();

            string WkStr = "";
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding(Const.Shift_JIS);

            if (inStr == null || length < 1)
            {
                return result.ToArray();
            }

            // Each character is added to the current piece. A piece that reaches exactly length
            // bytes is closed with that character. A piece that would exceed the limit is closed
            // without it, and the character starts the next piece. For "abあc" with length 3 this
            // gives "ab" and "あc".
            for (int WkCnt = 0; WkCnt < inStr.Length; WkCnt++)
            {
                string WkStrMoji = inStr[WkCnt].ToString();
                int currentBytes = sjisEnc.GetByteCount(WkStr) + sjisEnc.GetByteCount(WkStrMoji);
                if (currentBytes == length)
                {
                    result.Add(WkStr + WkStrMoji);
                    WkStr = "";
                }
                else if (currentBytes > length)
                {
                    result.Add(WkStr);
                    WkStr = WkStrMoji;
                }
                else
                {
                    WkStr = WkStr + WkStrMoji;
                }
            }
            // The remainder shorter than length becomes the last piece.
            if (!WkStr.Equals(""))
            {
                result.Add(WkStr);
            }
            return result.ToArray();

        }

        public static bool checkProcessesByName(string targetName)
        {
            bool ret = false;
            try
            {
                // Only the part before the first dot is used, so "sample.exe" searches for
                // "sample". The method returns true when at least one process has that name, and
                // false on any error.
                if (targetName.IndexOf(".") >= 0)
                {
                    targetName = targetName.Substring(0, targetName.IndexOf("."));
                }


                string strTarget = "";
                foreach (System.Diagnostics.Process p in Process.GetProcessesByName(targetName))
                {
                    // The collected ids serve only to tell whether any process matched.
                    strTarget = strTarget + p.Id.ToString() + "/";
                }
                if (strTarget != "") ret = true;
             }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// プロセス名からプロセスを取得しKill
        /// </summary>
        /// <param name="ProcessesName">プロセス名</param>
        public static void killProcess(string ProcessesName)
        {

            //起動されているプロセスを調べ、プログラム名が
            //ProcessNameと一致するものに対して、Killメソッドを実行
            foreach (System.Diagnostics.Process p in
                System.Diagnostics.Process.GetProcessesByName(ProcessesName))
            {
                // Unlike checkProcessesByName, the name is used as given, without removing an
                // extension. An exception from Kill stops the loop and reaches the caller.
                p.Kill();
            }
        }



        /// <summary> 
        /// プロセス起動 
        /// </summary> 
        /// <param name="fileName">プログラム名(フルパス)</param> 
        /// <param name="Arg">プログラム起動時の引数</param> 
        public static void ProcessStart(string fileName, string Arg = "")
        {
            try
            {
                //プロセスを起動する
                System.Diagnostics.Process.Start(fileName, Arg);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        public static string getPcName()
        {
            return System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// Returns the first IPv4 address of the given host, or of this machine when none is given.
        /// It returns "" when the lookup fails or only IPv6 addresses exist.
        /// </summary>
        public static string GetIpAddress(string HostName = "")
        {
            string ret = "";

            try
            {
                if (HostName == "")
                {
                    HostName = System.Net.Dns.GetHostName();
                }
                System.Net.IPHostEntry host;
                host =  System.Net.Dns.GetHostEntry(HostName);

                foreach (System.Net.IPAddress ip in host.AddressList)
                {
                    //IPV4か？
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        ret = ip.ToString();
                        break;
                    }
                }
            }
            catch { }
            return ret;
        }


        /// <summary>
        /// ディレクトリをコピーする
        /// </summary>
        /// <param name="sourceDirName">コピー元</param>
        /// <param name="destDirName">コピー先</param>
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            // The source folder's attributes are copied only when the target folder is newly
            // created; an existing target keeps its own attributes.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                File.SetAttributes(
                    destDirName,
                    File.GetAttributes(sourceDirName)
                );
            }
            // A trailing separator lets file and subfolder names be appended directly.
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                destDirName = destDirName + Path.DirectorySeparatorChar;

            string[] files = Directory.GetFiles(sourceDirName);
            // Existing files in the target are overwritten, and subfolders are then copied by
            // recursion.
            foreach (string file in files)
                File.Copy(file, destDirName + Path.GetFileName(file), true);
            string[] dirs = Directory.GetDirectories(sourceDirName);
            foreach (string dir in dirs)
                CopyDirectory(dir, destDirName + Path.GetFileName(dir));
        }

        /// <summary>
        /// 指定したディレクトリを削除する。
        /// readonly属性を持っているファイルやディレクトリが
        /// 含まれていても削除可能
        /// </summary>
        /// <param name="dir">削除するディレクトリのパス</param>
        public static void DeleteDirectory(string dir)
        {
            //DirectoryInfoオブジェクトの作成
            DirectoryInfo di = new DirectoryInfo(dir);
            //dirにいるファイル、ディレクトリをすべてreadonly属性を削除
            RemoveReadonlyAttribute(di);

            //dirを根こそぎ削除
            di.Delete(true);
        }

        /// <summary>
        /// 引き数で指定したディレクトリ以下にあるすべてのファイルと
        /// ディレクトリのreadonly属性を削除する
        /// </summary>
        /// <param name="dirInfo">ディレクトリを示すDirectoryInfo</param>
        public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //ディレクトリの属性を削除
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting Normal clears every other attribute too, such as Hidden or System, not
                // only ReadOnly; the same holds for files below.
                dirInfo.Attributes = FileAttributes.Normal;
            }
            //ディレクトリ内のすべてのファイルの属性を削除
            FileInfo[] fis = dirInfo.GetFiles();
            foreach (FileInfo fi in fis)
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }
            //ディレクトリ内のディレクトリに対して再帰的に呼び出し
            DirectoryInfo[] dis = dirInfo.GetDirectories();
            // The recursion clears the whole tree before DeleteDirectory calls Delete(true), which
            // would fail on read-only entries.
            foreach (DirectoryInfo di in dis)
            {
                RemoveReadonlyAttribute(di);
            }
        }


        /// <summary>
        /// M16UTI32.exeで指定ファイルを実行する
        /// </summary>
        /// <param name="argFile"></param>
        public static void ExecM16Uti32(string argFile)
        {
            try
            {


                //ドライブの移動
                string strFile = System.IO.Path.GetDirectoryName(argFile);
                // Changes the working directory of the whole process to the folder of argFile, and
                // the change persists after the method returns. M16UTI32.exe is expected in that
                // same folder.
                System.IO.Directory.SetCurrentDirectory(strFile + "\\");
                Utility.Log.Info(strFile + @"\M16UTI32.exe /e " + argFile, "M16UTI32実行", "", "");
                // The file is passed in quotes after /e so a path with spaces stays one argument,
                // and WaitForExit blocks the caller until the program ends.
                Process p = Process.Start(strFile + @"\M16UTI32.exe", @" /e """ + argFile + @"""");
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Temporaryフォルダを作成し、そのパスを返す
        /// </summary>
        /// <returns>フォルダのパス</returns>
        public static string getTempPath()
        {
            //フォルダ作成
            string dirPath = Const.AppPath + "\\Temp";

            // Creates AppPath\Temp when it is missing and returns its path without a trailing
            // separator; existing contents are left in place.
            if (System.IO.Directory.Exists(dirPath) == false)
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }

            return dirPath;
        }

        /// <summary>
        /// レジストリからオペレーティングシステムの情報を取得し
        /// OS名とService Pack名を連結した文字列を返す
        /// </summary>
        /// <param name="remoteComputerName">情報を取得するコンピュータのホスト名または@空文字</param>
        /// <returns>OS名とService Pack名を連結した文字列</returns>
        public static string getRegistryProductName(string remoteComputerName)
        {
            string ret = string.Empty;
            try
            {
                //OS名とService Pack名を取得
                string Key = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

                // An empty remoteComputerName opens the local machine's registry.
                using (RegistryKey regKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, remoteComputerName))
                using (RegistryKey regSubKey = regKey.OpenSubKey(Key))
                {
                    string[] Values = regSubKey.GetValueNames();

                    string strProductName = string.Empty;
                    string strCSDVersion = string.Empty;
                    string strI386 = string.Empty;
                    // Value names are matched without regard to case, and only ProductName and
                    // CSDVersion are read.
                    foreach (string Value in Values)
                    {
                        if (Value.ToLower() == "csdversion") 
                        {
                            strCSDVersion = regSubKey.GetValue(Value).ToString().Trim();
                        }
                        if (Value.ToLower() == "productname")
                        {
                            strProductName = regSubKey.GetValue(Value).ToString().Trim();
                        }
                    }
                    regSubKey.Close();

                    strI386 = getRegistryx86(remoteComputerName).Trim();
                    if (!string.IsNullOrEmpty(strI386)) 
                    { 
                        strProductName = strProductName + " " + strI386; 
                    }
                    
                    // For ProductName "Windows 10 Pro", a 64-bit architecture and no CSDVersion,
                    // the result is "Windows 10 Pro 64bit " with a trailing space. Errors are
                    // logged and give "".
                    ret = strProductName + " " + strCSDVersion;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// レジストリからプロセッサのアーキテクチャを取得
        /// </summary>
        /// <param name="remoteComputerName">情報を取得するコンピュータのホスト名または@空文字</param>
        /// <returns>32bit・64bit</returns>
        public static string getRegistryx86(string remoteComputerName)
        {
            try
            {

                string Key = @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";

                using (RegistryKey regKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, remoteComputerName))
                using (RegistryKey regSubKey = regKey.OpenSubKey(Key))
                {
                    string[] Values = regSubKey.GetValueNames();

                    foreach (string Value in Values)
                    {
                        // Any value other than "x86", such as "AMD64", yields "64bit"; x86, a
                        // missing value or an error gives "".
                        if (Value.ToUpper() == "PROCESSOR_ARCHITECTURE")
                        {
                            string strx86 = regSubKey.GetValue(Value).ToString().Trim().ToLower();
                            if (!string.IsNullOrEmpty(strx86))
                            {
                                if (strx86 != "x86")
                                {
                                    return "64bit";
                                }
                            }
                        }
                    }
                    regSubKey.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.Log.Error(ex);
            }
            return string.Empty;
        }
    }
}
