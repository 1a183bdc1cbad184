#!/usr/bin/env bash
# Builds the solution and runs every test: starts a throwaway PostgreSQL on 127.0.0.1:55432,
# loads the schema of each part, then runs the tests (forms under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")/.."
. tools/banco.sh
cleanup() {
  banco_parar
  [ -f "$work/ftp.pid" ] && kill "$(cat "$work/ftp.pid")" 2>/dev/null || true
  [ -f "$work/sshd.pid" ] && kill "$(cat "$work/sshd.pid")" 2>/dev/null || true
  userdel "${NOTFIS_USUARIO:-notfisteste}" 2>/dev/null || true
  rm -rf "$work"
}
trap cleanup EXIT

banco_iniciar

# S1: FTP and FTPS (pyftpdlib) and SFTP (sshd, temporary user) on loopback, serving $NOTFIS_PASTA.
export NOTFIS_USUARIO=notfisteste NOTFIS_SENHA=$(openssl rand -hex 12) NOTFIS_PASTA=$work/notfis
export NOTFIS_FTP_PORTA=55421 NOTFIS_FTPS_PORTA=55423 NOTFIS_SFTP_PORTA=55422
mkdir -m 777 "$NOTFIS_PASTA"
openssl req -x509 -newkey rsa:2048 -nodes -keyout "$work/ftps.key" -out "$work/ftps.crt" -days 1 -subj /CN=127.0.0.1 2>/dev/null
cat "$work/ftps.key" "$work/ftps.crt" > "$work/ftps.pem"
/usr/bin/python3 tools/ftp_servidor.py "$NOTFIS_USUARIO" "$NOTFIS_SENHA" "$NOTFIS_PASTA" $NOTFIS_FTP_PORTA $NOTFIS_FTPS_PORTA "$work/ftps.pem" 2>"$work/ftp.log" &
echo $! > "$work/ftp.pid"
userdel "$NOTFIS_USUARIO" 2>/dev/null || true
useradd -M -d "$NOTFIS_PASTA" -s /bin/sh "$NOTFIS_USUARIO"
echo "$NOTFIS_USUARIO:$NOTFIS_SENHA" | chpasswd
ssh-keygen -q -t ed25519 -N '' -f "$work/ssh_host_key"
printf '%s\n' "ListenAddress 127.0.0.1:$NOTFIS_SFTP_PORTA" "HostKey $work/ssh_host_key" "PidFile $work/sshd.pid" \
  "PasswordAuthentication yes" "UsePAM no" "AllowUsers $NOTFIS_USUARIO" "Subsystem sftp internal-sftp" > "$work/sshd_config"
mkdir -p /run/sshd
/usr/sbin/sshd -f "$work/sshd_config" -E "$work/sshd.log"

dotnet build Repositorio.sln -v q -nologo
run=""
[ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
set +e
$run dotnet test Repositorio.sln --no-build -v q --logger "console;verbosity=normal" "$@" | tee "$work/testes.log"
rc=${PIPESTATUS[0]}
set -e
passaram=$(sed -n 's/^ *Passed: *\([0-9]*\).*/\1/p' "$work/testes.log" | tail -1)
falharam=$(sed -n 's/^ *Failed: *\([0-9]*\).*/\1/p' "$work/testes.log" | tail -1)
echo "${passaram:-0} passed, ${falharam:-0} failed"
exit $rc
