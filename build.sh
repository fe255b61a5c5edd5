#!/usr/bin/env bash
# Installs what is missing, builds the whole solution (all four parts, net48) and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete mono-fastcgi-server4 nginx-light sqlite3 chromium"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
npm ci
dotnet build Evrerex.slnx -nologo
npm test
