# Part of the unit stand-in, sourced by start.sh: the unit's file system and its SSH server.
# The file system is a fresh copy of unit/ in a root-owned folder (the chroot cannot live under /tmp); Debian's OpenSSH
# server listens on the unit's loopback address with a config and host key of its own (kept, so the fingerprint stays)
# and lets only the user utility in, chrooted to that folder with SFTP only.
DEVICE_ROOT=${DEVICE_ROOT:-/srv/g5device}
DEVICE_ADDRESS=${DEVICE_ADDRESS:-127.0.0.2}
DEVICE_PASSWORD=${DEVICE_PASSWORD:-G5-stand-in}
DEVICE_SSH=/etc/g5device

setup_filesystem() {
  id utility >/dev/null 2>&1 || useradd --system --no-create-home --home-dir / --shell /usr/sbin/nologin utility
  echo "utility:$DEVICE_PASSWORD" | chpasswd
  rm -rf "$DEVICE_ROOT"
  install -d -m 755 "$DEVICE_ROOT"
  cp -r "$(dirname "${BASH_SOURCE[0]}")/unit/." "$DEVICE_ROOT/"
  install -d -m 755 -o utility "$DEVICE_ROOT/tmp/dorsaro/updates"
}

start_sshd() {
  stop_sshd
  install -d -m 755 /run/sshd "$DEVICE_SSH"
  [ -f "$DEVICE_SSH/ssh_host_ed25519_key" ] || ssh-keygen -q -t ed25519 -N "" -f "$DEVICE_SSH/ssh_host_ed25519_key"
  cat > "$DEVICE_SSH/sshd_config" <<CONFIG
ListenAddress $DEVICE_ADDRESS:22
HostKey $DEVICE_SSH/ssh_host_ed25519_key
PidFile $DEVICE_SSH/sshd.pid
PasswordAuthentication yes
UsePAM yes
AllowUsers utility
Subsystem sftp internal-sftp
Match User utility
    ChrootDirectory $DEVICE_ROOT
    ForceCommand internal-sftp
CONFIG
  /usr/sbin/sshd -f "$DEVICE_SSH/sshd_config"
}

stop_sshd() {
  # Only a process still running with this config is stopped: a pid file left by a killed session may name another one.
  if [ -f "$DEVICE_SSH/sshd.pid" ]; then
    local pid; pid=$(cat "$DEVICE_SSH/sshd.pid")
    if grep -qs "$DEVICE_SSH/sshd_config" "/proc/$pid/cmdline"; then kill "$pid"; fi
    rm -f "$DEVICE_SSH/sshd.pid"
  fi
}
