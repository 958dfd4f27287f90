#!/usr/bin/env bash
# Starts the SQL Server stand-in, builds the program and its tests, then runs the tests under
# Xvfb (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export LANG=C
bash stubs/SqlServer/start.sh
xbuild /nologo /v:minimal tests/RenlaBex.Tests.csproj
# The tests keep their settings (Mono's registry, below $HOME/.mono) apart from the user's.
mkdir -p bin/home
HOME="$PWD/bin/home" xvfb-run -a nunit-console -nologo -noshadow bin/Debug/RenlaBex.Tests.dll
