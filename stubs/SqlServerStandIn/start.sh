#!/bin/bash
# Builds the program and the SQL Server stand-in, starts MariaDB unless it runs, loads the sample
# database and starts the stand-in unless it runs (its output in /tmp/SqlServerStandIn.log).
set -e
cd "$(dirname "$0")/../.."
dotnet build src/MSSQLDatabaseConverter -v q -nologo
dotnet build stubs/SqlServerStandIn -v q -nologo
pgrep -x mariadbd > /dev/null || (service mariadb start || (mysqld_safe > /dev/null 2>&1 & sleep 5))
mariadb < stubs/SqlServerStandIn/sample.sql
pgrep -f SqlServerStandIn.exe > /dev/null || (mono stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe > /tmp/SqlServerStandIn.log 2>&1 &)
