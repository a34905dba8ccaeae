#!/usr/bin/env bash
# Builds every project, then runs every test assembly under Mono with Xvfb and prints
# one closing line "N passed, N failed". Exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Project.slnx -nologo -v:q || { echo "0 passed, 1 failed"; exit 1; }
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp -d)
passed=0; failed=0
for project in tests/*/; do
    name=$(basename "$project")
    # Mono can hang while unloading a test domain that still holds timers, and now and then
    # crashes in native code starting Windows Forms; such a run is killed after a time limit and,
    # having written no results, run again (at most three times).
    for try in 1 2 3; do
        xvfb-run -a timeout -k 10 120 mono "$runner" "bin/$name.dll" -noshadow -xml "$results/$name.xml" || true
        [ -f "$results/$name.xml" ] && break
        echo "$name: the runner ended without results (try $try)"
    done
    if [ -f "$results/$name.xml" ]; then
        p=$(grep -o '<assembly [^>]*' "$results/$name.xml" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' | head -1)
        f=$(grep -o '<assembly [^>]*' "$results/$name.xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' | head -1)
        e=$(grep -o '<assembly [^>]*' "$results/$name.xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*' | head -1)
        passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0} + ${e:-0}))
    else
        echo "$name: the runner wrote no results"; failed=$((failed + 1))
    fi
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
