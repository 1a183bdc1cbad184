# Sourced by the scripts of tools/ from the project's root. Takes the machine's lock (one run at a
# time: the database port is fixed) and a temporary folder $work; banco_iniciar starts a throwaway
# PostgreSQL there on 127.0.0.1:55432 with the database "repositorio", the schema of each part
# (003_QuickConfigParametro/sql/*.sql, then 002_RepositorioServices/sql/*.sql) and then the SQL
# files given to it; banco_parar stops it.
exec 9>/tmp/repositorio-test.lock
flock 9
export MONO_IOMAP=all
work=$(mktemp -d)
pgbin=/usr/lib/postgresql/15/bin
psql="psql -h 127.0.0.1 -p 55432 -U postgres -v ON_ERROR_STOP=1 -q"

banco_iniciar() {
  chmod 755 "$work"; mkdir "$work/pg"; chown postgres "$work/pg" "$work"
  su postgres -c "$pgbin/initdb -D $work/pg -A trust -U postgres -E UTF8" >/dev/null
  su postgres -c "$pgbin/pg_ctl -D $work/pg -o '-p 55432 -k $work -c listen_addresses=127.0.0.1' -l $work/pg.log -w start" >/dev/null
  $psql -c "create database repositorio" postgres
  for f in $(ls 003_QuickConfigParametro/sql/*.sql 2>/dev/null) $(ls 002_RepositorioServices/sql/*.sql 2>/dev/null) "$@"; do
    $psql -f "$f" repositorio
  done
}

banco_parar() {
  su postgres -c "$pgbin/pg_ctl -D $work/pg -m immediate stop" >/dev/null 2>&1 || true
}
