/*
 * Decides at startup whether to update its own executable from a download folder and then shows
 * the main form. A normal start compares this exe with the copy in the settings folder (or the
 * folder named in $reboot.txt); if that copy is newer it renames itself to .old, copies the new
 * exe in, relaunches it with "up" and ends. The "up" run deletes the leftover .old file and
 * $reboot.txt, then opens the form. Both paths skip the form when another process with the same
 * name is already running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utility;

namespace BrainsUpdateDownloader
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string LogPath = Const.AppPath + "\\Log";
            if (!Directory.Exists(LogPath))
            {
                Directory.CreateDirectory(LogPath);
            }
            Log.Info("アプリケーションを開始します。", "", "", "");
            bool selFlg = false;//自身の更新フラグ（TRUEなら更新）
            bool isRebootFlg = false;
            //自身の更新チェック
            try
            {
                // A null result is treated as having no settings file; the form then opens
                // straight away, with no self-update and no duplicate-process check.
                Settings setting = Env.Read();
                if (setting == null)//設定ファイル無し
                {
                    Application.Run(new MainForm());
                    return;
                }
                // The first element is the program path, so only an argument equal to "up" in any
                // letter case sets the flag.
                foreach (String s in Environment.GetCommandLineArgs())//自身の更新の起動
                {
                    if (s.ToLower() == "up")
                        selFlg = true;
                }
                if (selFlg)//自身の更新の起動
                {
                    // The instance that passed "up" exits only after Process.Start returns, so
                    // this wait gives it time to end before the .old file is deleted and processes
                    // are counted.
                    System.Threading.Thread.Sleep(3000);
                    string oldFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".old";
                    try
                    {
                        //旧ファイルを削除
                        if (File.Exists(oldFile)) 
                        {
                            File.Delete(oldFile);
                            Log.Info(oldFile, "自身の更新", "delete", "");
                            //自身の更新をリセット
                            if (File.Exists(Const.AppPath + "\\$reboot.txt"))
                            {
                                File.Delete(Const.AppPath + "\\$reboot.txt");
                                Log.Info(Const.AppPath + "\\$reboot.txt", "自身の更新", "delete", "");
                            }
                            Log.Info("更新完了", "自身の更新", "", "");
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                    // The count includes this process, so more than one means another instance
                    // already runs.
                    if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)//二重起動防止 
                        return;

                    Application.Run(new MainForm());
                    return;
                }

                else//自身の更新チェック
                {
                    string filedir = setting.FileDir + "\\BRAINSファイル更新ダウンローダ";
                    //自身の更新リセット
                    if (File.Exists(Const.AppPath + "\\$reboot.txt"))
                    {
                        // When present, the trimmed Shift_JIS text of $reboot.txt replaces the
                        // default source folder built from the settings.
                        using (StreamReader sr = new StreamReader(Const.AppPath + "\\$reboot.txt", Encoding.GetEncoding("shift_jis")))
                        {
                            filedir = sr.ReadToEnd().Trim();
                        }
                    }
                    string selfDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (filedir != "" && selfDir != "" && Directory.Exists(filedir) && Directory.Exists(selfDir))//自身の更新の起動
                    {
                        string exe = selfDir + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".exe";
                        string oldFile = selfDir + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".old";
                        string newFile = filedir + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".exe";

                        // If newFile does not exist, GetLastWriteTime returns the earliest file
                        // time, so the comparison is false and no update happens.
                        if (File.GetLastWriteTime(exe) < File.GetLastWriteTime(newFile))//新ファイルの方が新しかったら
                        {
                            Log.Info("START", "[自身の更新]", "", "");
                            try
                            {
                                if (File.Exists(oldFile))//旧ファイルが残っていたら削除
                                {
                                    File.Delete(oldFile);
                                    Log.Info(oldFile, "自身の更新", "delete", "");
                                }

                            }
                            catch (Exception) { }
                            // Renaming frees the .exe name for the copy; if this move throws, the
                            // outer catch only logs and startup continues.
                            File.Move(exe, oldFile);
                            Log.Info(exe + " → " + oldFile, "自身の更新", "move", "");

                            try
                            {
                                File.Copy(newFile, exe, true);
                                Log.Info(newFile + " → " + exe, "自身の更新", "copy", "");
                                isRebootFlg = true;
                            }
                            catch (Exception ex) { Log.Error(ex); File.Move(oldFile, exe); Log.Info(oldFile + " → " + exe, "自身の更新", "※ファイルコピー失敗のため戻す", ""); }
                            System.Threading.Thread.Sleep(2000);
                            // Relaunch with "up" happens whether or not the copy succeeded, so the
                            // started process runs the new exe or the restored original.
                            Process.Start(Path.GetFullPath(exe), "up");
                            Log.Info(exe + " up", "自身の更新", "起動", "");
                            Application.Exit();

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)//二重起動防止 
                return;

            // After a successful copy the relaunched instance takes over, so this process ends
            // without showing the form.
            if (!isRebootFlg)
            {
                Application.Run(new MainForm());
            }


 
            return;
        }
 
        #region ディレクトリのコピー
        /// <summary>
        /// Recursively mirrors sourceDirName into destDirName, copying a file only when the target
        /// is missing or older. Returns false when any exception is thrown at any depth or a
        /// subdirectory copy fails.
        /// </summary>
        static bool CopyDirectory2(string sourceDirName, string destDirName)
        {
            bool bRet =false;
            try
            {
 
                //コピー先のディレクトリがなければ作成     
                if (false == System.IO.Directory.Exists(destDirName))
                {
                    System.IO.Directory.CreateDirectory(destDirName);
                    // Source attributes are copied only when the destination directory is newly
                    // created; existing directories keep theirs.
                    System.IO.File.SetAttributes(destDirName, System.IO.File.GetAttributes(sourceDirName));
                }
                // Appending the separator lets file and subdirectory names be joined by plain
                // concatenation; an empty destDirName throws here and ends in the catch with
                // false.
                if (destDirName[destDirName.Length - 1] !=
                System.IO.Path.DirectorySeparatorChar)
                {
                    destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;
                }

                //コピー元のディレクトリにあるファイルを相手先に上書き
                string[] files = System.IO.Directory.GetFiles(sourceDirName);
                foreach (string file in files)
                {
                    String targetFile =  destDirName + System.IO.Path.GetFileName(file);
                    // Example: a source written later than its target is copied; an equal or older
                    // one is skipped.
                    if (!System.IO.File.Exists(targetFile) || (System.IO.File.Exists(targetFile) && System.IO.File.GetLastWriteTime(file) > System.IO.File.GetLastWriteTime(targetFile)))
                    {
                        if (System.IO.File.Exists(targetFile))
                        {
                            // Clearing attributes such as read-only before overwriting keeps
                            // File.Copy from being refused.
                            System.IO.File.SetAttributes(targetFile, System.IO.FileAttributes.Normal);
                        }
                        System.IO.File.Copy(file, targetFile, true);
                        Log.Info("[" + System.IO.Path.GetFileName(file) + "] " +  file + " → " + targetFile, "同期", "", "");
                        if (System.IO.File.Exists(targetFile))
                        {
                            System.IO.File.SetAttributes(targetFile, System.IO.FileAttributes.Normal);
                        }
                    }
                }

                //再帰を使用して、ディレクトリ以下も全てコピー

                bRet = true;
                // bRet is already true here, so a source with no subdirectories succeeds; the
                // first failing subdirectory sets false and stops the rest, e.g. with a, b, c
                // where b fails, c is skipped.
                string[] dirs = System.IO.Directory.GetDirectories(sourceDirName);
                foreach (string dir in dirs)
                {
                    if (CopyDirectory2(dir, destDirName + System.IO.Path.GetFileName(dir)) == false)
                    {
                        bRet = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Log.Error(ex);
            }

            return bRet;
        }
        #endregion 
    }
}
