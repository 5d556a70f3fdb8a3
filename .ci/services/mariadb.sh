#!/usr/bin/env bash
# Readings router database stand-in: Debian's MariaDB on this machine with the database,
# user and password that frmMain.ServerReadings.cs names, the tables of stubs/readingsrouter/schema.sql, and
# the host name the code names (db.readings.example) pointed at 127.0.0.1 in /etc/hosts.
set -euo pipefail
cd "$(dirname "$0")/../.."
export DEBIAN_FRONTEND=noninteractive

command -v mariadbd >/dev/null || apt-get install -y -qq mariadb-server >/dev/null

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    service mariadb start >/dev/null
fi

mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS podzielniki_readingsrouter;
CREATE USER IF NOT EXISTS '<db-user>'@'localhost' IDENTIFIED BY '<db-password>';
CREATE USER IF NOT EXISTS '<db-user>'@'127.0.0.1' IDENTIFIED BY '<db-password>';
GRANT ALL ON podzielniki_readingsrouter.* TO '<db-user>'@'localhost';
GRANT ALL ON podzielniki_readingsrouter.* TO '<db-user>'@'127.0.0.1';
SQL
mariadb podzielniki_readingsrouter < stubs/readingsrouter/schema.sql

grep -q "[[:space:]]db\.readings\.example\b" /etc/hosts || printf "\n127.0.0.1 db.readings.example\n" >> /etc/hosts
