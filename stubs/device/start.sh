#!/usr/bin/env bash
# Starts the unit stand-in (see Program.cs) in the background: `start.sh` builds and starts it and waits until it
# answers, `start.sh stop` stops it. Settings: DEVICE_ROOT (the unit's file system), DEVICE_ADDRESS (loopback).
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
DEVICE_ROOT="${DEVICE_ROOT:-/srv/g5device}"
DEVICE_ADDRESS="${DEVICE_ADDRESS:-127.0.0.2}"
DEVICE_PID=/tmp/g5device.pid
DEVICE_LOG=/tmp/g5device.log
source "$HERE/sshd.sh"

start_device() {
  stop_device
  dotnet build "$HERE/Device.csproj" -nologo -v q >/dev/null
  nohup dotnet "$HERE/bin/Debug/net10.0/Device.dll" "$DEVICE_ROOT" "$DEVICE_ADDRESS" >"$DEVICE_LOG" 2>&1 &
  echo $! >"$DEVICE_PID"
  # Ready once the Modbus port takes connections.
  for _ in $(seq 1 100); do
    if (exec 3<>"/dev/tcp/$DEVICE_ADDRESS/502") 2>/dev/null; then return 0; fi
    kill -0 "$(cat "$DEVICE_PID")" 2>/dev/null || break
    sleep 0.2
  done
  echo "device stand-in did not start, see $DEVICE_LOG" >&2
  return 1
}

stop_device() {
  if [ -f "$DEVICE_PID" ]; then
    kill "$(cat "$DEVICE_PID")" 2>/dev/null || true
    rm -f "$DEVICE_PID"
  fi
}

case "${1:-start}" in
  start) stop_device; setup_filesystem; start_sshd; start_device ;;
  stop) stop_device; stop_sshd ;;
  *) echo "usage: $0 [start|stop]" >&2; exit 2 ;;
esac
