#!/usr/bin/env bash
# Builds the program and the service stand-in, starts the stand-in on 127.0.0.1:8080 (the address
# that config.xml beside the program names) and then the program. The stand-in ends with the program.
set -e
cd "$(dirname "$0")"
dotnet build src/XLokalisten.csproj -nologo -v q
dotnet build stubs/ServiceStandIn/ServiceStandIn.csproj -nologo -v q
mono stubs/ServiceStandIn/bin/Debug/net48/ServiceStandIn.exe 8080 &
trap 'kill $!' EXIT
sleep 1
MONO_IOMAP=all mono src/bin/Debug/net48/XLokalisten.exe
