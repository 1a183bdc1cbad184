# Sourced by test.sh and quickconfig.sh. Needs $work (a temporary folder): starts a throwaway
# PostgreSQL there on 127.0.0.1:55432 with the database "repositorio" and the schema of each part
# (003_QuickConfigParametro/sql/*.sql, then 002_RepositorioServices/sql/*.sql); banco_parar stops it.
pgbin=/usr/lib/postgresql/15/bin
psql="psql -h 127.0.0.1 -p 55432 -U postgres -v ON_ERROR_STOP=1 -q"

banco_iniciar() {
  chmod 755 "$work"; mkdir "$work/pg"; chown postgres "$work/pg" "$work"
  su postgres -c "$pgbin/initdb -D $work/pg -A trust -U postgres -E UTF8" >/dev/null
  su postgres -c "$pgbin/pg_ctl -D $work/pg -o '-p 55432 -k $work -c listen_addresses=127.0.0.1' -l $work/pg.log -w start" >/dev/null
  $psql -c "create database repositorio" postgres
  for f in $(ls 003_QuickConfigParametro/sql/*.sql 2>/dev/null) $(ls 002_RepositorioServices/sql/*.sql 2>/dev/null); do
    $psql -f "$f" repositorio
  done
}

banco_parar() {
  su postgres -c "$pgbin/pg_ctl -D $work/pg -m immediate stop" >/dev/null 2>&1 || true
}
