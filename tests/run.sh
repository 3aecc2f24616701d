#!/usr/bin/env bash
# Builds UploadPZ beside the payroll library's stand-in and runs each upload job as the payroll application starts it.
set -u
cd "$(dirname "$0")/.."
dotnet build src/UploadPZ.csproj -nologo -v q || exit 1
passed=0
failed=0

# check EXPECTED ARGS...: the upload line the program prints for ARGS
check()
{
	local want=$1
	shift
	local got
	got=$(mono src/bin/Debug/net48/UploadPZ.exe "$@" 2>&1)
	if [ "$got" == "$want" ]
	then
		passed=$((passed + 1))
	else
		failed=$((failed + 1))
		printf 'FAIL: %s\n  want: %s\n  got:  %s\n' "$*" "$want" "$got"
	fi
}

# request: a date range, an empty pid, part flag true
check "DoUploadHybrid(3, P1, 2026-01-01, 2026-01-31, , True)" L DB false request 3 P1 2026-01-01 2026-01-31
# partInitial: a single day with its part id and flag
check "DoUploadHybrid(4, P2, 2026-03-05, 2026-03-05, PID7, False)" L DB true partInitial 4 P2 2026-03-05 PID7 false
# any other type, a period: with a project key and without one
check "DoUploadHybrid(True, 5, P3, 2026-02-01, KEY)" L DB true period 5 P3 2026-02-01 KEY
check "DoUploadHybrid(False, 6, P4, 2026-04-01, )" L DB false month 6 P4 2026-04-01
# the database name left out: a boolean in the second slot is INIT, the rest shift one place left
check "DoUploadHybrid(9, P5, 2026-05-01, 2026-05-31, , True)" L true request 9 P5 2026-05-01 2026-05-31
check "DoUploadHybrid(False, 8, P6, 2026-06-01, KEY2)" L false period 8 P6 2026-06-01 KEY2
# fewer than seven arguments: the program ends silently
check "" L DB true period 5 P1

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
