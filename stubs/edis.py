# Stand-in for CDSL's eDIS service: investors' authorisations (given with their TPIN) of securities they may sell, each good on its day.
# POST /authorise with boid (16 digits), isin and quantity records one; GET /status?boid=&from=&to= (yyyy-mm-dd) answers the account's
# authorisations of those days as CSV: Authorised on their day, Expired after. They are kept in the file given.
import datetime, json, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class EDIS(BaseHTTPRequestHandler):
    def answer(self, code, text):
        self.send_response(code)
        self.end_headers()
        self.wfile.write(text.encode())

    def load(self):
        try:
            return [json.loads(line) for line in open(sys.argv[2])]
        except FileNotFoundError:
            return []

    def do_POST(self):
        r = dict(urllib.parse.parse_qsl(self.rfile.read(int(self.headers['Content-Length'])).decode()))
        if len(r.get('boid', '')) != 16 or not r.get('isin') or not r.get('quantity', '').isdigit():
            return self.answer(400, 'a BOID of 16 digits, an ISIN and a quantity are required')
        r.update(id='E%08d' % (len(self.load()) + 1), date=str(datetime.date.today()))
        open(sys.argv[2], 'a').write(json.dumps(r) + '\n')
        self.answer(200, r['id'])

    def do_GET(self):
        q, today = dict(urllib.parse.parse_qsl(urllib.parse.urlparse(self.path).query)), str(datetime.date.today())
        self.answer(200, '\n'.join(['CTRANSACTIONID,CCLIENTBOID,CISINCODE,NQUANTITY,DAUTHORISEDON,CSTATUS'] + [','.join(
            [r['id'], r['boid'], r['isin'], r['quantity'], r['date'], 'Authorised' if r['date'] == today else 'Expired'])
            for r in self.load() if r['boid'] == q.get('boid') and q.get('from', '') <= r['date'] <= q.get('to', today)]))


HTTPServer(('127.0.0.1', int(sys.argv[1])), EDIS).serve_forever()
