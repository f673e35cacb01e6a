#!/bin/sh
# Stands in for the Windows folder that winChip runs in: in the build output folder, lays out the cfgs files
# under their Windows names (cfgs\Default\Chip8.cfg), makes roms/<Emu>, puts the stand-ins beside winChip.exe, runs it.
stubs=$(cd "$(dirname "$0")" && pwd)
cd "$stubs/../src/bin/Debug/net48" || exit 1
find cfgs -type f | while read -r file; do
  name=$(printf '%s' "$file" | tr / '\\')
  [ -e "$name" ] || cp "$file" "$name"
done
mkdir -p roms/Chip8 roms/Chip8HiRes roms/SuperChip8 roms/MegaChip8
cp -r "$stubs/emulators" "$stubs/tools" .
exec mono winChip.exe
