#!/bin/bash
# Builds and starts the program; stubs/ stands in for the desktop's opener, Xvfb for a missing display.
set -e
cd "$(dirname "$0")"
dotnet build src/Security.csproj -nologo -v q
export PATH="$PWD/stubs:$PATH"
run="mono src/bin/Debug/net48/Security.exe"
if [ -z "$DISPLAY" ]; then run="xvfb-run -a $run"; fi
exec $run "$@"
