#!/usr/bin/env python3
"""Board stand-in: plays the AM antenna controller board, and the platform relay's part of it,
for WinCAB58. It is not the board's firmware and not the relay: a plain stand-in that answers
the program's frames over TCP (App.config's Url) and over a pseudo-terminal linked at a
/dev/ttyUSB* name.

Frames: header 0x555A (one command byte) or 0x7F7F (two command bytes), a two-byte big-endian
body length, then the body: command, data, the 8-bit sum and the XOR of the body's bytes before
them. A frame that fails these checks is ignored.

Standard input: `alarm 1` / `alarm 2` send 0xA1 / 0xA2, `heartbeat` sends 0x7F7F 0x0D03,
`drop` closes the TCP connections, `silent` stops (and, again, resumes) answering, `unplug`
closes the pty's master side, as when the serial adapter is pulled out. One decoded line is
printed for each frame got and sent.
"""
import argparse
import atexit
import glob
import math
import os
import random
import select
import signal
import socket
import sys
import threading
import time
import tty

HDR_AM = 0x555A
HDR_DBG = 0x7F7F

DEFAULTS = {
    # main antenna: sensitivity, threshold, hit count, bandwidth, slope, delay, TX, SI, noise
    0x40: 4, 0x41: 30, 0x42: 5, 0x43: 0, 0x44: 10, 0x45: 5, 0x46: 0, 0x47: 0, 0x48: 12,
    # slave antenna
    0x50: 5, 0x51: 40, 0x52: 6, 0x53: 1, 0x54: 20, 0x55: 8, 0x56: 1, 0x57: 0, 0x58: 15,
    # work mode, N/L, sync phase, alarm colour, alarm speed, alarm time, background, RX time
    0x49: 0, 0x4A: 0, 0x4B: 50, 0x4C: 1, 0x59: 0, 0x5A: 2, 0x5B: 1, 0x60: 0,
}
VERSION = 0x23  # high nibble major, low nibble minor: 2.3


def checksum(body):
    """The two check bytes: the 8-bit sum and the XOR of the bytes."""
    x = 0
    for b in body:
        x ^= b
    return bytes([sum(body) & 0xFF, x])


def pack(header, cmd, data):
    body = bytes([cmd]) if header == HDR_AM else cmd.to_bytes(2, "big")
    body += bytes(data)
    body += checksum(body)
    return header.to_bytes(2, "big") + len(body).to_bytes(2, "big") + body


def check(body):
    return len(body) >= 3 and checksum(body[:-2]) == body[-2:]


class Parser:
    """Collects bytes and returns the frames that pass the checks; junk before a header and
    frames with a bad sum or XOR are skipped."""

    def __init__(self):
        self.buf = b""

    def feed(self, data):
        self.buf += data
        frames = []
        while len(self.buf) >= 4:
            header = int.from_bytes(self.buf[:2], "big")
            if header not in (HDR_AM, HDR_DBG):
                self.buf = self.buf[1:]
                continue
            size = int.from_bytes(self.buf[2:4], "big")
            if len(self.buf) < 4 + size:
                break
            body = self.buf[4:4 + size]
            if check(body) and (header == HDR_AM or size >= 4):
                frames.append((header, body[:-2]))
                self.buf = self.buf[4 + size:]
            else:
                self.buf = self.buf[1:]
        return frames


def describe(header, body):
    if header == HDR_DBG:
        return "7F7F %04X %s" % (int.from_bytes(body[:2], "big"), body[2:].hex(" ").upper())
    return "555A %02X %s" % (body[0], body[1:].hex(" ").upper())


class Link:
    """One connection to the program: a TCP socket or the pty's master side."""

    def __init__(self, name, write, close):
        self.name = name
        self._write = write
        self._close = close
        self.lock = threading.Lock()
        self.signal = False
        self.coil = False
        self.wave = None
        self.alive = True

    def send(self, header, cmd, data):
        frame = pack(header, cmd, data)
        body = frame[4:-2]
        try:
            with self.lock:
                self._write(frame)
            log("-> %s %s" % (self.name, describe(header, body)))
        except OSError:
            self.alive = False

    def close(self):
        self.alive = False
        self._close()


class Board:
    def __init__(self, chip_id):
        self.chip_id = chip_id
        self.settings = dict(DEFAULTS)
        self.lock = threading.Lock()
        self.links = []
        self.silent = False

    def id_bytes(self):
        i = self.chip_id
        return bytes([0x01]) + int(i[0:4]).to_bytes(2, "big") + bytes([int(i[4:6]), int(i[6:8])]) \
            + int(i[8:12]).to_bytes(2, "big")

    def handle(self, link, header, body):
        log("<- %s %s" % (link.name, describe(header, body)))
        if self.silent:
            return
        if header == HDR_DBG:
            cmd = int.from_bytes(body[:2], "big")
            if cmd == 0x0D01:
                ok = bytes(body[2:9]) == self.id_bytes()
                link.send(HDR_DBG, 0x0D02, [0 if ok else 2])
            return
        cmd = body[0]
        d0 = body[1] if len(body) > 1 else 0
        if cmd == 0xCC:
            with self.lock:
                items = sorted(self.settings.items())
            for k, v in items:
                link.send(HDR_AM, k, [v])
            link.send(HDR_AM, 0x5E, [VERSION])
        elif cmd in self.settings:
            with self.lock:
                self.settings[cmd] = d0
            link.send(HDR_AM, cmd, [d0])
        elif cmd == 0x4F:
            with self.lock:
                self.settings = dict(DEFAULTS)
            link.send(HDR_AM, 0x4F, [0])
        elif cmd == 0x4E:
            link.send(HDR_AM, 0x4E, [d0])
        elif cmd == 0x5E:
            link.send(HDR_AM, 0x5E, [VERSION])
        elif cmd == 0xBB:
            link.signal = d0 == 1
            if link.signal:
                self.send_signal(link)
        elif cmd == 0xDD:
            link.coil = d0 == 1
            if link.coil:
                self.send_coil(link)
        elif cmd == 0x4D:
            link.wave = d0 if d0 <= 2 else None
            if link.wave is not None:
                self.send_wave(link)

    def send_signal(self, link):
        for cmd in (0xB1, 0xB2, 0xB3, 0xB4):
            v = random.randint(0, 2500)
            link.send(HDR_AM, cmd, [v & 0xFF, v >> 8])

    def send_coil(self, link):
        link.send(HDR_AM, 0xDD, [random.randint(0, 50) for _ in range(8)])

    def send_wave(self, link):
        loop = link.wave
        for idx in range(32, 44):
            samples = []
            for i in range(100):
                x = (idx - 32) * 100 + i
                env = math.exp(-((x % 400) - 120 - 40 * loop) ** 2 / 800.0)
                samples.append(int(128 + 120 * env * math.sin(x / 3.0)) & 0xFF)
            link.send(HDR_AM, 0x4D, [12, idx] + samples + [0, 0])

    def ticker(self):
        while True:
            time.sleep(1)
            for link in list(self.links):
                if not link.alive:
                    continue
                if link.signal:
                    self.send_signal(link)
                if link.coil:
                    self.send_coil(link)
                if link.wave is not None:
                    self.send_wave(link)

    def serve(self, link, read):
        self.links.append(link)
        parser = Parser()
        while link.alive:
            try:
                data = read()
            except OSError:
                break
            if not data:
                break
            for header, body in parser.feed(data):
                self.handle(link, header, body)
        link.alive = False
        if link in self.links:
            self.links.remove(link)

    def broadcast(self, header, cmd, data):
        for link in list(self.links):
            link.send(header, cmd, data)


def log(line):
    print(line, flush=True)


def free_tty():
    n = 0
    while os.path.lexists("/dev/ttyUSB%d" % n):
        n += 1
    return "/dev/ttyUSB%d" % n


def main():
    ap = argparse.ArgumentParser(description="AM antenna controller board stand-in")
    ap.add_argument("--id", default="202612010058", help="the chip ID it serves")
    ap.add_argument("--port", type=int, default=9058, help="TCP port on 127.0.0.1 (0: any free one)")
    ap.add_argument("--tty", default="auto", help="link name for the pty (auto: first free /dev/ttyUSB*)")
    args = ap.parse_args()
    board = Board(args.id)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))

    # The pty link is made before the port listens, so a starter that waits for the port finds it.
    master, slave = os.openpty()
    tty.setraw(slave)
    link_name = free_tty() if args.tty == "auto" else args.tty
    os.symlink(os.ttyname(slave), link_name)
    atexit.register(os.unlink, link_name)
    serial = Link("tty", lambda b: os.write(master, b), lambda: None)
    unplugged = threading.Event()

    def read_tty():
        # Waits in short steps, so that an unplug is seen; the master side is closed after it.
        while not unplugged.is_set():
            if select.select([master], [], [], 0.2)[0]:
                return os.read(master, 4096)
        os.close(master)
        return b""

    threading.Thread(target=board.serve, args=(serial, read_tty), daemon=True).start()

    srv = socket.socket()
    srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    srv.bind(("127.0.0.1", args.port))
    srv.listen(5)

    def accept():
        while True:
            conn, _ = srv.accept()
            link = Link("tcp", conn.sendall, lambda c=conn: c.shutdown(socket.SHUT_RDWR))
            threading.Thread(target=board.serve, args=(link, lambda c=conn: c.recv(4096)), daemon=True).start()

    threading.Thread(target=accept, daemon=True).start()
    threading.Thread(target=board.ticker, daemon=True).start()
    log("board %s listening on 127.0.0.1:%d, serial on %s" % (args.id, srv.getsockname()[1], link_name))
    try:
        for line in sys.stdin:
            words = line.split()
            if words[:1] == ["alarm"] and words[1:] in (["1"], ["2"]):
                board.broadcast(HDR_AM, 0xA0 + int(words[1]), [0])
            elif words == ["heartbeat"]:
                board.broadcast(HDR_DBG, 0x0D03, [0, 0])
            elif words == ["drop"]:
                for link in list(board.links):
                    if link.name == "tcp":
                        link.close()
                log("dropped the TCP connections")
            elif words == ["silent"]:
                board.silent = not board.silent
                log("silent" if board.silent else "answering")
            elif words == ["unplug"]:
                unplugged.set()
                log("unplugged the serial line")
            elif words:
                log("commands: alarm 1 | alarm 2 | heartbeat | drop | silent | unplug")
        # Without a terminal (stdin at its end) it serves until it is stopped.
        threading.Event().wait()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
