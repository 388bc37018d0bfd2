#!/bin/sh
# Stand-in for a program of the device's \Windows folder that another program starts (scu.exe,
# BT_Connect.exe, GPRSConnect.exe, GPRSManager.exe, BTManager.cpl ...): copied there under that
# name (/Windows/<name>, the machine's root standing for the device's), it only logs its start.
line="Started $(basename "$0")"
[ $# -gt 0 ] && line="$line $*"
printf '%s\n' "$line" >> "${DEVICE_LOG:-/tmp/device/device.log}"
