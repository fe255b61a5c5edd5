#!/usr/bin/env bash
# Builds the solution, creates the membership table when it is missing, and serves the sample site
# with fastcgi-mono-server4 behind nginx on 127.0.0.1 (port 8080, or the first argument) until stopped.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site=$here/src
port=${1:-8080}
dotnet build "$here/../Evrerex.slnx" -nologo -v q
database=$site/App_Data/membership.sqlite
[ -n "$(sqlite3 "$database" "SELECT name FROM sqlite_master WHERE name = 'Users'")" ] || sqlite3 "$database" < "$site/App_Data/membership.sql"
run=$(mktemp -d)
sed -e "s|@PORT@|$port|; s|@SITE@|$site|; s|@RUN@|$run|g" "$here/nginx.conf" > "$run/nginx.conf"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$site" /socket=unix /filename="$run/fastcgi.sock" &
trap 'kill $! 2>/dev/null; rm -rf "$run"' EXIT
echo "Serving http://127.0.0.1:$port/"
nginx -c "$run/nginx.conf" -g "daemon off;"
