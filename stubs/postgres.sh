#!/usr/bin/env bash
# Starts this machine's PostgreSQL, which stands in for SQL Server, installing it where missing, and
# makes the login and the two databases of the README's connection string. Safe to run twice.
set -euo pipefail
command -v pg_ctlcluster >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null; }
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
pg_ctlcluster "$version" main start >/dev/null 2>&1 || pg_ctlcluster "$version" main status >/dev/null
sql() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtAc \"$1\""; }
sql "SELECT 1 FROM pg_roles WHERE rolname = 'sa'" | grep -q 1 || sql "CREATE ROLE sa LOGIN CREATEDB PASSWORD 'Local-Sa-1'"
for db in SBODemo_US_51 TORDENIA_SBODemo_US_51; do
    sql "SELECT 1 FROM pg_database WHERE datname = '$db'" | grep -q 1 || sql "CREATE DATABASE \\\"$db\\\" OWNER sa"
done
