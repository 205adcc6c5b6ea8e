#!/bin/sh
# Stand-in for a Linux panel's SSH/SFTP server, for the designer's LAN download to Linux panels
# (ActDownload, HmiConnectionType.ETH with IsLinux): serves the folder standing for the whole panel
# (the one the FTP and RAPI stand-ins use: $VALLERA_PANEL_ROOT, or bin/Panel) as the panel's
# filesystem root, on 127.0.0.1 only, through asyncssh (Debian package python3-asyncssh); see
# panel.py. Set the project's download IP to 127.0.0.1. The root login is accepted, checked only
# against SSH_PASS when that is set. Port: $SSH_PORT, default 22. Runs in the foreground until stopped.
cd "$(dirname "$0")/../.." || exit 1
root="${VALLERA_PANEL_ROOT:-bin/Panel}"
mkdir -p "$root"
exec /usr/bin/python3 -W ignore stubs/ssh-panel/panel.py "$root" "${SSH_PORT:-22}"
