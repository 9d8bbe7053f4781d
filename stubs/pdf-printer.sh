#!/bin/sh
# Stand-in printer for a machine with no printer: Debian's CUPS with its
# PDF printer (cups-pdf) made the default queue. What TraxPrint prints
# then lands as PDF files in ~/PDF. Run it as root.
set -e
if [ ! -x /usr/lib/cups/backend/cups-pdf ]; then
	apt-get update && apt-get install -y cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
