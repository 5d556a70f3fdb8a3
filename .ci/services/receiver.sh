#!/usr/bin/env bash
# Receiver / IR head stand-in (stubs/receiver): builds ptymodem.so, without which Mono's SerialPort cannot
# open the stand-in's pseudo-terminal (see stubs/receiver/ptymodem.c). The tests' runsettings
# (tests/PCComm.Tests/PCComm.runsettings) preload it; run the program with LD_PRELOAD set to it (README).
set -euo pipefail
cd "$(dirname "$0")/../.."
command -v gcc >/dev/null || apt-get install -y -qq gcc libc6-dev >/dev/null
install -d /usr/local/lib
gcc -shared -fPIC -O2 -o /usr/local/lib/pccomm-ptymodem.so stubs/receiver/ptymodem.c -ldl
