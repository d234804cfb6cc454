#!/bin/bash
# Stand-in for an Active Directory domain controller: a private slapd (Debian's OpenLDAP) on ldap://127.0.0.1:3890
# with Debian's core, cosine, nis, inetorgperson and msuser schemas, loaded with demo.ldif (base dc=example,dc=local).
# Log in as domain controller "localhost:3890", user "Administrator" (or administrator@example.local, or
# cn=Administrator,ou=Users,dc=example,dc=local), password "Passw0rd".
# Idempotent: stops an instance started earlier, rebuilds config and data from scratch, starts slapd, waits for it.
# LDAP_RUN_DIR (default /tmp/adlistsyncher-ldap) holds config, data, pid and log.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
RUN="${LDAP_RUN_DIR:-/tmp/adlistsyncher-ldap}"
URL="ldap://127.0.0.1:3890/"
SCHEMA=/etc/ldap/schema

if [ -f "$RUN/slapd.pid" ]; then
    PID="$(cat "$RUN/slapd.pid")"
    kill "$PID" 2>/dev/null || true
    for i in $(seq 50); do kill -0 "$PID" 2>/dev/null || break; sleep 0.1; done
fi
rm -rf "$RUN"
mkdir -p "$RUN/data"

cat > "$RUN/slapd.conf" <<EOF
include $SCHEMA/core.schema
include $SCHEMA/cosine.schema
include $SCHEMA/nis.schema
include $SCHEMA/inetorgperson.schema
include $SCHEMA/msuser.schema
pidfile $RUN/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
suffix "dc=example,dc=local"
rootdn "cn=admin,dc=example,dc=local"
directory $RUN/data
maxsize 104857600
index objectClass eq
access to attrs=userPassword by anonymous auth by * none
access to * by * read
EOF

slapadd -q -f "$RUN/slapd.conf" -l "$HERE/demo.ldif"
# slapd runs as the user running this script (root is fine); the run dir belongs to that user.
slapd -f "$RUN/slapd.conf" -h "$URL" 2>"$RUN/slapd.log"

for i in $(seq 100); do
    if ldapsearch -x -H "$URL" -s base -b "" namingContexts >/dev/null 2>&1; then
        echo "slapd answers on $URL (base dc=example,dc=local, login Administrator / Passw0rd)"
        exit 0
    fi
    sleep 0.1
done
echo "slapd did not answer on $URL; see $RUN/slapd.log" >&2
exit 1
