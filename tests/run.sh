#!/usr/bin/env bash
# Builds every project of the solution and runs all tests under Mono (and Xvfb for Windows Forms).
set -e
cd "$(dirname "$0")/.."
dotnet build Quavanor.sln
export MONO_IOMAP=all
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/bin/Debug/net48/Tests.dll -noshadow
