#!/bin/bash
# Runs a command with what the stand-ins need: the LD_PRELOAD library that lets Mono's SerialPort
# open the display stand-in's pty, the User32 MessageBox stand-in on the library path (both built
# here with gcc), and Mono's registry folder in which start-module.sh registers that port.
# Usage: stubs/run.sh COMMAND [ARGS...]
set -e
here="$(cd "$(dirname "$0")" && pwd)"
# build NAME: stubs/NAME/NAME.c into stubs/NAME/libNAME.so when the source is newer.
build() {
    if [ ! -f "$here/$1/lib$1.so" ] || [ "$here/$1/$1.c" -nt "$here/$1/lib$1.so" ]; then
        gcc -shared -fPIC -O2 -o "$here/$1/lib$1.so" "$here/$1/$1.c" -ldl
    fi
}
build ptyserial
build user32
lib="$here/ptyserial/libptyserial.so"
export LD_LIBRARY_PATH="$here/user32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/glk-registry}"
exec "$@"
