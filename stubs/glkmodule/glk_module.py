#!/usr/bin/env python3
"""STAND-IN for a graphic LCD module on a serial line (and, with --i2c, the serial-to-I2C bridge
in front of it). Not the real device: it renders nothing. It sits behind a pseudo-terminal linked
at --port, reads every command that GlkDriver.Glk sends with exactly its parameter bytes, answers
where the driver reads, keeps what is uploaded for as long as it runs, and logs one readable line
per command to --log.
"""
import argparse
import os
import select
import sys
import time
import tty

SOH, EOT, ACK, NAK = 1, 4, 6, 21
# File kinds, numbered as the driver's FileType and its 0x5C upload types; 7 is a file script.
FONT, BITMAP, SCRIPT, NINESLICE, ANIMATION, BITMAPMASK, NINESLICEMASK, FILESCRIPT = range(8)
KIND_NAMES = ['font', 'bitmap', 'script', 'nine-slice', 'animation', 'bitmap mask', 'nine-slice mask', 'file script']
REV1X, REV20, REV81, REV83, REV84, REV85 = range(1, 7)

# Commands with a fixed count of parameter bytes and nothing to answer: code -> (name, count).
SIMPLE = {
    0x98: ('brightness (saved)', 1), 0x99: ('brightness', 1), 0x93: ('remember', 1), 0x82: ('rgb', 3),
    0xAC: ('clear space', 1), 0x65: ('continue line', 2), 0x72: ('rectangle (colour x1 y1 x2 y2)', 5),
    0x5D: ('run script', 2), 0x52: ('auto scroll off', 0), 0x51: ('auto scroll on', 0),
    0x46: ('backlight off', 0), 0x42: ('backlight on (minutes)', 1), 0x70: ('pixel', 2),
    0x47: ('cursor', 2), 0x79: ('graphic cursor', 2), 0x67: ('init bar graph (id type x1 y1 x2 y2)', 6),
    0x69: ('bar value (id value)', 2), 0x73: ('nine-slice bar graph', 10), 0x3A: ('flow control on', 2),
    0x3B: ('flow control off', 0), 0x63: ('drawing colour', 1), 0x6C: ('line (x1 y1 x2 y2)', 4),
    0x58: ('clear screen', 0), 0x91: ('contrast (saved)', 1), 0x50: ('contrast', 1),
    0x8E: ('touch button (id x y w h down up)', 9), 0x32: ('font metrics (left top xspace yspace scroll)', 5),
    0x39: ('baud rate', 1), 0x21: ('purge memory', 2), 0x7B: ('circle', 3), 0x7C: ('filled circle', 3),
    0x7F: ('rounded rectangle', 10), 0x80: ('filled rounded rectangle', 10),
    0x81: ('filled rounded rectangle (bytes)', 5), 0x7D: ('ellipse', 4), 0x6E: ('strip chart', 13),
    0x6F: ('shift strip chart', 2), 0x59: ('scroll screen', 8), 0x2A: ('use text window', 1),
    0x2C: ('clear text window', 1), 0x5B: ('nine-slice bitmap', 6), 0x33: ('delay', 2), 0xC5: ('animation frame', 2),
    0xC2: ('start/stop animation', 2), 0xC6: ('stop all animations', 0), 0xC7: ('delete animation', 1),
    0xBD: ('delete slider', 1), 0xBE: ('delete all sliders', 0), 0xA0: ('i2c setup', 1), 0xFF: ('echo', 0),
    0x78: ('fill rectangle (colour x1 y1 x2 y2)', 5),
}
BAUD = {0xcf: 9600, 0x67: 19200, 0x22: 57600, 0x19: 76800, 0x10: 115200}


def crc16(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else crc << 1
    return crc & 0xFFFF


def protocol(revision, module_id):
    """The protocol the driver's DetermineProtocol derives from the revision and module id."""
    if revision < 85:
        return REV1X if module_id in (0x15, 0x20, 0x21, 0x22, 0x24) else REV20
    if 85 <= revision <= 128:
        return REV20
    if 129 <= revision <= 131:
        return REV81
    if revision == 132:
        return REV84
    return REV85


class Module:
    def __init__(self, args, send):
        self.module_id, self.revision, self.flags = args.module, args.revision, args.flags
        self.capacity, self.fs_size, self.noise = args.capacity, args.fs_size, args.noise
        self.rev = protocol(self.revision, self.module_id)
        self.send = send
        self.files = {}
        self.eeprom = bytes(range(64))
        self.customer = b' ' * 16
        self.scratch = bytearray(256)
        self.log_file = open(args.log, 'a', buffering=1)
        self.text = bytearray()
        self.parser = self.run()
        next(self.parser)

    def log(self, line):
        self.flush_text()
        self.log_file.write(line + '\n')

    def flush_text(self):
        if self.text:
            self.log_file.write('text: %s\n' % self.text.decode('latin-1'))
            self.text = bytearray()

    def feed(self, byte):
        self.parser.send(byte)

    # --- the file system image: records of kind, id (2), length (4), data; 0xFF ends it ---
    def fs_image(self):
        image = bytearray()
        for (kind, ref), data in sorted(self.files.items()):
            image += bytes([kind]) + ref.to_bytes(2, 'little') + len(data).to_bytes(4, 'little') + data
        return bytes(image) + b'\xff' * max(self.fs_size - len(image), 1)

    def load_fs(self, image):
        self.files, i = {}, 0
        while i + 7 <= len(image) and image[i] < 8:
            size = int.from_bytes(image[i + 3:i + 7], 'little')
            self.files[(image[i], int.from_bytes(image[i + 1:i + 3], 'little'))] = bytes(image[i + 7:i + 7 + size])
            i += 7 + size

    def used(self):
        return sum(len(d) for d in self.files.values())

    # --- helpers for the generator parser: "x = yield from self.take(n)" ---
    def take(self, n):
        data = bytearray()
        while len(data) < n:
            data.append((yield))
        return bytes(data)

    def file_id(self, two_bytes_from):
        """An id of one byte, and a high byte from the given protocol on."""
        ref = (yield from self.take(1))[0]
        if self.rev >= two_bytes_from:
            ref |= (yield from self.take(1))[0] << 8
        return ref

    def handshake(self, length):
        """Ack 1, then for every byte: echo it and take the host's 1 (0 aborts)."""
        if self.used() + length > self.capacity:
            self.send(b'\x00')
            return None
        self.send(b'\x01')
        data = bytearray()
        for _ in range(length):
            b = yield
            data.append(b)
            self.send(bytes([b]))
            if (yield) != 1:
                return None
        return bytes(data)

    def xmodem_receive(self, length):
        data = bytearray()
        while True:
            b = yield
            if b == EOT:
                self.send(bytes([ACK]))
                return bytes(data[:length])
            if b != SOH:
                continue
            packet = yield from self.take(132)
            ok = packet[0] == (255 - packet[1]) and crc16(packet[2:130]) == (packet[130] << 8 | packet[131])
            if ok:
                data += packet[2:130]
            self.send(bytes([ACK if ok else NAK]))

    def xmodem_send(self, data, pad):
        data = data + pad * (-len(data) % 128)
        while (yield) != 0x43:
            pass
        for n in range(len(data) // 128):
            block = data[n * 128:(n + 1) * 128]
            crc = crc16(block)
            while True:
                pid = (n + 1) & 0xFF
                head, sent = pid, block
                if self.noise == n + 1:
                    self.noise, head = -self.noise, pid ^ 0xFF
                elif self.noise == -(n + 1):
                    self.noise, sent = 0, bytes([block[0] ^ 0xFF]) + block[1:]
                self.send(bytes([SOH, head, 255 - pid]) + sent + bytes([crc >> 8, crc & 0xFF]))
                if (yield) == ACK:
                    break
        self.send(bytes([EOT]))
        yield

    def upload(self, kind):
        ref = yield from self.file_id(REV81)
        if self.rev == REV1X:
            self.send(bytes([ref]))
            yield
            len0 = yield
            self.send(bytes([len0]))
            yield
            len1 = yield
            self.send(bytes([len1]))
            length = len0 | len1 << 8
        else:
            raw = yield from self.take(4 if self.rev >= REV81 else 2)
            length = int.from_bytes(raw, 'little')
        data = yield from self.handshake(length)
        if data is None:
            self.log('upload %s %d refused or aborted (%d bytes)' % (KIND_NAMES[kind], ref, length))
        else:
            self.files[(kind, ref)] = data
            self.log('upload %s %d: %d bytes' % (KIND_NAMES[kind], ref, length))

    def command(self, code):
        if code in SIMPLE:
            name, count = SIMPLE[code]
            params = list((yield from self.take(count)))
            if code == 0x39:
                self.log('baud rate %s' % BAUD.get(params[0], params[0]))
            elif code == 0x21 and params == [0x59, 0x21]:
                self.files = {}
                self.log('purge memory: all files wiped')
            else:
                self.log('%s %s' % (name, ' '.join(map(str, params))))
        elif code == 0x36:
            self.send(bytes([self.revision]))
            self.log('get revision -> 0x%x' % self.revision)
        elif code == 0x37:
            self.send(bytes([self.module_id]))
            self.log('get module -> 0x%x' % self.module_id)
        elif code == 0xF5:
            yield from self.take(4)
            self.send(bytes([self.flags]))
            self.log('get feature flags -> 0x%x' % self.flags)
        elif code == 0xFD:
            yield from self.take(4)
            self.send(b'\xfe\xd4')
            self.log('watchdog kick')
        elif code == 0xD4:
            self.send(b'\x00\x00')
            self.log('get funky')
        elif code == 0x34:
            self.customer = yield from self.take(16)
            self.log('write customer data: %s' % self.customer.decode('latin-1'))
        elif code == 0x35:
            self.send(self.customer)
            self.log('read customer data')
        elif code == 0x90:
            size = yield from self.take(2)
            body = yield from self.take(size[0] << 8 | size[1])
            yield from self.take(1)
            self.eeprom = body
            self.log('eeprom upload: %d bytes' % len(body))
        elif code == 0xD0:
            self.send(len(self.eeprom).to_bytes(2, 'big') + self.eeprom)
            self.log('eeprom download: %d bytes' % len(self.eeprom))
        elif code == 0x31:
            font = yield from self.file_id(REV85)
            self.log('select font %d' % font)
        elif code == 0x62:
            ref = yield from self.file_id(REV81)
            x, y = yield from self.take(2)
            self.log('draw bitmap %d at %d %d' % (ref, x, y))
        elif code == 0x64:
            x, y, w, h = yield from self.take(4)
            if self.rev == REV1X:
                w, h = w - x + 1, h - y + 1
            yield from self.take((w * h + 7) // 8)
            self.log('direct bitmap at %d %d, %dx%d' % (x, y, w, h))
        elif code in (0x24, 0x5E):
            yield from self.upload(FONT if code == 0x24 else BITMAP)
        elif code == 0x5C:
            yield from self.upload((yield from self.take(1))[0])
        elif code == 0xB0:
            length = int.from_bytes((yield from self.take(4)), 'little')
            data = yield from self.handshake(length)
            if data is not None:
                self.load_fs(data)
            self.log('file system upload: %d bytes%s' % (length, '' if data is not None else ' refused or aborted'))
        elif code == 0x5F:
            ref = int.from_bytes((yield from self.take(2)), 'little')
            length = int.from_bytes((yield from self.take(4)), 'little')
            data = yield from self.handshake(length)
            if data is not None:
                self.files[(FILESCRIPT, ref)] = data
            self.log('file script upload %d: %d bytes' % (ref, length))
        elif code == 0x30:
            image = self.fs_image()
            self.send(len(image).to_bytes(4, 'little') + image)
            self.log('file system download: %d bytes' % len(image))
        elif code == 0xB2:
            kind = (yield from self.take(1))[0]
            ref = yield from self.file_id(REV81)
            data = self.files.get((FONT, ref), b'') if kind == 0 else \
                next((d for (k, r), d in sorted(self.files.items()) if k != FONT and r == ref), b'')
            self.send(len(data).to_bytes(2, 'little') + b'\x00\x00' + data)
            self.log('file download %s %d: %d bytes' % ('font' if kind == 0 else 'file', ref, len(data)))
        elif code == 0xDC:
            head = yield from self.take(10)
            kind, ref, length = head[5], head[3] | head[4] << 8, int.from_bytes(head[6:9], 'little')
            self.send(b'C')
            self.files[(kind, ref)] = yield from self.xmodem_receive(length)
            self.log('xmodem upload %s %d: %d bytes' % (KIND_NAMES[kind], ref, length))
        elif code == 0xDB:
            head = yield from self.take(7)
            length = int.from_bytes(head[3:6], 'little')
            self.load_fs((yield from self.xmodem_receive(length)))
            self.log('xmodem file system upload: %d bytes' % length)
        elif code == 0xDD:
            head = yield from self.take(6)
            key = (head[5], head[3] | head[4] << 8)
            if key not in self.files:
                self.send(bytes([NAK]))
                self.log('xmodem download %s %d: no such file' % (KIND_NAMES[key[0] % 8], key[1]))
                return
            self.send(len(self.files[key]).to_bytes(4, 'little'))
            yield from self.xmodem_send(self.files[key], b'\x00')
            self.log('xmodem download %s %d' % (KIND_NAMES[key[0]], key[1]))
        elif code == 0xDE:
            yield from self.take(3)
            image = self.fs_image()[:262144].ljust(262144, b'\xff')
            self.send(len(image).to_bytes(4, 'little'))
            yield from self.xmodem_send(image, b'\xff')
            self.log('xmodem file system download')
        elif code in (0x2D, 0x2B):
            ref = yield from self.file_id(REV85)
            params = yield from self.take(9 if code == 0x2D else 8)
            self.log('%s %d %s' % ('define label' if code == 0x2D else 'text window', ref, ' '.join(map(str, params))))
        elif code == 0x2E:
            ref, text = (yield from self.take(1))[0], bytearray()
            while True:
                b = yield
                if b == 0:
                    break
                text.append(b)
            self.log('update label %d: %s' % (ref, text.decode('latin-1')))
        elif code == 0xCC:
            head = yield from self.take(4)
            address, length = int.from_bytes(head[:2], 'little'), int.from_bytes(head[2:], 'little')
            self.scratch[address:address + length] = yield from self.take(length)
            self.log('write scratch pad %d: %d bytes' % (address, length))
        elif code == 0xCD:
            head = yield from self.take(4)
            address, length = int.from_bytes(head[:2], 'little'), int.from_bytes(head[2:], 'little')
            self.send(bytes(self.scratch[address:address + length]).ljust(length, b'\x00'))
            self.log('read scratch pad %d: %d bytes' % (address, length))
        elif code == 0xC1:
            params = yield from self.take(3 if self.rev == REV84 else 5)
            self.log('display animation %s' % ' '.join(map(str, params)))
        elif code == 0xC4:
            ref = (yield from self.take(1))[0]
            self.send(b'\x00')
            self.log('get animation frame %d' % ref)
        else:
            self.log('unknown command 0x%02x' % code)

    def run(self):
        while True:
            b = yield
            if b != 0xFE:
                self.text.append(b)
                continue
            self.flush_text()
            yield from self.command((yield))


class Bridge:
    """The serial-to-I2C bridge: 'A' addr, 'P', 'S' 'W' n data 'P', 'S' 'R' n 'P'."""

    def __init__(self, module, write):
        self.module, self.write, self.replies = module, write, bytearray()
        module.send = self.replies.extend
        self.parser = self.run()
        next(self.parser)

    def feed(self, byte):
        self.parser.send(byte)

    def run(self):
        while True:
            b = yield
            if b == ord('A'):
                yield
            elif b == ord('S'):
                op, n = (yield), (yield)
                if op == ord('W'):
                    for _ in range(n):
                        self.module.feed((yield))
                elif op == ord('R'):
                    out, self.replies[:n] = bytes(self.replies[:n]), b''
                    self.write(out)


def main():
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    num = lambda s: int(s, 0)
    ap.add_argument('--port', default='/tmp/ttyGLK0', help='path the pseudo-terminal is linked at')
    ap.add_argument('--log', default='/tmp/glk_module.log')
    ap.add_argument('--module', type=num, default=0x13, help='module id (GLK24064-25 in Display.xml)')
    ap.add_argument('--revision', type=num, default=0x86, help='firmware revision')
    ap.add_argument('--flags', type=num, default=0x00, help='feature flags (0xfd: one-byte file ids)')
    ap.add_argument('--capacity', type=num, default=256 * 1024, help='bytes of files it takes')
    ap.add_argument('--fs-size', type=num, default=4096, help='size of the file system image')
    ap.add_argument('--i2c', action='store_true', help='play the serial-to-I2C bridge too')
    ap.add_argument('--mute', action='store_true', help='a module that never answers')
    ap.add_argument('--noise', type=num, default=0, help='garble this XModem packet it sends, once in its header, then once in its data')
    args = ap.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.unlink(args.port)
    os.symlink(os.ttyname(slave), args.port)

    def write(data):
        if data and not args.mute:
            os.write(master, data)

    module = Module(args, write)
    device = Bridge(module, write) if args.i2c else module
    module.log('module 0x%x revision 0x%x on %s%s' % (args.module, args.revision, args.port, ' behind an I2C bridge' if args.i2c else ''))
    print(args.port, flush=True)
    # The slave end stays open here, so the pty lives on while clients open and close it.
    while True:
        ready, _, _ = select.select([master], [], [], 0.2)
        if not ready:
            module.flush_text()
            continue
        for b in os.read(master, 4096):
            device.feed(b)


if __name__ == '__main__':
    main()
