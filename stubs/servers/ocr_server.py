#!/usr/bin/env python3
"""Stand-in for the OCR web API the main window calls; its answers are the JSON shapes of
DocumentModel and MatchModel (TianruoApiModelObjects.cs). The recognition is real: Debian's
tesseract (chi_sim+eng data) reads the posted image.

    python3 stubs/servers/ocr_server.py --port 8765

POST an image (the request body) to /image for the image-OCR answer
{"data":{"block":[{"line":[{"word":[{"content":...}]}]}]}} (DocumentModel), or to /text for the
text-OCR answer {"result":[{"content":...,"frame":[...]}],"success":n} (MatchModel). The query
parameter lang picks tesseract's languages when it names installed ones (e.g. eng); any other
value reads chi_sim+eng. Listens on 127.0.0.1 only; port 0 takes a free port. The first line
printed is "listening on http://127.0.0.1:PORT".
"""
import argparse
import json
import subprocess
import tempfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

INSTALLED = {"eng", "chi_sim"}
DEFAULT_LANG = "chi_sim+eng"


def recognise(image, lang):
    """Runs tesseract on the image; returns its text lines, each a list of (word, box)."""
    with tempfile.NamedTemporaryFile(suffix=".img") as f:
        f.write(image)
        f.flush()
        done = subprocess.run(["tesseract", f.name, "stdout", "-l", lang, "tsv"],
                              capture_output=True, timeout=120)
    if done.returncode != 0:
        raise ValueError(done.stderr.decode("utf-8", "replace").strip() or "tesseract failed")
    lines = {}
    for row in done.stdout.decode("utf-8", "replace").splitlines()[1:]:
        c = row.split("\t")
        if len(c) < 12 or c[0] != "5" or not c[11].strip():
            continue
        left, top, width, height = (int(v) for v in c[6:10])
        lines.setdefault((int(c[2]), int(c[3]), int(c[4])), []).append(
            (c[11].strip(), (left, top, left + width, top + height)))
    return [lines[k] for k in sorted(lines)]


def spaced(words):
    """The words of a line with a space only between two Latin words (none between CJK ones)."""
    out = []
    for i, w in enumerate(words):
        nxt = words[i + 1] if i + 1 < len(words) else ""
        out.append(w + " " if nxt and w[-1].isascii() and nxt[0].isascii() else w)
    return out


def document_model(lines):
    block = []
    for line in lines:
        words = spaced([w for w, _ in line])
        block.append({"line": [{"word": [{"content": w}]} for w in words]})
    return {"data": {"block": block}}


def match_model(lines):
    result = []
    for line in lines:
        l = min(b[0] for _, b in line)
        t = min(b[1] for _, b in line)
        r = max(b[2] for _, b in line)
        bt = max(b[3] for _, b in line)
        result.append({"content": "".join(spaced([w for w, _ in line])),
                       "frame": ["%d,%d" % (l, t), "%d,%d" % (r, t), "%d,%d" % (r, bt), "%d,%d" % (l, bt)]})
    return {"result": result, "success": len(result)}


class Handler(BaseHTTPRequestHandler):
    # HTTP/1.1: keeps connections open and answers "Expect: 100-continue", as .NET clients ask.
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        url = urlparse(self.path)
        lang = parse_qs(url.query).get("lang", [""])[0]
        if not lang or not set(lang.split("+")) <= INSTALLED:
            lang = DEFAULT_LANG
        image = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            lines = recognise(image, lang)
        except (ValueError, subprocess.TimeoutExpired) as e:
            return self.answer(400, {"error": str(e)})
        shape = match_model if url.path.rstrip("/").endswith("/text") else document_model
        self.answer(200, shape(lines))

    def answer(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    server = ThreadingHTTPServer(("127.0.0.1", parser.parse_args().port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
