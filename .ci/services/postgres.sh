#!/usr/bin/env bash
# Protocols database for DataManager: Debian's PostgreSQL on 127.0.0.1:5432, role and database "pccomm"
# (password "pccomm", as in src/App.config), with src/ProtocolsDatabase/Database/schema.sql loaded.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
cd "$(dirname "$0")/../.."

apt-get install -y -qq -o DPkg::Lock::Timeout=600 postgresql >/dev/null

VER=$(ls /usr/lib/postgresql | sort -V | tail -1)
pg_lsclusters -h | awk '{print $1" "$2}' | grep -qx "$VER main" || pg_createcluster "$VER" main >/dev/null
pg_ctlcluster "$VER" main status >/dev/null 2>&1 || pg_ctlcluster "$VER" main start
for _ in $(seq 1 30); do
    runuser -u postgres -- psql -qAtc 'SELECT 1' >/dev/null 2>&1 && break
    sleep 1
done

psql_pg() { (cd /tmp && runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAtc "$1"); }
[ "$(psql_pg "SELECT 1 FROM pg_roles WHERE rolname='pccomm'")" = 1 ] || psql_pg "CREATE ROLE pccomm LOGIN PASSWORD 'pccomm'"
[ "$(psql_pg "SELECT 1 FROM pg_database WHERE datname='pccomm'")" = 1 ] || psql_pg "CREATE DATABASE pccomm OWNER pccomm"

PGOPTIONS='-c client_min_messages=warning' PGPASSWORD=pccomm psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U pccomm -d pccomm -f src/ProtocolsDatabase/Database/schema.sql
echo "postgres.sh: PostgreSQL $VER on 127.0.0.1:5432, database pccomm (user pccomm) with the protocols schema"
