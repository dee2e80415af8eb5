#!/usr/bin/env bash
# Sets up what the library needs on this machine (Mono, PostgreSQL with the settings table, the build),
# starts the platform stand-in stubs/Plataforma, runs the tests or the example, and stops the stand-in.
#   bash run.sh test                       all the tests
#   bash run.sh exemplo [cpfCnpj senha]    the example program, with a sample account unless one is given
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1

if ! command -v mono >/dev/null || [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel postgresql >/dev/null
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
sql() { (cd / && runuser -u postgres -- psql -qtAc "$1"); }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'integracao'")" = 1 ] || sql "CREATE ROLE integracao LOGIN PASSWORD 'integracao'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'integracao'")" = 1 ] || sql "CREATE DATABASE integracao OWNER integracao"
PGPASSWORD=integracao PGOPTIONS="-c client_min_messages=warning" psql -q -h localhost -U integracao -d integracao -f src/IntegracaoControlPay/ParametrosConfig.sql

dotnet build -v q stubs/Plataforma
mono stubs/Plataforma/bin/Debug/net48/Plataforma.exe &
plataforma=$!
trap 'kill $plataforma' EXIT
for _ in $(seq 1 30); do
    kill -0 $plataforma && (echo > /dev/tcp/127.0.0.1/8095) 2>/dev/null && break
    sleep 1
done

case "${1:-test}" in
    test) dotnet test tests ;;
    exemplo) dotnet build -v q example && mono example/bin/Debug/net48/Exemplo.exe "${2:-12345678000190}" "${3:-senha123}" ;;
esac
