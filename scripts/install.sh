#!/bin/bash
# Installs the Debian packages that the program, the tests and the servers need, where missing.
set -e
pkgs="mono-devel libgdiplus xvfb xauth fonts-wqy-microhei mariadb-server imagemagick xdg-utils"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
