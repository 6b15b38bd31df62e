#!/usr/bin/env python3
# Stand-in for the report web service used by BrinoRen.CallReport (base URL from the setting "ReportApiServer"),
# path /api/produkcija/reports/public/. It serves the report files of one folder: a file named
# <CodeApp>_<CodeModule>_<CodeNr>[_<Title>].<ext> is one active report; its ID is its place (1..n) in name order.
# Paid (custom) reports: their codes <CodeApp><CodeModule><CodeNr> (e.g. FINKNJ002), one a line, in the folder's naplativi.txt.
# A report-licence request (rpt_licences_count) is answered as a licence server refusing: count 0, always.
# Start: python3 stubs/ReportApi/report_api.py <folder> [port]   (port 0 = any free port; prints "port N")
import base64, datetime, json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

MAPA = sys.argv[1]
PUTANJA = '/api/produkcija/reports/public/'

def naplativi():
    datoteka = os.path.join(MAPA, 'naplativi.txt')
    if not os.path.exists(datoteka):
        return set()
    with open(datoteka, encoding='utf-8') as f:
        return set(red.strip() for red in f if red.strip())

def izvjestaji():
    placeni = naplativi()
    datoteke = sorted(f for f in os.listdir(MAPA) if f.count('_') >= 2 and os.path.isfile(os.path.join(MAPA, f)))
    popis = []
    for i, naziv in enumerate(datoteke, 1):
        dijelovi = os.path.splitext(naziv)[0].split('_', 3)
        puni = os.path.join(MAPA, naziv)
        with open(puni, 'rb') as f:
            sadrzaj = f.read()
        popis.append({
            "ID": i, "FileName": naziv, "CodeApp": dijelovi[0], "CodeModule": dijelovi[1], "CodeNr": dijelovi[2],
            "SourceName": naziv, "Base64": base64.b64encode(sadrzaj).decode('ascii'),
            "Title": dijelovi[3] if len(dijelovi) > 3 else naziv,
            "CreatedDate": datetime.datetime.fromtimestamp(os.path.getmtime(puni)).strftime('%Y-%m-%dT%H:%M:%S'),
            "CreatedUser": "", "Notes": "", "Size": str(len(sadrzaj)), "Custom": "true" if ''.join(dijelovi[:3]) in placeni else "false", "Aktivan": "true", "VersionNumber": 1})
    return popis

class Izvjestaji(BaseHTTPRequestHandler):
    def posalji(self, status, podaci):
        tijelo = json.dumps(podaci).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(tijelo)))
        self.end_headers()
        self.wfile.write(tijelo)

    def do_GET(self):
        if not self.path.startswith(PUTANJA):
            return self.posalji(404, {"error": "nepoznata putanja"})
        ruta, _, arg = self.path[len(PUTANJA):].partition('/')
        args = arg.split(',')
        popis = izvjestaji()
        if ruta == 'rpt_select_by_aktivan':
            return self.posalji(200, popis)
        if ruta == 'rpt_select_by_codes' and len(args) == 3:
            return self.posalji(200, [r for r in popis if [r["CodeApp"], r["CodeModule"], r["CodeNr"]] == args])
        if ruta in ('rpt_select_by_id', 'rpt_select_all_by_id'):
            nadjeni = [r for r in popis if str(r["ID"]) == arg]
            return self.posalji(200, nadjeni[0]) if nadjeni else self.posalji(404, {"error": "nema izvještaja " + arg})
        if ruta == 'rpt_licences_count' and len(args) == 2:
            return self.posalji(200, {"COUNT(ID)": 0})  # licenca naplativog izvještaja: odbijena, uvijek
        return self.posalji(404, {"error": "nepoznata putanja"})

    def log_message(self, fmt, *args):
        print(self.command + " " + self.path, flush=True)

server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 0), Izvjestaji)
print("port %d" % server.server_address[1], flush=True)
if os.environ.get('STUB_PRATI_ULAZ'):  # pokrenut iz testa: ugasi se kad se test ugasi (zatvoren stdin)
    threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
server.serve_forever()
