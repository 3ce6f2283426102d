#!/usr/bin/env bash
# Builds the application and serves it on http://127.0.0.1:8080/default.aspx, with the stand-in
# report server on http://127.0.0.1:8081/, until stopped; then stops all that it started.
set -e
cd "$(dirname "$0")"
root=$PWD
dotnet build src -nologo -v q
mkdir -p .run/tmp
site() {
    cat <<CONF
    server {
        listen 127.0.0.1:$1;
        root $2;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
CONF
}
cat > .run/nginx.conf <<CONF
daemon off;
pid $root/.run/nginx.pid;
events {}
http {
    access_log off;
    client_body_temp_path $root/.run/tmp/body;
    fastcgi_temp_path $root/.run/tmp/fastcgi;
    proxy_temp_path $root/.run/tmp/proxy;
    uwsgi_temp_path $root/.run/tmp/uwsgi;
    scgi_temp_path $root/.run/tmp/scgi;
$(site 8080 "$root/src")
$(site 8081 "$root/stubs/ReportServer")
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 \
    --applications="*:8080:/:$root/src,*:8081:/:$root/stubs/ReportServer" &
nginx -p "$root/.run" -e "$root/.run/nginx-error.log" -c "$root/.run/nginx.conf" &
echo "Serving http://127.0.0.1:8080/default.aspx (report server stand-in on http://127.0.0.1:8081/)"
wait
