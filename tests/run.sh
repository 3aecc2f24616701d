#!/usr/bin/env bash
# Builds UploadPZ beside the payroll library's stand-in and runs each upload job as the payroll application starts it.
set -u
cd "$(dirname "$0")/.."
dotnet build src/UploadPZ.csproj -nologo -v q || exit 1
passed=0
failed=0

# check EXPECTED ARGS...: what the program prints for ARGS, its errors too unless errors=/dev/null
check()
{
	local want=$1
	shift
	local got
	got=$(mono src/bin/Debug/net48/UploadPZ.exe "$@" 2>"${errors:-/dev/stdout}")
	if [ "$got" == "$want" ]
	then
		passed=$((passed + 1))
	else
		failed=$((failed + 1))
		printf 'FAIL: %s\n  want: %s\n  got:  %s\n' "$*" "$want" "$got"
	fi
}

# request: a date range, an empty pid, part flag true
check $'Lock\nDoUploadHybrid(3, P1, 2026-01-01, 2026-01-31, , True)\nUnLock' L DB false request 3 P1 2026-01-01 2026-01-31
# partInitial: a single day with its part id and flag
check $'Lock\nDoUploadHybrid(4, P2, 2026-03-05, 2026-03-05, PID7, False)\nUnLock' L DB true partInitial 4 P2 2026-03-05 PID7 false
# any other type, a period: with a project key and without one
check $'Lock\nDoUploadHybrid(True, 5, P3, 2026-02-01, KEY)\nUnLock' L DB true period 5 P3 2026-02-01 KEY
check $'Lock\nDoUploadHybrid(False, 6, P4, 2026-04-01, )\nUnLock' L DB false month 6 P4 2026-04-01
# the database name left out: a boolean in the second slot is INIT, the rest shift one place left
check $'Lock\nDoUploadHybrid(9, P5, 2026-05-01, 2026-05-31, , True)\nUnLock' L true request 9 P5 2026-05-01 2026-05-31
check $'Lock\nDoUploadHybrid(False, 8, P6, 2026-06-01, KEY2)\nUnLock' L false period 8 P6 2026-06-01 KEY2
# a date that does not parse once the library is locked: the lock is still released (no
# display, so the message box fails and its exception ends the program)
DISPLAY= errors=/dev/null check $'Lock\nUnLock' L DB true request 3 P1 notadate 2026-01-31
# fewer than seven arguments: the program ends silently
check "" L DB true period 5 P1

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
