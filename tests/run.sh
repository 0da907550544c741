#!/usr/bin/env bash
# Builds the whole solution, then runs every test project under Mono (with a display for the forms).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build LORVORIX.slnx -v quiet -nologo -clp:ErrorsOnly
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
display=()
[ -n "$DISPLAY" ] || display=(xvfb-run -a -s "-screen 0 1280x1024x24")
set +e
"${display[@]}" mono "$runner" tests/*/bin/Debug/*.Tests.dll -noshadow -parallel none | tee /tmp/lorvorix-tests.log
rc=${PIPESTATUS[0]}
set -e
read -r total errors failed skipped < <(grep 'GRAND TOTAL:' /tmp/lorvorix-tests.log | awk '{print $3, $4, $5, $6}')
echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$rc"
