#!/bin/bash
# Builds src/, stubs/ and tests/, then runs every test under Xvfb and Mono. The tests start the
# exchanger stand-in themselves.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q Exchanger.Tests.csproj
cd bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Exchanger.Tests.dll -noshadow "$@"
