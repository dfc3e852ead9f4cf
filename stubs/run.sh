#!/bin/bash
# Runs a command with what the stand-ins need: the LD_PRELOAD library that lets Mono's SerialPort
# open the display stand-in's pty (built here with gcc), and Mono's registry folder in which
# start-module.sh registers that port. Usage: stubs/run.sh COMMAND [ARGS...]
set -e
here="$(cd "$(dirname "$0")" && pwd)"
lib="$here/ptyserial/libptyserial.so"
if [ ! -f "$lib" ] || [ "$here/ptyserial/ptyserial.c" -nt "$lib" ]; then
    gcc -shared -fPIC -O2 -o "$lib" "$here/ptyserial/ptyserial.c" -ldl
fi
export LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/glk-registry}"
exec "$@"
