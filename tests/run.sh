#!/usr/bin/env bash
# Builds the program and its tests, runs the tests under Mono (in Xvfb when no display is
# set) and ends with the line "N passed, F failed".
cd "$(dirname "$0")/.." || exit 2
dotnet build tests/LANNOTRA.Tests.csproj -nologo -v q || exit 1
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
log=$(mktemp)
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
run="env LD_PRELOAD=$PWD/stubs/ptyshim.so MONO_IOMAP=all mono $runner tests/bin/Debug/net48/LANNOTRA.Tests.dll $*"
# Without a display: Xvfb with a window manager, as on a desktop (windows are activated when shown).
if [ -n "$DISPLAY" ]; then $run; else xvfb-run -a sh -c "openbox & sleep 1; $run"; fi 2>&1 | tee $log
rc=${PIPESTATUS[0]}
sum=$(grep -o "Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*" $log | tail -1)
total=$(echo "$sum" | sed -E 's/Total: ([0-9]*).*/\1/'); failed=$(echo "$sum" | sed -E 's/.*Failed: ([0-9]*)/\1/')
errors=$(echo "$sum" | sed -E 's/.*Errors: ([0-9]*),.*/\1/')
[ -z "$sum" ] && { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - errors)) passed, $((failed + errors)) failed"
exit $rc
