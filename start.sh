#!/usr/bin/env bash
# Starts the program: PostgreSQL on 127.0.0.1 with the program's databases, a build of the solution,
# and the host web application (web/) served by fastcgi-mono-server4 behind nginx on
# http://127.0.0.1:8080/, with the DRH reports stand-in on 127.0.0.1:8091 and the SMTP stand-in on 127.0.0.1:8025.
# ./start.sh stop   stops them again.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
run=$root/.run
mkdir -p "$run"

stop() {
    [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s quit 2>/dev/null || true
    if [ -f "$run/fastcgi.pid" ]; then kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true; rm -f "$run/fastcgi.pid"; fi
    if [ -f "$run/drh-reports.pid" ]; then kill "$(cat "$run/drh-reports.pid")" 2>/dev/null || true; rm -f "$run/drh-reports.pid"; fi
    if [ -f "$run/smtp.pid" ]; then kill "$(cat "$run/smtp.pid")" 2>/dev/null || true; rm -f "$run/smtp.pid"; fi
    sleep 1
}
stop
[ "${1:-}" = stop ] && exit 0

"$root/database/setup.sh"
dotnet build "$root/JalvoVan.slnx" -nologo -v q -clp:ErrorsOnly

export MONO_IOMAP=all
nohup mono "$root/stubs/DrhReportsService/bin/Debug/net48/DrhReportsService.exe" >"$run/drh-reports.log" 2>&1 &
echo $! >"$run/drh-reports.pid"
nohup mono "$root/stubs/SmtpServer/bin/Debug/net48/SmtpServer.exe" >"$run/smtp.log" 2>&1 &
echo $! >"$run/smtp.pid"
nohup fastcgi-mono-server4 /applications=/:"$root/web/" /socket=tcp:127.0.0.1:9001 \
    >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"

mkdir -p "$run/nginx"
cat >"$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log $run/nginx-access.log;
    client_body_temp_path $run/nginx/body;
    fastcgi_temp_path $run/nginx/fastcgi;
    proxy_temp_path $run/nginx/proxy;
    uwsgi_temp_path $run/nginx/uwsgi;
    scgi_temp_path $run/nginx/scgi;
    server {
        listen 127.0.0.1:8080;
        root $root/web;
        location / {
            fastcgi_pass 127.0.0.1:9001;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$run/nginx.conf"

for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Erro.aspx && break
    sleep 1
done
for i in $(seq 30); do
    curl -s -o /dev/null http://127.0.0.1:8091/Vencimentos.svc && break
    sleep 1
done
for i in $(seq 30); do
    (exec 3<>/dev/tcp/127.0.0.1/8025) 2>/dev/null && break
    sleep 1
done
echo "Serving http://127.0.0.1:8080/ (logs in .run/; ./start.sh stop to stop)"
