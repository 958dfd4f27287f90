// Part of the SQL Server stand-in: reads the T-SQL that RenlaBex sends and translates it into
// PostgreSQL, statement by statement. PostgreSQL does the real work.
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Spelling, identity and rowversion come from the tokens alone, which is all this stub knows of
/// the tables; SQL Server keeps a real catalog instead.
/// </summary>
enum Kind { Word, Quoted, Param, String, Number, Punct }

sealed class Token
{
    public Kind Kind;
    public string Text;
    public bool Is(string word) => (Kind == Kind.Word || Kind == Kind.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsName => Kind == Kind.Word || Kind == Kind.Quoted;
}

abstract class Statement { }

sealed class Simple : Statement
{
    public List<Token> Tokens;
}

sealed class IfElse : Statement
{
    public List<Token> Condition;
    public Statement Then, Else;
}

/// <summary>A statement ready for PostgreSQL: its text and the names of its $1..$n parameters.</summary>
sealed class PgCommand
{
    public string Sql;
    public List<string> Parameters = new List<string>();
    public bool ReturnsIdentity;
    public string Verb;
}

/// <summary>What the schema script says of the tables: spelling of names, identity and rowversion columns.</summary>
sealed class Schema
{
    public readonly Dictionary<string, string> Spelling = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, string> Identity = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public void Learn(List<Token> tokens)
    {
        foreach (Token t in tokens)
            if (t.IsName && !Spelling.ContainsKey(t.Text))
                Spelling[t.Text] = t.Text;
    }
}

static class TSql
{
    static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "TRUNCATE", "IF", "ELSE", "CREATE", "DROP", "ALTER" };

    public static List<Token> Tokenize(string sql)
    {
        var tokens = new List<Token>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-')
            {
                while (i < n && sql[i] != '\n') i++;
                continue;
            }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? n : end + 2;
                continue;
            }
            int start = i;
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                var sb = new StringBuilder();
                i++;
                while (i < n)
                {
                    if (sql[i] == close)
                    {
                        if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(sql[i++]);
                }
                tokens.Add(new Token { Kind = Kind.Quoted, Text = sb.ToString() });
                continue;
            }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
            {
                i += c == '\'' ? 1 : 2;
                var sb = new StringBuilder();
                while (i < n)
                {
                    if (sql[i] == '\'')
                    {
                        if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(sql[i++]);
                }
                tokens.Add(new Token { Kind = Kind.String, Text = sb.ToString() });
                continue;
            }
            if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
            {
                i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@')) i++;
                tokens.Add(new Token { Kind = c == '@' ? Kind.Param : Kind.Word, Text = sql.Substring(start, i - start) });
                continue;
            }
            // A number ends at its last digit or dot, so an exponent such as 1E5 splits into a
            // number and a word, unlike SQL Server, which reads it as one float literal.
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                tokens.Add(new Token { Kind = Kind.Number, Text = sql.Substring(start, i - start) });
                continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : "";
            if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "::")
            {
                tokens.Add(new Token { Kind = Kind.Punct, Text = two });
                i += 2;
                continue;
            }
            tokens.Add(new Token { Kind = Kind.Punct, Text = c.ToString() });
            i++;
        }
        return tokens;
    }

    /// <summary>Splits a batch into statements: at ';' and, as SQL Server does, where a new statement begins.</summary>
    public static List<Statement> Parse(List<Token> tokens)
    {
        var statements = new List<Statement>();
        int p = 0;
        while (p < tokens.Count)
        {
            if (tokens[p].Is(";")) { p++; continue; }
            statements.Add(ParseOne(tokens, ref p));
        }
        return statements;
    }

    static Statement ParseOne(List<Token> tokens, ref int p)
    {
        // Each branch of an IF is taken as a single statement, and BEGIN ... END gets no handling
        // as a block, unlike SQL Server, which accepts a block as a branch.
        if (tokens[p].Is("IF"))
        {
            p++;
            var statement = new IfElse { Condition = Take(tokens, ref p, false) };
            while (p < tokens.Count && tokens[p].Is(";")) p++;
            if (p >= tokens.Count)
                throw new NotSupportedException("IF without a statement");
            statement.Then = ParseOne(tokens, ref p);
            int next = p;
            while (next < tokens.Count && tokens[next].Is(";")) next++;
            if (next < tokens.Count && tokens[next].Is("ELSE"))
            {
                p = next + 1;
                statement.Else = ParseOne(tokens, ref p);
            }
            return statement;
        }
        return new Simple { Tokens = Take(tokens, ref p, true) };
    }

    static List<Token> Take(List<Token> tokens, ref int p, bool statement)
    {
        int start = p, depth = 0, cases = 0;
        bool insert = statement && tokens[p].Is("INSERT"), values = false;
        if (statement) p++;
        for (; p < tokens.Count; p++)
        {
            Token t = tokens[p];
            if (t.Is("(")) depth++;
            else if (t.Is(")")) depth--;
            else if (t.Is("CASE")) cases++;
            else if (t.Is("END")) cases--;
            else if (t.Is("VALUES")) values = true;
            if (depth != 0 || cases != 0) continue;
            if (t.Is(";")) break;
            if (t.Kind == Kind.Word && StatementStarts.Contains(t.Text))
            {
                Token previous = p > 0 ? tokens[p - 1] : null;
                bool setOperation = previous != null && (previous.Is("UNION") || previous.Is("ALL") || previous.Is("EXCEPT") || previous.Is("INTERSECT"));
                if (t.Is("SELECT") && (setOperation || (insert && !values))) continue;
                break;
            }
        }
        return tokens.GetRange(start, p - start);
    }

    /// <summary>The condition of an IF as a query that returns 1 or 0.</summary>
    public static PgCommand Condition(List<Token> condition, decimal? identity)
    {
        var command = new PgCommand { Verb = "SELECT" };
        command.Sql = "SELECT CASE WHEN " + Rewrite(condition, 0, condition.Count, command, identity) + " THEN 1 ELSE 0 END";
        return command;
    }

    /// <summary>
    /// One T-SQL statement as PostgreSQL commands (a CREATE TABLE also gets the trigger that keeps
    /// its rowversion column). identity is the value SCOPE_IDENTITY() stands for.
    /// </summary>
    public static List<PgCommand> Translate(List<Token> tokens, Schema schema, decimal? identity)
    {
        var command = new PgCommand { Verb = tokens[0].Text.ToUpperInvariant() };
        var commands = new List<PgCommand> { command };
        if (tokens.Count > 2 && tokens[0].Is("CREATE") && tokens[1].Is("TABLE"))
        {
            command.Sql = CreateTable(tokens, schema, commands);
            return commands;
        }

        var list = new List<Token>(tokens);
        string suffix = "";
        if (list[0].Is("DELETE") && list.Count > 1 && !list[1].Is("FROM"))
            list.Insert(1, new Token { Kind = Kind.Word, Text = "FROM" });
        // Only TOP followed by a bare number becomes LIMIT here; TOP (n), TOP @n and TOP n PERCENT
        // pass through unchanged, unlike SQL Server, which accepts all of them.
        if (list[0].Is("SELECT") && list.Count > 2 && list[1].Is("TOP") && list[2].Kind == Kind.Number)
        {
            suffix = " LIMIT " + list[2].Text;
            list.RemoveRange(1, 2);
        }
        if (list[0].Is("INSERT"))
        {
            int table = list.Count > 1 && list[1].Is("INTO") ? 2 : 1;
            string column;
            if (table < list.Count && schema.Identity.TryGetValue(list[table].Text, out column))
            {
                suffix = " RETURNING " + column;
                command.ReturnsIdentity = true;
            }
        }
        command.Sql = Rewrite(list, 0, list.Count, command, identity) + suffix;
        return commands;
    }

    /// <summary>Renders tokens start..end-1 as PostgreSQL, translating the functions and operators that differ.</summary>
    static string Rewrite(List<Token> t, int start, int end, PgCommand command, decimal? identity)
    {
        var sb = new StringBuilder();
        for (int i = start; i < end; i++)
        {
            Token k = t[i];
            string text;
            if (k.Kind == Kind.Word && i + 1 < end && t[i + 1].Is("("))
            {
                int close = Close(t, i + 1, end);
                List<string> args = Arguments(t, i + 2, close, command, identity);
                text = Function(k.Text.ToUpperInvariant(), args, i + 2);
                if (text != null)
                {
                    Append(sb, text);
                    i = close;
                    continue;
                }
            }
            switch (k.Kind)
            {
                case Kind.String:
                    text = "'" + k.Text.Replace("'", "''") + "'";
                    break;
                case Kind.Quoted:
                    text = Name(k.Text);
                    break;
                case Kind.Param:
                    int index = command.Parameters.FindIndex(p => string.Equals(p, k.Text, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        command.Parameters.Add(k.Text);
                        index = command.Parameters.Count - 1;
                    }
                    text = "$" + (index + 1);
                    break;
                // A plus becomes string concatenation only when a string literal stands right
                // beside it, so two string columns or parameters stay joined by +, unlike SQL
                // Server, which concatenates any two string operands.
                case Kind.Punct when k.Text == "+":
                    bool strings = (i > start && t[i - 1].Kind == Kind.String) || (i + 1 < end && t[i + 1].Kind == Kind.String);
                    text = strings ? "||" : "+";
                    break;
                default:
                    text = k.Text;
                    break;
            }
            Append(sb, text);
        }
        return sb.ToString();

        string Function(string name, List<string> args, int from)
        {
            switch (name)
            {
                case "ISNULL":
                    return "COALESCE(" + string.Join(", ", args) + ")";
                case "GETDATE":
                    return "LOCALTIMESTAMP(3)";
                // The value is whatever this session last read back from an INSERT and is kept
                // across batches, unlike SQL Server, where SCOPE_IDENTITY() covers only the
                // current batch or procedure.
                case "SCOPE_IDENTITY":
                    return "CAST(" + (identity.HasValue ? identity.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL") + " AS numeric(38,0))";
                // This gives a regclass or NULL rather than the integer object id that SQL Server
                // returns, so only whether the value is NULL carries over.
                case "OBJECT_ID":
                    return "to_regclass(" + args[0] + ")";
                case "CONVERT":
                    if (args.Count == 3)
                    {
                        // Only styles 101, 103 and 112 are known here and any other style throws,
                        // unlike SQL Server, which accepts many more styles.
                        string format = args[2].Trim() switch
                        {
                            "101" => "MM/DD/YYYY",
                            "103" => "DD/MM/YYYY",
                            "112" => "YYYYMMDD",
                            _ => throw new NotSupportedException("CONVERT style " + args[2])
                        };
                        return "to_char(" + args[1] + ", '" + format + "')";
                    }
                    return "CAST(" + args[1] + " AS " + CastType(t, from) + ")";
                default:
                    return null;
            }
        }
    }

    static void Append(StringBuilder sb, string text)
    {
        if (sb.Length > 0 && text != "." && text != "," && text != ")" && sb[sb.Length - 1] != '.' && sb[sb.Length - 1] != '(')
            sb.Append(' ');
        sb.Append(text);
    }

    static string Name(string name)
    {
        bool plain = name.Length > 0 && (char.IsLetter(name[0]) || name[0] == '_') && name.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
        return plain ? name : "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    }

    static int Close(List<Token> t, int open, int end)
    {
        int depth = 0;
        for (int i = open; i < end; i++)
        {
            if (t[i].Is("(")) depth++;
            else if (t[i].Is(")") && --depth == 0) return i;
        }
        throw new NotSupportedException("Unbalanced parentheses");
    }

    static List<string> Arguments(List<Token> t, int from, int to, PgCommand command, decimal? identity)
    {
        var args = new List<string>();
        int depth = 0, start = from;
        for (int i = from; i <= to; i++)
        {
            if (i == to || (depth == 0 && t[i].Is(",")))
            {
                if (i > start) args.Add(Rewrite(t, start, i, command, identity));
                start = i + 1;
                continue;
            }
            if (t[i].Is("(")) depth++;
            else if (t[i].Is(")")) depth--;
        }
        return args;
    }

    /// <summary>The type of a CONVERT (its first argument) as a PostgreSQL type.</summary>
    static string CastType(List<Token> t, int from)
    {
        string type = t[from].Text.ToUpperInvariant();
        string length = from + 3 < t.Count && t[from + 1].Is("(") ? t[from + 2].Text : null;
        switch (type)
        {
            case "INT": case "INTEGER": return "int";
            case "BIGINT": return "bigint";
            case "SMALLINT": case "TINYINT": return "smallint";
            case "BIT": return "boolean";
            case "FLOAT": case "REAL": return "double precision";
            case "DATETIME": case "SMALLDATETIME": case "DATETIME2": return "timestamp(3)";
            case "DATE": return "date";
            case "VARBINARY": case "BINARY": return "bytea";
            case "DECIMAL": case "NUMERIC": case "MONEY":
                return length == null ? "numeric" : "numeric(" + length + (t[from + 3].Is(",") ? "," + t[from + 4].Text : "") + ")";
            case "VARCHAR": case "NVARCHAR": case "CHAR": case "NCHAR":
                return length == null || length.Equals("MAX", StringComparison.OrdinalIgnoreCase) ? "varchar" : "varchar(" + length + ")";
            // A target type outside this list throws here, though SQL Server converts to it.
            default:
                throw new NotSupportedException("CONVERT to " + type);
        }
    }

    /// <summary>
    /// CREATE TABLE with SQL Server's types: character types become citext (compared without regard
    /// to case, as SQL Server's default collation does), bit boolean, varbinary bytea, datetime
    /// timestamp, IDENTITY an identity column, and a timestamp (rowversion) column a bigint that
    /// takes the next database-wide value on every insert and update.
    /// </summary>
    static string CreateTable(List<Token> t, Schema schema, List<PgCommand> commands)
    {
        string table = t[2].Text;
        int open = 3, close = Close(t, open, t.Count);
        var columns = new List<string>();
        int depth = 0, start = open + 1;
        for (int i = open + 1; i <= close; i++)
        {
            if (i == close || (depth == 0 && t[i].Is(",")))
            {
                columns.Add(Column(t.GetRange(start, i - start), table, schema, commands));
                start = i + 1;
                continue;
            }
            if (t[i].Is("(")) depth++;
            else if (t[i].Is(")")) depth--;
        }
        return "CREATE TABLE " + Name(table) + " (" + string.Join(", ", columns) + ")";
    }

    static string Column(List<Token> c, string table, Schema schema, List<PgCommand> commands)
    {
        if (c[0].Is("CONSTRAINT") || c[0].Is("PRIMARY") || c[0].Is("UNIQUE"))
            return string.Join(" ", c.Select(k => k.Kind == Kind.Quoted ? Name(k.Text) : k.Text));
        var sb = new StringBuilder(Name(c[0].Text));
        string type = c[1].Text.ToUpperInvariant();
        int i = 2;
        string args = "";
        if (i < c.Count && c[i].Is("("))
        {
            int close = Close(c, i, c.Count);
            args = "(" + string.Join("", c.Skip(i + 1).Take(close - i - 1).Select(k => k.Text)) + ")";
            i = close + 1;
        }
        switch (type)
        {
            case "NVARCHAR": case "VARCHAR": case "NCHAR": case "CHAR": case "NTEXT": case "TEXT": case "SYSNAME":
                sb.Append(" citext"); break;
            case "BIT": sb.Append(" boolean"); break;
            case "VARBINARY": case "BINARY": case "IMAGE": sb.Append(" bytea"); break;
            case "DATETIME": case "SMALLDATETIME": case "DATETIME2": sb.Append(" timestamp(3)"); break;
            case "TINYINT": sb.Append(" smallint"); break;
            case "MONEY": sb.Append(" numeric(19,4)"); break;
            case "FLOAT": sb.Append(" double precision"); break;
            // A rowversion column holds a bigint here and reaches clients as bigint, unlike SQL
            // Server, whose rowversion is binary(8).
            case "TIMESTAMP": case "ROWVERSION":
                sb.Append(" bigint NOT NULL DEFAULT nextval('mssql_rowversion')");
                commands.Add(new PgCommand
                {
                    Verb = "CREATE",
                    Sql = "CREATE TRIGGER " + table + "_rowversion BEFORE UPDATE ON " + Name(table) +
                          " FOR EACH ROW EXECUTE FUNCTION mssql_rowversion('" + c[0].Text.ToLowerInvariant() + "')"
                });
                break;
            default: sb.Append(" " + type.ToLowerInvariant() + args); break;
        }
        for (; i < c.Count; i++)
        {
            if (c[i].Is("IDENTITY"))
            {
                schema.Identity[table] = c[0].Text;
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY");
                if (i + 1 < c.Count && c[i + 1].Is("(")) i = Close(c, i + 1, c.Count);
                continue;
            }
            if (c[i].Is("CLUSTERED") || c[i].Is("NONCLUSTERED")) continue;
            sb.Append(' ').Append(c[i].Kind == Kind.String ? "'" + c[i].Text.Replace("'", "''") + "'" : c[i].Text);
        }
        return sb.ToString();
    }

    /// <summary>The identity columns of every CREATE TABLE in a script, whether or not it runs.</summary>
    public static void LearnTables(List<Statement> statements, Schema schema)
    {
        foreach (Statement s in statements)
        {
            if (s is IfElse branch)
            {
                LearnTables(new List<Statement> { branch.Then }, schema);
                if (branch.Else != null) LearnTables(new List<Statement> { branch.Else }, schema);
            }
            else if (s is Simple simple && simple.Tokens.Count > 2 && simple.Tokens[0].Is("CREATE") && simple.Tokens[1].Is("TABLE"))
                CreateTable(simple.Tokens, schema, new List<PgCommand>());
        }
    }

    /// <summary>A result column's name as the statement or the schema spells it (PostgreSQL folds it to lower case).</summary>
    public static string Spell(string name, List<Token> statement, Schema schema)
    {
        foreach (Token t in statement)
            if (t.IsName && string.Equals(t.Text, name, StringComparison.OrdinalIgnoreCase))
                return t.Text;
        string spelled;
        return schema.Spelling.TryGetValue(name, out spelled) ? spelled : name;
    }
}
