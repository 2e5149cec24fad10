#!/usr/bin/env bash
# Builds the solution, runs the tests under Mono (Windows Forms under Xvfb) with xunit's console
# runner, and prints "N passed, N failed" last. Exits non-zero when anything fails.
set -u
cd "$(dirname "$0")/.."
dotnet build MailMigration.sln -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
output=$(MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/net48/MailMigration.Tests.dll -noshadow 2>&1)
status=$?
printf '%s\n' "$output" | grep -v '^log4net:\|^Check your .config\|^The configuration section should'
summary=$(printf '%s\n' "$output" | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' | tail -n 1)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
read -r total errors failed skipped <<< "$(printf '%s\n' "$summary" | grep -oE '[0-9]+' | tr '\n' ' ')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"
[ "$status" -eq 0 ] && [ $((errors + failed)) -eq 0 ]
