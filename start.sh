#!/bin/bash
# Builds AllaNix if needed, starts the display stand-in (stubs/start-module.sh; extra arguments
# go to it, e.g. --i2c) and runs the program from its output folder, where Display.xml and
# GraphicCommands.xml lie, through stubs/run.sh so that Mono can open the stand-in's port.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
out="$here/002_AllaNix/bin/Debug/net48"
dotnet build "$here/002_AllaNix/AllaNix.csproj" -v q -nologo > /dev/null
"$here/stubs/start-module.sh" "$@"
cd "$out"
exec "$here/stubs/run.sh" mono AllaNix.exe
