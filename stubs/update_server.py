#!/usr/bin/env python3
"""Stand-in for the update server u.example, which can't be had here (standard library only).
Usage: python3 stubs/update_server.py PORT VERSION INSTALLER. Takes the proxy form of the request
line too, since the program reaches it through http_proxy; each request line is logged to stderr."""
import hashlib, json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

port, version, installer = int(sys.argv[1]), sys.argv[2], sys.argv[3]
name = os.path.basename(installer)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = urlsplit(self.path).path
        if path not in ('/sls/api', '/' + name):
            return self.send_error(404)
        with open(installer, 'rb') as f:
            body = f.read()
        if path == '/sls/api':
            lnk = 'http://%s/%s' % (self.headers['Host'], name)
            body = json.dumps({'ver': version, 'lnk': lnk, 'md5': hashlib.md5(body).hexdigest().upper()}).encode()
        self.send_response(200)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(('127.0.0.1', port), Handler).serve_forever()
