#!/usr/bin/env bash
# Builds the class libraries and the stand-ins into Web/bin/ and copies My97DatePicker into Web/.
set -euo pipefail
cd "$(dirname "$0")/.."
for p in stubs/*/*.csproj Library/Library.csproj; do
    [ -f "$p" ] && dotnet build "$p" -nologo -v q -c Release
done
# My97DatePicker, the date picker the pages load from ../../My97DatePicker/WdatePicker.js (npm).
if [ ! -f Web/My97DatePicker/WdatePicker.js ]; then
    npm install --no-save --no-package-lock --silent --prefix .run/npm my97datepicker@4.8.0
    mkdir -p Web/My97DatePicker
    cp -r .run/npm/node_modules/my97datepicker/. Web/My97DatePicker/
fi
