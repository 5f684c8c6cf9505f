#!/usr/bin/env bash
# Builds everything and runs all tests under Mono, on a copy of the stand-in registry, with
# their own home (for the settings) and temp folders. An argument names one test class.
set -e
cd "$(dirname "$0")"
dotnet build gpdiag.sln -v quiet -nologo
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cp -r stubs/registry "$work/registry"
mkdir "$work/home" "$work/temp"
export MONO_REGISTRY_PATH="$work/registry" HOME="$work/home" temp="$work/temp"
. stubs/env.sh
xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/gpdiag.Tests/bin/Debug/net48/gpdiag.Tests.exe "$@"
