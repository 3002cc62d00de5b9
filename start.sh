#!/usr/bin/env bash
# The README's start command: builds the site and serves it at http://127.0.0.1:8080/ until
# Ctrl-C, with the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433, fastcgi-mono-server4
# and nginx. The database file is $UIS_DB (default: uis.db here), made from db/schema.sql when missing.
set -e
root=$(cd "$(dirname "$0")" && pwd)
db=${UIS_DB:-$root/uis.db}
dotnet build "$root/UIS/UIS.csproj" -nologo -v q
dotnet build "$root/stubs/SqlServer/SqlServer.csproj" -nologo -v q
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cat > "$run/nginx.conf" <<EOF
pid $run/nginx.pid;
events {}
http {
	access_log off;
	client_body_temp_path $run;
	server {
		listen 127.0.0.1:8080;
		root $root/UIS/src;
		location = / { return 302 /Login.aspx; }
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass 127.0.0.1:9000;
		}
	}
}
EOF
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$db" "$root/db/schema.sql" &
fastcgi-mono-server4 /applications=/:"$root/UIS/src" /socket=tcp:127.0.0.1:9000 &
nginx -e stderr -c "$run/nginx.conf" -g 'daemon off;' &
echo "UIS: http://127.0.0.1:8080/ (Ctrl-C stops it)"
wait
