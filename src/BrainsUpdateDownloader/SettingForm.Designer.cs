namespace BrainsUpdateDownloader
{
    partial class SettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.btnOpenFileDir = new System.Windows.Forms.Button();
            this.btnOpenDialogFileDir = new System.Windows.Forms.Button();
            this.txtFileDir = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDownloadFtpHome = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnDownloadFtpConnectTest = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDownloadFtpPortNo = new System.Windows.Forms.TextBox();
            this.txtDownloadFtpPwd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDownloadFtpUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDownloadFtpHostName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDownloadFtpExecTimerInterval = new System.Windows.Forms.TextBox();
            this.optDownloadFtpExecTimer = new System.Windows.Forms.RadioButton();
            this.optDownloadFtpExecBoot = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAlertSettingTimerInterval = new System.Windows.Forms.TextBox();
            this.optAlertSettingTimer = new System.Windows.Forms.RadioButton();
            this.optAlertSettingBoot = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlUseDownloadFtpSetting = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkUseUploadAnotherServer = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlUseUploadAnotherServer = new System.Windows.Forms.Panel();
            this.btnAddUploadAnotherServerSetting = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtUploadAnotherServerHospName = new System.Windows.Forms.TextBox();
            this.btnUploadAnotherServerSettingPageBack = new System.Windows.Forms.Button();
            this.pnlUseUploadAnotherServerSettings = new System.Windows.Forms.Panel();
            this.btnOpenUploadAnotherServerDir = new System.Windows.Forms.Button();
            this.txtUploadAnotherServerDir = new System.Windows.Forms.TextBox();
            this.btnOpenDialogUploadAnotherServerDir = new System.Windows.Forms.Button();
            this.lblUploadAnotherServerSettingPage = new System.Windows.Forms.Label();
            this.btnUploadAnotherServerSettingPageNext = new System.Windows.Forms.Button();
            this.txtHospName = new System.Windows.Forms.TextBox();
            this.chkUseDownloadFtp = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSaveSetting = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtHospTel = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtUploadAnotherServerHospTel = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlUseDownloadFtpSetting.SuspendLayout();
            this.pnlUseUploadAnotherServer.SuspendLayout();
            this.pnlUseUploadAnotherServerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOpenFileDir
            // 
            this.btnOpenFileDir.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOpenFileDir.Location = new System.Drawing.Point(9, 27);
            this.btnOpenFileDir.Name = "btnOpenFileDir";
            this.btnOpenFileDir.Size = new System.Drawing.Size(177, 27);
            this.btnOpenFileDir.TabIndex = 3;
            this.btnOpenFileDir.Text = "BRAINSファイル更新の場所";
            this.btnOpenFileDir.UseVisualStyleBackColor = true;
            this.btnOpenFileDir.Click += new System.EventHandler(this.btnOpenFileDir_Click);
            // 
            // btnOpenDialogFileDir
            // 
            this.btnOpenDialogFileDir.Location = new System.Drawing.Point(488, 27);
            this.btnOpenDialogFileDir.Name = "btnOpenDialogFileDir";
            this.btnOpenDialogFileDir.Size = new System.Drawing.Size(36, 27);
            this.btnOpenDialogFileDir.TabIndex = 2;
            this.btnOpenDialogFileDir.Text = "...";
            this.btnOpenDialogFileDir.UseVisualStyleBackColor = true;
            this.btnOpenDialogFileDir.Click += new System.EventHandler(this.btnOpenDialogFileDir_Click);
            // 
            // txtFileDir
            // 
            this.txtFileDir.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtFileDir.Location = new System.Drawing.Point(192, 27);
            this.txtFileDir.Name = "txtFileDir";
            this.txtFileDir.Size = new System.Drawing.Size(295, 27);
            this.txtFileDir.TabIndex = 1;
            this.txtFileDir.Text = "\\\\server01.example\\DRS\\ファイル更新";
            this.txtFileDir.Enter += new System.EventHandler(this.Control_Enter);
            this.txtFileDir.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOpenFileDir);
            this.groupBox1.Controls.Add(this.txtFileDir);
            this.groupBox1.Controls.Add(this.btnOpenDialogFileDir);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(535, 67);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "BRAINSファイル更新サーバの設定";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDownloadFtpHome);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.btnDownloadFtpConnectTest);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtDownloadFtpPortNo);
            this.groupBox2.Controls.Add(this.txtDownloadFtpPwd);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtDownloadFtpUser);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtDownloadFtpHostName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(495, 127);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "FTPサーバの設定";
            // 
            // txtDownloadFtpHome
            // 
            this.txtDownloadFtpHome.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpHome.Location = new System.Drawing.Point(335, 61);
            this.txtDownloadFtpHome.Name = "txtDownloadFtpHome";
            this.txtDownloadFtpHome.Size = new System.Drawing.Size(150, 27);
            this.txtDownloadFtpHome.TabIndex = 16;
            this.txtDownloadFtpHome.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpHome.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(236, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 17);
            this.label11.TabIndex = 31;
            this.label11.Text = "ホームディレクトリ";
            // 
            // btnDownloadFtpConnectTest
            // 
            this.btnDownloadFtpConnectTest.Location = new System.Drawing.Point(236, 91);
            this.btnDownloadFtpConnectTest.Name = "btnDownloadFtpConnectTest";
            this.btnDownloadFtpConnectTest.Size = new System.Drawing.Size(73, 27);
            this.btnDownloadFtpConnectTest.TabIndex = 17;
            this.btnDownloadFtpConnectTest.Text = "接続テスト";
            this.btnDownloadFtpConnectTest.UseVisualStyleBackColor = true;
            this.btnDownloadFtpConnectTest.Click += new System.EventHandler(this.btnDownloadFtpConnectTest_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(349, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 17);
            this.label8.TabIndex = 29;
            this.label8.Text = "ポート番号";
            // 
            // txtDownloadFtpPortNo
            // 
            this.txtDownloadFtpPortNo.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpPortNo.Location = new System.Drawing.Point(420, 28);
            this.txtDownloadFtpPortNo.Name = "txtDownloadFtpPortNo";
            this.txtDownloadFtpPortNo.Size = new System.Drawing.Size(55, 27);
            this.txtDownloadFtpPortNo.TabIndex = 13;
            this.txtDownloadFtpPortNo.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpPortNo.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // txtDownloadFtpPwd
            // 
            this.txtDownloadFtpPwd.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpPwd.Location = new System.Drawing.Point(80, 91);
            this.txtDownloadFtpPwd.Name = "txtDownloadFtpPwd";
            this.txtDownloadFtpPwd.PasswordChar = '*';
            this.txtDownloadFtpPwd.Size = new System.Drawing.Size(150, 27);
            this.txtDownloadFtpPwd.TabIndex = 15;
            this.txtDownloadFtpPwd.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpPwd.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 26;
            this.label3.Text = "パスワード";
            // 
            // txtDownloadFtpUser
            // 
            this.txtDownloadFtpUser.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpUser.Location = new System.Drawing.Point(80, 61);
            this.txtDownloadFtpUser.Name = "txtDownloadFtpUser";
            this.txtDownloadFtpUser.Size = new System.Drawing.Size(150, 27);
            this.txtDownloadFtpUser.TabIndex = 14;
            this.txtDownloadFtpUser.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpUser.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 24;
            this.label2.Text = "アカウント";
            // 
            // txtDownloadFtpHostName
            // 
            this.txtDownloadFtpHostName.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpHostName.Location = new System.Drawing.Point(80, 28);
            this.txtDownloadFtpHostName.Name = "txtDownloadFtpHostName";
            this.txtDownloadFtpHostName.Size = new System.Drawing.Size(263, 27);
            this.txtDownloadFtpHostName.TabIndex = 12;
            this.txtDownloadFtpHostName.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpHostName.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "ホスト名";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtDownloadFtpExecTimerInterval);
            this.panel1.Controls.Add(this.optDownloadFtpExecTimer);
            this.panel1.Controls.Add(this.optDownloadFtpExecBoot);
            this.panel1.Location = new System.Drawing.Point(144, 137);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(313, 41);
            this.panel1.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(255, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 17);
            this.label5.TabIndex = 27;
            this.label5.Text = "分おき";
            // 
            // txtDownloadFtpExecTimerInterval
            // 
            this.txtDownloadFtpExecTimerInterval.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDownloadFtpExecTimerInterval.Location = new System.Drawing.Point(194, 7);
            this.txtDownloadFtpExecTimerInterval.Name = "txtDownloadFtpExecTimerInterval";
            this.txtDownloadFtpExecTimerInterval.Size = new System.Drawing.Size(55, 27);
            this.txtDownloadFtpExecTimerInterval.TabIndex = 20;
            this.txtDownloadFtpExecTimerInterval.Enter += new System.EventHandler(this.Control_Enter);
            this.txtDownloadFtpExecTimerInterval.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // optDownloadFtpExecTimer
            // 
            this.optDownloadFtpExecTimer.AutoSize = true;
            this.optDownloadFtpExecTimer.BackColor = System.Drawing.Color.Transparent;
            this.optDownloadFtpExecTimer.Location = new System.Drawing.Point(123, 10);
            this.optDownloadFtpExecTimer.Name = "optDownloadFtpExecTimer";
            this.optDownloadFtpExecTimer.Size = new System.Drawing.Size(65, 21);
            this.optDownloadFtpExecTimer.TabIndex = 19;
            this.optDownloadFtpExecTimer.TabStop = true;
            this.optDownloadFtpExecTimer.Text = "タイマー";
            this.optDownloadFtpExecTimer.UseVisualStyleBackColor = false;
            this.optDownloadFtpExecTimer.CheckedChanged += new System.EventHandler(this.optDownloadFtpExecTimer_CheckedChanged);
            // 
            // optDownloadFtpExecBoot
            // 
            this.optDownloadFtpExecBoot.AutoSize = true;
            this.optDownloadFtpExecBoot.BackColor = System.Drawing.Color.Transparent;
            this.optDownloadFtpExecBoot.Location = new System.Drawing.Point(13, 10);
            this.optDownloadFtpExecBoot.Name = "optDownloadFtpExecBoot";
            this.optDownloadFtpExecBoot.Size = new System.Drawing.Size(93, 21);
            this.optDownloadFtpExecBoot.TabIndex = 18;
            this.optDownloadFtpExecBoot.TabStop = true;
            this.optDownloadFtpExecBoot.Text = "アプリ起動時";
            this.optDownloadFtpExecBoot.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 17);
            this.label4.TabIndex = 26;
            this.label4.Text = "更新確認のタイミング";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel3);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(12, 85);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(505, 71);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "アプリの動作設定";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.txtAlertSettingTimerInterval);
            this.panel3.Controls.Add(this.optAlertSettingTimer);
            this.panel3.Controls.Add(this.optAlertSettingBoot);
            this.panel3.Location = new System.Drawing.Point(147, 23);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(308, 41);
            this.panel3.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(255, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 17);
            this.label7.TabIndex = 27;
            this.label7.Text = "分おき";
            // 
            // txtAlertSettingTimerInterval
            // 
            this.txtAlertSettingTimerInterval.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtAlertSettingTimerInterval.Location = new System.Drawing.Point(194, 7);
            this.txtAlertSettingTimerInterval.Name = "txtAlertSettingTimerInterval";
            this.txtAlertSettingTimerInterval.Size = new System.Drawing.Size(55, 27);
            this.txtAlertSettingTimerInterval.TabIndex = 8;
            this.txtAlertSettingTimerInterval.Enter += new System.EventHandler(this.Control_Enter);
            this.txtAlertSettingTimerInterval.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // optAlertSettingTimer
            // 
            this.optAlertSettingTimer.AutoSize = true;
            this.optAlertSettingTimer.BackColor = System.Drawing.Color.Transparent;
            this.optAlertSettingTimer.Location = new System.Drawing.Point(123, 10);
            this.optAlertSettingTimer.Name = "optAlertSettingTimer";
            this.optAlertSettingTimer.Size = new System.Drawing.Size(65, 21);
            this.optAlertSettingTimer.TabIndex = 7;
            this.optAlertSettingTimer.TabStop = true;
            this.optAlertSettingTimer.Text = "タイマー";
            this.optAlertSettingTimer.UseVisualStyleBackColor = false;
            this.optAlertSettingTimer.CheckedChanged += new System.EventHandler(this.optAlertSettingTimer_CheckedChanged);
            // 
            // optAlertSettingBoot
            // 
            this.optAlertSettingBoot.AutoSize = true;
            this.optAlertSettingBoot.BackColor = System.Drawing.Color.Transparent;
            this.optAlertSettingBoot.Location = new System.Drawing.Point(13, 10);
            this.optAlertSettingBoot.Name = "optAlertSettingBoot";
            this.optAlertSettingBoot.Size = new System.Drawing.Size(93, 21);
            this.optAlertSettingBoot.TabIndex = 6;
            this.optAlertSettingBoot.TabStop = true;
            this.optAlertSettingBoot.Text = "アプリ起動時";
            this.optAlertSettingBoot.UseVisualStyleBackColor = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 17);
            this.label6.TabIndex = 27;
            this.label6.Text = "更新お知らせのタイミング";
            // 
            // pnlUseDownloadFtpSetting
            // 
            this.pnlUseDownloadFtpSetting.Controls.Add(this.label12);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.txtHospTel);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.groupBox5);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.chkUseUploadAnotherServer);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.label9);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.pnlUseUploadAnotherServer);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.txtHospName);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.groupBox2);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.panel1);
            this.pnlUseDownloadFtpSetting.Controls.Add(this.label4);
            this.pnlUseDownloadFtpSetting.Location = new System.Drawing.Point(12, 198);
            this.pnlUseDownloadFtpSetting.Name = "pnlUseDownloadFtpSetting";
            this.pnlUseDownloadFtpSetting.Size = new System.Drawing.Size(535, 352);
            this.pnlUseDownloadFtpSetting.TabIndex = 10;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(17, 220);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(485, 2);
            this.groupBox5.TabIndex = 1831;
            this.groupBox5.TabStop = false;
            // 
            // chkUseUploadAnotherServer
            // 
            this.chkUseUploadAnotherServer.AutoSize = true;
            this.chkUseUploadAnotherServer.Location = new System.Drawing.Point(14, 231);
            this.chkUseUploadAnotherServer.Name = "chkUseUploadAnotherServer";
            this.chkUseUploadAnotherServer.Size = new System.Drawing.Size(281, 21);
            this.chkUseUploadAnotherServer.TabIndex = 22;
            this.chkUseUploadAnotherServer.Text = "ダウンロード後、別のBRAINSサーバにも展開する";
            this.chkUseUploadAnotherServer.UseVisualStyleBackColor = true;
            this.chkUseUploadAnotherServer.CheckedChanged += new System.EventHandler(this.chkUseUploadAnotherServer_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 189);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 17);
            this.label9.TabIndex = 16;
            this.label9.Text = "医療機関名";
            // 
            // pnlUseUploadAnotherServer
            // 
            this.pnlUseUploadAnotherServer.Controls.Add(this.label13);
            this.pnlUseUploadAnotherServer.Controls.Add(this.btnAddUploadAnotherServerSetting);
            this.pnlUseUploadAnotherServer.Controls.Add(this.txtUploadAnotherServerHospTel);
            this.pnlUseUploadAnotherServer.Controls.Add(this.label10);
            this.pnlUseUploadAnotherServer.Controls.Add(this.txtUploadAnotherServerHospName);
            this.pnlUseUploadAnotherServer.Controls.Add(this.btnUploadAnotherServerSettingPageBack);
            this.pnlUseUploadAnotherServer.Controls.Add(this.pnlUseUploadAnotherServerSettings);
            this.pnlUseUploadAnotherServer.Controls.Add(this.lblUploadAnotherServerSettingPage);
            this.pnlUseUploadAnotherServer.Controls.Add(this.btnUploadAnotherServerSettingPageNext);
            this.pnlUseUploadAnotherServer.Location = new System.Drawing.Point(30, 252);
            this.pnlUseUploadAnotherServer.Name = "pnlUseUploadAnotherServer";
            this.pnlUseUploadAnotherServer.Size = new System.Drawing.Size(502, 97);
            this.pnlUseUploadAnotherServer.TabIndex = 23;
            // 
            // btnAddUploadAnotherServerSetting
            // 
            this.btnAddUploadAnotherServerSetting.Location = new System.Drawing.Point(5, 3);
            this.btnAddUploadAnotherServerSetting.Name = "btnAddUploadAnotherServerSetting";
            this.btnAddUploadAnotherServerSetting.Size = new System.Drawing.Size(73, 27);
            this.btnAddUploadAnotherServerSetting.TabIndex = 1828;
            this.btnAddUploadAnotherServerSetting.Text = "追加する";
            this.btnAddUploadAnotherServerSetting.UseVisualStyleBackColor = true;
            this.btnAddUploadAnotherServerSetting.Click += new System.EventHandler(this.btnAddUploadAnotherServerSetting_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 36);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 17);
            this.label10.TabIndex = 1827;
            this.label10.Text = "医療機関名";
            // 
            // txtUploadAnotherServerHospName
            // 
            this.txtUploadAnotherServerHospName.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUploadAnotherServerHospName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtUploadAnotherServerHospName.Location = new System.Drawing.Point(91, 32);
            this.txtUploadAnotherServerHospName.Name = "txtUploadAnotherServerHospName";
            this.txtUploadAnotherServerHospName.Size = new System.Drawing.Size(245, 27);
            this.txtUploadAnotherServerHospName.TabIndex = 25;
            this.txtUploadAnotherServerHospName.Enter += new System.EventHandler(this.Control_Enter);
            this.txtUploadAnotherServerHospName.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // btnUploadAnotherServerSettingPageBack
            // 
            this.btnUploadAnotherServerSettingPageBack.AutoSize = true;
            this.btnUploadAnotherServerSettingPageBack.FlatAppearance.BorderSize = 0;
            this.btnUploadAnotherServerSettingPageBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadAnotherServerSettingPageBack.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadAnotherServerSettingPageBack.Location = new System.Drawing.Point(365, 3);
            this.btnUploadAnotherServerSettingPageBack.Name = "btnUploadAnotherServerSettingPageBack";
            this.btnUploadAnotherServerSettingPageBack.Size = new System.Drawing.Size(35, 32);
            this.btnUploadAnotherServerSettingPageBack.TabIndex = 30;
            this.btnUploadAnotherServerSettingPageBack.Text = "<";
            this.btnUploadAnotherServerSettingPageBack.UseVisualStyleBackColor = true;
            this.btnUploadAnotherServerSettingPageBack.Click += new System.EventHandler(this.btnUploadAnotherServerSettingPageBack_Click);
            // 
            // pnlUseUploadAnotherServerSettings
            // 
            this.pnlUseUploadAnotherServerSettings.Controls.Add(this.btnOpenUploadAnotherServerDir);
            this.pnlUseUploadAnotherServerSettings.Controls.Add(this.txtUploadAnotherServerDir);
            this.pnlUseUploadAnotherServerSettings.Controls.Add(this.btnOpenDialogUploadAnotherServerDir);
            this.pnlUseUploadAnotherServerSettings.Location = new System.Drawing.Point(5, 61);
            this.pnlUseUploadAnotherServerSettings.Name = "pnlUseUploadAnotherServerSettings";
            this.pnlUseUploadAnotherServerSettings.Size = new System.Drawing.Size(474, 31);
            this.pnlUseUploadAnotherServerSettings.TabIndex = 26;
            // 
            // btnOpenUploadAnotherServerDir
            // 
            this.btnOpenUploadAnotherServerDir.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOpenUploadAnotherServerDir.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOpenUploadAnotherServerDir.Location = new System.Drawing.Point(0, 2);
            this.btnOpenUploadAnotherServerDir.Name = "btnOpenUploadAnotherServerDir";
            this.btnOpenUploadAnotherServerDir.Size = new System.Drawing.Size(154, 27);
            this.btnOpenUploadAnotherServerDir.TabIndex = 29;
            this.btnOpenUploadAnotherServerDir.Text = "BRAINSファイル更新の場所";
            this.btnOpenUploadAnotherServerDir.UseVisualStyleBackColor = true;
            this.btnOpenUploadAnotherServerDir.Click += new System.EventHandler(this.btnOpenUploadAnotherServerDir_Click);
            // 
            // txtUploadAnotherServerDir
            // 
            this.txtUploadAnotherServerDir.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUploadAnotherServerDir.Location = new System.Drawing.Point(155, 2);
            this.txtUploadAnotherServerDir.Name = "txtUploadAnotherServerDir";
            this.txtUploadAnotherServerDir.Size = new System.Drawing.Size(280, 27);
            this.txtUploadAnotherServerDir.TabIndex = 27;
            this.txtUploadAnotherServerDir.Text = "\\\\server01.example\\DRS\\ファイル更新";
            this.txtUploadAnotherServerDir.Enter += new System.EventHandler(this.Control_Enter);
            this.txtUploadAnotherServerDir.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // btnOpenDialogUploadAnotherServerDir
            // 
            this.btnOpenDialogUploadAnotherServerDir.Location = new System.Drawing.Point(436, 2);
            this.btnOpenDialogUploadAnotherServerDir.Name = "btnOpenDialogUploadAnotherServerDir";
            this.btnOpenDialogUploadAnotherServerDir.Size = new System.Drawing.Size(36, 27);
            this.btnOpenDialogUploadAnotherServerDir.TabIndex = 28;
            this.btnOpenDialogUploadAnotherServerDir.Text = "...";
            this.btnOpenDialogUploadAnotherServerDir.UseVisualStyleBackColor = true;
            this.btnOpenDialogUploadAnotherServerDir.Click += new System.EventHandler(this.btnOpenDialogUploadAnotherServerDir_Click);
            // 
            // lblUploadAnotherServerSettingPage
            // 
            this.lblUploadAnotherServerSettingPage.Location = new System.Drawing.Point(401, 9);
            this.lblUploadAnotherServerSettingPage.Name = "lblUploadAnotherServerSettingPage";
            this.lblUploadAnotherServerSettingPage.Size = new System.Drawing.Size(40, 17);
            this.lblUploadAnotherServerSettingPage.TabIndex = 1826;
            this.lblUploadAnotherServerSettingPage.Text = "1/2";
            this.lblUploadAnotherServerSettingPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUploadAnotherServerSettingPageNext
            // 
            this.btnUploadAnotherServerSettingPageNext.AutoSize = true;
            this.btnUploadAnotherServerSettingPageNext.FlatAppearance.BorderSize = 0;
            this.btnUploadAnotherServerSettingPageNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadAnotherServerSettingPageNext.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUploadAnotherServerSettingPageNext.Location = new System.Drawing.Point(444, 3);
            this.btnUploadAnotherServerSettingPageNext.Name = "btnUploadAnotherServerSettingPageNext";
            this.btnUploadAnotherServerSettingPageNext.Size = new System.Drawing.Size(35, 32);
            this.btnUploadAnotherServerSettingPageNext.TabIndex = 31;
            this.btnUploadAnotherServerSettingPageNext.Text = ">";
            this.btnUploadAnotherServerSettingPageNext.UseVisualStyleBackColor = true;
            this.btnUploadAnotherServerSettingPageNext.Click += new System.EventHandler(this.btnUploadAnotherServerSettingPageNext_Click);
            // 
            // txtHospName
            // 
            this.txtHospName.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtHospName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtHospName.Location = new System.Drawing.Point(83, 184);
            this.txtHospName.Name = "txtHospName";
            this.txtHospName.Size = new System.Drawing.Size(265, 27);
            this.txtHospName.TabIndex = 21;
            // 
            // chkUseDownloadFtp
            // 
            this.chkUseDownloadFtp.AutoSize = true;
            this.chkUseDownloadFtp.Location = new System.Drawing.Point(12, 171);
            this.chkUseDownloadFtp.Name = "chkUseDownloadFtp";
            this.chkUseDownloadFtp.Size = new System.Drawing.Size(321, 21);
            this.chkUseDownloadFtp.TabIndex = 9;
            this.chkUseDownloadFtp.Text = "このPCからインターネットより更新ファイルをダウンロードする";
            this.chkUseDownloadFtp.UseVisualStyleBackColor = true;
            this.chkUseDownloadFtp.CheckedChanged += new System.EventHandler(this.chkUseDownloadFtp_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dbs.ico");
            this.imageList1.Images.SetKeyName(1, "users.ico");
            this.imageList1.Images.SetKeyName(2, "noresults_uncompressed.ico");
            this.imageList1.Images.SetKeyName(3, "Generic_Application.ico");
            this.imageList1.Images.SetKeyName(4, "otheroptions.ico");
            this.imageList1.Images.SetKeyName(5, "FloppyDisk.ico");
            // 
            // btnSaveSetting
            // 
            this.btnSaveSetting.BackColor = System.Drawing.Color.AliceBlue;
            this.btnSaveSetting.FlatAppearance.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.btnSaveSetting.FlatAppearance.BorderSize = 2;
            this.btnSaveSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnSaveSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveSetting.ImageKey = "FloppyDisk.ico";
            this.btnSaveSetting.ImageList = this.imageList1;
            this.btnSaveSetting.Location = new System.Drawing.Point(282, 564);
            this.btnSaveSetting.Name = "btnSaveSetting";
            this.btnSaveSetting.Size = new System.Drawing.Size(130, 40);
            this.btnSaveSetting.TabIndex = 100;
            this.btnSaveSetting.Text = "設定保存 (F1)";
            this.btnSaveSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnSaveSetting.UseVisualStyleBackColor = false;
            this.btnSaveSetting.Click += new System.EventHandler(this.btnSaveSetting_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnClose.FlatAppearance.BorderSize = 2;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.ImageKey = "noresults_uncompressed.ico";
            this.btnClose.ImageList = this.imageList1;
            this.btnClose.Location = new System.Drawing.Point(417, 564);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(130, 40);
            this.btnClose.TabIndex = 101;
            this.btnClose.Text = "閉じる (Esc)";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(12, 556);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(535, 2);
            this.groupBox4.TabIndex = 1830;
            this.groupBox4.TabStop = false;
            // 
            // txtHospTel
            // 
            this.txtHospTel.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtHospTel.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtHospTel.Location = new System.Drawing.Point(392, 184);
            this.txtHospTel.Name = "txtHospTel";
            this.txtHospTel.Size = new System.Drawing.Size(119, 27);
            this.txtHospTel.TabIndex = 22;
            this.txtHospTel.Text = "0000000000";
            this.txtHospTel.Enter += new System.EventHandler(this.Control_Enter);
            this.txtHospTel.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(356, 189);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 17);
            this.label12.TabIndex = 1833;
            this.label12.Text = "TEL";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(342, 36);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 17);
            this.label13.TabIndex = 1835;
            this.label13.Text = "TEL";
            // 
            // txtUploadAnotherServerHospTel
            // 
            this.txtUploadAnotherServerHospTel.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUploadAnotherServerHospTel.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtUploadAnotherServerHospTel.Location = new System.Drawing.Point(378, 31);
            this.txtUploadAnotherServerHospTel.Name = "txtUploadAnotherServerHospTel";
            this.txtUploadAnotherServerHospTel.Size = new System.Drawing.Size(119, 27);
            this.txtUploadAnotherServerHospTel.TabIndex = 26;
            this.txtUploadAnotherServerHospTel.Text = "0000000000";
            this.txtUploadAnotherServerHospTel.Enter += new System.EventHandler(this.Control_Enter);
            this.txtUploadAnotherServerHospTel.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(560, 611);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnSaveSetting);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.chkUseDownloadFtp);
            this.Controls.Add(this.pnlUseDownloadFtpSetting);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SettingForm";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SettingForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SettingForm_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlUseDownloadFtpSetting.ResumeLayout(false);
            this.pnlUseDownloadFtpSetting.PerformLayout();
            this.pnlUseUploadAnotherServer.ResumeLayout(false);
            this.pnlUseUploadAnotherServer.PerformLayout();
            this.pnlUseUploadAnotherServerSettings.ResumeLayout(false);
            this.pnlUseUploadAnotherServerSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOpenFileDir;
        private System.Windows.Forms.Button btnOpenDialogFileDir;
        private System.Windows.Forms.TextBox txtFileDir;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtDownloadFtpHostName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDownloadFtpPwd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDownloadFtpUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDownloadFtpExecTimerInterval;
        private System.Windows.Forms.RadioButton optDownloadFtpExecTimer;
        private System.Windows.Forms.RadioButton optDownloadFtpExecBoot;
        private System.Windows.Forms.Panel pnlUseDownloadFtpSetting;
        private System.Windows.Forms.CheckBox chkUseDownloadFtp;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAlertSettingTimerInterval;
        private System.Windows.Forms.RadioButton optAlertSettingTimer;
        private System.Windows.Forms.RadioButton optAlertSettingBoot;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.Button btnSaveSetting;
        internal System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDownloadFtpPortNo;
        private System.Windows.Forms.Button btnDownloadFtpConnectTest;
        private System.Windows.Forms.TextBox txtHospName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlUseUploadAnotherServer;
        private System.Windows.Forms.Button btnOpenUploadAnotherServerDir;
        private System.Windows.Forms.TextBox txtUploadAnotherServerDir;
        private System.Windows.Forms.Button btnOpenDialogUploadAnotherServerDir;
        private System.Windows.Forms.CheckBox chkUseUploadAnotherServer;
        private System.Windows.Forms.Panel pnlUseUploadAnotherServerSettings;
        internal System.Windows.Forms.Button btnUploadAnotherServerSettingPageBack;
        internal System.Windows.Forms.Label lblUploadAnotherServerSettingPage;
        internal System.Windows.Forms.Button btnUploadAnotherServerSettingPageNext;
        private System.Windows.Forms.TextBox txtUploadAnotherServerHospName;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAddUploadAnotherServerSetting;
        private System.Windows.Forms.TextBox txtDownloadFtpHome;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHospTel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtUploadAnotherServerHospTel;
    }
}
