#!/usr/bin/env python3
# Stand-in for the online services the program talks to (PLAN.md section 5): the EmuMovies API,
# the news wall, the media sync forms, the database updates, the error reports and the GitHub
# media lists. Every answer is computed from the files under stubs/data/<host>/ and the request.
# Usage: server.py HTTP_PORT HTTPS_PORT CERT KEY   (listens on $STUB_IP, default 127.0.0.1)
import json
import os
import secrets
import ssl
import sys
import threading
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit
from xml.sax.saxutils import quoteattr

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
SESSIONS = set()
LOCK = threading.Lock()

NEXUS_LISTS = [("Boxes", "Boxarts"), ("Carts", "Carts"), ("Letters", "Letters"),
               ("MainMenuThemes", "MainMenuThemes"), ("MainMenuWheels", "MainMenuWheels"),
               ("Pointers", "Pointers"), ("Sounds", "Sounds"), ("SystemTheme", "SystemTheme"),
               ("Wheels", "Wheels")]
SERVICES = {"api.emumovies.com": "emumovies", "sync.example": "sync",
            "updates.example": "updates", "errors.example": "errors",
            "nexus-mm.github.io": "nexus"}
SYNC_KINDS = ["special", "letters", "g", "w", "t", "defaulttheme", "background", "systemwheel",
              "systemvideo"]


def safe_path(root, *parts):
    """Join parts below root; None when the result would leave root."""
    path = os.path.realpath(os.path.join(root, *parts))
    base = os.path.realpath(root)
    return path if path == base or path.startswith(base + os.sep) else None


def files_in(folder):
    """Sorted names of the plain files in folder (dot files left out), [] when it is missing."""
    if not folder or not os.path.isdir(folder):
        return []
    return sorted(n for n in os.listdir(folder)
                  if not n.startswith(".") and os.path.isfile(os.path.join(folder, n)))


def stem(name):
    return os.path.splitext(name)[0]


def crc32_hex(path):
    crc = 0
    with open(path, "rb") as f:
        for chunk in iter(lambda: f.read(65536), b""):
            crc = zlib.crc32(chunk, crc)
    return "%08x" % (crc & 0xFFFFFFFF)


def url_path(*parts):
    return "/".join(quote(p) for p in parts)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def log_message(self, fmt, *args):
        sys.stderr.write("stub-server: %s %s\n" % (self.host(), fmt % args))

    def host(self):
        return (self.headers.get("Host") or "").split(":")[0].lower()

    # ---- answers -------------------------------------------------------------------------
    def send(self, body, ctype="text/plain; charset=utf-8", code=200):
        if isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def send_json(self, obj):
        self.send(json.dumps(obj), "application/json")

    def send_file(self, path):
        if not path or not os.path.isfile(path):
            self.send("Not found", code=404)
            return
        with open(path, "rb") as f:
            self.send(f.read(), "application/octet-stream")

    def not_found(self):
        self.send("Not found", code=404)

    # ---- request parsing -----------------------------------------------------------------
    def parse(self):
        url = urlsplit(self.path)
        self.segments = [unquote(s) for s in url.path.split("/")[1:]]
        self.query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        self.form = {}
        length = int(self.headers.get("Content-Length") or 0)
        self.body = self.rfile.read(length) if length else b""
        if self.body and "form-urlencoded" in (self.headers.get("Content-Type") or ""):
            text = self.body.decode("utf-8", "replace")
            self.form = {k: v[0] for k, v in parse_qs(text, keep_blank_values=True).items()}
        known = self.host() in SERVICES or self.host() in os.listdir(DATA)
        self.root = os.path.join(DATA, self.host()) if known else None

    def do_GET(self):
        self.dispatch()

    def do_HEAD(self):
        self.dispatch()

    def do_POST(self):
        self.dispatch()

    def dispatch(self):
        self.parse()
        handler = getattr(self, SERVICES.get(self.host(), "static"))
        if self.root is None:
            self.not_found()
            return
        try:
            handler()
        except Exception as ex:  # a broken request must not stop the server
            sys.stderr.write("stub-server: error %r\n" % (ex,))
            self.send("Server error", code=500)

    def static(self):
        """GET /<path> answers the file data/<host>/<path> (the news wall, for instance)."""
        self.send_file(safe_path(self.root, *self.segments))

    # ---- api.emumovies.com ---------------------------------------------------------------
    def emumovies(self):
        seg = self.segments
        if seg[:2] == ["api", "Login"]:
            pair = "%s:%s" % (self.query.get("user", ""), self.query.get("pass", ""))
            with open(os.path.join(self.root, "users.txt"), encoding="utf-8") as f:
                users = f.read().splitlines()
            if pair in users:
                session = secrets.token_hex(16)
                with LOCK:
                    SESSIONS.add(session)
                self.send(session)
            else:
                self.send("")
        elif seg[:2] == ["api", "Search"]:
            name, kind, system = (self.query.get(k, "") for k in ("name", "type", "system"))
            result = {"Found": False, "CRC": "", "DownloadURL": ""}
            if self.query.get("session", "") in SESSIONS:
                folder = safe_path(self.root, "files", system, kind)
                for n in files_in(folder):
                    if stem(n) == name:
                        result = {"Found": True, "CRC": crc32_hex(os.path.join(folder, n)),
                                  "DownloadURL": "http://api.emumovies.com/" +
                                                 url_path("files", system, kind, n)}
                        break
            self.send_json(result)
        elif seg[:3] == ["api", "Media2", "Search"] and len(seg) >= 10:
            # /api/Media2/Search/1/1/<platform>/0/ALL/RomList/<session>/
            platform, session = seg[5], seg[9]
            lines = []
            if session in SESSIONS:
                folder = safe_path(self.root, "files", platform, "Videos")
                roms = [r for r in self.form.get("onlinecheck", "").split(",") if r]
                for rom in roms:
                    path = safe_path(folder, rom + ".mp4") if folder else None
                    if path and os.path.isfile(path):
                        url = "http://api.emumovies.com/" + url_path("files", platform, "Videos", rom + ".mp4")
                        lines.append('<Result Downloadable="YES" MediaType="VIDEO" Format="MPEG-4" '
                                     'FileName=%s Size="%d" DownloadSource=%s/>'
                                     % (quoteattr(rom), os.path.getsize(path), quoteattr(url)))
            self.send("<Results>%s</Results>" % "".join(lines), "text/xml; charset=utf-8")
        elif seg[:1] == ["files"]:
            self.static()
        else:
            self.not_found()

    # ---- sync.example ----------------------------------------------------------------------
    def sync(self):
        seg, q = self.segments, self.query
        system = q.get("system", "")
        if "themes" in q or "theme" in q:
            kind, ident = "themes", "all"
        else:
            kind = next((k for k in SYNC_KINDS if k in q), None)
            ident = q.get(kind, "") if kind else ""
        folder = safe_path(self.root, system, kind, ident) if kind else None
        names = files_in(folder)
        if seg == ["forms", "search.php"]:
            games = {}
            for g in json.loads(self.form.get("games") or "[]"):
                local = g.get("FileName") or ""
                games[local.replace("\\", "/").split("/")[-1]] = g.get("FileSize")
            fields = set(json.loads(self.form.get("fields") or "[]"))
            wanted = [n for n in names if stem(n) in fields and
                      games.get(n) != os.path.getsize(os.path.join(folder, n))]
            self.send_json(wanted)
        elif seg == ["forms", "find.php"]:
            if names:
                n = names[0]
                self.send_json({"DownloadUrl": "http://sync.example/forms/download.php?system=%s&%s=%s&file=%s"
                                               % (quote(system), kind, quote(ident), quote(n)),
                                "FileName": n, "Located": True,
                                "Size": os.path.getsize(os.path.join(folder, n)),
                                "Extension": os.path.splitext(n)[1]})
            else:
                self.send_json({"DownloadUrl": "", "FileName": "", "Located": False, "Size": 0,
                                "Extension": ""})
        elif seg == ["forms", "download.php"]:
            name = q.get("theme") if kind == "themes" else q.get("file", "")
            self.send_file(safe_path(folder, name or "") if folder else None)
        else:
            self.not_found()

    # ---- updates.example -------------------------------------------------------------------
    def updates(self):
        if self.segments == ["Site", "API", "Download.php"]:
            base = os.path.join(self.root, "Site", "API", "Base")
            items = "".join("<Download Name=%s File=%s/>" % (quoteattr(stem(n)), quoteattr(n))
                            for n in files_in(base))
            self.send("<Downloads>%s</Downloads>" % items, "text/xml; charset=utf-8")
        else:
            self.static()

    # ---- errors.example --------------------------------------------------------------------
    def errors(self):
        if self.command == "POST" and self.segments == ["error.php"]:
            entry = {"query": self.query, "form": self.form}
            with LOCK, open(os.path.join(os.environ["STUB_RUN"], "reports.log"), "a",
                            encoding="utf-8") as f:
                f.write(json.dumps(entry) + "\n")
            self.send("OK")
        else:
            self.not_found()

    # ---- nexus-mm.github.io ----------------------------------------------------------------
    # Media live in data/nexus-mm.github.io/all-files/<system>/<folder>/<name>; the public
    # address of such a file is /files/<system>/<folder>/<name>.
    def nexus(self):
        seg = self.segments
        all_files = os.path.join(self.root, "all-files")
        if seg == ["systems-full-info.json"]:
            names = os.listdir(all_files) if os.path.isdir(all_files) else []
            systems = sorted(n for n in names
                             if not n.startswith(".") and os.path.isdir(os.path.join(all_files, n)))
            self.send_json(["Main/Systems/" + s for s in systems])
        elif seg[:1] == ["all-files"] and len(seg) == 3:
            system = safe_path(all_files, seg[2])
            self.send_json({key: files_in(safe_path(system, folder) if system else None)
                            for key, folder in NEXUS_LISTS})
        elif seg[:1] == ["all-files"] and len(seg) == 5:
            path = safe_path(all_files, seg[2], seg[3], seg[4])
            if path and os.path.isfile(path):
                self.send("https://nexus-mm.github.io/" + url_path("files", seg[2], seg[3], seg[4]))
            else:
                self.send("File not found!")
        elif seg[:1] == ["files"]:
            self.send_file(safe_path(all_files, *seg[1:]))
        else:
            self.static()


def main():
    http_port, https_port, cert, key = int(sys.argv[1]), int(sys.argv[2]), sys.argv[3], sys.argv[4]
    ip = os.environ.get("STUB_IP", "127.0.0.1")
    plain = ThreadingHTTPServer((ip, http_port), Handler)
    secure = ThreadingHTTPServer((ip, https_port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    # The TLS handshake runs in the request's own thread, on its first read.
    secure.socket = context.wrap_socket(secure.socket, server_side=True,
                                        do_handshake_on_connect=False)
    for server in (plain, secure):
        server.daemon_threads = True
    threading.Thread(target=secure.serve_forever, daemon=True).start()
    sys.stderr.write("stub-server: listening on %s:%d and :%d\n" % (ip, http_port, https_port))
    plain.serve_forever()


if __name__ == "__main__":
    main()
