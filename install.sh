#!/usr/bin/env bash
# Installs the Debian packages that build, run and test Data File Creator under Mono.
set -euo pipefail
pkgs="mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil xvfb xauth gcc"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update
  apt-get install -y --no-install-recommends $pkgs
fi
