#!/usr/bin/env bash
# Builds the restarter and runs it under Mono as a user does, then checks what it printed.
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src" -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
exe="$root/src/bin/Debug/net48/Restarter.exe"
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
passed=0 failed=0
check() { # name, then the command that must succeed
  if "${@:2}"; then passed=$((passed + 1)); echo "ok: $1"; else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
run() { # folder, output file; the exit code is written beside the output
  # A small stack, so that a restart that goes one call deeper each time overflows within the run.
  (ulimit -s 64; cd "$1" && TERM=dumb timeout 3 mono "$exe" < /dev/null > "$2" 2>&1; echo $? > "$2.rc")
}

started() { grep -A1 -F 'Emulator encontrado!' "$tmp/stub.txt" | tail -n 1 | grep -qxF 'renneNix Emulator (stand-in) iniciado.'; }
restarted() { # at least twice, and it is still running when the timeout stops it
  [ "$(cat "$tmp/stub.txt.rc")" = 124 ] && [ "$(grep -cE '^\[.+\] renneNix Emulator fechou, reiniciando\.\.\.renneNix Emulator \(stand-in\) iniciado\.$' "$tmp/stub.txt")" -ge 2 ]
}
not_found() {
  grep -qF 'Restarter for renneNixEMU' "$tmp/empty.txt" && [ "$(cat "$tmp/empty.txt.rc")" = 124 ] &&
    tail -n 1 "$tmp/empty.txt" | grep -qE '^\[.+\] O Arquivo renneNix Emulator.exe não foi encontrado, tente novamente\.$'
}

run "$root/stubs" "$tmp/stub.txt"
check "start: the emulator starts after the banner" started
check "restart: each exit is stamped and the emulator starts again" restarted
mkdir "$tmp/empty"
run "$tmp/empty" "$tmp/empty.txt"
check "missing emulator: stamped not-found line after the banner, window kept open" not_found

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
