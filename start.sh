#!/bin/bash
# Installs what is missing, builds, and serves SteamStats on http://127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
packages="mono-devel mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil mariadb-server"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $packages; }
dotnet build src/SteamStats
grep -q "db.example" /etc/hosts || echo "127.0.0.1 db.example api.steampowered.com" >> /etc/hosts
if ! mysqladmin ping >/dev/null 2>&1; then
    mysqld_safe >/dev/null 2>&1 &
    until mysqladmin ping >/dev/null 2>&1; do sleep 1; done
fi
mysql < src/SteamStats/App_Data/stats_db.sql
python3 stubs/steam.py &
(cd src/SteamStats && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000) &
nginx -p "$PWD" -c nginx.conf
