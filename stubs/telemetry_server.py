# Stand-in for the maker's usage-report server, which can't be had here: it listens on 127.0.0.1
# at the port given as its argument (8080 without one), prints each POSTed report's body on a
# line and answers 200. Point DSIS_URL at it, e.g. DSIS_URL=http://127.0.0.1:8080/
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class ReportHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        print(body.decode("utf-8"), flush=True)
        self.send_response(200)
        self.end_headers()


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
HTTPServer(("127.0.0.1", port), ReportHandler).serve_forever()
