#!/usr/bin/env bash
# Builds every part and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build GrassHopperToAxisVM.sln -c Release -clp:ErrorsOnly -nologo
if [ -d tests ] && ls tests/*.csproj >/dev/null 2>&1; then
  runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
  mono "$runner" tests/bin/Release/net48/GrassHopperToAxisVM.Tests.dll -noshadow
fi
