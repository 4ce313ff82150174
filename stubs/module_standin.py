#!/usr/bin/env python3
"""Module stand-in, not part of the program: plays RS-485 I/O modules on the far end of a
serial line (run by socat on a pseudo-terminal; see README). It answers DCON ASCII commands,
with or without checksum, and Modbus RTU requests from its own state: a written output reads
back, a set configuration is reported back, an input channel has a value it computes.
Analog modules keep their data format, channel ranges and enable mask, alarm mode and limits,
LED display, temperature unit, and for outputs the power-on and safe values and each channel's
range and slew rate; a thermistor module (7005, 87005, tTH8) reads temperatures.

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


def kind(mid):
    """'A' analog input, 'O' analog output, 'D' digital I/O, 'C' counter, 'S' a sensor or data
    logger (humidity, temperature, ...), by the model name."""
    if mid.startswith(('DL', 'CL', 'iSN', 'PIR')):
        return 'S'
    if thermistor(mid):
        return 'A'
    digits = ''.join(c for c in mid.split('-')[-1].lstrip('M') if c.isdigit())
    if digits[:2] in ('87', '97'):
        digits = digits[1:]
    return {'01': 'A', '03': 'A', '02': 'O', '08': 'C'}.get(digits[1:3], 'D')


def thermistor(mid):
    """A thermistor input module (7005, 87005, tTH8): its channels read temperatures."""
    return mid.startswith('tTH') or ''.join(c for c in mid if c.isdigit())[-3:] == '005'


# Analog ranges by type code (as the program's range table): a reading or output in engineering
# units maps onto % of FSR and a 2's complement hex count through them. Other codes (e.g. the
# thermistor codes) count as +-10.
RANGES = {0x00: (-0.015, 0.015), 0x01: (-0.05, 0.05), 0x02: (-0.1, 0.1), 0x03: (-0.5, 0.5),
          0x04: (-1, 1), 0x05: (-2.5, 2.5), 0x06: (-20, 20), 0x07: (4, 20), 0x08: (-10, 10),
          0x09: (-5, 5), 0x0A: (-1, 1), 0x0B: (-0.5, 0.5), 0x0C: (-0.15, 0.15), 0x0D: (-20, 20),
          0x1A: (0, 20), 0x1B: (-150, 150), 0x1C: (-50, 50), 0x30: (0, 20), 0x31: (4, 20),
          0x32: (0, 10), 0x33: (-10, 10), 0x34: (0, 5), 0x35: (-5, 5)}


def to_count(value, code):
    """Engineering units to a 2's complement count of the range: a bipolar range maps -min..max
    onto -32768..32767, a unipolar one min..max onto 0..FFFF."""
    low, high = RANGES.get(code, (-10, 10))
    if low < 0:
        n = max(-32768, min(32767, value / high * 32767 if value >= 0 else value / -low * 32768))
    else:
        n = max(0, min(65535, (value - low) / (high - low) * 65535))
    return int(round(n)) & 0xFFFF


def from_count(count, code):
    low, high = RANGES.get(code, (-10, 10))
    if low < 0:
        n = count - 0x10000 if count >= 0x8000 else count
        return n * high / 32767 if n >= 0 else n * -low / 32768
    return low + count * (high - low) / 65535


def percent(value, code):
    low, high = RANGES.get(code, (-10, 10))
    return value / high * 100 if low < 0 else (value - low) / (high - low) * 100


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
        self.analog_state()

    def ai(self, ch):
        """The value of input channel ch. A sensor's channels are humidity (%), temperature (C
        and F) and dew point (C and F): 45.5 % and 25.2 C moved by the module's offsets."""
        if self.thermistor:
            return self.temperature(ch)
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
        return self.do & 0xFF

    # ---------------- DCON ----------------
    def dcon(self, body):
        aa = '%02X' % self.addr
        lead, rest = body[0], body[3:]
        hexdigits = all(c in '0123456789ABCDEFabcdef' for c in rest)
        out = self.analog(aa, lead, rest) if self.kind in 'AO' else None
        if out:
            return out
        if lead == '$':
            if rest == 'M':
                return '!' + aa + self.id
            if rest == 'F':
                return '!' + aa + self.firmware
            if rest == '2':
                ff = (self.ff & 0xBF) | (0x40 if self.checksum else 0)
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
            self.checksum, self.ff = bool(ff & 0x40), ff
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
                return '>%08X' % n if self.kind == 'C' else '!%s%05d' % (aa, n)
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

    # ---------------- analog modules ----------------
    def analog_state(self):
        """What an analog module keeps besides its readings and outputs."""
        self.ff = 0
        self.thermistor = thermistor(self.id)
        if self.thermistor:
            self.type_code = 0x00
        elif self.kind == 'O':
            self.type_code = 0x33
        self.ranges = {}          # input channel -> type code ($AA7CiRrr)
        self.enabled = (1 << self.channels) - 1
        self.alarm = 0            # 0 disabled, 1 momentary, 2 latch
        self.alarm_limits = {}    # ('H' or 'L', channel or -1) -> limit
        self.latched = 0
        self.led = [1, '']        # display mode and the host's data
        self.unit = 'C'
        self.power_on, self.safe = {}, {}
        self.ao_range = {}        # output channel -> [type code, slew rate]
        self.temps = {ch: 25.0 + 0.5 * ch for ch in range(self.channels)}

    def temperature(self, ch):
        """A thermistor channel's temperature (kept in Celsius) in the unit set with ~AADC/F."""
        t = self.temps.get(ch, 25.0)
        return t * 1.8 + 32 if self.unit == 'F' else t

    def range_of(self, ch):
        return self.ranges.get(ch, 0x60 if self.thermistor else self.type_code)

    def out_range(self, ch):
        """An output channel's range; $AA9N gives it as the offset in the output ranges (30h)."""
        code = self.ao_range.get(ch, [self.type_code, 0])[0]
        return code if code >= 0x30 else 0x30 + code

    def formatted(self, value, code, width='%+07.3f'):
        """A value in the module's data format (FF bits 1-0): engineering units, % of FSR or
        hex."""
        fmt = self.ff & 3
        if fmt == 2:
            return '%04X' % to_count(value, code)
        if fmt == 1:
            return '%+07.2f' % percent(value, code)
        return width % value

    def analog(self, aa, lead, rest):
        """The commands of analog input and output modules; None for any other."""
        hexdigits = rest != '' and all(c in '0123456789ABCDEF' for c in rest)
        if self.kind == 'O':
            return self.analog_output(aa, lead, rest, hexdigits)
        if lead == '#' and hexdigits and len(rest) in (1, 2):
            ch = int(rest, 16)
            return '>' + self.formatted(self.ai(ch), self.range_of(ch), '%+07.2f' if self.thermistor else '%+07.3f')
        if lead == '$':
            m = re.match(r'^7C([0-9A-F]{1,2})R([0-9A-F]{2})$', rest)
            if m:
                self.ranges[int(m.group(1), 16)] = int(m.group(2), 16)
                return '!' + aa
            m = re.match(r'^8C([0-9A-F]{1,2})$', rest)
            if m:
                return '!%sC%sR%02X' % (aa, m.group(1), self.range_of(int(m.group(1), 16)))
            if rest[:1] == '5' and len(rest) >= 3 and hexdigits:
                self.enabled = int(rest[1:], 16)
                return '!' + aa
            if rest == '6':
                return '!%s%0*X' % (aa, max(2, (self.channels + 3) // 4), self.enabled)
            if rest == '8':
                return '!%s%X' % (aa, self.led[0])
            if rest[:1] == '8' and len(rest) == 2 and hexdigits:
                self.led[0] = int(rest[1], 16)
                return '!' + aa
            if rest[:1] == '9' and len(rest) > 1:
                self.led[1] = rest[1:]
                return '!' + aa
        if lead == '~' and rest[:1] == 'D':
            if rest in ('DC', 'DF'):
                self.unit = rest[1]
                return '!' + aa
            if rest == 'D':
                return '!%s%d' % (aa, self.unit == 'F')
        if lead == '@':
            return self.analog_alarm(aa, rest)
        return None

    def analog_alarm(self, aa, rest):
        """The simple AI alarm: mode, high and low limits (of a channel, or -1 for the module),
        and the alarm outputs: output n follows input n, on while its reading is above its high
        or below its low limit (with the module's limits, output 0 is high and 1 low on input
        0); in latch mode an output stays on until @AACA or @AADA."""
        if rest in ('EAM', 'EAL', 'DA', 'CA'):
            if rest != 'CA':
                self.alarm = {'EAM': 1, 'EAL': 2, 'DA': 0}[rest]
            self.latched = 0
            return '!' + aa
        m = re.match(r'^(HI|LO)([+-][0-9.]+)(?:C([0-9A-F]{1,2}))?$', rest)
        if m:
            ch = int(m.group(3), 16) if m.group(3) else -1
            self.alarm_limits[(m.group(1)[0], ch)] = float(m.group(2))
            return '!' + aa
        m = re.match(r'^R(H|L)(?:C([0-9A-F]{1,2}))?$', rest)
        if m:
            ch = int(m.group(2), 16) if m.group(2) else -1
            low, high = RANGES.get(self.range_of(max(ch, 0)), (-10, 10))
            return '!%s%+07.3f' % (aa, self.alarm_limits.get((m.group(1), ch), high if m.group(1) == 'H' else low))
        if rest == 'DI':
            return '!%s%d%02X00' % (aa, self.alarm, self.alarm_outputs())
        return None

    def alarm_outputs(self):
        if self.alarm == 0:
            return 0
        on = 0
        for (hl, ch), limit in self.alarm_limits.items():
            value = self.ai(max(ch, 0))
            if (hl == 'H' and value > limit) or (hl == 'L' and value < limit):
                on |= 1 << (ch if ch >= 0 else (0 if hl == 'H' else 1))
        if self.alarm == 2:
            self.latched |= on
            on = self.latched
        return on & 0xFF

    def analog_output(self, aa, lead, rest, hexdigits):
        """Outputs: #AAN(data) in the data format, $AA6N the last output and $AA8N the output
        read back, $AA4N / ~AA5N take the present output as power-on / safe value, $AA7N /
        ~AA4N read them, $AA9N(TS) a channel's range and slew rate."""
        ch = int(rest[1], 16) if len(rest) > 1 and rest[1] in '0123456789ABCDEF' else 0
        if lead == '#' and len(rest) == 5 and hexdigits:
            ch = int(rest[0], 16)
            self.ao[ch] = from_count(int(rest[1:], 16), self.out_range(ch))
            return '>'
        if lead == '$' and len(rest) == 2 and rest[0] in '68':
            return '!' + aa + self.formatted(self.ao.get(ch, 0.0), self.out_range(ch))
        if lead == '$' and len(rest) == 2 and rest[0] == '4':
            self.power_on[ch] = self.ao.get(ch, 0.0)
            return '!' + aa
        if lead == '$' and len(rest) == 2 and rest[0] == '7':
            return '!' + aa + self.formatted(self.power_on.get(ch, 0.0), self.out_range(ch))
        if lead == '~' and len(rest) == 2 and rest[0] == '5':
            self.safe[ch] = self.ao.get(ch, 0.0)
            return '!' + aa
        if lead == '~' and len(rest) == 2 and rest[0] == '4':
            return '!' + aa + self.formatted(self.safe.get(ch, 0.0), self.out_range(ch))
        if lead == '$' and rest[:1] == '9' and hexdigits:
            if len(rest) == 2:
                tt, slew = self.ao_range.get(ch, [self.type_code, 0])
                return '!%s%X%X' % (aa, tt % 48 & 0xF, slew)
            if len(rest) in (4, 5):
                self.ao_range[ch] = [int(rest[2:-1], 16), int(rest[-1], 16)]
                return '!' + aa
        return None

    # ---------------- Modbus RTU ----------------
    def modbus(self, fc, data):
        def words(b):
            return [b[i] << 8 | b[i + 1] for i in range(0, len(b), 2)]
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
