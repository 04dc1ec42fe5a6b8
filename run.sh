#!/bin/bash
# Starts the program with its stand-ins: mosquitto (the MES broker), MariaDB (the AGV table),
# DeviceSim (the robots and the EDM machine), SqlServerSim (SQL Server, printing each call to
# SqlServerSim.log) and MesWork with the shipped App.config, config.json and tag table, under Xvfb
# unless a display is set.
set -e
cd "$(dirname "$0")"
dotnet build MesWork/MesWork.csproj -nologo -v q
dotnet build stubs/DeviceSim/DeviceSim.csproj -nologo -v q
dotnet build stubs/SqlServerSim/SqlServerSim.csproj -nologo -v q
mosquitto -d -p 1883 2> /dev/null || true
bash stubs/mariadb.sh
mono stubs/SqlServerSim/bin/Debug/SqlServerSim.exe > SqlServerSim.log &
sqlserver=$!
cd stubs/DeviceSim
mono bin/Debug/DeviceSim.exe 18001=replies/fanuc.txt 17000=replies/kuka.txt 15515=replies/abb.txt 12000=replies/epson.txt 18100=replies/edm.txt &
trap "kill $! $sqlserver" EXIT
cd ../../MesWork/bin/Debug
if [ -n "$DISPLAY" ]; then mono MesWork.exe; else xvfb-run -a -s "-screen 0 1920x1080x24" mono MesWork.exe; fi
