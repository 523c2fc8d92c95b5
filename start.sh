#!/usr/bin/env bash
# Starts the ChaosService stand-in on 127.0.0.1, then the MicroStation stand-in with the add-in.
# Key-ins are typed at its prompt (EXIT ends it).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
addin=008_Chaosfunc/bin/Debug/net48/Chaosfunc.dll
host=stubs/MicroStation/bin/Debug/net48/MicroStation.exe
service=stubs/ChaosService/bin/Debug/net48/ChaosService.exe
[ -f "$addin" ] && [ -f "$host" ] && [ -f "$service" ] || dotnet build Chaosfunc.slnx -nologo -v q >&2
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
mono "$service" "$port" &
service_pid=$!
trap 'kill $service_pid 2>/dev/null' EXIT
export MONO_IOMAP=all
export CHAOS_SERVER="http://127.0.0.1:$port/"
export MS_DGNLIBLIST="$PWD/008_Chaosfunc/ChaosFunc_settings.dgnlib"
export _USTN_HOMEPREFS="${_USTN_HOMEPREFS:-$HOME/.chaosfunc/prefs/}"
mkdir -p "$_USTN_HOMEPREFS"
if [ -n "${DISPLAY:-}" ]; then
  mono "$host" "$addin"
else
  xvfb-run -a mono "$host" "$addin"
fi
