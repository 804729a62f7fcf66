#!/bin/bash
# Builds src/, stubs/ and tests/, then runs every test under Xvfb and Mono. The tests start the
# exchanger stand-in themselves.
set -e -o pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q Exchanger.Tests.csproj
cd bin/Debug/net48
rc=0
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Exchanger.Tests.dll -noshadow "$@" | tee summary.txt || rc=$?
# The runner's totals as one plain line: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' summary.txt |
    awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
exit $rc
