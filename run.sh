#!/bin/bash
# Starts a program of the suite under Mono against the stand-in device (stubs/):
#   ./run.sh <Program> [args]     runs bin/<Program>/<Program>.exe
#   ./run.sh devctl get|set|reset  reads or changes the stand-in device's state
#   ./run.sh env <command...>      runs any command with the same environment (the tests use it)
#   ./run.sh reset                 gives the device its first state and registry again
# The device's data (registry, state, call log) lives in $DEVICE_DATA (default /tmp/device).
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export DEVICE_DATA="${DEVICE_DATA:-/tmp/device}"
export DEVICE_INI="$ROOT/stubs/device/device.ini"
export DEVICE_STATE="$DEVICE_DATA/state.ini"
export DEVICE_LOG="$DEVICE_DATA/device.log"
export LD_LIBRARY_PATH="$ROOT/stubs/device/build${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# the device's own programs that others start by name (Unlock.exe)
export PATH="$ROOT/bin/Unlock:$PATH"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$DEVICE_DATA/registry"
export LANG=en_US.UTF-8

if [ "$1" = reset ] || [ ! -d "$DEVICE_DATA/registry" ]; then
    rm -rf "$DEVICE_DATA/registry" "$DEVICE_DATA/home/.mono" "$DEVICE_STATE" "$DEVICE_LOG"
    mkdir -p "$DEVICE_DATA/registry" "$DEVICE_DATA/home/.mono/registry"
    cp -r "$ROOT/stubs/registry/LocalMachine" "$DEVICE_DATA/registry/" 2>/dev/null
    cp -r "$ROOT/stubs/registry/CurrentUser" "$DEVICE_DATA/home/.mono/registry/" 2>/dev/null
    [ "$1" = reset ] && exit 0
fi
# the device's own folders (MONO_IOMAP maps \Windows\x to /Windows/x)
mkdir -p /Windows /USER_DATA "/Program Files/SignatureDotNet" 2>/dev/null
cp -u "$ROOT/bin/Unlock/Unlock.exe" /Windows/ 2>/dev/null    # \Windows\Unlock.exe, as on the device
# the device user's registry (HKCU) lives under HOME in Mono
export HOME="$DEVICE_DATA/home"

case "$1" in
    devctl) shift; exec "$ROOT/stubs/device/build/devctl" "$@" ;;
    env) shift; cmd=("$@") ;;
    "") echo "usage: ./run.sh <Program> [args] | devctl ... | env <command> | reset" >&2; exit 2 ;;
    *) prog="$1"; shift; cmd=(mono --debug "$ROOT/bin/$prog/$prog.exe" "$@") ;;
esac
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 240x320x24" "${cmd[@]}"
fi
exec "${cmd[@]}"
