#!/bin/bash
# Builds the program and the tests, and runs all tests under mono.
# Forms are created by the tests: run it under `xvfb-run -a` where there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/MixingConsole.Tests/MixingConsole.Tests.csproj -c Release -nologo -v q
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# The tests save user settings (last folders); keep them out of the user's own.
export XDG_DATA_HOME="$(mktemp -d)"
set +e
mono "$RUNNER" tests/MixingConsole.Tests/bin/Release/net48/MixingConsole.Tests.dll -noshadow -parallel none -xml tests/results.xml
RC=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/results.xml').getroot().find('assembly')
total, failed, errors, skipped = (int(a.get(k, 0)) for k in ('total', 'failed', 'errors', 'skipped'))
print('%d passed, %d failed, %d skipped' % (total - failed - skipped, failed + errors, skipped))
PY
exit $RC
