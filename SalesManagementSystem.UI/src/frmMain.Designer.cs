namespace SalesManagementSystem.UI
{
    partial class frmMain
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnSendMessage;
        private System.Windows.Forms.ComboBox cmbContainers;
        private System.Windows.Forms.Label label1;

        /// Clean up any resources being used.

        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.

        private void InitializeComponent()
        {
            btnSendMessage = new System.Windows.Forms.Button();
            cmbContainers = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // btnSendMessage
            btnSendMessage.Location = new System.Drawing.Point(103, 68);
            btnSendMessage.Name = "btnSendMessage";
            btnSendMessage.Size = new System.Drawing.Size(169, 23);
            btnSendMessage.TabIndex = 2;
            btnSendMessage.Text = "Send Message To Customer";
            btnSendMessage.UseVisualStyleBackColor = true;
            btnSendMessage.Click += new System.EventHandler(btnSendMessage_Click);
            // cmbContainers
            cmbContainers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContainers.FormattingEnabled = true;
            cmbContainers.Items.AddRange(new object[] { "Unity Container", "Spring.Net" });
            cmbContainers.Location = new System.Drawing.Point(103, 24);
            cmbContainers.Name = "cmbContainers";
            cmbContainers.Size = new System.Drawing.Size(169, 21);
            cmbContainers.TabIndex = 3;
            cmbContainers.SelectedIndexChanged += new System.EventHandler(cmbContainers_SelectedIndexChanged);
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 31);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 13);
            label1.TabIndex = 4;
            label1.Text = "IoC Container";
            // frmMain
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 139);
            Controls.Add(label1);
            Controls.Add(cmbContainers);
            Controls.Add(btnSendMessage);
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Form1";
            Load += new System.EventHandler(frmMain_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
