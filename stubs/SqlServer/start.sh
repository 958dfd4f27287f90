#!/usr/bin/env bash
# Starts the SQL Server stand-in: the PostgreSQL cluster if it is down, the login role and the
# database of the settings (renlabex/renlabex, RenlaBex), then the stand-in on 127.0.0.1:1433,
# which runs sql/RenlaBex.sql at start. Its log is bin/SqlServer.log.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)

listening() { (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; }

read -r version cluster status <<<"$(pg_lsclusters -h | awk 'NR==1 {print $1, $2, $4}')"
[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
as_postgres() { su postgres -c "psql -qtA $*"; }
[ "$(as_postgres "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'renlabex'\"")" = 1 ] ||
  as_postgres "-c \"CREATE ROLE renlabex LOGIN PASSWORD 'renlabex'\""
[ "$(as_postgres "-c \"SELECT 1 FROM pg_database WHERE datname = 'RenlaBex'\"")" = 1 ] ||
  su postgres -c "createdb -O renlabex RenlaBex"

listening && exit 0
mkdir -p "$root/bin"
dotnet build -nologo -v q -c Release -o "$root/bin/SqlServer" "$here/SqlServer.csproj" >"$root/bin/SqlServer.build.log" 2>&1 ||
  { cat "$root/bin/SqlServer.build.log"; exit 1; }
nohup dotnet "$root/bin/SqlServer/SqlServer.dll" --init "$root/sql/RenlaBex.sql" \
  --pg "Host=127.0.0.1;Port=5432;Username=renlabex;Password=renlabex;Database=RenlaBex" >"$root/bin/SqlServer.log" 2>&1 &
for _ in $(seq 1 60); do
  listening && exit 0
  kill -0 $! 2>/dev/null || break
  sleep 0.5
done
cat "$root/bin/SqlServer.log"
exit 1
