#!/usr/bin/env bash
# Builds every part and runs the tests under Mono, on a virtual display (xvfb-run) for the canvas.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build GrassHopperToAxisVM.sln -c Release -clp:ErrorsOnly -nologo
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
status=0
xvfb-run -a mono "$runner" tests/bin/Release/net48/GrassHopperToAxisVM.Tests.dll -noshadow | tee /tmp/xunit-summary.txt || status=$?
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit-summary.txt \
  | awk -F'[:,] *' '{ printf "%d passed, %d failed, %d skipped\n", $2 - $4 - $6 - $8, $4 + $6, $8 }'
exit $status
