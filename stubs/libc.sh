#!/bin/sh
# Stand-in for macOS's libc.dylib: an empty library linked to this machine's C library.
d=$(cd "$(dirname "$0")" && pwd)
gcc -shared -x c /dev/null -Wl,--no-as-needed -lc -o "$d/libc.dylib"
LD_LIBRARY_PATH="$d" exec "$@"
