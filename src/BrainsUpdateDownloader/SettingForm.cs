/*
 * Edits the updater's settings and saves them. On load, every control is first reset to a default,
 * then filled from Env.Read(); if that returns null, only the update folder is filled, from the
 * registry. The other-server upload entries live in _UploadAnotherServerSettings and are shown one
 * at a time as pages. The label text "n/total" holds the current 1-based page, and
 * saveUploadAnotherServerSetting and showUploadAnotherServerSetting move data between that page's
 * text boxes and the matching array element. Saving validates the inputs, tests the FTP
 * connection, validates each upload entry, builds a new Settings for Env.Write and closes the
 * form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Utility;

namespace BrainsUpdateDownloader
{
    public partial class SettingForm : Form
    {
        /// <summary>
        /// InitializeComponent creates the controls and attaches every event handler in this class,
        /// including Load, KeyDown and KeyPress.
        /// </summary>
        public SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 他院BRAINSファイル更新場所設定
        /// </summary>
        private UploadAnotherServerSetting[] _UploadAnotherServerSettings;

        /// <summary>
        /// Every control is first given a default state, so the form is consistent even when no
        /// settings file exists or a saved field is absent; only then are saved values laid over
        /// the defaults.
        /// </summary>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The title is set first because every message box in this form uses this.Text as
                // its caption.
                this.Text = "[環境設定] ";
                this.Text += Const.AppTitle + " - ver. " + Application.ProductVersion;

                //BRAINS更新サーバ設定
                txtFileDir.Text = "";

                //アプリの動作設定 既定値
                optAlertSettingBoot.Checked = true;
                // The timer interval box stays disabled until the timer option is chosen;
                // optAlertSettingTimer_CheckedChanged enables it later.
                optAlertSettingTimer.Checked = false;
                txtAlertSettingTimerInterval.Enabled = false;
                txtAlertSettingTimerInterval.Text = "";

                //更新ファイルダウンロード（ＦＴＰサーバ）設－既定値
                chkUseDownloadFtp.Checked = false;
                // The panel is disabled directly rather than through
                // chkUseDownloadFtp_CheckedChanged, because CheckedChanged only fires when the
                // value actually changes, and the box may already be unchecked.
                pnlUseDownloadFtpSetting.Enabled = false;
                txtHospName.Text = "";
                txtHospTel.Text = "";
                txtDownloadFtpHostName.Text = "";
                txtDownloadFtpPortNo.Text = "";
                txtDownloadFtpUser.Text = "";
                txtDownloadFtpPwd.Text = "";
                txtDownloadFtpHome.Text = "";
                optDownloadFtpExecBoot.Checked = true;
                optDownloadFtpExecTimer.Checked = false;
                txtDownloadFtpExecTimerInterval.Enabled = false;
                txtDownloadFtpExecTimerInterval.Text = "";

                //他サーバアップロード－既定値
                chkUseUploadAnotherServer.Checked = false;
                // This is done directly for the same reason as the download panel: CheckedChanged
                // may not fire when the value is unchanged.
                pnlUseUploadAnotherServer.Enabled = false;
                txtUploadAnotherServerHospName.Text = "";
                txtUploadAnotherServerHospTel.Text = "";
                txtUploadAnotherServerDir.Text = "";
                // An empty page label and disabled arrows mean no upload entry is on screen yet.
                lblUploadAnotherServerSettingPage.Text = "";
                btnUploadAnotherServerSettingPageBack.Enabled = false;
                btnUploadAnotherServerSettingPageNext.Enabled = false;

                //設定ファイルより
                Settings settings = Env.Read();
                // With no settings, only the registry "FileDir" value is shown, and the method
                // returns early, so every other control keeps its default.
                if (settings == null)
                {
                    //設定ファイルが無くても、レジストリよりBRAINS更新サーバを表示
                    txtFileDir.Text = Reg.getKeyValue("FileDir");
                    return;
                }

                //BRAINSファイル更新
                txtFileDir.Text = settings.FileDir;

                //アプリ自動起動・動作設定
                if (settings.AlertSetting == 1)
                {
                    // AlertSetting 1 selects the timer; any other value leaves the boot option
                    // checked. Both radios share panel3, so checking this one unchecks the boot
                    // option, and its CheckedChanged handler also enables and focuses the interval
                    // box.
                    optAlertSettingTimer.Checked = true;
                    txtAlertSettingTimerInterval.Enabled = true;
                    txtAlertSettingTimerInterval.Text = settings.AlertSettingTimerInterval.ToString();
                }

                //更新ファイルダウンロード（ＦＴＰサーバ）設定
                chkUseDownloadFtp.Checked = settings.UseDownloadFtp;
                // Setting Checked to true above fires chkUseDownloadFtp_CheckedChanged, which
                // enables the FTP panel and focuses the host name box. The saved FTP values are
                // shown only when download is enabled.
                if (chkUseDownloadFtp.Checked)
                {
                    txtHospName.Text = settings.HospName;
                    txtHospTel.Text = settings.HospTel;
                    txtDownloadFtpHostName.Text = settings.DownloadFtpHostName;
                    txtDownloadFtpPortNo.Text = settings.DownloadFtpPortNo.ToString();
                    txtDownloadFtpUser.Text = settings.DownloadFtpUser;
                    txtDownloadFtpPwd.Text = settings.DownloadFtpPwd;
                    txtDownloadFtpHome.Text = settings.DownloadFtpHome;
                    // DownloadFtpExec 1 selects the timer; any other value keeps "at app start".
                    if (settings.DownloadFtpExec == 1)
                    {
                        optDownloadFtpExecTimer.Checked = true;
                        txtDownloadFtpExecTimerInterval.Enabled = true;
                        txtDownloadFtpExecTimerInterval.Text = settings.DownloadFtpExecTimerInterval.ToString();
                    }
                    //医療機関名（保存済みの値が空欄の場合…BRAINSシステム設定を表示）
                    if (string.IsNullOrEmpty(txtHospName.Text.Trim()))
                    {
                        // Used only when the saved name is blank: getHome(1) and getHome(4) supply
                        // the name and phone number, and the message asks the user to save only if
                        // a name was actually found.
                        txtHospName.Text = DrsHomeReader.getHome(1);      //名称
                        txtHospTel.Text = DrsHomeReader.getHome(4);       //電話番号
                        if (!string.IsNullOrEmpty(txtHospName.Text.Trim()))
                        {
                            MessageBox.Show("BRAINS設定より医療機関名称、電話番号を初期表示しました。" + Environment.NewLine +
                                "設定を保存してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                //アップロード先別サーバ設定
                if (settings.UploadAnotherServerSettings != null)
                {
                    // Each saved entry is copied into a new object in the form's own array, which
                    // grows by one per entry, so paging edits change only the copy until the user
                    // saves. Array.Resize on a null array creates a new one.
                    int i = 0;
                    foreach (UploadAnotherServerSetting s in settings.UploadAnotherServerSettings)
                    {
                        Array.Resize(ref _UploadAnotherServerSettings, i + 1);
                        _UploadAnotherServerSettings[i] = new UploadAnotherServerSetting();
                        _UploadAnotherServerSettings[i].HospName = s.HospName;
                        _UploadAnotherServerSettings[i].HospTel = s.HospTel;
                        _UploadAnotherServerSettings[i].FileDir = s.FileDir;
                        i++;
                    }
                    // Setting Checked to true fires chkUseUploadAnotherServer_CheckedChanged,
                    // which enables the upload panel.
                    chkUseUploadAnotherServer.Checked = true;
                    txtUploadAnotherServerHospName.Enabled = true;
                    txtUploadAnotherServerHospTel.Enabled = true;
                    pnlUseUploadAnotherServerSettings.Enabled = true;
                    // Pages are 1-based. For example, three saved entries give "1/3", with Back
                    // off and Next on, and page 1 filled from index 0.
                    lblUploadAnotherServerSettingPage.Text = "1/" + _UploadAnotherServerSettings.Length;
                    btnUploadAnotherServerSettingPageBack.Enabled = false;
                    btnUploadAnotherServerSettingPageNext.Enabled = false;
                    if (_UploadAnotherServerSettings.Length > 1)
                    {
                        btnUploadAnotherServerSettingPageNext.Enabled = true;
                    }
                    txtUploadAnotherServerHospName.Text = _UploadAnotherServerSettings[0].HospName;
                    txtUploadAnotherServerHospTel.Text = _UploadAnotherServerSettings[0].HospTel;
                    txtUploadAnotherServerDir.Text = _UploadAnotherServerSettings[0].FileDir;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is logged and shown; the form stays open with whatever
                // had been filled in by then.
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keystrokes before the focused control. Marking '\r'
        /// handled stops the beep in text boxes; moving on with Enter is done in
        /// SettingForm_KeyDown.
        /// </summary>
        private void SettingForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //TextBoxで改行時の「ピンポン音」を抑止します。
                if (e.KeyChar == '\r')
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Enter moves focus forward, Escape closes and disposes the form, and F1 saves only when
        /// the save button is enabled.
        /// </summary>
        private void SettingForm_KeyDown(object sender, KeyEventArgs e)
        {
            Control control;
            bool found = false;

            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:     //Enterキー＝＞タブオーダー順に次のコントロールへ
                        control = ActiveControl;
                        // Starting from the active control, this walks forward in tab order until
                        // it reaches a TextBox, ComboBox or RadioButton that is both a tab stop
                        // and enabled. Buttons, labels, panels and controls in disabled panels are
                        // passed over.
                        while (!found)
                        {
                            control = GetNextControl(control, true);
                            if (control is TextBox || control is ComboBox || control is RadioButton)
                            {
                                if (control.TabStop == true && control.Enabled == true)
                                {
                                    control.Focus();
                                    found = true;
                                }
                            }
                        }
                        break;
                    case Keys.Escape:   //「Esc」閉じる
                        // Close followed by Dispose is the same sequence used by the close button
                        // and after a successful save.
                        Close();
                        Dispose();
                        break;
                    case Keys.F1:       //「F1」設定保存
                        if (btnSaveSetting.Enabled == true)
                            btnSaveSetting_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Controlのエンター
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            // The designer attaches this to most input boxes, so the focused box gets a MistyRose
            // background; Control_Leave resets it to White.
            if (sender is TextBox)
                ((TextBox)sender).BackColor = Color.MistyRose;
            if (sender is ComboBox)
                ((ComboBox)sender).BackColor = Color.MistyRose;
            if (sender is MaskedTextBox)
                ((MaskedTextBox)sender).BackColor = Color.MistyRose;
        }

        /// <summary>
        /// Controlのリーブ
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            // White is applied whatever the box's colour was before it took focus.
            if (sender is TextBox)
                ((TextBox)sender).BackColor = Color.White;
            if (sender is ComboBox)
                ((ComboBox)sender).BackColor = Color.White;
            if (sender is MaskedTextBox)
                ((MaskedTextBox)sender).BackColor = Color.White;
        }

        /// <summary>
        /// This also runs when Load sets Checked from the saved settings, so focus can land on the
        /// host name box during loading.
        /// </summary>
        private void chkUseDownloadFtp_CheckedChanged(object sender, EventArgs e)
        {
            pnlUseDownloadFtpSetting.Enabled = chkUseDownloadFtp.Checked;
            if (chkUseDownloadFtp.Checked)
                txtDownloadFtpHostName.Focus();
        }

        /// <summary>
        /// This enables the interval box only while the timer option is checked, and focuses the
        /// box as the timer is chosen.
        /// </summary>
        private void optAlertSettingTimer_CheckedChanged(object sender, EventArgs e)
        {
            txtAlertSettingTimerInterval.Enabled = optAlertSettingTimer.Checked;
            if (optAlertSettingTimer.Checked == true)
                txtAlertSettingTimerInterval.Focus();
        }

        /// <summary>
        /// This is the same pattern as the alert timer, applied to the download check interval.
        /// </summary>
        private void optDownloadFtpExecTimer_CheckedChanged(object sender, EventArgs e)
        {
            txtDownloadFtpExecTimerInterval.Enabled = optDownloadFtpExecTimer.Checked;
            if (optDownloadFtpExecTimer.Checked == true)
                txtDownloadFtpExecTimerInterval.Focus();
        }

        /// <summary>
        /// Close is followed by Dispose, as with Escape and after a save.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        /// <summary>
        /// BRAINSファイル更新場所を開く
        /// </summary>
        private void btnOpenFileDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed path is opened in the shell only if it exists as a directory; a
                // missing path does nothing and shows no message.
                if (Directory.Exists(txtFileDir.Text.Trim()))
                {
                    Process.Start(txtFileDir.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 他院BRAINSファイル更新場所を開く
        /// </summary>
        private void btnOpenUploadAnotherServerDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The same as btnOpenFileDir_Click, but for the upload entry that is currently
                // shown.
                if (Directory.Exists(txtUploadAnotherServerDir.Text.Trim()))
                {
                    Process.Start(txtUploadAnotherServerDir.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// BRAINSファイル更新場所をツリー表示で選択する
        /// </summary>
        private void btnOpenDialogFileDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts at the current path only when that path exists; otherwise it
                // opens at the Desktop root. The path is applied only on OK, and focusing the box
                // then triggers the Control_Enter highlight.
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "BRAINSファイル更新の場所を指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                if (txtFileDir.Text.Trim() != null && Directory.Exists(txtFileDir.Text.Trim()))
                {
                    fbd.SelectedPath = txtFileDir.Text;
                }
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtFileDir.Text = fbd.SelectedPath;
                    txtFileDir.Focus();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 他院BRAINSファイル更新場所をツリー表示で選択する
        /// </summary>
        private void btnOpenDialogUploadAnotherServerDir_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the folder picker for the upload entry on screen. The chosen path goes
                // only into the text box; it reaches the array when saveUploadAnotherServerSetting
                // next runs.
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "BRAINSファイル更新の場所を指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                if (txtUploadAnotherServerDir.Text.Trim() != null && Directory.Exists(txtUploadAnotherServerDir.Text.Trim()))
                {
                    fbd.SelectedPath = txtUploadAnotherServerDir.Text;
                }
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtUploadAnotherServerDir.Text = fbd.SelectedPath;
                    txtUploadAnotherServerDir.Focus();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Checks run in a fixed order. The first one that fails shows a message, focuses the field
        /// concerned and returns without writing anything. After the checks, a new Settings is
        /// filled from the controls, written, and the form closes.
        /// </summary>
        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            try
            {
                //入力チェック
                {
                    // The update folder must exist when saving, so an unreachable network path
                    // blocks the save.
                    if (!Directory.Exists(txtFileDir.Text.Trim()))
                    {
                        MessageBox.Show(btnOpenFileDir.Text + "を確認してください。", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtFileDir.Focus();
                        return;
                    }
                    if (optAlertSettingBoot.Checked == false && optAlertSettingTimer.Checked == false)
                    {
                        MessageBox.Show("更新お知らせのタイミングを設定してください。", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        optAlertSettingBoot.Focus();
                        return;
                    }
                    // An interval that ToNumber turns into 0 counts as not set, whatever the box
                    // shows.
                    if (optAlertSettingTimer.Checked == true && 0 == Utility.comfn.ToNumber(txtAlertSettingTimerInterval.Text))
                    {
                        MessageBox.Show("更新お知らせの間隔（分）を設定してください。", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtAlertSettingTimerInterval.Focus();
                        return;
                    }
                    // The FTP fields, the connection test and the upload entry checks all run only
                    // inside this branch, so with download off none of them are validated.
                    if (chkUseDownloadFtp.Checked == true)
                    {
                        if (string.IsNullOrEmpty(txtHospName.Text.Trim()))
                        {
                            MessageBox.Show("医療機関名称を設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtHospName.Focus();
                            return;
                        }
                        if (string.IsNullOrEmpty(txtHospTel.Text.Trim()))
                        {
                            MessageBox.Show("医療機関電話番号を設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtHospTel.Focus();
                            return;
                        }
                        if (string.IsNullOrEmpty(txtDownloadFtpHostName.Text.Trim()))
                        {
                            MessageBox.Show("URLを設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDownloadFtpHostName.Focus();
                            return;
                        }
                        if (0 == Utility.comfn.ToNumber(txtDownloadFtpPortNo.Text))
                        {
                            MessageBox.Show("ポート番号を設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDownloadFtpPortNo.Focus();
                            return;
                        }
                        if (string.IsNullOrEmpty(txtDownloadFtpUser.Text.Trim()))
                        {
                            MessageBox.Show("アカウントを設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDownloadFtpUser.Focus();
                            return;
                        }
                        if (string.IsNullOrEmpty(txtDownloadFtpPwd.Text.Trim()))
                        {
                            MessageBox.Show("パスワードを設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDownloadFtpPwd.Focus();
                            return;
                        }
                        if (optDownloadFtpExecBoot.Checked == false && optDownloadFtpExecTimer.Checked == false)
                        {
                            MessageBox.Show("更新確認のタイミングを設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            optDownloadFtpExecBoot.Focus();
                            return;
                        }
                        if (optDownloadFtpExecTimer.Checked == true && 0 == Utility.comfn.ToNumber(txtDownloadFtpExecTimerInterval.Text))
                        {
                            MessageBox.Show("更新確認の間隔（分）を設定してください。", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDownloadFtpExecTimerInterval.Focus();
                            return;
                        }

                        #region "Ftp接続テスト"
                        // ftpConnectTest repeats the host, port, account and password checks that
                        // have already passed, so here it either succeeds or throws. Its return
                        // value is ignored, and only an exception stops the save.
                        if (chkUseDownloadFtp.Checked == true)
                        {
                            try
                            {
                                ftpConnectTest();
                            }
                            catch (Exception ftpEx)
                            {
                                MessageBox.Show(ftpEx.Message, "FTP接続テスト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtDownloadFtpHostName.Focus();
                                return;
                            }

                            //他サーバアップロード設定
                            if (chkUseUploadAnotherServer.Checked == true && _UploadAnotherServerSettings != null)
                            {
                                //「他院BRAINSファイル更新場所」設定中はここまでの設定項目を保存
                                saveUploadAnotherServerSetting();

                                // This is the zero-based index of the entry being checked, counted
                                // beside the foreach loop so the form can jump to the page that
                                // failed.
                                int pageNumber = 0;
                                bool isError = false;
                                TextBox errTextBox = null; //エラーメッセージ表示後にカレントを移動するコントロール
                                foreach (UploadAnotherServerSetting uss in _UploadAnotherServerSettings)
                                {
                                    // Entries whose name or folder is empty are skipped here and
                                    // also left out when saving, so a blank page added with the
                                    // add button does not block the save.
                                    if (!string.IsNullOrEmpty(uss.HospName) && !string.IsNullOrEmpty(uss.FileDir))
                                    {
                                        // A name made only of spaces passes the outer check but
                                        // fails here once trimmed.
                                        if (string.IsNullOrEmpty(uss.HospName.Trim()))
                                        {
                                            MessageBox.Show("医療機関名称を設定してください。", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            errTextBox = txtUploadAnotherServerHospName;
                                            isError = true;
                                        }
                                        if (string.IsNullOrEmpty(uss.HospTel.Trim()))
                                        {
                                            MessageBox.Show("医療機関電話番号を設定してください。", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            errTextBox = txtUploadAnotherServerHospTel;
                                            isError = true;
                                        }
                                        if (!Directory.Exists(uss.FileDir.Trim()))
                                        {
                                            MessageBox.Show("BRAINSファイル更新の場所を確認してください。", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            errTextBox = txtUploadAnotherServerDir;
                                            isError = true;
                                        }
                                        // All three checks run before this point, so one entry can
                                        // show several messages; errTextBox holds the last field
                                        // that failed. For example, a failure at index 1 of 3
                                        // shows "2/3" with both arrows enabled and that entry's
                                        // values.
                                        if (isError)
                                        {
                                            lblUploadAnotherServerSettingPage.Text = string.Format("{0}/{1}", pageNumber + 1, _UploadAnotherServerSettings.Length.ToString());
                                            btnUploadAnotherServerSettingPageBack.Enabled = pageNumber > 0;
                                            btnUploadAnotherServerSettingPageNext.Enabled = pageNumber + 1 < _UploadAnotherServerSettings.Length;
                                            showUploadAnotherServerSetting(_UploadAnotherServerSettings[pageNumber], errTextBox);
                                            return;
                                        }
                                    }
                                    pageNumber++;
                                }
                            }
                        }
                        #endregion
                    }
                }
                //保存する
                Settings settings = new Settings();
                {
                    #region BRAINSファイル更新
                    // The trimmed folder is saved just as it passed the existence check.
                    settings.FileDir = txtFileDir.Text.Trim();
                    #endregion

                    #region アプリ自動起動の動作設定
                    // 0 means at app start and 1 means timer; the interval is set only for the
                    // timer, and otherwise keeps whatever new Settings() holds.
                    settings.AlertSetting = 0;
                    if (optAlertSettingTimer.Checked == true)
                    {
                        settings.AlertSetting = 1;
                        settings.AlertSettingTimerInterval = (int)Utility.comfn.ToNumber(txtAlertSettingTimerInterval.Text);
                    }
                    #endregion

                    #region 更新ファイルダウンロード（ＦＴＰサーバ）設定
                    // The FTP values are copied only when download is on; otherwise they keep the
                    // defaults of the new Settings object.
                    settings.UseDownloadFtp = chkUseDownloadFtp.Checked;
                    if (chkUseDownloadFtp.Checked == true)
                    {
                        settings.HospName = txtHospName.Text.Trim();
                        settings.HospTel = txtHospTel.Text.Trim();
                        settings.DownloadFtpHostName = txtDownloadFtpHostName.Text.Trim();
                        // The port is stored as the int cast of ToNumber, which the checks above
                        // have already required to be nonzero.
                        settings.DownloadFtpPortNo = (int)Utility.comfn.ToNumber(txtDownloadFtpPortNo.Text);
                        settings.DownloadFtpUser = txtDownloadFtpUser.Text.Trim();
                        settings.DownloadFtpPwd = txtDownloadFtpPwd.Text.Trim();
                        settings.DownloadFtpHome = txtDownloadFtpHome.Text.Trim();
                        // DownloadFtpExec uses the same 0 and 1 coding as AlertSetting.
                        settings.DownloadFtpExec = 0;
                        if (optDownloadFtpExecTimer.Checked == true)
                        {
                            settings.DownloadFtpExec = 1;
                            settings.DownloadFtpExecTimerInterval = (int)Utility.comfn.ToNumber(txtDownloadFtpExecTimerInterval.Text);
                        }
                    }
                    #endregion

                    #region 他サーバアップロード－サーバ振り分け設定
                    // The list is rebuilt from nothing and packed, keeping only entries with both
                    // a name and a folder. For example, the entries [A, blank, C] are saved as two
                    // entries, A and C. With the checkbox off, the list is saved as null.
                    settings.UploadAnotherServerSettings = null;
                    if (chkUseUploadAnotherServer.Checked == true && _UploadAnotherServerSettings != null)
                    {
                        int i = 0;
                        foreach (UploadAnotherServerSetting uss in _UploadAnotherServerSettings)
                        {
                            if (!string.IsNullOrEmpty(uss.HospName) && !string.IsNullOrEmpty(uss.FileDir))
                            {
                                Array.Resize(ref settings.UploadAnotherServerSettings, i + 1);
                                settings.UploadAnotherServerSettings[i] = new UploadAnotherServerSetting();
                                settings.UploadAnotherServerSettings[i].HospName = uss.HospName;
                                settings.UploadAnotherServerSettings[i].HospTel = uss.HospTel;
                                settings.UploadAnotherServerSettings[i].FileDir = uss.FileDir;
                                i++;
                            }
                        }
                    }
                    #endregion
                }
                // Only after Env.Write returns does the form confirm, log and close. If the write
                // throws, the catch below shows the error and the form stays open.
                Env.Write(settings);
                MessageBox.Show("設定を保存しました。", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                Log.Info("設定を保存しました。", "環境設定", "保存", "");
                Close();
                Dispose();
            }
            catch (Exception ex)
            {
                // Any failure in saving is logged and shown, and the form stays open so the user
                // can try again.
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// FTP接続テスト
        /// </summary>
        private void btnDownloadFtpConnectTest_Click(object sender, EventArgs e)
        {
            try
            {
                // "OK" appears only when the test returns true. A false result means
                // ftpConnectTest has already shown a message about a missing field.
                if (ftpConnectTest() == true)
                {
                    MessageBox.Show("接続OK!!", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDownloadFtpHostName.Focus();
            }
        }

        /// <summary>
        /// Host, port, account and password are checked in that order; the first blank one shows a
        /// message, is focused and gives false. Otherwise a client is built from the trimmed values
        /// and CheckConnect is called. True means CheckConnect returned normally, and every
        /// connection error reaches the caller as an exception.
        /// </summary>
        private bool ftpConnectTest()
        {
            bool result = false;    //返す値（テスト結果）を初期化
            //入力チェック
            if (string.IsNullOrEmpty(txtDownloadFtpHostName.Text.Trim()))
            {
                MessageBox.Show("ホスト名を設定してください。", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDownloadFtpHostName.Focus();
                return result;
            }
            if (0 == Utility.comfn.ToNumber(txtDownloadFtpPortNo.Text))
            {
                MessageBox.Show("ポート番号を設定してください。", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDownloadFtpPortNo.Focus();
                return result;
            }
            if (string.IsNullOrEmpty(txtDownloadFtpUser.Text.Trim()))
            {
                MessageBox.Show("アカウントを設定してください。", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDownloadFtpUser.Focus();
                return result;
            }
            if (string.IsNullOrEmpty(txtDownloadFtpPwd.Text.Trim()))
            {
                MessageBox.Show("パスワードを設定してください。", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDownloadFtpPwd.Focus();
                return result;
            }
            //FTP接続テストを実行
            string hostName = txtDownloadFtpHostName.Text.Trim();
            // The port is the int cast of ToNumber on the trimmed text.
            int portNo = (int)Utility.comfn.ToNumber(txtDownloadFtpPortNo.Text.Trim());
            string user = txtDownloadFtpUser.Text.Trim();
            string pwd = txtDownloadFtpPwd.Text.Trim();

            try
            {
                using (FtpUpdateClient ftpWork = new FtpUpdateClient(hostName, portNo, user, pwd))     //クラス（FtpUpdateClient）のインスタンスする
                {
                    ftpWork.CheckConnect();                             //FTP接続
                }                                                       //接続きるがここに書かないと2回目の接続でエラー
                // This is reached only if CheckConnect did not throw and the client has been
                // disposed.
                result = true;
            }
            catch (Exception)
            {
                // Rethrowing lets the caller choose how to show the error: a caption "FTP接続テスト"
                // when saving, or the form title for the test button.
                throw;
            }
            return result;
        }

        private void chkUseUploadAnotherServer_CheckedChanged(object sender, EventArgs e)
        {
            // Only the panel's Enabled state changes; the entries in the array stay. With the box
            // unchecked, saving ignores them.
            pnlUseUploadAnotherServer.Enabled = chkUseUploadAnotherServer.Checked;
        }

        /// <summary>
        /// This enables the entry fields and appends a new blank entry as the last page. The first
        /// add creates an array of one. Later adds first write the page on screen back, then grow
        /// the array by one and enable Back. For example, two entries with page 1 showing: page 1
        /// is saved, the length becomes 3, and the label reads "3/3".
        /// </summary>
        private void btnAddUploadAnotherServerSetting_Click(object sender, EventArgs e)
        {
            try
            {
                txtUploadAnotherServerHospName.Enabled = true;
                txtUploadAnotherServerHospTel.Enabled = true;
                pnlUseUploadAnotherServerSettings.Enabled = true;
                btnUploadAnotherServerSettingPageBack.Enabled = false;
                btnUploadAnotherServerSettingPageNext.Enabled = false;
                if (_UploadAnotherServerSettings == null)
                {
                    Array.Resize(ref _UploadAnotherServerSettings, 1);
                }
                else
                {
                    //最終ページ以外で終了した場合は最終ページに移動してから「追加する」押下
                    saveUploadAnotherServerSetting();
                    Array.Resize(ref _UploadAnotherServerSettings, _UploadAnotherServerSettings.Length+1);
                    btnUploadAnotherServerSettingPageBack.Enabled = true;
                }
                _UploadAnotherServerSettings[_UploadAnotherServerSettings.Length - 1] = new UploadAnotherServerSetting();
                // The new entry is always the last page, so the label is "N/N" and Next stays
                // disabled.
                lblUploadAnotherServerSettingPage.Text = _UploadAnotherServerSettings.Length.ToString() + "/" + _UploadAnotherServerSettings.Length.ToString();
                txtUploadAnotherServerHospName.Text = "";
                txtUploadAnotherServerHospTel.Text = "";
                txtUploadAnotherServerDir.Text = "";
                txtUploadAnotherServerHospName.Focus(); //2020/10/14 最終ページに移動してから「追加する」押下で他院名を入力できなくなる
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both arrows are disabled first and re-enabled only as needed; on page 1 they stay
        /// disabled. The current page is taken from the label text before the '/'.
        /// </summary>
        private void btnUploadAnotherServerSettingPageBack_Click(object sender, EventArgs e)
        {
            try
            {
                btnUploadAnotherServerSettingPageBack.Enabled = false;
                btnUploadAnotherServerSettingPageNext.Enabled = false;
                int pageNumber = 0;
                string[] pageNumberArray = lblUploadAnotherServerSettingPage.Text.Trim().Split('/');
                if (pageNumberArray != null)
                {
                    pageNumber = (int)Utility.comfn.ToNumber(pageNumberArray[0]);
                }
                if (pageNumber > 1)
                {
                    // The current page must be written back while the label still points at it,
                    // before pageNumber and the label change.
                    saveUploadAnotherServerSetting();
                    pageNumber--;
                    // For example, "3/3" becomes "2/3", Next is enabled, Back stays on because 2 >
                    // 1, and index 1 is shown.
                    lblUploadAnotherServerSettingPage.Text = string.Format("{0}/{1}", pageNumber.ToString(), _UploadAnotherServerSettings.Length.ToString());
                    btnUploadAnotherServerSettingPageNext.Enabled = true;
                    if (pageNumber > 1)
                    {
                        btnUploadAnotherServerSettingPageBack.Enabled = true;
                    }
                    showUploadAnotherServerSetting(_UploadAnotherServerSettings[pageNumber - 1]);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnUploadAnotherServerSettingPageNext_Click(object sender, EventArgs e)
        {
            // Without a name on the current page, Next does nothing at all, which also keeps the
            // arrow states as they are.
            if (string.IsNullOrEmpty(txtUploadAnotherServerHospName.Text.Trim()))
            {
                return; //「追加する」されていない
            }
            try
            {
                btnUploadAnotherServerSettingPageBack.Enabled = false;
                btnUploadAnotherServerSettingPageNext.Enabled = false;
                // With a name typed but no array yet, a single entry is created so the write-back
                // below has an element to fill.
                if (_UploadAnotherServerSettings == null)
                {
                    Array.Resize(ref _UploadAnotherServerSettings, 1);
                    _UploadAnotherServerSettings[0] = new UploadAnotherServerSetting();
                }
                int pageNumber = 0;
                string[] pageNumberArray = lblUploadAnotherServerSettingPage.Text.Trim().Split('/');
                if (pageNumberArray != null)
                {
                    pageNumber = (int)Utility.comfn.ToNumber(pageNumberArray[0]);
                }
                // Moving on is allowed only while the current page is before the last one. For
                // example, "1/3" saves index 0, becomes "2/3" with both arrows on, and shows index
                // 1.
                if (pageNumber < _UploadAnotherServerSettings.Length)
                {
                    saveUploadAnotherServerSetting();
                    pageNumber++;
                    lblUploadAnotherServerSettingPage.Text = string.Format("{0}/{1}", pageNumber.ToString(), _UploadAnotherServerSettings.Length.ToString());
                    btnUploadAnotherServerSettingPageBack.Enabled = true;
                    if (pageNumber < _UploadAnotherServerSettings.Length)
                    {
                        btnUploadAnotherServerSettingPageNext.Enabled = true;
                    }
                    showUploadAnotherServerSetting(_UploadAnotherServerSettings[pageNumber - 1]);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This writes the three boxes into the array element for the page named in the label, so
        /// callers must call it before changing the label. The name and folder are trimmed, and
        /// hyphens are removed from the phone number, so "012-345-6789" is stored as "0123456789".
        /// </summary>
        private void saveUploadAnotherServerSetting()
        {
            try
            {
                int pageNumber = 0;
                string[] pageNumberArray = lblUploadAnotherServerSettingPage.Text.Trim().Split('/');
                if (pageNumberArray != null)
                {
                    pageNumber = (int)Utility.comfn.ToNumber(pageNumberArray[0]);
                }
                // Page n maps to index n - 1.
                _UploadAnotherServerSettings[pageNumber - 1].HospName = txtUploadAnotherServerHospName.Text.Trim();
                _UploadAnotherServerSettings[pageNumber - 1].HospTel = txtUploadAnotherServerHospTel.Text.Trim().Replace("-", "");
                _UploadAnotherServerSettings[pageNumber - 1].FileDir = txtUploadAnotherServerDir.Text.Trim();
            }
            catch (Exception)
            {
                // Rethrowing passes any error to the caller's catch, which logs it and shows it.
                throw;
            }
        }

        /// <summary>
        /// This fills the three boxes from one entry and focuses either the given box, as after a
        /// failed save check, or the name box, as when paging. It does not change the label or the
        /// arrows; callers set those first.
        /// </summary>
        private void showUploadAnotherServerSetting(UploadAnotherServerSetting ss, TextBox textBox = null)
        {
            try
            {
                txtUploadAnotherServerHospName.Text = ss.HospName;
                txtUploadAnotherServerHospTel.Text = ss.HospTel;
                txtUploadAnotherServerDir.Text = ss.FileDir;
                if (textBox == null)
                {
                    txtUploadAnotherServerHospName.Focus();
                }
                else
                {
                    textBox.Focus();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
