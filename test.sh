#!/usr/bin/env bash
# Builds WebIDWriter and the hub stand-in, then runs the tests in a virtual display (installs Mono and Xvfb when missing).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
dotnet build -v q stubs/WebIDServer
dotnet build -v q tests
packages=$(dotnet nuget locals global-packages -l | cut -d' ' -f2)
xvfb-run -a mono --debug "$packages"xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/WebIDWriter.Tests.dll
