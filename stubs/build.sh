#!/usr/bin/env bash
# Builds the stand-ins of stubs/ into stubs/build: the kernel32 and ttyshim libraries that
# LD_PRELOAD loads, and the chip stand-in (chip.exe, run with mono).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/build"
gcc -shared -fPIC -O2 -Wall -o "$here/build/libkernel32.so" "$here/kernel32/kernel32.c"
gcc -shared -fPIC -O2 -Wall -o "$here/build/libttyshim.so" "$here/ttyshim/ttyshim.c" -ldl
dotnet build "$here/chip/Chip.csproj" -nologo -v q -o "$here/build/chip"
