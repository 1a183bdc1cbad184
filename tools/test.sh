#!/usr/bin/env bash
# Builds the solution and runs every test: starts a throwaway PostgreSQL on 127.0.0.1:55432,
# loads the schema of each part, then runs the tests (forms under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")/.."
root=$(pwd)
export MONO_IOMAP=all
work=$(mktemp -d)
chmod 755 "$work"; mkdir "$work/pg"; chown postgres "$work/pg" "$work"
cleanup() {
  su postgres -c "/usr/lib/postgresql/15/bin/pg_ctl -D $work/pg -m immediate stop" >/dev/null 2>&1 || true
  rm -rf "$work"
}
trap cleanup EXIT

pgbin=/usr/lib/postgresql/15/bin
su postgres -c "$pgbin/initdb -D $work/pg -A trust -U postgres -E UTF8" >/dev/null
su postgres -c "$pgbin/pg_ctl -D $work/pg -o '-p 55432 -k $work -c listen_addresses=127.0.0.1' -l $work/pg.log -w start" >/dev/null
psql="psql -h 127.0.0.1 -p 55432 -U postgres -v ON_ERROR_STOP=1 -q"
$psql -c "create database repositorio" postgres
for f in $(ls 003_QuickConfigParametro/sql/*.sql 002_RepositorioServices/sql/*.sql 2>/dev/null); do
  $psql -f "$f" repositorio
done

dotnet build Repositorio.sln -v q -nologo
run=""
[ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
$run dotnet test Repositorio.sln --no-build -v q --logger "console;verbosity=normal" "$@"
