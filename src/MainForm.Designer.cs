namespace ComPort
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupData = new System.Windows.Forms.GroupBox();
            this.lblFileInfo = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupPort = new System.Windows.Forms.GroupBox();
            this.lblPortInfo = new System.Windows.Forms.Label();
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.txtPortNumber = new System.Windows.Forms.TextBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lblState = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.groupData.SuspendLayout();
            this.groupPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupData
            // 
            this.groupData.Controls.Add(this.lblFileInfo);
            this.groupData.Controls.Add(this.lblFileName);
            this.groupData.Controls.Add(this.txtFileName);
            this.groupData.Controls.Add(this.btnBrowse);
            this.groupData.Location = new System.Drawing.Point(12, 12);
            this.groupData.Name = "groupData";
            this.groupData.Size = new System.Drawing.Size(329, 85);
            this.groupData.TabIndex = 1;
            this.groupData.TabStop = false;
            this.groupData.Text = "Данные:";
            // 
            // lblFileInfo
            // 
            this.lblFileInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblFileInfo.Location = new System.Drawing.Point(6, 63);
            this.lblFileInfo.Name = "lblFileInfo";
            this.lblFileInfo.Size = new System.Drawing.Size(317, 19);
            this.lblFileInfo.TabIndex = 4;
            this.lblFileInfo.Text = "Файл не найден";
            this.lblFileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(3, 24);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(103, 13);
            this.lblFileName.TabIndex = 3;
            this.lblFileName.Text = "Файл с номерами:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(6, 40);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(238, 20);
            this.txtFileName.TabIndex = 2;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(250, 41);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(73, 20);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Обзор...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // groupPort
            // 
            this.groupPort.Controls.Add(this.lblPortInfo);
            this.groupPort.Controls.Add(this.lblPortNumber);
            this.groupPort.Controls.Add(this.txtPortNumber);
            this.groupPort.Location = new System.Drawing.Point(347, 14);
            this.groupPort.Name = "groupPort";
            this.groupPort.Size = new System.Drawing.Size(91, 80);
            this.groupPort.TabIndex = 2;
            this.groupPort.TabStop = false;
            this.groupPort.Text = "Порт:";
            // 
            // lblPortInfo
            // 
            this.lblPortInfo.Location = new System.Drawing.Point(6, 62);
            this.lblPortInfo.Name = "lblPortInfo";
            this.lblPortInfo.Size = new System.Drawing.Size(79, 13);
            this.lblPortInfo.TabIndex = 9;
            this.lblPortInfo.Text = "+";
            this.lblPortInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPortNumber
            // 
            this.lblPortNumber.AutoSize = true;
            this.lblPortNumber.Location = new System.Drawing.Point(5, 23);
            this.lblPortNumber.Name = "lblPortNumber";
            this.lblPortNumber.Size = new System.Drawing.Size(76, 13);
            this.lblPortNumber.TabIndex = 8;
            this.lblPortNumber.Text = "Номер порта:";
            // 
            // txtPortNumber
            // 
            this.txtPortNumber.Location = new System.Drawing.Point(6, 39);
            this.txtPortNumber.Name = "txtPortNumber";
            this.txtPortNumber.Size = new System.Drawing.Size(75, 20);
            this.txtPortNumber.TabIndex = 7;
            this.txtPortNumber.Text = "232";
            this.txtPortNumber.TextChanged += new System.EventHandler(this.txtPortNumber_TextChanged);
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(12, 103);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(312, 35);
            this.progress.TabIndex = 3;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(12, 141);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(426, 19);
            this.lblState.TabIndex = 4;
            this.lblState.Text = "Ожидаю начала передачи";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStart
            // 
            this.btnStart.Enabled = false;
            this.btnStart.Location = new System.Drawing.Point(330, 109);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(108, 29);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Начать передачу";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 165);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.groupPort);
            this.Controls.Add(this.groupData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "COM";
            this.groupData.ResumeLayout(false);
            this.groupData.PerformLayout();
            this.groupPort.ResumeLayout(false);
            this.groupPort.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupData;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblFileInfo;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.GroupBox groupPort;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label lblPortNumber;
        private System.Windows.Forms.TextBox txtPortNumber;
        private System.Windows.Forms.Label lblPortInfo;
    }
}
