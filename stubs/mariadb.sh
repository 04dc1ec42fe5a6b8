#!/bin/bash
# Starts MariaDB on this machine if it is not running, and creates the AGV database, its user and
# the agv_from_to table (MesWork/agv_from_to.sql) that config.json's AGV entry points at.
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent 2> /dev/null; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe > /dev/null 2>&1 &)
    for i in $(seq 1 30); do mysqladmin ping --silent 2> /dev/null && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS scada; CREATE USER IF NOT EXISTS 'scada'@'%' IDENTIFIED BY 'scada'; CREATE USER IF NOT EXISTS 'scada'@'localhost' IDENTIFIED BY 'scada'; GRANT ALL ON scada.* TO 'scada'@'%'; GRANT ALL ON scada.* TO 'scada'@'localhost';"
mysql scada < MesWork/agv_from_to.sql
