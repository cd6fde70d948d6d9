// A stand-in for SQL Server that speaks TDS and runs statements on PostgreSQL: reads T-SQL and rewrites it for PostgreSQL.
using System.Text;

namespace SqlServer;

enum TokKind { Word, Quoted, String, Number, Variable, Symbol, Raw }

/// <summary>One T-SQL token; Space tells whether white space or a comment stood before it.</summary>
sealed class Tok
{
	public TokKind Kind;
	public string Text;
	public bool Space;

	public Tok(TokKind kind, string text, bool space = true) { Kind = kind; Text = text; Space = space; }

	public bool Is(string word) => Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
	public bool IsAny(params string[] words) => Kind == TokKind.Word && words.Any(w => string.Equals(Text, w, StringComparison.OrdinalIgnoreCase));
	public bool IsSym(string s) => Kind == TokKind.Symbol && Text == s;
	public bool IsName => Kind is TokKind.Word or TokKind.Quoted;
	public string Upper => Kind == TokKind.Word ? Text.ToUpperInvariant() : "";
	public override string ToString() => TSql.Join(new[] { this });
}

abstract class Stmt { }
sealed class SimpleStmt : Stmt { public List<Tok> Toks; }
sealed class BlockStmt : Stmt { public List<Stmt> Body = new(); }
sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }

/// <summary>What a rewrite needs to know: the database's names and the session's values.</summary>
interface IRewriteContext
{
	Catalog Catalog { get; }
	string SpecialValue(string name);
}

/// <summary>One PostgreSQL statement made from a T-SQL one; Variables name its $1, $2, ... in order.</summary>
sealed class PgStatement
{
	public string Text;
	public List<string> Variables = new();
	public bool ReturnsIdentity;
}

static class TSql
{
	static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase)
	{
		"ADD","ALL","ALTER","AND","ANY","AS","ASC","AUTHORIZATION","BACKUP","BEGIN","BETWEEN","BREAK","BROWSE","BULK","BY",
		"CASCADE","CASE","CHECK","CHECKPOINT","CLOSE","CLUSTERED","COALESCE","COLLATE","COLUMN","COMMIT","COMPUTE","CONSTRAINT",
		"CONTAINS","CONTINUE","CONVERT","CREATE","CROSS","CURRENT","CURRENT_DATE","CURRENT_TIME","CURRENT_TIMESTAMP",
		"CURRENT_USER","CURSOR","DATABASE","DBCC","DEALLOCATE","DECLARE","DEFAULT","DELETE","DENY","DESC","DISTINCT",
		"DISTRIBUTED","DOUBLE","DROP","ELSE","END","ESCAPE","EXCEPT","EXEC","EXECUTE","EXISTS","EXIT","EXTERNAL","FETCH",
		"FILE","FILLFACTOR","FOR","FOREIGN","FREETEXT","FROM","FULL","FUNCTION","GOTO","GRANT","GROUP","HAVING","HOLDLOCK",
		"IDENTITY","IF","IN","INDEX","INNER","INSERT","INTERSECT","INTO","IS","JOIN","KEY","KILL","LEFT","LIKE","ILIKE",
		"LINENO","MERGE","NATIONAL","NOCHECK","NONCLUSTERED","NOT","NULL","NULLIF","OF","OFF","OFFSETS","ON","OPEN",
		"OPTION","OR","ORDER","OUTER","OVER","PERCENT","PIVOT","PLAN","PRIMARY","PRINT","PROC","PROCEDURE","PUBLIC",
		"RAISERROR","READ","REFERENCES","REPLICATION","RESTORE","RESTRICT","RETURN","REVERT","REVOKE","RIGHT","ROLLBACK",
		"ROWCOUNT","RULE","SAVE","SCHEMA","SELECT","SESSION_USER","SET","SETUSER","SHUTDOWN","SOME","STATISTICS",
		"SYSTEM_USER","TABLE","TABLESAMPLE","TEXTSIZE","THEN","TO","TOP","TRAN","TRANSACTION","TRIGGER","TRUNCATE","UNION",
		"UNIQUE","UNPIVOT","UPDATE","USE","USER","VALUES","VARYING","VIEW","WAITFOR","WHEN","WHERE","WHILE","WITH",
		"OUTPUT","RETURNING","LIMIT","CAST","TIES","NOLOCK"
	};

	// ---------------------------------------------------------------- tokens

	public static List<Tok> Lex(string sql)
	{
		var toks = new List<Tok>();
		int i = 0, n = sql.Length;
		bool space = true;
		while (i < n)
		{
			char c = sql[i];
			if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
			if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; space = true; continue; }
			if (c == '/' && i + 1 < n && sql[i + 1] == '*')
			{
				int depth = 0;
				do
				{
					if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
					else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
					else i++;
				} while (depth > 0 && i < n);
				space = true;
				continue;
			}
			int start = i;
			Tok tok;
			if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; tok = new Tok(TokKind.String, ReadQuoted(sql, ref i, '\'', '\'')); }
			else if (c == '\'') tok = new Tok(TokKind.String, ReadQuoted(sql, ref i, '\'', '\''));
			else if (c == '[') tok = new Tok(TokKind.Quoted, ReadQuoted(sql, ref i, '[', ']'));
			else if (c == '"') tok = new Tok(TokKind.Quoted, ReadQuoted(sql, ref i, '"', '"'));
			else if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
			{
				i += 2;
				while (i < n && Uri.IsHexDigit(sql[i])) i++;
				tok = new Tok(TokKind.Raw, $"'\\x{sql.Substring(start + 2, i - start - 2)}'::bytea");
			}
			else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
			{
				while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
				if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
				{
					i += 2;
					while (i < n && char.IsDigit(sql[i])) i++;
				}
				tok = new Tok(TokKind.Number, sql.Substring(start, i - start));
			}
			else if (c == '@' || c == '#' || IsWordChar(c))
			{
				i++;
				while (i < n && (IsWordChar(sql[i]) || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
				string word = sql.Substring(start, i - start);
				tok = c == '@' ? new Tok(TokKind.Variable, word) : c == '#' ? new Tok(TokKind.Quoted, word) : new Tok(TokKind.Word, word);
			}
			else
			{
				string two = i + 1 < n ? sql.Substring(i, 2) : "";
				if (two is "<>" or "!=" or ">=" or "<=" or "!<" or "!>" or "::" or "+=" or "-=" or "*=" or "/=") i += 2; else i++;
				tok = new Tok(TokKind.Symbol, sql.Substring(start, i - start));
			}
			tok.Space = space;
			space = false;
			toks.Add(tok);
		}
		return toks;
	}

	static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

	static string ReadQuoted(string sql, ref int i, char open, char close)
	{
		var sb = new StringBuilder();
		i++;
		while (i < sql.Length)
		{
			if (sql[i] == close)
			{
				if (i + 1 < sql.Length && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
				i++;
				return sb.ToString();
			}
			sb.Append(sql[i++]);
		}
		throw new SqlError(105, $"Unclosed quotation mark after the character string '{sb}'.", 15);
	}

	public static string Join(IEnumerable<Tok> toks)
	{
		var sb = new StringBuilder();
		foreach (var t in toks)
		{
			if (sb.Length > 0 && t.Space) sb.Append(' ');
			switch (t.Kind)
			{
				case TokKind.Quoted: sb.Append('"').Append(t.Text.Replace("\"", "\"\"")).Append('"'); break;
				case TokKind.String: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
				default: sb.Append(t.Text); break;
			}
		}
		return sb.ToString();
	}

	/// <summary>Splits a script on lines holding only GO.</summary>
	public static List<string> SplitGo(string script)
	{
		var batches = new List<string>();
		var sb = new StringBuilder();
		foreach (var line in script.Split('\n'))
		{
			if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { batches.Add(sb.ToString()); sb.Clear(); }
			else sb.Append(line).Append('\n');
		}
		batches.Add(sb.ToString());
		return batches.Where(b => !string.IsNullOrWhiteSpace(b)).ToList();
	}

	// ---------------------------------------------------------------- statements

	public static List<Stmt> Parse(List<Tok> toks)
	{
		var list = new List<Stmt>();
		int i = 0;
		while (i < toks.Count)
		{
			if (toks[i].IsSym(";")) { i++; continue; }
			list.Add(ParseOne(toks, ref i));
		}
		return list;
	}

	static Stmt ParseOne(List<Tok> toks, ref int i)
	{
		var t = toks[i];
		if (t.Is("BEGIN") && !(i + 1 < toks.Count && toks[i + 1].IsAny("TRAN", "TRANSACTION", "DISTRIBUTED")))
		{
			var block = new BlockStmt();
			i++;
			// BEGIN TRY and BEGIN CATCH are rejected here as unsupported, unlike SQL Server, which
			// runs TRY...CATCH blocks.
			if (i < toks.Count && toks[i].IsAny("TRY", "CATCH")) throw Unsupported("BEGIN " + toks[i].Text.ToUpperInvariant());
			while (true)
			{
				if (i >= toks.Count) throw new SqlError(102, "Incorrect syntax near 'BEGIN'.", 15);
				if (toks[i].IsSym(";")) { i++; continue; }
				if (toks[i].Is("END")) { i++; break; }
				block.Body.Add(ParseOne(toks, ref i));
			}
			return block;
		}
		if (t.Is("IF") || t.Is("WHILE"))
		{
			i++;
			int end = EndOfStatement(toks, i, t.Upper);
			var cond = toks.GetRange(i, end - i);
			i = end;
			if (i >= toks.Count || cond.Count == 0) throw new SqlError(102, $"Incorrect syntax near '{t.Text}'.", 15);
			var body = ParseOne(toks, ref i);
			if (t.Is("WHILE")) return new WhileStmt { Cond = cond, Body = body };
			var stmt = new IfStmt { Cond = cond, Then = body };
			int j = i;
			while (j < toks.Count && toks[j].IsSym(";")) j++;
			if (j < toks.Count && toks[j].Is("ELSE")) { i = j + 1; stmt.Else = ParseOne(toks, ref i); }
			return stmt;
		}
		if (t.IsAny("ELSE", "END")) throw new SqlError(156, $"Incorrect syntax near the keyword '{t.Upper}'.", 15);
		int stop = EndOfStatement(toks, i + 1, t.Upper);
		var simple = new SimpleStmt { Toks = toks.GetRange(i, stop - i) };
		i = stop;
		return simple;
	}

	/// <summary>Where the statement that began with the keyword lead ends: at ';', at END or ELSE, or where the next statement begins.</summary>
	static int EndOfStatement(List<Tok> toks, int j, string lead)
	{
		int n = toks.Count;
		if ((lead == "CREATE" || lead == "ALTER") && j < n)
		{
			int k = j;
			if (toks[k].Is("OR") && k + 1 < n) k += 2;
			if (k < n && toks[k].IsAny("PROC", "PROCEDURE", "VIEW", "FUNCTION", "TRIGGER")) return n;
		}
		int depth = 0, caseDepth = 0;
		bool seenSet = false, seenInsertSource = false, cteMain = false;
		for (; j < n; j++)
		{
			var tok = toks[j];
			if (tok.IsSym("(")) { depth++; continue; }
			if (tok.IsSym(")")) { depth--; continue; }
			if (depth > 0) continue;
			if (tok.IsSym(";")) return j;
			if (tok.Kind != TokKind.Word) continue;
			string u = tok.Upper;
			string prev = j > 0 ? toks[j - 1].Upper : "";
			string next = j + 1 < n ? toks[j + 1].Upper : "";
			if (u == "CASE") { caseDepth++; continue; }
			if (u == "END") { if (caseDepth > 0) { caseDepth--; continue; } return j; }
			if (caseDepth > 0) continue;
			switch (u)
			{
				case "ELSE":
					return j;
				case "SELECT":
					if (prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT") continue;
					if (lead == "INSERT" && !seenInsertSource) { seenInsertSource = true; continue; }
					if (lead == "WITH" && !cteMain) { cteMain = true; continue; }
					if (lead == "DECLARE" && prev == "FOR") continue;
					return j;
				case "VALUES":
					if (lead == "INSERT") seenInsertSource = true;
					continue;
				case "INSERT": case "UPDATE": case "DELETE":
					if (lead is "GRANT" or "DENY" or "REVOKE" || (lead is "CREATE" or "ALTER" && prev is "ON" or "FOR" or "OF")) continue;
					if (lead == "WITH" && !cteMain) { cteMain = true; continue; }
					return j;
				case "SET":
					if (lead == "UPDATE" && !seenSet) { seenSet = true; continue; }
					if (lead is "CREATE" or "ALTER" && prev is "DELETE" or "UPDATE") continue;
					return j;
				case "EXEC": case "EXECUTE":
					if (lead == "INSERT" && !seenInsertSource) { seenInsertSource = true; continue; }
					return j;
				case "DECLARE": case "IF": case "WHILE": case "BEGIN": case "RETURN": case "PRINT": case "USE": case "COMMIT":
				case "ROLLBACK": case "SAVE": case "RAISERROR": case "THROW": case "TRUNCATE": case "GOTO": case "BREAK":
				case "CONTINUE": case "GRANT": case "DBCC": case "CHECKPOINT":
					return j;
				case "CREATE": case "ALTER": case "DROP":
					if (next is "TABLE" or "VIEW" or "PROC" or "PROCEDURE" or "FUNCTION" or "TRIGGER" or "INDEX" or "UNIQUE" or "CLUSTERED"
						or "NONCLUSTERED" or "DATABASE" or "SCHEMA" or "TYPE" or "SEQUENCE" or "STATISTICS" or "OR" or "LOGIN" or "USER" or "ROLE")
						return j;
					continue;
				case "WITH":
					if (j + 2 < n && toks[j + 1].IsName && !toks[j + 1].IsAny("CHECK", "NOCHECK", "TIES") && (toks[j + 2].Is("AS") || toks[j + 2].IsSym("(")))
						return j;
					continue;
			}
		}
		return n;
	}

	public static SqlError Unsupported(string what) =>
		new(40517, $"Keyword or statement option '{what}' is not supported in this version of SQL Server.", 16);

	// ---------------------------------------------------------------- types

	/// <summary>Reads a T-SQL type at toks[i] (name with optional (n), (p,s) or (MAX)); returns the tokens after it.</summary>
	public static int ReadType(List<Tok> toks, int i, out string name, out int? size, out int? scale)
	{
		name = toks[i].Text; size = null; scale = null;
		i++;
		if (name.Equals("double", StringComparison.OrdinalIgnoreCase) && i < toks.Count && toks[i].Is("PRECISION")) { name = "float"; i++; }
		if (i < toks.Count && toks[i].Is("VARYING")) { name = name.StartsWith("n", StringComparison.OrdinalIgnoreCase) ? "nvarchar" : "varchar"; i++; }
		if (i + 2 < toks.Count && toks[i].IsSym("("))
		{
			if (toks[i + 1].Is("MAX")) { size = -1; return i + 3; }
			if (toks[i + 1].Kind == TokKind.Number)
			{
				size = int.Parse(toks[i + 1].Text);
				if (toks[i + 2].IsSym(",") && i + 4 < toks.Count) { scale = int.Parse(toks[i + 3].Text); return i + 5; }
				return i + 3;
			}
		}
		return i;
	}

	/// <summary>The PostgreSQL type for a T-SQL one; column says it is a table column.</summary>
	public static string PgType(string name, int? size, int? scale, bool column)
	{
		switch (name.ToLowerInvariant())
		{
			case "bit": return "boolean";
			case "tinyint": return "dbo.tinyint";
			case "smallint": return "smallint";
			case "int": case "integer": return "integer";
			case "bigint": return "bigint";
			case "real": return "real";
			case "float": return size is > 0 and <= 24 ? "real" : "double precision";
			case "decimal": case "numeric": case "dec": return size == null ? "numeric(18,0)" : $"numeric({size},{scale ?? 0})";
			case "money": return "numeric(19,4)";
			case "smallmoney": return "numeric(10,4)";
			case "char": case "nchar": case "character": return size == -1 ? "text" : $"char({size ?? 1})";
			case "varchar": case "nvarchar": return size == null ? (column ? "varchar(1)" : "varchar") : size == -1 ? "text" : $"varchar({size})";
			case "text": case "ntext": case "xml": case "sql_variant": return "text";
			case "sysname": return "varchar(128)";
			case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
			// PostgreSQL's timestamptz keeps the instant but not the offset it was written with,
			// unlike SQL Server's datetimeoffset, which keeps the offset.
			case "datetimeoffset": return "timestamptz";
			case "date": return "date";
			case "time": return "time";
			case "uniqueidentifier": return "uuid";
			case "binary": case "varbinary": case "image": case "rowversion": case "timestamp": return "bytea";
			default: throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {name}.", 16);
		}
	}

	static Tok Raw(string text, bool space = true) => new(TokKind.Raw, text, space);

	// ---------------------------------------------------------------- rewriting

	/// <summary>Rewrites one T-SQL statement into the PostgreSQL statements that do its work.</summary>
	public static List<PgStatement> Rewrite(List<Tok> source, IRewriteContext ctx)
	{
		var toks = source.Select(t => new Tok(t.Kind, t.Text, t.Space)).ToList();
		var extra = new List<string>();
		RewriteDdl(toks, extra, ctx);
		if (toks.Count == 0) return extra.Select(e => new PgStatement { Text = e }).ToList();
		RewriteCasts(toks);
		RewriteDateParts(toks);
		RewriteNames(toks, ctx);
		RewriteFunctions(toks, ctx);
		RewriteTop(toks);
		var stmt = new PgStatement();
		for (int i = 0; i < toks.Count; i++)
		{
			if (toks[i].Kind != TokKind.Variable) continue;
			string name = toks[i].Text.ToLowerInvariant();
			int index = stmt.Variables.IndexOf(name);
			if (index < 0) { stmt.Variables.Add(name); index = stmt.Variables.Count - 1; }
			toks[i] = Raw("$" + (index + 1), toks[i].Space);
		}
		if (toks[0].Is("INSERT"))
		{
			int k = toks[1].Is("INTO") ? 2 : 1;
			string table = null;
			while (k < toks.Count && (toks[k].IsName || toks[k].IsSym("."))) { if (toks[k].IsName) table = toks[k].Text; k++; }
			if (table != null && ctx.Catalog.IdentityColumn(table) is string id && !toks.Any(t => t.IsAny("RETURNING", "OUTPUT")))
			{
				toks.Add(Raw("RETURNING"));
				toks.Add(new Tok(TokKind.Quoted, id));
				stmt.ReturnsIdentity = true;
			}
		}
		stmt.Text = Join(toks);
		var result = new List<PgStatement> { stmt };
		result.AddRange(extra.Select(e => new PgStatement { Text = e }));
		return result;
	}

	static int MatchParen(List<Tok> toks, int open)
	{
		int depth = 0;
		for (int i = open; i < toks.Count; i++)
		{
			if (toks[i].IsSym("(")) depth++;
			else if (toks[i].IsSym(")") && --depth == 0) return i;
		}
		throw new SqlError(102, "Incorrect syntax near '('.", 15);
	}

	/// <summary>Splits toks[from..to) on commas at depth 0.</summary>
	static List<(int Start, int End)> SplitCommas(List<Tok> toks, int from, int to)
	{
		var parts = new List<(int, int)>();
		int depth = 0, start = from;
		for (int i = from; i < to; i++)
		{
			if (toks[i].IsSym("(")) depth++;
			else if (toks[i].IsSym(")")) depth--;
			else if (depth == 0 && toks[i].IsSym(",")) { parts.Add((start, i)); start = i + 1; }
		}
		parts.Add((start, to));
		return parts;
	}

	/// <summary>CREATE TABLE, ALTER TABLE, CREATE INDEX, DROP INDEX and TRUNCATE in PostgreSQL's words.</summary>
	static void RewriteDdl(List<Tok> toks, List<string> extra, IRewriteContext ctx)
	{
		if (toks.Count < 3) return;
		if (toks[0].Is("CREATE") && toks[1].Is("TABLE"))
		{
			int open = toks.FindIndex(t => t.IsSym("("));
			if (open < 0) return;
			int close = MatchParen(toks, open);
			QuoteNewNames(toks, 2, open);
			string table = toks.Take(open).Last(t => t.IsName).Text;
			var items = new List<List<Tok>>();
			foreach (var (s, e) in SplitCommas(toks, open + 1, close))
			{
				var item = toks.GetRange(s, e - s);
				if (item.Count == 0) continue;
				if (item[0].IsAny("CONSTRAINT", "PRIMARY", "FOREIGN", "UNIQUE", "CHECK")) items.Add(Constraint(item));
				else if (item[0].Is("INDEX")) continue;
				else items.Add(ColumnDefinition(item, table, extra));
			}
			var result = toks.Take(open + 1).ToList();
			if (table.StartsWith('#')) result.Insert(1, Raw("TEMP"));
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) result.Add(new Tok(TokKind.Symbol, ",", false));
				result.AddRange(items[i]);
			}
			result.Add(new Tok(TokKind.Symbol, ")", false));
			Replace(toks, result);
			return;
		}
		if (toks[0].Is("ALTER") && toks[1].Is("TABLE"))
		{
			int k = 2;
			while (k < toks.Count && (toks[k].IsName || toks[k].IsSym("."))) { if (toks[k].IsAny("WITH", "ADD", "ALTER", "DROP", "CHECK", "NOCHECK")) break; k++; }
			string table = toks[k - 1].Text;
			var head = toks.Take(k).ToList();
			if (k < toks.Count && toks[k].Is("WITH") && k + 1 < toks.Count && toks[k + 1].IsAny("CHECK", "NOCHECK")) k += 2;
			if (k >= toks.Count) return;
			// ALTER TABLE ... CHECK or NOCHECK CONSTRAINT becomes no statement at all here. SQL
			// Server turns checking of the named constraints on or off.
			if (toks[k].IsAny("CHECK", "NOCHECK")) { toks.Clear(); return; }
			var result = new List<Tok>(head);
			if (toks[k].Is("ADD"))
			{
				var parts = SplitCommas(toks, k + 1, toks.Count);
				foreach (var (s, e) in parts)
				{
					var item = toks.GetRange(s, e - s);
					if (item.Count == 0) continue;
					if (result.Count > head.Count) result.Add(new Tok(TokKind.Symbol, ",", false));
					int forAt = item.FindIndex(t => t.Is("FOR"));
					int defaultAt = item.FindIndex(t => t.Is("DEFAULT"));
					if (defaultAt >= 0 && forAt > defaultAt && item[0].IsAny("CONSTRAINT", "DEFAULT"))
					{
						result.Add(Raw("ALTER COLUMN"));
						result.Add(item[forAt + 1]);
						result.Add(Raw("SET DEFAULT"));
						result.AddRange(item.GetRange(defaultAt + 1, forAt - defaultAt - 1));
					}
					else if (item[0].IsAny("CONSTRAINT", "PRIMARY", "FOREIGN", "UNIQUE", "CHECK"))
					{
						result.Add(Raw("ADD"));
						result.AddRange(Constraint(item));
					}
					else
					{
						result.Add(Raw("ADD"));
						result.AddRange(ColumnDefinition(item, table, extra));
					}
				}
			}
			else if (toks[k].Is("ALTER") && k + 2 < toks.Count && toks[k + 1].Is("COLUMN"))
			{
				// the column's type changes through a helper that drops and recreates the views that use it
				string column = toks[k + 2].Kind == TokKind.Word ? ctx.Catalog.Fix(toks[k + 2].Text) ?? toks[k + 2].Text : toks[k + 2].Text;
				string tableName = head.Last(t => t.IsName).Kind == TokKind.Word ? ctx.Catalog.Fix(table) ?? table : table;
				int after = ReadType(toks, k + 3, out var name, out var size, out var scale);
				var tail = toks.Skip(after).ToList();
				string target = $"ALTER TABLE dbo.{QuoteName(tableName)} ALTER COLUMN {QuoteName(column)}";
				if (tail.Count >= 2 && tail[0].Is("NOT") && tail[1].Is("NULL")) extra.Add(target + " SET NOT NULL");
				else if (tail.Count >= 1 && tail[0].Is("NULL")) extra.Add(target + " DROP NOT NULL");
				Replace(toks, new List<Tok> { Raw($"SELECT dbo.alter_column_type({Literal(tableName)}, {Literal(column)}, {Literal(PgType(name, size, scale, true))})") });
				return;
			}
			else result.AddRange(toks.Skip(k));
			Replace(toks, result);
			return;
		}
		if (toks[0].Is("CREATE") && toks.Take(4).Any(t => t.Is("INDEX")))
		{
			var result = new List<Tok>();
			int onCount = 0;
			for (int i = 0; i < toks.Count; i++)
			{
				var t = toks[i];
				if (t.IsAny("CLUSTERED", "NONCLUSTERED")) continue;
				if (t.Is("WITH") && i + 1 < toks.Count && toks[i + 1].IsSym("(")) { i = MatchParen(toks, i + 1); continue; }
				if (t.Is("ON") && ++onCount > 1) { i++; if (i + 1 < toks.Count && toks[i + 1].IsSym("(")) i = MatchParen(toks, i + 1); continue; }
				result.Add(t);
			}
			Replace(toks, result);
			return;
		}
		if (toks[0].Is("DROP") && toks[1].Is("INDEX"))
		{
			int k = 2;
			if (toks[k].Is("IF")) k += 2;
			var head = toks.Take(k).ToList();
			var names = toks.Skip(k).TakeWhile(t => !t.Is("ON")).Where(t => t.IsName).ToList();
			head.Add(names.Last());
			Replace(toks, head);
			return;
		}
		if (toks[0].Is("TRUNCATE"))
			toks.Add(Raw("RESTART IDENTITY"));
		for (int i = 1; i + 1 < toks.Count; i++)
			if (toks[i].Is("INTO") && toks[0].Is("SELECT") && toks[i + 1].Text.StartsWith('#')) toks.Insert(++i, Raw("TEMP"));
		if (toks[0].Is("CREATE") && toks[1].Is("VIEW"))
			QuoteNewNames(toks, 2, toks.FindIndex(t => t.Is("AS") || t.IsSym("(")));
	}

	static void Replace(List<Tok> toks, List<Tok> with) { toks.Clear(); toks.AddRange(with); }
	static string Literal(string s) => "'" + s.Replace("'", "''") + "'";
	static string QuoteName(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";

	/// <summary>A name being created keeps the case it is written in.</summary>
	static void QuoteNewNames(List<Tok> toks, int from, int to)
	{
		for (int i = from; i < to && i < toks.Count; i++)
			if (toks[i].Kind == TokKind.Word && !toks[i].Is("dbo")) toks[i] = new Tok(TokKind.Quoted, toks[i].Text, toks[i].Space);
	}

	/// <summary>A table constraint without CLUSTERED, ASC/DESC in key lists, WITH (...) and ON [filegroup].</summary>
	static List<Tok> Constraint(List<Tok> item)
	{
		var result = new List<Tok>();
		bool foreign = item.Any(t => t.Is("FOREIGN"));
		int depth = 0;
		for (int i = 0; i < item.Count; i++)
		{
			var t = item[i];
			if (t.IsSym("(")) depth++;
			if (t.IsSym(")")) depth--;
			if (t.IsAny("CLUSTERED", "NONCLUSTERED")) continue;
			if (!foreign && depth > 0 && t.IsAny("ASC", "DESC")) continue;
			if (depth == 0 && t.Is("WITH") && i + 1 < item.Count && item[i + 1].IsSym("(")) { i = MatchParen(item, i + 1); continue; }
			if (depth == 0 && t.Is("ON") && i + 1 < item.Count && !item[i + 1].IsAny("DELETE", "UPDATE")) { i++; continue; }
			if (depth == 0 && t.Is("NOT") && i + 2 < item.Count && item[i + 1].Is("FOR") && item[i + 2].Is("REPLICATION")) { i += 2; continue; }
			result.Add(t);
		}
		return result;
	}

	/// <summary>A column: its type in PostgreSQL's words, IDENTITY as an identity column, rowversion kept by a trigger.</summary>
	static List<Tok> ColumnDefinition(List<Tok> item, string table, List<string> extra)
	{
		QuoteNewNames(item, 0, 1);
		var result = new List<Tok> { item[0] };
		if (item.Count < 2) return result;
		// Computed columns (name AS expression) are rejected here, unlike SQL Server, which
		// supports them.
		if (item[1].Is("AS")) throw Unsupported("computed column");
		int i = ReadType(item, 1, out var name, out var size, out var scale);
		bool rowVersion = name.Equals("rowversion", StringComparison.OrdinalIgnoreCase) || name.Equals("timestamp", StringComparison.OrdinalIgnoreCase);
		string type = PgType(name, size, scale, true);
		// text compares without regard to case, as SQL Server's default collation does: citext, its length checked as varchar(n) checks it
		var length = System.Text.RegularExpressions.Regex.Match(type, @"^varchar\((\d+)\)$");
		if (type == "text" || length.Success) type = "citext" + (length.Success ? $" CHECK (dbo.check_length({QuoteName(item[0].Text)}, {length.Groups[1].Value}))" : "");
		result.Add(Raw(type));
		if (rowVersion)
		{
			result.Add(Raw("NOT NULL DEFAULT dbo.newrowversion()"));
			extra.Add($"CREATE TRIGGER \"{table}_{item[0].Text}_rowversion\" BEFORE UPDATE ON \"{table}\" FOR EACH ROW EXECUTE FUNCTION dbo.set_rowversion('{item[0].Text.Replace("'", "''")}')");
			i = item.Count;
		}
		for (; i < item.Count; i++)
		{
			var t = item[i];
			if (t.Is("IDENTITY"))
			{
				string seed = "1", step = "1";
				if (i + 1 < item.Count && item[i + 1].IsSym("("))
				{
					int close = MatchParen(item, i + 1);
					var parts = Join(item.GetRange(i + 2, close - i - 2)).Split(',');
					if (parts.Length == 2) { seed = parts[0].Trim(); step = parts[1].Trim(); }
					i = close;
				}
				result.Add(Raw($"GENERATED BY DEFAULT AS IDENTITY (START WITH {seed} INCREMENT BY {step})"));
				continue;
			}
			if (t.IsAny("CLUSTERED", "NONCLUSTERED", "ROWGUIDCOL", "SPARSE")) continue;
			if (t.Is("COLLATE")) { i++; continue; }
			if (t.Is("NOT") && i + 2 < item.Count && item[i + 1].Is("FOR") && item[i + 2].Is("REPLICATION")) { i += 2; continue; }
			result.Add(t);
		}
		return result;
	}

	/// <summary>CONVERT(type, x[, style]) and CAST(x AS type) with PostgreSQL's types.</summary>
	static void RewriteCasts(List<Tok> toks)
	{
		for (int i = 0; i < toks.Count - 1; i++)
		{
			var t = toks[i];
			if (!toks[i + 1].IsSym("(")) continue;
			if (t.IsAny("CONVERT", "TRY_CONVERT"))
			{
				int close = MatchParen(toks, i + 1);
				int afterType = ReadType(toks, i + 2, out var name, out var size, out var scale);
				if (afterType >= close || !toks[afterType].IsSym(",")) continue;
				var args = SplitCommas(toks, afterType + 1, close);
				var expr = toks.GetRange(args[0].Start, args[0].End - args[0].Start);
				string pg = PgType(name, size, scale, false);
				var replacement = new List<Tok>();
				if (args.Count > 1 && (pg.StartsWith("varchar") || pg.StartsWith("char") || pg == "text"))
				{
					replacement.Add(Raw("dbo.convert_style(", t.Space));
					replacement.AddRange(expr);
					replacement.Add(Raw(",", false));
					replacement.AddRange(toks.GetRange(args[1].Start, args[1].End - args[1].Start));
					replacement.Add(Raw(")", false));
				}
				else
				{
					// When the target is not a string type, a style argument is dropped here. SQL
					// Server uses it, for example to read a date string in a given format.
					// TRY_CONVERT also becomes a plain CAST, which raises an error on bad input
					// where SQL Server returns NULL.
					replacement.Add(Raw("CAST(", t.Space));
					replacement.AddRange(expr);
					replacement.Add(Raw("AS " + pg + ")"));
				}
				toks.RemoveRange(i, close - i + 1);
				toks.InsertRange(i, replacement);
			}
			else if (t.IsAny("CAST", "TRY_CAST"))
			{
				int close = MatchParen(toks, i + 1);
				int depth = 0, asAt = -1;
				for (int k = i + 2; k < close; k++)
				{
					if (toks[k].IsSym("(")) depth++;
					else if (toks[k].IsSym(")")) depth--;
					else if (depth == 0 && toks[k].Is("AS")) asAt = k;
				}
				if (asAt < 0) continue;
				ReadType(toks, asAt + 1, out var name, out var size, out var scale);
				// TRY_CAST becomes a plain CAST, so a value that cannot be converted raises an
				// error instead of giving NULL as it does in SQL Server.
				toks[i] = Raw("CAST", t.Space);
				toks.RemoveRange(asAt + 1, close - asAt - 1);
				toks.Insert(asAt + 1, Raw(PgType(name, size, scale, false)));
				toks[asAt] = Raw("AS");
			}
		}
	}

	/// <summary>DATEADD(day, ...) and its kin take the part as a string: dateadd('day', ...).</summary>
	static void RewriteDateParts(List<Tok> toks)
	{
		for (int i = 0; i + 2 < toks.Count; i++)
			if (toks[i].IsAny("DATEADD", "DATEPART", "DATEDIFF", "DATENAME", "DATEDIFF_BIG") && toks[i + 1].IsSym("(") && toks[i + 2].IsName)
				toks[i + 2] = new Tok(TokKind.String, toks[i + 2].Text.ToLowerInvariant(), toks[i + 2].Space);
	}

	/// <summary>
	/// Names in PostgreSQL's quotes with the case the database has them in: [x] always, bare names that are
	/// tables, views or columns of the database, and bare aliases (AS Total). Statements on the system views are left alone.
	/// </summary>
	static void RewriteNames(List<Tok> toks, IRewriteContext ctx)
	{
		Catalog catalog = null;
		// a.b.c and a..c: the database part goes
		for (int i = 0; i + 3 < toks.Count; i++)
		{
			if (!toks[i].IsName || !toks[i + 1].IsSym(".")) continue;
			if (toks[i + 2].IsSym(".") && toks[i + 3].IsName) { toks.RemoveRange(i, 3); continue; }
			if (toks[i + 2].IsName && i + 4 < toks.Count && toks[i + 3].IsSym(".") && toks[i + 4].IsName && (i == 0 || !toks[i - 1].IsSym(".")))
				toks.RemoveRange(i, 2);
		}
		bool system = toks.Any(t => t.IsAny("sys", "information_schema", "pg_catalog", "sysdatabases", "sysobjects"));
		var aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		for (int i = 1; i < toks.Count; i++)
			if (toks[i - 1].Is("AS") && toks[i].Kind == TokKind.Word && !Reserved.Contains(toks[i].Text))
				aliases[toks[i].Text] = toks[i].Text;
		for (int i = 0; i < toks.Count; i++)
		{
			var t = toks[i];
			if (t.Kind == TokKind.Quoted) continue;
			if (t.Kind != TokKind.Word || Reserved.Contains(t.Text)) continue;
			if (i > 0 && (toks[i - 1].IsAny("CONSTRAINT", "INDEX") || (toks[i - 1].IsName && i > 1 && toks[i - 2].Is("DROP") && toks[i - 1].Is("INDEX"))))
			{
				toks[i] = new Tok(TokKind.Quoted, t.Text, t.Space);
				continue;
			}
			bool call = i + 1 < toks.Count && toks[i + 1].IsSym("(") && !(i > 0 && toks[i - 1].IsAny("INTO", "TABLE", "REFERENCES", "ON", "VIEW", "JOIN", "FROM", "UPDATE"));
			if (call) continue;
			if (aliases.TryGetValue(t.Text, out var alias)) { toks[i] = new Tok(TokKind.Quoted, alias, t.Space); continue; }
			if (system) continue;
			if (i >= 2 && toks[i - 1].IsSym(".") && toks[i - 2].IsAny("sys", "information_schema", "pg_catalog")) continue;
			catalog ??= ctx.Catalog;
			if (catalog.Fix(t.Text) is string fixedName) toks[i] = new Tok(TokKind.Quoted, fixedName, t.Space);
		}
	}

	/// <summary>T-SQL functions and keywords PostgreSQL spells otherwise.</summary>
	static void RewriteFunctions(List<Tok> toks, IRewriteContext ctx)
	{
		for (int i = 0; i < toks.Count; i++)
		{
			var t = toks[i];
			bool call = i + 1 < toks.Count && toks[i + 1].IsSym("(");
			if (t.Kind == TokKind.Variable && t.Text.StartsWith("@@"))
			{
				toks[i] = Raw(ctx.SpecialValue(t.Text.Substring(2).ToUpperInvariant()), t.Space);
				continue;
			}
			if (t.Kind != TokKind.Word) continue;
			switch (t.Upper)
			{
				case "SCOPE_IDENTITY" when call && i + 2 < toks.Count && toks[i + 2].IsSym(")"):
					toks.RemoveRange(i + 1, 2);
					toks[i] = Raw(ctx.SpecialValue("IDENTITY"), t.Space);
					break;
				case "ISNULL" when call: toks[i] = Raw("COALESCE", t.Space); break;
				case "CHAR" when call: case "NCHAR" when call: toks[i] = Raw("chr", t.Space); break;
				// LIKE always matches without regard to case here. SQL Server follows the
				// collation, so a case-sensitive collation there would make LIKE case-sensitive.
				case "LIKE": toks[i] = Raw("ILIKE", t.Space); break;
				case "CURRENT_TIMESTAMP": toks[i] = Raw("LOCALTIMESTAMP", t.Space); break;
				// COLLATE and the collation name after it are removed, so an explicit collation
				// never changes a comparison or sort here as it does in SQL Server.
				case "COLLATE": toks.RemoveRange(i, Math.Min(2, toks.Count - i)); i--; break;
				// Table hints are removed, so no lock or index hint has any effect here, unlike in
				// SQL Server.
				case "WITH" when call && i + 2 < toks.Count && toks[i + 2].IsAny("NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK", "NOWAIT", "XLOCK", "SERIALIZABLE", "REPEATABLEREAD", "READCOMMITTED", "INDEX", "FORCESEEK"):
					toks.RemoveRange(i, MatchParen(toks, i + 1) - i + 1);
					i--;
					break;
				case "CROSS" when i + 1 < toks.Count && toks[i + 1].Is("APPLY"):
					// CROSS APPLY (SELECT ...) -> CROSS JOIN LATERAL (SELECT ...); a join in parentheses needs no LATERAL
					toks[i] = Raw(Subquery(toks, i + 2) ? "CROSS JOIN LATERAL" : "CROSS JOIN", t.Space);
					toks.RemoveAt(i + 1);
					break;
				case "OUTER" when i + 2 < toks.Count && toks[i + 1].Is("APPLY") && toks[i + 2].IsSym("("):
					{
						// OUTER APPLY (...) AS x -> LEFT JOIN LATERAL (...) AS x ON true
						toks[i] = Raw(Subquery(toks, i + 2) ? "LEFT JOIN LATERAL" : "LEFT JOIN", t.Space);
						toks.RemoveAt(i + 1);
						int k = MatchParen(toks, i + 1) + 1;
						if (k < toks.Count && toks[k].Is("AS")) k++;
						if (k < toks.Count && toks[k].IsName) k++;
						toks.Insert(k, Raw("ON true"));
						break;
					}
				case "NOLOCK" when i > 0 && toks[i - 1].IsSym("(") && i + 1 < toks.Count && toks[i + 1].IsSym(")"):
					toks.RemoveRange(i - 1, 3);
					i -= 2;
					break;
			}
		}
	}

	static bool Subquery(List<Tok> toks, int open) => open + 1 < toks.Count && toks[open].IsSym("(") && toks[open + 1].IsAny("SELECT", "WITH");

	/// <summary>SELECT TOP (n) ... becomes SELECT ... LIMIT n at the end of the same (sub)query.</summary>
	static void RewriteTop(List<Tok> toks)
	{
		for (int i = 0; i < toks.Count; i++)
		{
			if (!toks[i].Is("TOP") || i == 0) continue;
			int s = i - 1;
			if (toks[s].IsAny("DISTINCT", "ALL")) s--;
			if (s < 0 || !toks[s].Is("SELECT")) continue;
			int end;
			List<Tok> count;
			if (toks[i + 1].IsSym("(")) { end = MatchParen(toks, i + 1); count = toks.GetRange(i + 1, end - i); }
			else { end = i + 1; count = new List<Tok> { toks[i + 1] }; }
			bool percent = end + 1 < toks.Count && toks[end + 1].Is("PERCENT");
			int removeTo = end + (percent ? 1 : 0);
			if (removeTo + 2 < toks.Count && toks[removeTo + 1].Is("WITH") && toks[removeTo + 2].Is("TIES")) removeTo += 2;
			toks.RemoveRange(i, removeTo - i + 1);
			// With PERCENT, the whole TOP clause is removed and no LIMIT is added, so every row
			// comes back, where SQL Server returns only that share of rows. WITH TIES is also
			// dropped, so rows tied with the last one past n are not added as SQL Server would add
			// them.
			if (percent) continue;
			int depth = 0, k = i;
			for (; k < toks.Count; k++)
			{
				if (toks[k].IsSym("(")) depth++;
				else if (toks[k].IsSym(")")) { if (depth == 0) break; depth--; }
				else if (depth == 0 && (toks[k].IsSym(";") || toks[k].IsAny("UNION", "EXCEPT", "INTERSECT", "FOR"))) break;
			}
			var limit = new List<Tok> { Raw("LIMIT") };
			limit.AddRange(count.Select(c => new Tok(c.Kind, c.Text, c.Space)));
			toks.InsertRange(k, limit);
		}
	}
}
