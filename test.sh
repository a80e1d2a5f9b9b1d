#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests (under xvfb-run when there
# is no display). Extra arguments go to dotnet test, e.g. --filter FullyQualifiedName~ConnectTests.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
"$here/stubs/build.sh"
export LD_PRELOAD="$here/stubs/build/libkernel32.so $here/stubs/build/libttyshim.so"
cmd=(dotnet test "$here/tests/Fennovel.BP.Tests.csproj" --logger "console;verbosity=normal" "$@")
if [ -n "${DISPLAY:-}" ]; then
    "${cmd[@]}"
else
    xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}"
fi
