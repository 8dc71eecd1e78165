#!/usr/bin/env bash
# Installs what is missing, builds everything and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
need=()
for tool in mono:mono-complete xvfb-run:xvfb xauth:xauth socat:socat gcc:gcc; do
    command -v "${tool%%:*}" >/dev/null || need+=("${tool#*:}")
done
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
dotnet build RE434Manager.slnx -nologo -v q
mkdir -p stubs/ptyshim/bin
gcc -shared -fPIC -o stubs/ptyshim/bin/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The program keeps its projects and Config.xml in /usr/share/RE434ManagerPlus under Mono. The
# tests get an empty one of their own: in a mount namespace of their own, a new folder is mounted
# over it, so the projects people keep there are neither read nor changed.
store=/usr/share/RE434ManagerPlus
own_store=$(mktemp -d)
made_store=
if [ ! -d "$store" ]; then
    mkdir -p "$store"
    made_store=1
fi
trap 'rm -rf "$own_store"; [ -z "$made_store" ] || rmdir "$store"' EXIT
set +e
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim/bin/libptyshim.so" unshare -m sh -c 'mount --bind "$1" "$2" && shift 2 && exec "$@"' sh \
    "$own_store" "$store" timeout 1800 xvfb-run -a \
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/RE434Manager.Tests/bin/Debug/net48/RE434Manager.Tests.dll -parallel none -noshadow | tee /tmp/re434-tests.log
status=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/echo "Tests: $((\1-\2-\3-\4)) passed, $((\2+\3)) failed, \4 skipped"/p' /tmp/re434-tests.log | bash
exit $status
