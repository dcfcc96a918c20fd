#!/bin/bash
# Builds and starts the program. Where there is no display, run it as `xvfb-run -a ./start.sh`.
set -euo pipefail
cd "$(dirname "$0")"
if grep -qE '^[[:space:]]*STAND_ALONE_MODE[[:space:]]*=[[:space:]]*0' MixingConsole.ini; then stubs/run-console.sh --background; fi
dotnet build MixingConsole.csproj -c Release -nologo -v q
export MONO_IOMAP=all
exec mono bin/Release/net48/MixingConsole.exe "$@"
