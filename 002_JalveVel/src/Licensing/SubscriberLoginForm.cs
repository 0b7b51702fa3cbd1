/*
 * Shows a modal login dialog that sends the typed username and password to
 * SubscriberSession.Login. It closes with OK only when that login is authenticated. A refused or
 * failed login keeps the form open and shows a message chosen from the outcome, so the user can
 * try again. Back and Cancel both close with Cancel, but only Back sets RestartLogin, which is how
 * the caller tells them apart. The username box starts with the name saved by the last successful
 * login, which SubscriberSession writes to the login settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveVel.Properties;
using Resources = JalveVel.Properties.Resources;

namespace JalveVel.Licensing
{
    /// <summary>
    /// Subscriber login with username and password against the sign-in server. Closes with OK
    /// only after an authenticated login; Back asks for the licence choice again.
    /// </summary>
    public class SubscriberLoginForm : XtraForm
    {
        private IContainer components;
        private LabelControl lblUsername;
        private TextEdit txtUsername;
        private LabelControl lblPassword;
        private TextEdit txtPassword;
        private LabelControl lblMessage;
        private SimpleButton btnLogin;
        private SimpleButton btnBack;
        private SimpleButton btnCancel;

        public SubscriberLoginForm()
        {
            InitializeComponent();
            this.Icon = Resources.AppIcon;
            // Only the username is filled in from the saved login settings; the password box
            // starts empty.
            txtUsername.Text = LoginSettings.Default.Username;
        }

        /// <summary>
        /// The answer to the last login, or null before one was tried.
        /// </summary>
        internal LoginResult LoginResult { get; private set; }

        /// <summary>
        /// True when the user chose Back, to return to the startup screen.
        /// </summary>
        internal bool RestartLogin { get; private set; }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            // Only the username is trimmed, so the password goes to the server exactly as typed.
            // An empty trimmed name or an empty password stops here without a server call, and
            // LoginResult keeps whatever value it had.
            string username = txtUsername.Text.Trim();
            if (username.Length == 0 || txtPassword.Text.Length == 0)
            {
                lblMessage.Text = "Enter your username and password.";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // The finally block puts the cursor back even if the login call throws, so a failed
            // call does not leave the wait cursor showing.
            try
            {
                LoginResult = SubscriberSession.Login(username, txtPassword.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Login returns a new result on every path that does not throw, so LoginResult is set
            // here whatever the server answered.
            if (LoginResult.Authenticated)
            {
                // This is the only place the form closes with OK. By this point SubscriberSession
                // has already stored the token and the licence.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // A refused login keeps the form open for another try.
            txtPassword.Text = string.Empty;
            lblMessage.Text = messageFor(LoginResult.Outcome);
        }

        /// <summary>
        /// Turns a refused outcome into the resource text shown under the password box.
        /// </summary>
        private static string messageFor(SubscriberSession.SessionOutcome outcome)
        {
            switch (outcome)
            {
                case SubscriberSession.SessionOutcome.IncorrectCredentials:
                    return Resources.ErrorIncorrectCredentials;
                case SubscriberSession.SessionOutcome.RegistrationRequired:
                    return Resources.HintRegistrationRequired;
                case SubscriberSession.SessionOutcome.NotAuthorizedThisVersion:
                    return Resources.HintNotAuthorizedThisVersion;
                case SubscriberSession.SessionOutcome.ServiceNotFound:
                    return Resources.HintAuthServiceNotFoundError;
                // Any outcome without its own case gets the generic login error text, including
                // None and an unexpected Authenticated.
                default:
                    return Resources.HintLoginError;
            }
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            // Back and Cancel both return Cancel, so this flag is the only thing that tells the
            // caller to ask for the licence choice again.
            RestartLogin = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblUsername = new LabelControl();
            txtUsername = new TextEdit();
            lblPassword = new LabelControl();
            txtPassword = new TextEdit();
            lblMessage = new LabelControl();
            btnLogin = new SimpleButton();
            btnBack = new SimpleButton();
            btnCancel = new SimpleButton();
            ((ISupportInitialize)txtUsername.Properties).BeginInit();
            ((ISupportInitialize)txtPassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblUsername
            // 
            lblUsername.Location = new Point(20, 20);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(80, 16);
            lblUsername.TabIndex = 0;
            lblUsername.Text = "Username";
            // 
            // txtUsername
            // 
            txtUsername.Location = new Point(110, 17);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(250, 22);
            txtUsername.TabIndex = 1;
            // 
            // lblPassword
            // 
            lblPassword.Location = new Point(20, 56);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(80, 16);
            lblPassword.TabIndex = 2;
            lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(110, 53);
            txtPassword.MaskBox.UseSystemPasswordChar = true;
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(250, 22);
            txtPassword.TabIndex = 3;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = false;
            lblMessage.ForeColor = Color.Firebrick;
            lblMessage.Location = new Point(20, 88);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(340, 36);
            lblMessage.TabIndex = 4;
            // 
            // btnLogin
            // 
            btnLogin.Location = new Point(110, 134);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(80, 28);
            btnLogin.TabIndex = 5;
            btnLogin.Text = "Login";
            btnLogin.Click += BtnLogin_Click;
            // 
            // btnBack
            // 
            btnBack.Location = new Point(195, 134);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(80, 28);
            btnBack.TabIndex = 6;
            btnBack.Text = "Back";
            btnBack.Click += BtnBack_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(280, 134);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 28);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.Click += BtnCancel_Click;
            // 
            // SubscriberLoginForm
            // 
            AcceptButton = btnLogin;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(384, 181);
            Controls.Add(lblUsername);
            Controls.Add(txtUsername);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(lblMessage);
            Controls.Add(btnLogin);
            Controls.Add(btnBack);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SubscriberLoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "JalveVel PRO - Subscriber Login";
            ((ISupportInitialize)txtUsername.Properties).EndInit();
            ((ISupportInitialize)txtPassword.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
