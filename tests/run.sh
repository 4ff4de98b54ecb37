#!/usr/bin/env bash
# Builds HydroProcessor and its tests, then runs the tests with the xunit console runner under Mono,
# on a virtual X display when there is none. Prints "N passed, N failed"; fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/HydroProcessor.Tests -c Release -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
results=$(mktemp)
display=""
[ -z "${DISPLAY:-}" ] && display="xvfb-run -a"
MONO_IOMAP=all $display mono "$runner" tests/HydroProcessor.Tests/bin/Release/net48/HydroProcessor.Tests.dll \
  -noshadow -parallel none -appdomains denied -xml "$results" || true
total=$(grep -o '<assembly [^>]*' "$results" | grep -o ' total="[0-9]*"' | grep -o '[0-9]*' || echo 0)
failed=$(grep -o '<assembly [^>]*' "$results" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
errors=$(grep -o '<assembly [^>]*' "$results" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*' || echo 0)
passed=$(grep -o '<assembly [^>]*' "$results" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
rm -f "$results"
failed=$((failed + errors))
echo "$passed passed, $failed failed"
[ "$total" -gt 0 ] && [ "$failed" -eq 0 ]
