#!/bin/bash
# Gives the print tests a printer: starts CUPS when it is not running and makes the cups-pdf
# printer "PDF" (prints into PDF files) the default. Needs root and the cups and cups-pdf packages.
set -e
# lpstat -r exits 0 either way: read what it prints.
running() { lpstat -r 2>/dev/null | grep -q "is running"; }
if ! running; then
  cupsd
  for i in $(seq 1 50); do running && break; sleep 0.1; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
  lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
fi
lpadmin -d PDF
