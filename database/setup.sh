#!/usr/bin/env bash
# Starts PostgreSQL on 127.0.0.1 and creates the program's three databases (see web/web.config):
#   ixnolor (IxnoLorEntities), profilemanager (ProfileManagerEntities), sifumgv (SIFUMGVConnectionString).
# A database is created, and its scripts database/<name>/*.sql loaded in name order, only when it is
# missing; with --reset every one is dropped and made anew (or only those named after it).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
reset=${1:-}
[ $# -gt 0 ] && shift
dbs=${*:-ixnolor profilemanager sifumgv}

cluster=$(pg_lsclusters -h 2>/dev/null | head -n 1 || true)
if [ -z "$cluster" ]; then
    ver=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
    pg_createcluster "$ver" main >/dev/null
    cluster=$(pg_lsclusters -h | head -n 1)
fi
set -- $cluster
ver=$1 name=$2 port=$3
if [ "$port" != 5432 ]; then echo "PostgreSQL cluster $ver/$name listens on $port, not 5432" >&2; exit 1; fi
pg_ctlcluster "$ver" "$name" status >/dev/null 2>&1 || pg_ctlcluster "$ver" "$name" start

export PGOPTIONS="-c client_min_messages=warning"
psql_admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q -X "$@"; }
for i in $(seq 30); do psql_admin -c 'select 1' >/dev/null 2>&1 && break; sleep 1; done

psql_admin -c "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'jalvovan') THEN
                 CREATE ROLE jalvovan LOGIN PASSWORD 'jalvovan'; END IF; END\$\$;"

for db in $dbs; do
    if [ "$reset" = --reset ]; then psql_admin -c "DROP DATABASE IF EXISTS $db WITH (FORCE)"; fi
    if [ -z "$(psql_admin -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'")" ]; then
        psql_admin -c "CREATE DATABASE $db OWNER jalvovan ENCODING 'UTF8' TEMPLATE template0"
        for f in "$here/$db"/*.sql; do
            [ -e "$f" ] || continue
            PGPASSWORD=jalvovan psql -h 127.0.0.1 -U jalvovan -d "$db" -v ON_ERROR_STOP=1 -q -X -f "$f"
        done
    fi
done
