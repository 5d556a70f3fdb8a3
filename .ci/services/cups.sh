#!/usr/bin/env bash
# Local print server for printing the meter list (frmMain btPrint_Click): Mono's System.Drawing.Printing takes its
# printers from CUPS and refuses the print preview ("No printers are installed") when there is none. Debian's CUPS
# with one default queue "PDF" (printer-driver-cups-pdf, which writes each job as a PDF file).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get install -y -qq -o DPkg::Lock::Timeout=600 cups printer-driver-cups-pdf >/dev/null
# lpstat -r exits 0 whether or not the scheduler runs: read what it says.
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q '^scheduler is running' && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
