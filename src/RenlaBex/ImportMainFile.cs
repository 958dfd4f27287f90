/*
 * Imports a CSV file chosen by the user into a SQL Server table on a worker thread, while the form
 * shows progress and status. The path picked in btnSelectFile_Click is stored in CSVFilePath.
 * btnUpload_Click then starts startuploading, which reads that path from the other thread. The
 * import reads the header through the Jet text driver to find five required columns. It then reads
 * the file line by line and sends parameterised statements in batches. traceMessage and
 * updateProgressBar marshal UI updates back to the form's thread, and traceMessage also writes
 * most status messages to the user log.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RenlaBex
{
    public partial class ImportMainFile : Form
    {

        #region Variables and Properties

        /// <summary>
        /// Full path of the selected CSV. It is written on the UI thread and read by the upload
        /// thread; empty until a file is chosen.
        /// </summary>
        private string CSVFilePath = string.Empty;

        #endregion 

        #region Constructors and Destructors
        public ImportMainFile()
        {
            InitializeComponent();

        }

        #endregion 

        #region Methods

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgSelectFile = new OpenFileDialog();

            dlgSelectFile.Filter = "CSV(Comma delimited) (*.csv)|*.csv";

            if (dlgSelectFile.ShowDialog() == DialogResult.OK)
            {
                // SafeFileName is only the name for display, while FileName keeps the full path
                // for reading. Re-enabling Upload lets a new import start after the previous one
                // disabled the button.
                lblSelectedFileName.Text = dlgSelectFile.SafeFileName;
                CSVFilePath = dlgSelectFile.FileName;
                btnUpload.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing until a file was selected. The button is disabled once the thread starts,
        /// so the same click cannot start a second concurrent import.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(CSVFilePath))
            {

                System.Threading.Thread _thStart = new System.Threading.Thread(new System.Threading.ThreadStart(startuploading));
                _thStart.Start();
                btnUpload.Enabled = false;
            }

        }

        /// <summary>
        /// Runs on the worker thread and reports only through traceMessage and updateProgressBar.
        /// Every failure ends in the catch block as an "Error : " status. Batches already executed
        /// are not undone, because no transaction is used.
        /// </summary>
        public void startuploading()
        {
            SqlConnection conn = null;
            try
            {
                // Five single steps are added before the row loop, so the bar already shows 5
                // before any record is read.
                updateProgressBar(1);
                string directoryPath = Path.GetDirectoryName(CSVFilePath);
                string filename = Path.GetFileName(CSVFilePath);

                // For the Jet text driver, Data Source is the folder and the file name acts as the
                // table. HDR=Yes makes the first line supply the column names.
                string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + directoryPath +
                    ";Extended Properties='text;HDR=Yes'";

                // Only the header and at most one row are loaded. The DataTable is used just to
                // learn the column names and their positions.
                string selectString = @"SELECT TOP 1 * FROM [" + filename + "]";
                updateProgressBar(1);
                OleDbConnection oledbConnection = new OleDbConnection(connectionString);
                OleDbDataAdapter myOleDbDataAdaptor = new OleDbDataAdapter(selectString, oledbConnection);
                DataTable customerInformationData = new DataTable();
                oledbConnection.Open();
                updateProgressBar(1);

                myOleDbDataAdaptor.Fill(customerInformationData);
                oledbConnection.Close();
                updateProgressBar(1);

                // Counts every line, header included. The count drives both the progress step and
                // the final success check.
                int fileLines = File.ReadAllLines(CSVFilePath).Length;
                traceMessage(fileLines + " record(s) found.Filename " + filename);
                System.Threading.Thread.Sleep(1000);

                bool IsServiceAreaCodeExist = false;
                string strServiceAreaCodeColName = @"Service_Area_Code";
                bool IsPhone_NoExist = false;
                string strPhone_NoColName = @"Phone_Numbers";
                bool IsPreferencesExist = false;
                string strPreferencesColName = @"Preferences";

                bool IsOpstype_Exist = false;
                string strOpstype_ColName = @"Opstype";

                bool IsPhone_TypeExist = false;
                string strPhone_Type_ColName = @"Phone_Type";

                // Names are compared after lowercasing and turning spaces into underscores, so
                // "Phone Numbers" matches "phone_numbers". The header's own spelling is kept for
                // the ordinal lookup. If two headers normalise to the same name, the later one
                // wins.
                foreach (DataColumn dc in customerInformationData.Columns)
                {
                    if (dc.ColumnName.ToLower().Replace(" ", "_") == "service_area_code")
                    {
                        IsServiceAreaCodeExist = true;
                        strServiceAreaCodeColName = dc.ColumnName;
                    }

                    if (dc.ColumnName.ToLower().Replace(" ", "_") == "phone_numbers")
                    {
                        IsPhone_NoExist = true;
                        strPhone_NoColName = dc.ColumnName;
                    }
                    if (dc.ColumnName.ToLower().Replace(" ", "_") == "preferences")
                    {
                        IsPreferencesExist = true;
                        strPreferencesColName = dc.ColumnName;
                    }

                    if (dc.ColumnName.ToLower().Replace(" ", "_") == "opstype")
                    {
                        IsOpstype_Exist = true;
                        strOpstype_ColName = dc.ColumnName;
                    }

                    if (dc.ColumnName.ToLower().Replace(" ", "_") == "phone_type")
                    {
                        IsPhone_TypeExist = true;
                        strPhone_Type_ColName = dc.ColumnName;
                    }
                }

                // Checks run in a fixed order and stop at the first missing column, so only one
                // missing column is reported per attempt.
                if (!IsServiceAreaCodeExist)
                {
                    traceMessage("Column Service Area Code not found!!");
                    return;
                }

                if (!IsPhone_NoExist)
                {
                    traceMessage("Column Phone Numbers not found!!");
                    return;
                }

                if (!IsPreferencesExist)
                {
                    traceMessage("Column Preferences not found!!");
                    return;
                }

                if (!IsOpstype_Exist)
                {
                    traceMessage("Column Opstype not found!!");
                    return;
                }

                if (!IsPhone_TypeExist)
                {
                    traceMessage("Column Phone Type not found!!");
                    return;
                }

                // Values are read at the positions of the matched header columns.
                int iServiceAreaCode = customerInformationData.Columns[strServiceAreaCodeColName].Ordinal;
                int iPhone_No = customerInformationData.Columns[strPhone_NoColName].Ordinal;
                int iPreferences = customerInformationData.Columns[strPreferencesColName].Ordinal;
                int iOpstype = customerInformationData.Columns[strOpstype_ColName].Ordinal;
                int iPhone_Type = customerInformationData.Columns[strPhone_Type_ColName].Ordinal;

                updateProgressBar(1);

                // Percent of the bar per data line. For example, 201 lines give 100/201 ≈ 0.4975.
                decimal percentVal = new decimal(100) / Convert.ToDecimal(fileLines);
                decimal lastUpdatedProgressBarVal = 0;

                int reccount = 0;
                string strErrorMsg = string.Empty;

                // Errors come back through the out string rather than an exception, so the method
                // returns here before opening the connection.
                conn = new SqlConnection(SettingsDAL.ConnectionString(out strErrorMsg));
                if (!string.IsNullOrEmpty(strErrorMsg))
                {
                    traceMessage(strErrorMsg);
                    return;
                }         

                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string strSqlStr = "";


                // Read once before the loop. It chooses between an upsert keyed on Phone_Numbers
                // and a plain insert for every line.
                bool isDataDatewise = SettingsDAL.DataDatewise();

                // FileShare.None keeps other writers and readers off the file while the import
                // reads it. Windows-1252 decodes the bytes.
                using (FileStream fs = new FileStream(CSVFilePath, System.IO.FileMode.Open,
                                 System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    using (StreamReader str = new StreamReader(fs, Encoding.GetEncoding(1252)))
                    {
                        // The first ReadLine consumes the header. A file with no lines throws here
                        // and ends in the catch block.
                        String line = str.ReadLine();
                        if (line == null)
                        {
                            throw new Exception("Empty file?!");
                        }

                        while (!(str.Peek() < 0))
                        {
                            line = str.ReadLine();
                            string data = line.Replace("\"", "");
                            // The split is a plain comma split after all double quotes are
                            // stripped. Each column is read at the position of its header name. A
                            // quoted field containing a comma shifts the later columns. A short
                            // line throws IndexOutOfRangeException and aborts the import.
                            string[] values = data.Split(','); // Line of data is entered to a string array.

                            // The running record count makes each parameter name unique, for
                            // example "@r12_phone" for the thirteenth line. Many rows can then
                            // share one command text.
                            string prefix = "@r" + reccount + "_";
                            cmd.Parameters.AddWithValue(prefix + "area", ELVAROHelper.StringToInt(values[iServiceAreaCode]));
                            cmd.Parameters.AddWithValue(prefix + "phone", values[iPhone_No]);
                            cmd.Parameters.AddWithValue(prefix + "pref", values[iPreferences]);
                            cmd.Parameters.AddWithValue(prefix + "ops", values[iOpstype]);
                            cmd.Parameters.AddWithValue(prefix + "type", ELVAROHelper.StringToInt(values[iPhone_Type]));

                            // For the non-date-wise case, a row whose phone number already exists
                            // is updated in place and its Up_Date refreshed; otherwise it is
                            // inserted. In the date-wise case, every line becomes a new row
                            // stamped with GETDATE().
                            if (!isDataDatewise)
                            {
                                strSqlStr = strSqlStr + @"If(SELECT Count(1) FROM " + SettingsDAL.TableName(out strErrorMsg) + @" WHERE Phone_Numbers = " + prefix + @"phone) = 0 INSERT INTO " + SettingsDAL.TableName(out strErrorMsg) + @"(Service_Area_Code,Phone_Numbers,Preferences,Opstype,Phone_Type,Up_Date) Values(" + prefix + @"area," + prefix + @"phone," + prefix + @"pref," + prefix + @"ops," + prefix + @"type,GETDATE())  ELSE  UPDATE " + SettingsDAL.TableName(out strErrorMsg) + " SET " +
                                    @"Service_Area_Code = " + prefix + @"area," +
                                    @"Preferences = " + prefix + @"pref," +
                                    @"Opstype = " + prefix + @"ops," +
                                    @"Phone_Type = " + prefix + @"type," +
                                @"Up_Date = GETDATE() WHERE Phone_Numbers = " + prefix + @"phone ";
                            }
                            else
                            {

                                strSqlStr = strSqlStr + @"INSERT INTO " + SettingsDAL.TableName(out strErrorMsg) +
                                    "(Service_Area_Code,Phone_Numbers,Preferences,Opstype,Phone_Type,Up_Date)" +
                                    " Values" +
                                    "(" + prefix + "area" +
                                    "," + prefix + "phone" +
                                    "," + prefix + "pref" +
                                    "," + prefix + "ops" +
                                    "," + prefix + "type" +
                                    ",GETDATE()) ";
                            }

                            // TableName reports its error through the same out string. The check
                            // comes after the statement is built, and returning here leaves the
                            // pending batch unexecuted.
                            if (!string.IsNullOrEmpty(strErrorMsg))
                            {
                                traceMessage(strErrorMsg);
                                return;
                            }

                            // Progress accumulates until it passes one whole percent, and is then
                            // rounded and applied. With 0.4975 per line, the third line reaches
                            // ≈1.49, adds 1, and the remainder is discarded.
                            lastUpdatedProgressBarVal += percentVal;
                            if (lastUpdatedProgressBarVal > 1)
                            {
                                updateProgressBar(Convert.ToInt32(lastUpdatedProgressBarVal));
                                lastUpdatedProgressBarVal = 0;
                            }


                            reccount++;
                            traceMessage(reccount + " Records(s) processed!!");

                            // Once the accumulated SQL exceeds 5000 characters it is sent as one
                            // batch. The parameters are then cleared so the next batch starts with
                            // an empty set.
                            if (strSqlStr.Length > 5000)
                            {
                                cmd.CommandText = strSqlStr;
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                strSqlStr = string.Empty;
                            }

                        }
                    }
                }

                // Sends the rows left over after the last full batch.
                if (strSqlStr.Length > 0)
                {
                    cmd.CommandText = strSqlStr;
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    strSqlStr = string.Empty;
                }

                // The success message is written only when every data line (the file's lines less
                // the header) was processed.
                if (reccount == fileLines - 1)
                    traceMessage(reccount + " Records(s) processed from file "
                        + filename + " successfully!!");
            }
            catch (Exception ex)
            {
                // The message does not contain the per-record marker, so traceMessage also writes
                // it to the user log.
                traceMessage("Error : " + ex.Message);
            }
            finally
            {
                // The SQL connection is closed whether the import finished, returned early or
                // failed.
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Matches traceMessage so that it can re-invoke itself on the control's thread.
        /// </summary>
        public delegate void traceMessagedelegate(string strMessage);

        /// <summary>
        /// Invoke blocks the worker until the UI thread has run the update. Per-record "Records(s)
        /// processed!!" messages only update the label. Every other message is also logged, and a
        /// logging error is appended to the label.
        /// </summary>
        private void traceMessage(string strMessage)
        {
            if (lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new traceMessagedelegate
                    (traceMessage), strMessage);
            }
            else
            {
                lblStatus.Text = strMessage;
                if (!strMessage.Contains("Records(s) processed!!"))
                {
                    string strErrorMsg = string.Empty;
                    SettingsDAL.InsertUserLog(strMessage, out strErrorMsg);
                    if (!string.IsNullOrEmpty(strErrorMsg))
                        lblStatus.Text += strErrorMsg;
                }
            }
        }

        /// <summary>
        /// Matches updateProgressBar for the same cross-thread re-invocation.
        /// </summary>
        public delegate void updateProgressBardelegate(int value);

        /// <summary>
        /// Adds a step rather than setting a value. A step that would pass Maximum (100 by default)
        /// is dropped entirely, not clamped.
        /// </summary>
        private void updateProgressBar(int value)
        {
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(new updateProgressBardelegate(updateProgressBar), value);
            }
            else
            {
                if (progressBar1.Value + value <= progressBar1.Maximum)
                    progressBar1.Value = progressBar1.Value + value;
            }
        }


        private void ImportMainFile_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The status text is the only record of success. Unless it contains the completion
        /// message, the user must confirm closing. On Yes, the last status is logged, and the close
        /// is cancelled if that logging reports an error.
        /// </summary>
        private void ImportMainFile_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (!lblStatus.Text.Contains("Records(s) processed from file"))
            {
                DialogResult dlg = MessageBox.Show("Are you sure want to close the form?",
                    Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlg == DialogResult.Yes)
                {
                    string strErrorMsg = string.Empty;
                    SettingsDAL.InsertUserLog(lblStatus.Text +
                        " Import data form closed.", out strErrorMsg);
                    if (!string.IsNullOrEmpty(strErrorMsg))
                    {
                        lblStatus.Text += strErrorMsg;
                        e.Cancel = true;
                    }
                }
                else e.Cancel = true;
            }
        }

        
        #endregion 
    }
}
