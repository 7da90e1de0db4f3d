#!/usr/bin/env bash
# Builds everything, resets the database from db/schema.sql, (re)starts the site and runs all tests.
set -euo pipefail
cd "$(dirname "$0")/.."
scripts/site.sh reset
scripts/site.sh start
dotnet build tests/Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
mono --debug "$runner" tests/bin/Tests.dll -noshadow -parallel none | tee .run/tests.log
code=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' .run/tests.log | tail -1 |
    while read -r total errors failed; do echo "$((total - failed)) passed, $((failed + errors)) failed"; done
exit "$code"
