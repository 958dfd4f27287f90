/*
 * Provides data-access helpers over SQL Server. Each query method opens a fresh connection from
 * Program.ConnectionString, runs the given SQL text once, and closes the connection through its
 * using block before returning, so no connection or transaction spans two calls. The scalar
 * getters differ only in how they convert the first column of the first row. The remaining methods
 * log an action for the current user or reshape an in-memory DataTable without touching the
 * database.
 */
using System.Data;
using System.Data.SqlClient;
using RenlaBex;

public class ELVAROSqlServerDAL
{
    /// <summary>
    /// Fill loads the rows of the first result set into DT, which stays usable after the connection
    /// closes.
    /// </summary>
    internal DataTable GetDataTable(string SQLQuery)
    {
        DataTable DT = new DataTable();

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlDataAdapter Adapter = new SqlDataAdapter(SQLQuery, Connection);

            Connection.Open();

            Adapter.Fill(DT);
        }
        return DT;
    }

    /// <summary>
    /// Returns the rows-affected count from ExecuteNonQuery, which is -1 for statements such as DDL
    /// that report none.
    /// </summary>
    internal int RunSqlCommand(string SQLQuery)
    {
        int result = -1;

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand(SQLQuery, Connection);

            Connection.Open();

            result = Command.ExecuteNonQuery();
        }
        return result;
    }

    /// <summary>
    /// ExecuteScalar yields null when the query returns no rows, and Convert.ToBoolean turns null
    /// into false, so an empty result reads as false. The same null becomes 0 in GetInteger and
    /// GetDecimal, and an empty string in GetString.
    /// </summary>
    internal bool GetBoolean(string SQLQuery)
    {
        bool result;

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand(SQLQuery, Connection);

            Connection.Open();

            result = System.Convert.ToBoolean(Command.ExecuteScalar());
        }
        return result;
    }

    internal int GetInteger(string SQLQuery)
    {
        int result;

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand(SQLQuery, Connection);

            Connection.Open();

            result = System.Convert.ToInt32(Command.ExecuteScalar());
        }
        return result;
    }

    internal decimal GetDecimal(string SQLQuery)
    {
        decimal result;

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand(SQLQuery, Connection);

            Connection.Open();

            result = System.Convert.ToDecimal(Command.ExecuteScalar());
        }
        return result;
    }

    internal string GetString(string SQLQuery)
    {
        string result;

        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand(SQLQuery, Connection);

            Connection.Open();

            result = System.Convert.ToString(Command.ExecuteScalar());
        }
        return result;
    }

    /// <summary>
    /// Stamps the row with the server's GETDATE() and the logged-in Program.iUserId. A null
    /// description is stored as an empty string rather than NULL.
    /// </summary>
    internal void InsertUserLog(string sUserLog)
    {
        using (SqlConnection Connection = new SqlConnection(Program.ConnectionString))
        {
            SqlCommand Command = new SqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values(GETDATE(),@User_Id,@Log_Desc)", Connection);
            Command.Parameters.AddWithValue("@User_Id", Program.iUserId);
            Command.Parameters.AddWithValue("@Log_Desc", (object)sUserLog ?? string.Empty);

            Connection.Open();

            Command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// ToTable(true) keeps only distinct rows, so rows that are equal in every column collapse into
    /// one: sorting rows A, B, A on Field yields A, B, not A, A, B.
    /// </summary>
    internal DataTable SortDataTable(DataTable dtPara, string Field)
    {
        DataView sortingView = new DataView(dtPara);
        sortingView.Sort = Field;

        return sortingView.ToTable(true);
    }

    /// <summary>
    /// The parameter named by parameterName must appear in sqlQuery. The photo is bound as its value.
    /// </summary>
    internal int insertPhoto(string sqlQuery,string parameterName, byte[] photo)
    {
        int result = -1;

        using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
        {
            conn.Open();

            SqlCommand cmd = new SqlCommand(sqlQuery, conn);
            cmd.Parameters.AddWithValue(parameterName, photo);

            result = cmd.ExecuteNonQuery();
        }
        return result;
    }
    /// <summary>
    /// Clone copies only the schema, and ImportRow copies each matching row with its values and row
    /// state. With filterCondition "Age &gt; 30" over rows aged 25, 40 and 35, the result holds the
    /// 40 and 35 rows in table order.
    /// </summary>
    public DataTable FilterRecords(DataTable dtRecords, string filterCondition)
    {
        DataTable dtFilteredRecords = dtRecords.Clone();
        DataRow[] filterRows = dtRecords.Select(filterCondition);

        foreach (DataRow dr in filterRows)
        {
            dtFilteredRecords.ImportRow(dr);
        }
        return dtFilteredRecords;
    }

    /// <summary>
    /// Works like the two-argument overload, but Select orders the matches by sortExpression before
    /// they are imported.
    /// </summary>
    public DataTable FilterRecords(DataTable dtRecords, string filterCondition, string sortExpression)
    {
        DataTable dtFilteredRecords = dtRecords.Clone();
        DataRow[] filterRows = dtRecords.Select(filterCondition, sortExpression);

        foreach (DataRow dr in filterRows)
        {
            dtFilteredRecords.ImportRow(dr);
        }
        return dtFilteredRecords;
    }
}
