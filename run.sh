#!/usr/bin/env bash
# Builds the program and starts it with its stand-ins: the cloud and downloads server of stubs/
# on 127.0.0.1:8765, and Mono under Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/Downloader.csproj -c Release -nologo -v q
python3 stubs/server.py &
server=$!
trap 'kill $server' EXIT
export MONO_IOMAP=all
cd src/bin/Release/net48
if [ -n "${DISPLAY:-}" ]; then mono Downloader.exe; else xvfb-run -a mono Downloader.exe; fi
