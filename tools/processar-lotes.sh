#!/usr/bin/env bash
# Runs the services library example (examples/ProcessarLotes) once: a throwaway PostgreSQL
# (127.0.0.1:55432) with the schema and then the SQL files given as arguments, the company web
# service stand-in on 127.0.0.1:58090 (the IxlaNorWS parameters' address) and the tax authority's
# on the port given by $SEFAZ_PORTA (58091 by default) for the URLs that the SQL files give it.
set -euo pipefail
cd "$(dirname "$0")/.."
. tools/banco.sh
trap 'kill $(jobs -p) 2>/dev/null || true; banco_parar; rm -rf "$work"' EXIT
banco_iniciar "$@"
dotnet build examples/ProcessarLotes/ProcessarLotes.csproj -v q -nologo >/dev/null
dotnet build stubs/Stubs.csproj -v q -nologo >/dev/null
stubs=stubs/bin/Debug/net48/Stubs.exe
sleep infinity | mono $stubs empresa 58090 >/dev/null &
sleep infinity | mono $stubs sefazcte "${SEFAZ_PORTA:-58091}" >/dev/null &
sleep 3
mono examples/ProcessarLotes/bin/Debug/net48/ProcessarLotes.exe
