using System.Drawing;

namespace MSAccessToSQLiteConverter
{
    partial class Form2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        this.m_listBoxReport = new System.Windows.Forms.ListBox();
        this.SuspendLayout();
        // 
        // m_listBoxReport
        // 
        this.m_listBoxReport.FormattingEnabled = true;
        this.m_listBoxReport.Location = new System.Drawing.Point(13, 13);
        this.m_listBoxReport.Name = "m_listBoxReport";
        this.m_listBoxReport.Size = new System.Drawing.Size(530, 628);
        this.m_listBoxReport.TabIndex = 0;
        // 
        // Form2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(555, 649);
        this.Controls.Add(this.m_listBoxReport);
        this.Name = "Form2";
        this.Text = "Translation Report";
        this.Load += new System.EventHandler(this.Form2_Load);
        this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox m_listBoxReport;
    }
}
