#!/bin/bash
# Runs a command with what the stand-ins need: the LD_PRELOAD library that lets Mono's SerialPort
# open the display stand-in's pty, the User32 MessageBox stand-in on the library path (both built
# here with gcc), and Mono's registry folder in which start-module.sh registers that port.
# Usage: stubs/run.sh COMMAND [ARGS...]
set -e
here="$(cd "$(dirname "$0")" && pwd)"
lib="$here/ptyserial/libptyserial.so"
if [ ! -f "$lib" ] || [ "$here/ptyserial/ptyserial.c" -nt "$lib" ]; then
    gcc -shared -fPIC -O2 -o "$lib" "$here/ptyserial/ptyserial.c" -ldl
fi
user32="$here/user32/libuser32.so"
if [ ! -f "$user32" ] || [ "$here/user32/user32.c" -nt "$user32" ]; then
    gcc -shared -fPIC -O2 -o "$user32" "$here/user32/user32.c"
fi
export LD_LIBRARY_PATH="$here/user32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/glk-registry}"
exec "$@"
