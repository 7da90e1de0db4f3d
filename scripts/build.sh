#!/usr/bin/env bash
# Builds the class libraries and the stand-ins into Web/bin/ and copies My97DatePicker into Web/.
set -euo pipefail
cd "$(dirname "$0")/.."
for p in stubs/*/*.csproj Library/Library.csproj; do
    [ -f "$p" ] && dotnet build "$p" -nologo -v q -c Release
done
