/*
 * Runs a login dialog on load and routes each menu command through AuthenticateUser before opening
 * the matching form. Settings, user master and user log open as MDI children, and import opens
 * modally. The truncate command empties the table named in settings and records the result in the
 * user log. ELVAROSqlServerDALObj is shared by the permission lookup and the truncate statement.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaBex
{
    public partial class MainFrom : Form
    {
        ELVAROSqlServerDAL ELVAROSqlServerDALObj = new ELVAROSqlServerDAL();
        
        public MainFrom()
        {
            InitializeComponent();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AuthenticateUser("Settings"))
            {
                Settings frmSettings = new Settings();
                frmSettings.MdiParent = this;
                frmSettings.Show();
            }
        }

        private void MainFrom_Load(object sender, EventArgs e)
        {
            Login frmLogin = new Login();
            // ShowDialog blocks until the login dialog closes, so it finishes before any menu
            // command can be used.
            frmLogin.ShowDialog();
        }

        private void importFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AuthenticateUser("ImportData"))
            {
                ImportMainFile frmImportMainFile = new ImportMainFile();
                // Shown modally with no MdiParent, unlike the other forms.
                frmImportMainFile.ShowDialog();
            }
        }

        private void userMasterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AuthenticateUser("UserMaster"))
            {
                User_Master frmUserMaster = new User_Master();
                frmUserMaster.MdiParent = this;
                frmUserMaster.Show();
            }
        }

        private void userLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AuthenticateUser("UserLog"))
            {
                User_Log frmUserLog = new User_Log();
                frmUserLog.MdiParent = this;
                frmUserLog.Show();
            }
        }

        private void truncateDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AuthenticateUser("TruncateData"))
            {
               // The steps run in order: permission, then confirmation, then the table name. A
               // lookup error stops the command before any SQL runs.
               if( MessageBox.Show("Are you sure want to truncate database?", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
               {
                    string sErrMsg = string.Empty;
                    string strTable = SettingsDAL.TableName(out sErrMsg);
                    if (!string.IsNullOrEmpty(sErrMsg))
                    {
                        MessageBox.Show(sErrMsg, Program.SoftwareName);
                        return;
                    }
                    try
                    {
                        ELVAROSqlServerDALObj.RunSqlCommand("Truncate Table " + strTable);
                        // The log entry is written only after the truncate statement returns. If
                        // the statement throws, the catch shows the message and logs it with an
                        // Error prefix instead.
                        SettingsDAL.InsertUserLog(strTable + " Truncated", out sErrMsg);
                        if (!string.IsNullOrEmpty(sErrMsg))
                        {
                            MessageBox.Show(sErrMsg, Program.SoftwareName);
                            return;
                        }

                        MessageBox.Show("Database truncated successfully!!", Program.SoftwareName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Program.SoftwareName);
                        SettingsDAL.InsertUserLog("Error :" + ex.Message, out sErrMsg);
                        if (!string.IsNullOrEmpty(sErrMsg))
                        {
                            MessageBox.Show(sErrMsg, Program.SoftwareName);
                            return;
                        }
                    }
               }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the other data commands, this opens without an AuthenticateUser check.
            ChangePassword frmChangePassword = new ChangePassword();
            frmChangePassword.MdiParent = this;
            frmChangePassword.Show();
        }

        protected bool AuthenticateUser(string sFormName)
        {
            // Super admins skip the lookup. For anyone else the user's row is read, with ISNULL
            // turning missing flags into 'False' so Convert.ToBoolean can parse each flag.
            if (Program.isSuperAdmin)
                return true;
            DataTable dt = ELVAROSqlServerDALObj.GetDataTable("SELECT User_Name,ISNULL(Can_View_User_Master,'False') Can_View_User_Master,ISNULL(Can_Import_Data,'False') Can_Import_Data,ISNULL(Can_Truncate_Data,'False') Can_Truncate_Data,ISNULL(Can_View_User_Log,'False') Can_View_User_Log FROM User_Master WHERE User_Id = " + Program.iUserId);

            // No matching user row means no access.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("You are not authorize.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A user named admin, in any letter case, gets every form except Settings, which only
            // super admins reach.
            if (dt.Rows[0]["User_Name"].ToString().ToLower() == "admin")
            {
                if (sFormName == "Settings")
                {
                    MessageBox.Show("You are not authorize.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                    return true;
            }
            else if (sFormName == "UserMaster" && Convert.ToBoolean(dt.Rows[0]["Can_View_User_Master"].ToString()) == true)
                return true;
            else if (sFormName == "ImportData" && Convert.ToBoolean(dt.Rows[0]["Can_Import_Data"].ToString()) == true)
                return true;
            else if (sFormName == "TruncateData" && Convert.ToBoolean(dt.Rows[0]["Can_Truncate_Data"].ToString()) == true)
                return true;
            else if (sFormName == "UserLog" && Convert.ToBoolean(dt.Rows[0]["Can_View_User_Log"].ToString()) == true)
                return true;
            else
            {
                // Each flag grants only the form name it is paired with, and any other name lands
                // here. For example, a user whose Can_Import_Data is True gets true for
                // ImportData, but gets this message and false for Settings.
                MessageBox.Show("You are not authorize.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void aboutELVAROCcsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 frmAboutBox = new AboutBox1();
            // Owner ties the modal about box to this window.
            frmAboutBox.Owner = this;
            frmAboutBox.ShowDialog();
        }
    }
}
