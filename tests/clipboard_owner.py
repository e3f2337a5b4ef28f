#!/usr/bin/env python3
"""Stands in for another program (a GTK one, as a file manager or an editor) that has copied a text.

It owns the clipboard, offering the text in GTK's text formats only, until it is ended, and says
"ready" on stderr once it owns it. Python 3 with libgtk-3 through ctypes:
    python3 tests/clipboard_owner.py 'file:///tmp/picture.png'
"""
import ctypes
import sys

gtk = ctypes.CDLL("libgtk-3.so.0")
gtk.gdk_atom_intern.restype = ctypes.c_void_p
gtk.gtk_clipboard_get.restype = ctypes.c_void_p
gtk.gtk_clipboard_get.argtypes = [ctypes.c_void_p]
gtk.gtk_clipboard_set_text.argtypes = [ctypes.c_void_p, ctypes.c_char_p, ctypes.c_int]
gtk.gtk_init(None, None)
gtk.gtk_clipboard_set_text(gtk.gtk_clipboard_get(gtk.gdk_atom_intern(b"CLIPBOARD", 0)), sys.argv[1].encode(), -1)
gtk.gdk_flush()
print("ready", file=sys.stderr, flush=True)
gtk.gtk_main()
