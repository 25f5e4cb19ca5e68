#!/bin/bash
# Builds the program and its stand-ins, puts the USB driver stand-in at Drivers/ in the build
# folder, sets the virtual serial line going (line.sh) with the meter stand-in on its far end, and
# starts the program under mono. The meter stand-in writes what it received to meter-image.bin in
# the build folder.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
out="$root/src/bin/Debug/net48"
for project in src/PAT10Update.csproj stubs/MeterStandIn/MeterStandIn.csproj stubs/TelbetorUSBDriver/TelbetorUSBDriver.csproj; do
    dotnet build -nologo -v q "$root/$project"
done
mkdir -p "$out/Drivers"
cp "$root/stubs/TelbetorUSBDriver/bin/Debug/net48/TelbetorUSBDriver.exe" "$out/Drivers/"
bash "$root/stubs/line.sh" bash -c '
    mono "$0/stubs/MeterStandIn/bin/Debug/net48/MeterStandIn.exe" "$PAT10_METER_LINE" "$1/meter-image.bin" &
    cd "$1" && mono PAT10Update.exe
    kill $!' "$root" "$out"
