#!/usr/bin/env bash
# Builds the whole solution, then runs every test project under Mono (with a display for the forms),
# each in its own process: the program's managers are singletons.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build LORVORIX.slnx -v quiet -nologo -clp:ErrorsOnly
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
display=()
[ -n "$DISPLAY" ] || display=(xvfb-run -a -s "-screen 0 1280x1024x24")
log=$(mktemp)
rc=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  timeout 600 "${display[@]}" mono "$runner" "$dll" -noshadow -parallel none | tee -a "$log" || rc=1
done
read -r total errors failed skipped < <(grep -E '^ +\S+ +Total:' "$log" | sed 's/,//g' | awk '{t+=$3; e+=$5; f+=$7; s+=$9} END {print t+0, e+0, f+0, s+0}')
rm -f "$log"
echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$rc"
