#!/usr/bin/env bash
# Starts the game server stand-in, then the game; only the game gets the proxy setting that points it at the server.
set -e
cd "$(dirname "$0")"
dotnet build example -v q -nologo -clp:ErrorsOnly
dotnet build stubs/GameServer -v q -nologo -clp:ErrorsOnly
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll & server=$!
trap 'kill $server' EXIT
sleep 1
http_proxy=http://127.0.0.1:8080 dotnet example/bin/Debug/net10.0/Example.dll
