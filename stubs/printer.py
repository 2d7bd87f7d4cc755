#!/usr/bin/env python3
"""Stand-in for the printer: answers the vendor protocol on a pseudo-terminal.

Usage: printer.py LINK [--id ID] [--sn SN] [--journey N] [--version 1.2.3[.1]] [--protocol esc|tsc]
                       [--log FILE]
LINK becomes a link to the pseudo-terminal, to be opened as the program's COM port. Commands are
ZZZ<WORD>[argument] ended by \\n\\r or \\r\\n; anything else is print data. Every command and every
piece of print data goes to the log, one line each.
"""
import argparse, os, re, select, struct, sys, tty

p = argparse.ArgumentParser()
p.add_argument("link")
p.add_argument("--id", default="ID000001A6120001")
p.add_argument("--sn", default="SN0000001")
p.add_argument("--journey", type=int, default=1005)
p.add_argument("--version", default="1.2.3")
p.add_argument("--protocol", choices=["esc", "tsc"], default="tsc")
p.add_argument("--log")
a = p.parse_args()
state = {"PRINTERID": a.id, "PRINTERSN": a.sn, "PROTOCOL": 1 if a.protocol == "esc" else 0}
log = open(a.log, "a", buffering=1) if a.log else sys.stdout


def say(line):
    log.write(line + "\n")
    log.flush()


def answer(word):
    """The reply to one command, as bytes; a setting command changes the state and answers nothing."""
    if word == "GETJOURNEY":
        return struct.pack(">I", a.journey)
    if word == "GETVERSION":
        return bytes(int(n) for n in a.version.split("."))
    if word in ("GETPRINTERID", "GETPRINTERSN"):
        return state[word[3:]].encode("ascii").ljust(16, b"\0")[:16]
    if word == "GETPROTOCOL":
        return bytes([state["PROTOCOL"]])
    m = re.match(r"SET(PRINTERID|PRINTERSN|PROTOCOL|DENSITY|SPEED)(.*)", word)
    if m:
        state[m.group(1)] = int(m.group(2)) if m.group(1) == "PROTOCOL" else m.group(2)
    return b""


master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists(a.link):
    os.remove(a.link)
os.symlink(os.ttyname(slave), a.link)
say("READY " + os.ttyname(slave))
pending = b""
while True:
    ready = select.select([master], [], [], 0.03)[0]
    if ready:
        pending += os.read(master, 4096)
        continue
    if not pending:
        continue
    # The host has paused: what came in is split into commands and print data.
    parts = re.split(rb"(ZZZ[A-Z]+[^\r\n]*(?:\n\r|\r\n|[\r\n])?)", pending)
    pending = b""
    for i, part in enumerate(parts):
        if i % 2 == 0:
            if part:
                say("DATA " + repr(part))
            continue
        word = part[3:].rstrip(b"\r\n").decode("ascii", "replace")
        say("CMD " + word)
        reply = answer(word)
        if reply:
            os.write(master, reply)
