#!/usr/bin/env bash
# Builds what is needed, starts the chip stand-in behind a pty linked at $FENNOVEL_PORT (default
# /dev/ttyUSB0), then the program under Mono in the current folder, which holds its settings file;
# stops the stand-in when the program ends. Without a display it runs under xvfb-run.
#   ./run.sh [--chip 303|309] [--echo]     (default: 303, no echo)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
family=303
echo_opt=""
while [ $# -gt 0 ]; do
    case "$1" in
        --chip) family="$2"; shift 2 ;;
        --echo) echo_opt=" --echo"; shift ;;
        *) echo "usage: $0 [--chip 303|309] [--echo]" >&2; exit 2 ;;
    esac
done
port="${FENNOVEL_PORT:-/dev/ttyUSB0}"
"$here/stubs/build.sh"
dotnet build "$here/src/Fennovel.BP.csproj" -nologo -v q

chipdir=$(mktemp -d)
cp "$here/stubs/chip/sh367$family.txt" "$chipdir/image.txt"
if [ -L "$port" ]; then rm -f "$port"; fi
socat pty,raw,echo=0,link="$port" \
    EXEC:"mono $here/stubs/build/chip/chip.exe $chipdir/image.txt --dump $chipdir/dump.txt$echo_opt" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null || true; wait $socat_pid 2>/dev/null || true; if [ -L "$port" ]; then rm -f "$port"; fi' EXIT
echo "Chip stand-in (SH367$family family) at $port; image $chipdir/image.txt, memory dump $chipdir/dump.txt"

export LD_PRELOAD="$here/stubs/build/libkernel32.so $here/stubs/build/libttyshim.so"
export MONO_IOMAP=all
exe="$here/src/bin/Debug/net48/Fennovel.BP.exe"
if [ -n "${DISPLAY:-}" ]; then
    mono "$exe"
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"
fi
