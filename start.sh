#!/usr/bin/env bash
# Starts the program: builds it if needed, makes sure PostgreSQL is up and the database is made,
# then runs bratelin.exe under Mono from its own folder (beside config.xml and the outside programs).
set -e
cd "$(dirname "$0")"
dotnet build src/bratelin.csproj -v q -nologo -clp:ErrorsOnly
bash db/setup.sh
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono bratelin.exe
