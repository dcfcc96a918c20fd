#!/bin/bash
# Builds and starts the program. Where there is no display, run it as `xvfb-run -a ./start.sh`.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MixingConsole.csproj -c Release -nologo -v q
export MONO_IOMAP=all
exec mono bin/Release/net48/MixingConsole.exe "$@"
