#!/usr/bin/env bash
# Installs what is missing, builds, lays out the site in ./site and starts the stand-in server (stubs/Server),
# mono-fastcgi-server4 and nginx on 127.0.0.1. `example/start.sh stop` stops them.
set -e
cd "$(dirname "$0")/.."
site=$PWD/site
if [ -d site ]; then for p in site/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null || true; done; fi
[ "$1" = stop ] && exit 0
command -v fastcgi-mono-server4 >/dev/null && command -v nginx >/dev/null && command -v mcs >/dev/null ||
  { apt-get update && apt-get install -y --no-install-recommends mono-runtime libmono-system-web4.0-cil \
      libmono-system-web-mvc3.0-cil mono-mcs mono-fastcgi-server4 nginx-light; }
dotnet build -c Release src/EVVEVAN.AcCommonUI/EVVEVAN.AcCommonUI.csproj
dotnet build -c Release stubs/Server/StubServer.csproj
rm -rf site && mkdir -p site/bin site/App_Data site/tmp
cp example/Web.config example/Global.asax site/
cp src/EVVEVAN.AcCommonUI/bin/Release/net48/{EVVEVAN.*,AutoMapper,Newtonsoft.Json}.dll site/bin/
cp stubs/*.json site/App_Data/
sed "s#SITE#$site#g" example/nginx.conf > site/nginx.conf
nohup mono stubs/Server/bin/Release/net48/StubServer.exe 8091 stubs > site/stub-server.log 2>&1 &
echo $! > site/stub-server.pid
TMPDIR=$site/tmp nohup fastcgi-mono-server4 --applications=/:$site --socket=tcp:127.0.0.1:9000 > site/fastcgi.log 2>&1 &
echo $! > site/fastcgi.pid
nginx -c "$site/nginx.conf"
echo "Site: http://127.0.0.1:8090/AccCommon/Common/Index (stand-in server: http://127.0.0.1:8091/)"
