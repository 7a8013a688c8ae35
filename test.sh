#!/usr/bin/env bash
# Builds the module, the stand-ins, the example and the tests, then runs the tests under Xvfb
# (Mono) and prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
dotnet build QUADATO.Harness.Report.slnx -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/net48/QUADATO.Harness.Report.Tests.dll -noshadow -nocolor -parallel none -xml tests/result.xml
code=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/result.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
