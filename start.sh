#!/bin/bash
# Start FSBraroNex under Mono (inside Xvfb when no display is set).
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono FSBraroNex/bin/Debug/net48/FSBraroNex.exe "$@"
fi
exec mono FSBraroNex/bin/Debug/net48/FSBraroNex.exe "$@"
