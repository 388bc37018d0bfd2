#!/bin/bash
# Builds the whole suite (the stand-in device's libraries, every target, the tests) and runs all
# tests under Xvfb against a freshly reset stand-in device.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
cd "$ROOT"
make -s -C stubs/device
dotnet build Suite.slnx -nologo -v q -clp:ErrorsOnly
./run.sh reset
./run.sh env dotnet test Suite.slnx --no-build -nologo -m:1 "$@"
