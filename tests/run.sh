#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests with Mono under Xvfb.
# Arguments go to the xunit console runner (e.g. -class xrServerManager.Tests.StartupTests).
# The program ends its own process when its window closes, so the result is read from the
# runner's summary, not from its exit code. Prints "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests -nologo -v q -clp:ErrorsOnly || exit 1
log=$(mktemp)
xvfb-run -a env MONO_IOMAP=all mono tests/bin/Debug/net48/runner/xunit.console.exe \
    tests/bin/Debug/net48/xrServerManager.Tests.dll -noshadow -noappdomain "$@" > "$log" 2>&1
grep -v -e '^  at ' -e 'ThreadAbortException' "$log"
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$log" | tail -1)
rm -f "$log"
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
n() { echo "$summary" | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
failed=$(( $(n Failed) + $(n Errors) ))
echo "$(( $(n Total) - $(n Failed) - $(n Skipped) )) passed, $failed failed"
[ "$failed" -eq 0 ]
