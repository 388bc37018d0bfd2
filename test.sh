#!/bin/bash
# Builds the whole suite (the stand-in device's libraries, every target, the tests) and runs all
# tests under Xvfb, each test project against a freshly reset stand-in device.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
cd "$ROOT"
make -s -C stubs/device
dotnet build Suite.slnx -nologo -v q -clp:ErrorsOnly
passed=0; failed=0; status=0
for project in tests/*/*.Tests.csproj; do
    ./run.sh reset
    out=$(./run.sh env dotnet test "$project" --no-build -nologo "$@" 2>&1) || status=1
    echo "$out" | grep -vE "Gtk-WARNING|Using the fallback 'C' locale|^\s*$" || true
    p=$(echo "$out" | sed -n 's/.*Passed: *\([0-9]*\),.*/\1/p' | tail -1)
    f=$(echo "$out" | sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p' | tail -1)
    passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
    [ -n "$p" ] || { echo "no result from $project"; status=1; }
done
echo "$passed passed, $failed failed"
exit $status
