#!/usr/bin/env python3
"""Module stand-in, not part of the program: plays RS-485 I/O modules on the far end of a
serial line (run by socat on a pseudo-terminal; see README). It answers DCON ASCII commands,
with or without checksum, and Modbus RTU requests from its own state: a written output reads
back, a set configuration is reported back, an input channel has a value it computes.
The digital I/O models of DIO_MODELS have their own inputs and outputs: an output is wired to
the input of its number, the other inputs follow a free-running count; the inputs latch their
edges (cleared on request), can be reported reversed, and count pulses; the outputs' power-on
and safe values are taken from the outputs (DCON) or written (Modbus) and read back.

Usage: module_standin.py AA/ID[/cs][/bad] ...
  AA   the module's address in hex, ID its model name (7017, 7060, ...)
  cs   the module starts with its DCON checksum enabled
  bad  the module spoils the checksum or CRC of every reply (a faulty line)
"""
import math
import os
import re
import select
import sys
import time


# A sensor's settings by command code ('@AA' + code [+ value]), with their starting values.
SENSOR_SETTINGS = {'TO': '+000.00', 'HO': '+000.00', 'C2': '+00000', 'CO': '+00000', 'PO': '+00000',
                   'P1O': '+00000', 'P10O': '+00000', 'VO': '+00000', 'H2': '+00000', 'NO': '+00000',
                   'SO': '+00000', 'LO': '+000000', 'ABC': '0', 'BL': '01', 'BA': '0A',
                   'DLS': '0', 'DLC': '1', 'DLO': '0', 'DLP': '000100', 'DLB': '20261201120000',
                   'DLE': '20261231120000', 'RT': '20261213120000'}

# A sensor's channels by model: humidity (RH), temperature (TC, TF), dew point (DC, DF) and gases
# or light with a fixed reading.
LAYOUTS = [('DL10', ['RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL110', ['RH', 'TC', 'TF', 'DC', 'DF', 'LUX']), ('DL120', ['RH', 'TC', 'TF', 'DC', 'DF', 'LUX']),
           ('CL204', ['HCHO', 'TVOC', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('CL212', ['CO2', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL302', ['CO2', 'RH', 'TC', 'TF', 'DC', 'DF']), ('CL202', ['CO2', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL1038', ['CO', 'CO2', 'TVOC', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM', 'PM'] + ['CNT'] * 6),
           ('DL102', ['CO', 'CO2', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM', 'PM'] + ['CNT'] * 6)]
FIXED = {'CO': 3, 'CO2': 445, 'TVOC': 120, 'HCHO': 40, 'PM': 12, 'CNT': 1500, 'LUX': 445}
OFFSET = {'CO': 'CO', 'CO2': 'C2', 'PM': 'PO', 'TVOC': 'VO', 'HCHO': 'H2', 'LUX': 'LO'}

# Digital I/O modules by model: (inputs, outputs). Output i is wired to input i; an input with no
# output of its number follows a free-running binary count that steps every DIO_TICK seconds (the
# first such input toggles every DIO_TICK s, the next every 2 * DIO_TICK s, and so on).
DIO_MODELS = {'7050': (8, 7), '7051': (16, 0), '7060': (4, 4), '7067': (0, 7)}
DIO_TICK = 0.5


def nbytes(bits):
    """Bytes of a value of that many channels, as the program counts them (DIOProtocol.toByte)."""
    return 1 if 0 < bits < 7 else (bits + 7) // 8


def hexw(value, n):
    """value as 2 * n hex digits ('' for 0 bytes)."""
    return '%0*X' % (2 * n, value) if n else ''


def kind(mid):
    """'A' analog input, 'O' analog output, 'D' digital I/O, 'C' counter, 'S' a sensor or data
    logger (humidity, temperature, ...), by the model name."""
    if mid.startswith(('DL', 'CL', 'iSN', 'PIR')):
        return 'S'
    digits = ''.join(c for c in mid.split('-')[-1].lstrip('M') if c.isdigit())
    if digits[:2] in ('87', '97'):
        digits = digits[1:]
    return {'01': 'A', '03': 'A', '02': 'O', '08': 'C'}.get(digits[1:3], 'D')


class Module:
    def __init__(self, spec):
        parts = spec.split('/')
        self.addr = int(parts[0], 16)
        self.id = parts[1]
        self.kind = kind(self.id)
        self.checksum = 'cs' in parts[2:]
        self.bad = 'bad' in parts[2:]
        self.firmware = 'A1.0'
        self.type_code = 0x08
        self.baud_code = 0x0A
        self.do = 0
        self.coils = {}
        self.holding = {}
        self.wdt = '000'
        self.channels = 8
        self.ao = {}
        self.counts = {}
        self.settings = {}
        self.alarm_mode = {}
        self.limits = {}
        self.started = time.time() - 10
        self.dio = DIO_MODELS.get(self.id) if self.kind == 'D' else None
        self.dio_init()

    def ai(self, ch):
        """The value of input channel ch. A sensor's channels are humidity (%), temperature (C
        and F) and dew point (C and F): 45.5 % and 25.2 C moved by the module's offsets."""
        if self.kind != 'S':
            return (ch + 1) * 1.25
        what = self.layout_of(ch)
        if what in FIXED:
            return FIXED[what] + float(self.settings.get(OFFSET.get(what, ''), '0'))
        rh = 45.5 + float(self.settings.get('HO', '0'))
        t = 25.2 + float(self.settings.get('TO', '0'))
        g = math.log(rh / 100) + 17.62 * t / (243.12 + t)
        dew = 243.12 * g / (17.62 - g)
        return {'RH': rh, 'TC': t, 'TF': t * 1.8 + 32, 'DC': dew, 'DF': dew * 1.8 + 32}[what]

    def count_of(self, value):
        """A reading as a 2's complement count of the module's range (type 08, +-10 V)."""
        return int(round(value / 10.0 * 32767)) & 0xFFFF

    def di(self):
        """Inputs read back the outputs, as if each output were wired to its input."""
        if self.dio:
            return self.dio_inputs()
        return self.do & 0xFF

    # ---------------- DCON ----------------
    def dcon(self, body):
        aa = '%02X' % self.addr
        lead, rest = body[0], body[3:]
        hexdigits = all(c in '0123456789ABCDEFabcdef' for c in rest)
        reply = self.dio_dcon(aa, lead, rest) if self.dio else None
        if reply is not None:
            return reply
        if lead == '$':
            if rest == 'M':
                return '!' + aa + self.id
            if rest == 'F':
                return '!' + aa + self.firmware
            if rest == '2':
                ff = 0x40 if self.checksum else 0
                return '!%s%02X%02X%02X' % (aa, self.type_code, self.baud_code, ff)
            if rest == '6':
                return '!%02X%02X00' % (self.do, self.di())
            if rest[:1] == '8' and len(rest) <= 2 and self.kind == 'O':
                return '!' + aa + '%+07.3f' % self.ao.get(int(rest[1:] or '0', 16), 0.0)
            if rest[:1] == 'C' and len(rest) == 2:
                self.counts[int(rest[1], 16)] = time.time()
                return '!' + aa
            if rest[:2] == 'VS':
                if len(rest) == 3:
                    self.settings['VS'] = rest[2]
                    return '!' + aa
                return '!' + aa + self.settings.get('VS', '0')
            if rest[:1] == 'B' and len(rest) == 2:
                return '!' + aa + '115200'
        elif lead == '%' and len(rest) == 8:
            new, tt, cc, ff = (int(rest[i:i + 2], 16) for i in (0, 2, 4, 6))
            self.addr, self.type_code, self.baud_code = new, tt, cc
            self.checksum = bool(ff & 0x40)
            return '!%02X' % new
        elif lead == '@' and self.kind == 'S':
            return self.sensor(aa, rest)
        elif lead == '~' and self.kind == 'S' and rest[:1] in '45':
            if rest == '4':
                return '!%s%s' % (aa, self.settings.get('PS', '0000'))
            self.settings['PS'] = rest[1:]
            return '!' + aa
        elif lead == '#':
            if self.kind == 'S' and hexdigits and len(rest) in (1, 2):
                ch = int(rest, 16)
                if self.layout_of(ch) == 'LUX':
                    return '>%07d' % self.ai(ch)
                return '>%+07.2f' % self.ai(ch)
            if self.kind == 'A' and rest == '':
                return '>' + ''.join('%+07.3f' % self.ai(ch) for ch in range(self.channels))
            if self.kind == 'A' and hexdigits and len(rest) in (1, 2):
                return '>%+07.3f' % self.ai(int(rest, 16))
            if self.kind == 'O' and len(rest) > 1 and rest[1] in '+-':
                self.ao[int(rest[0], 16)] = float(rest[1:])
                return '>'
            if self.kind in 'CD' and hexdigits and len(rest) == 1:
                n = self.count(int(rest, 16))
                return '>%08X' % n if self.kind == 'C' else '!%s%05d' % (aa, n % 65536)
        elif lead == '@':
            if rest == '':
                return '>%02X%02X' % (self.do, self.di())
            if hexdigits and len(rest) <= 8:
                self.do = int(rest, 16)
                return '>'
        elif lead == '~':
            if rest == '2':
                return '!' + aa + self.wdt
            if rest[:1] == '3' and len(rest) >= 4:
                self.wdt = rest[1:]
                return '!' + aa
            if rest[:2] == 'RC':
                if len(rest) == 4:
                    self.settings['RC'] = rest[2:]
                    return '!' + aa
                return '!' + aa + self.settings.get('RC', '00')
        return '?' + aa

    def layout(self):
        matches = [(len(prefix), l) for prefix, l in LAYOUTS if self.id.startswith(prefix)]
        return max(matches)[1] if matches else LAYOUTS[0][1]

    def layout_of(self, ch):
        return self.layout()[ch % len(self.layout())]

    def sensor(self, aa, rest):
        """A sensor's '@AA' commands: settings read back as set, alarms per channel, outputs."""
        m = re.match(r'^(RAC|RHC|RLC|DAC|EAMC|EALC|CHC|CLC)([0-9A-F]{1,2})$', rest)
        if m:
            code, ch = m.group(1), int(m.group(2), 16)
            if code in ('RAC',):
                return '!%s%d' % (aa, self.alarm_mode.get(ch, 0))
            if code in ('RHC', 'RLC'):
                return '!' + aa + self.limits.get((code[1], ch), '+000.00')
            if code in ('DAC', 'EAMC', 'EALC'):
                self.alarm_mode[ch] = {'DAC': 0, 'EAMC': 1, 'EALC': 2}[code]
            return '!' + aa
        m = re.match(r'^(HI|LO)([+-][0-9.]+)C([0-9A-F]{1,2})$', rest)
        if m:
            self.limits[(m.group(1)[0], int(m.group(3), 16))] = m.group(2)
            return '!' + aa
        if rest == 'DI':
            return '!%s0%02X%02X' % (aa, self.do, self.di())
        width = 2 * ((len(self.layout()) + 7) // 8)
        if rest == 'RAO':
            return '!' + aa + '0' * (2 * width)
        if rest == 'BE':
            return '!' + aa + self.settings.get('BE', '0' * width)
        if rest[:2] == 'DO' and len(rest) == 4:
            self.do = int(rest[2:], 16)
            return '!' + aa
        for code in sorted(SENSOR_SETTINGS, key=len, reverse=True):
            if rest.startswith(code):
                if len(rest) > len(code):
                    self.settings[code] = rest[len(code):]
                    return '!' + aa
                return '!' + aa + self.settings.get(code, SENSOR_SETTINGS[code])
        return '?' + aa

    def count(self, ch):
        """A counter counts a pulse every 10 ms since the stand-in started or it was cleared."""
        return int((time.time() - self.counts.get(ch, self.started)) * 100)

    # ---------------- Modbus RTU ----------------
    def modbus(self, fc, data):
        def words(b):
            return [b[i] << 8 | b[i + 1] for i in range(0, len(b), 2)]
        reply = self.dio_modbus(fc, data) if self.dio else None
        if reply is not None:
            return reply
        if fc in (1, 2, 3, 4) and len(data) == 4:
            start, count = words(data)
            if fc in (1, 2):
                bits = [self.coil(start + i) if fc == 1 else (self.di() >> (start + i)) & 1 for i in range(count)]
                out = bytearray((count + 7) // 8)
                for i, b in enumerate(bits):
                    out[i // 8] |= b << (i % 8)
                return bytes([fc, len(out)]) + bytes(out)
            regs = [self.holding.get(start + i, 0) if fc == 3 else self.count_of(self.ai(start + i)) for i in range(count)]
            return bytes([fc, 2 * count]) + b''.join(r.to_bytes(2, 'big') for r in regs)
        if fc == 5 and len(data) == 4:
            self.set_coil(words(data)[0], data[2] == 0xFF)
            return bytes([fc]) + data
        if fc == 6 and len(data) == 4:
            self.holding[words(data)[0]] = words(data)[1]
            return bytes([fc]) + data
        if fc == 15 and len(data) >= 5:
            start, count = words(data[:4])
            for i in range(count):
                self.set_coil(start + i, (data[5 + i // 8] >> (i % 8)) & 1)
            return bytes([fc]) + data[:4]
        if fc == 16 and len(data) >= 5:
            start, count = words(data[:4])
            for i, r in enumerate(words(data[5:5 + 2 * count])):
                self.holding[start + i] = r
            return bytes([fc]) + data[:4]
        if fc == 0x46 and data[:1] in (b'\x00', b'\x07'):
            text = self.id if data[0] == 0 else self.firmware
            return bytes([fc, data[0]]) + text.encode('ascii') + b'\x00'
        return bytes([fc | 0x80, 1])

    def coil(self, n):
        return (self.do >> n) & 1 if n < 8 else self.coils.get(n, 0)

    def set_coil(self, n, on):
        if n < 8:
            self.do = (self.do | (1 << n)) if on else (self.do & ~(1 << n))
        else:
            self.coils[n] = int(bool(on))


    # ---------------- digital I/O (models of DIO_MODELS) ----------------
    def dio_init(self):
        self.latch_hi = self.latch_lo = 0
        self.power_on = self.safe = 0
        self.dio_config = 0     # bit 0: inputs reported reversed ('~AAD')
        self.edge = 0           # a counter's counting edge, by input (Modbus coils 0xC0...)
        self.seen = self.tick()

    def tick(self):
        return int((time.time() - self.started) / DIO_TICK)

    def dio_inputs(self):
        """The inputs as the module reports them: the wired outputs and the free-running count
        (bit k of the count feeds the k-th input without an output), reversed if so set."""
        n_in, n_out = self.dio
        w = min(n_in, n_out)
        value = (self.do & ((1 << w) - 1)) | ((self.tick() << w) & ((1 << n_in) - 1))
        return value ^ ((1 << n_in) - 1) if self.dio_config & 1 else value

    def latch(self, rises, falls):
        """Latches inputs that went high (rises) or low (falls), as the module reports them."""
        if self.dio_config & 1:
            rises, falls = falls, rises
        self.latch_hi |= rises
        self.latch_lo |= falls

    def dio_sample(self):
        """Latches the edges the free-running inputs made since the last request."""
        now = self.tick()
        n_in, n_out = self.dio
        w = min(n_in, n_out)
        rises = falls = 0
        for k in range(n_in - w):
            period, half = 2 << k, 1 << k
            if (now - half) // period > (self.seen - half) // period:
                rises |= 1 << (w + k)
            if now // period > self.seen // period:
                falls |= 1 << (w + k)
        self.latch(rises, falls)
        self.seen = now

    def output(self, value):
        """Sets the outputs; a wired input that changes with them latches its edge."""
        n_in, n_out = self.dio
        old, self.do = self.do, value & ((1 << n_out) - 1)
        wired = (1 << min(n_in, n_out)) - 1
        self.latch(~old & self.do & wired, old & ~self.do & wired)

    def dio_dcon(self, aa, lead, rest):
        """The DCON commands of a digital I/O module; None for one that dcon() answers."""
        n_in, n_out = self.dio
        hexdigits = rest != '' and all(c in '0123456789ABCDEF' for c in rest.upper())
        self.dio_sample()
        if lead == '@' and rest == '':
            return '>' + hexw(self.do, nbytes(n_out)) + hexw(self.di(), nbytes(n_in))
        if lead == '@' and hexdigits and len(rest) <= 8:
            self.output(int(rest, 16))
            return '>'
        if lead == '#' and len(rest) == 4 and rest[0] in 'ABCD' and all(c in '0123456789ABCDEF' for c in rest[1:]):
            bit = 1 << ('ABCD'.index(rest[0]) * 8 + int(rest[1], 16))
            self.output(self.do | bit if int(rest[2:], 16) else self.do & ~bit)
            return '>'
        if lead == '$' and rest in ('L0', 'L1'):
            latched = self.latch_hi if rest == 'L1' else self.latch_lo
            return '!' + '00' * nbytes(n_out) + hexw(latched, nbytes(n_in))
        if lead == '$' and rest == 'C':
            self.latch_hi = self.latch_lo = 0
            return '!' + aa
        if lead == '~' and rest in ('4P', '4S'):
            return '!' + aa + hexw(self.power_on if rest == '4P' else self.safe, max(1, nbytes(n_out)))
        if lead == '~' and rest in ('5P', '5S'):
            if rest == '5P':
                self.power_on = self.do
            else:
                self.safe = self.do
            return '!' + aa
        if lead == '~' and rest == 'D':
            return '!%s%02X' % (aa, self.dio_config)
        if lead == '~' and rest[:1] == 'D' and len(rest) == 3 and hexdigits:
            self.dio_config = int(rest[1:], 16)
            return '!' + aa
        return None

    def dio_coil(self, fc, n):
        """Coil (fc 1) or input (fc 2) n of a digital I/O module; None for one modbus() keeps."""
        if fc == 2:
            return (self.di() >> n) & 1
        for base, value in ((0x00, self.do), (0x40, self.latch_hi), (0x60, self.latch_lo),
                            (0x80, self.safe), (0xA0, self.power_on), (0xC0, self.edge)):
            if base <= n < base + 0x20:
                return (value >> (n - base)) & 1
        return None

    def dio_set(self, n, on):
        """Writes coil n of a digital I/O module; False for one modbus() keeps."""
        def put(value, bit):
            return value | (1 << bit) if on else value & ~(1 << bit)
        if n < 0x20:
            self.output(put(self.do, n))
        elif 0x80 <= n < 0xA0:
            self.safe = put(self.safe, n - 0x80)
        elif 0xA0 <= n < 0xC0:
            self.power_on = put(self.power_on, n - 0xA0)
        elif 0xC0 <= n < 0xE0:
            self.edge = put(self.edge, n - 0xC0)
        elif n == 0x100:
            if on:
                self.latch_hi = self.latch_lo = 0
        elif 0x200 <= n < 0x220:
            if on:
                self.counts[n - 0x200] = time.time()
        else:
            return False
        return True

    def dio_modbus(self, fc, data):
        """The Modbus requests of a digital I/O module; None for one that modbus() answers."""
        n_in, n_out = self.dio
        self.dio_sample()
        if fc in (1, 2, 4) and len(data) == 4:
            start, count = data[0] << 8 | data[1], data[2] << 8 | data[3]
            if fc == 4:
                regs = [self.count(start + i) & 0xFFFF for i in range(count)]
                return bytes([fc, 2 * count]) + b''.join(r.to_bytes(2, 'big') for r in regs)
            bits = [self.dio_coil(fc, start + i) for i in range(count)]
            if None in bits:
                return None
            out = bytearray((count + 7) // 8)
            for i, b in enumerate(bits):
                out[i // 8] |= b << (i % 8)
            return bytes([fc, len(out)]) + bytes(out)
        if fc == 5 and len(data) == 4:
            return bytes([fc]) + data if self.dio_set(data[0] << 8 | data[1], data[2] == 0xFF) else None
        if fc == 15 and len(data) >= 5:
            start, count = data[0] << 8 | data[1], data[2] << 8 | data[3]
            for i in range(count):
                if not self.dio_set(start + i, (data[5 + i // 8] >> (i % 8)) & 1):
                    return None
            return bytes([fc]) + data[:4]
        if fc == 0x46 and data[:1] == b'\x27':
            self.power_on = int.from_bytes(data[1:], 'little') & ((1 << n_out) - 1)
            return bytes([fc, 0x27])
        if fc == 0x46 and data[:1] == b'\x28':
            return bytes([fc, 0x28]) + self.power_on.to_bytes(max(1, nbytes(n_out)), 'little')
        if fc == 0x46 and data[:1] in (b'\x29', b'\x2a'):
            if len(data) > 1:
                self.dio_config = (self.dio_config & ~1) | (data[1] & 1)
                return bytes([fc, data[0]])
            return bytes([fc, data[0], self.dio_config & 1])
        return None


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def dcon_sum(text):
    return '%02X' % (sum(text.encode('ascii')) & 0xFF)


def answer_dcon(modules, line):
    if len(line) < 3 or line == '~**':
        return None
    try:
        addr = int(line[1:3], 16)
    except ValueError:
        return None
    m = modules.get(addr)
    if m is None:
        return None
    if m.checksum:
        if len(line) < 5 or dcon_sum(line[:-2]) != line[-2:].upper():
            return None
        line = line[:-2]
    reply = m.dcon(line)
    if m.checksum:
        s = dcon_sum(reply)
        reply += ('%02X' % ((int(s, 16) + 1) & 0xFF)) if m.bad else s
    return (reply + '\r').encode('ascii')


def answer_rtu(modules, frame):
    if len(frame) < 4 or crc16(frame[:-2]) != frame[-2:]:
        return None
    m = modules.get(frame[0])
    if m is None:
        return None
    pdu = bytes([frame[0]]) + m.modbus(frame[1], frame[2:-2])
    crc = crc16(pdu)
    if m.bad:
        crc = bytes([crc[0] ^ 0xFF, crc[1]])
    return pdu + crc


def main(argv):
    modules = {}
    for spec in argv:
        m = Module(spec)
        modules[m.addr] = m
    fin, fout = sys.stdin.fileno(), sys.stdout.fileno()
    buf = b''
    while True:
        ready = select.select([fin], [], [], 0.01 if buf else None)[0]
        if ready:
            chunk = os.read(fin, 1024)
            if not chunk:
                return
            buf += chunk
        while buf:
            if buf[:1] in b'$#%@~':
                if b'\r' not in buf:
                    break
                line, buf = buf.split(b'\r', 1)
                # a module's address may change with %AANN..., so look it up by the current one
                modules = {m.addr: m for m in modules.values()}
                out = answer_dcon(modules, line.decode('ascii', 'replace'))
            elif ready:
                break  # a Modbus RTU frame ends with a silence
            else:
                out = answer_rtu(modules, buf)
                buf = b''
            if out:
                time.sleep(0.002)
                os.write(fout, out)

if __name__ == '__main__':
    main(sys.argv[1:])
