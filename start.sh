#!/usr/bin/env bash
# Builds gpdiag and starts it under Mono on the stand-ins in stubs/ (under xvfb-run when there
# is no display).
set -e
cd "$(dirname "$0")"
dotnet build gpdiag.sln -v quiet -nologo
. stubs/env.sh
if [ -n "${DISPLAY:-}" ]; then
    exec mono "$out/gpdiag.exe"
fi
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/gpdiag.exe"
