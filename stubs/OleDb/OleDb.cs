// Stand-in for System.Data.OleDb with the Jet 4.0 text driver (Microsoft.Jet.OLEDB.4.0,
// Extended Properties 'text'), a Windows component; Mono's OleDb classes throw "OleDb is not
// implemented". Compiled into the program only when it is not built on Windows, where these
// types take the place of Mono's. Only what ImportMainFile calls: the folder of the connection's
// Data Source is the database, a comma-separated file in it the table, read by
// "SELECT [TOP n] * FROM [file]"; with HDR=Yes the first line names the columns.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal readonly string Folder;
        internal readonly bool Header;

        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            Folder = source.Groups[1].Value.Trim();
            Header = !Regex.IsMatch(connectionString, @"HDR\s*=\s*No", RegexOptions.IgnoreCase);
        }

        public void Open()
        {
            if (!Directory.Exists(Folder))
                throw new InvalidOperationException("'" + Folder + "' is not a valid path.");
        }

        /// <summary>Nothing stays open between calls: each Fill reads the file and closes it.</summary>
        public void Close()
        {
        }
    }

    public sealed class OleDbCommand
    {
        internal readonly string CommandText;
        internal readonly OleDbConnection Connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }
    }

    public sealed class OleDbDataAdapter
    {
        readonly OleDbCommand select;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            select = new OleDbCommand(selectCommandText, selectConnection);
        }

        /// <summary>Adds the file's columns and its first n data lines (all without TOP) to the table.</summary>
        public int Fill(DataTable dataTable)
        {
            Match query = Regex.Match(select.CommandText, @"^\s*SELECT\s+(?:TOP\s+(\d+)\s+)?\*\s+FROM\s+\[([^\]]+)\]\s*$", RegexOptions.IgnoreCase);
            if (!query.Success)
                throw new NotSupportedException("Not supported by the text driver stand-in: " + select.CommandText);
            int top = query.Groups[1].Success ? int.Parse(query.Groups[1].Value) : int.MaxValue;
            string path = Path.Combine(select.Connection.Folder, query.Groups[2].Value);

            int rows = 0;
            using (var reader = new StreamReader(path, Encoding.GetEncoding(1252)))
            {
                string line = reader.ReadLine();
                if (line == null)
                    return 0;
                List<string> first = Fields(line);
                for (int i = 0; i < first.Count; i++)
                    dataTable.Columns.Add(select.Connection.Header ? first[i] : "F" + (i + 1), typeof(string));
                if (select.Connection.Header)
                    line = reader.ReadLine();
                for (; rows < top && line != null; line = reader.ReadLine())
                {
                    if (line.Length == 0)
                        continue;
                    List<string> fields = Fields(line);
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < fields.Count && i < dataTable.Columns.Count; i++)
                        row[i] = fields[i];
                    dataTable.Rows.Add(row);
                    rows++;
                }
            }
            return rows;
        }

        /// <summary>Comma-separated fields; a field in double quotes may hold commas and doubled quotes.</summary>
        static List<string> Fields(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(c);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
