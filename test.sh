#!/bin/bash
# Build every project of the solution, then run the xunit tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build FSBraroNex.sln
export MONO_IOMAP=all
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/FSBraroNex.Tests/bin/Debug/net48/FSBraroNex.Tests.dll
