#!/usr/bin/env bash
# Builds every project of Vallera.sln into bin/ and runs the xunit tests under Mono and Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when the build or a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Vallera.sln -nologo -v q -clp:ErrorsOnly
# The runner runs from the tests' folder, so that Application.StartupPath is the folder of the DLLs,
# as it is bin/ for the programs.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* tests/Vallera.Tests/bin/
log=$(mktemp)
status=0
(cd tests/Vallera.Tests/bin && MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Vallera.Tests.dll -noappdomain -parallel none) 2>&1 | tee "$log" || status=$?
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$log" | tail -n 1 || true)
rm -f "$log"
if [ -z "$summary" ]; then
	echo "0 passed, 1 failed"
	exit 1
fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed, $skipped skipped"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
