#!/bin/sh
# Builds DownWeight and starts it; "./run.sh test" builds and runs the tests instead. Both run
# with the marketplace stand-in (stubs/taobao) on 127.0.0.1 as the HTTP proxy and the stand-in
# browser engine (stubs/mono-webkit); the stand-in stops when the program or the tests end.
set -e
cd "$(dirname "$0")"
port=${DOWNWEIGHT_PORT:-8765}
if [ "$1" = test ]; then dir=tests; else dir=src; fi
dotnet build $dir -nologo -v q
python3 stubs/taobao/server.py "$port" &
server=$!
trap 'kill $server' EXIT
sleep 1
export http_proxy=http://127.0.0.1:$port MONO_BROWSER_ENGINE=webkit
if [ "$1" = test ]; then
    xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/DownWeight.Tests.dll -noappdomain
elif [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/DownWeight.exe
else
    xvfb-run -a mono src/bin/Debug/net48/DownWeight.exe
fi
