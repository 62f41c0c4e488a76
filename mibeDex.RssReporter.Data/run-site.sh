#!/bin/sh
# Serves an RSS Reporter site on 127.0.0.1: fastcgi-mono-server4 behind nginx, in the foreground (Ctrl+C or killing the script stops both).
# Usage: run-site.sh <site folder> <http port> <fastcgi port> [work folder]
#   user site:  run-site.sh mibeDex.RssReporter 8080 9080
#   admin site: run-site.sh mibeDex.RssReporter.Admin 8081 9081
# Build first (dotnet build All.sln); the site's web.config names the RSS database (appSetting RssDatabase).
# No fastcgi_index: it would append Default.aspx to the routed feed URLs that end in a slash (Mono serves
# Default.aspx for "/" by itself).
set -e
site=$(cd "$1" && pwd)
http=$2
fcgi=$3
work=${4:-/tmp/rss-site-$http}
mkdir -p "$work/tmp"
cat > "$work/nginx.conf" <<CONF
daemon off;
pid $work/nginx.pid;
error_log $work/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $work/tmp;
  fastcgi_temp_path $work/tmp;
  server {
    listen 127.0.0.1:$http;
    root $site;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
mono /usr/lib/mono/4.5/fastcgi-mono-server4.exe /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi" &
backend=$!
nginx -p "$work" -c "$work/nginx.conf" &
front=$!
trap 'kill $backend $front 2>/dev/null' EXIT INT TERM
wait
