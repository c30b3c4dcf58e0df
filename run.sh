#!/usr/bin/env bash
# ./run.sh test                  builds, then runs every test
# ./run.sh host [COLLECTION.xml] builds, then starts the host stand-in with the plug-in
# Installs what a new machine lacks (Debian packages) and starts Xvfb when there is no screen.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null; }
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :57 -screen 0 1400x900x24 >/dev/null 2>&1 & trap "kill $! 2>/dev/null" EXIT
  export DISPLAY=:57; sleep 1
fi
dotnet build -nologo -v q
case "${1:-test}" in
  test) dotnet test --no-build -nologo ;;
  host) mono stubs/Host/bin/Debug/net48/Host.exe "${2:-stubs/Host/sample/collection.xml}" ;;
  *) echo "usage: $0 test | host [COLLECTION.xml]"; exit 2 ;;
esac
