#!/bin/bash
# Starts the display module stand-in (stubs/glkmodule) in the background behind a pty, registers
# the port where SerialScan looks (Mono's registry), and prints the port. Options go on to
# glk_module.py; run the program or the tests through stubs/run.sh so that Mono can open the pty.
# Environment it reads: GLK_PORT (default /tmp/ttyGLK0), GLK_LOG (default /tmp/glk_module.log),
# MONO_REGISTRY_PATH (default /tmp/glk-registry).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
port="${GLK_PORT:-/tmp/ttyGLK0}"
log="${GLK_LOG:-/tmp/glk_module.log}"
registry="${MONO_REGISTRY_PATH:-/tmp/glk-registry}"
# Windows lists COM ports under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM; Mono keeps that key in a folder.
key="$registry/LocalMachine/hardware/devicemap/serialcomm"
mkdir -p "$key"
name="$(basename "$port")"
cat > "$key/values.xml" <<XML
<values>
<value name="$name" type="string">$port</value>
</values>
XML
pkill -f "glk_module.py --port $port( |$)" 2>/dev/null || true
rm -f "$port"
nohup python3 -u "$here/glkmodule/glk_module.py" --port "$port" --log "$log" "$@" > /dev/null 2>&1 &
for i in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
[ -e "$port" ] || { echo "the module stand-in did not start" >&2; exit 1; }
echo "$port"
