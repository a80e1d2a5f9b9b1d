#!/usr/bin/env bash
# Builds what is needed, then starts the program under Mono in the current folder, which holds
# its settings file. Without a display it runs under xvfb-run.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
"$here/stubs/build.sh"
dotnet build "$here/src/Fennovel.BP.csproj" -nologo -v q
export LD_PRELOAD="$here/stubs/build/libkernel32.so"
export MONO_IOMAP=all
exe="$here/src/bin/Debug/net48/Fennovel.BP.exe"
if [ -n "${DISPLAY:-}" ]; then
    mono "$exe"
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"
fi
