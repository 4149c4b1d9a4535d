#!/usr/bin/env bash
# Installs MariaDB where it is missing, starts it and loads db/EventCalendar.sql. Run as root; safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb < EventCalendar.sql
