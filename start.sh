#!/usr/bin/env bash
# Starts the program against the receiver stand-in (stubs/Receiver): socat makes a pty pair, the
# program's end at /dev/ttyUSB434 (pick it once in Preferences), the stand-in's at /tmp/re434-line.
# Press a remote:  echo "press 1234567 1" > /tmp/re434-receiver
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q src/RE434Manager.csproj
dotnet build -nologo -v q stubs/Receiver/Receiver.csproj
shim=$PWD/stubs/ptyshim/bin/libptyshim.so
if [ ! "$shim" -nt stubs/ptyshim/ptyshim.c ]; then
    mkdir -p stubs/ptyshim/bin
    gcc -shared -fPIC -o "$shim" stubs/ptyshim/ptyshim.c -ldl
fi

socat pty,raw,echo=0,link=/dev/ttyUSB434 pty,raw,echo=0,link=/tmp/re434-line &
socat_pid=$!
trap 'kill $receiver_pid $socat_pid 2>/dev/null' EXIT
while [ ! -e /dev/ttyUSB434 ] || [ ! -e /tmp/re434-line ]; do sleep 0.1; done
mono stubs/Receiver/bin/Debug/net48/Receiver.exe /tmp/re434-line &
receiver_pid=$!

xvfb=()
[ -n "$DISPLAY" ] || xvfb=(xvfb-run -a)
"${xvfb[@]}" env LD_PRELOAD="$shim" MONO_IOMAP=all mono src/bin/Debug/net48/RE434Manager.exe
