/*
 * Wraps a FluentFTP client for checking a connection, listing remote files, downloading one file
 * with tray-icon progress, and uploading. One client is built in the constructor and shared by
 * every method. CheckConnect and getFileLists set explicit FTPS with TLS 1.0 to 1.2, a 5 s connect
 * timeout and the certificate handler before connecting. Download and UploadFile set no options of
 * their own and use whatever the shared client already holds. CheckConnect, getFileLists and
 * Download disconnect in finally.
 */
using System;

using FluentFTP;
using System.Collections;
using System.Net.Security;
using System.Windows.Forms;

namespace BrainsUpdateDownloader
{
    public class FtpUpdateClient : IDisposable
    {
        public FtpUpdateClient(string HostName, int PortNo, string User, string Password)
        {
            try
            {
                _client = new FtpClient(HostName, PortNo, User, Password);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #region "メンバー"
        /// <summary>
        /// Created once per instance and reused across calls; Dispose disconnects and releases it.
        /// </summary>
        private FtpClient _client;
        #endregion

        #region "プロパティ"
        /// <summary>
        /// Download sets Downloading to true just before the transfer and back to false in its
        /// finally block; DownloadingProgress holds the last value its progress callback reported.
        /// </summary>
        public bool Downloading { get; set; }
        public double DownloadingProgress { get; set; }
        #endregion

        #region "メソッド名"

        public bool CheckConnect()
        {
            bool returnValue = false;
            try
            {
                _client.SocketKeepAlive = false;
                _client.EncryptionMode = FtpEncryptionMode.Explicit;
                _client.SslProtocols = System.Security.Authentication.SslProtocols.Tls12 | System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls;  
                _client.ConnectTimeout = 5000;
                // Removing the handler before adding it keeps a single subscription when the
                // method runs repeatedly on the same client.
                _client.ValidateCertificate -= OnValidateCertificate;
                _client.ValidateCertificate += OnValidateCertificate;
                
                try
                {
                    _client.Connect();
                }
                catch(Exception)
                {
                    // If the plain Connect fails, AutoConnect tries other connection profiles.
                    // Only when it finds none is the first exception rethrown; otherwise the
                    // method returns true, and the finally block disconnects either way.
                    if (_client.AutoConnect() == null) throw;   //どの接続方法でも繋がらなければ最初のエラーを返す
                }

                returnValue = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                _client.Disconnect();
            }
            return returnValue;
        }

        /// <summary>
        /// サーバー証明書の確認
        /// </summary>
        /// <param name="control"></param>
        /// <param name="e"></param>
        private void OnValidateCertificate(FtpClient control, FtpSslValidationEventArgs e)
        {
            // 証明書チェーンとホスト名に問題がなければ有効と判定を返す
            e.Accept = e.PolicyErrors == SslPolicyErrors.None;
        }
        

        /// <summary>
        /// ファイル一覧を返す
        /// </summary>
        /// <param name="downloadFtpHome"></param>
        /// <returns></returns>
        public ArrayList getFileLists(string downloadFtpHome = "")
        {
            ArrayList al = new ArrayList();
            try
            {
                //接続情報は上書き
                _client.SocketKeepAlive = false;
                _client.EncryptionMode = FtpEncryptionMode.Explicit; 
                _client.SslProtocols = System.Security.Authentication.SslProtocols.Tls12 | System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls;  
                _client.ConnectTimeout = 5000;
                _client.ValidateCertificate -= OnValidateCertificate;
                _client.ValidateCertificate += OnValidateCertificate;
                try
                {
                    _client.Connect();
                }
                catch (Exception ex)
                {
                    // Unlike CheckConnect, the AutoConnect result is ignored here, so the listing
                    // call below decides whether the method succeeds or throws.
                    _client.AutoConnect();
                }

                // Only plain files are collected; every other entry type is skipped.
                foreach (FtpListItem item in _client.GetListing(downloadFtpHome))
                {
                    if (item.Type == FtpFileSystemObjectType.File)
                    {
                        if (string.IsNullOrEmpty(downloadFtpHome))
                        {
                            // With no home folder, slashes are stripped from the full name, so
                            // "/update.zip" becomes "update.zip"; with a home folder, the full
                            // remote path is kept.
                            al.Add(item.FullName.Replace("/",""));
                        }
                        else
                        {
                            al.Add(item.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                _client.Disconnect();
            }
            return al;
        }


        /// <summary>
        /// Downloads one file into the application folder and animates the tray icon during the
        /// transfer. It returns the local path only when the local and remote sizes match, and ""
        /// otherwise. In every case the client is disconnected and the tray text and icon are
        /// reset.
        /// </summary>
        public string Download(string file,System.Windows.Forms.NotifyIcon notifyIcon)
        {
            string retFile = "";

            System.Drawing.Icon[] tasktrayIcons = null;
            int currentTasktrayIconIndex = 0;
            
            try
            {
                // For file "a.zip" the local target is "<AppPath>\a.zip" and the remote source is
                // "\a.zip".
                string newfile = Utility.Const.AppPath + "\\" + file;

                string getFile = "\\" + file;


                // Runs for each progress report: it shows the value as a percentage in the tray
                // tooltip, moves to the next of the five icons and waits 50 ms. The icon array is
                // assigned below, before the transfer starts, and the lambda reads the captured
                // variable when it is called, so it sees the filled array.
                System.Action<FtpProgress> progress = p =>
                {
                    if (p.Progress != 1)
                    {
                        double value = p.Progress;
                        this.DownloadingProgress = value;
                        notifyIcon.Text = Utility.Const.AppTitle + " [ダウンロード中... " + value.ToString("##0") + "%]";
                        notifyIcon.Icon = tasktrayIcons[currentTasktrayIconIndex];

                        //タスクトレイアイコンをパタパタ反転させる
                        if (++currentTasktrayIconIndex >= tasktrayIcons.Length)
                        {
                            // Wraps after the fifth icon, so the index runs from 0 to 4 and then
                            // starts over.
                            currentTasktrayIconIndex = 0;
                        }

                        System.Threading.Thread.Sleep(50);
                    }
                };

                currentTasktrayIconIndex = 0;
                tasktrayIcons = new System.Drawing.Icon[] 
                {
                    Properties.Resources.brains,
                    Properties.Resources.BrainsUpdateDownloade1,
                    Properties.Resources.BrainsUpdateDownloade2,
                    Properties.Resources.BrainsUpdateDownloade3,
                    Properties.Resources.BrainsUpdateDownloade4
                };

                this.Downloading = true;
                Utility.Log.Info(getFile, "FTP", "download", "START");
                _client.DownloadFile(
                    newfile,
                    getFile,
                    FtpLocalExists.Overwrite,
                    FtpVerify.None,
                    progress
                    );

                // Size is the only check made; FtpVerify.None skips the library's own verification
                // during the transfer.
                if (_client.CompareFile(newfile, getFile, FtpCompareOption.Size) == FtpCompareResult.Equal)
                {
                    retFile = newfile;
                    System.IO.FileInfo info = new System.IO.FileInfo(newfile);
                    // Integer division truncates: 5,500,000 bytes becomes 5,371 KB and then 5 MB.
                    long sizeMB = info.Length / 1024 / 1024;
                    Utility.Log.Info(newfile+" ["+sizeMB.ToString("#,##0MB")+"]", "FTP", "download", "END");
                }
                else
                {
                    Utility.Log.Info(getFile, "FTP", "download", "サイズ違いのため失敗");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                _client.Disconnect();
                this.Downloading = false;

                notifyIcon.Text = Utility.Const.AppTitle;
                notifyIcon.Icon = BrainsUpdateDownloader.Properties.Resources.brains;
            }
            return retFile;
        }

        /// <summary>
        /// Uploads with overwrite, creates missing remote directories (the true argument) and uses
        /// FtpVerify.Retry. It returns true unless an exception escapes and, unlike the other
        /// methods, does not disconnect afterwards.
        /// </summary>
        public bool UploadFile(string sourceFile, string uploadFile)
        {
            bool returnValue = false;
            try
            {
                Utility.Log.Info(sourceFile + " → " + uploadFile, "FTP", "upload", "");

                _client.UploadFile(
                    sourceFile,
                    uploadFile,
                    FtpRemoteExists.Overwrite,
                    true,
                    FtpVerify.Retry
                    );
                returnValue = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            return returnValue;
        }


        #endregion


        #region IDisposable メンバー

        /// <summary>
        /// A null client is skipped; otherwise the shared client is disconnected and disposed.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
            {
                _client.Disconnect();
                _client.Dispose();
            }
        }

        #endregion
    }
}
