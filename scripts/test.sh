#!/bin/bash
# Builds the whole solution and runs the tests under Mono (the README's command).
# Services the tests need are started by the scripts beside this one and stopped on exit.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build DallaDex.slnx -nologo -v q || exit 1
# The server's script starts and stops the database with it.
trap 'bash scripts/server.sh stop' EXIT
bash scripts/server.sh start || exit 1

RUNNER=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
RESULTS=tests/bin/results.xml
# The console's wizards and pages are forms: without a display the tests get one from Xvfb.
X=(); [ -n "${DISPLAY:-}" ] || X=(xvfb-run -a -s "-screen 0 1280x800x24")
rm -f "$RESULTS"
setsid "${X[@]}" mono "$RUNNER" tests/bin/Debug/DallaDex.Tests.dll -noshadow -parallel none -xml "$RESULTS" &
RUN=$!
# Mono may not exit after the forms tests (its finalizer waits on the display): once the runner
# has written the results, it gets 20 seconds to end, then its process group is ended.
for ((wait = 0; wait < 10; )); do
    kill -0 $RUN 2>/dev/null || break
    [ -s "$RESULTS" ] && ((wait++))
    sleep 2
done
kill -- -$RUN 2>/dev/null
wait $RUN
python3 - "$RESULTS" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
passed, failed, skipped = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors")), int(a.get("skipped"))
print(f"{passed} passed, {failed} failed, {skipped} skipped")
sys.exit(1 if failed or not passed else 0)
PY
