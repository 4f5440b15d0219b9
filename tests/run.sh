#!/usr/bin/env bash
# Builds the game, the SlimDX stand-in and the tests, then runs the tests under Mono (in Xvfb).
# Installs Mono, Windows Forms, libgdiplus and Xvfb with apt-get where they are missing.
set -euo pipefail
cd "$(dirname "$0")/.."
pkgs="mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null
fi
dotnet build tests/Shooting.Tests.csproj -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/bin/Release/net48
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" Shooting.Tests.dll -noshadow -parallel none "$@" | tee /tmp/shooting-tests.log
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/shooting-tests.log |
  awk '{ printf "tests: %d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit "$rc"
