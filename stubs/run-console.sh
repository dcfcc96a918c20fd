#!/bin/bash
# Builds and starts the stand-in console (ConsoleStandIn): a stand-in for the mixing console's
# routers on 127.0.0.1 at the ports of MixingConsole.ini, for trying and testing the program on
# one machine. In the foreground Ctrl+C ends it; with --background it is started behind the
# caller (output in stubs/ConsoleStandIn/standin.log) and its process id is printed.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ConsoleStandIn/ConsoleStandIn.csproj -c Release -nologo -v q
export MONO_IOMAP=all
EXE=ConsoleStandIn/bin/Release/net48/ConsoleStandIn.exe
if [ "${1:-}" = "--background" ]; then
    nohup mono "$EXE" </dev/null >ConsoleStandIn/standin.log 2>&1 &
    echo "ConsoleStandIn started, process $! (log: stubs/ConsoleStandIn/standin.log)"
else
    exec mono "$EXE"
fi
