#!/usr/bin/env python3
"""Stand-in for the vendor's readings portal: the HTTP API that PortalReader (src/Portal/PortalReader.cs) calls.

Serves readings files from a folder (ROOT) and checks the X-Authorization header:
  GET <any prefix>/readings?date=YYYY-MM-DD&subject=S  -> ROOT/readings/YYYY-MM-DD/S.txt (one reading in hex per line)
  GET <any prefix>/lansen?date=YYYY-MM-DD&hubId=H      -> ROOT/lansen/YYYY-MM-DD/H.zip (readings files of hub H)
  GET <any prefix>/frc04http?date=YYYY-MM-DD&hubId=H   -> ROOT/frc04http/YYYY-MM-DD/H.zip
401 when X-Authorization is not the given value, 404 when there is no such file, 400 for a bad request.

Usage: python3 portal_server.py ROOT --key VALUE [--port 8089] [--bind 127.0.0.1]
Port 0 takes a free port. The first line printed is the address served, e.g. http://127.0.0.1:8089/
"""
import argparse
import os
import re
import sys
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

ENDPOINTS = {"readings": ("subject", ".txt", "text/plain"),
             "lansen": ("hubId", ".zip", "application/zip"),
             "frc04http": ("hubId", ".zip", "application/zip")}


class Handler(BaseHTTPRequestHandler):
    def send(self, code, body=b"", ctype="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.headers.get("X-Authorization") != self.server.key:
            return self.send(401, b"X-Authorization refused\n")
        url = urlsplit(self.path)
        endpoint = url.path.rstrip("/").rsplit("/", 1)[-1]
        query = parse_qs(url.query)
        if endpoint not in ENDPOINTS:
            return self.send(404, b"no such endpoint\n")
        param, ext, ctype = ENDPOINTS[endpoint]
        date = query.get("date", [""])[0]
        name = query.get(param, [""])[0]
        if not re.fullmatch(r"\d{4}-\d{2}-\d{2}", date) or not name or "/" in name or "\\" in name or name.startswith("."):
            return self.send(400, b"bad request\n")
        path = os.path.join(self.server.root, endpoint, date, name + ext)
        if not os.path.isfile(path):
            return self.send(404, b"no readings\n")
        with open(path, "rb") as f:
            self.send(200, f.read(), ctype)

    def log_message(self, fmt, *args):
        sys.stderr.write("portal: " + (fmt % args) + "\n")


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the readings portal (PortalReader's API).")
    ap.add_argument("root")
    ap.add_argument("--key", required=True, help="the X-Authorization value to accept")
    ap.add_argument("--port", type=int, default=8089)
    ap.add_argument("--bind", default="127.0.0.1")
    a = ap.parse_args()
    server = HTTPServer((a.bind, a.port), Handler)
    server.root, server.key = os.path.abspath(a.root), a.key
    print("http://%s:%d/" % (a.bind, server.server_address[1]), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
