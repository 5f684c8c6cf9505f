# Environment for running gpdiag off Windows on the stand-ins in stubs/; sourced by start.sh and
# test.sh once the solution is built.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
out=$(cd "$stubs/../src/gpdiag/bin/Debug/net48" && pwd)
# Paths written with backslashes, and the variables that Windows provides
export MONO_IOMAP=all
export temp="${temp:-${TMPDIR:-/tmp}}"
export computername="${computername:-$(hostname)}"
# kernel32 stand-in (Mono finds it only preloaded) and ole32 stand-in (libole32.so)
export LD_PRELOAD="$out/libkernel32.so${LD_PRELOAD:+ $LD_PRELOAD}"
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# Registry of the stand-in Windows machine
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$stubs/registry}"
