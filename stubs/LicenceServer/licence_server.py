#!/usr/bin/env python3
"""Stand-in for the licence/web API server that HTTP.APIRequest calls
(POST <base>/api/index.php?action=...; JSON body; an "auth" header).

The real server is not available here. This stand-in knows no account and no API code, so it
refuses every request: it answers 403 Forbidden with a JSON body {"success": "0", "error": ...}.
HTTP.APIRequest turns a 403 into the message "sikertelen azonosítás" and a null result, which
every caller ("getprice", "extend", "sendrdbcode", ...) handles as a refusal. Nothing is ever
granted: no price, no renewed key, no e-mail.

Run:  python3 stubs/LicenceServer/licence_server.py [port]      (default 8765, on 127.0.0.1)
Then: SZAMLAZO_API_URL=http://127.0.0.1:8765 mono Szamlazo.exe
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs


class Handler(BaseHTTPRequestHandler):
    def _reply(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        url = urlparse(self.path)
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        if url.path != "/api/index.php":
            self._reply(404, {"success": "0", "error": "ismeretlen cím"})
            return
        action = parse_qs(url.query).get("action", [""])[0]
        try:
            params = json.loads(raw.decode("utf-8")) if raw else {}
        except ValueError:
            self._reply(400, {"success": "0", "error": "hibás kérés"})
            return
        sys.stderr.write("licence server: action=%s params=%s auth header %s\n" % (
            action, sorted(params) if isinstance(params, dict) else "?",
            "present" if self.headers.get("auth") else "missing"))
        # No API code or account is known here, so every request fails authentication.
        self._reply(403, {"success": "0", "error": "sikertelen azonosítás"})

    def do_GET(self):
        self._reply(405, {"success": "0", "error": "csak POST"})


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    sys.stderr.write("licence server stand-in on http://127.0.0.1:%d (refuses everything)\n" % port)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
