#!/usr/bin/env bash
# Starts QuickConfigParametro on a throwaway PostgreSQL (127.0.0.1:55432, the "ConnDB" of its
# App.config) holding the schema of each part and then the SQL files given as arguments; under
# xvfb-run when there is no display. The database goes away when the program closes.
set -euo pipefail
cd "$(dirname "$0")/.."
. tools/banco.sh
trap 'banco_parar; rm -rf "$work"' EXIT
banco_iniciar "$@"
dotnet build 003_QuickConfigParametro/QuickConfigParametro.csproj -v q -nologo >/dev/null
run=""
[ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
$run mono 003_QuickConfigParametro/bin/Debug/net48/QuickConfigParametro.exe
