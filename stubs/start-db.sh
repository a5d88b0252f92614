#!/usr/bin/env bash
# Stand-in for SQL Server: installs PostgreSQL if missing, starts it, makes the database and login that
# ClassLib.OrmDemo/Context.xml names, gives it what SQL Server has built in and the given SQL uses
# (schema dbo, isnull(a, b)), and runs ClassLib.OrmDemo/CreateTestTables.sql. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

connection=$(sed -n 's/.*name="ConnectionString" value="\([^"]*\)".*/\1/p' ClassLib.OrmDemo/Context.xml)
setting() { tr ';' '\n' <<<"$connection" | sed -n "s/^$1=//p"; }
database=$(setting Database); login=$(setting Username); password=$(setting Password)

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update -q && apt-get install -y -q postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_ctlcluster "$version" main status >/dev/null || pg_ctlcluster "$version" main start
export PGOPTIONS="-c client_min_messages=warning"
timeout 60 bash -c 'until pg_isready -q -h localhost; do sleep 1; done'

admin() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -v login="$login" -v password="$password" -v database="$database" "$@"; }
admin <<'SQL'
select format('create role %I login password %L', :'login', :'password')
    where not exists (select from pg_roles where rolname = :'login') \gexec
select format('create database %I owner %I', :'database', :'login')
    where not exists (select from pg_database where datname = :'database') \gexec
SQL
admin -d "$database" <<'SQL'
create schema if not exists dbo authorization :"login";
create or replace function public.isnull(anyelement, anyelement) returns anyelement
    language sql immutable as 'select coalesce($1, $2)';
SQL
PGPASSWORD="$password" psql -q -v ON_ERROR_STOP=1 -h localhost -U "$login" -d "$database" -f ClassLib.OrmDemo/CreateTestTables.sql
