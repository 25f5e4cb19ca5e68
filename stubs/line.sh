#!/bin/bash
# Stand-in for the USB serial adapter and its cable: a pair of pseudo-terminals from socat, with
# /dev/ttyUSB0 as the program's end and the meter's end at $PAT10_METER_LINE, and ptyshim.c (the
# adapter's modem lines) preloaded into every process started from here. Runs the command given,
# under Xvfb where no display is set, and takes the line down after it.
#   bash stubs/line.sh COMMAND [ARGUMENTS...]
set -e
here="$(cd "$(dirname "$0")" && pwd)"
work="$(mktemp -d)"
gcc -shared -fPIC -o "$work/ptyshim.so" "$here/ptyshim.c" -ldl
export PAT10_METER_LINE="$work/meter"
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link="$PAT10_METER_LINE" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 50); do
    [ -e "$PAT10_METER_LINE" ] && [ -e /dev/ttyUSB0 ] && break
    sleep 0.1
done
export LD_PRELOAD="$work/ptyshim.so"
if [ -z "$DISPLAY" ]; then
    set -- xvfb-run -a "$@"
fi
"$@"
