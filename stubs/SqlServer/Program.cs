// A stand-in for SQL Server that speaks TDS and runs statements on PostgreSQL: settings, listener and databases.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace SqlServer;

static class Program
{
	public const string ServerName = "SQLSTANDIN";
	const string Template = "sqlstandin_template";

	/// <summary>The PostgreSQL cluster, as an Npgsql connection string without a database.</summary>
	public static string PgConnection;
	public static bool Log;
	static string helpers, helpersVersion;
	static readonly ConcurrentDictionary<string, bool> helped = new(StringComparer.Ordinal);
	static readonly object databaseLock = new();

	/// <summary>
	/// Settings: --port N (or SQLSTANDIN_PORT, default 1433), --pg "Npgsql connection string" (or SQLSTANDIN_PG,
	/// default Host=127.0.0.1;Port=5433;Username=postgres), SQLSTANDIN_LOG=1 to log each statement and its rewrite to stderr.
	/// </summary>
	static int Main(string[] args)
	{
		int port = int.Parse(Setting(args, "--port", "SQLSTANDIN_PORT", "1433"));
		PgConnection = Setting(args, "--pg", "SQLSTANDIN_PG", "Host=127.0.0.1;Port=5433;Username=postgres");
		Log = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1";
		using (var s = typeof(Program).Assembly.GetManifestResourceStream("Helpers.sql"))
			helpers = new StreamReader(s).ReadToEnd();
		helpersVersion = helpers.Aggregate(17L, (h, c) => (h * 31 + c) % 1000000007L).ToString();

		try
		{
			PrepareTemplate();
			if (FindDatabase("master") == null) CreateDatabase("master");
		}
		catch (Exception e) when (e is NpgsqlException or System.Net.Sockets.SocketException)
		{
			Console.Error.WriteLine($"SQL Server stand-in: PostgreSQL ({PgConnection}) cannot be used: {e.Message}");
			return 1;
		}

		// Only loopback connections are accepted. A SQL Server instance with TCP enabled also
		// listens on the machine's network addresses.
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, running statements on PostgreSQL ({PgConnection})");
		int spid = 50;
		while (true)
		{
			var client = listener.AcceptTcpClient();
			client.NoDelay = true;
			var session = new Session(client, Interlocked.Increment(ref spid));
			new Thread(session.Run) { IsBackground = true }.Start();
		}
	}

	static string Setting(string[] args, string flag, string env, string fallback)
	{
		int i = Array.IndexOf(args, flag);
		if (i >= 0 && i + 1 < args.Length) return args[i + 1];
		return Environment.GetEnvironmentVariable(env) is string v && v.Length > 0 ? v : fallback;
	}

	public static string ConnectionString(string database)
	{
		var b = new NpgsqlConnectionStringBuilder(PgConnection)
		{
			Database = database,
			SearchPath = "dbo,pg_catalog,public",
			IncludeErrorDetail = true,
			Timezone = TimeZoneInfo.Local.Id,
			Enlist = false
		};
		return b.ConnectionString;
	}

	static NpgsqlConnection Admin()
	{
		var c = new NpgsqlConnection(ConnectionString("postgres"));
		c.Open();
		return c;
	}

	static void Execute(NpgsqlConnection c, string sql)
	{
		using var cmd = new NpgsqlCommand(sql, c);
		cmd.ExecuteNonQuery();
	}

	static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

	/// <summary>The template every database is made from: schema dbo and the helpers.</summary>
	static void PrepareTemplate()
	{
		using (var admin = Admin())
		{
			using var cmd = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", admin);
			cmd.Parameters.Add(new NpgsqlParameter { Value = Template });
			if (cmd.ExecuteScalar() == null) Execute(admin, $"CREATE DATABASE {Template}");
		}
		using (var c = new NpgsqlConnection(ConnectionString(Template)))
		{
			c.Open();
			EnsureHelpers(c, Template);
		}
		NpgsqlConnection.ClearPool(new NpgsqlConnection(ConnectionString(Template)));
		using (var admin = Admin()) Execute(admin, $"ALTER DATABASE {Template} IS_TEMPLATE true");
	}

	/// <summary>Installs or renews the helpers in a database the first time this process opens it.</summary>
	public static void EnsureHelpers(NpgsqlConnection c, string database)
	{
		if (helped.ContainsKey(database)) return;
		lock (databaseLock) EnsureHelpersLocked(c, database);
	}

	static void EnsureHelpersLocked(NpgsqlConnection c, string database)
	{
		if (helped.ContainsKey(database)) return;
		string version = null;
		try
		{
			using var check = new NpgsqlCommand("SELECT dbo.sqlstandin_version()", c);
			version = check.ExecuteScalar() as string;
		}
		catch (PostgresException) { }
		if (version != helpersVersion)
		{
			Execute(c, helpers);
			c.ReloadTypes();
			Execute(c, $"CREATE OR REPLACE FUNCTION dbo.sqlstandin_version() RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT '{helpersVersion}'::text$$");
		}
		helped[database] = true;
	}

	/// <summary>The PostgreSQL database that a SQL Server database name means (names compare without case).</summary>
	public static string FindDatabase(string name)
	{
		using var admin = Admin();
		using var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower($1) AND NOT datistemplate ORDER BY datname = $1 DESC LIMIT 1", admin);
		cmd.Parameters.Add(new NpgsqlParameter { Value = name });
		return cmd.ExecuteScalar() as string;
	}

	public static void CreateDatabase(string name)
	{
		lock (databaseLock)
		{
			if (FindDatabase(name) != null)
				throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
			using var admin = Admin();
			Execute(admin, $"CREATE DATABASE {Quote(name)} TEMPLATE {Template}");
			helped.TryRemove(name, out _);
		}
	}

	public static void DropDatabase(string name)
	{
		lock (databaseLock)
		{
			string actual = FindDatabase(name) ?? throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
			// Only master is refused as a system database. SQL Server gives this error for tempdb,
			// model and msdb as well.
			if (actual.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(3708, $"Cannot drop the database '{actual}' because it is a system database.");
			NpgsqlConnection.ClearPool(new NpgsqlConnection(ConnectionString(actual)));
			using var admin = Admin();
			// WITH (FORCE) ends the other connections to the database and drops it. SQL Server's
			// DROP DATABASE instead fails with error 3702 while the database is in use.
			Execute(admin, $"DROP DATABASE {Quote(actual)} WITH (FORCE)");
			helped.TryRemove(actual, out _);
			Catalog.Invalidate(actual);
		}
	}

	public static void Trace(int spid, string kind, string text)
	{
		if (Log) Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{spid}] {kind}: {text.Trim()}");
	}
}

/// <summary>The names a database has (tables, views, columns, procedures), as the rewriter needs them.</summary>
sealed class Catalog
{
	static readonly ConcurrentDictionary<string, Catalog> cache = new(StringComparer.Ordinal);

	readonly Dictionary<string, List<string>> names = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, string> identity = new(StringComparer.OrdinalIgnoreCase);
	readonly HashSet<(uint, int)> tinyints = new();
	public readonly Dictionary<string, string> Procedures = new(StringComparer.OrdinalIgnoreCase);

	public static void Invalidate(string database) => cache.TryRemove(database, out _);

	/// <summary>The catalog of a database, read on a connection of its own (so that it never disturbs a session's statement or transaction).</summary>
	public static Catalog Get(string database) => cache.GetOrAdd(database, Load);

	static Catalog Load(string database)
	{
		var catalog = new Catalog();
		using var c = new NpgsqlConnection(Program.ConnectionString(database));
		c.Open();
		const string sql = @"
SELECT 'n', c.relname::text, NULL::text, 0::oid, 0::smallint FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
	WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'm', 'p') AND c.relname NOT IN ('sqlstandin_procedures', 'sysdatabases')
UNION ALL SELECT CASE WHEN a.attidentity <> '' THEN 'i' WHEN a.atttypid = 'dbo.tinyint'::regtype THEN 't' ELSE 'c' END,
	a.attname::text, c.relname::text, c.oid, a.attnum
	FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
	WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'm', 'p') AND c.relname NOT IN ('sqlstandin_procedures', 'sysdatabases')
		AND a.attnum > 0 AND NOT a.attisdropped
UNION ALL SELECT 'p', name, definition, 0::oid, 0::smallint FROM dbo.sqlstandin_procedures";
		using var cmd = new NpgsqlCommand(sql, c);
		using var r = cmd.ExecuteReader();
		while (r.Read())
		{
			string kind = r.GetString(0), name = r.GetString(1);
			if (kind == "p") { catalog.Procedures[name] = r.GetString(2); continue; }
			if (!catalog.names.TryGetValue(name, out var list)) catalog.names[name] = list = new List<string>();
			if (!list.Contains(name)) list.Add(name);
			if (kind == "i") catalog.identity[r.GetString(2)] = name;
			if (kind == "t") catalog.tinyints.Add((Convert.ToUInt32(r.GetValue(3)), Convert.ToInt32(r.GetValue(4))));
		}
		return catalog;
	}

	/// <summary>The name as the database spells it, or null when the database has no such name.</summary>
	public string Fix(string name)
	{
		if (!names.TryGetValue(name, out var list)) return null;
		return list.Contains(name) ? name : list[0];
	}

	public string IdentityColumn(string table) => identity.GetValueOrDefault(table);
	public bool IsTinyInt(uint table, int column) => tinyints.Contains((table, column));
}
