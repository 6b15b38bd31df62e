#!/usr/bin/env python3
# Stand-in for the MetaStats telemetry and contact-form service used by DataServiceEventLog.IntCommunicator
# (base URL from the setting "MetaStatsServer"), path /api/produkcija/metastats/public/ with add_meta and ins/com.
# GET / answers with the caller's IP address (as icanhazip.com, the setting "PublicIpServer").
# It stores each JSON body it receives as <folder>/<NNNN>_<add_meta|ins_com>.json and answers with its number.
# Start: python3 stubs/Telemetry/telemetry_server.py <folder> [port]   (port 0 = any free port; prints "port N")
import json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

MAPA = sys.argv[1]
PUTANJA = '/api/produkcija/metastats/public/'
brava = threading.Lock()

class Telemetrija(BaseHTTPRequestHandler):
    def odgovori(self, status, podaci):
        tijelo = json.dumps(podaci).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(tijelo)))
        self.end_headers()
        self.wfile.write(tijelo)

    def do_GET(self):
        tijelo = (self.client_address[0] + '\n').encode('ascii')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain')
        self.send_header('Content-Length', str(len(tijelo)))
        self.end_headers()
        self.wfile.write(tijelo)
    def do_POST(self):
        ruta = self.path[len(PUTANJA):] if self.path.startswith(PUTANJA) else ''
        if ruta not in ('add_meta', 'ins/com'):
            return self.odgovori(404, {"error": "nepoznata putanja"})
        tijelo = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            json.loads(tijelo.decode('utf-8-sig'))
        except ValueError:
            return self.odgovori(400, {"error": "tijelo nije JSON"})
        with brava:
            broj = len(os.listdir(MAPA)) + 1
            with open(os.path.join(MAPA, '%04d_%s.json' % (broj, ruta.replace('/', '_'))), 'wb') as f:
                f.write(tijelo)
        return self.odgovori(200, {"ID": broj})

    def log_message(self, fmt, *args):
        print(self.command + " " + self.path, flush=True)

os.makedirs(MAPA, exist_ok=True)
server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 0), Telemetrija)
print("port %d" % server.server_address[1], flush=True)
if os.environ.get('STUB_PRATI_ULAZ'):  # pokrenut iz testa: ugasi se kad se test ugasi (zatvoren stdin)
    threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
server.serve_forever()
