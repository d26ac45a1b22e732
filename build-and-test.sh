#!/usr/bin/env bash
# Builds every project of Backend.slnx, then runs the xunit tests under Mono and prints "N passed, N failed".
set -e
cd "$(dirname "$0")"
dotnet build Backend.slnx -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
home=$(mktemp -d)
results="$home/results.xml"
status=0
HOME="$home" MONO_IOMAP=all mono "$runner" tests/bin/Debug/Tests.dll -noappdomain -xml "$results" || status=$?
passed=$(grep -o 'passed="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
echo "${passed:-0} passed, ${failed:-0} failed"
rm -rf "$home"
exit $status
