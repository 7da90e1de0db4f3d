#!/usr/bin/env bash
# Starts or stops the site on http://127.0.0.1:8080/: MariaDB, mono-fastcgi-server4 and nginx.
#   scripts/site.sh start    builds, creates the database from db/schema.sql when missing, starts
#   scripts/site.sh stop     stops nginx, the fastcgi server and MariaDB
#   scripts/site.sh reset    drops the database and creates it anew from db/schema.sql (the tests do)
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD
RUN=$ROOT/.run
DB=canteen
mkdir -p "$RUN"

start_db() {
    if ! mysqladmin ping --silent 2>/dev/null; then
        mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
        (mysqld_safe > "$RUN/mysqld.log" 2>&1 &)
        for i in $(seq 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
    fi
    if ! mysql -e "USE $DB" 2>/dev/null; then
        mysql -e "CREATE DATABASE $DB DEFAULT CHARACTER SET utf8mb4;
            CREATE USER IF NOT EXISTS 'canteen'@'localhost' IDENTIFIED BY 'canteen';
            CREATE USER IF NOT EXISTS 'canteen'@'127.0.0.1' IDENTIFIED BY 'canteen';
            GRANT ALL ON $DB.* TO 'canteen'@'localhost'; GRANT ALL ON $DB.* TO 'canteen'@'127.0.0.1';"
        # Loaded as the site's own account (as it connects), so that it can restore its views from a backup.
        MYSQL_PWD=canteen mysql -h 127.0.0.1 -u canteen $DB < db/schema.sql
    fi
}

stop_web() {
    [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    if [ -f "$RUN/fastcgi.pid" ]; then kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true; rm -f "$RUN/fastcgi.pid"; fi
    pkill -f "fastcgi-mono-server4.exe /applications=/:$ROOT/Web" 2>/dev/null || true
    sleep 1
}

start_web() {
    stop_web
    MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$ROOT/Web" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    for i in $(seq 60); do (echo > /dev/tcp/127.0.0.1/9000) 2>/dev/null && break; sleep 1; done
    mkdir -p "$RUN/nginx"
    cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/Web;
        index Default.aspx;
        location ~* \.(css|js|gif|jpg|png|htm|html)\$ { try_files \$uri =404; }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            fastcgi_read_timeout 300;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf"
}

case "${1:-start}" in
    start) scripts/build.sh; start_db; start_web; echo "site: http://127.0.0.1:8080/ (admin / admin)";;
    stop) stop_web; mysqladmin shutdown 2>/dev/null || true;;
    reset) start_db; mysql -e "DROP DATABASE IF EXISTS $DB"; start_db;;
    *) echo "usage: $0 start|stop|reset"; exit 2;;
esac
