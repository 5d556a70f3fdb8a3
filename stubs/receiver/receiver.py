#!/usr/bin/env python3
# Stand-in for the RF receiver (RFM-RX2 / RFM-RX3) and the IR optical head: a device, not rebuilt.
# Opens a pseudo-terminal pair, links its far end under a name Mono lists as a serial port
# (/dev/ttyUSB<n>), writes the wM-Bus telegrams of a file (one telegram in hex per line, L-field
# first; '#' starts a comment; a line "sleep S" pauses S seconds; a line "raw HEX" writes HEX unframed, e.g. a
# damaged frame) framed as the receiver sends them, and prints in hex whatever the program writes to the port.
#   RX2: the telegram as it is (the program takes L+1 bytes after each length byte).
#   RX3: SLIP frame C0 | header(10 bytes, byte 1 = 0x20 "telegram received") + telegram, escaped |
#        CRC-16/X-25 of the unescaped header+telegram, low byte first | C0.
import argparse, os, pty, select, sys, time, tty


def crc_x25(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0x8408 if crc & 1 else crc >> 1
    return crc ^ 0xFFFF


def slip_escape(data):
    out = bytearray()
    for b in data:
        if b == 0xDB:
            out += b"\xDB\xDD"
        elif b == 0xC0:
            out += b"\xDB\xDC"
        else:
            out.append(b)
    return bytes(out)


def frame(telegram, kind):
    if kind == "rx2":
        return telegram
    body = bytes([0x09, 0x20, 0, 0, 0, 0, 0, 0, 0, 0]) + telegram
    crc = crc_x25(body)
    return b"\xC0" + slip_escape(body) + bytes([crc & 0xFF, crc >> 8]) + b"\xC0"


def main():
    ap = argparse.ArgumentParser(description=__doc__)
    ap.add_argument("telegrams", nargs="?", help="file with one telegram in hex per line")
    ap.add_argument("--type", choices=["rx2", "rx3"], default="rx2")
    ap.add_argument("--port", default="/dev/ttyUSB9", help="name the program sees (a symlink)")
    ap.add_argument("--wait", type=float, default=3.0, help="seconds before the first telegram")
    ap.add_argument("--gap", type=float, default=0.5, help="seconds between telegrams")
    ap.add_argument("--linger", type=float, default=-1, help="seconds to stay open after the file (-1: forever)")
    a = ap.parse_args()

    master, slave = pty.openpty()
    tty.setraw(master)
    tty.setraw(slave)
    if os.path.lexists(a.port):
        os.remove(a.port)
    os.symlink(os.ttyname(slave), a.port)
    print("port", a.port, "->", os.ttyname(slave), flush=True)

    def pump(seconds):
        end = time.time() + seconds
        while seconds < 0 or time.time() < end:
            r, _, _ = select.select([master], [], [], 0.1)
            if r:
                data = os.read(master, 4096)
                print("<<", data.hex().upper(), flush=True)

    try:
        pump(a.wait)
        lines = open(a.telegrams).read().splitlines() if a.telegrams else []
        for line in lines:
            line = line.split("#")[0].strip()
            if not line:
                continue
            if line.startswith("sleep"):
                pump(float(line.split()[1]))
                continue
            if line.startswith("raw"):
                out = bytes.fromhex(line[3:].replace(" ", ""))
            else:
                out = frame(bytes.fromhex(line.replace(" ", "")), a.type)
            os.write(master, out)
            print(">>", out.hex().upper(), flush=True)
            pump(a.gap)
        pump(a.linger)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(a.port)


if __name__ == "__main__":
    main()
