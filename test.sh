#!/usr/bin/env bash
# Builds everything, then runs all tests under Mono inside Xvfb; prints "N passed, N failed".
set -eu
cd "$(dirname "$0")"
dotnet build ZenraNo.sln -nologo -v q
out=tests/bin/Debug/net48
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 240x320x24" \
  mono $out/runner/xunit.console.exe $out/ZenraNo.Tests.dll -noshadow -xml $out/results.xml
rc=$?
set -e
if [ -f $out/results.xml ]; then
  total=$(grep -o '<assembly [^>]*' $out/results.xml | sed -n 's/.* passed="\([0-9]*\)".* failed="\([0-9]*\)".*/\1 passed, \2 failed/p')
  echo "$total"
fi
exit $rc
