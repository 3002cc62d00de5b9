#!/usr/bin/env bash
# The README's test command: starts the site with start.sh on a fresh temporary database, runs
# the xunit tests against it, stops the site and exits with the tests' status.
set -u
root=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
UIS_DB=$tmp/uis.db "$root/start.sh" > "$tmp/site.log" 2>&1 &
site=$!
until curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx; do
	if ! kill -0 $site 2>/dev/null; then
		cat "$tmp/site.log"
		exit 1
	fi
	sleep 1
done
dotnet test "$root/tests/UIS.Tests.csproj"
status=$?
kill $site
wait $site
rm -rf "$tmp"
exit $status
