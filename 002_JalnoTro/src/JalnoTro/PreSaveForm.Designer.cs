namespace JalnoTro
{
    partial class PreSaveForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreSaveForm));
            this.label1 = new System.Windows.Forms.Label();
            this.rbMinorVer = new System.Windows.Forms.RadioButton();
            this.rbMajorVer = new System.Windows.Forms.RadioButton();
            this.rbNewDoc = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoxVersionLabel = new System.Windows.Forms.TextBox();
            this.txtBoxDescription = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lCurrentVersion = new System.Windows.Forms.Label();
            this.txtBoxFileName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbUndo = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.lPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rbMinorVer
            // 
            resources.ApplyResources(this.rbMinorVer, "rbMinorVer");
            this.rbMinorVer.Checked = true;
            this.rbMinorVer.Name = "rbMinorVer";
            this.rbMinorVer.TabStop = true;
            this.rbMinorVer.UseVisualStyleBackColor = true;
            this.rbMinorVer.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMajorVer
            // 
            resources.ApplyResources(this.rbMajorVer, "rbMajorVer");
            this.rbMajorVer.Name = "rbMajorVer";
            this.rbMajorVer.UseVisualStyleBackColor = true;
            this.rbMajorVer.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbNewDoc
            // 
            resources.ApplyResources(this.rbNewDoc, "rbNewDoc");
            this.rbNewDoc.Name = "rbNewDoc";
            this.rbNewDoc.UseVisualStyleBackColor = true;
            this.rbNewDoc.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtBoxVersionLabel
            // 
            resources.ApplyResources(this.txtBoxVersionLabel, "txtBoxVersionLabel");
            this.txtBoxVersionLabel.Name = "txtBoxVersionLabel";
            // 
            // txtBoxDescription
            // 
            resources.ApplyResources(this.txtBoxDescription, "txtBoxDescription");
            this.txtBoxDescription.Name = "txtBoxDescription";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lCurrentVersion
            // 
            resources.ApplyResources(this.lCurrentVersion, "lCurrentVersion");
            this.lCurrentVersion.Name = "lCurrentVersion";
            // 
            // txtBoxFileName
            // 
            resources.ApplyResources(this.txtBoxFileName, "txtBoxFileName");
            this.txtBoxFileName.Name = "txtBoxFileName";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // rbUndo
            // 
            resources.ApplyResources(this.rbUndo, "rbUndo");
            this.rbUndo.Name = "rbUndo";
            this.rbUndo.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lPath
            // 
            resources.ApplyResources(this.lPath, "lPath");
            this.lPath.Name = "lPath";
            // 
            // PreSaveForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lPath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rbUndo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtBoxFileName);
            this.Controls.Add(this.lCurrentVersion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBoxDescription);
            this.Controls.Add(this.txtBoxVersionLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rbNewDoc);
            this.Controls.Add(this.rbMajorVer);
            this.Controls.Add(this.rbMinorVer);
            this.Controls.Add(this.label1);
            this.Name = "PreSaveForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbMinorVer;
        private System.Windows.Forms.RadioButton rbMajorVer;
        private System.Windows.Forms.RadioButton rbNewDoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBoxVersionLabel;
        private System.Windows.Forms.TextBox txtBoxDescription;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lCurrentVersion;
        private System.Windows.Forms.TextBox txtBoxFileName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbUndo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lPath;
    }
}
