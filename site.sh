#!/usr/bin/env bash
# CYMETIX: build, test, start and stop the site on this machine.
#   ./site.sh build   build every project
#   ./site.sh start   start the stand-ins, the FastCGI server and nginx on 127.0.0.1:$PORT (default 8080)
#   ./site.sh stop    stop exactly the processes that start began (.run/pids)
#   ./site.sh test    build, start on a test port, run the tests, stop
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
WEB="$ROOT/WebApp"
RUN="$ROOT/.run"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9070}"
SQLSTANDIN_PORT="${SQLSTANDIN_PORT:-14333}"
OUTSIDE_PORT="${OUTSIDE_PORT:-14340}"
DB="$RUN/cymetix.sqlite"
export MONO_IOMAP=all

build() {
  dotnet build "$ROOT/CYMETIX.sln" -v q -nologo
  # front-end libraries from npm, served from node_modules; package.json copies those the views load from Scripts/Public
  (cd "$WEB" && npm install --no-audit --no-fund --loglevel=error)
}

wait_port() {
  for _ in $(seq 1 120); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.5
  done
  echo "port $1 did not open" >&2; return 1
}

start() {
  [ -f "$WEB/bin/WebApp.dll" ] || build
  mkdir -p "$RUN/nginx"
  : > "$RUN/pids"
  dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$SQLSTANDIN_PORT" --db "$DB" \
    --init "$ROOT/005_CYMETIXModel/sql/schema.sql" "$ROOT/005_CYMETIXModel/sql/seed.sql" > "$RUN/sqlserver.log" 2>&1 &
  echo $! >> "$RUN/pids"
  wait_port "$SQLSTANDIN_PORT"
  dotnet "$ROOT/stubs/OutsideServices/bin/Debug/net10.0/OutsideServices.dll" "$OUTSIDE_PORT" > "$RUN/outside.log" 2>&1 &
  echo $! >> "$RUN/pids"
  wait_port "$OUTSIDE_PORT"
  fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog=false > "$RUN/fastcgi.log" 2>&1 &
  echo $! >> "$RUN/pids"
  sed -e "s#@PORT@#$PORT#; s#@FCGI_PORT@#$FCGI_PORT#; s#@WEB@#$WEB#; s#@RUN@#$RUN#" "$ROOT/build/nginx.conf" > "$RUN/nginx.conf"
  nginx -c "$RUN/nginx.conf" -p "$RUN/nginx" -g "daemon off; pid $RUN/nginx.pid;" > "$RUN/nginx.log" 2>&1 &
  echo $! >> "$RUN/pids"
  wait_port "$FCGI_PORT"
  wait_port "$PORT"
  echo "CYMETIX is up at http://127.0.0.1:$PORT/"
}

stop() {
  [ -f "$RUN/pids" ] || return 0
  while read -r pid; do kill "$pid" 2>/dev/null || true; done < "$RUN/pids"
  rm -f "$RUN/pids"
}

case "${1:-}" in
  build) build ;;
  start) start ;;
  stop) stop ;;
  test)
    build
    # the stand-ins keep the ports that Web.config names, so stop a started site first
    PORT="${PORT_TEST:-8088}"; FCGI_PORT=9071; DB="$RUN/test.sqlite"
    rm -f "$DB"*
    trap stop EXIT
    start
    SITE_URL="http://127.0.0.1:$PORT" SITE_DB="$DB" OUTSIDE_URL="http://127.0.0.1:$OUTSIDE_PORT" dotnet test "$ROOT/tests/CYMETIX.Tests.csproj" -nologo
    ;;
  *) sed -n '2,7p' "$0"; exit 1 ;;
esac
