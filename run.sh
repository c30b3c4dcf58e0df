#!/usr/bin/env bash
# ./run.sh test                  builds, then runs every test
# ./run.sh host [COLLECTION.xml] builds, then starts the host stand-in with the plug-in
# ./run.sh vbtester [TEXT]       builds, puts TEXT on the clipboard, runs the VB tester, shows the clipboard
# Installs what a new machine lacks (Debian packages), starts Xvfb when DISPLAY names no running screen, and
# starts the site stand-in.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null; }
screen=${DISPLAY:-}; screen=${screen#*:}
if [ -z "${DISPLAY:-}" ] || [ ! -S "/tmp/.X11-unix/X${screen%%.*}" ]; then
  # Xvfb takes a free display number and writes it once it accepts connections.
  fifo=$(mktemp -u); mkfifo "$fifo"
  Xvfb -displayfd 3 -screen 0 1400x900x24 3>"$fifo" >/dev/null 2>&1 & xvfb=$!
  read -r screen < "$fifo" || { echo "Xvfb did not start" >&2; exit 1; }
  rm -f "$fifo"; export DISPLAY=:$screen
fi
dotnet build -nologo -v q
# The renderer stand-in for Mono's WebBrowser, and the site stand-in as the web proxy.
export MONO_BROWSER_ENGINE=webkit MONO_PATH=$PWD/stubs/WebKit/bin/Debug/net48
# stubs/vbnc stands in for Mono's VB compiler.
export PATH=$PWD/stubs:$PATH
export http_proxy=http://127.0.0.1:${SITES_PORT:-18088}
python3 stubs/sites/sites.py "${SITES_PORT:-18088}" & trap "kill $! ${xvfb:-} 2>/dev/null" EXIT
case "${1:-test}" in
  test) dotnet test --no-build -nologo ;;
  host) mono stubs/Host/bin/Debug/net48/Host.exe "${2:-stubs/Host/sample/collection.xml}" ;;
  vbtester)
    # xclip sets the clipboard; a clipboard manager keeps what the tester puts there after it exits.
    dpkg -s xclip xfce4-clipman >/dev/null 2>&1 || env -u http_proxy DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends xclip xfce4-clipman >/dev/null
    pgrep -x xfce4-clipman >/dev/null || { xfce4-clipman >/dev/null 2>&1 & sleep 2; }
    printf %s "${2:-a;b;c}" | xclip -selection clipboard
    mono vbtester/bin/Debug/net48/VBTester.exe
    echo "The clipboard now holds:"; xclip -selection clipboard -o | od -c ;;
  *) echo "usage: $0 test | host [COLLECTION.xml] | vbtester [TEXT]"; exit 2 ;;
esac
