#!/usr/bin/env bash
# Builds the whole suite (native stand-ins, then the solution); `./build.sh test` also runs every test.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin/native
for src in stubs/native/*.c; do
  [ -e "$src" ] || continue
  name=$(basename "$src" .c)
  gcc -shared -fPIC -O1 -I/usr/include/libxml2 -o "bin/native/lib$name.so" "$src" -lxslt -lxml2
done
mkdir -p bin/XUpdater   # the trace viewer goes beside the updater, the one program that starts it
gcc -O1 -o bin/XUpdater/TraceTool.exe stubs/TraceTool/Viewer.c
dotnet build SELDAVIK.slnx -c Release -v q -nologo
if [ "${1:-}" = "test" ]; then
  export MONO_IOMAP=all
  xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe bin/Tests/Tests.dll -noshadow -parallel none
fi
