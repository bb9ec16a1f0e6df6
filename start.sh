#!/usr/bin/env bash
# Starts the board stand-in (stubs/board.py), then WinCAB58 with the pty preload library
# (stubs/ptyserial.c). A chip ID given here goes to the program as its first argument; ending the
# program ends the stand-in. The stand-in reads its commands (alarm 1, alarm 2, heartbeat, drop, silent,
# unplug) from this terminal. Under Xvfb: xvfb-run -a ./start.sh [chip ID]
set -eu
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/bin/Debug/net48"
dotnet build "$here/WinCAB58.csproj" -nologo -v q
gcc -shared -fPIC -o "$here/stubs/libptyserial.so" "$here/stubs/ptyserial.c" -ldl
port=$(sed -n 's#.*key="Url" value="[a-z]*://[^:/"]*:\([0-9]*\).*#\1#p' "$exe/WinCAB58.exe.config")
port=${port:-9058}

python3 -u "$here/stubs/board.py" --port "$port" <&0 &
board=$!
trap 'kill $board 2>/dev/null || true' EXIT
for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    sleep 0.1
done

cd "$exe"
LD_PRELOAD="$here/stubs/libptyserial.so" mono WinCAB58.exe "$@"
