#!/bin/bash
# The project's own MariaDB (Debian's mariadb-server, no system service): data folder .run/mariadb,
# 127.0.0.1:13306, database DallaDexMgmt, user dalladex/dalladex, schema and seed rows from
# DallaDexManagementDataAccess/sql/*.sql (loaded in name order).
#   start  start the server (a no-op when it runs) and load the schema if the database is missing
#   stop   stop it
#   reset  start it, drop the database and load the schema again
set -euo pipefail
cd "$(dirname "$0")/.."
RUN=$PWD/.run
DATA=$RUN/mariadb
SOCK=$RUN/mariadb.sock
PORT=13306
DB=DallaDexMgmt
SQL=$PWD/DallaDexManagementDataAccess/sql

client() { mariadb --no-defaults --socket="$SOCK" -uroot "$@"; }
running() { [ -S "$SOCK" ] && mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; }

load() {
	client -e "CREATE DATABASE $DB CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
		CREATE USER IF NOT EXISTS 'dalladex'@'%' IDENTIFIED BY 'dalladex';
		CREATE USER IF NOT EXISTS 'dalladex'@'localhost' IDENTIFIED BY 'dalladex';
		GRANT ALL ON $DB.* TO 'dalladex'@'%';
		GRANT ALL ON $DB.* TO 'dalladex'@'localhost';"
	for f in "$SQL"/*.sql; do
		client "$DB" < "$f" || { echo "db.sh: loading $f failed" >&2; exit 1; }
	done
}

start() {
	if running; then
		[ -n "$(client -N -e "SHOW DATABASES LIKE '$DB'")" ] || load
		return
	fi
	mkdir -p "$RUN"
	if [ ! -d "$DATA/mysql" ]; then
		mariadb-install-db --no-defaults --datadir="$DATA" --user=root >"$RUN/mariadb-install.log" 2>&1 \
			|| { cat "$RUN/mariadb-install.log" >&2; exit 1; }
	fi
	setsid mariadbd --no-defaults --datadir="$DATA" --socket="$SOCK" --port=$PORT --bind-address=127.0.0.1 \
		--user=root --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.err" </dev/null >/dev/null 2>&1 &
	for _ in $(seq 60); do running && break; sleep 0.5; done
	running || { echo "db.sh: MariaDB did not start (see $RUN/mariadb.err)" >&2; exit 1; }
	[ -n "$(client -N -e "SHOW DATABASES LIKE '$DB'")" ] || load
}

stop() {
	running || return 0
	mariadb-admin --no-defaults --socket="$SOCK" -uroot shutdown
}

case "${1:-}" in
	start) start ;;
	stop) stop ;;
	reset) start; client -e "DROP DATABASE IF EXISTS $DB"; load ;;
	*) echo "usage: $0 start|stop|reset" >&2; exit 2 ;;
esac
