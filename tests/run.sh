#!/usr/bin/env bash
# Builds the program, gives it fresh databases, starts it (../start.sh) and runs the tests under Mono.
# Ends with a line "N passed, N failed"; exits non-zero when a test fails.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
export MONO_IOMAP=all

database/setup.sh --reset
./start.sh
trap './start.sh stop >/dev/null' EXIT

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/JalvoVan.Tests/bin/Debug/net48/JalvoVan.Tests.dll -noshadow -parallel none | tee .run/xunit.log
status=${PIPESTATUS[0]}
set -e

summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' .run/xunit.log | tail -n 1)
if [ -z "$summary" ]; then echo "0 passed, 0 failed (the runner gave no summary)"; exit 1; fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
