// Stand-in for SQL Server (RenlaBex's stubs/SqlServer): listens on 127.0.0.1:1433, speaks the
// TDS that SqlClient uses, translates the program's T-SQL and hands the real work to PostgreSQL.
// Options: --port N, --pg "Npgsql connection string" (the server, and the login that --init
// uses), --init script.sql (T-SQL run at start through the same translation).
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace SqlServerStandIn;

sealed class Server
{
    public readonly Schema Schema = new Schema();
    readonly NpgsqlConnectionStringBuilder pg;

    Server(string connectionString)
    {
        pg = new NpgsqlConnectionStringBuilder(connectionString);
    }

    /// <summary>
    /// A PostgreSQL connection with the client's login. Dates are read month first, as SQL
    /// Server does with us_english.
    /// </summary>
    public NpgsqlConnection Open(string user, string password, string database)
    {
        var login = new NpgsqlConnectionStringBuilder
        {
            Host = pg.Host, Port = pg.Port, Username = user, Password = password, Database = database,
            Options = "-c DateStyle=ISO,MDY"
        };
        var connection = new NpgsqlConnection(login.ConnectionString);
        connection.Open();
        return connection;
    }

    /// <summary>
    /// What the translation rests on (citext, pgcrypto, the rowversion sequence and trigger, the
    /// pass phrase functions), then the schema script.
    /// </summary>
    void Init(string script)
    {
        string sql = File.ReadAllText(script);
        List<Token> tokens = TSql.Tokenize(sql);
        List<Statement> statements = TSql.Parse(tokens);
        Schema.Learn(tokens);
        TSql.LearnTables(statements, Schema);

        using NpgsqlConnection connection = Open(pg.Username, pg.Password, pg.Database);
        string[] setup =
        {
            "CREATE EXTENSION IF NOT EXISTS citext",
            "CREATE EXTENSION IF NOT EXISTS pgcrypto",
            "CREATE SEQUENCE IF NOT EXISTS mssql_rowversion",
            "CREATE OR REPLACE FUNCTION mssql_rowversion() RETURNS trigger LANGUAGE plpgsql AS $$ BEGIN " +
            "NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], nextval('mssql_rowversion'))); RETURN NEW; END $$",
            "CREATE OR REPLACE FUNCTION encryptbypassphrase(passphrase text, cleartext text) RETURNS bytea LANGUAGE sql AS " +
            "$$ SELECT CASE WHEN cleartext IS NULL THEN NULL ELSE pgp_sym_encrypt(cleartext, passphrase) END $$",
            "CREATE OR REPLACE FUNCTION decryptbypassphrase(passphrase text, ciphertext bytea) RETURNS text LANGUAGE plpgsql AS " +
            "$$ BEGIN RETURN pgp_sym_decrypt(ciphertext, passphrase); EXCEPTION WHEN others THEN RETURN NULL; END $$"
        };
        foreach (string command in setup)
            using (var c = new NpgsqlCommand(command, connection)) c.ExecuteNonQuery();
        // On a new database citext did not exist when this login's type list was read.
        connection.ReloadTypes();

        foreach (Statement statement in statements)
            Run(statement, connection);
    }

    void Run(Statement statement, NpgsqlConnection connection)
    {
        if (statement is IfElse branch)
        {
            using var condition = new NpgsqlCommand(TSql.Condition(branch.Condition, null).Sql, connection);
            Statement chosen = Convert.ToInt32(condition.ExecuteScalar()) == 1 ? branch.Then : branch.Else;
            if (chosen != null) Run(chosen, connection);
            return;
        }
        foreach (PgCommand command in TSql.Translate(((Simple)statement).Tokens, Schema, null))
            using (var c = new NpgsqlCommand(command.Sql, connection)) c.ExecuteNonQuery();
    }

    static void Main(string[] args)
    {
        int port = 1433;
        string connectionString = "Host=127.0.0.1;Port=5432", script = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--pg": connectionString = args[i + 1]; break;
                case "--init": script = args[i + 1]; break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        }
        var server = new Server(connectionString);
        if (script != null) server.Init(script);

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var session = new TdsSession(client.GetStream(), server);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}
