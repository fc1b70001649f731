#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DocumentumAPI;
using JalnoTro.Resources;

#endregion

namespace JalnoTro
{
    public class AuthenticationForm : Form
    {
        private DocumentumAPIFull m_API;

        public AuthenticationForm(DocumentumAPIFull docAPI)
        {
            m_API = docAPI;

            this.InitializeComponent();
            // load settings
            RENRILIODocumentumProperties.LoadFromRegistry();
            tboxDomain.Text     = RENRILIODocumentumProperties.Domain;
            tboxName.Text       = RENRILIODocumentumProperties.UserName;
            tboxPassword.Text   = RENRILIODocumentumProperties.Password;
            cboxRepository.Text = RENRILIODocumentumProperties.Repository;
        }

        #region Method

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!this.TryLogin())
            {
                this.DialogResult = DialogResult.None;
                var strFailedLogin   = StringResources.strTheSystemCouldNotLogYouIn;
                var strFailedLoginCaption = StringResources.strLoginFailed;
                MessageBox.Show(strFailedLogin, strFailedLoginCaption);
                return;
            }
            // save settings after seccuss
            if (this.cbSaveSettings.Checked)
            {
                RENRILIODocumentumProperties.Domain     = this.tboxDomain.Text;
                RENRILIODocumentumProperties.UserName   = this.tboxName.Text;
                RENRILIODocumentumProperties.Repository = this.cboxRepository.Text;
                if(this.cbSavePwd.Checked)
                    RENRILIODocumentumProperties.Password = this.tboxPassword.Text;
                else
                    RENRILIODocumentumProperties.Password = string.Empty;
                RENRILIODocumentumProperties.SaveToRegistry();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            cboxRepository.Items.Clear();
            var docbaseNames = m_API.GetDocbaseNames();
            foreach (var str in docbaseNames)
                cboxRepository.Items.Add(str);

            if (cboxRepository.Items.Count > 0)
            {
                cboxRepository.SelectedIndex = cboxRepository.FindString(RENRILIODocumentumProperties.Repository);
            }
        }

        public bool TryLogin()
        {
            var authStrs = GetAuthData();
            return m_API.StartSession(authStrs);
        }

        #endregion

        private void cbSaveSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSaveSettings.Checked)
                this.cbSavePwd.Enabled = true;
            else
                this.cbSavePwd.Enabled = false;
        }

        #region Init

        public string Repository
        {
            get { return cboxRepository.Text; }
        }

        public string UserName
        {
            get { return tboxName.Text; }
        }

        public string Password
        {
            get { return tboxPassword.Text; }
        }

        public string Domain
        {
            get { return tboxDomain.Text; }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticationForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbSavePwd = new System.Windows.Forms.CheckBox();
            this.cbSaveSettings = new System.Windows.Forms.CheckBox();
            this.tboxDomain = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cboxRepository = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tboxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tboxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbSavePwd);
            this.panel1.Controls.Add(this.cbSaveSettings);
            this.panel1.Controls.Add(this.tboxDomain);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.cboxRepository);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.tboxPassword);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.tboxName);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cbSavePwd
            // 
            resources.ApplyResources(this.cbSavePwd, "cbSavePwd");
            this.cbSavePwd.Name = "cbSavePwd";
            this.cbSavePwd.UseVisualStyleBackColor = true;
            // 
            // cbSaveSettings
            // 
            resources.ApplyResources(this.cbSaveSettings, "cbSaveSettings");
            this.cbSaveSettings.Name = "cbSaveSettings";
            this.cbSaveSettings.UseVisualStyleBackColor = true;
            this.cbSaveSettings.CheckedChanged += new System.EventHandler(this.cbSaveSettings_CheckedChanged);
            // 
            // tboxDomain
            // 
            resources.ApplyResources(this.tboxDomain, "tboxDomain");
            this.tboxDomain.Name = "tboxDomain";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnLogin
            // 
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cboxRepository
            // 
            this.cboxRepository.FormattingEnabled = true;
            resources.ApplyResources(this.cboxRepository, "cboxRepository");
            this.cboxRepository.Name = "cboxRepository";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tboxPassword
            // 
            resources.ApplyResources(this.tboxPassword, "tboxPassword");
            this.tboxPassword.Name = "tboxPassword";
            this.tboxPassword.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tboxName
            // 
            resources.ApplyResources(this.tboxName, "tboxName");
            this.tboxName.Name = "tboxName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AuthenticationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "AuthenticationForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Panel panel1;
        private ComboBox cboxRepository;
        private Label label3;
        private TextBox tboxPassword;
        private Label label2;
        private TextBox tboxName;
        private Label label1;
        private Button btnLogin;
        private Button btnCancel;
        private TextBox tboxDomain;
        private Label label4;
        private IContainer components;
        private CheckBox cbSavePwd;
        private CheckBox cbSaveSettings;

        #endregion

        #endregion

        #region API Authentication

        public AuthenticationStrings GetAuthData()
        {
            var authStrs = new AuthenticationStrings {docbase = Repository, user = UserName, password = Password, domain = Domain};
            return authStrs;
        }

        #endregion
    }
}
