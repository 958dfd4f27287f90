/*
 * Signs a user in and records who it is in Program's static fields. The connection string is
 * loaded from the settings first. The super admin is then matched against Program's constants, and
 * any other name is looked up in User_Master through CheckPassword, which ChangePassword also
 * uses. On success the form sets Program.isSuperAdmin and Program.iUserId and closes with
 * DialogResult.OK. Closing it any other way (Cancel, Escape or the close box) ends the program at
 * the next idle moment.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using RenlaBex.Wins;

namespace RenlaBex
{
    public class Login : Form
    {
        private ELVAROLabel elvaroLabel1;
        private ELVAROTextBox User_Name;
        private ELVAROLabel elvaroLabel2;
        private ELVAROTextBox Password;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components = null;

        /// <summary>
        /// Set only after a successful sign-in; Login_FormClosed reads it to decide whether closing
        /// ends the program.
        /// </summary>
        private bool isSignedIn = false;

        public Login()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elvaroLabel1 = new ELVAROLabel();
            this.User_Name = new ELVAROTextBox();
            this.elvaroLabel2 = new ELVAROLabel();
            this.Password = new ELVAROTextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // elvaroLabel1
            // 
            this.elvaroLabel1.AutoSize = true;
            this.elvaroLabel1.Location = new Point(12, 15);
            this.elvaroLabel1.Name = "elvaroLabel1";
            this.elvaroLabel1.Text = "User Name";
            // 
            // User_Name
            // 
            this.User_Name.Location = new Point(95, 12);
            this.User_Name.Name = "User_Name";
            this.User_Name.Size = new Size(160, 20);
            this.User_Name.TabIndex = 0;
            // 
            // elvaroLabel2
            // 
            this.elvaroLabel2.AutoSize = true;
            this.elvaroLabel2.Location = new Point(12, 41);
            this.elvaroLabel2.Name = "elvaroLabel2";
            this.elvaroLabel2.Text = "Password";
            // 
            // Password
            // 
            this.Password.Location = new Point(95, 38);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new Size(160, 20);
            this.Password.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(95, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(180, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(270, 102);
            this.Controls.Add(this.elvaroLabel1);
            this.Controls.Add(this.User_Name);
            this.Controls.Add(this.elvaroLabel2);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Program.SoftwareName + " Login";
            this.FormClosed += new FormClosedEventHandler(this.Login_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The super admin is checked against Program's own password; any other user against the
        /// password stored for that name in User_Master.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string sErrorString;
                string sUserName = User_Name.Text.Trim();

                if (string.IsNullOrEmpty(sUserName))
                {
                    DisplayError("User name can not be left blank.");
                    User_Name.Focus();
                    return;
                }

                // The result is stored even when sErrorString reports a problem. The super-admin
                // branch never reads that error, so its sign-in works with no database configured.
                Program.ConnectionString = SettingsDAL.ConnectionString(out sErrorString);

                // This is an exact, case-sensitive match, so "superadmin" goes to the User_Master
                // lookup instead.
                if (sUserName == Program.SuperAdminUserName)
                {
                    if (Password.Text != Program.SuperAdminPassword)
                    {
                        DisplayError("Invalid user name or password.");
                        return;
                    }
                    Program.isSuperAdmin = true;
                    Program.iUserId = Program.SuperAdminUserId;
                }
                else
                {
                    if (!string.IsNullOrEmpty(sErrorString))
                    {
                        DisplayError(sErrorString);
                        return;
                    }
                    int iUserId = CheckPassword("User_Name", sUserName, Password.Text);
                    if (iUserId == 0)
                    {
                        DisplayError("Invalid user name or password.");
                        return;
                    }
                    Program.isSuperAdmin = false;
                    Program.iUserId = iUserId;
                }

                // The flag must be set before Close, because Close raises FormClosed, whose
                // handler reads it.
                isSignedIn = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the User_Id of the User_Master row whose sKeyColumn equals oKey and whose password,
        /// decrypted with the pass phrase, equals sPassword; 0 when there is none.
        /// </summary>
        internal static int CheckPassword(string sKeyColumn, object oKey, string sPassword)
        {
            using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
            {
                // sKeyColumn is joined into the SQL text as a column name, so it must be a
                // User_Master column; the key value itself goes in as a parameter.
                SqlCommand Command = new SqlCommand("SELECT User_Id,CONVERT(Varchar(100),DecryptByPassPhrase('PASSPHRASE_PLACEHOLDER',Password)) Password FROM User_Master WHERE " + sKeyColumn + " = @Key", Connection);
                Command.Parameters.AddWithValue("@Key", oKey);

                Connection.Open();

                using (SqlDataReader Reader = Command.ExecuteReader())
                {
                    // Several rows can share the key, such as two users with one name. The first
                    // row whose decrypted password matches wins.
                    while (Reader.Read())
                    {
                        // The comparison is made in .NET with ordinal rules, so case matters
                        // whatever the database collation.
                        if (Convert.ToString(Reader["Password"]) == sPassword)
                            return Convert.ToInt32(Reader["User_Id"]);
                    }
                }
            }
            // 0 is the no-match value that both callers test for.
            return 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the dialog without signing in ends the program. The main window is still in its
        /// Load then, so Application.Exit waits until the message loop is idle, after the window
        /// has finished its Load.
        /// </summary>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isSignedIn)
                Application.Idle += ExitWhenIdle;
        }

        private void ExitWhenIdle(object sender, EventArgs e)
        {
            // Idle is raised each time the message loop goes idle. Detaching first makes Exit run
            // only once and drops the static event's reference to this form.
            Application.Idle -= ExitWhenIdle;
            Application.Exit();
        }

        public void DisplayError(string msg)
        {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
