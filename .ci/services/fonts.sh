#!/usr/bin/env bash
# DejaVu Sans for PDFsharp's font resolver (QrGenerator/FontResolver.cs): "Verdana" off Windows.
set -euo pipefail
[ -e /usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf ] || apt-get install -y -qq fonts-dejavu-core >/dev/null
