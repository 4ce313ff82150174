#!/usr/bin/env bash
# Starts the program with the module stand-in (stubs/module_standin.py) on a pseudo-terminal
# line that the program knows as COM1. The arguments name the modules the stand-in plays
# (AA/ID[/cs][/bad], see the stand-in); without them it plays a default set.
cd "$(dirname "$0")" || exit 2
dotnet build LANNOTRA.csproj -nologo -v q || exit 1
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
line=/tmp/lannotra-com1-$$
rm -f $line
socat pty,raw,echo=0,link=$line EXEC:"python3 $PWD/stubs/module_standin.py ${*:-01/7017 02/7060}" &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
for i in $(seq 50); do [ -e $line ] && break; sleep 0.1; done
run="env LD_PRELOAD=$PWD/stubs/ptyshim.so mono bin/Debug/net48/LANNOTRA.exe"
export LANNOTRA_PORTS="COM1=$line${LANNOTRA_PORTS:+;$LANNOTRA_PORTS}" MONO_IOMAP=all
# Without a display: Xvfb with a window manager, as on a desktop (windows are activated when shown).
if [ -n "$DISPLAY" ]; then $run; else xvfb-run -a -s "-screen 0 1280x1024x24" sh -c "openbox & sleep 1; $run"; fi
