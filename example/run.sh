#!/usr/bin/env bash
# Runs the example: starts a private MariaDB loaded with the catalogues that ship in src/Catalogos and the
# replacement PAC server (stubs/BraladorStub) on the port example/App.config names, builds and runs example/,
# then stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
work=$(mktemp -d)
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')
mariadb-install-db --no-defaults --datadir="$work/data" --user=root --auth-root-authentication-method=normal --skip-test-db >/dev/null
/usr/sbin/mariadbd --no-defaults --datadir="$work/data" --socket="$work/sock" --port="$port" --bind-address=127.0.0.1 --user=root --skip-grant-tables --skip-log-bin >"$work/db.log" 2>&1 &
db=$!
trap 'kill $db ${pac:-} 2>/dev/null; wait $db 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 50); do mariadb --no-defaults -h 127.0.0.1 -P "$port" -u root -e "CREATE DATABASE catalogos CHARACTER SET utf8mb4" 2>/dev/null && break; sleep 0.2; done
cat src/Catalogos/catalogos_schema.sql src/Catalogos/catalogos_datos.sql | mariadb --no-defaults -h 127.0.0.1 -P "$port" -u root catalogos
dotnet build example/MiteRia.Example.csproj -o "$work/bin" >/dev/null
dotnet build stubs/BraladorStub/BraladorStub.csproj -c Release -o "$work/stub" >/dev/null
mono "$work/stub/BraladorStub.exe" 18089 usuario.demo secreto >"$work/pac.log" 2>&1 &
pac=$!
for i in $(seq 100); do grep -q READY "$work/pac.log" && break; sleep 0.2; done
cp tests/MiteRia.Tests/Data/csd.cer tests/MiteRia.Tests/Data/csd.key "$work/"
mono "$work/bin/MiteRia.Example.exe" "Server=127.0.0.1;Port=$port;User ID=root;Database=catalogos;" "$work/csd.cer" "$work/csd.key" 12345678a usuario.demo secreto
