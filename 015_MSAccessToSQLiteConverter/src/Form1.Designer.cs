namespace MSAccessToSQLiteConverter {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnConvert = new System.Windows.Forms.Button();
            this.m_btnDestination = new System.Windows.Forms.Button();
            this.m_btnSource = new System.Windows.Forms.Button();
            this.m_txtBoxDestination = new System.Windows.Forms.TextBox();
            this.m_txtBoxSource = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.m_listBoxReport = new System.Windows.Forms.ListBox();
            this.bkgWorker = new System.ComponentModel.BackgroundWorker();
            this.m_LableProgress = new System.Windows.Forms.Label();
            this.m_lableFailed = new System.Windows.Forms.Label();
            this.m_listBoxFailed = new System.Windows.Forms.ListBox();
            this.m_btnReport = new System.Windows.Forms.Button();
            this.lbl_perComplete = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_btnConvert);
            this.groupBox1.Controls.Add(this.m_btnDestination);
            this.groupBox1.Controls.Add(this.m_btnSource);
            this.groupBox1.Controls.Add(this.m_txtBoxDestination);
            this.groupBox1.Controls.Add(this.m_txtBoxSource);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(43, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(602, 165);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File Input";
            // 
            // m_btnConvert
            // 
            this.m_btnConvert.Location = new System.Drawing.Point(475, 131);
            this.m_btnConvert.Name = "m_btnConvert";
            this.m_btnConvert.Size = new System.Drawing.Size(75, 23);
            this.m_btnConvert.TabIndex = 6;
            this.m_btnConvert.Text = "Convert";
            this.m_btnConvert.UseVisualStyleBackColor = true;
            this.m_btnConvert.Click += new System.EventHandler(this.m_btnConvert_Click);
            // 
            // m_btnDestination
            // 
            this.m_btnDestination.Location = new System.Drawing.Point(521, 73);
            this.m_btnDestination.Name = "m_btnDestination";
            this.m_btnDestination.Size = new System.Drawing.Size(29, 23);
            this.m_btnDestination.TabIndex = 5;
            this.m_btnDestination.Text = "...";
            this.m_btnDestination.UseVisualStyleBackColor = true;
            this.m_btnDestination.Visible = false;
            // 
            // m_btnSource
            // 
            this.m_btnSource.Location = new System.Drawing.Point(520, 37);
            this.m_btnSource.Name = "m_btnSource";
            this.m_btnSource.Size = new System.Drawing.Size(30, 23);
            this.m_btnSource.TabIndex = 4;
            this.m_btnSource.Text = "...";
            this.m_btnSource.UseVisualStyleBackColor = true;
            this.m_btnSource.Click += new System.EventHandler(this.m_btnSource_Click);
            // 
            // m_txtBoxDestination
            // 
            this.m_txtBoxDestination.Location = new System.Drawing.Point(230, 74);
            this.m_txtBoxDestination.Name = "m_txtBoxDestination";
            this.m_txtBoxDestination.ReadOnly = true;
            this.m_txtBoxDestination.Size = new System.Drawing.Size(282, 20);
            this.m_txtBoxDestination.TabIndex = 3;
            // 
            // m_txtBoxSource
            // 
            this.m_txtBoxSource.Location = new System.Drawing.Point(230, 39);
            this.m_txtBoxSource.Name = "m_txtBoxSource";
            this.m_txtBoxSource.Size = new System.Drawing.Size(282, 20);
            this.m_txtBoxSource.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Destination Database File:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source Database File:";
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(43, 201);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(602, 23);
            this.m_progressBar.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 257);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Progress Log:";
            this.label3.Visible = false;
            // 
            // m_listBoxReport
            // 
            this.m_listBoxReport.FormattingEnabled = true;
            this.m_listBoxReport.Location = new System.Drawing.Point(48, 306);
            this.m_listBoxReport.Name = "m_listBoxReport";
            this.m_listBoxReport.Size = new System.Drawing.Size(599, 186);
            this.m_listBoxReport.TabIndex = 3;
            this.m_listBoxReport.Visible = false;
            // 
            // bkgWorker
            // 
            this.bkgWorker.WorkerReportsProgress = true;
            this.bkgWorker.WorkerSupportsCancellation = true;
            this.bkgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgWorker_DoWork);
            this.bkgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgWorker_ProgressChanged);
            this.bkgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgWorker_RunWorkerCompleted);
            // 
            // m_LableProgress
            // 
            this.m_LableProgress.AutoSize = true;
            this.m_LableProgress.Location = new System.Drawing.Point(48, 287);
            this.m_LableProgress.Name = "m_LableProgress";
            this.m_LableProgress.Size = new System.Drawing.Size(141, 13);
            this.m_LableProgress.TabIndex = 4;
            this.m_LableProgress.Text = "Tables Succesfully Exported";
            this.m_LableProgress.Visible = false;
            // 
            // m_lableFailed
            // 
            this.m_lableFailed.AutoSize = true;
            this.m_lableFailed.Location = new System.Drawing.Point(45, 516);
            this.m_lableFailed.Name = "m_lableFailed";
            this.m_lableFailed.Size = new System.Drawing.Size(103, 13);
            this.m_lableFailed.TabIndex = 5;
            this.m_lableFailed.Text = "Tables Failed Export";
            this.m_lableFailed.Visible = false;
            // 
            // m_listBoxFailed
            // 
            this.m_listBoxFailed.FormattingEnabled = true;
            this.m_listBoxFailed.Location = new System.Drawing.Point(48, 538);
            this.m_listBoxFailed.Name = "m_listBoxFailed";
            this.m_listBoxFailed.Size = new System.Drawing.Size(599, 108);
            this.m_listBoxFailed.TabIndex = 6;
            this.m_listBoxFailed.Visible = false;
            // 
            // m_btnReport
            // 
            this.m_btnReport.Location = new System.Drawing.Point(550, 659);
            this.m_btnReport.Name = "m_btnReport";
            this.m_btnReport.Size = new System.Drawing.Size(97, 23);
            this.m_btnReport.TabIndex = 7;
            this.m_btnReport.Text = "View Report";
            this.m_btnReport.UseVisualStyleBackColor = true;
            this.m_btnReport.Visible = false;
            this.m_btnReport.Click += new System.EventHandler(this.m_btnReport_Click);
            // 
            // lbl_perComplete
            // 
            this.lbl_perComplete.AutoSize = true;
            this.lbl_perComplete.Location = new System.Drawing.Point(45, 237);
            this.lbl_perComplete.Name = "lbl_perComplete";
            this.lbl_perComplete.Size = new System.Drawing.Size(0, 13);
            this.lbl_perComplete.TabIndex = 8;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 259);
            this.Controls.Add(this.lbl_perComplete);
            this.Controls.Add(this.m_btnReport);
            this.Controls.Add(this.m_listBoxFailed);
            this.Controls.Add(this.m_lableFailed);
            this.Controls.Add(this.m_LableProgress);
            this.Controls.Add(this.m_listBoxReport);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Database Convertor";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_txtBoxDestination;
        private System.Windows.Forms.TextBox m_txtBoxSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_btnConvert;
        private System.Windows.Forms.Button m_btnDestination;
        private System.Windows.Forms.Button m_btnSource;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox m_listBoxReport;
        private System.ComponentModel.BackgroundWorker bkgWorker;
        private System.Windows.Forms.Label m_LableProgress;
        private System.Windows.Forms.Label m_lableFailed;
        private System.Windows.Forms.ListBox m_listBoxFailed;
        private System.Windows.Forms.Button m_btnReport;
        private System.Windows.Forms.Label lbl_perComplete;
    }
}
