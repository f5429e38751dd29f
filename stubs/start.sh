#!/bin/bash
# Starts the program against the tool stand-in: socat links a pseudo-terminal as COM1 in the program's folder,
# the stand-in (stubs/tool) answers on its other end as the given kind, and the program runs with the pty shim
# preloaded. Ends what it started when the program exits.
# Usage: bash stubs/start.sh [Dipole|Pulser|RotaryPulser|ShortHop|ShortHop485] [old] [noset]
set -e
cd "$(dirname "$0")/.."
kind=${1:-Dipole}; shift || true
gcc -shared -fPIC -O2 -o stubs/ptyshim.so stubs/ptyshim.c -ldl
dotnet build -v q MelriTec.csproj
dotnet build -v q stubs/tool/Tool.csproj
out=$PWD/bin/Debug/net48
socat PTY,link="$out/COM1",rawer "EXEC:mono $PWD/stubs/tool/bin/Debug/net48/Tool.exe $kind $out/tool-state.txt $*" &
trap 'kill $! 2>/dev/null' EXIT
sleep 1
cd "$out" && LD_PRELOAD=$PWD/../../../stubs/ptyshim.so MONO_IOMAP=all MONO_HELP_VIEWER=xchm mono MelriTec.exe
