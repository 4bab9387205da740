#!/bin/bash
# Starts the management console: the snap-in (ManagementConsole.dll) in the MMC 3.0 stand-in host
# (stubs/Microsoft.ManagementConsole). The optional argument is the console file the snap-in's
# connections and report definitions are loaded from and saved to on close.
# Usage: bash scripts/console.sh [CONSOLE-FILE]      (under xvfb-run when DISPLAY is not set)
set -e
cd "$(dirname "$0")/.."
HOST=stubs/Microsoft.ManagementConsole/bin/Debug/Microsoft.ManagementConsole.exe
SNAPIN=ManagementConsole/bin/Debug/ManagementConsole.dll
[ -f "$HOST" ] && [ -f "$SNAPIN" ] || dotnet build DallaDex.slnx
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1280x800x24" mono "$HOST" "$SNAPIN" "$@"
fi
exec mono "$HOST" "$SNAPIN" "$@"
