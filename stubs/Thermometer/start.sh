#!/usr/bin/env bash
# Stand-in for the thermometer, started for the program: starts Thermometer.exe (built by
# `dotnet build`) on a pseudo-terminal serial port, then runs the given command with libptyshim.so
# preloaded, so that the program's serial port opens on that terminal; the stand-in stops when the
# command ends. For example:
#   bash stubs/Thermometer/start.sh mono Seltenor/bin/Debug/net48/Seltenor.exe
# Without a command it prints the port and the LD_PRELOAD line for the program, and runs until
# Ctrl-C. THERMOMETER_MODEL picks the model (Cu1M, the default, or Cu2M). Needs root (/dev names).
set -eu
dir=$(cd "$(dirname "$0")" && pwd)
exe=$(ls -t "$dir"/bin/*/net48/Thermometer.exe 2>/dev/null | head -n 1)
if [ -z "$exe" ]; then
   echo "Thermometer.exe is not built: run dotnet build first." >&2
   exit 1
fi
# The stand-in runs until its standard input (this script's pipe to it) closes, then removes its
# port name; it ignores the signals that end this script, whose end closes that pipe.
trap '' INT TERM HUP
coproc DEVICE { exec mono "$exe" "${THERMOMETER_MODEL:-Cu1M}"; }
trap - INT TERM HUP
stop() { eval "exec ${DEVICE[1]}>&-"; wait "$DEVICE_PID" 2>/dev/null || true; }
trap stop EXIT
if ! read -r -t 60 port <&"${DEVICE[0]}"; then
   echo "The thermometer stand-in did not start." >&2
   exit 1
fi
export LD_PRELOAD="$(dirname "$exe")/libptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}"
echo "Thermometer stand-in on $port (the connect dialog lists it as ${port^^})" >&2
if [ $# -gt 0 ]; then
   "$@"
else
   echo "export LD_PRELOAD=$LD_PRELOAD"
   echo "Ctrl-C stops it." >&2
   trap 'exit 0' INT TERM
   wait "$DEVICE_PID"
fi
