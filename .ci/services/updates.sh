#!/usr/bin/env bash
# Local update server for the update check on closing (src/Service/UpdateService.cs): the vendor's site that
# update_patch_pl/en name (www.vendor.example) is pointed at this machine by /etc/hosts, and a static HTTP
# server (python3 -m http.server) serves /srv/pccomm-updates on 127.0.0.1:80. Put Hydrocal.ver (one line: the
# version), "Hydrocal X.Y.Z.msi" and "Hydrocal X.Y.Z.txt" (release notes) in updates/pl/ and updates/en/ there.
# Log: /var/log/pccomm-updates.log.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
HOST=www.vendor.example
ROOT=/srv/pccomm-updates

grep -qE "^127\.0\.0\.1[[:space:]]+$HOST([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $HOST" >> /etc/hosts

apt-get install -y -qq -o DPkg::Lock::Timeout=600 python3 >/dev/null
mkdir -p "$ROOT/updates/pl" "$ROOT/updates/en"

serwuje() { python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1/updates/pl/', timeout=3)" 2>/dev/null; }
if ! serwuje; then
    if python3 -c "import socket; socket.create_connection(('127.0.0.1', 80), timeout=3)" 2>/dev/null; then
        echo "updates.sh: port 80 is taken by another server" >&2
        exit 1
    fi
    setsid nohup python3 -m http.server 80 --bind 127.0.0.1 --directory "$ROOT" >/var/log/pccomm-updates.log 2>&1 < /dev/null &
    for _ in $(seq 1 50); do serwuje && break; sleep 0.2; done
    serwuje
fi
