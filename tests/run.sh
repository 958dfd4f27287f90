#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Xvfb (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export LANG=C MONO_REGISTRY_PATH="$PWD/bin/registry"
xbuild /nologo /v:minimal tests/RenlaBex.Tests.csproj
xvfb-run -a nunit-console -nologo -noshadow bin/Debug/RenlaBex.Tests.dll
