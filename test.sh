#!/bin/bash
# Runs the tests: builds everything, starts the program from scratch on its own ports and run
# folder (a new PostgreSQL cluster each time), runs the xunit tests under mono against it, stops
# it, and ends with a line "N passed, N failed".
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
export RUN_DIR=${TEST_RUN_DIR:-$ROOT/.run-test}
export WEB_PORT=${TEST_WEB_PORT:-18080} FASTCGI_PORT=${TEST_FASTCGI_PORT:-19000} SQL_PORT=${TEST_SQL_PORT:-11433} PG_PORT=${TEST_PG_PORT:-15433}

"$ROOT/start.sh" stop
rm -rf "$RUN_DIR"
trap '"$ROOT/start.sh" stop' EXIT
"$ROOT/start.sh"
dotnet build "$ROOT/tests/Tests.csproj" -nologo -v q

export TEST_SITE_URL="http://127.0.0.1:$WEB_PORT/"
export TEST_SQL_SERVER="Data Source=127.0.0.1,$SQL_PORT;User ID=sa;Password=sa;ConnectRetryCount=0;"
export TEST_SITE_DIR="$RUN_DIR/site"
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
(cd "$ROOT/tests/bin" && mono "$RUNNER" Tests.dll -noshadow -appdomains denied -parallel none) | tee "$RUN_DIR/tests.log"
set -e
awk '/Total:/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Errors:") e = $(i+1); if ($i == "Failed:") f = $(i+1); if ($i == "Skipped:") s = $(i+1) } }
     END { if (t == "") { print "0 passed, 1 failed"; exit 1 } print (t - f - e - s) " passed, " (f + e) " failed"; exit (f + e > 0) }' "$RUN_DIR/tests.log"
