namespace BrainsUpdateDownloader
{
	partial class MainForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnShowSettingForm = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.画面を表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ドキュメントフォルダを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BRAINSファイル更新を起動するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.dgvHistory = new System.Windows.Forms.DataGridView();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.timerAlert = new System.Windows.Forms.Timer(this.components);
			this.timerFtp = new System.Windows.Forms.Timer(this.components);
			this.timerHistory = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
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
			// btnShowSettingForm
			// 
			this.btnShowSettingForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnShowSettingForm.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnShowSettingForm.ImageKey = "otheroptions.ico";
			this.btnShowSettingForm.ImageList = this.imageList1;
			this.btnShowSettingForm.Location = new System.Drawing.Point(622, 3);
			this.btnShowSettingForm.Name = "btnShowSettingForm";
			this.btnShowSettingForm.Size = new System.Drawing.Size(94, 24);
			this.btnShowSettingForm.TabIndex = 0;
			this.btnShowSettingForm.Text = "環境設定";
			this.btnShowSettingForm.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnShowSettingForm.UseVisualStyleBackColor = true;
			this.btnShowSettingForm.Click += new System.EventHandler(this.btnShowSettingForm_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.画面を表示ToolStripMenuItem,
            this.toolStripSeparator1,
            this.ドキュメントフォルダを開くToolStripMenuItem,
            this.BRAINSファイル更新を起動するToolStripMenuItem,
            this.toolStripSeparator2,
            this.終了ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(225, 104);
			this.contextMenuStrip1.Text = "メニュー";
			this.contextMenuStrip1.DoubleClick += new System.EventHandler(this.画面を表示ToolStripMenuItem_Click);
			// 
			// 画面を表示ToolStripMenuItem
			// 
			this.画面を表示ToolStripMenuItem.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Bold);
			this.画面を表示ToolStripMenuItem.Name = "画面を表示ToolStripMenuItem";
			this.画面を表示ToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
			this.画面を表示ToolStripMenuItem.Text = "画面を表示";
			this.画面を表示ToolStripMenuItem.Click += new System.EventHandler(this.画面を表示ToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
			// 
			// ドキュメントフォルダを開くToolStripMenuItem
			// 
			this.ドキュメントフォルダを開くToolStripMenuItem.Name = "ドキュメントフォルダを開くToolStripMenuItem";
			this.ドキュメントフォルダを開くToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
			this.ドキュメントフォルダを開くToolStripMenuItem.Text = "ドキュメントフォルダを開く";
			this.ドキュメントフォルダを開くToolStripMenuItem.Click += new System.EventHandler(this.ドキュメントフォルダを開くToolStripMenuItem_Click);
			// 
			// BRAINSファイル更新を起動するToolStripMenuItem
			// 
			this.BRAINSファイル更新を起動するToolStripMenuItem.Name = "BRAINSファイル更新を起動するToolStripMenuItem";
			this.BRAINSファイル更新を起動するToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
			this.BRAINSファイル更新を起動するToolStripMenuItem.Text = "BRAINSファイル更新を起動する";
			this.BRAINSファイル更新を起動するToolStripMenuItem.Click += new System.EventHandler(this.BRAINSファイル更新を起動するToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(221, 6);
			// 
			// 終了ToolStripMenuItem
			// 
			this.終了ToolStripMenuItem.Font = new System.Drawing.Font("Meiryo UI", 9F);
			this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
			this.終了ToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
			this.終了ToolStripMenuItem.Text = "終了";
			this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.画面を表示ToolStripMenuItem_Click);
			// 
			// dgvHistory
			// 
			this.dgvHistory.AllowUserToAddRows = false;
			this.dgvHistory.AllowUserToDeleteRows = false;
			this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableLayoutPanel1.SetColumnSpan(this.dgvHistory, 3);
			this.dgvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvHistory.Location = new System.Drawing.Point(3, 33);
			this.dgvHistory.Name = "dgvHistory";
			this.dgvHistory.ReadOnly = true;
			this.dgvHistory.RowTemplate.Height = 21;
			this.dgvHistory.Size = new System.Drawing.Size(713, 225);
			this.dgvHistory.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(94, 30);
			this.label1.TabIndex = 9;
			this.label1.Text = "更新履歴";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnShowSettingForm, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.dgvHistory, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(719, 261);
			this.tableLayoutPanel1.TabIndex = 10;
			// 
			// timerAlert
			// 
			this.timerAlert.Tick += new System.EventHandler(this.timerAlert_Tick);
			// 
			// timerFtp
			// 
			this.timerFtp.Tick += new System.EventHandler(this.timerFtp_Tick);
			// 
			// timerHistory
			// 
			this.timerHistory.Tick += new System.EventHandler(this.timerHistory_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(719, 261);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MainForm";
			this.Text = "Form1";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnShowSettingForm;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 画面を表示ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.DataGridView dgvHistory;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timerAlert;
        private System.Windows.Forms.Timer timerFtp;
        private System.Windows.Forms.Timer timerHistory;
        private System.Windows.Forms.ToolStripMenuItem ドキュメントフォルダを開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BRAINSファイル更新を起動するToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
