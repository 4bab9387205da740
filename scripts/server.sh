#!/bin/bash
# Starts or stops the management server: the project's MariaDB (scripts/db.sh), the ASP.NET
# application in DallaDexManagement/ under fastcgi-mono-server4, and nginx in front of it
# (they stand in for IIS). Everything runs on 127.0.0.1 with its pid, log and config files
# under .run/server/.
#   bash scripts/server.sh start|stop
# Ports: DALLADEX_HTTP_PORT (nginx, default 18080), DALLADEX_FASTCGI_PORT (default 19000).
set -uo pipefail
cd "$(dirname "$0")/.."
ROOT=$(pwd)
HTTP_PORT=${DALLADEX_HTTP_PORT:-18080}
FASTCGI_PORT=${DALLADEX_FASTCGI_PORT:-19000}
APP=$ROOT/DallaDexManagement
RUN=$ROOT/.run/server
URL=http://127.0.0.1:$HTTP_PORT/

stop() {
    if [ -f "$RUN/nginx.pid" ]; then
        kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
        rm -f "$RUN/nginx.pid"
    fi
    if [ -f "$RUN/fastcgi.pid" ]; then
        kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
        rm -f "$RUN/fastcgi.pid"
    fi
    bash scripts/db.sh stop
}

start() {
    bash scripts/db.sh start || exit 1
    if [ ! -f "$APP/bin/DallaDexManagement.dll" ]; then
        dotnet build "$APP/DallaDexManagement.csproj" -nologo -v q || exit 1
    fi
    mkdir -p "$RUN/tmp"
    if [ ! -f "$RUN/fastcgi.pid" ] || ! kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
        # ASP.NET runs shadow copies of bin/, so native libraries (libNetapi32.so) are found
        # through LD_LIBRARY_PATH.
        MONO_IOMAP=all LD_LIBRARY_PATH="$APP/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" nohup fastcgi-mono-server4 /applications=/DallaDexManagement:"$APP" \
            /socket=tcp:127.0.0.1:"$FASTCGI_PORT" >"$RUN/fastcgi.log" 2>&1 &
        echo $! >"$RUN/fastcgi.pid"
    fi
    cat >"$RUN/nginx.conf" <<EOF
$( [ "$(id -u)" = 0 ] && echo "user root;" )
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 1024; }
http {
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/tmp/body;
  fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi;
  scgi_temp_path $RUN/tmp/scgi;
  client_max_body_size 100m;
  # Mono's remoting client never closes a response stream, so it does not reuse a connection:
  # each one is closed after its answer.
  keepalive_timeout 0;
  server {
    listen 127.0.0.1:$HTTP_PORT;
    root $APP;
    location /DallaDexManagement/ {
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF
    if [ ! -f "$RUN/nginx.pid" ] || ! kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null; then
        nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log" || exit 1
    fi
    # The first request starts the application (Global.Application_Start); any HTTP answer
    # from the remoting handler means the server is up.
    for i in $(seq 1 120); do
        code=$(timeout 10 bash -c "exec 3<>/dev/tcp/127.0.0.1/$HTTP_PORT && printf 'GET /DallaDexManagement/Authorization.rem HTTP/1.0\r\n\r\n' >&3 && head -1 <&3" 2>/dev/null | cut -d' ' -f2)
        if [ -n "$code" ] && [ "$code" != "502" ] && [ "$code" != "504" ]; then
            echo "Management server: $URL"
            return 0
        fi
        sleep 1
    done
    echo "management server did not answer at $URL (see $RUN/fastcgi.log)" >&2
    exit 1
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
