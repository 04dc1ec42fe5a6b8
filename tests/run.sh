#!/bin/bash
# Builds everything and runs all tests: xunit's console runner under Mono, windows under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/MesWork.Tests/MesWork.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd tests/MesWork.Tests/bin/Debug
set +e
xvfb-run -a -s "-screen 0 1280x800x24" mono "$runner" MesWork.Tests.dll -noshadow -parallel none | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit.out | tail -1 |
    awk -F'[:,] *' '{ print $2 - $4 - $6 - $8 " passed, " $4 + $6 " failed, " $8 " skipped" }'
exit $rc
