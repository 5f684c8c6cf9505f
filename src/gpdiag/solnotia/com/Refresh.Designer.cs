namespace gpdiag.solnotia.com
{
    partial class Refresh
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
            this.label_Target = new System.Windows.Forms.Label();
            this.checkBox_TargetComputer = new System.Windows.Forms.CheckBox();
            this.checkBox_TargetUser = new System.Windows.Forms.CheckBox();
            this.checkBox_Force = new System.Windows.Forms.CheckBox();
            this.checkBox_Sync = new System.Windows.Forms.CheckBox();
            this.checkBox_Boot = new System.Windows.Forms.CheckBox();
            this.checkBox_Logoff = new System.Windows.Forms.CheckBox();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Target
            // 
            this.label_Target.AutoSize = true;
            this.label_Target.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_Target.Location = new System.Drawing.Point(12, 12);
            this.label_Target.Name = "label_Target";
            this.label_Target.TabIndex = 0;
            // 
            // checkBox_TargetComputer
            // 
            this.checkBox_TargetComputer.AutoSize = true;
            this.checkBox_TargetComputer.Checked = true;
            this.checkBox_TargetComputer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_TargetComputer.Location = new System.Drawing.Point(15, 40);
            this.checkBox_TargetComputer.Name = "checkBox_TargetComputer";
            this.checkBox_TargetComputer.TabIndex = 1;
            this.checkBox_TargetComputer.Text = "Refresh &Computer policy";
            this.checkBox_TargetComputer.UseVisualStyleBackColor = true;
            // 
            // checkBox_TargetUser
            // 
            this.checkBox_TargetUser.AutoSize = true;
            this.checkBox_TargetUser.Checked = true;
            this.checkBox_TargetUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_TargetUser.Location = new System.Drawing.Point(15, 64);
            this.checkBox_TargetUser.Name = "checkBox_TargetUser";
            this.checkBox_TargetUser.TabIndex = 2;
            this.checkBox_TargetUser.Text = "Refresh &User policy";
            this.checkBox_TargetUser.UseVisualStyleBackColor = true;
            // 
            // checkBox_Force
            // 
            this.checkBox_Force.AutoSize = true;
            this.checkBox_Force.Location = new System.Drawing.Point(15, 88);
            this.checkBox_Force.Name = "checkBox_Force";
            this.checkBox_Force.TabIndex = 3;
            this.checkBox_Force.Text = "&Force: reapply every setting (/force)";
            this.checkBox_Force.UseVisualStyleBackColor = true;
            // 
            // checkBox_Sync
            // 
            this.checkBox_Sync.AutoSize = true;
            this.checkBox_Sync.Location = new System.Drawing.Point(15, 112);
            this.checkBox_Sync.Name = "checkBox_Sync";
            this.checkBox_Sync.TabIndex = 4;
            this.checkBox_Sync.Text = "&Synchronous: apply at next restart or logon (/sync)";
            this.checkBox_Sync.UseVisualStyleBackColor = true;
            // 
            // checkBox_Boot
            // 
            this.checkBox_Boot.AutoSize = true;
            this.checkBox_Boot.Location = new System.Drawing.Point(15, 136);
            this.checkBox_Boot.Name = "checkBox_Boot";
            this.checkBox_Boot.TabIndex = 5;
            this.checkBox_Boot.Text = "Restart the computer if a setting needs it (/&boot)";
            this.checkBox_Boot.UseVisualStyleBackColor = true;
            // 
            // checkBox_Logoff
            // 
            this.checkBox_Logoff.AutoSize = true;
            this.checkBox_Logoff.Location = new System.Drawing.Point(15, 160);
            this.checkBox_Logoff.Name = "checkBox_Logoff";
            this.checkBox_Logoff.TabIndex = 6;
            this.checkBox_Logoff.Text = "Log off the user if a setting needs it (/&logoff)";
            this.checkBox_Logoff.UseVisualStyleBackColor = true;
            // 
            // button_Refresh
            // 
            this.button_Refresh.Location = new System.Drawing.Point(216, 192);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(75, 23);
            this.button_Refresh.TabIndex = 7;
            this.button_Refresh.Text = "Refresh";
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(297, 192);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Refresh
            // 
            this.AcceptButton = this.button_Refresh;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 227);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Refresh);
            this.Controls.Add(this.checkBox_Logoff);
            this.Controls.Add(this.checkBox_Boot);
            this.Controls.Add(this.checkBox_Sync);
            this.Controls.Add(this.checkBox_Force);
            this.Controls.Add(this.checkBox_TargetUser);
            this.Controls.Add(this.checkBox_TargetComputer);
            this.Controls.Add(this.label_Target);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Refresh";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GP Health Reporter -- Trigger GP Refresh";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Target;
        private System.Windows.Forms.CheckBox checkBox_TargetComputer;
        private System.Windows.Forms.CheckBox checkBox_TargetUser;
        private System.Windows.Forms.CheckBox checkBox_Force;
        private System.Windows.Forms.CheckBox checkBox_Sync;
        private System.Windows.Forms.CheckBox checkBox_Boot;
        private System.Windows.Forms.CheckBox checkBox_Logoff;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.Button button_Cancel;
    }
}
