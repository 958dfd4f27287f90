/*
 * Shows a searchable view of the User_Log table joined to user names. On load it makes sure a
 * connection string exists, fills the user drop-down and defaults the from-date to the server's
 * current date. Query then builds a parameterized SELECT from whichever filters are set and binds
 * the result to the read-only grid, whose three columns map to the Log_Date, User_Name and
 * Log_Desc result columns. Database errors are caught and shown in a message box rather than
 * closing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RenlaBex.Wins;

namespace RenlaBex
{
    public class User_Log : Form
    {
        private Panel panel1;
        private ELVARODateTimePicker Log_Date;
        private ELVAROComboBox User_Id;
        private ELVAROLabel elvaroLabel2;
        private ELVARODateTimePicker To_Log_Date;
        private ELVAROLabel elvaroLabel1;
        private Button btnQuery;
        private ELVAROLabel elvaroLabel3;
        private Panel panel2;
        private DataGridView dataGridView1;
        private ELVAROTextBox Log_Desc;
        private ELVAROLabel elvaroLabel4;
        private DataGridViewTextBoxColumn LogDate;
        private DataGridViewTextBoxColumn UserName;
        private DataGridViewTextBoxColumn LogDesc;
        private Button btnClose;

        private IContainer components = null;

        /// <summary>
        /// Shared helper for the lookup queries. It reads Program.ConnectionString at each call, so
        /// Load must have set that value first.
        /// </summary>
        private ELVAROSqlServerDAL ELVAROSqlServerDALObj = new ELVAROSqlServerDAL();        

        public User_Log()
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
            this.panel1 = new Panel();
            this.Log_Desc = new ELVAROTextBox();
            this.elvaroLabel4 = new ELVAROLabel();
            this.btnQuery = new Button();
            this.elvaroLabel3 = new ELVAROLabel();
            this.User_Id = new ELVAROComboBox();
            this.elvaroLabel2 = new ELVAROLabel();
            this.To_Log_Date = new ELVARODateTimePicker();
            this.elvaroLabel1 = new ELVAROLabel();
            this.Log_Date = new ELVARODateTimePicker();
            this.panel2 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.LogDate = new DataGridViewTextBoxColumn();
            this.UserName = new DataGridViewTextBoxColumn();
            this.LogDesc = new DataGridViewTextBoxColumn();
            this.btnClose = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.Log_Desc);
            this.panel1.Controls.Add(this.elvaroLabel4);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.elvaroLabel3);
            this.panel1.Controls.Add(this.User_Id);
            this.panel1.Controls.Add(this.elvaroLabel2);
            this.panel1.Controls.Add(this.To_Log_Date);
            this.panel1.Controls.Add(this.elvaroLabel1);
            this.panel1.Controls.Add(this.Log_Date);
            this.panel1.Location = new Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(465, 56);
            this.panel1.TabIndex = 0;
            // 
            // Log_Desc
            // 
            this.Log_Desc.BorderStyle = BorderStyle.FixedSingle;
            this.Log_Desc.Location = new Point(52, 27);
            this.Log_Desc.Name = "Log_Desc";
            this.Log_Desc.Size = new Size(179, 20);
            this.Log_Desc.TabIndex = 4;
            this.Log_Desc.zAllowDecimal = false;
            this.Log_Desc.zAllowNegitive = false;
            this.Log_Desc.zAllowSpace = false;
            this.Log_Desc.zAllUpper = false;
            this.Log_Desc.zDataValueMember = null;
            this.Log_Desc.zDataValueMemberType = null;
            this.Log_Desc.zDecimalLength = 0;
            this.Log_Desc.zIsNumeric = false;
            // 
            // elvaroLabel4
            // 
            this.elvaroLabel4.AutoSize = true;
            this.elvaroLabel4.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabel4.ForeColor = Color.Black;
            this.elvaroLabel4.Location = new Point(6, 31);
            this.elvaroLabel4.Name = "elvaroLabel4";
            this.elvaroLabel4.Size = new Size(35, 13);
            this.elvaroLabel4.TabIndex = 7;
            this.elvaroLabel4.Text = "Desc";
            this.elvaroLabel4.zDataValueMember = null;
            this.elvaroLabel4.zDataValueMemberType = null;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(332, 29);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(60, 23);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "&Query";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // elvaroLabel3
            // 
            this.elvaroLabel3.AutoSize = true;
            this.elvaroLabel3.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabel3.ForeColor = Color.Black;
            this.elvaroLabel3.Location = new Point(304, 9);
            this.elvaroLabel3.Name = "elvaroLabel3";
            this.elvaroLabel3.Size = new Size(33, 13);
            this.elvaroLabel3.TabIndex = 5;
            this.elvaroLabel3.Text = "User";
            this.elvaroLabel3.zDataValueMember = null;
            this.elvaroLabel3.zDataValueMemberType = null;
            // 
            // User_Id
            // 
            this.User_Id.FormattingEnabled = true;
            this.User_Id.Location = new Point(352, 6);
            this.User_Id.Name = "User_Id";
            this.User_Id.Size = new Size(100, 21);
            this.User_Id.TabIndex = 3;
            this.User_Id.zDataSource = null;
            this.User_Id.zDataValueMember = null;
            this.User_Id.zDataValueMemberType = null;
            this.User_Id.zDisplayMember = null;
            this.User_Id.zParentControlName = null;
            this.User_Id.zValueMember = null;
            // 
            // elvaroLabel2
            // 
            this.elvaroLabel2.AutoSize = true;
            this.elvaroLabel2.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabel2.ForeColor = Color.Black;
            this.elvaroLabel2.Location = new Point(149, 8);
            this.elvaroLabel2.Name = "elvaroLabel2";
            this.elvaroLabel2.Size = new Size(52, 13);
            this.elvaroLabel2.TabIndex = 3;
            this.elvaroLabel2.Text = "To Date";
            this.elvaroLabel2.zDataValueMember = null;
            this.elvaroLabel2.zDataValueMemberType = null;
            // 
            // To_Log_Date
            // 
            this.To_Log_Date.Location = new Point(207, 5);
            this.To_Log_Date.MDYText = "";
            this.To_Log_Date.Name = "To_Log_Date";
            this.To_Log_Date.Size = new Size(90, 20);
            this.To_Log_Date.TabIndex = 2;
            this.To_Log_Date.zDataValueMember = null;
            this.To_Log_Date.zDataValueMemberType = null;
            this.To_Log_Date.zValue = "";
            // 
            // elvaroLabel1
            // 
            this.elvaroLabel1.AutoSize = true;
            this.elvaroLabel1.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabel1.ForeColor = Color.Black;
            this.elvaroLabel1.Location = new Point(6, 8);
            this.elvaroLabel1.Name = "elvaroLabel1";
            this.elvaroLabel1.Size = new Size(34, 13);
            this.elvaroLabel1.TabIndex = 1;
            this.elvaroLabel1.Text = "Date";
            this.elvaroLabel1.zDataValueMember = null;
            this.elvaroLabel1.zDataValueMemberType = null;
            // 
            // Log_Date
            // 
            this.Log_Date.Location = new Point(52, 5);
            this.Log_Date.MDYText = "";
            this.Log_Date.Name = "Log_Date";
            this.Log_Date.Size = new Size(90, 20);
            this.Log_Date.TabIndex = 0;
            this.Log_Date.zDataValueMember = null;
            this.Log_Date.zDataValueMemberType = null;
            this.Log_Date.zValue = "";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Location = new Point(1, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(465, 344);
            this.panel2.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.LogDate,
                this.UserName,
                this.LogDesc});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(463, 342);
            this.dataGridView1.TabIndex = 0;
            // 
            // LogDate
            // 
            this.LogDate.DataPropertyName = "Log_Date";
            this.LogDate.HeaderText = "LogDate";
            this.LogDate.Name = "LogDate";
            this.LogDate.ReadOnly = true;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "User_Name";
            this.UserName.HeaderText = "User";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // LogDesc
            // 
            this.LogDesc.DataPropertyName = "Log_Desc";
            this.LogDesc.HeaderText = "LogDesc";
            this.LogDesc.Name = "LogDesc";
            this.LogDesc.ReadOnly = true;
            this.LogDesc.Width = 250;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(392, 29);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(60, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // User_Log
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(468, 408);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "User_Log";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "User Log";
            this.Load += new EventHandler(this.User_Log_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private void User_Log_Load(object sender, EventArgs e)
        {
            try
            {
                string sErrorString;

                // The connection string is loaded lazily. If loading reports an error, the method
                // returns before any query runs, which leaves the user list empty.
                if (string.IsNullOrEmpty(Program.ConnectionString))
                {
                    Program.ConnectionString = SettingsDAL.ConnectionString(out sErrorString); 

                    if (!string.IsNullOrEmpty(sErrorString))
                    {
                        MessageBox.Show(sErrorString, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }  
                }

                DataTable dt = ELVAROSqlServerDALObj.GetDataTable("SELECT User_Id,USER_NAME FROM User_Master ORDER BY User_Name");
                // Two rows are prepended: a placeholder with id 0 at index 0, which the query
                // treats as no user filter, and the super-admin account at index 1, above the
                // name-sorted list.
                DataRow dr1 = dt.NewRow();
                dr1[1] = "--Select--";                
                dr1[0] = "0";                
                dt.Rows.InsertAt(dr1, 0);

                dr1 = dt.NewRow();
                dr1[1] = Program.SuperAdminUserName;
                dr1[0] = Program.SuperAdminUserId;
                dt.Rows.InsertAt(dr1, 1);
                // AcceptChanges marks the inserted rows as unchanged so the table looks freshly
                // loaded.
                dt.AcceptChanges();

                // DataSource is set before the members. The display and value names match the
                // query's columns because DataTable column lookup ignores case when the name is
                // unambiguous.
                User_Id.DataSource    = dt;
                User_Id.DisplayMember = "User_Name";
                User_Id.ValueMember   = "User_Id";

                // The from-date defaults to the server's current date and time, converted to text.
                Log_Date.MDYText = ELVAROSqlServerDALObj.GetString("SELECT GETDATE()");
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {

                // WHERE 1=1 lets every optional filter below be appended the same way, as an AND
                // clause. Dates come back as dd/mm/yyyy text (style 103).
                string sSqlQuery = "SELECT CONVERT(Varchar(10),Log_Date,103) Log_Date," +
                                   "[User_Name],Log_Desc" +
                                   " FROM User_Log LEFT JOIN User_Master " +
                                   "ON User_Log.User_Id = User_Master.User_Id " +
                                   " WHERE 1=1 ";

                // Filter values travel as parameters rather than being spliced into the SQL text.
                // A fresh list is needed on every click because a SqlParameter can belong to only
                // one command's collection.
                List<SqlParameter> parameters = new List<SqlParameter>();

                // With both dates set, the filter is an inclusive range of days. With only the
                // from-date set, it matches that single day by comparing style-101 text
                // (mm/dd/yyyy). With only the to-date set, it is an upper bound that takes in the
                // whole of that day.
                if (!string.IsNullOrEmpty(Log_Date.MDYText) && !string.IsNullOrEmpty(To_Log_Date.MDYText))
                {
                    sSqlQuery = sSqlQuery + " AND Log_Date >=@From_Date AND CONVERT(Date,Log_Date) <=@To_Date";
                    parameters.Add(new SqlParameter("@From_Date", Log_Date.MDYText));
                    parameters.Add(new SqlParameter("@To_Date", To_Log_Date.MDYText));
                }
                else if (!string.IsNullOrEmpty(Log_Date.MDYText))
                {
                    sSqlQuery = sSqlQuery + " AND CONVERT(Varchar(10),Log_Date,101) =@From_Date";
                    parameters.Add(new SqlParameter("@From_Date", Log_Date.MDYText));
                }
                else if (!string.IsNullOrEmpty(To_Log_Date.MDYText))
                {
                    sSqlQuery = sSqlQuery + " AND CONVERT(Date,Log_Date) <=@To_Date";
                    parameters.Add(new SqlParameter("@To_Date", To_Log_Date.MDYText));
                }

                // Index 0 is the placeholder row, so only a real selection, including the
                // super-admin at index 1, adds a user filter.
                if (User_Id.SelectedIndex > 0)
                {
                    sSqlQuery = sSqlQuery + " AND User_Log.User_Id =@User_Id";
                    parameters.Add(new SqlParameter("@User_Id", (object)User_Id.SelectedValue ?? DBNull.Value));
                }

                if (!string.IsNullOrEmpty(Log_Desc.SQLText))
                {
                    // The typed text is wrapped in % wildcards on the server, so it matches
                    // anywhere in the description.
                    sSqlQuery = sSqlQuery + " AND User_Log.Log_Desc LIKE '%' + @Log_Desc + '%'";
                    parameters.Add(new SqlParameter("@Log_Desc", Log_Desc.Text));
                }


                // Ordering uses the table-qualified column, so rows sort by the real datetime
                // rather than by the dd/mm/yyyy text alias.
                DataTable dt =  GetLogTable(sSqlQuery + " ORDER BY User_Log.Log_Date", parameters);

                dataGridView1.DataSource = dt;

                // An empty result still replaces the grid's data, which clears earlier rows,
                // before the message appears.
                if (dt.Rows.Count == 0)
                    DisplayMessage("0 record(s) found!!");

            }
            catch (Exception ex1)
            {
                DisplayError(ex1.Message);
            }
        }

        private DataTable GetLogTable(string sSqlQuery, List<SqlParameter> parameters)
        {
            DataTable dt = new DataTable();

            using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
            {
                SqlDataAdapter Adapter = new SqlDataAdapter(sSqlQuery, Connection);
                Adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());

                Connection.Open();

                Adapter.Fill(dt);
            }
            return dt;
        }

        public void DisplayMessage(string msg)
        {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
