/*
 * Lets the signed-in user replace their password. The old password is checked through
 * Login.CheckPassword against the row for Program.iUserId, and the new one must be non-empty and
 * equal to the confirmation. Only then is the User_Master row updated, with SQL Server's
 * EncryptByPassPhrase encrypting the value. A failed check shows an error box and moves focus to
 * that field, and an exception is shown the same way. The form closes only after the update
 * succeeds.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using RenlaBex.Wins;

namespace RenlaBex
{
    public class ChangePassword : Form
    {
        private ELVAROLabel elvaroLabel1;
        private ELVAROTextBox Old_Password;
        private ELVAROLabel elvaroLabel2;
        private ELVAROTextBox New_Password;
        private ELVAROLabel elvaroLabel3;
        private ELVAROTextBox Confirm_Password;
        private Button btnSave;
        private Button btnClose;

        private IContainer components = null;

        public ChangePassword()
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
            this.Old_Password = new ELVAROTextBox();
            this.elvaroLabel2 = new ELVAROLabel();
            this.New_Password = new ELVAROTextBox();
            this.elvaroLabel3 = new ELVAROLabel();
            this.Confirm_Password = new ELVAROTextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // elvaroLabel1
            // 
            this.elvaroLabel1.AutoSize = true;
            this.elvaroLabel1.Location = new Point(12, 15);
            this.elvaroLabel1.Name = "elvaroLabel1";
            this.elvaroLabel1.Text = "Old Password";
            // 
            // Old_Password
            // 
            this.Old_Password.Location = new Point(130, 12);
            this.Old_Password.Name = "Old_Password";
            this.Old_Password.PasswordChar = '*';
            this.Old_Password.Size = new Size(160, 20);
            this.Old_Password.TabIndex = 0;
            // 
            // elvaroLabel2
            // 
            this.elvaroLabel2.AutoSize = true;
            this.elvaroLabel2.Location = new Point(12, 41);
            this.elvaroLabel2.Name = "elvaroLabel2";
            this.elvaroLabel2.Text = "New Password";
            // 
            // New_Password
            // 
            this.New_Password.Location = new Point(130, 38);
            this.New_Password.Name = "New_Password";
            this.New_Password.PasswordChar = '*';
            this.New_Password.Size = new Size(160, 20);
            this.New_Password.TabIndex = 1;
            // 
            // elvaroLabel3
            // 
            this.elvaroLabel3.AutoSize = true;
            this.elvaroLabel3.Location = new Point(12, 67);
            this.elvaroLabel3.Name = "elvaroLabel3";
            this.elvaroLabel3.Text = "Confirm Password";
            // 
            // Confirm_Password
            // 
            this.Confirm_Password.Location = new Point(130, 64);
            this.Confirm_Password.Name = "Confirm_Password";
            this.Confirm_Password.PasswordChar = '*';
            this.Confirm_Password.Size = new Size(160, 20);
            this.Confirm_Password.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(130, 94);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(215, 94);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // ChangePassword
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(310, 128);
            this.Controls.Add(this.elvaroLabel1);
            this.Controls.Add(this.Old_Password);
            this.Controls.Add(this.elvaroLabel2);
            this.Controls.Add(this.New_Password);
            this.Controls.Add(this.elvaroLabel3);
            this.Controls.Add(this.Confirm_Password);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ChangePassword";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A result of 0 means no row matched. For the super admin, iUserId is
                // SuperAdminUserId, so this check passes only if User_Master also holds a row with
                // that id and password.
                if (Login.CheckPassword("User_Id", Program.iUserId, Old_Password.Text) == 0)
                {
                    DisplayError("Old password is not correct.");
                    Old_Password.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(New_Password.Text))
                {
                    DisplayError("New password can not be left blank.");
                    New_Password.Focus();
                    return;
                }
                // This is an ordinal comparison, so "Abc" and "abc" do not match.
                if (New_Password.Text != Confirm_Password.Text)
                {
                    DisplayError("New password and confirm password do not match.");
                    Confirm_Password.Focus();
                    return;
                }

                using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
                {
                    // The pass phrase and the Varchar(100) conversion must stay the same as in
                    // Login.CheckPassword, which decrypts and converts the same way before
                    // comparing. Otherwise a stored password would no longer match.
                    SqlCommand Command = new SqlCommand("UPDATE User_Master SET Password = EncryptByPassPhrase('PASSPHRASE_PLACEHOLDER',CONVERT(Varchar(100),@Password)) WHERE User_Id = @User_Id", Connection);
                    Command.Parameters.AddWithValue("@Password", New_Password.Text);
                    Command.Parameters.AddWithValue("@User_Id", Program.iUserId);

                    Connection.Open();

                    Command.ExecuteNonQuery();
                }

                MessageBox.Show("Password changed successfully.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
            }
        }

        public void DisplayError(string msg)
        {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
