#!/usr/bin/env python3
# Stand-in for the vendor's licence server (LanroRix.LocalData.LicencesComunicatorAPI, base URL from the
# setting "LicenceApiServer"). The real server cannot be had; this one refuses every request (403), so no
# software, company or licence data and no key ever come from it. It logs each request it refused.
# Start: python3 stubs/LicenceServer/licence_server.py [port]   (port 0 = any free port; prints "port N")
import json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

class Odbij(BaseHTTPRequestHandler):
    def odbij(self):
        duljina = int(self.headers.get('Content-Length') or 0)
        if duljina:
            self.rfile.read(duljina)
        tijelo = json.dumps({"error": "Licencni poslužitelj odbija zahtjev."}).encode('utf-8')
        self.send_response(403)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(tijelo)))
        self.end_headers()
        self.wfile.write(tijelo)
    do_GET = do_POST = do_PUT = do_DELETE = odbij

    def log_message(self, fmt, *args):
        print("odbijeno: " + self.command + " " + self.path, flush=True)

server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 0), Odbij)
print("port %d" % server.server_address[1], flush=True)
if os.environ.get('STUB_PRATI_ULAZ'):  # pokrenut iz testa: ugasi se kad se test ugasi (zatvoren stdin)
    threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
server.serve_forever()
