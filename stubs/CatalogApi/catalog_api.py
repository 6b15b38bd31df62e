#!/usr/bin/env python3
# Stand-in for the catalog web service of the set-up wizard (NXFirstRunWizard.RestExeService; base URL from the
# setting "CatalogApiServer", login "CatalogApiUser"/"CatalogApiPassword"), paths /api/produkcija/catalogs/public/<sel...>.
# It serves the catalogs held in katalozi/ (the stand-in's own small sample lists, not the real catalogs):
# GET .../<route> returns katalozi/<route with '/' as '_'>.json; GET .../selNKDTitle/<code> looks the code up in
# katalozi/selNKDTitle.json. Basic auth must match the user and password given at start (401 otherwise).
# POST .../erasender/stats/public/<kind> (install statistics) is printed as one line "stats <kind> <json>".
# Start: python3 stubs/CatalogApi/catalog_api.py <user> <password> [port]   (port 0 = any free port; prints "port N")
import base64, json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

MAPA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'katalozi')
KATALOZI = '/api/produkcija/catalogs/public/'
STATISTIKA = '/api/produkcija/erasender/stats/public/'
PRIJAVA = 'Basic ' + base64.b64encode((sys.argv[1] + ':' + sys.argv[2]).encode('utf-8')).decode('ascii')

def ucitaj(ime):
    put = os.path.join(MAPA, ime + '.json')
    if not os.path.isfile(put):
        return None
    with open(put, encoding='utf-8') as f:
        return json.load(f)

class Katalozi(BaseHTTPRequestHandler):
    def posalji(self, status, podaci):
        tijelo = json.dumps(podaci, ensure_ascii=False).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(tijelo)))
        self.end_headers()
        self.wfile.write(tijelo)

    def do_GET(self):
        if not self.path.startswith(KATALOZI):
            return self.posalji(404, {"error": "nepoznata putanja"})
        if self.headers.get('Authorization') != PRIJAVA:
            return self.posalji(401, {"error": "neispravna prijava"})
        ruta = self.path[len(KATALOZI):]
        if ruta.startswith('selNKDTitle/'):
            kod = ruta.split('/', 1)[1]
            nadjen = [x for x in ucitaj('selNKDTitle') or [] if x['Code'] == kod]
            return self.posalji(200, nadjen[0] if nadjen else None)
        podaci = ucitaj(ruta.replace('/', '_'))
        if podaci is None:
            return self.posalji(404, {"error": "nepoznat katalog"})
        self.posalji(200, podaci)

    def do_POST(self):
        duljina = int(self.headers.get('Content-Length') or 0)
        tijelo = self.rfile.read(duljina).decode('utf-8')
        if not self.path.startswith(STATISTIKA):
            return self.posalji(404, {"error": "nepoznata putanja"})
        print('stats', self.path[len(STATISTIKA):], json.dumps(json.loads(tijelo or 'null'), ensure_ascii=False), flush=True)
        self.posalji(200, {"ok": True})

    def log_message(self, *a):
        pass

posluzitelj = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[3]) if len(sys.argv) > 3 else 8092), Katalozi)
print('port', posluzitelj.server_address[1], flush=True)
posluzitelj.serve_forever()
