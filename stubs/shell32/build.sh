#!/bin/sh
# Builds the shell32 IsUserAnAdmin stand-in (libshell32.so) beside this script;
# 025_EVVETIA/EVVETIA.csproj copies it next to EVVETIA.exe.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o libshell32.so shell32.c
