// A stand-in for SQL Server that speaks TDS and runs statements on PostgreSQL: one client's session.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServer;

sealed class Variable
{
	public TdsType Type;
	public object Value;
	public Variable(TdsType type, object value) { Type = type; Value = type.Coerce(value); }
}

/// <summary>The variables of a batch or of a procedure call, and how it returned.</summary>
sealed class Scope
{
	public readonly Dictionary<string, Variable> Variables = new(StringComparer.OrdinalIgnoreCase);
	public bool Returned;
	public int ReturnStatus;
}

sealed class Session : IRewriteContext
{
	readonly TcpClient client;
	readonly TdsStream tds;
	readonly int spid;
	NpgsqlConnection pg;
	string database, loginDatabase, user = "";
	TdsWriter w = new();
	bool inProcedure, noCount, breakLoop;
	int tranCount;
	long transactionId;
	object lastIdentity;
	long rowCount;

	public Session(TcpClient client, int spid)
	{
		this.client = client;
		this.spid = spid;
		tds = new TdsStream(client.GetStream());
	}

	public Catalog Catalog => Catalog.Get(database);

	public string SpecialValue(string name) => name switch
	{
		"IDENTITY" => lastIdentity == null ? "CAST(NULL AS numeric(38,0))" : $"CAST({Convert.ToString(lastIdentity, CultureInfo.InvariantCulture)} AS numeric(38,0))",
		"ROWCOUNT" => rowCount.ToString(CultureInfo.InvariantCulture),
		"TRANCOUNT" => tranCount.ToString(CultureInfo.InvariantCulture),
		"ERROR" => "0",
		"SPID" => spid.ToString(CultureInfo.InvariantCulture),
		"VERSION" => "'Microsoft SQL Server 2019 (SQL Server stand-in on PostgreSQL)'",
		"SERVERNAME" or "SERVICENAME" => $"'{Program.ServerName}'",
		"LANGUAGE" => "'us_english'",
		"DATEFIRST" => "7",
		"FETCH_STATUS" => "-1",
		_ => "NULL"
	};

	public void Run()
	{
		try
		{
			while (true)
			{
				var message = tds.Read();
				if (message == null) break;
				var (type, status, data) = message.Value;
				w = new TdsWriter();
				switch (type)
				{
					case TdsStream.PreLogin: PreLogin(); tds.Write(TdsStream.Reply, w.ToArray()); continue;
					case TdsStream.Login7:
						bool ok = Login(data);
						tds.Write(TdsStream.Reply, w.ToArray());
						if (!ok) return;
						continue;
					case TdsStream.Attention: w.Done(TdsWriter.TokenDone, TdsWriter.DoneAttention, 0, 0); break;
					case TdsStream.Batch: Reset(status); Batch(data); break;
					case TdsStream.Rpc: Reset(status); Rpc(data); break;
					case TdsStream.TransactionManager: Reset(status); TransactionManager(data); break;
					default:
						w.Message(8016, 1, 16, $"The incoming tabular data stream (TDS) protocol stream is incorrect. Packet type {type} is not supported.");
						w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
						break;
				}
				tds.Write(TdsStream.Reply, w.ToArray());
			}
		}
		catch (IOException) { }
		catch (Exception e) { Console.Error.WriteLine($"[{spid}] session ended: {e}"); }
		finally
		{
			try { pg?.Dispose(); } catch { }
			client.Dispose();
		}
	}

	// ---------------------------------------------------------------- login

	void PreLogin()
	{
		// options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data
		var data = new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
		int offset = 5 * 5 + 1;
		var options = new (byte Token, int Length)[] { (0, 6), (1, 1), (2, 1), (3, 0), (4, 1) };
		foreach (var (token, length) in options)
		{
			w.Byte(token); w.Byte(offset >> 8); w.Byte(offset); w.Byte(length >> 8); w.Byte(length);
			offset += length;
		}
		w.Byte(0xFF);
		w.Bytes(data);
	}

	bool Login(byte[] data)
	{
		int packetSize = BitConverter.ToInt32(data, 8);
		string Field(int at)
		{
			int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2);
			return Encoding.Unicode.GetString(data, offset, length * 2);
		}
		// Only the user name and database are read from the login record. The password is never
		// checked, so any login naming an existing database gets in. SQL Server authenticates the
		// login first.
		user = Field(40);
		string requested = Field(68);
		if (requested.Length == 0) requested = "master";
		string actual = Program.FindDatabase(requested);
		if (actual == null)
		{
			Program.Trace(spid, "login", $"{user} -> {requested}: no such database");
			w.Message(4060, 1, 11, $"Cannot open database \"{requested}\" requested by the login. The login failed.");
			w.Message(18456, 1, 14, $"Login failed for user '{user}'.");
			w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
			return false;
		}
		Open(actual);
		loginDatabase = actual;
		if (packetSize >= 512 && packetSize <= 32767) tds.PacketSize = packetSize;
		w.EnvChange(1, actual, "master");
		w.Message(5701, 2, 0, $"Changed database context to '{actual}'.");
		w.EnvChangeBinary(7, TdsType.DefaultCollation, Array.Empty<byte>());
		w.EnvChange(2, "us_english", "");
		w.LoginAck();
		w.EnvChange(4, tds.PacketSize.ToString(), "4096");
		w.Done(TdsWriter.TokenDone, 0, 0, 0);
		Program.Trace(spid, "login", $"{user} -> {actual}");
		return true;
	}

	void Open(string actual)
	{
		pg?.Dispose();
		pg = new NpgsqlConnection(Program.ConnectionString(actual));
		pg.Open();
		Program.EnsureHelpers(pg, actual);
		database = actual;
	}

	/// <summary>A request flagged RESETCONNECTION: what sp_reset_connection does.</summary>
	void Reset(byte status)
	{
		// Only the open transaction, NOCOUNT, the last identity and the database are put back
		// here. SQL Server's sp_reset_connection also resets the other SET options and drops the
		// session's temporary tables.
		if ((status & 0x18) == 0) return;
		Program.Trace(spid, "reset", (status & 0x10) != 0 ? "keeping the transaction" : "");
		if ((status & 0x10) == 0 && tranCount > 0) { PgExecute("ROLLBACK"); tranCount = 0; }
		noCount = false;
		lastIdentity = null;
		if (database != loginDatabase) Open(loginDatabase);
	}

	// ---------------------------------------------------------------- requests

	void Batch(byte[] data)
	{
		var r = new TdsReader(data);
		r.SkipAllHeaders();
		string text = Encoding.Unicode.GetString(data, r.Position, data.Length - r.Position);
		inProcedure = false;
		bool failed = false;
		foreach (var batch in TSql.SplitGo(text))
			if (!Execute(batch, new Scope())) { failed = true; break; }
		w.Done(TdsWriter.TokenDone, failed ? TdsWriter.DoneError : 0, 0, 0);
	}

	/// <summary>Runs T-SQL text; false when it stopped on an error (already sent).</summary>
	bool Execute(string text, Scope scope)
	{
		Program.Trace(spid, "T-SQL", text);
		try
		{
			RunBlock(TSql.Parse(TSql.Lex(text)), scope);
			return true;
		}
		catch (HandledError) { return false; }
		catch (Exception e) when (e is not IOException)
		{
			SendError(e);
			return false;
		}
	}

	void SendError(Exception e)
	{
		var error = e switch
		{
			SqlError s => s,
			PostgresException p => Errors.Map(p, database, currentLead),
			OverflowException => new SqlError(8115, "Arithmetic overflow error converting expression to data type numeric."),
			NpgsqlException or InvalidCastException or FormatException => new SqlError(50000, e.Message),
			_ => new SqlError(50000, $"{e.GetType().Name}: {e.Message}")
		};
		Program.Trace(spid, "error", $"{error.Number}: {error.Message}");
		w.Message(error.Number, error.State, error.Class, error.Message);
		// When PostgreSQL fails a statement inside a transaction, the whole transaction is rolled
		// back and the count set to zero. In SQL Server, with XACT_ABORT off, most statement
		// errors, such as a duplicate key, end only that statement and leave the transaction open.
		if (e is PostgresException && tranCount > 0)
		{
			PgExecute("ROLLBACK");
			tranCount = 0;
			w.EnvChangeBinary(10, Array.Empty<byte>(), Descriptor());
		}
	}

	void Rpc(byte[] data)
	{
		var r = new TdsReader(data);
		r.SkipAllHeaders();
		while (!r.AtEnd)
		{
			int nameLength = r.UShort();
			string name = nameLength == 0xFFFF ? ProcName(r.UShort()) : r.Unicode(nameLength);
			r.UShort();
			var parameters = new List<(string Name, byte Status, TdsType Type, object Value)>();
			while (!r.AtEnd && r.Peek() is not (0x80 or 0xFF or 0xFE))
			{
				string pname = r.BVarChar();
				byte status = r.Byte();
				var type = TdsType.Read(r);
				parameters.Add((pname, status, type, type.ReadValue(r)));
			}
			bool last = r.AtEnd;
			if (!last) r.Byte();
			inProcedure = true;
			var outputs = new List<(int Ordinal, string Name, TdsType Type, object Value)>();
			int returnStatus = 0;
			bool failed = false;
			string bare = name.Replace("[", "").Replace("]", "");
			bare = bare.Substring(bare.LastIndexOf('.') + 1);
			try
			{
				if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
				{
					var scope = new Scope();
					for (int i = 2; i < parameters.Count; i++)
						scope.Variables[parameters[i].Name] = new Variable(parameters[i].Type, parameters[i].Value);
					if (!Execute((string)parameters[0].Value ?? "", scope)) failed = true;
					for (int i = 2; i < parameters.Count; i++)
						if ((parameters[i].Status & 1) != 0) outputs.Add((i, parameters[i].Name, parameters[i].Type, scope.Variables[parameters[i].Name].Value));
				}
				else if (bare.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) Reset(0x08);
				else
				{
					Program.Trace(spid, "RPC", name);
					var args = parameters.Select(p => new Argument { Name = p.Name.Length > 0 ? p.Name : null, Value = p.Value, Output = (p.Status & 1) != 0 }).ToList();
					returnStatus = CallProcedure(bare, args);
					for (int i = 0; i < args.Count; i++)
						if (args[i].Output) outputs.Add((i, parameters[i].Name, parameters[i].Type, parameters[i].Type.Coerce(args[i].Value)));
				}
			}
			catch (HandledError) { failed = true; }
			catch (Exception e) when (e is not IOException)
			{
				SendError(e);
				failed = true;
			}
			if (!failed)
			{
				w.ReturnStatus(returnStatus);
				foreach (var o in outputs) w.ReturnValue(o.Ordinal, o.Name, o.Type, o.Value);
			}
			w.Done(TdsWriter.TokenDoneProc, (failed ? TdsWriter.DoneError : 0) | (last ? 0 : TdsWriter.DoneMore), 0, 0);
		}
	}

	static string ProcName(int id) => id switch
	{
		10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare",
		_ => "sp_cursor" + id
	};

	void TransactionManager(byte[] data)
	{
		var r = new TdsReader(data);
		r.SkipAllHeaders();
		int request = r.UShort();
		try
		{
			switch (request)
			{
				case 5: r.Byte(); r.BVarChar(); BeginTransaction(); break;
				case 7:
					{
						r.BVarChar();
						byte flags = r.Byte();
						CommitTransaction();
						if ((flags & 1) != 0) BeginTransaction();
						break;
					}
				case 8:
					{
						r.BVarChar();
						byte flags = r.Byte();
						if (tranCount > 0) RollbackTransaction(null);
						else w.EnvChangeBinary(10, Array.Empty<byte>(), Descriptor());
						if ((flags & 1) != 0) BeginTransaction();
						break;
					}
				case 9: PgExecute("SAVEPOINT " + Quote(r.BVarChar())); break;
				default: throw TSql.Unsupported("distributed transaction");
			}
			w.Done(TdsWriter.TokenDone, 0, 0, 0);
		}
		catch (Exception e) when (e is not IOException)
		{
			SendError(e);
			w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
		}
	}

	byte[] Descriptor() => BitConverter.GetBytes(transactionId);

	void BeginTransaction()
	{
		if (tranCount++ > 0) return;
		PgExecute("BEGIN");
		transactionId++;
		w.EnvChangeBinary(8, Descriptor(), Array.Empty<byte>());
	}

	void CommitTransaction()
	{
		if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (--tranCount > 0) return;
		PgExecute("COMMIT");
		w.EnvChangeBinary(9, Array.Empty<byte>(), Descriptor());
	}

	void RollbackTransaction(string savepoint)
	{
		if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (savepoint != null) { PgExecute("ROLLBACK TO SAVEPOINT " + Quote(savepoint)); return; }
		tranCount = 0;
		PgExecute("ROLLBACK");
		w.EnvChangeBinary(10, Array.Empty<byte>(), Descriptor());
	}

	static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

	void PgExecute(string sql)
	{
		Program.Trace(spid, "pg", sql);
		using var cmd = new NpgsqlCommand(sql, pg);
		cmd.ExecuteNonQuery();
	}

	// ---------------------------------------------------------------- statements

	void RunBlock(List<Stmt> statements, Scope scope)
	{
		foreach (var s in statements)
		{
			if (scope.Returned || breakLoop) return;
			Run(s, scope);
		}
	}

	void Run(Stmt statement, Scope scope)
	{
		switch (statement)
		{
			case BlockStmt b: RunBlock(b.Body, scope); break;
			case IfStmt i:
				if (Condition(i.Cond, scope)) Run(i.Then, scope);
				else if (i.Else != null) Run(i.Else, scope);
				break;
			case WhileStmt wh:
				while (!scope.Returned && Condition(wh.Cond, scope))
				{
					Run(wh.Body, scope);
					if (breakLoop) { breakLoop = false; break; }
				}
				break;
			case SimpleStmt s: RunSimple(s.Toks, scope); break;
		}
	}

	void RunSimple(List<Tok> toks, Scope scope)
	{
		var t1 = toks.Count > 1 ? toks[1] : new Tok(TokKind.Symbol, "");
		switch (toks[0].Upper)
		{
			case "DECLARE": Declare(toks, scope); return;
			case "SET": Set(toks, scope); return;
			case "SELECT" when t1.Kind == TokKind.Variable && toks.Count > 2 && toks[2].IsSym("="): AssignSelect(toks, scope); return;
			case "RETURN":
				scope.ReturnStatus = toks.Count > 1 ? Convert.ToInt32(Evaluate(toks.Skip(1).ToList(), scope) ?? 0) : 0;
				scope.Returned = true;
				return;
			case "EXEC": case "EXECUTE": Exec(toks, scope); return;
			case "BEGIN": BeginTransaction(); return;
			case "COMMIT": CommitTransaction(); return;
			case "ROLLBACK":
				{
					var name = toks.Skip(1).FirstOrDefault(t => t.IsName && !t.IsAny("TRAN", "TRANSACTION", "WORK"));
					RollbackTransaction(name != null && savepoints.Contains(name.Text) ? name.Text : null);
					return;
				}
			case "SAVE":
				savepoints.Add(toks[2].Text);
				PgExecute("SAVEPOINT " + Quote(toks[2].Text));
				return;
			case "USE": Use(t1.Text); return;
			case "PRINT": w.Message(0, 1, 0, Convert.ToString(Evaluate(toks.Skip(1).ToList(), scope), CultureInfo.InvariantCulture) ?? ""); return;
			case "RAISERROR": RaiseError(toks, scope); return;
			case "THROW":
				{
					var parts = SplitArguments(toks, 1, toks.Count);
					if (parts.Count < 3) throw new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
					throw new SqlError(Convert.ToInt32(Evaluate(parts[0], scope)), Convert.ToString(Evaluate(parts[1], scope)), 16, Convert.ToInt32(Evaluate(parts[2], scope)));
				}
			case "BREAK": breakLoop = true; return;
			// CONTINUE does nothing here, so the rest of the loop body still runs. In SQL Server
			// it skips the remaining statements and goes back to the WHILE condition.
			case "CONTINUE": return;
			// These statements are accepted and ignored. WAITFOR returns at once instead of
			// waiting, and GRANT, DENY and REVOKE change no permissions, unlike SQL Server.
			case "DBCC": case "CHECKPOINT": case "GRANT": case "DENY": case "REVOKE": case "WAITFOR": return;
			case "CREATE" when t1.Is("DATABASE"):
				if (tranCount > 0) throw new SqlError(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
				Program.CreateDatabase(toks[2].Text);
				return;
			case "DROP" when t1.Is("DATABASE"):
				{
					if (tranCount > 0) throw new SqlError(226, "DROP DATABASE statement not allowed within multi-statement transaction.");
					int k = 2;
					if (toks[k].Is("IF") && toks[k + 1].Is("EXISTS")) { k += 2; if (Program.FindDatabase(toks[k].Text) == null) return; }
					foreach (var name in toks.Skip(k).Where(t => t.IsName))
					{
						if (name.Text.Equals(database, StringComparison.OrdinalIgnoreCase))
							throw new SqlError(3702, $"Cannot drop database \"{name.Text}\" because it is currently in use.");
						Program.DropDatabase(name.Text);
					}
					return;
				}
			case "CREATE" or "ALTER" when t1.IsAny("PROC", "PROCEDURE") || (t1.Is("OR") && toks[3].IsAny("PROC", "PROCEDURE")):
				Procedure.Store(this, toks, Join(toks));
				return;
			case "DROP" when t1.IsAny("PROC", "PROCEDURE"):
				Procedure.Drop(this, toks);
				return;
			case "CREATE" or "ALTER" when t1.IsAny("FUNCTION", "TRIGGER", "TYPE", "LOGIN", "USER", "ROLE", "SYNONYM", "DATABASE"):
				throw TSql.Unsupported(toks[0].Upper + " " + t1.Upper);
			case "ALTER" when t1.Is("VIEW"):
				{
					int asAt = toks.FindIndex(t => t.Is("AS"));
					var drop = TSql.Lex("DROP VIEW IF EXISTS");
					drop.AddRange(toks.GetRange(2, asAt - 2));
					var create = new List<Tok>(toks);
					create[0] = new Tok(TokKind.Word, "CREATE", false);
					Statement(drop, scope);
					Statement(create, scope);
					return;
				}
		}
		Statement(toks, scope);
	}

	/// <summary>Text of tokens as T-SQL (to keep a procedure's definition).</summary>
	static string Join(List<Tok> toks)
	{
		var sb = new StringBuilder();
		foreach (var t in toks)
		{
			if (sb.Length > 0 && t.Space) sb.Append(' ');
			sb.Append(t.Kind switch
			{
				TokKind.Quoted => "[" + t.Text.Replace("]", "]]") + "]",
				TokKind.String => "N'" + t.Text.Replace("'", "''") + "'",
				_ => t.Text
			});
		}
		return sb.ToString();
	}

	readonly HashSet<string> savepoints = new(StringComparer.OrdinalIgnoreCase);
	string currentLead = "";

	/// <summary>A statement PostgreSQL runs after the rewrite; its rows go to the client.</summary>
	void Statement(List<Tok> toks, Scope scope)
	{
		string lead = currentLead = toks[0].Upper;
		bool ddl = lead is "CREATE" or "ALTER" or "DROP" or "TRUNCATE" || (lead == "SELECT" && toks.Any(t => t.Is("INTO")));
		int curCmd = lead switch { "SELECT" or "WITH" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
		foreach (var statement in TSql.Rewrite(toks, this))
			Query(statement, scope, curCmd, reader =>
			{
				if (reader.FieldCount > 0) SendRows(reader);
				else
				{
					rowCount = Math.Max(0, reader.RecordsAffected);
					Done(curCmd, reader.RecordsAffected);
				}
			});
		if (ddl) Catalog.Invalidate(database);
	}

	/// <summary>Runs one rewritten statement with its variables as parameters.</summary>
	void Query(PgStatement statement, Scope scope, int curCmd, Action<NpgsqlDataReader> read)
	{
		using var cmd = new NpgsqlCommand(statement.Text, pg);
		foreach (var name in statement.Variables)
		{
			if (!scope.Variables.TryGetValue(name, out var v))
				throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
			cmd.Parameters.Add(new NpgsqlParameter { Value = v.Value ?? DBNull.Value, NpgsqlDbType = v.Type.PgType });
		}
		if (Program.Log)
			Program.Trace(spid, "pg", statement.Text + string.Concat(statement.Variables.Select((n, i) => $"{(i == 0 ? "  -- " : ", ")}${i + 1} {n} = {Convert.ToString(cmd.Parameters[i].Value, CultureInfo.InvariantCulture)}")));
		using var reader = cmd.ExecuteReader();
		if (statement.ReturnsIdentity)
		{
			while (reader.Read()) lastIdentity = reader.GetValue(0);
			rowCount = Math.Max(0, reader.RecordsAffected);
			Done(curCmd, reader.RecordsAffected);
			return;
		}
		do read(reader); while (reader.NextResult());
	}

	void Done(int curCmd, long count)
	{
		int status = TdsWriter.DoneMore | (count >= 0 && !noCount ? TdsWriter.DoneCount : 0);
		w.Done(inProcedure ? TdsWriter.TokenDoneInProc : TdsWriter.TokenDone, status, curCmd, Math.Max(0, count));
	}

	void SendRows(NpgsqlDataReader reader)
	{
		var schema = reader.GetColumnSchema();
		var rows = new List<object[]>();
		while (reader.Read())
		{
			var values = new object[reader.FieldCount];
			for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? null : Value(reader, i);
			rows.Add(values);
		}
		var columns = new List<(string, TdsType)>();
		for (int i = 0; i < schema.Count; i++)
		{
			var c = schema[i];
			string name = c.ColumnName == "?column?" ? "" : c.ColumnName;
			columns.Add((name, ResultType(c, rows, i)));
		}
		w.ColMetadata(columns);
		foreach (var row in rows) w.Row(columns, row);
		rowCount = rows.Count;
		Done(0xC1, rows.Count);
	}

	static object Value(NpgsqlDataReader reader, int i)
	{
		object v = reader.GetValue(i);
		return v switch
		{
			DateOnly d => d.ToDateTime(TimeOnly.MinValue),
			TimeOnly t => t.ToTimeSpan(),
			DateTimeOffset o => o.LocalDateTime,
			DateTime { Kind: DateTimeKind.Utc } u => u.ToLocalTime(),
			_ => v
		};
	}

	TdsType ResultType(Npgsql.Schema.NpgsqlDbColumn c, List<object[]> rows, int i)
	{
		switch (c.TypeOID)
		{
			case 16: return new TdsType { Code = TdsType.BitN, Length = 1 };
			case 21: return TdsType.Int(c.TableOID != 0 && Catalog.IsTinyInt(c.TableOID, c.ColumnAttributeNumber ?? 0) ? 1 : 2);
			case 23: return TdsType.Int(4);
			case 20: case 26: return TdsType.Int(8);
			case 700: return new TdsType { Code = TdsType.FltN, Length = 4 };
			case 701: return new TdsType { Code = TdsType.FltN, Length = 8 };
			case 1700:
				int scale = 0;
				foreach (var row in rows)
					if (row[i] is decimal d) scale = Math.Max(scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
				return TdsType.Decimal(38, scale);
			case 1114: case 1184: return new TdsType { Code = TdsType.DateTime2, Scale = 7 };
			case 1082: return new TdsType { Code = TdsType.Date };
			case 1083: return new TdsType { Code = TdsType.Time, Scale = 7 };
			case 2950: return new TdsType { Code = TdsType.Guid, Length = 16 };
			case 17: return new TdsType { Code = TdsType.BigVarBinary, Length = 0xFFFF };
			default: return TdsType.NVarCharMax();
		}
	}

	// ---------------------------------------------------------------- T-SQL control statements

	/// <summary>The value of an expression (the first column of SELECT (expr)).</summary>
	object Evaluate(List<Tok> expr, Scope scope)
	{
		if (expr.Count == 1)
		{
			var t = expr[0];
			if (t.Kind == TokKind.Variable && !t.Text.StartsWith("@@"))
				return scope.Variables.TryGetValue(t.Text, out var v) ? v.Value : throw new SqlError(137, $"Must declare the scalar variable \"{t.Text}\".", 15);
			if (t.Kind == TokKind.String) return t.Text;
			if (t.Kind == TokKind.Number) return decimal.Parse(t.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
			if (t.Is("NULL")) return null;
		}
		var toks = new List<Tok> { new(TokKind.Word, "SELECT"), new(TokKind.Symbol, "(") };
		toks.AddRange(expr);
		toks.Add(new Tok(TokKind.Symbol, ")"));
		object result = null;
		foreach (var statement in TSql.Rewrite(toks, this))
			Query(statement, scope, 0, reader => { if (reader.Read()) result = reader.IsDBNull(0) ? null : Value(reader, 0); });
		return result;
	}

	bool Condition(List<Tok> cond, Scope scope)
	{
		var expr = new List<Tok> { new(TokKind.Word, "CASE"), new(TokKind.Word, "WHEN") };
		expr.AddRange(cond);
		expr.AddRange(TSql.Lex("THEN 1 ELSE 0 END"));
		return Convert.ToInt32(Evaluate(expr, scope)) == 1;
	}

	static List<List<Tok>> SplitArguments(List<Tok> toks, int from, int to)
	{
		var parts = new List<List<Tok>>();
		var current = new List<Tok>();
		int depth = 0;
		for (int i = from; i < to; i++)
		{
			var t = toks[i];
			if (t.IsSym("(")) depth++;
			if (t.IsSym(")")) depth--;
			if (depth == 0 && t.IsSym(",")) { parts.Add(current); current = new List<Tok>(); continue; }
			current.Add(t);
		}
		if (current.Count > 0) parts.Add(current);
		return parts;
	}

	void Declare(List<Tok> toks, Scope scope)
	{
		foreach (var part in SplitArguments(toks, 1, toks.Count))
		{
			if (part.Count < 2 || part[0].Kind != TokKind.Variable) throw new SqlError(102, $"Incorrect syntax near '{TSql.Join(part)}'.", 15);
			int k = part[1].Is("AS") ? 2 : 1;
			if (part[k].IsAny("TABLE", "CURSOR")) throw TSql.Unsupported("DECLARE " + part[k].Upper);
			int after = TSql.ReadType(part, k, out var name, out var size, out var scale);
			var type = TdsType.FromName(name, size, scale);
			object value = after < part.Count && part[after].IsSym("=") ? Evaluate(part.Skip(after + 1).ToList(), scope) : null;
			scope.Variables[part[0].Text] = new Variable(type, value);
		}
	}

	void Set(List<Tok> toks, Scope scope)
	{
		if (toks[1].Kind == TokKind.Variable)
		{
			if (!scope.Variables.TryGetValue(toks[1].Text, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{toks[1].Text}\".", 15);
			var expr = toks.Skip(3).ToList();
			if (toks[2].Text is "+=" or "-=" or "*=" or "/=")
			{
				expr.Insert(0, new Tok(TokKind.Symbol, toks[2].Text.Substring(0, 1)));
				expr.Insert(0, toks[1]);
			}
			v.Value = v.Type.Coerce(Evaluate(expr, scope));
			return;
		}
		string option = toks[1].Upper;
		bool on = toks[^1].Is("ON");
		if (option == "NOCOUNT") noCount = on;
		else if (option == "IDENTITY_INSERT" && !on)
		{
			var table = toks.Skip(2).Last(t => t.IsName && !t.Is("OFF"));
			string name = Catalog.Fix(table.Text) ?? table.Text;
			if (Catalog.IdentityColumn(name) is string column)
				PgExecute($"SELECT setval(pg_get_serial_sequence('\"dbo\".{Quote(name).Replace("'", "''")}', '{column.Replace("'", "''")}'), COALESCE(MAX({Quote(column)}), 0) + 1, false) FROM dbo.{Quote(name)}");
		}
	}

	/// <summary>SELECT @a = x, @b = y FROM ...: the variables take the values of the last row.</summary>
	void AssignSelect(List<Tok> toks, Scope scope)
	{
		int depth = 0, end = toks.Count;
		for (int i = 1; i < toks.Count; i++)
		{
			if (toks[i].IsSym("(")) depth++;
			else if (toks[i].IsSym(")")) depth--;
			else if (depth == 0 && toks[i].IsAny("FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION")) { end = i; break; }
		}
		var targets = new List<Variable>();
		var select = new List<Tok> { toks[0] };
		foreach (var item in SplitArguments(toks, 1, end))
		{
			if (item.Count < 3 || item[0].Kind != TokKind.Variable || !item[1].IsSym("="))
				throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
			if (!scope.Variables.TryGetValue(item[0].Text, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{item[0].Text}\".", 15);
			targets.Add(v);
			if (select.Count > 1) select.Add(new Tok(TokKind.Symbol, ",", false));
			select.AddRange(item.Skip(2));
		}
		select.AddRange(toks.Skip(end));
		long rows = 0;
		foreach (var statement in TSql.Rewrite(select, this))
			Query(statement, scope, 0xC1, reader =>
			{
				while (reader.Read())
				{
					rows++;
					for (int i = 0; i < targets.Count; i++) targets[i].Value = targets[i].Type.Coerce(reader.IsDBNull(i) ? null : Value(reader, i));
				}
			});
		rowCount = rows;
	}

	void Use(string name)
	{
		string actual = Program.FindDatabase(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
		if (actual == database) return;
		// Switching databases rolls back an open transaction here. In SQL Server, USE inside a
		// transaction changes the database context and leaves the transaction open.
		if (tranCount > 0) { PgExecute("ROLLBACK"); tranCount = 0; }
		string old = database;
		Open(actual);
		w.EnvChange(1, actual, old);
		w.Message(5701, 2, 0, $"Changed database context to '{actual}'.");
	}

	void RaiseError(List<Tok> toks, Scope scope)
	{
		int open = toks.FindIndex(t => t.IsSym("("));
		int close = toks.FindLastIndex(t => t.IsSym(")"));
		var parts = SplitArguments(toks, open + 1, close);
		string message = Convert.ToString(Evaluate(parts[0], scope), CultureInfo.InvariantCulture) ?? "";
		int severity = parts.Count > 1 ? Convert.ToInt32(Evaluate(parts[1], scope)) : 16;
		int state = parts.Count > 2 ? Convert.ToInt32(Evaluate(parts[2], scope)) : 1;
		var args = parts.Skip(3).Select(p => Evaluate(p, scope)).ToList();
		int argIndex = 0;
		// Each placeholder is replaced by the plain text of its argument, ignoring width,
		// precision and flags. SQL Server's RAISERROR formats "%5d" or "%x" as printf would.
		message = System.Text.RegularExpressions.Regex.Replace(message, "%[-+ 0#]*[0-9]*(?:\\.[0-9]+)?[diuxXsS]", m => argIndex < args.Count ? Convert.ToString(args[argIndex++], CultureInfo.InvariantCulture) : m.Value);
		// A severity above 10 is thrown, which ends the rest of the batch or procedure here. In
		// SQL Server, RAISERROR with severity 11 to 18 outside a TRY block sends the error and
		// goes on with the next statement. A numeric first argument is also used as message text
		// here rather than looked up as a message number.
		if (severity > 10) throw new SqlError(50000, message, severity, state);
		w.Message(50000, state, 0, message);
	}

	// ---------------------------------------------------------------- procedures

	/// <summary>EXEC [@status =] procedure [@name =] value [OUTPUT], ... or EXEC ('sql').</summary>
	void Exec(List<Tok> toks, Scope scope)
	{
		int k = 1;
		string statusVariable = null;
		if (toks[k].Kind == TokKind.Variable && k + 1 < toks.Count && toks[k + 1].IsSym("=")) { statusVariable = toks[k].Text; k += 2; }
		if (toks[k].IsSym("("))
		{
			int close = toks.FindLastIndex(t => t.IsSym(")"));
			string sql = Convert.ToString(Evaluate(toks.GetRange(k + 1, close - k - 1), scope), CultureInfo.InvariantCulture);
			if (!Execute(sql, new Scope())) throw new HandledError();
			return;
		}
		string name = Procedure.ReadName(toks, ref k);
		var args = new List<Argument>();
		var sources = new List<Tok>();
		foreach (var part in SplitArguments(toks, k, toks.Count))
		{
			var a = new Argument();
			int p = 0;
			if (part.Count > 2 && part[0].Kind == TokKind.Variable && part[1].IsSym("=")) { a.Name = part[0].Text; p = 2; }
			var valueToks = part.Skip(p).ToList();
			if (valueToks.Count > 0 && valueToks[^1].IsAny("OUTPUT", "OUT")) { a.Output = true; valueToks.RemoveAt(valueToks.Count - 1); }
			Tok source = valueToks.Count == 1 && valueToks[0].Kind == TokKind.Variable ? valueToks[0] : null;
			if (valueToks.Count == 1 && valueToks[0].Is("DEFAULT")) a.Default = true;
			else a.Value = Evaluate(valueToks, scope);
			sources.Add(source);
			args.Add(a);
		}
		int status = CallProcedure(name, args);
		for (int i = 0; i < args.Count; i++)
			if (args[i].Output && sources[i] != null && scope.Variables.TryGetValue(sources[i].Text, out var v))
				v.Value = v.Type.Coerce(args[i].Value);
		if (statusVariable != null)
		{
			if (!scope.Variables.TryGetValue(statusVariable, out var sv)) throw new SqlError(137, $"Must declare the scalar variable \"{statusVariable}\".", 15);
			sv.Value = sv.Type.Coerce(status);
		}
	}

	/// <summary>Runs a stored procedure; output arguments get the values of their parameters; returns the status.</summary>
	int CallProcedure(string name, List<Argument> args)
	{
		var procedure = Procedure.Find(Catalog, name) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
		var scope = new Scope();
		bool named = args.Any(a => a.Name != null);
		var bound = new Argument[procedure.Parameters.Count];
		for (int i = 0; i < procedure.Parameters.Count; i++)
		{
			var p = procedure.Parameters[i];
			var a = named ? args.FirstOrDefault(x => string.Equals(x.Name?.TrimStart('@'), p.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)) : i < args.Count ? args[i] : null;
			object value;
			if (a != null && !a.Default) value = a.Value;
			else if (p.Default != null) value = Evaluate(p.Default, scope);
			else throw new SqlError(201, $"Procedure or function '{procedure.Name}' expects parameter '{p.Name}', which was not supplied.");
			scope.Variables[p.Name] = new Variable(p.Type, value);
			bound[i] = a;
		}
		if (named && args.FirstOrDefault(a => a.Name != null && !procedure.Parameters.Any(p => string.Equals(p.Name.TrimStart('@'), a.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase))) is Argument unknown)
			throw new SqlError(8145, $"{unknown.Name} is not a parameter for procedure {procedure.Name}.");
		bool wasInProcedure = inProcedure;
		inProcedure = true;
		try { RunBlock(procedure.Body, scope); }
		finally { inProcedure = wasInProcedure; breakLoop = false; }
		for (int i = 0; i < bound.Length; i++)
			if (bound[i] != null && bound[i].Output && procedure.Parameters[i].Output)
				bound[i].Value = scope.Variables[procedure.Parameters[i].Name].Value;
		return scope.ReturnStatus;
	}

	public object ScalarQuery(string sql, params object[] values)
	{
		using var cmd = new NpgsqlCommand(sql, pg);
		foreach (var v in values) cmd.Parameters.Add(new NpgsqlParameter { Value = v ?? DBNull.Value });
		return cmd.ExecuteScalar();
	}

	public void Invalidate() => Catalog.Invalidate(database);
}

/// <summary>An error already sent to the client, which ends the statements around it.</summary>
sealed class HandledError : Exception { }

sealed class Argument
{
	public string Name;
	public object Value;
	public bool Output, Default;
}

/// <summary>A stored procedure: kept as its T-SQL text in dbo.sqlstandin_procedures and run by the session.</summary>
sealed class Procedure
{
	public string Name;
	public List<(string Name, TdsType Type, List<Tok> Default, bool Output)> Parameters = new();
	public List<Stmt> Body;

	static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Procedure> parsed = new();

	public static Procedure Find(Catalog catalog, string name) =>
		catalog.Procedures.TryGetValue(name, out var text) ? parsed.GetOrAdd(text, Parse) : null;

	/// <summary>A (possibly qualified) name such as [dbo].[proc]: the last part; stops at the first part that no dot follows.</summary>
	public static string ReadName(List<Tok> toks, ref int k)
	{
		string name = null;
		while (k < toks.Count && toks[k].IsName)
		{
			name = toks[k++].Text;
			if (k < toks.Count && toks[k].IsSym(".")) k++;
			else break;
		}
		return name;
	}

	static Procedure Parse(string text)
	{
		var toks = TSql.Lex(text);
		int k = 1;
		if (toks[k].Is("OR")) k += 2;
		k++;
		var p = new Procedure();
		p.Name = ReadName(toks, ref k);
		int asAt = k;
		int depth = 0;
		for (; asAt < toks.Count; asAt++)
		{
			if (toks[asAt].IsSym("(")) depth++;
			else if (toks[asAt].IsSym(")")) depth--;
			else if (depth == 0 && toks[asAt].Is("AS") && !(asAt > 0 && toks[asAt - 1].Kind == TokKind.Variable)) break;
		}
		int from = k, to = asAt;
		if (from < to && toks[from].IsSym("(") && toks[to - 1].IsSym(")")) { from++; to--; }
		var withAt = toks.FindIndex(from, to - from, t => t.Is("WITH"));
		if (withAt >= 0) to = withAt;
		var forAt = toks.FindIndex(from, to - from, t => t.Is("FOR"));
		if (forAt >= 0) to = forAt;
		depth = 0;
		var part = new List<Tok>();
		void Flush()
		{
			if (part.Count == 0) return;
			int i = part[1].Is("AS") ? 2 : 1;
			i = TSql.ReadType(part, i, out var name, out var size, out var scale);
			List<Tok> dflt = null;
			bool output = false;
			for (; i < part.Count; i++)
			{
				if (part[i].IsSym("=")) { dflt = new List<Tok> { part[++i] }; if (part[i].IsSym("-")) dflt.Add(part[++i]); }
				else if (part[i].IsAny("OUTPUT", "OUT")) output = true;
			}
			p.Parameters.Add((part[0].Text, TdsType.FromName(name, size, scale), dflt, output));
			part = new List<Tok>();
		}
		for (int i = from; i < to; i++)
		{
			if (toks[i].IsSym("(")) depth++;
			if (toks[i].IsSym(")")) depth--;
			if (depth == 0 && toks[i].IsSym(",")) { Flush(); continue; }
			part.Add(toks[i]);
		}
		Flush();
		p.Body = TSql.Parse(toks.Skip(asAt + 1).ToList());
		return p;
	}

	/// <summary>CREATE / ALTER / CREATE OR ALTER PROCEDURE: checks the text and keeps it.</summary>
	public static void Store(Session session, List<Tok> toks, string text)
	{
		bool create = toks[0].Is("CREATE"), orAlter = toks[1].Is("OR");
		var procedure = Parse(text);
		string key = procedure.Name.ToLowerInvariant();
		bool exists = session.ScalarQuery("SELECT 1 FROM dbo.sqlstandin_procedures WHERE name = $1", key) != null;
		if (create && !orAlter && exists) throw new SqlError(2714, $"There is already an object named '{procedure.Name}' in the database.");
		if (!create && !exists) throw new SqlError(208, $"Invalid object name '{procedure.Name}'.");
		session.ScalarQuery("INSERT INTO dbo.sqlstandin_procedures (name, definition) VALUES ($1, $2) ON CONFLICT (name) DO UPDATE SET definition = EXCLUDED.definition", key, text);
		session.Invalidate();
	}

	public static void Drop(Session session, List<Tok> toks)
	{
		int k = 2;
		bool ifExists = toks[k].Is("IF");
		if (ifExists) k += 2;
		string name = null;
		for (; k <= toks.Count; k++)
		{
			if (k == toks.Count || toks[k].IsSym(","))
			{
				if (name == null) continue;
				bool deleted = session.ScalarQuery("DELETE FROM dbo.sqlstandin_procedures WHERE name = $1 RETURNING 1", name.ToLowerInvariant()) != null;
				if (!deleted && !ifExists) throw new SqlError(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission.", 11);
				name = null;
				continue;
			}
			if (toks[k].IsName) name = toks[k].Text;
		}
		session.Invalidate();
	}
}

/// <summary>PostgreSQL's errors as the SQL Server errors the program looks for.</summary>
static class Errors
{
	public static SqlError Map(PostgresException e, string database, string statement)
	{
		string table = e.TableName ?? "", constraint = e.ConstraintName ?? "", column = e.ColumnName ?? "";
		string key = "";
		var m = System.Text.RegularExpressions.Regex.Match(e.Detail ?? "", @"\)=\((.*)\)");
		if (m.Success) key = m.Groups[1].Value;
		string Quoted(string pattern) { var q = System.Text.RegularExpressions.Regex.Match(e.MessageText + " " + e.Detail, pattern); return q.Success ? q.Groups[1].Value : ""; }
		if (statement is not ("INSERT" or "UPDATE" or "DELETE" or "MERGE")) statement = "INSERT";
		switch (e.SqlState)
		{
			case "23505":
				if (constraint.StartsWith("PK", StringComparison.OrdinalIgnoreCase) || constraint.EndsWith("_pkey"))
					return new SqlError(2627, $"Violation of PRIMARY KEY constraint '{constraint}'. Cannot insert duplicate key in object 'dbo.{table}'. The duplicate key value is ({key}).", 14);
				if (constraint.StartsWith("UQ", StringComparison.OrdinalIgnoreCase) || constraint.StartsWith("UK", StringComparison.OrdinalIgnoreCase))
					return new SqlError(2627, $"Violation of UNIQUE KEY constraint '{constraint}'. Cannot insert duplicate key in object 'dbo.{table}'. The duplicate key value is ({key}).", 14);
				return new SqlError(2601, $"Cannot insert duplicate key row in object 'dbo.{table}' with unique index '{constraint}'. The duplicate key value is ({key}).", 14);
			case "23503":
				if ((e.Detail ?? "").Contains("still referenced"))
					return new SqlError(547, $"The {statement} statement conflicted with the REFERENCE constraint \"{constraint}\". The conflict occurred in database \"{database}\", table \"dbo.{Quoted("from table \"([^\"]+)\"")}\".");
				return new SqlError(547, $"The {statement} statement conflicted with the FOREIGN KEY constraint \"{constraint}\". The conflict occurred in database \"{database}\", table \"dbo.{Quoted("present in table \"([^\"]+)\"")}\".");
			case "23514":
				return new SqlError(547, $"The {statement} statement conflicted with the CHECK constraint \"{constraint}\". The conflict occurred in database \"{database}\", table \"dbo.{table}\".");
			case "23502":
				return new SqlError(515, $"Cannot insert the value NULL into column '{column}', table '{database}.dbo.{table}'; column does not allow nulls. {statement} fails.");
			case "42P01": return new SqlError(208, $"Invalid object name '{Quoted("relation \"([^\"]+)\"")}'.");
			case "42703": return new SqlError(207, $"Invalid column name '{Quoted("column \"?([^\" ]+)\"? does not exist")}'.");
			case "42883": return new SqlError(195, e.MessageText, 15);
			case "42601": return new SqlError(102, $"Incorrect syntax: {e.MessageText}", 15);
			case "42P07": return new SqlError(2714, $"There is already an object named '{Quoted("\"([^\"]+)\"")}' in the database.");
			case "42P04": return new SqlError(1801, $"Database '{Quoted("\"([^\"]+)\"")}' already exists. Choose a different database name.");
			case "3D000": return new SqlError(911, $"Database '{Quoted("\"([^\"]+)\"")}' does not exist. Make sure that the name is entered correctly.");
			case "22001": return new SqlError(8152, "String or binary data would be truncated.");
			case "22012": return new SqlError(8134, "Divide by zero error encountered.");
			case "22003": return new SqlError(8115, "Arithmetic overflow error converting expression to data type " + e.MessageText + ".");
			case "22P02": case "22007": case "22008": return new SqlError(245, "Conversion failed: " + e.MessageText);
			case "40P01": return new SqlError(1205, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.", 13);
			case "25P02": return new SqlError(3930, "The current transaction cannot be committed and cannot support operations that write to the log file. Roll back the transaction.");
			default: return new SqlError(50000, e.MessageText);
		}
	}
}
