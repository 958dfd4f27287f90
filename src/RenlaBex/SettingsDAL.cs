/*
 * Reads database settings from a per-user registry key and builds the SQL Server connection
 * string, the table name and a yes/no flag from them, and writes user activity rows to the
 * database. Every stored value is passed through EncryptString, which reverses the characters and
 * maps each one to 155 minus its code. That mapping is its own inverse, so the same call turns a
 * stored value back into plain text. A missing or empty value yields an empty result plus a
 * message in sError, and InsertUserLog gets its connection string from ConnectionString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace RenlaBex
{
    class SettingsDAL
    {
        public static string ConnectionString(out string sError)
        {
            sError = string.Empty;

            // CreateSubKey opens the key, or creates it empty if it is absent, so a first run
            // reaches the blank-value checks rather than getting a null key.
            RegistryKey regDatabase = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");

            // Each value is checked for empty before it is decoded, and the key is closed on every
            // early return.
            string sDatabaseServerName = (string)regDatabase.GetValue("Database_Server");
            if (String.IsNullOrEmpty(sDatabaseServerName))
            {
                sError = "Invalid setting!!Database server name is blank.";
                regDatabase.Close();
                return string.Empty;
            }

            sDatabaseServerName = EncryptString(sDatabaseServerName);

            string sDatabaseUserId = (string)regDatabase.GetValue("User_Id");
            if (String.IsNullOrEmpty(sDatabaseUserId))
            {
                sError = "Invalid setting!!User id is blank.";
                regDatabase.Close();
                return string.Empty;
            }
            sDatabaseUserId = EncryptString(sDatabaseUserId);

            string sDatabasePassword = (string)regDatabase.GetValue("Password");
            if (String.IsNullOrEmpty(sDatabasePassword))
            {
                sError = "Invalid setting!!Password is blank.";
                regDatabase.Close();
                return string.Empty;
            }

            sDatabasePassword = EncryptString(sDatabasePassword);

            string sDatabaseName = (string)regDatabase.GetValue("Database_Name");
            if (String.IsNullOrEmpty(sDatabaseName))
            {
                sError = "Invalid setting!!Database name is blank.";
                regDatabase.Close();
                return string.Empty;
            }

            sDatabaseName = EncryptString(sDatabaseName);

            regDatabase.Close();

            return "Server=" + sDatabaseServerName + ";Database=" + sDatabaseName + ";User Id=" + sDatabaseUserId + ";Password =" + sDatabasePassword;
        }

        public static string TableName(out string sError)
        {
            sError = string.Empty;

            RegistryKey regDatabase = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");

            string sName = (string)regDatabase.GetValue("Table_Name");
            if (String.IsNullOrEmpty(sName))
            {
                sError = "Invalid setting!!Table name is blank.";
                regDatabase.Close();
                return string.Empty;
            }

            sName = EncryptString(sName);

            regDatabase.Close();
            return sName;
        }

        public static bool DataDatewise()
        {
            RegistryKey regDatabase = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");

            if (!String.IsNullOrEmpty((string)regDatabase.GetValue("Data_Datewise")))
            {
                // Returns true only when the decoded value is exactly "Yes", compared
                // case-sensitively; a missing, empty or different value gives false.
                if (SettingsDAL.EncryptString((string)regDatabase.GetValue("Data_Datewise")) == "Yes")
                {
                    regDatabase.Close();
                    return true;
                }
            }


            regDatabase.Close();
            return false;
        }


        /// <summary>
        /// Example: "abc" reverses to "cba", and 155-99, 155-98, 155-97 then give '8', '9', ':', so
        /// the result is "89:"; applying the method to "89:" returns "abc".
        /// </summary>
        public static string EncryptString(string strString)
        {
            int nCount = strString.Length;
            char[] tVal = new char[nCount];
            for (int n = 0; n < nCount; n++)
                tVal[n] = strString[nCount - 1 - n];

            strString = new string(tVal);

            string strEncString = "";
            foreach (char c in strString)
                strEncString += ((char)(155 - c)).ToString();

            return strEncString;
        }

        public static void InsertUserLog(string sUserLog, out string sError)
        {
            try
            {
                // If ConnectionString fails, it returns an empty string and sets sError; Open then
                // throws, and the catch replaces sError with the exception message.
                using (SqlConnection sqlCon = new SqlConnection(ConnectionString(out sError)))
                {
                    sqlCon.Open();

                    // Log_Date comes from the server clock through GETDATE(); the description is
                    // passed as a parameter, and a null description is stored as an empty string.
                    SqlCommand tCmd = new SqlCommand("INSERT INTO User_Log" +
                        "(Log_Date,User_Id,Log_Desc) Values" +
                        "(GETDATE()," + Program.iUserId + ",@LogDesc)", sqlCon);
                    tCmd.Parameters.AddWithValue("@LogDesc", (object)sUserLog ?? string.Empty);

                    tCmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // Failures are reported only through sError; nothing is thrown to the caller.
                sError = ex.Message;
            }
        }    

        
    }
}
