#!/usr/bin/env bash
# Builds HyperV_Upload and the stand-ins of stubs/, starts the stand-ins on 127.0.0.1:9090,
# then serves the service at http://127.0.0.1:8080/Service1.svc through fastcgi-mono-server4 and nginx.
# Stays in the foreground; ends what it started when it ends.
set -eu
cd "$(dirname "$0")"
service=$PWD/src/HyperV_Upload/HyperV_Upload
dotnet build "$service"
dotnet build stubs
run=$(mktemp -d)
trap 'exit' INT TERM
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
dotnet stubs/bin/Debug/net10.0/Stubs.dll &
fastcgi-mono-server4 /applications=/:"$service" /socket=tcp:127.0.0.1:9000 &
nginx -e stderr -p "$run" -c "$PWD/host/nginx.conf" -g 'daemon off;' &
wait -n
