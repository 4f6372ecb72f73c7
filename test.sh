#!/bin/bash
# Installs what the build and the tests need (Debian packages, NuGet restore), builds, and runs
# the tests under Xvfb. The tests start the SQL Server stand-in and the SMTP server themselves.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
export HOME="${HOME:-$(getent passwd "$(id -u)" | cut -d: -f6)}"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v cupsd >/dev/null \
    || ! command -v pdftotext >/dev/null || ! /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null \
    || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    apt-get update
    apt-get install -y --no-install-recommends mono-complete xvfb xauth python3-aiosmtpd libsqlite3-0 \
        cups printer-driver-cups-pdf poppler-utils
fi
# The printer: CUPS with the cups-pdf printer, whose pages land as PDF files in ~/PDF.
# lpstat -r exits 0 whether or not the scheduler runs: read what it says.
cups_running() { [ "$(LC_ALL=C lpstat -r 2>/dev/null)" = "scheduler is running" ]; }
cups_running || cupsd
for i in $(seq 50); do cups_running && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
dotnet build tests/FastDataIntegrity.Tests -c Release
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
cd tests/FastDataIntegrity.Tests/bin/Release/net48
xvfb-run -a -s "-screen 0 1280x1024x24" mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    FastDataIntegrity.Tests.exe -noshadow -parallel none
