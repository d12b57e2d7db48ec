#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb against the server
# stand-in of stubs/, started here on 127.0.0.1:8765 with fresh data, and a temporary home folder.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Downloader.Tests.csproj -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
python3 stubs/server.py 2>/dev/null &
server=$!
home=$(mktemp -d)
trap 'kill $server; rm -rf "$home"' EXIT
for i in $(seq 50); do python3 -c 'import socket; socket.create_connection(("127.0.0.1", 8765))' 2>/dev/null && break; sleep 0.1; done
status=0
HOME="$home" MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Release/net48/Downloader.Tests.dll -noshadow -parallel none \
  | tee "$home/results" || status=$?
# The summary in the plain form: N passed, N failed
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$home/results" \
  | awk -F'[:,] *' '{ print "tests: " $2 - $4 - $6 - $8 " passed, " $4 + $6 " failed, " $8 " skipped" }'
exit $status
