#!/usr/bin/env bash
# Makes the PostgreSQL database that the program and the tests use, from db/schema.sql,
# db/functions.sql and db/data.sql:
#   - a private server on 127.0.0.1, port $BRATELIN_PGPORT (5433), data in $BRATELIN_PGDATA
#     (/var/tmp/bratelin-pg), started if it is not running;
#   - role bratelin (password bratelin) and database bratelin owned by it, loaded when new.
# Usage: bash db/setup.sh [--fresh]     --fresh drops the database and makes it again.
# Run as root (the server then runs as the postgres user) or as the user who owns the data folder.
set -euo pipefail

here=$(cd "$(dirname "$0")" && pwd)
cd /   # the postgres user may not be able to enter the caller's folder
pgdata=${BRATELIN_PGDATA:-/var/tmp/bratelin-pg}
port=${BRATELIN_PGPORT:-5433}
fresh=0
[ "${1:-}" = "--fresh" ] && fresh=1

bin=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
if [ -z "$bin" ]; then
    echo "setup.sh: PostgreSQL not found (apt-get install postgresql)" >&2
    exit 1
fi

# PostgreSQL refuses to run as root: as root, every server command runs as postgres.
if [ "$(id -u)" -eq 0 ]; then
    as_pg() { runuser -u postgres -- "$@"; }
    owner=postgres
else
    as_pg() { "$@"; }
    owner=$(id -un)
fi

if [ ! -s "$pgdata/PG_VERSION" ]; then
    mkdir -p "$pgdata"
    chown "$owner" "$pgdata"
    chmod 700 "$pgdata"
    as_pg "$bin/initdb" -D "$pgdata" -U postgres --encoding=UTF8 --locale=C.UTF-8 \
        --auth-local=trust --auth-host=scram-sha-256 >/dev/null
fi

# The socket lives in the data folder, out of the system's /var/run/postgresql.
if ! as_pg "$bin/pg_ctl" -D "$pgdata" status >/dev/null 2>&1; then
    as_pg "$bin/pg_ctl" -D "$pgdata" -l "$pgdata/server.log" -w -s \
        -o "-p $port -k $pgdata -c listen_addresses=127.0.0.1" start
fi

export PGOPTIONS="-c client_min_messages=warning"
sql() { as_pg "$bin/psql" -h "$pgdata" -p "$port" -U postgres -d postgres -X -q -t -A -v ON_ERROR_STOP=1 "$@"; }

sql -c "DO \$\$ BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'bratelin') THEN
        CREATE ROLE bratelin LOGIN PASSWORD 'bratelin';
    END IF;
END \$\$;"

if [ "$fresh" -eq 1 ]; then
    sql -c "DROP DATABASE IF EXISTS bratelin WITH (FORCE);"
fi

if [ -z "$(sql -c "SELECT 1 FROM pg_database WHERE datname = 'bratelin';")" ]; then
    sql -c "CREATE DATABASE bratelin OWNER bratelin;"
    # Loaded as bratelin, so the program's role owns every table, sequence and function.
    cat "$here/schema.sql" "$here/functions.sql" "$here/data.sql" |
        as_pg "$bin/psql" -h "$pgdata" -p "$port" -U bratelin -d bratelin -X -q -v ON_ERROR_STOP=1 -1 -f - >/dev/null
fi

# The program asks unixODBC for the driver "PostgreSQL Unicode" (GlobalParams.ODBCDriver).
# Debian's odbc-postgresql registers it; register it here when that did not happen.
if command -v odbcinst >/dev/null 2>&1 && ! odbcinst -q -d -n "PostgreSQL Unicode" >/dev/null 2>&1; then
    lib=$(ls /usr/lib/*/odbc/psqlodbcw.so /usr/lib/odbc/psqlodbcw.so 2>/dev/null | head -1 || true)
    if [ -n "$lib" ]; then
        tmp=$(mktemp)
        printf '[PostgreSQL Unicode]\nDescription=PostgreSQL ODBC driver (Unicode version)\nDriver=%s\n' "$lib" >"$tmp"
        odbcinst -i -d -f "$tmp" >/dev/null
        rm -f "$tmp"
    fi
fi
