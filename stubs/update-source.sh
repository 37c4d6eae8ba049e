#!/bin/sh
# Stand-in for the program's update source, the address that the setting UpdateAddress names in
# xrServerManager.exe.config. It writes an update document into a folder on this machine and
# prints the file:// address to put in the setting. The document is plain text: the version on
# the first line, the download link on the second, then the description lines. The link names a
# blank file in the same folder.
# Usage: sh stubs/update-source.sh [version [folder]]   (defaults: 9.9.0.0, /tmp/xrsm_update)
version=${1:-9.9.0.0}
folder=${2:-/tmp/xrsm_update}
mkdir -p "$folder"
: > "$folder/xrServerManager.zip"
printf '%s\n%s\n%s\n%s\n' "$version" "file://$folder/xrServerManager.zip" \
    "- Stand-in update document." "- Version $version, written by stubs/update-source.sh." > "$folder/update.txt"
echo "file://$folder/update.txt"
