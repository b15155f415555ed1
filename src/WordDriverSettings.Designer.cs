namespace Renderers
{
    partial class WordDriverSettings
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

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxDocumentTemplate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonBrowseOutputDirectory = new System.Windows.Forms.Button();
            this.textBoxOutputFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxCreateTaskSheets = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 142);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 142);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(237, 22);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 9;
            this.buttonBrowse.Text = "&Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxDocumentTemplate
            // 
            this.textBoxDocumentTemplate.Location = new System.Drawing.Point(15, 25);
            this.textBoxDocumentTemplate.Name = "textBoxDocumentTemplate";
            this.textBoxDocumentTemplate.Size = new System.Drawing.Size(216, 20);
            this.textBoxDocumentTemplate.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "&Word Document Template:";
            // 
            // buttonBrowseOutputDirectory
            // 
            this.buttonBrowseOutputDirectory.Location = new System.Drawing.Point(237, 70);
            this.buttonBrowseOutputDirectory.Name = "buttonBrowseOutputDirectory";
            this.buttonBrowseOutputDirectory.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseOutputDirectory.TabIndex = 15;
            this.buttonBrowseOutputDirectory.Text = "B&rowse...";
            this.buttonBrowseOutputDirectory.UseVisualStyleBackColor = true;
            this.buttonBrowseOutputDirectory.Click += new System.EventHandler(this.buttonBrowseOutputDirectory_Click);
            // 
            // textBoxOutputFolder
            // 
            this.textBoxOutputFolder.Location = new System.Drawing.Point(15, 73);
            this.textBoxOutputFolder.Name = "textBoxOutputFolder";
            this.textBoxOutputFolder.Size = new System.Drawing.Size(216, 20);
            this.textBoxOutputFolder.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "&Output Folder:";
            // 
            // checkBoxCreateTaskSheets
            // 
            this.checkBoxCreateTaskSheets.AutoSize = true;
            this.checkBoxCreateTaskSheets.Location = new System.Drawing.Point(15, 109);
            this.checkBoxCreateTaskSheets.Name = "checkBoxCreateTaskSheets";
            this.checkBoxCreateTaskSheets.Size = new System.Drawing.Size(140, 17);
            this.checkBoxCreateTaskSheets.TabIndex = 16;
            this.checkBoxCreateTaskSheets.Text = "&Include Matching Tasks";
            this.checkBoxCreateTaskSheets.UseVisualStyleBackColor = true;
            // 
            // WordDriverSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(329, 176);
            this.Controls.Add(this.checkBoxCreateTaskSheets);
            this.Controls.Add(this.buttonBrowseOutputDirectory);
            this.Controls.Add(this.textBoxOutputFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxDocumentTemplate);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WordDriverSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Word Output Settings";
            this.Load += new System.EventHandler(this.WordDriverSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxDocumentTemplate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonBrowseOutputDirectory;
        private System.Windows.Forms.TextBox textBoxOutputFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxCreateTaskSheets;
    }
}
