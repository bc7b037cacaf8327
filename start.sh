#!/usr/bin/env bash
# Builds the site, creates its database from App_Data/Howdy.sql when it is missing, and serves it
# at http://127.0.0.1:$PORT/ (8080 unless set) through fastcgi-mono-server4 behind nginx, in place of IIS.
# SITE serves another copy of src/OROTA: the tests serve one with a fresh database.
set -e
cd "$(dirname "$0")"
dotnet build src/OROTA -nologo -v q -clp:ErrorsOnly
site=$(realpath "${SITE:-src/OROTA}") port=${PORT:-8080} run=$(mktemp -d)
mkdir -p "$site/images/Categories" "$site/images/products"
[ -f "$site/App_Data/Howdy.db" ] || sqlite3 "$site/App_Data/Howdy.db" < "$site/App_Data/Howdy.sql"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
trap 'exit' INT TERM
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" &
echo "Serving $site at http://127.0.0.1:$port/"
wait -n
