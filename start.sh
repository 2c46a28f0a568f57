#!/bin/bash
# Builds and starts the program under Mono, with the stand-ins from stubs/ (README.md names them).
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
stubs=$PWD/stubs
# Register the Steam stand-in where main_form looks for Steam: HKCU\Software\Valve\Steam, value SteamExe.
reg=$HOME/.mono/registry/CurrentUser/software/valve/steam
mkdir -p "$reg"
echo "<values><value name=\"SteamExe\" type=\"string\">$stubs/steam</value></values>" > "$reg/values.xml"
# The server list site's stand-in runs while the program does.
"$stubs/server_list_site" > /dev/null 2>&1 &
site=$!
trap 'kill $site' EXIT
MONO_IOMAP=all mono src/bin/Debug/net48/Terraria_ServerSaver.exe
