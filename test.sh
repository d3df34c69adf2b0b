#!/bin/bash
# Builds everything (program, stand-ins, example add-in, tests) and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SesameWindowsClient.sln -nologo -v q
# the tests keep their settings and data away from the user's own
export XDG_CONFIG_HOME=$(mktemp -d)
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests/bin/Debug/net48/SesameWindowsClient.Tests.dll -parallel none -noshadow
