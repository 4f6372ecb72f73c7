#!/bin/bash
# Builds FastDataIntegrity, starts the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433
# with its databases in ./sqldata (login sa, password from SA_PASSWORD, default Stand-in#1), and
# starts the program under Mono (under Xvfb when there is no display).
# Run "bash test.sh" once first on a new machine: it installs what is needed.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src -c Release -v quiet
dotnet build stubs/SqlServer -c Release -v quiet
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    mono stubs/SqlServer/bin/Release/net48/SqlServer.exe 1433 sqldata sa "${SA_PASSWORD:-Stand-in#1}" &
    sleep 1
fi
if [ -n "${DISPLAY:-}" ]; then
    exec mono src/bin/Release/net48/FastDataIntegrity.exe "$@"
else
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono src/bin/Release/net48/FastDataIntegrity.exe "$@"
fi
