#!/usr/bin/env bash
# Builds, starts everything (start.sh) on a new data folder and a fresh copy of web/ in a temporary
# folder, runs the tests against the site, stops everything and exits with the tests' status.
set -eu
cd "$(dirname "$0")"
dotnet build Portal.slnx -nologo -v q
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
chmod 755 "$tmp"
cp -r web "$tmp/site"
DATA=$tmp/data SITE_ROOT=$tmp/site ./start.sh dotnet test tests/Portal.Tests --no-build -nologo --logger "console;verbosity=normal"
