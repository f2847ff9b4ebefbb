#!/usr/bin/env python3
"""Stand-in for the NAV data-export gateway that navBox2 calls
(POST <base>/gateway/nav/?client=...&app_id=...&adoszam=...&licence=...&tartomany_kezdo_ido=...).

The real gateway serves only licensed installations, and no licence exists here. Like the licence
server's stand-in, this one grants nothing: every request is refused. It answers in the reply
format navBox2 reads (first line the delimiter, then status, validation result and XML, each after
a delimiter line); the status is the refusal text, which navBox2 shows as the error. No XML is
ever produced.

Run:  python3 stubs/NavGateway/nav_gateway.py [port]      (default 8766, on 127.0.0.1)
Then: SZAMLAZO_NAV_GATEWAY_URL=http://127.0.0.1:8766 mono Szamlazo.exe
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

DELIM = "#"


class Handler(BaseHTTPRequestHandler):
    def _reply(self, status, text):
        body = "\n".join([DELIM, text, DELIM, "", DELIM, ""]).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        url = urlparse(self.path)
        length = int(self.headers.get("Content-Length") or 0)
        if length:
            self.rfile.read(length)
        if url.path.rstrip("/") != "/gateway/nav":
            self._reply(404, "Ismeretlen cím.")
            return
        args = parse_qs(url.query)
        sys.stderr.write("nav gateway: adoszam=%s licence %s, range %s - %s\n" % (
            args.get("adoszam", [""])[0], "given" if args.get("licence", [""])[0] else "missing",
            args.get("tartomany_kezdo_ido", [""])[0], args.get("tartomany_zaro_ido", [""])[0]))
        # No licence is known here, so the export is refused for every tax number and key.
        self._reply(200, "A licenc nem érvényes, az adatexport nem engedélyezett.")

    def do_GET(self):
        self._reply(405, "Csak POST kérés.")


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8766
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    sys.stderr.write("nav gateway stand-in on http://127.0.0.1:%d (refuses everything)\n" % port)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
