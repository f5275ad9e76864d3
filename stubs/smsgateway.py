# Stand-in for an SMS gateway: a GET to any path with the parameters "to" (a mobile number) and "text" (the message)
# is written to the log file given, one line a message with its sender, and answered OK; a request without them is refused.
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class Gateway(BaseHTTPRequestHandler):
    def do_GET(self):
        query = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query)
        if 'to' not in query or 'text' not in query:
            self.send_error(400, 'to and text are required')
            return
        with open(sys.argv[2], 'a') as log:
            log.write('%s -> %s: %s\n' % (query.get('sender', [''])[0], query['to'][0], query['text'][0]))
        self.send_response(200)
        self.end_headers()
        self.wfile.write(b'OK')


HTTPServer(('127.0.0.1', int(sys.argv[1])), Gateway).serve_forever()
