#!/usr/bin/env bash
set -eu
site=$(cd "$(dirname "$0")/src" && pwd)
port=${PORT:-8080}
[ -f "$site/App_Data/Database.db" ] || sqlite3 "$site/App_Data/Database.db" < "$site/App_Data/Database.sql"
conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<NGINX
daemon off;
pid $conf/nginx.pid;
error_log $conf/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $conf;
  fastcgi_temp_path $conf;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
NGINX
LD_LIBRARY_PATH="$site/bin" fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
mono=$!
nginx -c "$conf/nginx.conf" &
web=$!
trap 'kill $web $mono 2>/dev/null; wait; rm -rf "$conf"' EXIT
trap 'exit 0' INT TERM
wait -n
