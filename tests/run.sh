#!/bin/bash
# Builds the program and its tests, starts MariaDB and the SQL Server stand-in with the sample
# database, and runs the tests under Xvfb and Mono.
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/MSSQLDatabaseConverter.Tests -v q -nologo
bash stubs/SqlServerStandIn/start.sh
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/MSSQLDatabaseConverter.Tests/bin/Debug/net48/MSSQLDatabaseConverter.Tests.dll -parallel none "$@"
