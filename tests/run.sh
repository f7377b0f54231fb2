#!/usr/bin/env bash
# The one test command:  bash tests/run.sh [extra dotnet test arguments, e.g. --filter Name]
# Builds the library, the example host and the tests, starts the sample MariaDB server and Xvfb
# through db/start.sh (reused when already running), and runs the net48 xunit tests with
# `dotnet test`, which runs them under Mono on Linux. HOME is a fresh temporary folder during the
# tests, so Mono's registry (HKEY_CURRENT_USER = $HOME/.mono/registry) starts empty.
set -uo pipefail
REPO=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
cd "$REPO" || exit 1
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

dotnet build tests/dNetODBC.Tests -nologo -v q || { echo "BUILD FAILED"; exit 1; }
dotnet build examples/Host -nologo -v q || { echo "BUILD FAILED (examples/Host)"; exit 1; }

envlines=$(bash db/start.sh) || { echo "db/start.sh FAILED"; exit 1; }
eval "$envlines"
echo "$envlines"
export DNET_REPO=$REPO

REALHOME=$HOME
TESTHOME=$(mktemp -d /tmp/dnet-home.XXXXXX)
LOG=$TESTHOME/test.log
HOME=$TESTHOME DOTNET_CLI_HOME=$REALHOME NUGET_PACKAGES=${NUGET_PACKAGES:-$REALHOME/.nuget/packages} \
  timeout 1800 dotnet test tests/dNetODBC.Tests --no-build -nologo "$@" 2>&1 | tee "$LOG"
rc=${PIPESTATUS[0]}

num() { grep -oE "$1: +[0-9]+" "$LOG" | tail -1 | grep -oE '[0-9]+$' || echo 0; }
passed=$(num Passed) failed=$(num Failed) skipped=$(num Skipped)
rm -rf "$TESTHOME"
[ "$rc" -ne 0 ] && [ "$failed" = 0 ] && failed="? (dotnet test exit code $rc)"
echo "$passed passed, $failed failed, $skipped skipped"
exit "$rc"
