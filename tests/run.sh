#!/usr/bin/env bash
# Installs and starts PostgreSQL where needed, then builds and runs the tests in Release.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! compgen -G "/usr/lib/postgresql/*/bin/postgres" >/dev/null; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q postgresql
fi

pg_lsclusters --no-header | while read -r version cluster port status rest; do
    if [ "$status" != "online" ]; then
        pg_ctlcluster "$version" "$cluster" start
    fi
done
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres';\""

dotnet test tests/Talrenia.Common.Tests -c Release
