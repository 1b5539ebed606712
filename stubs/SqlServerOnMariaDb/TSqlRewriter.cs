// Stands in for SQL Server's own reading of T-SQL: turns the T-SQL that LINQ to SQL writes into
// MariaDB SQL. String literals are copied unchanged.
namespace SqlServerOnMariaDb
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class TSqlRewriter
    {
        /// <summary>
        /// [x] becomes `x`; SELECT TOP (n) becomes LIMIT n at the end of that SELECT's parenthesis
        /// scope; CONVERT(type, expr) becomes CAST(expr AS type); SCOPE_IDENTITY() and @@IDENTITY
        /// become LAST_INSERT_ID(), @@ROWCOUNT becomes ROW_COUNT(), DEFAULT VALUES becomes
        /// VALUES (); the statements of a batch,
        /// which T-SQL separates by a blank line, are ended with ';'.
        /// </summary>
        public static string Rewrite(string sql)
        {
            var statements = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                switch (sql[i])
                {
                    case '\'':
                        i = LiteralEnd(sql, i) - 1;
                        break;
                    case '[':
                        i = sql.IndexOf(']', i);
                        break;
                    case '(':
                        depth++;
                        break;
                    case ')':
                        depth--;
                        break;
                    case '\n':
                        int next = i + 1;
                        while (next < sql.Length && (sql[next] == ' ' || sql[next] == '\t' || sql[next] == '\r'))
                        {
                            next++;
                        }
                        if (depth == 0 && next < sql.Length && sql[next] == '\n')
                        {
                            statements.Add(sql.Substring(start, i - start));
                            start = i = next;
                        }
                        break;
                }
            }
            statements.Add(sql.Substring(start));
            return string.Join(";\n", statements.Where(s => s.Trim().Length > 0).Select(s =>
            {
                int position = 0;
                return Scope(s, ref position);
            }));
        }

        /// <summary>
        /// Rewrites from position up to the ')' that closes the scope (left unread) or the end.
        /// </summary>
        private static string Scope(string sql, ref int i)
        {
            var text = new StringBuilder();
            string limit = null;
            while (i < sql.Length && sql[i] != ')')
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = LiteralEnd(sql, i);
                    text.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == '[')
                {
                    // A ']]' inside brackets, which T-SQL reads as one ']' in the name, ends the
                    // name at its first ']' here.
                    int end = sql.IndexOf(']', i);
                    text.Append('`').Append(sql, i + 1, end - i - 1).Append('`');
                    i = end + 1;
                }
                else if (c == '(')
                {
                    i++;
                    text.Append('(').Append(Scope(sql, ref i)).Append(')');
                    i++;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@')
                {
                    int end = i;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_' || sql[end] == '@'))
                    {
                        end++;
                    }
                    string word = sql.Substring(i, end - i).ToUpperInvariant();
                    i = end;
                    if (word == "@@IDENTITY")
                    {
                        text.Append("LAST_INSERT_ID()");
                    }
                    else if (word == "@@ROWCOUNT")
                    {
                        text.Append("ROW_COUNT()");
                    }
                    else if (word == "SCOPE_IDENTITY")
                    {
                        text.Append("LAST_INSERT_ID");
                    }
                    else if (word == "DEFAULT" && Regex.IsMatch(sql.Substring(i), @"^\s+VALUES\b", RegexOptions.IgnoreCase))
                    {
                        text.Append("VALUES ()");
                        i = sql.IndexOf("VALUES", i, System.StringComparison.OrdinalIgnoreCase) + 6;
                    }
                    else if ((word == "TOP" || word == "CONVERT") && NextIsOpening(sql, ref i))
                    {
                        i++;
                        if (word == "TOP")
                        {
                            limit = Scope(sql, ref i).Trim();
                            i++;
                            while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                            {
                                i++;
                            }
                        }
                        else
                        {
                            int comma = CommaAtDepth0(sql, i);
                            string type = sql.Substring(i, comma - i);
                            i = comma + 1;
                            text.Append("CAST(").Append(Scope(sql, ref i).Trim()).Append(" AS ").Append(CastType(type)).Append(')');
                            i++;
                        }
                    }
                    else
                    {
                        text.Append(sql, end - word.Length, word.Length);
                    }
                }
                else
                {
                    text.Append(c);
                    i++;
                }
            }
            if (limit != null)
            {
                text.Append(" LIMIT ").Append(limit);
            }
            return text.ToString();
        }

        private static bool NextIsOpening(string sql, ref int i)
        {
            int next = i;
            while (next < sql.Length && char.IsWhiteSpace(sql[next]))
            {
                next++;
            }
            if (next < sql.Length && sql[next] == '(')
            {
                i = next;
                return true;
            }
            return false;
        }

        private static int CommaAtDepth0(string sql, int i)
        {
            for (int depth = 0; sql[i] != ',' || depth > 0; i++)
            {
                depth += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
            }
            return i;
        }

        /// <summary>
        /// Index just past a '...' literal starting at i ('' stands for one quote inside it).
        /// </summary>
        private static int LiteralEnd(string sql, int i)
        {
            for (i++; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                {
                    if (i + 1 < sql.Length && sql[i + 1] == '\'')
                    {
                        i++;
                    }
                    else
                    {
                        return i + 1;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// The MariaDB CAST target of a T-SQL type.
        /// </summary>
        private static string CastType(string type)
        {
            Match match = Regex.Match(type.Trim(), @"^(\w+)\s*(\(.*\))?$");
            switch (match.Groups[1].Value.ToUpperInvariant())
            {
                case "INT":
                case "BIGINT":
                case "SMALLINT":
                    return "SIGNED";
                case "TINYINT":
                case "BIT":
                    return "UNSIGNED";
                case "DECIMAL":
                    return "DECIMAL" + match.Groups[2].Value;
                case "FLOAT":
                case "REAL":
                    return "DOUBLE";
                case "NVARCHAR":
                case "VARCHAR":
                case "NCHAR":
                case "CHAR":
                    return "CHAR";
                case "DATETIME":
                case "DATETIME2":
                    return "DATETIME(3)";
                default:
                    return type.Trim();
            }
        }
    }
}
