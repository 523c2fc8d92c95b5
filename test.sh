#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth || exit 1
fi
dotnet build Chaosfunc.slnx -nologo -v q || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all
rm -f tests/results.xml
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Chaosfunc.Tests.dll -noshadow -parallel none -xml tests/results.xml
code=$?
python3 - <<'PY' || exit 1
import xml.etree.ElementTree as et
a = et.parse('tests/results.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
