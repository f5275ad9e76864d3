# Stand-in for CDSL's eDIS service: investors' authorisations (given with their TPIN) of securities they may sell, each good on its day.
# POST /authorise with boid (16 digits), isin and quantity records one and answers its id; GET /status?boid=&from=&to= (yyyy-mm-dd, today
# by default) answers the account's authorisations of those days as CSV, Authorised on their day, Expired after. Kept in the file given.
import datetime, json, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


def load():
    try:
        return [json.loads(line) for line in open(sys.argv[2])]
    except FileNotFoundError:
        return []


class EDIS(BaseHTTPRequestHandler):
    def answer(self, code, text):
        self.send_response(code)
        self.end_headers()
        self.wfile.write(text.encode())

    def do_POST(self):
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers['Content-Length'])).decode())
        try:
            r = {'boid': form['boid'][0], 'isin': form['isin'][0], 'quantity': float(form['quantity'][0]), 'date': str(datetime.date.today())}
            assert len(r['boid']) == 16 and r['boid'].isdigit() and r['quantity'] > 0
        except (KeyError, ValueError, AssertionError):
            return self.answer(400, 'a BOID of 16 digits, an ISIN and a quantity above 0 are required')
        r['id'] = 'E%08d' % (len(load()) + 1)
        open(sys.argv[2], 'a').write(json.dumps(r) + '\n')
        self.answer(200, r['id'])

    def do_GET(self):
        q = dict(urllib.parse.parse_qsl(urllib.parse.urlparse(self.path).query))
        today = str(datetime.date.today())
        rows = ['CTRANSACTIONID,CCLIENTBOID,CISINCODE,NQUANTITY,DAUTHORISEDON,CSTATUS'] + [
            '%s,%s,%s,%s,%s,%s' % (r['id'], r['boid'], r['isin'], r['quantity'], r['date'], 'Authorised' if r['date'] == today else 'Expired')
            for r in load() if r['boid'] == q.get('boid') and q.get('from', today) <= r['date'] <= q.get('to', today)]
        self.answer(200, '\n'.join(rows))


HTTPServer(('127.0.0.1', int(sys.argv[1])), EDIS).serve_forever()
