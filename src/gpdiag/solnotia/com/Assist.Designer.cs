namespace gpdiag.solnotia.com
{
    partial class Assist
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
            this.label_Problem = new System.Windows.Forms.Label();
            this.textBox_Problem = new System.Windows.Forms.TextBox();
            this.label_Resolution = new System.Windows.Forms.Label();
            this.richTextBox_Resolution = new System.Windows.Forms.RichTextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Problem
            // 
            this.label_Problem.AutoSize = true;
            this.label_Problem.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_Problem.Location = new System.Drawing.Point(12, 9);
            this.label_Problem.Name = "label_Problem";
            this.label_Problem.Size = new System.Drawing.Size(59, 17);
            this.label_Problem.TabIndex = 0;
            this.label_Problem.Text = "Problem";
            // 
            // textBox_Problem
            // 
            this.textBox_Problem.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Problem.Location = new System.Drawing.Point(12, 29);
            this.textBox_Problem.Multiline = true;
            this.textBox_Problem.Name = "textBox_Problem";
            this.textBox_Problem.ReadOnly = true;
            this.textBox_Problem.Size = new System.Drawing.Size(460, 60);
            this.textBox_Problem.TabIndex = 1;
            // 
            // label_Resolution
            // 
            this.label_Resolution.AutoSize = true;
            this.label_Resolution.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_Resolution.Location = new System.Drawing.Point(12, 99);
            this.label_Resolution.Name = "label_Resolution";
            this.label_Resolution.Size = new System.Drawing.Size(74, 17);
            this.label_Resolution.TabIndex = 2;
            this.label_Resolution.Text = "Resolution";
            // 
            // richTextBox_Resolution
            // 
            this.richTextBox_Resolution.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_Resolution.Location = new System.Drawing.Point(12, 119);
            this.richTextBox_Resolution.Name = "richTextBox_Resolution";
            this.richTextBox_Resolution.ReadOnly = true;
            this.richTextBox_Resolution.Size = new System.Drawing.Size(460, 150);
            this.richTextBox_Resolution.TabIndex = 3;
            this.richTextBox_Resolution.Text = "";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(397, 279);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Assist
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(484, 314);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.richTextBox_Resolution);
            this.Controls.Add(this.label_Resolution);
            this.Controls.Add(this.textBox_Problem);
            this.Controls.Add(this.label_Problem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Assist";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GP Health Reporter -- Explanation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Problem;
        private System.Windows.Forms.TextBox textBox_Problem;
        private System.Windows.Forms.Label label_Resolution;
        private System.Windows.Forms.RichTextBox richTextBox_Resolution;
        private System.Windows.Forms.Button button_OK;
    }
}
