#!/usr/bin/env bash
# 启动站点: SQL Server 替身(stubs/SqlServerStandIn) + fastcgi-mono-server4 + nginx, 都在 127.0.0.1 上。
# 设置(环境变量, 有默认值): PORT 站点端口, DB_PORT 数据库替身端口, FCGI_PORT, SITE 站点目录, DATA 运行时文件目录。
# Ctrl-C 停止三者。
set -eu
top=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
DB_PORT=${DB_PORT:-14330}
FCGI_PORT=${FCGI_PORT:-9000}
SITE=${SITE:-$top/Galsano/src}
DATA=${DATA:-$top/run}
mkdir -p "$DATA/nginx" "$SITE"/{admin/image,music/bj,music/Share,myfile/Share,photos/Index,photos/Share}
pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; }
trap stop EXIT
trap 'exit 0' INT TERM

dotnet "$top/stubs/SqlServerStandIn/bin/SqlServerStandIn.dll" "$DB_PORT" "$DATA/blog.db" > "$DATA/sqlserver.log" 2>&1 &
pids+=($!)

# MONO_MANAGED_WATCHER=1: 用轮询代替 inotify 监视文件变化(inotify 实例数有每用户上限)
MONO_IOMAP=all MONO_MANAGED_WATCHER=1 fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$DATA/fastcgi.log" 2>&1 &
pids+=($!)

cat > "$DATA/nginx.conf" <<CONF
daemon off;
user root;
worker_processes 1;
pid $DATA/nginx.pid;
error_log $DATA/nginx-error.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $DATA/nginx/body;
    fastcgi_temp_path $DATA/nginx/fastcgi;
    proxy_temp_path $DATA/nginx/proxy;
    uwsgi_temp_path $DATA/nginx/uwsgi;
    scgi_temp_path $DATA/nginx/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            index index.aspx;
            fastcgi_index index.aspx;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$DATA/nginx.conf" &
pids+=($!)

echo "站点: http://127.0.0.1:$PORT/  (数据库替身: 127.0.0.1,$DB_PORT)"
wait -n "${pids[@]}" || true
