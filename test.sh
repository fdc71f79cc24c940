#!/usr/bin/env bash
# Builds the whole solution, then runs every test assembly under Mono with the xunit console
# runner. The last line reads "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"

dotnet build BriviRen.sln -c Release -nologo -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }

packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
assemblies=$(ls tests/*/bin/Release/*.Tests.dll)

mono "$runner" $assemblies -noshadow -parallel none -xml results.xml
status=$?

passed=$(grep -o '<assembly [^>]*' results.xml | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' | awk '{s+=$1} END {print s+0}')
failed=$(grep -o '<assembly [^>]*' results.xml | grep -oE ' (failed|errors)="[0-9]*"' | grep -o '[0-9]*' | awk '{s+=$1} END {print s+0}')
if [ "$status" -ne 0 ] && [ "$failed" -eq 0 ]; then failed=1; fi
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
