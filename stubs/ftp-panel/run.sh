#!/bin/sh
# Stand-in for the FTP server of a WinCE panel, for the designer's LAN download (DownloadBar ->
# FtpClientUpload.UploadCtrlRobot): serves the folder standing for the whole panel (the one the
# RAPI/PCManagement stand-in uses: $VALLERA_PANEL_ROOT, or bin/Panel) on 127.0.0.1 only, with write
# access, through pyftpdlib (Debian package python3-pyftpdlib). Set the project's download IP to
# 127.0.0.1. The designer's code names no FTP account: login is anonymous, unless FTP_USER and
# FTP_PASS are set. Port: $FTP_PORT, default 21. Runs in the foreground until stopped.
cd "$(dirname "$0")/../.." || exit 1
root="${VALLERA_PANEL_ROOT:-bin/Panel}"
mkdir -p "$root"
set -- -i 127.0.0.1 -p "${FTP_PORT:-21}" -w -d "$root"
if [ -n "$FTP_USER" ]; then
	set -- "$@" -u "$FTP_USER" -P "$FTP_PASS"
fi
exec /usr/bin/python3 -m pyftpdlib "$@"
