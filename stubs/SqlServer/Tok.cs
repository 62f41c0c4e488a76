// Stand-in for SQL Server: splits T-SQL text into tokens and tokens into statements (T-SQL needs no ';').
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL token. Kind: 'w' word, 'i' quoted name, 's' string, 'n' number, 'x' hex, 'v' variable, 'p' punctuation.</summary>
    internal class Tok
    {
        public char Kind;
        public string Text;

        public Tok(char kind, string text) { Kind = kind; Text = text; }

        public bool Is(string s)
        {
            return (Kind == 'w' || Kind == 'p') && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsName { get { return Kind == 'w' || Kind == 'i'; } }

        public string Upper { get { return Kind == 'w' ? Text.ToUpperInvariant() : ""; } }

        /// <summary>The token as SQLite reads it.</summary>
        public override string ToString()
        {
            switch (Kind)
            {
                case 'i': return "[" + Text.Replace("]", "]]") + "]";
                case 's': return "'" + Text.Replace("'", "''") + "'";
                case 'x': return "X'" + (Text.Length % 2 == 1 ? "0" : "") + Text + "'";
                case 'v': return Text.StartsWith("@@") ? Text : Text.ToLowerInvariant();
                case 'w': return Text.StartsWith("#") ? "[" + Text + "]" : Text;
                default: return Text;
            }
        }

        public static string Join(IEnumerable<Tok> tokens)
        {
            return string.Join(" ", tokens.Select(t => t.ToString()));
        }

        public static List<Tok> Split(string s)
        {
            List<Tok> list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int level = 0;
                    do
                    {
                        if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*') { level++; i += 2; }
                        else if (s[i] == '*' && i + 1 < s.Length && s[i + 1] == '/') { level--; i += 2; }
                        else i++;
                    } while (level > 0 && i < s.Length);
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    StringBuilder b = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == close) { if (i + 1 < s.Length && s[i + 1] == close) { b.Append(close); i += 2; continue; } i++; break; }
                        b.Append(s[i++]);
                    }
                    list.Add(new Tok(c == '\'' ? 's' : 'i', b.ToString()));
                    continue;
                }
                if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2;
                    while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                    list.Add(new Tok('x', s.Substring(start + 2, i - start - 2)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok('n', s.Substring(start, i - start)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '@' || s[i] == '$')) i++;
                    list.Add(new Tok(c == '@' ? 'v' : 'w', s.Substring(start, i - start)));
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||" || two == "+=" || two == "-=")
                {
                    list.Add(new Tok('p', two));
                    i += 2;
                    continue;
                }
                list.Add(new Tok('p', c.ToString()));
                i++;
            }
            return list;
        }
    }

    /// <summary>A parsed statement: "simple" (Tokens), "block" (Body), "try" (Body, Else = catch), "if"/"while" (Tokens = condition).</summary>
    internal class Stmt
    {
        public string Kind = "simple";
        public List<Tok> Tokens;
        public List<Stmt> Body;
        public Stmt Then, Else;
    }

    internal partial class Engine
    {
        private static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "DECLARE", "SET", "IF", "BEGIN", "WHILE", "EXEC",
            "EXECUTE", "PRINT", "RETURN", "USE", "TRUNCATE", "RAISERROR", "THROW", "COMMIT", "ROLLBACK", "GRANT", "DENY", "REVOKE",
            "GO", "BREAK", "CONTINUE", "SAVE", "GOTO"
        };

        private static Stmt Parse(List<Tok> t, ref int i)
        {
            Tok first = t[i];
            bool tran = i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION") || t[i + 1].Is("DISTRIBUTED"));
            if (first.Is("BEGIN") && !tran)
            {
                bool tryOrCatch = i + 1 < t.Count && (t[i + 1].Is("TRY") || t[i + 1].Is("CATCH"));
                Stmt block = new Stmt { Kind = "block", Body = new List<Stmt>() };
                i += tryOrCatch ? 2 : 1;
                while (i < t.Count && !t[i].Is("END"))
                {
                    if (t[i].Is(";")) { i++; continue; }
                    block.Body.Add(Parse(t, ref i));
                }
                if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the batch: END expected.");
                i += tryOrCatch ? 2 : 1;
                if (tryOrCatch && i + 1 < t.Count && t[i].Is("BEGIN") && t[i + 1].Is("CATCH"))
                {
                    block.Kind = "try";
                    block.Else = Parse(t, ref i);
                }
                return block;
            }
            if (first.Is("IF") || first.Is("WHILE"))
            {
                i++;
                int start = i;
                i = EndOf(t, i, true);
                Stmt s = new Stmt { Kind = first.Is("IF") ? "if" : "while", Tokens = t.GetRange(start, i - start) };
                if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near '" + t[t.Count - 1].Text + "'.");
                s.Then = Parse(t, ref i);
                int after = i;
                while (after < t.Count && t[after].Is(";")) after++;
                if (s.Kind == "if" && after < t.Count && t[after].Is("ELSE"))
                {
                    i = after + 1;
                    s.Else = Parse(t, ref i);
                }
                return s;
            }
            int begin = i;
            i = EndOf(t, i, false);
            return new Stmt { Tokens = t.GetRange(begin, i - begin) };
        }

        /// <summary>Where the statement (or IF/WHILE condition) that starts at s ends.</summary>
        private static int EndOf(List<Tok> t, int s, bool condition)
        {
            string first = condition ? "" : t[s].Upper;
            if ((first == "CREATE" || first == "ALTER") && s + 1 < t.Count
                && new[] { "PROC", "PROCEDURE", "FUNCTION", "TRIGGER", "VIEW" }.Any(w => t[s + 1].Is(w)))
            {
                int go = t.FindIndex(s, k => k.Kind == 'w' && k.Is("GO"));
                return go < 0 ? t.Count : go;
            }
            int depth = 0, cases = 0;
            bool seenSelect = false, seenSet = false;
            for (int j = condition ? s : s + 1; j < t.Count; j++)
            {
                Tok k = t[j];
                if (k.Kind == 'p')
                {
                    if (k.Text == "(") depth++;
                    else if (k.Text == ")") depth--;
                    else if (k.Text == ";" && depth == 0) return j;
                    continue;
                }
                if (k.Kind != 'w') continue;
                string u = k.Upper;
                if (u == "CASE") { cases++; continue; }
                if (u == "END") { if (cases > 0) { cases--; continue; } if (depth == 0) return j; continue; }
                if (depth > 0) continue;
                if (u == "ELSE" && cases == 0) return j;
                if (u == "VALUES") seenSelect = true;
                if (!StartWords.Contains(u) || (condition && j == s)) continue;
                string prev = t[j - 1].Upper;
                if ((prev == "ON" && (u == "DELETE" || u == "UPDATE")) || first == "GRANT" || first == "DENY" || first == "REVOKE") continue;
                if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || prev == "FOR")) continue;
                if ((first == "INSERT" || first == "WITH") && !seenSelect && (u == "SELECT" || u == "EXEC" || u == "EXECUTE" || (first == "WITH" && (u == "INSERT" || u == "UPDATE" || u == "DELETE"))))
                {
                    seenSelect = true;
                    continue;
                }
                if (u == "SET" && ((first == "UPDATE" && !seenSet) || first == "ALTER" || prev == "DELETE" || prev == "UPDATE")) { seenSet = true; continue; }
                if (u == "IF" && first == "DROP" && j + 1 < t.Count && t[j + 1].Is("EXISTS")) continue;
                // ALTER TABLE t DROP COLUMN / DROP CONSTRAINT / ALTER COLUMN is one statement
                if (first == "ALTER" && (u == "DROP" || u == "ALTER") && j + 1 < t.Count && (t[j + 1].Is("COLUMN") || t[j + 1].Is("CONSTRAINT"))) continue;
                return j;
            }
            return t.Count;
        }
    }
}
