#!/usr/bin/env bash
# Builds the stand-ins of stubs/ into stubs/build: the kernel32 library that LD_PRELOAD loads.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/build"
gcc -shared -fPIC -O2 -Wall -o "$here/build/libkernel32.so" "$here/kernel32/kernel32.c"
