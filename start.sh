#!/bin/bash
# 安装所缺软件、构建，启动 MariaDB、游戏服务器替身与两个站点；Ctrl+C 停止所启动的一切
set -e
cd "$(dirname "$0")"
pkgs="mono-fastcgi-server4 mono-mcs nginx-light mariadb-server mariadb-client curl"
dpkg -s $pkgs >/dev/null 2>&1 || { apt-get update -q; DEBIAN_FRONTEND=noninteractive apt-get install -y -q $pkgs; }
dotnet build -v q src/Web_Game && dotnet build -v q src/Web_PaySgz
if ! mariadb-admin ping >/dev/null 2>&1; then service mariadb start; dbstarted=1; fi
trap 'kill $(jobs -p) 2>/dev/null; wait; [ -z "$dbstarted" ] || service mariadb stop' EXIT
trap exit INT TERM
mariadb -e "use duoe" 2>/dev/null || { mariadb -e "CREATE DATABASE duoe; GRANT ALL ON duoe.* TO duoe@'%' IDENTIFIED BY 'duoe'"; mariadb duoe < src/schema.sql; }
python3 stubs/gameserver.py &
fastcgi-mono-server4 /applications=/:$PWD/src/Web_Game /socket=tcp:127.0.0.1:9000 &
http_proxy=http://127.0.0.1:8090 fastcgi-mono-server4 /applications=/:$PWD/src/Web_PaySgz /socket=tcp:127.0.0.1:9001 &
nginx -p "$PWD/" -c nginx.conf &
wait
