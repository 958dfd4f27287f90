/*
 * Edits database settings kept under a per-user registry key. On Load, each of the six value
 * controls is filled from the registry value named after it, and Save writes them back under the
 * same names, trimmed. In both directions the values pass through SettingsDAL.EncryptString. After
 * saving, SettingsDAL rebuilds Program.ConnectionString and checks the table name, and the first
 * error it reports replaces the success message. AddRow lays out the rows, tying each control's
 * name, position and tab order to its row index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RenlaBex.Wins;

namespace RenlaBex
{
    public class Settings : Form
    {
        private ELVAROLabel elvaroLabel1;
        private ELVAROTextBox Database_Server;
        private ELVAROLabel elvaroLabel2;
        private ELVAROTextBox Database_Name;
        private ELVAROLabel elvaroLabel3;
        private ELVAROTextBox User_Id;
        private ELVAROLabel elvaroLabel4;
        private ELVAROTextBox Password;
        private ELVAROLabel elvaroLabel5;
        private ELVAROTextBox Table_Name;
        private ELVAROLabel elvaroLabel6;
        private ELVAROComboBox Data_Datewise;
        private Button btnSave;
        private Button btnClose;

        private IContainer components = null;

        /// <summary>
        /// Opened under HKEY_CURRENT_USER, so each Windows user has separate settings. CreateSubKey
        /// opens the key, or creates it when it is missing.
        /// </summary>
        private const string sRegistryKey = @"SOFTWARE\ELVAROCcs\DatabaseConfig";

        public Settings()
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
            this.Database_Server = new ELVAROTextBox();
            this.elvaroLabel2 = new ELVAROLabel();
            this.Database_Name = new ELVAROTextBox();
            this.elvaroLabel3 = new ELVAROLabel();
            this.User_Id = new ELVAROTextBox();
            this.elvaroLabel4 = new ELVAROLabel();
            this.Password = new ELVAROTextBox();
            this.elvaroLabel5 = new ELVAROLabel();
            this.Table_Name = new ELVAROTextBox();
            this.elvaroLabel6 = new ELVAROLabel();
            this.Data_Datewise = new ELVAROComboBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // labels and boxes, one row each
            // 
            AddRow(this.elvaroLabel1, "Database Server", this.Database_Server, "Database_Server", 0);
            AddRow(this.elvaroLabel2, "Database Name", this.Database_Name, "Database_Name", 1);
            AddRow(this.elvaroLabel3, "User Id", this.User_Id, "User_Id", 2);
            AddRow(this.elvaroLabel4, "Password", this.Password, "Password", 3);
            this.Password.PasswordChar = '*';
            AddRow(this.elvaroLabel5, "Table Name", this.Table_Name, "Table_Name", 4);
            AddRow(this.elvaroLabel6, "Data Datewise", this.Data_Datewise, "Data_Datewise", 5);
            this.Data_Datewise.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Data_Datewise.Items.AddRange(new object[] { "Yes", "No" });
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(130, 170);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(215, 170);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(310, 205);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new EventHandler(this.Settings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddRow(ELVAROLabel lblRow, string sCaption, Control ctlValue, string sName, int iRow)
        {
            lblRow.AutoSize = true;
            // Rows are 26 pixels apart. Row 3 (Password) puts the label at y = 15 + 78 = 93 and
            // the box at y = 12 + 78 = 90. TabIndex runs 0 to 5, and the buttons continue with 6
            // and 7.
            lblRow.Location = new Point(12, 15 + iRow * 26);
            lblRow.Name = "elvaroLabel" + (iRow + 1);
            lblRow.Text = sCaption;
            ctlValue.Location = new Point(130, 12 + iRow * 26);
            // This name is also the registry value name used by Load and Save, so renaming a
            // control leaves its stored value unread.
            ctlValue.Name = sName;
            ctlValue.Size = new Size(160, 20);
            ctlValue.TabIndex = iRow;
            this.Controls.Add(lblRow);
            this.Controls.Add(ctlValue);
        }

        /// <summary>
        /// Each value is kept encoded by SettingsDAL.EncryptString, which is its own inverse.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            try
            {
                RegistryKey regDatabase = Registry.CurrentUser.CreateSubKey(sRegistryKey);
                foreach (Control ctlValue in ValueControls())
                {
                    string sValue = (string)regDatabase.GetValue(ctlValue.Name);
                    // A missing value comes back as null from GetValue and is shown as empty
                    // without decoding.
                    ctlValue.Text = string.IsNullOrEmpty(sValue) ? string.Empty : SettingsDAL.EncryptString(sValue);
                }
                regDatabase.Close();
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey regDatabase = Registry.CurrentUser.CreateSubKey(sRegistryKey);
                foreach (Control ctlValue in ValueControls())
                    regDatabase.SetValue(ctlValue.Name, SettingsDAL.EncryptString(ctlValue.Text.Trim()));
                regDatabase.Close();

                string sErrorString;
                Program.ConnectionString = SettingsDAL.ConnectionString(out sErrorString);
                // The table name is checked only when the connection string was built without
                // error, so sErrorString ends up holding the first failure. The returned name is
                // discarded because the call serves only as a check.
                if (string.IsNullOrEmpty(sErrorString))
                    SettingsDAL.TableName(out sErrorString);

                if (!string.IsNullOrEmpty(sErrorString))
                    DisplayError(sErrorString);
                else
                    MessageBox.Show("Settings saved successfully.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
            }
        }

        private Control[] ValueControls()
        {
            return new Control[] { Database_Server, Database_Name, User_Id, Password, Table_Name, Data_Datewise };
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
