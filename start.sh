#!/usr/bin/env bash
# Builds the site, then starts PostgreSQL (a private cluster, socket only), the SQL Server stand-in
# (stubs/SqlServer) on 127.0.0.1:1433, the mail stand-in (aiosmtpd) for mailhost.example:25,
# fastcgi-mono-server4 and nginx on 127.0.0.1:8080. It stays until Ctrl-C and stops what it started;
# given a command, it runs that against the site instead and exits with its status.
# DATA (default .data/) holds the database, logs and mail; SITE_ROOT (default web/) is the site.
set -eu
cd "$(dirname "$0")"
DATA=${DATA:-$PWD/.data}
SITE_ROOT=${SITE_ROOT:-$PWD/web}
mkdir -p "$DATA"
DATA=$(cd "$DATA" && pwd)
SITE_ROOT=$(cd "$SITE_ROOT" && pwd)
chmod 755 "$DATA"
dotnet build Portal.slnx -nologo -v q

root() { [ "$(id -u)" = 0 ]; }
as_pg() { if root; then runuser -u postgres -- "$@"; else "$@"; fi; }
wait_port() { for _ in $(seq 300); do (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return; sleep 0.1; done; echo "nothing answers on port $1" >&2; exit 1; }
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
pids=()
stop() {
	for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
	as_pg "$pgbin/pg_ctl" -D "$DATA/pg" -m fast stop > /dev/null 2>&1 || true
	wait 2>/dev/null || true
}
trap stop EXIT
trap 'exit 130' INT TERM

mkdir -p "$DATA/pg"
if root; then chown postgres "$DATA/pg"; pguser=postgres; else pguser=$(id -un); fi
chmod 700 "$DATA/pg"
[ -f "$DATA/pg/PG_VERSION" ] || as_pg "$pgbin/initdb" -D "$DATA/pg" -E UTF8 --locale=C.UTF-8 --auth=trust > "$DATA/initdb.log"
as_pg "$pgbin/pg_ctl" -D "$DATA/pg" -l "$DATA/pg/server.log" -o "-c listen_addresses='' -k $DATA/pg" -w start > /dev/null
as_pg "$pgbin/psql" -h "$DATA/pg" -d postgres -tAc "select 1 from pg_database where datname='dorteria'" | grep -q 1 \
	|| as_pg "$pgbin/createdb" -h "$DATA/pg" dorteria

dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "Host=$DATA/pg;Database=dorteria;Username=$pguser" db/dorteria.sql > "$DATA/sqlserver.log" 2>&1 &
pids+=($!)
wait_port 1433

if root && ! grep -q 'mailhost\.example' /etc/hosts; then echo '127.0.0.1 mailhost.example' >> /etc/hosts; fi
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$DATA/mail" > "$DATA/mail.log" 2>&1 &
pids+=($!)

MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$SITE_ROOT" /socket=tcp:127.0.0.1:9000 > "$DATA/mono.log" 2>&1 &
pids+=($!)
sed -e "s|@USER@|$(id -un)|" -e "s|@DATA@|$DATA|g" -e "s|@SITE_ROOT@|$SITE_ROOT|g" nginx.conf > "$DATA/nginx.conf"
nginx -e "$DATA/nginx-error.log" -c "$DATA/nginx.conf" &
pids+=($!)
wait_port 9000
wait_port 8080

export SITE_URL=http://127.0.0.1:8080/ MAILDIR=$DATA/mail
if [ $# -gt 0 ]; then
	"$@"
	exit
fi
echo "The site: ${SITE_URL}index.aspx   the back office: ${SITE_URL}manager/index.aspx   (Ctrl-C stops)"
wait
