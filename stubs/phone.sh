#!/usr/bin/env bash
# Starts the app on the phone stand-in (stubs/Phone), with the check-service replacement
# (stubs/CheckService) started beside it on a loopback port and CRPT_CHECK_URL pointed at it.
# Actions are read from standard input, one a line; the end of input ends it.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${CHECK_SERVICE_PORT:-5080}
dotnet build stubs/CheckService -v q -nologo >&2
dotnet build stubs/Phone -v q -nologo >&2
dotnet stubs/CheckService/bin/Debug/net10.0/CheckService.dll "$port" >&2 &
service=$!
trap 'kill $service' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do kill -0 $service; sleep 0.2; done
CRPT_CHECK_URL="http://127.0.0.1:$port/mobile/check" dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
