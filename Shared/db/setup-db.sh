#!/usr/bin/env bash
# Sets up the MariaDB server that the Weather page's place search (AddressesService) talks to:
# installs MariaDB from Debian's packages if missing, starts it without systemd, creates the
# AllCountriesInfo database, its table and the read-only user the code names, loads places.tsv,
# and maps the code's host name to 127.0.0.1 in /etc/hosts. Run as root. Safe to run again.
set -euo pipefail

DB_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DB_HOST_NAME="addresses-db.example"
DB_NAME="AllCountriesInfo"
DB_USER="ReadOnlyAddressInfo"
DB_PASSWORD="YOUR_DATABASE_PASSWORD"

log()
{
    echo "[setup-db] $*"
}

# 1. Install the server and client if missing.
if ! command -v mysqld >/dev/null 2>&1 && ! command -v mariadbd >/dev/null 2>&1; then
    log "installing mariadb-server"
    export DEBIAN_FRONTEND=noninteractive
    if ! apt-get install -y -q mariadb-server mariadb-client >/dev/null; then
        apt-get update -q >/dev/null
        apt-get install -y -q mariadb-server mariadb-client >/dev/null
    fi
fi

# 2. Start the server if it does not answer yet.
if ! mysqladmin ping --silent >/dev/null 2>&1; then
    log "starting mariadb"
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    if ! service mariadb start >/dev/null 2>&1; then
        setsid nohup mysqld_safe --user=mysql >/dev/null 2>&1 < /dev/null &
    fi
    for _ in $(seq 1 60); do
        if mysqladmin ping --silent >/dev/null 2>&1; then
            break
        fi
        sleep 1
    done
    if ! mysqladmin ping --silent >/dev/null 2>&1; then
        log "mariadb did not start" >&2
        exit 1
    fi
fi

# 3. Database, table, read-only user (SELECT only) and the places. Root logs in through the
#    unix socket, as Debian sets it up.
mysql --protocol=socket -u root < "$DB_DIR/schema.sql"
mysql --protocol=socket -u root <<SQL
CREATE USER IF NOT EXISTS '$DB_USER'@'%' IDENTIFIED BY '$DB_PASSWORD';
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
ALTER USER '$DB_USER'@'%' IDENTIFIED BY '$DB_PASSWORD';
ALTER USER '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
REVOKE ALL PRIVILEGES, GRANT OPTION FROM '$DB_USER'@'%';
REVOKE ALL PRIVILEGES, GRANT OPTION FROM '$DB_USER'@'localhost';
GRANT SELECT ON $DB_NAME.* TO '$DB_USER'@'%';
GRANT SELECT ON $DB_NAME.* TO '$DB_USER'@'localhost';
FLUSH PRIVILEGES;
SQL
mysql --protocol=socket -u root --local-infile=1 "$DB_NAME" <<SQL
DELETE FROM AllCountriesInfoTable;
LOAD DATA LOCAL INFILE '$DB_DIR/places.tsv' INTO TABLE AllCountriesInfoTable
    CHARACTER SET utf8mb4
    FIELDS TERMINATED BY '\t'
    LINES TERMINATED BY '\n'
    (COUNTRY, POSTAL_CODE, CITY, STATE, LATITUDE, LONGITUDE);
SQL

# 4. Point the code's host name at this machine. /etc/hosts may be a bind mount, so it is
#    appended to, never replaced.
if ! grep -qE "^[[:space:]]*127\.0\.0\.1[[:space:]].*\b$DB_HOST_NAME\b" /etc/hosts; then
    echo "127.0.0.1 $DB_HOST_NAME" >> /etc/hosts
fi

ROWS="$(mysql --protocol=socket -u root -N -B -e "SELECT COUNT(*) FROM $DB_NAME.AllCountriesInfoTable")"
log "ready: $ROWS places in $DB_NAME.AllCountriesInfoTable on $DB_HOST_NAME (127.0.0.1:3306)"
