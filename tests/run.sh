#!/usr/bin/env bash
# Builds the whole solution, then runs the xunit tests under Xvfb with Mono.
# Prints one closing line "N passed, N failed, N skipped" and exits with the runner's code.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build All.sln -nologo -v q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mkdir -p tests/out; rm -f tests/out/results.xml
# Each test is named as it starts; a run that hangs is stopped after 45 minutes.
timeout -k 30 2700 xvfb-run -a mono "$runner" tests/mibeDex.Tests/bin/Debug/net48/mibeDex.Tests.dll -nologo -verbose -parallel none -xml tests/out/results.xml
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse('tests/out/results.xml').getroot().findall('assembly')
except Exception:
    a = []
n = lambda k: sum(int(x.get(k, 0)) for x in a)
print(f"{n('passed')} passed, {n('failed')} failed, {n('skipped')} skipped")
PY
exit $rc
