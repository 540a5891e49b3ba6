#!/bin/bash
# Starts the back-office stand-in (stubs/Server) on 127.0.0.1 when it is not already running,
# then the device (stubs/Device) with the app (Droid2), with the proxy setting pointing at the
# server. The device reads its commands from standard input and prints the screen after each:
#   stubs/start.sh                 (type commands; quit ends)
#   stubs/start.sh <<'END' ... END (a script of commands)
# PORT (default 8085) chooses the server's port; builds whatever is not built yet.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(dirname "$HERE")
PORT=${PORT:-8085}

find_built() { find "$1" -name "$2" -path '*/bin/*' 2>/dev/null | head -n 1; }

APP=$(find_built "$ROOT/Droid2" Droid2.dll)
[ -n "$APP" ] || { dotnet build "$ROOT/Droid2/Droid2.csproj" -v q -nologo >&2; APP=$(find_built "$ROOT/Droid2" Droid2.dll); }
DEVICE=$(find_built "$HERE/Device" Device.exe)
[ -n "$DEVICE" ] || { dotnet build "$HERE/Device/Device.csproj" -v q -nologo >&2; DEVICE=$(find_built "$HERE/Device" Device.exe); }

if ! (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
  SERVER=$(find_built "$HERE/Server" Server.exe)
  [ -n "$SERVER" ] || { dotnet build "$HERE/Server/Server.csproj" -v q -nologo >&2; SERVER=$(find_built "$HERE/Server" Server.exe); }
  mono "$SERVER" "$PORT" "$(dirname "$SERVER")/seed.json" > "${TMPDIR:-/tmp}/ids-server-$PORT.log" 2>&1 &
  for _ in $(seq 1 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    sleep 0.1
  done
fi

export http_proxy="http://127.0.0.1:$PORT"
exec mono "$DEVICE" "$APP"
