#!/usr/bin/env bash
# Serves the site of this folder (build it first) on 127.0.0.1: mono-fastcgi-server4 behind nginx-light.
# Usage: run.sh [port (8094)] [store folder (Web.config's StoreRootPath)] [fastcgi port (9093)]
# The site, nginx.conf, pids and logs go into a temp run folder that is removed when the script stops (Ctrl-C or kill).
set -euo pipefail
site=$(cd "$(dirname "$0")" && pwd)
port=${1:-8094}
store=${2:-}
fastcgi_port=${3:-9093}
command -v fastcgi-mono-server4 >/dev/null && command -v nginx >/dev/null || { echo "Install Debian's mono-fastcgi-server4 and nginx-light first." >&2; exit 1; }
[ -f "$site/bin/Zendenia.Web.IO.Host.dll" ] || { echo "Build the site first: dotnet build $site/Zendenia.Web.IO.Host.csproj" >&2; exit 1; }

run=$(mktemp -d)
chmod 755 "$run" # nginx's worker (nobody when started as root) writes request bodies below it
pids=()
stop() {
  for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
  wait || true
  rm -rf "$run"
}
trap stop EXIT
trap "exit 130" INT TERM

mkdir -p "$run/site"
cp "$site/Global.asax" "$site/Web.config" "$run/site/"
ln -s "$site/bin" "$run/site/bin"
if [ -n "$store" ]; then
  mkdir -p "$store"
  store=$(cd "$store" && pwd)
  sed -i "s|key=\"StoreRootPath\" value=\"[^\"]*\"|key=\"StoreRootPath\" value=\"$store\"|" "$run/site/Web.config"
fi

cat > "$run/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/nginx.err;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/nbody;
  fastcgi_temp_path $run/nfcgi;
  client_max_body_size 0;
  server {
    listen 127.0.0.1:$port;
    location / {
      fastcgi_pass 127.0.0.1:$fastcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
    root $run/site;
  }
}
CONF

TMPDIR="$run" fastcgi-mono-server4 /applications=/:"$run/site/" /socket=tcp:127.0.0.1:"$fastcgi_port" > "$run/fastcgi.log" 2>&1 &
pids+=($!)
nginx -e "$run/nginx.err" -c "$run/nginx.conf" -p "$run" 2>/dev/null &
pids+=($!)
echo "Zendenia.Web.IO on http://127.0.0.1:$port/api/V1/NetFileSystem/Main/ (store folder: ${store:-StoreRootPath of Web.config, below $run/site})"
echo "Stop with Ctrl-C or kill $$."
wait -n || true
echo "A server stopped:" >&2
cat "$run/fastcgi.log" "$run/nginx.err" >&2
exit 1
