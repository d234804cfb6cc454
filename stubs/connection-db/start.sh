#!/usr/bin/env bash
# Starts the stand-in for the Unity Connection server's Informix database: a private PostgreSQL
# instance listening on 127.0.0.1:20532 (password logins), database unitydirdb, demo login
# cucadmin / cucadmin, loaded from schema.sql and demo-data.sql beside this script.
# A start of the server loads the demo database afresh; a running server is left as it is, unless
# `start.sh --reset` asks for the demo database again.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data=${CONNECTION_DB_DIR:-/tmp/adlistsyncher-pg}
port=20532
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
if [ "$(id -u)" = 0 ]; then owner=postgres; else owner=$(id -un); fi
as_owner() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

exec 9>"$data.lock"
flock 9

if [ ! -f "$data/PG_VERSION" ]; then
    mkdir -p "$data"
    chown "$owner" "$data"
    chmod 700 "$data"
    as_owner "$bin/initdb" -D "$data" -U "$owner" --auth-local=peer --auth-host=scram-sha-256 >/dev/null
    printf "port = %s\nlisten_addresses = '127.0.0.1'\nunix_socket_directories = '%s'\n" "$port" "$data" >>"$data/postgresql.conf"
fi

reset=${1:-}
if ! as_owner "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1; then
    reset=--reset
    as_owner "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w start </dev/null >/dev/null 9>&-
fi

psql_admin() { as_owner "$bin/psql" -h "$data" -p "$port" -U "$owner" -d postgres -v ON_ERROR_STOP=1 -qAt "$@"; }

if [ "$reset" = "--reset" ]; then
    psql_admin -c "DROP DATABASE IF EXISTS unitydirdb WITH (FORCE)"
fi

if [ -z "$(psql_admin -c "SELECT 1 FROM pg_database WHERE datname = 'unitydirdb'")" ]; then
    psql_admin -c "DO \$\$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'cucadmin') THEN CREATE ROLE cucadmin LOGIN PASSWORD 'cucadmin'; END IF; END \$\$"
    psql_admin -c "CREATE DATABASE unitydirdb OWNER cucadmin"
    PGPASSWORD=cucadmin "$bin/psql" -h 127.0.0.1 -p "$port" -U cucadmin -d unitydirdb -v ON_ERROR_STOP=1 -q -1 \
        -f "$here/schema.sql" -f "$here/demo-data.sql"
fi

echo "Connection database stand-in on 127.0.0.1:$port (server localhost, login cucadmin, password cucadmin)"
