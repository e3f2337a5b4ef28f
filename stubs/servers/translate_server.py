#!/usr/bin/env python3
"""Stand-in for a custom translation web service (the main window's custom engine, settings
Custrans). No translation service can be had here, so this one answers from the text it is sent
with a small English-Chinese word list: known words are swapped, all else is kept.

    python3 stubs/servers/translate_server.py --port 8766

The program posts its Custrans_json setting as the request body, with {text}, {from} and {to}
replaced; this server reads the fields "text", "from" and "to" of that JSON, so the setting to use
is {"text":"{text}","from":"{from}","to":"{to}"}. The answer is the translation as plain UTF-8
text. Listens on 127.0.0.1 only; port 0 takes a free port. The first line printed is
"listening on http://127.0.0.1:PORT".
"""
import argparse
import json
import re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

WORDS = {
    "hello": "你好", "world": "世界", "good": "好", "morning": "早上", "thank": "谢谢",
    "you": "你", "book": "书", "cat": "猫", "dog": "狗", "water": "水", "fire": "火",
    "sun": "太阳", "moon": "月亮", "text": "文字", "image": "图片", "screen": "屏幕",
    "translate": "翻译", "program": "程序", "window": "窗口", "open": "打开", "close": "关闭",
}
BACK = {zh: en for en, zh in WORDS.items()}
TOKEN = re.compile("|".join(sorted(map(re.escape, BACK), key=len, reverse=True)) + r"|[A-Za-z]+|.", re.S)


def translate(text):
    """English words in the list become Chinese and Chinese words in it English."""
    out = []
    for t in TOKEN.findall(text):
        if t.lower() in WORDS:
            out.append(WORDS[t.lower()])
        elif t in BACK:
            word = BACK[t]
            out.append(" " + word + " " if out and out[-1][-1:].isalnum() else word + " ")
        else:
            out.append(t)
    return re.sub(r" +(\s)", r"\1", "".join(out)).strip()


class Handler(BaseHTTPRequestHandler):
    # HTTP/1.1: keeps connections open and answers "Expect: 100-continue", as .NET clients ask.
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            text = json.loads(raw.decode("utf-8"))["text"]
        except (ValueError, KeyError, TypeError):
            return self.answer(400, "the request body is not JSON with a \"text\" field")
        self.answer(200, translate(str(text)))

    def answer(self, status, text):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8766)
    server = ThreadingHTTPServer(("127.0.0.1", parser.parse_args().port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
