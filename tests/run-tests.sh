#!/bin/bash
# Builds the solution and runs every test assembly under Mono; the last line is "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.."
dotnet build VxConnect.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
dlls=$(ls tests/*/bin/Debug/*.Tests.dll)
out=$(mktemp)
# The tests run in a network namespace of their own with only the loopback interface, and with a
# private config folder, so they reach no other address and leave this machine's saved config
# alone; the client's forms get a virtual display there.
MONO_IOMAP=all unshare -mn bash -c 'mkdir -p /usr/share/Dranetia && mount -t tmpfs tmpfs /usr/share/Dranetia &&
    ip link set lo up && exec "$@"' tests xvfb-run -a mono "$runner" $dlls -parallel none -noshadow 2>&1 | tee "$out"
total=$(grep -E '^\s+GRAND TOTAL:' "$out" | awk '{print $3}')
failed=$(grep -E '^\s+GRAND TOTAL:' "$out" | awk '{print $4 + $5}')
if [ -z "$total" ]; then
    total=$(grep -oE 'Total: [0-9]+' "$out" | awk '{s += $2} END {print s + 0}')
    failed=$(grep -oE '(Errors|Failed): [0-9]+' "$out" | awk '{s += $2} END {print s + 0}')
fi
[ "$total" -gt 0 ] || failed=$((failed + 1))
echo "$((total - failed)) passed, $failed failed"
[ "$failed" -eq 0 ]
