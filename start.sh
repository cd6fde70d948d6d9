#!/bin/bash
# Starts the program on this machine: builds it, lays out the site (markup, web.config, bin),
# starts PostgreSQL (its own cluster, loopback only), the SQL Server stand-in and the web server
# (fastcgi-mono-server4 behind nginx), creates the global database on first start, and prints
# the URL. Every address is 127.0.0.1; every port is a setting:
#   WEB_PORT (8080), FASTCGI_PORT (9000), SQL_PORT (1433), PG_PORT (5433), RUN_DIR (.run)
#   ./start.sh stop   stops what a previous start started.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=${RUN_DIR:-$ROOT/.run}
WEB_PORT=${WEB_PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
SQL_PORT=${SQL_PORT:-1433}
PG_PORT=${PG_PORT:-5433}
PG_BIN=/usr/lib/postgresql/15/bin
SITE=$RUN/site
PGDATA=$RUN/pg

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    for p in fastcgi sqlserver; do
        [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
        rm -f "$RUN/$p.pid"
    done
    [ -f "$PGDATA/postmaster.pid" ] && su -s /bin/sh postgres -c "$PG_BIN/pg_ctl -D '$PGDATA' -m fast -w stop" >/dev/null 2>&1 || true
}

wait_port() {
    for i in $(seq 1 120); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.5
    done
    echo "nothing answers on 127.0.0.1:$1 ($2)" >&2
    return 1
}

if [ "$1" = "stop" ]; then stop; exit 0; fi
stop
mkdir -p "$RUN"

# Build
dotnet build "$ROOT/002_Web/Web.csproj" -nologo -v q
dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q -o "$RUN/sqlserver"

# Site layout: the files beside the code-behind at their URL paths, and the bin
rm -rf "$SITE"
mkdir -p "$SITE/bin"
(cd "$ROOT/002_Web/src" && find . -type f ! -name '*.cs' ! -name '*.resx' -exec cp --parents {} "$SITE" \;)
cp "$ROOT"/002_Web/bin/*.dll "$SITE/bin/"
sed -i "s/127\.0\.0\.1,1433/127.0.0.1,$SQL_PORT/g" "$SITE/web.config"

# PostgreSQL: its own cluster, loopback only
if [ ! -f "$PGDATA/PG_VERSION" ]; then
    install -d -o postgres -g postgres "$PGDATA"
    su -s /bin/sh postgres -c "$PG_BIN/initdb -D '$PGDATA' -U postgres -A trust -E UTF8 --locale=C.UTF-8" >"$RUN/initdb.log"
fi
su -s /bin/sh postgres -c "$PG_BIN/pg_ctl -D '$PGDATA' -l '$PGDATA/server.log' -w -o '-p $PG_PORT -k /tmp -c listen_addresses=127.0.0.1' start" >/dev/null 2>&1

# The SQL Server stand-in
nohup dotnet "$RUN/sqlserver/SqlServer.dll" --port "$SQL_PORT" --pg "Host=127.0.0.1;Port=$PG_PORT;Username=postgres" >"$RUN/sqlserver.log" 2>&1 &
echo $! >"$RUN/sqlserver.pid"
wait_port "$SQL_PORT" "SQL Server stand-in"

# The global database, on first start: created and filled by its script (batches split on GO)
if [ ! -f "$RUN/dbinit.exe" ]; then
    cat >"$RUN/dbinit.cs" <<'EOF_CS'
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
class DbInit
{
    // args: server connection string (ending with ';'), database name, script file
    static void Main(string[] args)
    {
        using (var master = new SqlConnection(args[0] + "Initial Catalog=master"))
        {
            master.Open();
            var exists = new SqlCommand("SELECT DB_ID(@name)", master);
            exists.Parameters.AddWithValue("@name", args[1]);
            if (!(exists.ExecuteScalar() is DBNull)) return;
            new SqlCommand("CREATE DATABASE [" + args[1].Replace("]", "]]") + "]", master).ExecuteNonQuery();
        }
        using (var database = new SqlConnection(args[0] + "Initial Catalog=" + args[1]))
        {
            database.Open();
            foreach (string batch in Regex.Split(File.ReadAllText(args[2]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim().Length > 0) new SqlCommand(batch, database).ExecuteNonQuery();
        }
        Console.WriteLine("Created the global database " + args[1]);
    }
}
EOF_CS
    mcs -nologo -r:System.Data -out:"$RUN/dbinit.exe" "$RUN/dbinit.cs"
fi
GLOBAL_DATABASE=$(sed -n 's/.*key="DatabaseName" value="\([^"]*\)".*/\1/p' "$SITE/web.config")
mono "$RUN/dbinit.exe" "Data Source=127.0.0.1,$SQL_PORT;User ID=sa;Password=sa;ConnectRetryCount=0;" "$GLOBAL_DATABASE" "$SITE/DatabaseScripts/Global.sql"

# The web server
cat >"$RUN/nginx.conf" <<EOF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx.err;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUN/nginx-tmp;
    fastcgi_temp_path $RUN/nginx-tmp;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$WEB_PORT;
        root $SITE;
        location ~* \.(js|css|png|gif|jpg|ico|xml|pdf)\$ { try_files \$uri @site; }
        location / {
            index Default.aspx;
            fastcgi_index Default.aspx;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
        location @site {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
EOF
mkdir -p "$RUN/nginx-tmp"
(cd "$SITE" && exec nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" >"$RUN/fastcgi.log" 2>&1) &
echo $! >"$RUN/fastcgi.pid"
wait_port "$FASTCGI_PORT" "fastcgi-mono-server4"
nginx -c "$RUN/nginx.conf" >/dev/null 2>&1
wait_port "$WEB_PORT" "nginx"
echo "The program runs at http://127.0.0.1:$WEB_PORT/Default.aspx"
