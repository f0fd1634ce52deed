/*
 * Keeps the app in the tray, watches an FTP server and a shared folder for update packages, lists
 * them in a grid and raises tray alerts. Load reads the settings through Env.Read and starts the
 * alert and FTP timers with intervals given in minutes. The first Activated event after a good
 * Load minimizes the form and runs one download, history and alert pass, and the timers repeat
 * those passes later. DownloadFile fetches a package that is missing from at least one target
 * folder, extracts it, copies it to every folder, records the result and then restarts or
 * refreshes. showHistory sets _ExistUpdate, _UpdateComment and _UpdateZipFile, which showAlert,
 * the balloon click and the document menu all read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using BrainsUpdateDownloader.Properties;
using System.Diagnostics;
using System.Collections;
using System.Drawing;

namespace BrainsUpdateDownloader
{
    public partial class MainForm : Form
    {
        #region メンバー変数
        /// <summary>
        /// Settings loaded by Env.Read. Null means there is no usable configuration, and most
        /// handlers return early when it is null.
        /// </summary>
        private Settings _Env;										// 環境変数
		/// <summary>
		/// Set to true only at the end of a successful Load. Activated runs its startup pass when
		/// it is true and clears it in its finally block, so the pass runs once.
		/// </summary>
		private bool _isLoad = false;
		/// <summary>
		/// Set by showHistory when a listed update has no installer log yet. showAlert shows the
		/// balloon only when it is true.
		/// </summary>
		private bool _ExistUpdate = false;							// BRAINSファイル更新データの有無
    	/// <summary>
    	/// Set together with _UpdateZipFile. It is used as the text inside the balloon message.
    	/// </summary>
    	private string _UpdateComment = "";							// BRAINSファイル更新データのコメント
        /// <summary>
        /// Seeded from the first (newest) history entry while it is empty, and overwritten by the
        /// first pending entry. showHistory never resets it, so the value carries over between
        /// passes.
        /// </summary>
        private string _UpdateZipFile = "";							// BRAINSファイル更新データのファイル
        /// <summary>
        /// True while DownloadFile is transferring or copying. The show-window handler ignores
        /// requests while it is set.
        /// </summary>
        private bool _isDownloading = false;						// ダウンロード中フラグ
        #endregion

        #region コンストラクタ
        public MainForm()
        {
            InitializeComponent();
        }
        #endregion

        #region フォーム
        /// <summary>
        /// Sets the title and icons, stops all timers, loads the settings (opening the settings
        /// dialog if none exist), arms the timers and prunes old logs. _isLoad becomes true only if
        /// every step succeeds.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try {
                // タイトル、アイコンSET
                this.Text = Utility.Const.AppTitle + " - ver. " + Application.ProductVersion;
                // Replaces the icons set in the designer with the application resource icons.
                this.Icon = Resources.brains;
                notifyIcon1.Text = Utility.Const.AppTitle;
                notifyIcon1.Icon = Resources.brains;

                // タイマーオフ
                timerAlert.Enabled = false;
                // The timers stay off until the settings say which of them should run.
                timerFtp.Enabled = false;
                timerHistory.Enabled = false;

                // データグリッド
                dgvHistory.DataSource = null;
                // Clears the grid completely. showHistory rebuilds the columns later by data
                // binding.
                dgvHistory.Columns.Clear();
                dgvHistory.Rows.Clear();

                // 環境設定
                this._Env = Env.Read();
                if (this._Env == null) {
                    // The button handler re-reads the settings itself and, on success, already
                    // runs a download, history and alert pass and starts the timers.
                    MessageBox.Show("環境を設定してください。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnShowSettingForm_Click(sender, e);

                    // Reads the settings again so this method sees what the dialog saved. If they
                    // are still missing, the method returns with _isLoad false, so Activated does
                    // nothing.
                    this._Env = Env.Read(); // Xmlファイルを再読込
                    if (this._Env == null) {
                        return;
                    }
                }

                // 通知設定
                if (this._Env.AlertSetting == 1) {
                    // Converts minutes to milliseconds, for example 30 becomes 1,800,000. A Timer
                    // rejects intervals below 1, so a zero setting throws and lands in the catch
                    // below.
                    this.timerAlert.Interval = this._Env.AlertSettingTimerInterval * 60 * 1000;
                    this.timerAlert.Enabled = true;
                }

                // FTPダウンロード設定
                if (this._Env.UseDownloadFtp == true && this._Env.DownloadFtpExec == 1) {
                    // Used only when FTP is enabled and the exec mode is 1. The interval is
                    // converted from minutes in the same way as the alert timer.
                    this.timerFtp.Interval = this._Env.DownloadFtpExecTimerInterval * 60 * 1000;
                    this.timerFtp.Enabled = true;
                }

                // ログ用フォルダにログファイルが30日以上保存されて場合は削除
                deleteLogFiles();

                // Lets the first Activated event after load run the startup pass.
                this._isLoad = true;
            }
            catch (Exception err2) {
                // The error is logged and shown to the user. _isLoad stays false, so no startup
                // pass runs.
                Utility.Log.Error(err2);
                MessageBox.Show(err2.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs the startup pass once, on the first activation after a successful Load. The finally
        /// block clears _isLoad, so later activations, such as restoring from the tray, skip it.
        /// </summary>
        private void MainForm_Activated(object sender, System.EventArgs e)
        {
			try {
				if (this._isLoad) {
                    // 初回以外はここでチェックしない
                    if (_Env == null) {
                        return;
                    }
                    // Minimizing raises Resize, which removes the taskbar button, so the app
                    // starts in the tray.
                    WindowState = FormWindowState.Minimized;

					// DownloadFile can itself refresh the history and alert, or restart the
					// application.
					if (_Env.UseDownloadFtp) DownloadFile();
					showHistory();
                    showAlert();
				} 
			}
			catch (Exception err3) {
				Utility.Log.Error(err3);
                Utility.Log.Error(err3);
                // Switches the tray icon and tooltip to an error state until a later pass resets
                // them.
                notifyIcon1.Icon = Resources.BrainsUpdateDownloaderError;
                notifyIcon1.Text = Utility.Const.AppTitle + "エラーが発生しました。ログを確認してください。";
			}
			finally {
				this._isLoad = false;
			}
        }
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
			try {
				// KeyPreview is on, so the form sees keys first. Marking the carriage return as
				// handled keeps it from reaching the control that KeyDown has just focused.
				if(e.KeyChar=='\r') e.Handled = true;
			}
			catch (Exception err4) {
				MessageBox.Show(err4.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
        /// <summary>
        /// Enter moves focus to the next enabled tab-stop TextBox or ComboBox. Escape minimizes the
        /// form to the tray.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
			Control nextControl;
			bool flag = false;

			try {
				switch(e.KeyCode) {
					case Keys.Enter:
						nextControl = this.ActiveControl;
						// Walks forward in tab order and skips other control types. GetNextControl
						// returns null past the last control, which ends the search without
						// wrapping around.
						while (!flag) {
							nextControl = this.GetNextControl(nextControl, true);
							if (nextControl == null) {
								break;
							}

							if ( nextControl is TextBox || nextControl is ComboBox ) {
								if (nextControl.TabStop && nextControl.Enabled){
									nextControl.Focus();
									flag = true;
								}
							}
                        }
						break;
                    case Keys.Escape:
                        // Resize then hides the taskbar button.
                        WindowState = FormWindowState.Minimized;
                        break;
				}
			}
			catch (Exception err5) {
				MessageBox.Show(err5.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
        private void MainForm_Resize(object sender, EventArgs e)
        {
			try {
				// Hides the taskbar button only when minimized. The show handler turns it back on.
				if (WindowState == FormWindowState.Minimized) {
					ShowInTaskbar = false;
				}
			}
			catch (Exception err6) {
				MessageBox.Show(err6.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
			try {
				// A close started by the user is cancelled, and the form is minimized and hidden
				// so the app keeps running in the tray. Closes for any other reason go ahead.
				if (e.CloseReason == CloseReason.UserClosing) {
					e.Cancel = true;
					WindowState = FormWindowState.Minimized;
					this.Visible = false;
				}
			}
			catch (Exception err7) {
				MessageBox.Show(err7.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
        /// <summary>
        /// Tints TextBox, ComboBox and MaskedTextBox controls while they have focus. MaskedTextBox
        /// needs its own check because it does not derive from TextBox.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            if (sender is TextBox) ((TextBox)sender).BackColor = System.Drawing.Color.MistyRose;
            if (sender is ComboBox) ((ComboBox)sender).BackColor = System.Drawing.Color.MistyRose;
            if (sender is MaskedTextBox) ((MaskedTextBox)sender).BackColor = System.Drawing.Color.MistyRose;
        }
        /// <summary>
        /// Returns the same three control types to white when focus leaves them.
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox) ((TextBox)sender).BackColor = System.Drawing.Color.White;
            if (sender is ComboBox) ((ComboBox)sender).BackColor = System.Drawing.Color.White;
            if (sender is MaskedTextBox) ((MaskedTextBox)sender).BackColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// Restores the window from the tray and refreshes the history. Requests are ignored during
        /// a download so the window does not reappear mid-transfer.
        /// </summary>
        private void 画面を表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if(this._isDownloading){
				return;
			}
			this.Visible = true;
			WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            showHistory();
        }
        /// <summary>
        /// Forwards to the show handler. The designer wires the tray double click to that handler
        /// directly.
        /// </summary>
        private void NotifyIcon1_DoubleClick(object sender, EventArgs e)
        {
			// 画面を表示
			this.画面を表示ToolStripMenuItem_Click(sender, e);
        }
        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// 終了
			Utility.Log.Info("メニューから終了が選択されました。アプリケーションを終了します。","","","");
			// Disposing the tray icon first removes it from the notification area before the form
			// goes away.
			this.notifyIcon1.Dispose();
			this.Close();
			this.Dispose();
        }
        /// <summary>
        /// Opens the update documents folder under the user's Documents folder. If an update zip is
        /// known, the subfolder named after it is opened instead. Nothing happens if the folder
        /// does not exist.
        /// </summary>
        private void ドキュメントフォルダを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                string dirPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRAINSファイル更新の資料\\";

                if (!string.IsNullOrEmpty(_UpdateZipFile)) {
                    // Lowercasing first lets "CD" and ".ZIP" match. Replace removes every "cd",
                    // not just a leading one. For example, "CDab.zip" becomes "ab".
                    string ym = _UpdateZipFile.ToLower().Replace("cd", "").Replace(".zip", "");
                    dirPath = dirPath + ym;
                }
                if (Directory.Exists(dirPath)) {
                    Utility.comfn.ProcessStart(dirPath,"");
                }
            }
            catch (Exception err1) {
                Utility.Log.Error(err1);
            }
        }
        private void BRAINSファイル更新を起動するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                // Looks for the install folder on c: and then on d:, and returns silently if
                // neither exists.
                string workDir = "c:\\drs";
                if (!Directory.Exists(workDir)) {
                    workDir = "d:\\drs";
                    if (!Directory.Exists(workDir)) {
                        return;
                    }
                }
                string tgtExe = workDir + "\\BRAINSファイル更新\\BRAINSファイル更新.exe";
                // The updater is launched only if its executable is present.
                if (File.Exists(tgtExe)) {
                    System.Diagnostics.Process.Start(tgtExe);
                }
            }
            catch (Exception err1) {
                Utility.Log.Error(err1);
            }
        }
        /// <summary>
        /// Shows the settings dialog modally, then re-reads the settings. If none are saved, the
        /// method returns and the timers keep their old state. Otherwise it runs a download,
        /// history and alert pass and re-arms the timers with the new intervals.
        /// </summary>
        private void btnShowSettingForm_Click(object sender, EventArgs e)
        {
            using (SettingForm f = new SettingForm())
            {
                f.ShowDialog();
                // The using block would dispose the form anyway. Close and Dispose here run before
                // it does.
                f.Close();
                f.Dispose();
            }
			_Env = Env.Read();
			if (_Env == null)
			{
				return;
			}

            // FTPダウンロード
            if (_Env.UseDownloadFtp)
            {
                DownloadFile();
            }

            // 更新履歴
            showHistory();

            // アラート
            showAlert();

            // タイマー再起動
            timerAlert.Enabled = false;
            // Both timers are turned off before being reconfigured, so a disabled option or a
            // changed interval takes effect.
            timerFtp.Enabled = false;
            // 通知設定
            if (this._Env.AlertSetting == 1)
            {
                this.timerAlert.Interval = this._Env.AlertSettingTimerInterval * 60 * 1000;
                this.timerAlert.Enabled = true;
            }
            // FTPダウンロード設定
            if (this._Env.UseDownloadFtp == true && this._Env.DownloadFtpExec == 1)
            {
                this.timerFtp.Interval = this._Env.DownloadFtpExecTimerInterval * 60 * 1000;
                this.timerFtp.Enabled = true;
            }
        }
        #endregion
        #region その他
        /// <summary>
        /// Rebuilds the grid from the BrainsUpdate*.xml files in FileDir, newest name first. Each
        /// entry is marked applied, pending or blank by checking for its installer log. The first
        /// pending entry drives the alert fields and arms a three-minute recheck. Exceptions go to
        /// the caller.
        /// </summary>
        private void showHistory()
        {
            try {
                if (_Env == null) {
                    return;
                }

                // BRAINSファイル更新履歴
                this._ExistUpdate = false;
                // Unbinds the data source before clearing, so the grid can be rebound from
                // scratch.
                this.dgvHistory.DataSource = null;
                this.dgvHistory.Columns.Clear();
                this.dgvHistory.Rows.Clear();

                BrainsUpdateXml[] BrainsUpdFiles = null;
                BrainsUpdateXmlList[] BrainsUpdList = null;

                // aryCnt counts the entries kept so far. Array.Resize on a null array creates a
                // new one, so each array grows by one element per kept file.
                int aryCnt = 0;
                //xmlファイル
                string[] Files = System.IO.Directory.GetFiles(_Env.FileDir, "BrainsUpdate*.xml", System.IO.SearchOption.TopDirectoryOnly);
                // Sorts ascending and walks backwards, so higher-sorting names come first. For
                // example, BrainsUpdateB.xml is read before BrainsUpdateA.xml.
                Array.Sort(Files);
                for (int i = Files.Length - 1; i >= 0; i--) {
                    // The search pattern also matches names starting with BrainsUpdateDownloader,
                    // so those are skipped.
                    if (Files[i].Contains("BrainsUpdateDownloader")) {
                        continue;
                    }
                    Array.Resize(ref BrainsUpdFiles, aryCnt + 1);
                    Array.Resize(ref BrainsUpdList, aryCnt + 1);
                    BrainsUpdFiles[aryCnt] = BrainsUpdateXmlSetting.ReadXml(Files[i]);
                    // Takes the install directory from the registry value DrsDir. The installer
                    // log is looked for directly inside it.
                    string instDir = Reg.getKeyValue("DrsDir");
                    string instLog = instDir + "\\" + BrainsUpdFiles[aryCnt].InstallerLogFile;
                    // Lowercases the log file name and strips "installer" and ".log", so
                    // "InstallerAB.log" becomes "ab". This key is used for the agent check and the
                    // download time.
                    string ym = BrainsUpdFiles[aryCnt].InstallerLogFile.ToLower().Replace("installer", "").Replace(".log", "");
                    bool existLogFile = Reg.checkUpdate(instLog);
                    // An agent-only update with no installer log can still count as applied if
                    // DrsHomeReader.checkUpdateAgent confirms it.
                    if (!existLogFile && BrainsUpdFiles[aryCnt].UpdAgentOnly) {
                        if (DrsHomeReader.checkUpdateAgent(ym, this._Env.FileDir)) {
                            existLogFile = true;
                        }
                    }

                    // Only fills the fields while they are empty, which means the first (newest)
                    // entry on the first pass. Later passes keep the value unless a pending entry
                    // replaces it.
                    if (_UpdateZipFile == "") {
                        _UpdateComment = BrainsUpdFiles[aryCnt].Comment;
                        _UpdateZipFile = BrainsUpdFiles[aryCnt].File;
                    }

                    // The mark is "未" by default, blank when the install directory is absent on
                    // this PC, and "済" once the log is found.
                    string checkMark = "未";
                    if (!Directory.Exists(instDir)) {
                        checkMark = "";
                    }
                    else {
                        if (existLogFile) {
                            // チェックあり
                            checkMark = "済";
                        }
                        // Until a pending entry is found in this pass, the recheck timer is
                        // stopped. The first pending entry re-arms it at 180,000 ms, and only that
                        // entry updates the comment and zip fields.
                        if (_ExistUpdate == false) this.timerHistory.Enabled = false;
                        if (_ExistUpdate == false && !existLogFile) {
                            // 未済があった場合
                            this._ExistUpdate = true;
                            _UpdateComment = BrainsUpdFiles[aryCnt].Comment;
                            _UpdateZipFile = BrainsUpdFiles[aryCnt].File;

                            // 3分後にダウンロードフォルダを確認しに行く
                            this.timerHistory.Interval = 3 * 60000;
                            this.timerHistory.Enabled = true;
                        }
                    }

                    //ダウンロード日時
                    DateTime dDatetime = DrsHomeReader.getDownloadDatetime(ym, this._Env.FileDir);

                    BrainsUpdList[aryCnt] = new BrainsUpdateXmlList(checkMark, BrainsUpdFiles[aryCnt].YM, BrainsUpdFiles[aryCnt].Comment, dDatetime);
                    aryCnt++;
                }
                // Still null when no XML files qualify. The grid stays empty and _ExistUpdate
                // stays false.
                if (BrainsUpdList == null) {
                    return;
                }

                // Binding the array creates the columns. The code below assumes the first four are
                // the mark, YM, comment and time, in that order.
                dgvHistory.DataSource = BrainsUpdList;
                dgvHistory.ReadOnly = true;
                dgvHistory.AllowUserToAddRows = false;
                dgvHistory.MultiSelect = false;
                dgvHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgvHistory.RowHeadersVisible = false;

                dgvHistory.ColumnHeadersHeight = 30;
                dgvHistory.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;    // ヘッダー文字列のAlignment
                dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;	// ヘッダー行の高さ調整不可
                dgvHistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;			// 行ヘッダーの幅調整不可
                dgvHistory.AllowUserToResizeColumns = true;															// カラムの幅調整可
                dgvHistory.AllowUserToResizeRows = false;															// 行の高さ調整不可

                dgvHistory.DefaultCellStyle.Font = new System.Drawing.Font("Meiryo UI", 10F, FontStyle.Regular);	// 行スタイル設定
                dgvHistory.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                dgvHistory.DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray;
                dgvHistory.RowTemplate.Height = 25;

                //ヘッダーテキストの定義
                dgvHistory.Columns[0].HeaderText = "更新";
                dgvHistory.Columns[1].HeaderText = "年月";
                dgvHistory.Columns[2].HeaderText = "コメント";
                dgvHistory.Columns[3].HeaderText = "ダウンロードした日時";

                dgvHistory.Columns[0].Width = 45;
                dgvHistory.Columns[1].Width = 100;
                dgvHistory.Columns[2].Width = 400;
                dgvHistory.Columns[3].Width = 145;

                dgvHistory.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvHistory.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvHistory.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dgvHistory.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Paints rows grey and the first "未" row red, then stops the loop. Only the newest
                // pending entry is highlighted.
                for (int i = 0; i < dgvHistory.Rows.Count; i++) {
                    dgvHistory.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray;

                    if (dgvHistory[0, i].Value.ToString() == "未") {
                        dgvHistory.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.IndianRed;
                        break;
                    }
                }

                dgvHistory.Focus();
            }
            catch (Exception) {
                // Rethrows so callers such as the timer handlers and Activated can log the error
                // or show the error icon.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the history every three minutes while showHistory keeps this timer armed for a
        /// pending update. Errors are only logged.
        /// </summary>
        private void timerHistory_Tick(object sender, EventArgs e)
        {
            if (_Env == null) {
                return;
            }
            try {
                showHistory();
            }
            catch (Exception err) {
                Utility.Log.Error(err);
            }
        }
        /// <summary>
        /// 更新ファイルのアラートを表示する
        /// </summary>
        private void showAlert()
        {
            // Resets the tray icon and tooltip, refreshes the history, copies the update
            // documents, checks for a newer copy of this app and, when an update is pending, shows
            // the balloon. showHistory runs outside the try block, so its exceptions reach the
            // caller.
            Utility.Log.Info("START", "showAlert", "", "");
            bool isDispEnd = false;     // 表示終了フラグ

            // 時間無制限ツールチップ、アイコンリセット
            notifyIcon1.Text = Utility.Const.AppTitle;
            notifyIcon1.Icon = Resources.brains;
            showHistory();

            // 最新の環境設定
            if (_Env == null) {
                return;
            }

            // 更新ファイルがない場合（全て未済でない）
            if (!this._ExistUpdate) {
                // With nothing pending, the document copy and self-update check still run. Only
                // the balloon and icon change are skipped.
                isDispEnd = true;
            }

            try {
                // Derives the folder key from the zip name, for example "cdab.zip" becomes "ab".
                // It is empty when no zip is known.
                string ym = _UpdateZipFile.ToLower().Replace("cd", "").Replace(".zip", "");

                string srcDocDir = _Env.FileDir + "\\ドキュメント";
                string tgtDocDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRAINSファイル更新の資料\\";

                // ドキュメントファルダコピー
                foreach (string dir in System.IO.Directory.GetDirectories(srcDocDir, "*", System.IO.SearchOption.TopDirectoryOnly)){
                    string[] tmps = dir.Split(new char[] { '\\', '/' });
                    string tgtPath = tgtDocDir + "\\" + tmps[tmps.Length - 1];
                    if (!Directory.Exists(tgtPath)) {
                        Utility.comfn.CopyDirectory(dir, tgtPath);
                        Utility.Log.Info($"{dir} → {tgtPath}", "ドキュメントをコピー","","");
                    }
                }
                // 圧縮ファイルから、ドキュメントフォルダをコピー
                if (File.Exists(_Env.FileDir + "\\" + _UpdateZipFile)) {
                    string extractPath = Utility.comfn.getTempPath() + "\\" + Path.GetFileNameWithoutExtension(_UpdateZipFile);
                    if (Directory.Exists(extractPath)) {
                        try {
                            Utility.comfn.DeleteDirectory(extractPath);
                        }
                        catch (Exception err2) {
                            Utility.Log.Error(err2);
                        }
                    }
                    unzip32.Extract(_Env.FileDir + "\\" + _UpdateZipFile , extractPath);
                    string extractDir = extractPath + "\\common\\" + DrsHomeReader.getHome(5) + "\\ドキュメント\\" + ym;
                    if (Directory.Exists(extractDir)) {

                        //ファイルコピー
                        string[] drfiles = System.IO.Directory.GetFiles(extractDir, "*", System.IO.SearchOption.AllDirectories);
                        foreach (string srcFile in drfiles){
                            string tgtFile = srcDocDir + "\\" + ym + "\\" + Path.GetFileName(srcFile);

                            if (!File.Exists(tgtFile)) {
                                File.Copy(srcFile, tgtFile);
                                Utility.Log.Info($"{srcFile} → {tgtFile}", "ドキュメントをコピー", "", "");
                            }
                        }

                        // マイドキュメント側にコピー
                        Utility.comfn.CopyDirectory(extractDir, tgtDocDir + ym);
                        Utility.Log.Info($"{srcDocDir} → {tgtDocDir}", "ドキュメントをマイドキュメントにコピー","","");
                    }
                }

                // ダウンローダの更新確認、アップデートがあった場合は再起動をする
                string srcUpdater = _Env.FileDir + "\\BRAINSファイル更新ダウンローダ\\BRAINSファイル更新ダウンローダ.exe";
                // Compares last-write times of the copy in FileDir and the running executable. If
                // the source is newer, the app restarts. GetLastWriteTime does not throw for a
                // missing file, so the logging above is harmless.
                string myUpdater = Utility.Const.AppPath + "\\BRAINSファイル更新ダウンローダ.exe";
                Utility.Log.Info($"更新元：{srcUpdater} [{File.GetLastWriteTime(srcUpdater)}]", "showAlert", "自身の更新ファイルチェック", "");
                Utility.Log.Info($"自身  ：{myUpdater} [{File.GetLastWriteTime(myUpdater)}]", "showAlert", "自身の更新ファイルチェック", "");
                if (File.Exists(srcUpdater)) {
                    if (File.GetLastWriteTime(myUpdater) < File.GetLastWriteTime(srcUpdater)) {
                        Utility.Log.Info("アプリを再起動します", "showAlert","自身の更新ファイルあり", "");
                        Application.Restart();
                    }
                }

                // Leaves the tray in its reset state when nothing is pending.
                if (isDispEnd) return;

                // ツールチップ、アイコン変更
                string sMsg = "更新ファイル\r\n【 " + _UpdateComment + " 】\r\nがあります。\r\nBRAINSファイル更新を実行してください。";

                notifyIcon1.BalloonTipTitle = "BRAINSファイル更新のお知らせ";
                notifyIcon1.BalloonTipText = sMsg;
                notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon1.ShowBalloonTip(30 * 1000);
                // タスクトレイのテキスト
                notifyIcon1.Text = notifyIcon1.Text + "［更新ファイルがあります］";
                notifyIcon1.Icon = Resources.BrainsUpdateDownloaderInfo;
            }
            catch (Exception err) {
                Utility.Log.Error(err);
                // Errors are only logged. The finally block still writes the END entry.
                return;
            }
            finally {
                Utility.Log.Info("END", "showAlert","","");
            }
        }
        private void timerAlert_Tick(object sender, EventArgs e)
        {
            // Each tick runs a full showAlert pass, including a history refresh, the document copy
            // and the self-update check.
            showAlert();
        }

        private void timerFtp_Tick(object sender, EventArgs e)
        {
            // Runs the periodic FTP check. DownloadFile's finally block resets the icon before
            // this catch runs, so the error icon set here stays visible.
            if (_Env == null) {
                return;
            }
            try {
                DownloadFile();
            }
            catch (Exception err) {
                Utility.Log.Error(err);
                notifyIcon1.Icon = Resources.BrainsUpdateDownloaderError;
                notifyIcon1.Text = Utility.Const.AppTitle + "エラーが発生しました。ログを確認してください。";
            }
        }
        /// <summary>
        /// FTPに更新ファイルがあったらダウンロードをする
        /// </summary>
        /// <returns>ダウンロードファイルがあったらTrue</returns>
        private bool DownloadFile()
        {
            // ret becomes true only after the package has been extracted. Every early return
            // yields false.
            bool ret = false;
            FtpUpdateClient ftps = null;
            Utility.Log.Info("開始", "FTP更新ファイル確認","","");
            try {
                // The client is disposed in the finally block on every exit path.
                ftps = new FtpUpdateClient(_Env.DownloadFtpHostName, _Env.DownloadFtpPortNo, _Env.DownloadFtpUser, _Env.DownloadFtpPwd);
                ArrayList fileLists = ftps.getFileLists(_Env.DownloadFtpHome);
                // A null listing means there is nothing to do. The finally block still restores
                // the tray state.
                if (fileLists == null) {
                    return false;
                }
                string srcFile = "";

                //アップロード先のサーバ側の数を取得
                int upserverCount = 0;
                if (_Env.UploadAnotherServerSettings != null) {
                    // Index 0 is the main FileDir, and index i>0 uses
                    // UploadAnotherServerSettings[i-1]. With two extra entries, i runs 0, 1, 2.
                    upserverCount = _Env.UploadAnotherServerSettings.Length;
                }
                for (int i = 0; i <= upserverCount; i++) {           // 別サーバも含める
                    //アップロード先のフォルダ
                    string uploadDir = _Env.FileDir;
                    //アップロードターゲットが一つでもあれば、とりあえずDLする
                    if (i > 0) {
                        uploadDir = _Env.UploadAnotherServerSettings[i - 1].FileDir;
                    }

                    // Folders with an empty path are skipped.
                    if (!string.IsNullOrEmpty(uploadDir)) {
                        //アップロードターゲットのファイル名を取得
                        foreach (string line in fileLists) {
                            string fileName = line;
                            if (_Env.DownloadFtpHome.Trim() != null) {
                                string[] paths = line.Split(new char[] { '/' });
                                if ((paths == null) || (paths.Length == 0)) {
                                    continue;
                                }
                                // Uses the text after the last '/' as the file name, so
                                // "/home/pkg.zip" becomes "pkg.zip".
                                fileName = paths[paths.Length - 1];
                            }
                            //アップロードターゲットにファイルがなければダウンロードする
                            if (!System.IO.File.Exists(uploadDir + "\\" + fileName)) {
                                // Takes the first listed file this folder lacks. A later folder
                                // can overwrite the choice, so if main lacks A and an extra lacks
                                // B, B is downloaded.
                                srcFile = line;
                                break;
                            }
                        }
                    }
                }
                // Every folder already has every listed file, so nothing is downloaded.
                if (string.IsNullOrEmpty(srcFile)) {
                    return false;
                }

                // Blocks the show handler and removes the tray menu during the transfer. The
                // finally block restores both.
                _isDownloading = true;							// ダウンロード中フラグ
				notifyIcon1.ContextMenuStrip = null;			// 起動中はコンテキストメニューを起動させない

                //------------------
                //　ダウンロード開始
                //------------------
                String unzipfile = "";
                Utility.Log.Info("開始", "ダウンロード","","");
                // Returns the local path of the downloaded file. Empty means nothing was fetched.
                unzipfile = ftps.Download(srcFile, notifyIcon1);
                Utility.Log.Info("終了", "ダウンロード","","");

                if (string.IsNullOrEmpty(unzipfile)) {
                    // 更新データがない場合はダウンロード完了したらreturn
                    return false;
                }

                // zip展開
                Utility.Log.Info("開始", "ダウンロードファイル展開","","");
				// Extracts into a temp folder named after the file. A stale folder is deleted
				// first, and if that fails the error is logged and extraction proceeds anyway.
				string extractPath = Utility.comfn.getTempPath() + "\\" + Path.GetFileNameWithoutExtension(unzipfile);
				if(Directory.Exists(extractPath)) {
					try {
						Utility.comfn.DeleteDirectory(extractPath);
                        Utility.Log.Info(extractPath, "zip展開", "delete", "");
					}
					catch (Exception err1) {
						Utility.Log.Error(err1);
					}
				}
                notifyIcon1.Icon = Resources.brains;
                notifyIcon1.Text = Utility.Const.AppTitle + " [" + Path.GetFileName(unzipfile) + "を展開中...]";
                Utility.Log.Info($"{unzipfile} → {extractPath}", "zip展開", "unzip", "");
                try {
                    // Extraction errors are logged and rethrown, which aborts the method after the
                    // finally block runs.
                    unzip32.Extract(unzipfile, extractPath);
                }
                catch (Exception e) {
                    Utility.Log.Info($"{e.Message}", "zip展開", "ERROR", "");
                    throw;
                }
                notifyIcon1.Text = Utility.Const.AppTitle;
                Utility.Log.Info("終了", "ダウンロードファイル展開","","");

                //ファイルチェック
                Utility.Log.Info("開始", "サーバにアップロード","","");

                // The full extraction path is the prefix that gets replaced in each file's
                // directory to map it into a target folder.
                String ftpSrcDir = Path.GetFullPath(extractPath);
                string logFileSrcPath = "";
                string ym = "";
                //アップロードファイルが存在していて
                if (System.IO.Directory.Exists(ftpSrcDir)) {
                    bool exeFlg = false;
                    // A file in the package with this executable's name is never copied over the
                    // running app. For the main folder, a newer one sets exeFlg and writes its
                    // directory to $reboot.txt.
                    string appUpdater = Utility.Const.AppPath + "\\" + Utility.Const.AppName + ".exe";

                    for (int i = 0; i <= upserverCount; i++) {           // 別サーバも含める
                        //アップロード先のフォルダ
                        string uploadDir = _Env.FileDir;
                        //アップロードターゲットが一つでもあれば、とりあえずDLする
                        if (i > 0) {
                            uploadDir = _Env.UploadAnotherServerSettings[i - 1].FileDir;
                        }
                        if (!string.IsNullOrEmpty(uploadDir)) {
                            //ファイルコピー
                            string hospName = _Env.HospName;
                            // The main folder uses the top-level name and phone setting, and extra
                            // folders use their own entries.
                            string hospTel = _Env.HospTel;
                            if (i > 0) {
                                hospName = _Env.UploadAnotherServerSettings[i - 1].HospName;
                                hospTel = _Env.UploadAnotherServerSettings[i - 1].HospTel;
                            }
                            notifyIcon1.Text = Utility.Const.AppTitle + " [" + hospName + "にアップロード中...]";

                            string[] drfiles = System.IO.Directory.GetFiles(ftpSrcDir, "*", System.IO.SearchOption.AllDirectories);
                            foreach (string file in drfiles) {
                                // Keeps the relative layout, so extractPath\x\a.txt goes to
                                // uploadDir\x\a.txt.
                                string tgtFile = System.IO.Path.GetDirectoryName(file).Replace(ftpSrcDir, uploadDir) + "\\" + Path.GetFileName(file);
                                Utility.Log.Info($"{file} → {tgtFile}", "zip展開", "サーバにアップロード", hospName);
                                try {
                                    if (!Directory.Exists(System.IO.Path.GetDirectoryName(tgtFile))) {
                                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(tgtFile));
                                    }
                                    if (Path.GetFileName(file).Contains("BrainsUpdate") && Path.GetExtension(file).ToLower() == ".xml") {
                                        // Takes the key from the package's BrainsUpdate*.xml name,
                                        // so "BrainsUpdateAB.xml" becomes "AB". If there is no
                                        // such file, the key stays empty.
                                        ym = Path.GetFileNameWithoutExtension(file).Replace("BrainsUpdate", "");
                                    }
                                    if (System.IO.Path.GetFileName(file).ToLower() != System.IO.Path.GetFileName(appUpdater).ToLower()) {
                                        // Overwrites existing files in the target folder.
                                        File.Copy(file, tgtFile, true);
                                    }
                                    else {
                                        // 本体がコピーされる場合、再起動するためのファイルを作成しておく
                                        if (i == 0) {
                                            if (System.IO.Path.GetFileName(file).ToLower() == System.IO.Path.GetFileName(appUpdater).ToLower()) {
                                                if (File.GetLastWriteTime(appUpdater) < File.GetLastWriteTime(file)) {
                                                    exeFlg = true;
                                                    using (StreamWriter sw = new StreamWriter(Utility.Const.AppPath+ "\\$reboot.txt", false, System.Text.Encoding.GetEncoding("shift_jis"))) {
                                                        sw.WriteLine(System.IO.Path.GetDirectoryName(file));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception e) {
                                    Utility.Log.Info($"{e.Message}", "zip展開", "ERROR", "");
                                    // Any copy error stops all remaining files and folders.
                                    throw;
                                }
                            }
                            //zipファイルコピー
                            Utility.Log.Info($"{unzipfile} → {uploadDir + "\\" + Path.GetFileName(unzipfile)}", "zip展開", "サーバにアップロード", hospName);
                            // The downloaded archive itself is also copied to the folder root.
                            File.Copy(unzipfile, uploadDir + "\\" + Path.GetFileName(unzipfile), true);

                            // logファイル
                            logFileSrcPath = Utility.Const.AppPath + "\\Downloaded" + ym + ".log";
                            // Appends four lines (name, time, PC name and registry product name)
                            // to a log in AppPath, so one log collects every folder and run, and
                            // then copies it to the folder.
                            using (StreamWriter sw = new StreamWriter(logFileSrcPath, true, System.Text.Encoding.GetEncoding("utf-8"))) {
                                sw.WriteLine(hospName);
                                sw.WriteLine(System.DateTime.Now.ToString());
                                sw.WriteLine(Utility.comfn.getPcName());
                                sw.WriteLine(Utility.comfn.getRegistryProductName(Utility.comfn.getPcName()));
                            }
                            Utility.Log.Info($"{logFileSrcPath} → {uploadDir + "\\" + Path.GetFileName(logFileSrcPath)}", "zip展開", "サーバにアップロード", hospName);
                            File.Copy(logFileSrcPath, uploadDir + "\\" + Path.GetFileName(logFileSrcPath), true);

                            //FTPサーバーにアップロード
                            string cdymDirPath = Path.GetFileNameWithoutExtension(unzipfile).Replace("BrainsUpdate", "");
                            string ftpUploadDir = _Env.DownloadFtpHome + "/" + cdymDirPath + "/";
                            // For example, home "/u", zip "cdX.zip", key "X" and tel "T" give
                            // "/u/cdX/DownloadedX_T.log".
                            string ftpUploadPath = ftpUploadDir + Path.GetFileNameWithoutExtension(logFileSrcPath) + "_" + hospTel + ".log";
                            ftps.UploadFile(logFileSrcPath, ftpUploadPath);

                            // ダウンロード完了通知
                            notifyIcon1.Text = "";
                            string path = Utility.Const.AppPath + "\\BrainsUpdateDownloaderNotification\\BrainsUpdateDownloaderNotification.exe";
                            string args = "sendmail";
                            // Builds the command-line arguments and escapes double quotes in the
                            // name with a backslash.
                            args = args + " hospname:\"" + (hospName ?? "").Replace("\"", "\\\"") + "\"";
                            args = args + " body:\"" + Path.GetFileName(unzipfile) + "のダウンロード、展開が完了しました。\"";
                            if (System.IO.File.Exists(path)) {
                                try {
                                    Utility.Log.Info($"{path} {args}", "ダウンロード通知", "起動", hospName);
                                    using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(path, args)) {
                                        // Waits up to 15 seconds, then ends the helper by process
                                        // name. Any failure here is only logged.
                                        p.WaitForExit(15000);
                                        if (p.HasExited) {
                                            Utility.Log.Info("正常終了", "ダウンロード通知", "完了", hospName);
                                        }
                                        else {
                                            Utility.Log.Info("強制終了", "ダウンロード通知", "完了", hospName);
                                            Utility.comfn.killProcess("BrainsUpdateDownloaderNotification"); //プロセスを終了するメソッド
                                        }
                                    }
                                }
                                catch (Exception err) {
                                    Utility.Log.Error(err);
                                }
                            }
                        }
                    }

                    // 本体の更新する場合
                    if (exeFlg) {
                        Utility.Log.Info("アプリを再起動します", "zip展開", "自身の更新ファイルあり", "");
                        Application.Restart();
                    }
                    else {
                        // 更新履歴
                        this.showHistory();

                        // 更新通知
                        this.showAlert();
                    }
                }
                Utility.Log.Info("終了", "サーバにアップロード","","");

                Utility.Log.Info("終了", "FTP更新ファイル確認","","");
                // Also reached when the extracted folder is missing, in which case no files were
                // copied.
                ret = true;
            }
            catch (Exception) {
                throw;
            }
			finally {
				// Runs on every exit, including early returns and rethrown errors, so the tray
				// always returns to its normal state.
				_isDownloading = false;				// ダウンロード中フラグ
                // アイコン、タスクトレイのテキストを元に戻す
                notifyIcon1.Icon = Resources.brains;
				notifyIcon1.Text = Utility.Const.AppTitle;
                notifyIcon1.ContextMenuStrip = contextMenuStrip1;
				
				if(ftps != null) {
					ftps.Dispose();
				}
			}
            return ret;
        }

        /// <summary>
        /// Opens the documents subfolder for the current update zip, using the same key as the menu
        /// handler. Nothing happens when no zip is known.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try {
                if (!string.IsNullOrEmpty(_UpdateZipFile)) {
                    string ym = _UpdateZipFile.ToLower().Replace("cd", "").Replace(".zip", "");
                    string dirPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRAINSファイル更新の資料\\" + ym;
                    if (Directory.Exists(dirPath)) {
                        Utility.comfn.ProcessStart(dirPath,"");
                    }
                }
            }
            catch (Exception err1) {
                Utility.Log.Error(err1);
            }
        }
        /// <summary>
        /// Deletes *.log files in AppPath\Log whose name part after the first '_' is a yyyyMMdd
        /// number at or before the cutoff. Names without '_' are kept. Because the check is
        /// "&lt;=", a file dated exactly 32 days ago is deleted.
        /// </summary>
        private void deleteLogFiles()
        {
            Double nowDt;
            DateTime filterDT = DateTime.Now;

            filterDT = filterDT.AddDays(-32);
            // Turns the cutoff date into a number such as yyyyMMdd, so dates compare in numeric
            // order.
            nowDt = Utility.comfn.ToNumber(filterDT.ToString("yyyyMMdd"));

            string[] logFiles = System.IO.Directory.GetFiles(Utility.Const.AppPath + "\\Log", "*.log", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string childFile in logFiles) {
                // 削除する
                try {
                    string[] fileArray = Path.GetFileNameWithoutExtension(childFile).Split(new char[] { '_' });
                    if ((fileArray != null) && (fileArray.Length > 1)) {
                        Double fileDt = Utility.comfn.ToNumber(fileArray[1]);
                        if (fileDt <= nowDt) {
                            File.Delete(childFile);
                            Utility.Log.Info(childFile, "delete","","");
                        }
                    }
                }
                catch (Exception err1) {
                    // A failure on one file is logged, and the loop moves on to the next file.
                    Utility.Log.Error(err1);
                }
            }
        }
    }
}
