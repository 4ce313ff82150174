#!/usr/bin/env python3
"""Module stand-in, not part of the program: plays RS-485 I/O modules on the far end of a
serial line (run by socat on a pseudo-terminal; see README). It answers DCON ASCII commands,
with or without checksum, and Modbus RTU and ASCII requests from its own state: a written output reads
back, a set configuration is reported back, an input channel has a value it computes.
Besides I/O modules and data loggers it plays the LC/SC lighting and smart controllers, the PIR
motion sensors and the AI alarm panels (87026P), whose alarms switch outputs from the inputs,
and counter/frequency modules: their counts or frequency, settings and alarms.
The digital I/O models of DIO_MODELS have their own inputs and outputs: an output is wired to
the input of its number, the other inputs follow a free-running count; the inputs latch their
edges (cleared on request), can be reported reversed, and count pulses; the outputs' power-on
and safe values are taken from the outputs (DCON) or written (Modbus) and read back.
Analog modules keep their data format, channel ranges and enable mask, alarm mode and limits,
LED display, temperature unit, and for outputs the power-on and safe values and each channel's
range and slew rate (an output beyond its range is refused), a 7016 its linear map's source and
target ranges (a source beyond its input range is refused); a thermistor module (7005,
87005, tTH8) reads temperatures and keeps its offsets, user-defined curves and response
delay. The 7003 plays as such an analog input module, its alarms
driving outputs 0-3, which keep power-on and safe values. Over Modbus an analog input reads in
its channel's range and keeps the same alarm and temperature unit as over DCON.
It also plays the leakage detectors (LC291, iSN101), the LC305's five inputs and the smart
controllers' (LC104, SC4104, SC6104) temperature. Over Modbus the lighting and smart controllers
answer from the state their DCON commands keep (lc_modbus).
A 752x converter keeps its ports' settings, an RU-87 unit what it keeps for its slots' cards,
the 87089 its trigger time and vibrating-wire readings, a tSL module its registers (input
registers read the same ones).

Usage: module_standin.py AA/ID[/cs][/bad][/init][/dipHHHH] ...
  AA   the module's address in hex, ID its model name (7017, 7060, ...)
  cs   the module starts with its DCON checksum enabled
  init the module's INIT pin is wired: it also answers DCON at address 00, without checksum
  bad  the module spoils the checksum or CRC of every reply (a faulty line)
  an RU-87 unit's other parts name the cards in its slots, from slot 0 (51/RU-87P4/87017/87024)
  dip  the module's DIP switches in hex, bit n switch n on (read with $AADS); by default only
       the switch of software configuration is on (an RU-87 unit's are all off)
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
                   'DLC': '1', 'DLO': '0', 'DLP': '000100', 'DLB': '20261201120000',
                   'DLE': '20261231120000', 'RT': '20261213120000'}

# A sensor's channels by model: humidity (RH), temperature (TC, TF), dew point (DC, DF) and gases
# or light with a fixed reading.
LAYOUTS = [('DL10', ['RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL110', ['RH', 'TC', 'TF', 'DC', 'DF', 'LUX']), ('DL120', ['LUX']),
           ('CL204', ['HCHO', 'TVOC', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('CL212', ['CO2', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL302', ['CO2', 'RH', 'TC', 'TF', 'DC', 'DF']), ('CL202', ['CO2', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL301', ['CO', 'RH', 'TC', 'TF', 'DC', 'DF']), ('CL207', ['HCHO', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('CL211', ['CO', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF']),
           ('DL1020', ['PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM1', 'PM10'] + ['CNT'] * 6),
           ('DL1021', ['CO', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM1', 'PM10'] + ['CNT'] * 6),
           ('DL1022', ['CO2', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM1', 'PM10'] + ['CNT'] * 6),
           ('DL1038', ['CO', 'CO2', 'TVOC', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM1', 'PM10'] + ['CNT'] * 6),
           ('DL102', ['CO', 'CO2', 'PM', 'RH', 'TC', 'TF', 'DC', 'DF', 'PM1', 'PM10'] + ['CNT'] * 6)]
LAYOUTS.append(('PIR', ['LUX']))  # a motion sensor's one reading: its light level
FIXED = {'CO': 3, 'CO2': 445, 'TVOC': 120, 'HCHO': 40, 'PM': 12, 'PM1': 8, 'PM10': 18, 'CNT': 1500, 'LUX': 445}
OFFSET = {'CO': 'CO', 'CO2': 'C2', 'PM': 'PO', 'PM1': 'P1O', 'PM10': 'P10O', 'TVOC': 'VO', 'HCHO': 'H2', 'LUX': 'LO'}
# A data logger's readings that go over Modbus times 100 (the windows divide them by 100).
HUNDREDTHS = ('RH', 'TC', 'TF', 'DC', 'DF')
# A leakage detector's sensing cable (kOhm, a wet cable) and its thresholds by index (kOhm).
LEAK_KOHM = 150.5
LEAK_TABLE = [25.019, 50.005, 75.076, 100.053, 125.3, 150.518, 175.242, 200.789, 225.776, 250.455,
              276.694, 301.324, 327.684, 352.209, 376.78, 400.651, 427.655, 453.021, 475.529, 500.333,
              527.802, 550.422, 575.025, 601.884, 631.324]

# Digital I/O modules by model: (inputs, outputs). Output i is wired to input i; an input with no
# output of its number follows a free-running binary count that steps every DIO_TICK seconds (the
# first such input toggles every DIO_TICK s, the next every 2 * DIO_TICK s, and so on).
DIO_MODELS = {'7050': (8, 7), '7051': (16, 0), '7060': (4, 4), '7067': (0, 7)}
DIO_MODELS.update({'7041': (14, 0), '7044': (4, 8), '7052': (8, 0), '7053': (16, 0), '7055': (8, 8),
                   '7063': (8, 3), '7065': (4, 5), '7066': (0, 7), '87057': (0, 16)})
# Analog modules and boards with inputs and outputs of their own, as their windows number them.
DIO_MODELS.update({'7054': (8, 16), '7012': (1, 1), '7024R': (5, 0), 'XV303': (4, 4), 'XV306': (4, 4),
                   'XV307': (4, 4), 'XV308': (8, 8), 'XV310': (4, 4)})
DIO_TICK = 0.5

# Firmware by model, as the windows' own checks read it ("B2.09" is B209h): those of the features
# played, over Modbus a B version (the 7017's two data formats need B2.09, the digital I/O's delay
# and parity B2.00, the 7022/7024/87026's engineering format B1.02, the 7080's WDT above B2.06,
# the 87057's values high byte first A2.00).
# Other models A1.0, below the LC221's dimming (A1.07) and the leakage wiring alarm (A1.03).
FIRMWARE = {'7017': 'B2.09', '7050': 'B2.00', '7051': 'B2.00', '7060': 'B2.00', '7067': 'B2.00', '87057': 'A2.00',
            '7022': 'B1.02', '7024': 'B1.02', '87026': 'B1.02',
            '7080': 'B2.07', '7080B': 'B2.07', '7080D': 'B2.07', '7080BD': 'B2.07'}


def nbytes(bits):
    """Bytes of a value of that many channels, as the program counts them (DIOProtocol.toByte)."""
    return 1 if 0 < bits < 7 else (bits + 7) // 8


def hexw(value, n):
    """value as 2 * n hex digits ('' for 0 bytes)."""
    return '%0*X' % (2 * n, value) if n else ''


def kind(mid):
    """'A' analog input, 'O' analog output, 'D' digital I/O, 'C' counter, 'S' a sensor or data
    logger (humidity, temperature, ...), by the model name; 'N' a 752x converter, 'R' an RU-87
    unit, 'V' the 87089 (vibrating wire), 'L' a tSL module."""
    for prefix, unit in (('752', 'N'), ('RU-87', 'R'), ('87089', 'V'), ('tSL', 'L')):
        if mid.startswith(prefix):
            return unit
    if mid.startswith(('DL', 'CL', 'iSN', 'PIR')):
        return 'S'
    if mid.startswith('XV') or 'H17' in mid:  # the XV boards (outputs: XV303, XV307, XV310) and 7H17s
        return 'O' if mid in ('XV303', 'XV307', 'XV310') else 'A'
    if mid.startswith(('LC', 'SC')):  # lighting and smart controllers; the LC22x drive an AO
        return 'O' if mid.startswith('LC22') else 'D'
    if thermistor(mid):
        return 'A'
    digits = ''.join(c for c in mid.split('-')[-1].lstrip('M') if c.isdigit())
    if digits[:2] in ('87', '97'):
        digits = digits[1:]
    if digits[1:4] == '003':  # the 7003: analog inputs with alarm outputs
        return 'A'
    if digits[1:4] == '088':  # the 7088: PWM outputs, their settings kept in coils
        return 'D'
    return {'01': 'A', '03': 'A', '02': 'O', '08': 'C'}.get(digits[1:3], 'D')


def software_switch(mid):
    """The DIP switch that selects software configuration, by model."""
    if mid.startswith('iSN201'):
        return 4
    return 2 if mid.startswith(('iSN', 'LC291', 'LC103', 'LC131')) else 1


def thermistor(mid):
    """A thermistor input module (7005, 87005, tTH8): its channels read temperatures."""
    return mid.startswith('tTH') or ''.join(c for c in mid if c.isdigit())[-3:] == '005'


# Analog ranges by type code (as the program's range table): a reading or output in engineering
# units maps onto % of FSR and a 2's complement hex count through them. Other codes count as
# +-10.
RANGES = {0x00: (-0.015, 0.015), 0x01: (-0.05, 0.05), 0x02: (-0.1, 0.1), 0x03: (-0.5, 0.5),
          0x04: (-1, 1), 0x05: (-2.5, 2.5), 0x06: (-20, 20), 0x07: (4, 20), 0x08: (-10, 10),
          0x09: (-5, 5), 0x0A: (-1, 1), 0x0B: (-0.5, 0.5), 0x0C: (-0.15, 0.15), 0x0D: (-20, 20),
          0x1A: (0, 20), 0x1B: (-150, 150), 0x1C: (-50, 50), 0x20: (-100, 100), 0x30: (0, 20), 0x31: (4, 20),
          0x32: (0, 10), 0x33: (-10, 10), 0x34: (0, 5), 0x35: (-5, 5)}
# The thermistor codes (60h-6Ch, 70h-77h) count hundredths of a degree, the two decimals of their
# readings and alarm limits.
RANGES.update((code, (-327.68, 327.67)) for code in list(range(0x60, 0x6D)) + list(range(0x70, 0x78)))


def to_count(value, code):
    """Engineering units to a 2's complement count of the range: a bipolar range maps -min..max
    onto -32768..32767, a unipolar one min..max onto 0..FFFF."""
    low, high = RANGES.get(code, (-10, 10))
    if low < 0:
        n = max(-32768, min(32767, value / high * 32767 if value >= 0 else value / -low * 32768))
    else:
        n = max(0, min(65535, (value - low) / (high - low) * 65535))
    return int(round(n)) & 0xFFFF


def signed16(value):
    """A 16-bit register's value as a signed number."""
    return value - 0x10000 if value & 0x8000 else value


def from_count(count, code):
    low, high = RANGES.get(code, (-10, 10))
    if low < 0:
        n = signed16(count)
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
        self.init = 'init' in parts[2:]
        self.dip = next((int(p[3:], 16) for p in parts[2:] if p.startswith('dip')),
                        0 if self.kind == 'R' else 1 << software_switch(self.id))
        self.firmware = FIRMWARE.get(self.id, 'A1.0')
        self.type_code = 0x08
        self.baud_code = 0x0A
        self.do = 0
        self.coils = {}
        self.holding = {}
        self.wdt = '000'
        self.channels = 10 if '17Z' in self.id else 1 if self.id == '7013' else 8  # a 7017Z: 10 inputs differential (20 single-ended)
        self.ao = {}
        self.counts = {}
        self.settings = {}
        self.alarm_mode = {}
        self.limits = {}
        self.started = time.time() - 10
        self.dio = DIO_MODELS.get(self.id)
        self.dio_init()
        self.analog_state()
        self.unit_state([p for p in parts[2:] if p not in ('cs', 'bad', 'init') and not p.startswith('dip')])

    def ai(self, ch):
        """The value of input channel ch. A sensor's channels are humidity (%), temperature (C
        and F) and dew point (C and F): 45.5 % and 25.2 C moved by the module's offsets."""
        if self.thermistor:
            return self.temperature(ch)
        if self.kind != 'S':
            return (ch % 8 + 1) * 1.25  # 1.25 to 10 in each eight inputs, within +-10 V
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
        """Inputs read back the outputs, as if each output were wired to its input, reversed if
        so set ('~AAD')."""
        if self.dio:
            return self.dio_inputs()
        if self.id.startswith(('LC291', 'iSN101')):  # the sound-off button, never pressed
            return 0
        return (self.do & 0xFF) ^ (0xFF if self.dio_config & 1 else 0)

    # ---------------- DCON ----------------
    def dcon(self, body):
        aa = '%02X' % self.addr
        lead, rest = body[0], body[3:]
        if lead == '$' and rest == 'DS':
            return '!%s%04X' % (aa, self.dip)
        reply = self.counter_dcon(aa, lead, rest) if self.kind == 'C' else None
        if reply is not None:
            return reply
        units = {'N': self.converter, 'R': self.ru87, 'V': self.vibrating_wire}
        reply = units[self.kind](aa, lead, rest) if self.kind in units else None
        if reply is not None:
            return reply
        hexdigits = all(c in '0123456789ABCDEFabcdef' for c in rest)
        out = self.analog(aa, lead, rest) if self.kind in 'AO' else None
        if out:
            return out
        reply = (self.dio_dcon(aa, lead, rest) if self.dio else None) or self.controller(lead, aa, rest)
        if reply is not None:
            return reply
        reply = self.leakage_or_monitor(lead, aa, rest)
        if reply is not None:
            return reply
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
                return '>' + ''.join(self.formatted(self.ai(ch), self.range_of(ch)) for ch in range(self.channels))
            if self.kind == 'A' and hexdigits and len(rest) in (1, 2):
                return '>%+07.3f' % self.ai(int(rest, 16))
            if self.kind == 'O' and len(rest) > 1 and rest[1] in '+-':
                return self.write_output(aa, int(rest[0], 16), float(rest[1:]))
            if (self.kind in 'CD' or self.dio) and hexdigits and len(rest) == 1:
                n = self.count(int(rest, 16))
                return '>%08X' % n if self.kind == 'C' else '!%s%05d' % (aa, n % 65536)
        elif lead == '@':
            if rest == '':
                return '>%02X%02X' % (self.do, self.di())
            if hexdigits and len(rest) <= 8:
                self.write_do(int(rest, 16))
                return '>'
        elif lead == '~':
            if rest in ('0', '1'):  # the module status, which ~AA1 resets
                self.settings['ST'] = self.settings.get('ST', '00') if rest == '0' else '00'
                return '!' + aa + (self.settings['ST'] if rest == '0' else '')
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
            self.alarm_latch = self.sensor_alarms() - ({(code[1], ch)} if code in ('CHC', 'CLC') else set())
            return '!' + aa
        m = re.match(r'^(HI|LO)([+-][0-9.]+)C([0-9A-F]{1,2})$', rest)
        if m:
            self.limits[(m.group(1)[0], int(m.group(3), 16))] = m.group(2)
            return '!' + aa
        if rest == 'DI':
            return '!%s0%02X%02X' % (aa, self.do, self.di())
        width = 2 * ((len(self.layout()) + 7) // 8)
        if rest == 'RAO':
            on = self.sensor_alarms()
            return '!' + aa + ''.join('%0*X' % (width, sum(1 << ch for hl, ch in on if hl == side)) for side in 'HL')
        if rest[:2] == 'BE':
            if len(rest) > 2:
                self.settings['BE'] = rest[2:]
                return '!' + aa
            return '!' + aa + self.settings.get('BE', '0' * width)
        if rest == 'DLS':
            logger = [self.settings.get(code, SENSOR_SETTINGS[code]) for code in ('DLC', 'DLB', 'DLE')]
            return '!%s%d' % (aa, self.log_status(int(logger[0]), logger[1], logger[2]))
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

    # ---------------- 752x converters, RU-87 units, the 87089 ----------------
    def unit_state(self, cards):
        """A 752x converter's COM1 and COM2 settings (by the commands' port digit, 1 or 0), alias
        and delimiter; an RU-87 unit's slots (RU-87P4: four), each with the card plugged in (named
        after the unit in its spec, e.g. 51/RU-87P4/87017/87024) and what the unit keeps for it:
        card ID and firmware in EEPROM, hot-swap commands, their flag."""
        self.ports = {fun: {'B': '9600', 'D': '8', 'P': '0', 'O': '1', 'T': '0'} for fun in '01'}
        self.alias, self.delimiter = self.id, ':'
        n = int(self.id[-1]) if self.kind == 'R' else 0
        self.slots = [{'card': (cards + [''] * n)[s], 'id': '', 'firm': 0, 'cmds': [], 'flag': 0}
                      for s in range(n)]

    def converter(self, aa, lead, rest):
        """A 752x converter: $AAB, D, P, O and T with a port digit (baud rate, data bits, parity,
        stop bits, end char) read or set that port's setting; $AA7/$AA6 its alias, $AAD/$AAC
        its delimiter."""
        if lead != '$' or rest == '':
            return None
        if rest[0] in 'BDPOT' and rest[1:2] in ('0', '1'):
            port = self.ports[rest[1]]
            if len(rest) == 2:
                return '!' + aa + port[rest[0]]
            if not rest[2:].isdigit():
                return '?' + aa
            port[rest[0]] = rest[2:]
            return '!' + aa
        if rest in ('7', 'D'):
            return '!' + aa + (self.alias if rest == '7' else self.delimiter)
        if rest[0] in '6C':
            if rest[0] == '6':
                self.alias = rest[1:]
            else:
                self.delimiter = rest[1:]
            return '!' + aa
        return None

    def ru87(self, aa, lead, rest):
        """An RU-87 unit: ~AAH<c><slot> and ~AACF<slot> read or set what it keeps for a slot
        (HN the card, HF its firmware, HZ 01 with a card; HO/HM the EEPROM card ID, CF the EEPROM
        firmware HHLL, read as HH.LL; HC/HR store a hot-swap command, length + command + sum, HG
        reads one back with its sum, HR flag and the HS/HE flag; HT counts them or cuts them to
        a count); $AAL its DIP switches (1 = off), $AAE its continuous mode."""
        if lead == '$' and rest == 'L':
            return '!%s%02X' % (aa, ~self.dip & 0xFF)
        if lead == '$' and rest[:1] == 'E' and len(rest) == 2:
            self.settings['E'] = rest[1]
            return '!' + aa
        m = re.match(r'^(H[NFZOMSETCRG]|CF)([0-9A-F])(.*)$', rest) if lead == '~' else None
        if not m or int(m.group(2), 16) >= len(self.slots):
            return None
        code, slot, arg = m.group(1), self.slots[int(m.group(2), 16)], m.group(3)
        try:
            if code in ('HN', 'HM'):
                return '!' + aa + slot['card' if code == 'HN' else 'id']
            if code in ('HF', 'CF') and arg == '':
                firm = slot['firm'] if code == 'CF' else 0x0100 if slot['card'] else 0
                return '!%s%02X.%02X' % (aa, firm >> 8, firm & 0xFF)
            if code == 'HZ':
                return '!%s%02X' % (aa, 1 if slot['card'] else 0)
            if code == 'HT' and arg == '':
                return '!%s%02X' % (aa, len(slot['cmds']))
            if code == 'HG':
                text, resend = slot['cmds'][int(arg, 16)]
                return '!%s%02X%s%02X%d%d' % (aa, len(text), text, sum(text.encode('ascii')) & 0xFF, resend, slot['flag'])
            if code in ('HC', 'HR'):
                n, body, total = int(arg[:2], 16), arg[2:-2], int(arg[-2:], 16)
                text = chr(int(body[:2], 16)) + body[2:-3] + chr(int(body[-3:-1], 16)) + body[-1]
                if n != len(text) or sum(text.encode('ascii')) & 0xFF != total:
                    return '?' + aa
                slot['cmds'].append((text, int(code == 'HR')))
            elif code in ('HS', 'HE'):
                slot['flag'] = int(code == 'HS')
            elif code == 'HT':
                del slot['cmds'][int(arg, 16):]
            elif code == 'HO':
                slot['id'] = arg
            elif code == 'CF':
                slot['firm'] = int(arg, 16)
            else:
                return '?' + aa
        except (ValueError, IndexError):
            return '?' + aa
        return '!' + aa

    def vibrating_wire(self, aa, lead, rest):
        """The 87089: $AAG reads or sets the trigger time ($AAVS, the frequency index, is kept
        as on any module); #AAF0bc, #AAT0bc, #AAT1bc and #AAO0bc read board b's channel c: the
        wire's frequency, its thermistor's and RTD's temperature, the thermistor's resistance
        (3 kOhm at 25 C)."""
        if lead == '$' and rest[:1] == 'G' and len(rest) in (1, 3):
            if rest == 'G':
                return '!' + aa + self.settings.get('G', '00')
            self.settings['G'] = rest[1:]
            return '!' + aa
        m = re.match(r'^(F0|T0|T1|O0)([0-9A-F])([0-9A-F])$', rest) if lead == '#' else None
        if not m:
            return None
        board, ch = int(m.group(2), 16), int(m.group(3), 16)
        t = self.temps.get(ch, 25.0)
        if m.group(1) == 'F0':
            return '!%s%08.2f' % (aa, 800 + 100 * board + 25 * ch)
        if m.group(1) == 'O0':
            return '!%s%09.2f' % (aa, 3000 * math.exp(3950 * (1 / (t + 273.15) - 1 / 298.15)))
        return '!%s%+08.2f' % (aa, t)

    def sensor_alarms(self):
        """A sensor's alarms that are on, as ('H' or 'L', channel): the channel's alarm is on
        (mode 1 momentary, 2 latched) and its reading is above its high limit (below its low
        limit). A latched alarm stays on until its latch is cleared (@AACHCn, @AACLCn)."""
        on = set(getattr(self, 'alarm_latch', set()))
        for ch, mode in self.alarm_mode.items():
            value = self.ai(ch)
            if mode and value > float(self.limits.get(('H', ch), '0')):
                on.add(('H', ch))
            if mode and value < float(self.limits.get(('L', ch), '0')):
                on.add(('L', ch))
        on = {(hl, ch) for hl, ch in on if self.alarm_mode.get(ch, 0)}
        self.alarm_latch = {(hl, ch) for hl, ch in on if self.alarm_mode.get(ch) == 2}
        return on

    def log_status(self, mode, start, end):
        """A data logger's status as its settings put it: 1 logging (sample mode 1 run, or 2 run
        in period while the module's clock is between the start and end time), else 0. Times
        compare by their last 12 digits (yyMMddHHmmss), as some models keep a two-digit year."""
        now = self.settings.get('RT', SENSOR_SETTINGS['RT'])[-12:]
        return int(mode == 1 or (mode == 2 and start[-12:] <= now <= end[-12:]))

    # ---------------- LC/SC controllers, PIR sensors, AI alarm panels ----------------
    def controller(self, lead, aa, rest):
        """The commands of the lighting and smart controllers (LC, SC), the motion sensors
        (PIR) and the AI alarm panels (AO modules with inputs, as the 87026P): settings that
        read back as written, and alarms computed from the inputs. None for a command it does
        not play."""
        if lead == '$' and (self.id.startswith(('LC', 'SC', 'PIR')) or self.id == '87026P' and rest in ('L0', 'L1', 'C')):
            return self.lc_setting(aa, rest)  # an AI alarm panel: its DI latches
        if lead == '~' and self.id.startswith('LC13') and rest[:1] == 'D':
            self.latch_inputs()  # a reversal latches no edge: the latches go on from the inputs it reports
            reply = self.di_reverse(aa, rest)
            self.seen_di = self.di()
            return reply
        if lead == '~' and (self.id.startswith(('LC', 'SC')) or self.kind == 'O' or self.id.endswith('7003') or self.thermistor or self.dio):
            return self.power_on_safe(aa, rest)
        if lead == '#' and rest == '' and self.id.startswith(('LC101', 'LC102')):
            # a relay's load current, 1.25 A per channel number while the relay is on
            loads = 2 if self.id.startswith('LC102') else 1
            return '>' + ''.join('%+07.3f' % (1.25 * (ch + 1) * ((self.do >> ch) & 1)) for ch in range(loads))
        if lead == '#' and self.kind == 'O' and '026' in self.id and len(rest) <= 1:
            chs = [int(rest, 16)] if rest else range(self.channels)
            return '>' + ''.join('%+07.3f' % self.ai(ch) for ch in chs)
        if lead == '@' and self.id.startswith('LC13'):
            return self.di_alarm(aa, rest)
        if lead == '@' and self.id.startswith(('LC104', 'SC41', 'SC61')):
            return self.temperature_alarm(aa, rest)
        if lead == '@' and self.id.startswith('PIR'):
            return self.pir_alarm(aa, rest)
        if lead == '@' and self.kind == 'O':
            return self.ai_alarm(aa, rest)
        return None

    def pir_alarm(self, aa, rest):
        """A motion sensor's alarm: the simple AI alarm on its light level (analog_alarm: mode,
        high limit, latch), which switches its relay on; @AADI gives the mode, the relay and the
        input, @AARAO whether the high alarm is on. None for its other '@AA' commands."""
        if rest == 'DI':
            return '!%s%d%02X%02X' % (aa, self.alarm, self.do | self.alarm_outputs() & 1, self.di())
        if rest == 'RAO':
            return '!%s%02X00' % (aa, self.alarm_outputs() & 1)
        return self.analog_alarm(aa, rest)

    def lc_setting(self, aa, rest):
        """'$AALC' + code: even codes 0 and 2 set (DI connection, power-on delay), odd codes 1
        and 3 read them; codes 5, 7, 9 and B set a 'Cn' item (light level, ON delay,
        buzzer, sensitivity), the next code reads it. Also the DI latches ($AAL0 inputs that
        went off, $AAL1 inputs that went on, $AAC clears them), kept from the inputs seen."""
        self.latch_inputs()
        if rest in ('L0', 'L1'):
            return '!%02X%02X00' % (self.do, self.latches[int(rest[1])])
        if rest == 'C':
            self.latches = [0, 0]
            return '!' + aa
        m = re.match(r'^LC([0-9A-F])(.*)$', rest)
        if not m:
            return None
        code, tail = int(m.group(1), 16), m.group(2)
        if code >= 5:
            if tail[:1] != 'C' or len(tail) < 2:
                return None
            item, value = tail[:2], tail[2:]
            setting = code if code % 2 else code - 1
            key, default = 'LC%X%s' % (setting, item), '00'
            writes = code % 2 == 1
        else:
            setting, value = code - code % 2, tail
            key, default = 'LC%X' % setting, {0: '0', 2: '0BB8'}[setting]
            writes = code % 2 == 0
        if writes:
            self.settings[key] = value
            return '!' + aa
        return '!' + aa + self.settings.get(key, default)

    def latch_inputs(self):
        """Adds the input changes since the last look to the latches: [went off, went on]."""
        if not hasattr(self, 'latches'):
            self.latches, self.seen_di = [0, 0], self.di()
        di = self.di()
        self.latches[0] |= self.seen_di & ~di
        self.latches[1] |= di & ~self.seen_di
        self.seen_di = di

    def write_do(self, value):
        """Sets the outputs; the rises of the inputs they drive are counted (count)."""
        before, self.do = self.di(), value
        self.rises += [(ch, time.time()) for ch in range(8) if (self.di() & ~before) >> ch & 1]

    def lc_modbus(self, fc, data):
        """A lighting or smart controller's Modbus requests, from the state its DCON commands
        keep: inputs (02 from 20h), latches of inputs that went on (01 from 40h) and off (60h),
        cleared by coil 107h, counters (04 from 200h, the LC131's from 0) cleared by coil
        200h + n, outputs (coils from 0), their safe (80h) and power-on values (A0h), the
        LC101/LC102 load currents in mA (04 from 20h), the LC131's input alarms (enabled and
        latched coils 105h and 106h, inputs enabled 220h and short-circuit 228h, in alarm 240h,
        short-circuited 248h, cleared by coil 119h), the DI reverse flag (46 29 or 2A, set
        when a flag follows) and the smart controllers' temperature (smart_reg) and display
        format (coil 10Ah, on for Fahrenheit). None for another request."""
        self.latch_inputs()
        start, count = (data[0] << 8 | data[1], data[2] << 8 | data[3]) if len(data) >= 4 else (-1, 0)
        ps = self.settings.get('PS', '0000')  # the power-on and safe values, as ~AA5PPSS keeps them
        mode = self.settings.get('DIM', 0)  # the LC131's input alarms, as di_alarm keeps them
        bits = {(2, 0x20): self.di(), (1, 0x40): self.latches[1], (1, 0x60): self.latches[0],
                (1, 0x80): int(ps[2:], 16), (1, 0xA0): int(ps[:2], 16), (1, 0x105): int(mode > 0),
                (1, 0x106): int(mode == 2), (2, 0x220): int(self.settings.get('AD', '00'), 16),
                (2, 0x228): int(self.settings.get('AS', '00'), 16), (1, 0x248): 0,
                (1, 0x10A): int(self.settings.get('DF', 'C') == 'F')}.get((fc, start))
        if (fc, start) == (1, 0x240):  # the inputs in alarm, as @AADI gives them
            bits = int(self.di_alarm('', 'DI')[4:])
        if bits is not None and len(data) == 4:
            return bytes([fc, 1, bits & ((1 << count) - 1)])
        loads = self.id.startswith(('LC101', 'LC102')) and 0x20 <= start < 0x22
        if fc == 4 and len(data) == 4 and (loads or start >= 0x200 or self.id.startswith('LC131')):
            regs = [1250 * (n - 0x1F) * (self.do >> (n - 0x20) & 1) if loads else self.count(n & 0xFF) & 0xFFFF
                    for n in range(start, start + count)]
            return bytes([fc, 2 * count]) + b''.join(r.to_bytes(2, 'big') for r in regs)
        if fc == 5 and len(data) == 4 and (start == 0x107 or 0x200 <= start < 0x208):
            if data[2] == 0xFF and start == 0x107:
                self.latches = [0, 0]
            elif data[2] == 0xFF:
                self.counts[start - 0x200] = time.time()
            return bytes([fc]) + data
        if fc == 5 and len(data) == 4 and start < 8:
            self.write_do(self.do & ~(1 << start) | (data[2] == 0xFF) << start)
            return bytes([fc]) + data
        if fc == 5 and len(data) == 4 and start in (0x105, 0x106, 0x119, 0x10A):
            on = data[2] == 0xFF
            if start == 0x10A:  # the display format, as ~AADC / ~AADF set it
                self.smart_temperature('~', '', 'D' + 'CF'[on])
            elif start == 0x119 and on:
                self.di_alarm('', 'CA')
            elif start == 0x105:  # enabled (momentary unless latched)
                self.settings['DIM'] = (mode or 1) if on else 0
            elif start == 0x106 and mode:  # latched
                self.settings['DIM'] = 2 if on else 1
            return bytes([fc]) + data
        if fc == 15 and len(data) >= 6 and start in (0x220, 0x228):
            self.settings['AD' if start == 0x220 else 'AS'] = '%02X' % data[5]
            return bytes([fc]) + data[:4]
        if fc == 15 and len(data) >= 6 and start in (0x80, 0xA0):
            self.settings['PS'] = ps[:2] + '%02X' % data[5] if start == 0x80 else '%02X' % data[5] + ps[2:]
            return bytes([fc]) + data[:4]
        if fc == 15 and len(data) >= 6 and start == 0:
            self.write_do(self.do & ~((1 << count) - 1) | data[5] & ((1 << count) - 1))
            return bytes([fc]) + data[:4]
        if self.id.startswith(('LC104', 'SC41', 'SC61')) and fc in (3, 4, 6) and len(data) == 4:
            regs = [self.smart_reg(fc, n, count) for n in range(start, start + (1 if fc == 6 else count))]
            if None not in regs:
                return bytes([fc]) + data if fc == 6 else bytes([fc, 2 * count]) + b''.join(r.to_bytes(2, 'big') for r in regs)
        if fc == 0x46 and data[:1] in (b'\x29', b'\x2a'):
            if data[1:]:  # a reversal latches no edge, as over DCON (~AAD)
                self.dio_config = (self.dio_config & ~1) | (data[1] & 1)
                self.seen_di = self.di()
                return bytes([fc, data[0]])
            return bytes([fc, data[0], self.dio_config & 1])
        return None

    def smart_reg(self, fc, n, value):
        """A smart controller's temperature registers, from the state its DCON commands keep:
        input n (04 from 0) as a count of its type code's range, the offset of input n (03/06 at
        120h + n, signed tenths), the high alarm limit (E1h) and alarm range (E2h) in hundredths
        and the relay protect time (E3h). A read gives the register, a write (06) True; None for
        another register. The DI connection (111h) and ON delay time (203h) are those $AALC0 and
        $AALC2 set."""
        if fc != 4 and n in (0x111, 0x203):
            reply = self.lc_setting('', 'LC%d' % (2 * (n == 0x203) + (fc == 3)) + ('%0*X' % (4 if n == 0x203 else 1, value) if fc == 6 else ''))
            return reply == '!' if fc == 6 else int(reply[1:], 16)
        if fc == 4 and n < 16:
            return to_count(float(self.smart_temperature('#', '', '%X' % n)[1:]), self.range_of(n))
        code = 'A%dC%X' % (3 - (fc == 6), n - 0x120) if 0x120 <= n < 0x130 else {0xE1: 'HI', 0xE2: 'DT', 0xE3: 'PT'}.get(n)
        if fc == 4 or not code:
            return None
        signed = signed16(value)
        if fc == 6:
            tail = 'T%02X' % (value & 0xFF) if code[0] == 'A' else '%02X' % value if code == 'PT' else '%+07.2f' % (signed / 100)
            return self.temperature_alarm('', code + tail) == '!'
        reply = self.temperature_alarm('', {'HI': 'RH'}.get(code, code))[1:]
        return int(reply, 16) if code[0] in 'AP' else int(round(float(reply) * 100)) & 0xFFFF

    def power_on_safe(self, aa, rest):
        """~AA4 / ~AA5PPSS the outputs' power-on and safe values; ~AA4P / ~AA5P the power-on
        value alone, ~AA5P taking the present outputs."""
        ps = self.settings.get('PS', '0000')
        if rest == '4':
            return '!%s%s' % (aa, ps)
        if rest[:1] == '5' and len(rest) == 5:
            self.settings['PS'] = rest[1:]
            return '!' + aa
        if rest == '4P':
            return '!%s%s00' % (aa, ps[:2])
        if rest == '5P':
            self.settings['PS'] = '%02X%s' % (self.do & 0xFF, ps[2:])
            return '!' + aa
        return None

    def di_alarm(self, aa, rest):
        """The LC131's input alarms: mode (@AADA, @AAEAM, @AAEAL), the inputs that raise an
        alarm (@AAAD[hh]) or a short-circuit alarm (@AAAS[hh]), the state (@AADI: mode,
        short-circuit and alarm bits as two decimal digits each) and @AACA clearing the
        latch. An enabled input that is on is in alarm; no input is short-circuited."""
        if rest in ('DA', 'EAM', 'EAL'):
            self.settings['DIM'] = {'DA': 0, 'EAM': 1, 'EAL': 2}[rest]
            return '!' + aa
        if rest[:2] in ('AD', 'AS') and len(rest) in (2, 4):
            if len(rest) == 4:
                self.settings[rest[:2]] = rest[2:]
                return '!' + aa
            return '!' + aa + self.settings.get(rest[:2], '00')
        mode = self.settings.get('DIM', 0)
        now = self.di() & int(self.settings.get('AD', '00'), 16) if mode else 0
        latched = self.settings.get('DIL', 0) | now if mode == 2 else now
        if rest == 'CA':
            self.settings['DIL'] = now
            return '!' + aa
        if rest == 'DI':
            self.settings['DIL'] = latched
            return '!%s%d%02d%02d' % (aa, mode, 0, latched)
        return None

    def temperature_alarm(self, aa, rest):
        """The smart controllers' temperature settings: offset per input (@AAA2CnThh,
        @AAA3Cn), alarm limits (@AAHI+nnn.nn, @AALO..., read by @AARH, @AARL), alarm range
        (@AADT[+nnn.nn]) and relay protect time (@AAPT[hh])."""
        m = re.match(r'^A2C([0-9A-F])T([0-9A-F]{2})$', rest)
        if m:
            self.settings['TOF' + m.group(1)] = m.group(2)
            return '!' + aa
        m = re.match(r'^A3C([0-9A-F])$', rest)
        if m:
            return '!' + aa + self.settings.get('TOF' + m.group(1), '00')
        m = re.match(r'^(HI|LO|DT|PT)(.*)$', rest)
        if m and rest not in ('HI', 'LO'):
            key = m.group(1)
            if m.group(2):
                self.settings['SC' + key] = m.group(2)
                return '!' + aa
            return '!' + aa + self.settings.get('SC' + key, {'DT': '+000.50', 'PT': '0A'}[key])
        if rest in ('RH', 'RL'):
            return '!' + aa + self.settings.get('SC' + {'RH': 'HI', 'RL': 'LO'}[rest], {'RH': '+026.00', 'RL': '+000.00'}[rest])
        return None

    def ai_alarm(self, aa, rest):
        """The AI alarm panels: a high and a low alarm per input, each with a mode (0 off, 1
        momentary, 2 latch), a limit and the output it switches on (@AAHI+lllllllCnMOd or LO,
        read by @AARHCn / @AARLCn, off by @AADHCn / @AADLCn, latch cleared by @AACHCn /
        @AACLCn). @AARAO gives the inputs whose high and low alarm is on, @AAROOd the inputs
        whose alarms switch output d, @AADI the outputs (written or switched by an alarm) and
        the inputs."""
        if not hasattr(self, 'alarms'):
            self.alarms, self.alarm_on = {}, {}
        m = re.match(r'^(HI|LO)([+-][0-9.]+)C([0-9A-F])([ML])O([0-9A-F])$', rest)
        if m:
            side, ch = m.group(1)[0], int(m.group(3), 16)
            self.alarms[(side, ch)] = ({'M': 1, 'L': 2}[m.group(4)], m.group(2)[:7].ljust(7, '0'), int(m.group(5), 16))
            self.alarm_on[(side, ch)] = False
            return '!' + aa
        m = re.match(r'^([RDC])([HL])C([0-9A-F])$', rest)
        if m:
            op, key = m.group(1), (m.group(2), int(m.group(3), 16))
            mode, limit, out = self.alarms.get(key, (0, '+00.000', 0))
            if op == 'R':
                return '!%s%s%dO%X' % (aa, limit, mode, out)
            if op == 'D':
                self.alarms[key] = (0, limit, out)
            self.alarm_on[key] = False
            return '!' + aa
        on = self.alarms_on()
        if rest == 'RAO':
            return '!%s%02X%02X' % (aa, self.mask(on, 'H'), self.mask(on, 'L'))
        m = re.match(r'^ROO([0-9A-F])$', rest)
        if m:
            out = int(m.group(1), 16)
            drives = dict((k, v[0] > 0 and v[2] == out) for k, v in self.alarms.items())
            return '!%s%02X%02X' % (aa, self.mask(drives, 'H'), self.mask(drives, 'L'))
        if rest == 'DI':
            switched = 0
            for key, is_on in on.items():
                if is_on:
                    switched |= 1 << self.alarms[key][2]
            return '!%s%02X%02X' % (aa, (self.do | switched) & 0xFF, self.di())
        return None

    def alarms_on(self):
        """Which alarms are on now: an enabled alarm whose input is beyond its limit; a latched
        one stays on until its latch is cleared."""
        for key, (mode, limit, out) in self.alarms.items():
            value = self.ai(key[1])
            beyond = value > float(limit) if key[0] == 'H' else value < float(limit)
            self.alarm_on[key] = mode > 0 and (beyond or (mode == 2 and self.alarm_on.get(key, False)))
        return dict(self.alarm_on)

    @staticmethod
    def mask(flags, side):
        return sum(1 << ch for (s, ch), flag in flags.items() if s == side and flag)

    # ---------------- leakage detectors, five-channel monitor ----------------
    def leakage_or_monitor(self, lead, aa, rest):
        """The leakage detectors (LC291, iSN101), the LC305's five inputs and the smart
        controllers' (LC104, SC4104, SC6104) temperature; None for a command they do not play
        here."""
        if self.id.startswith('LC305') and lead == '#' and len(rest) == 1:
            return '>%+07.3f' % self.ai(int(rest, 16))
        if self.id.startswith(('LC104', 'SC41', 'SC61')):
            return self.smart_temperature(lead, aa, rest)
        if self.id.startswith(('LC291', 'iSN101')):
            return self.leakage(lead, aa, rest)
        return None

    def leakage(self, lead, aa, rest):
        """A leakage detector: its sensing cable reads LEAK_KOHM; a leak is a resistance below
        the threshold that the threshold index picks from LEAK_TABLE. The leak alarm (channel 0)
        and the open-wire alarm (channel 1; the cable is never open) have a mode (@AADACn,
        @AAEAMCn, @AAEALCn, read by @AARACn); an alarm that is on switches the output on, a
        latched one stays on until @AACLCn. @AALT[hh] the threshold index (@AALTV the one in
        force, the same), @AABA[hh] the beeper time, @AARAO the alarms that are on (low-alarm
        byte: bit 0 leak, bit 1 open wire), @AADI the leak alarm mode, the output and the
        sound-off button (never pressed), @AADOhh the output."""
        if lead == '#' and rest in ('', '0'):
            return '>%+07.2f' % LEAK_KOHM
        if lead != '@':
            return None
        on = self.leak_alarms()
        m = re.match(r'^(RAC|DAC|EAMC|EALC|CLC)([01])$', rest)
        if m:
            code, ch = m.group(1), int(m.group(2))
            if code == 'RAC':
                return '!%s%d' % (aa, self.alarm_mode.get(ch, 0))
            if code == 'CLC':
                self.leak_latched[ch] = False
            else:
                self.alarm_mode[ch] = {'DAC': 0, 'EAMC': 1, 'EALC': 2}[code]
                self.leak_latched[ch] = False
            self.leak_alarms()
            return '!' + aa
        m = re.match(r'^(LT|BA)([0-9A-F]{2})?$', rest)
        if m:
            if m.group(2):
                self.settings[m.group(1)] = m.group(2)
                self.leak_alarms()
                return '!' + aa
            return '!' + aa + self.settings.get(m.group(1), '0A')
        if rest == 'LTV':
            return '!' + aa + self.settings.get('LT', '0A')
        if rest == 'RAO':
            return '!%s00%02X' % (aa, on[0] | on[1] << 1)
        if rest == 'DI':
            return '!%s%d%02X00' % (aa, self.alarm_mode.get(0, 0), (self.do | on[0] | on[1]) & 0xFF)
        if rest[:2] == 'DO' and len(rest) == 4:
            self.do = int(rest[2:], 16)
            return '!' + aa
        return None

    def smart_temperature(self, lead, aa, rest):
        """A smart controller's temperature input n (#AAn): 25.2 C moved by its offset (set by
        @AAA2CnThh in tenths of a degree, one signed byte), in the display format set by ~AADC
        or ~AADF (read by ~AAD: 0 Celsius, 1 Fahrenheit); and its outputs and inputs (@AADI)."""
        if lead == '@' and rest == 'DI':
            return '>%02X%02X' % (self.do & 0xFF, self.di())
        if lead == '#' and len(rest) == 1 and rest in '0123456789ABCDEF':
            tenths = int(self.settings.get('TOF' + rest, '00'), 16)
            t = 25.2 + (tenths - 256 if tenths > 127 else tenths) / 10.0
            if self.settings.get('DF', 'C') == 'F':
                t = t * 1.8 + 32
            return '>%+07.2f' % t
        if lead == '~' and rest in ('D', 'DC', 'DF'):
            if rest == 'D':
                return '!%s%d' % (aa, self.settings.get('DF', 'C') == 'F')
            self.settings['DF'] = rest[1]
            return '!' + aa
        return None

    def leak_alarms(self):
        """Which of the leak and open-wire alarms are on now: an enabled alarm whose condition
        holds, or a latched one not yet cleared."""
        if not hasattr(self, 'leak_latched'):
            self.leak_latched = [False, False]
        index = min(int(self.settings.get('LT', '0A'), 16), len(LEAK_TABLE) - 1)
        now = [LEAK_KOHM < LEAK_TABLE[index], False]
        for ch in (0, 1):
            mode = self.alarm_mode.get(ch, 0)
            self.leak_latched[ch] = mode == 2 and (now[ch] or self.leak_latched[ch])
            now[ch] = mode > 0 and (now[ch] or self.leak_latched[ch])
        return [int(x) for x in now]

    def count(self, ch):
        """A counter counts a pulse every 10 ms since the stand-in started or it was cleared; a
        lighting controller's counts its input's rises (written outputs, see dcon) since then."""
        if self.id.startswith('LC'):
            return sum(1 for c, t in self.rises if c == ch and t >= self.counts.get(ch, 0))
        return int((time.time() - self.counts.get(ch, self.started)) * 100)

    # ---------------- counter/frequency modules (7080 family) ----------------
    def cf(self):
        """A counter/frequency module's state, made on its first command (type 50, counter
        mode): per channel a preset, a maximum, whether it counts, the pulses counted until it
        last started counting, and an alarm limit; the gate mode, input signal, trigger levels
        (tenths of a volt), minimum widths (us) and filter; the alarm mode and status and the
        outputs latched by an alarm."""
        if not hasattr(self, 'cfs'):
            self.type_code = 0x50
            self.cfs = {'ff': 0, 'preset': [0, 0], 'max': [0xFFFFFFFF] * 2, 'limit': [0xFFFFFFFF] * 2,
                        'on': [True, True], 'held': [0, 0], 'since': [self.started] * 2,
                        'gate': 2, 'signal': 0, 'level': {'L': 8, 'H': 24}, 'width': {'L': 2, 'H': 2},
                        'filter': 1, 'amode': 0, 'astatus': 0, 'latched': 0}
        return self.cfs

    def pulses(self, ch):
        """The pulses channel ch has counted: its input gets 100 pulses a second (as the digital
        inputs' counters count), counted while the channel is enabled."""
        s = self.cf()
        return s['held'][ch] + (int((time.time() - s['since'][ch]) * 100) if s['on'][ch] else 0)

    def set_counting(self, ch, on, clear=False):
        s = self.cf()
        s['held'][ch] = 0 if clear else self.pulses(ch)
        s['since'][ch] = time.time()
        s['on'][ch] = on

    def cf_value(self, ch):
        """What channel ch reads: in frequency mode (type 51) its input's 100 Hz, else its count
        from the preset, starting again from 0 after the maximum."""
        s = self.cf()
        if self.type_code == 0x51:
            return 100
        return (s['preset'][ch] + self.pulses(ch)) % (s['max'][ch] + 1)

    def cf_outputs(self):
        """The two outputs. In alarm mode 0 an output whose channel's alarm is enabled is on
        while the channel reads at or above its limit; in mode 1 with the alarm on, output 0
        and 1 are on while channel 0 reads at or above the high and the high-high limit,
        and stay on once reached when the alarm latches (until @AACA). Others are as written."""
        s = self.cf()
        out = self.do & 3
        if s['amode'] == 0:
            for ch in (0, 1):
                if s['astatus'] >> ch & 1:
                    out = out & ~(1 << ch) | int(self.cf_value(ch) >= s['limit'][ch]) << ch
        elif s['astatus']:
            v = self.cf_value(0)
            out = int(v >= s['limit'][0]) | int(v >= s['limit'][1]) << 1
            if s['astatus'] == 2:
                s['latched'] |= out
                out = s['latched']
        return out

    def set_alarm(self, code, arg):
        """@AADA/@AAEA: in mode 0 disable or enable channel arg's alarm; in mode 1 disable the
        alarm, or enable it momentary (M) or latched (L)."""
        s = self.cf()
        if s['amode'] == 0 and arg in ('0', '1'):
            bit = 1 << int(arg)
            s['astatus'] = s['astatus'] | bit if code == 'E' else s['astatus'] & ~bit
        elif s['amode'] == 1 and (code, arg) in (('D', ''), ('E', 'M'), ('E', 'L')):
            s['astatus'] = {'': 0, 'M': 1, 'L': 2}[arg]
            s['latched'] = 0
        else:
            return False
        return True

    def counter_dcon(self, aa, lead, rest):
        """A counter/frequency module's DCON commands; None for those every module answers."""
        s = self.cf()
        ok = '!' + aa
        if lead == '#' and rest in ('0', '1'):
            return '>%08X' % self.cf_value(int(rest))
        if lead == '%' and len(rest) == 8:
            s['ff'] = int(rest[6:], 16) & 0xBF  # the gate time (bit 2); the checksum bit is the line's
            return None
        if lead == '$':
            if rest == '2':
                return '!%s%02X%02X%02X' % (aa, self.type_code, self.baud_code, s['ff'] | (0x40 if self.checksum else 0))
            if 'D' in self.id and (re.match(r'^8[012]?$', rest) or rest[:1] == '9'):
                # the display of the 7080D and 7080BD: $AA8[n] its mode (channel 0, 1 or the host's
                # data), $AA9[data] the host's data
                i = int(rest[0]) - 8
                if len(rest) == 1:
                    return ok + str(self.led[i])
                self.led[i] = int(rest[1]) if i == 0 else rest[1:]
                return ok
            m = re.match(r'^([356])([01])([0-9A-F]*)$', rest)
            if m:
                code, ch, val = m.group(1), int(m.group(2)), m.group(3)
                if code == '3' and len(val) in (0, 8):
                    if val:
                        s['max'][ch] = int(val, 16)
                    return ok + ('' if val else '%08X' % s['max'][ch])
                if code == '5' and len(val) <= 1:
                    if val:
                        self.set_counting(ch, val != '0')
                    return ok + ('' if val else '%d' % s['on'][ch])
                if code == '6' and val == '':
                    self.set_counting(ch, s['on'][ch], clear=True)
                    return ok
            m = re.match(r'^(A|B|4|1L|1H|0L|0H)([0-9]*)$', rest)
            if m:
                code, val = m.groups()
                key, form = {'A': ('gate', '%d'), 'B': ('signal', '%d'), '4': ('filter', '%d'),
                             '1': ('level', '%02d'), '0': ('width', '%05d')}[code[0]]
                width = len(form % 0)
                if val and len(val) != width:
                    return None
                if len(code) == 2:
                    if val:
                        s[key][code[1]] = int(val)
                    return ok + ('' if val else form % s[key][code[1]])
                if val:
                    s[key] = int(val)
                return ok + ('' if val else form % s[key])
        if lead == '~' and re.match(r'^A[01]?$', rest):
            if rest == 'A':
                return ok + '%d' % s['amode']
            s['amode'], s['astatus'], s['latched'] = int(rest[1]), 0, 0
            return ok
        if lead == '@':
            m = re.match(r'^(G|P)([01])([0-9A-F]{8})?$', rest)
            if m and (m.group(1) == 'G') == (m.group(3) is None):
                ch = int(m.group(2))
                if m.group(3):
                    s['preset'][ch] = int(m.group(3), 16)
                    return ok
                return ok + '%08X' % s['preset'][ch]
            m = re.match(r'^(PA|SA|RP|RA)([0-9A-F]{8})?$', rest)
            if m and (m.group(1)[0] == 'R') == (m.group(2) is None):
                ch = 0 if m.group(1) in ('PA', 'RP') else 1
                if m.group(2):
                    s['limit'][ch] = int(m.group(2), 16)
                    return ok
                return ok + '%08X' % s['limit'][ch]
            if re.match(r'^DO[0-9A-F]{2}$', rest):
                self.do = int(rest[2:], 16)
                return ok
            if rest == 'DI':
                return ok + '%X%02X' % (s['astatus'], self.cf_outputs())
            if rest[:2] in ('DA', 'EA') and self.set_alarm(rest[0], rest[2:]):
                return ok
            if rest == 'CA':
                s['latched'] = 0
                return ok
        return None

    def cf_reg(self, n):
        """A counter/frequency module's holding register n: the values (0-3), maximums (64-67),
        presets (96-99) and alarm limits (128-131), low word first; the minimum widths (160,
        161) and trigger levels (162, 163)."""
        s = self.cf()
        if n < 4:
            return self.cf_value(n // 2) >> 16 * (n % 2) & 0xFFFF
        for base, key in ((64, 'max'), (96, 'preset'), (128, 'limit')):
            if base <= n < base + 4:
                return s[key][(n - base) // 2] >> 16 * (n % 2) & 0xFFFF
        if 160 <= n < 164:
            return s['width' if n < 162 else 'level']['LH'[n % 2]]
        return self.holding.get(n, 0)

    def cf_set_reg(self, n, value):
        s = self.cf()
        for base, key in ((64, 'max'), (96, 'preset'), (128, 'limit')):
            if base <= n < base + 4:
                ch, shift = (n - base) // 2, 16 * (n % 2)
                s[key][ch] = s[key][ch] & ~(0xFFFF << shift) | value << shift
                return
        if 160 <= n < 164:
            s['width' if n < 162 else 'level']['LH'[n % 2]] = value
        else:
            self.holding[n] = value

    def cf_coil(self, n):
        """Coil n: the outputs (0, 1), the input signal (128, 129: channel 0, 1 photo), gate mode
        (130, 131), counting (134, 135), alarm status (136, 137), filter (138), alarm mode
        (139), gate time (141) and display mode (142)."""
        s = self.cf()
        if n < 2:
            return self.cf_outputs() >> n & 1
        signal = {0: 0, 1: 3, 2: 2, 3: 1}[s['signal'] & 3]
        status = {0: 0, 1: 1, 2: 3}.get(s['astatus'], 0) if s['amode'] else s['astatus']
        bits = {128: signal, 130: s['gate'], 136: status}
        if n in (129, 131, 137):
            return bits[n - 1] >> 1 & 1
        if n in bits:
            return bits[n] & 1
        if n in (134, 135):
            return int(s['on'][n - 134])
        if n in (138, 139, 141, 142):
            return {138: s['filter'], 139: s['amode'], 141: s['ff'] >> 2, 142: self.led[0]}[n] & 1
        return self.coil(n)

    def cf_set_coil(self, n, on):
        s = self.cf()
        bit = int(bool(on))
        if n < 2:
            self.set_coil(n, on)
        elif n in (128, 129):
            bits = {0: 0, 1: 3, 2: 2, 3: 1}[s['signal'] & 3] & ~(1 << n - 128) | bit << n - 128
            s['signal'] = {0: 0, 3: 1, 2: 2, 1: 3}[bits]
        elif n in (130, 131):
            s['gate'] = s['gate'] & ~(1 << n - 130) | bit << n - 130
        elif n in (132, 133) and on:
            self.set_counting(n - 132, s['on'][n - 132], clear=True)
        elif n in (134, 135):
            self.set_counting(n - 134, bool(on))
        elif n in (136, 137):
            raw = ({0: 0, 1: 1, 2: 3}.get(s['astatus'], 0) if s['amode'] else s['astatus']) & ~(1 << n - 136) | bit << n - 136
            s['astatus'] = {0: 0, 1: 1, 3: 2}.get(raw, 1) if s['amode'] else raw
        elif n == 138:
            s['filter'] = bit
        elif n == 139:
            s['amode'], s['astatus'], s['latched'] = bit, 0, 0
        elif n == 140 and on:
            s['latched'] = 0
        elif n == 141:
            s['ff'] = s['ff'] & ~4 | bit << 2
        elif n == 142:
            self.led[0] = bit
        else:
            self.set_coil(n, on)

    def counter_modbus(self, fc, data):
        """A counter/frequency module's Modbus reads and writes of its registers and coils; None
        for the requests every module answers."""
        self.cf()
        def words(b):
            return [b[i] << 8 | b[i + 1] for i in range(0, len(b), 2)]
        if fc in (1, 2, 3) and len(data) == 4:
            start, count = words(data)
            if fc == 3:
                return bytes([fc, 2 * count]) + b''.join(self.cf_reg(start + i).to_bytes(2, 'big') for i in range(count))
            if fc == 2 and not 128 <= start < 130:
                return None
            out = bytearray((count + 7) // 8)
            for i in range(count):
                out[i // 8] |= self.cf_coil(start + i) << (i % 8)
            return bytes([fc, len(out)]) + bytes(out)
        if fc in (5, 6) and len(data) == 4:
            n, value = words(data)
            self.cf_set_coil(n, data[2] == 0xFF) if fc == 5 else self.cf_set_reg(n, value)
            return bytes([fc]) + data
        if fc in (15, 16) and len(data) >= 5:
            start, count = words(data[:4])
            for i in range(count):
                if fc == 15:
                    self.cf_set_coil(start + i, (data[5 + i // 8] >> (i % 8)) & 1)
                else:
                    self.cf_set_reg(start + i, words(data[5 + 2 * i:7 + 2 * i])[0])
            return bytes([fc]) + data[:4]
        return None

    # ---------------- analog modules ----------------
    def analog_state(self):
        """What an analog module keeps besides its readings and outputs."""
        self.ff = 0
        self.thermistor = thermistor(self.id)
        if self.thermistor:
            self.type_code = 0x00
        elif self.kind == 'O':  # -10 to +10 V, or 0 to 10 V where the model's window offers no 33h
            self.type_code = 0x32 if self.id in ('7021', '7021P', '7022', '87026', 'LC221', 'LC223', '87028V') else 0x33
        elif 'H17' in self.id:  # the 7H17s: 4 to 20 mA, the one type code their window gives them
            self.type_code = 0x07
        elif self.id == '7017HL':  # -20 to +20 mA: its window offers 00-07 and 1A, not 08
            self.type_code = 0x06
        elif self.id.startswith(('LC104', 'SC41', 'SC61')):  # Pt100 -100 to +100 C, the one their window gives them
            self.type_code = 0x20
        self.ranges = {}          # input channel -> type code ($AA7CiRrr)
        self.enabled = (1 << self.channels) - 1
        self.alarm = 0            # 0 disabled, 1 momentary, 2 latch
        self.alarm_limits = {}    # ('H' or 'L', channel or -1) -> limit
        self.latched = 0
        self.led = [1, '']        # display mode and the host's data
        self.unit = 'C'
        self.ao_power_on, self.ao_safe = {}, {}
        self.ao_range = {}        # output channel -> [type code, slew rate]
        self.temps = {ch: 25.0 + 0.5 * ch for ch in range(self.channels)}

    def temperature(self, ch):
        """A thermistor channel's temperature (kept in Celsius) in the unit set with ~AADC/F."""
        t = self.temps.get(ch, 25.0)
        return t * 1.8 + 32 if self.unit == 'F' else t

    def range_of(self, ch):
        return self.ranges.get(ch, 0x60 if self.thermistor else 0x08 if self.kind == 'O' else self.type_code)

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
            out = self.analog_output(aa, lead, rest, hexdigits)
            inputs = '$#' if self.id == 'XV310' else '$' if '026' in self.id else ''
            if out is not None or lead not in inputs:
                return out  # an AO module with inputs (87026P, XV310) answers their commands below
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
        m = re.match(r'^([67])((?:[+-][0-9.]{6}){2})?$', rest) if lead == '@' and self.id.startswith('7016') else None
        if m:  # a 7016's linear map: @AA6 reads or sets the source range, @AA7 the target range
            low, high = RANGES.get(self.type_code, (-10, 10))
            values = m.group(2)
            if values and m.group(1) == '6' and not low <= float(values[:7]) <= float(values[7:]) <= high:
                return '?' + aa
            if values:
                self.settings['LM' + m.group(1)] = values
                return '!' + aa
            return '!' + aa + self.settings.get('LM' + m.group(1), '%+07.3f%+07.3f' % (low, high))
        if lead == '@' and ('17Z' in self.id or '17D' in self.id) and rest in ('S', 'S0', 'S1'):
            # a 7017Z's/7017D's inputs: differential (@AAS0) or twice as many single-ended (@AAS1)
            if rest == 'S':
                return '!%s%s' % (aa, self.settings.get('S', '0'))
            self.settings['S'] = rest[1]
            self.channels = (10 if '17Z' in self.id else 8) * (1 + int(rest[1]))
            self.enabled = (1 << self.channels) - 1
            return '!' + aa
        reply = self.thermistor_setting(lead, aa, rest) if self.thermistor else None
        if reply or lead == '@':
            return reply or self.analog_alarm(aa, rest)
        return None

    def thermistor_setting(self, lead, aa, rest):
        """A thermistor module's settings, read back as set: a channel's temperature offset
        (@AAA2CnThh, read by @AAA3Cn), the values A, B and C of the user-defined curves T70-T77
        (@AASxTttChhhhhhhh, read by @AAGxTtt) and the response delay (~AARDhh, ~AARD)."""
        if lead == '~' and rest[:2] == 'RD':
            key, value, default = 'RD', rest[2:], '00'
        elif lead == '@' and re.match(r'^A[23]C[0-9A-F](T[0-9A-F]{2})?$', rest):
            key, value, default = 'TOF' + rest[3], rest[5:], '00'
        elif lead == '@' and re.match(r'^[SG][ABC]T7[0-7](C[0-9A-F]{8})?$', rest):
            key, value, default = 'U' + rest[1:5], rest[6:], '00000000'
        else:
            return None
        if value:
            self.settings[key] = value
            return '!' + aa
        return '!' + aa + self.settings.get(key, default)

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
        m = re.match(r'^D(H|L)C([0-9A-F]{1,2})$', rest)
        if m:  # a channel's high or low alarm off
            self.alarm_limits.pop((m.group(1), int(m.group(2), 16)), None)
            return '!' + aa
        m = re.match(r'^R(H|L)(?:C([0-9A-F]{1,2}))?$', rest)
        if m:
            ch = int(m.group(2), 16) if m.group(2) else -1
            low, high = RANGES.get(self.range_of(max(ch, 0)), (-10, 10))
            return '!%s%+07.3f' % (aa, self.alarm_limits.get((m.group(1), ch), high if m.group(1) == 'H' else low))
        if rest == 'DI':
            return '!%s%d%02X%02X' % (aa, self.alarm, self.alarm_outputs(), self.di() & 0xFF)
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

    def write_output(self, aa, ch, value):
        """#AAN(data) in engineering units: a value beyond the channel's range is refused (?AA)
        and the output stays as it was."""
        low, high = RANGES.get(self.out_range(ch), (-10, 10))
        if not low <= value <= high:
            return '?' + aa
        self.ao[ch] = value
        return '>'

    def analog_output(self, aa, lead, rest, hexdigits):
        """Outputs: #AAN(data) in the data format, $AA6N the last output and $AA8N the output
        read back, $AA4N / ~AA5N take the present output as power-on / safe value, $AA7N /
        ~AA4N read them, $AA9N(TS) a channel's range and slew rate."""
        if self.id.startswith('7021'):  # one output: #AA(data), $AA6, ~AA4, ... with no channel digit
            if lead == '#':
                return self.write_output(aa, 0, from_count(int(rest, 16) << 4, self.out_range(0)) if len(rest) == 3 else float(rest))
            rest += '0' if len(rest) == 1 else ''
        ch = int(rest[1], 16) if len(rest) > 1 and rest[1] in '0123456789ABCDEF' else 0
        if lead == '#' and len(rest) == 5 and hexdigits:
            ch = int(rest[0], 16)
            self.ao[ch] = from_count(int(rest[1:], 16), self.out_range(ch))
            return '>'
        if lead == '$' and len(rest) == 2 and rest[0] in '68':
            return '!' + aa + self.formatted(self.ao.get(ch, 0.0), self.out_range(ch))
        if lead == '$' and len(rest) == 2 and rest[0] == '4':
            self.ao_power_on[ch] = self.ao.get(ch, 0.0)
            return '!' + aa
        if lead == '$' and len(rest) == 2 and rest[0] == '7':
            return '!' + aa + self.formatted(self.ao_power_on.get(ch, 0.0), self.out_range(ch))
        if lead == '~' and len(rest) == 2 and rest[0] == '5':
            self.ao_safe[ch] = self.ao.get(ch, 0.0)
            return '!' + aa
        if lead == '~' and len(rest) == 2 and rest[0] == '4':
            return '!' + aa + self.formatted(self.ao_safe.get(ch, 0.0), self.out_range(ch))
        if lead == '$' and rest[:1] == '9' and hexdigits:
            if len(rest) == 2:
                tt, slew = self.ao_range.get(ch, [self.type_code, 0])
                if self.id == '87026P':  # the whole code, two digits
                    return '!%s%02X%X' % (aa, self.out_range(ch), slew)
                return '!%s%X%X' % (aa, tt % 48 & 0xF, slew)
            if len(rest) in (4, 5):
                self.ao_range[ch] = [int(rest[2:-1], 16), int(rest[-1], 16)]
                return '!' + aa
        return None

    # ---------------- Modbus RTU ----------------
    def modbus(self, fc, data):
        reply = self.counter_modbus(fc, data) if self.kind == 'C' else None
        if reply is not None:
            return reply
        def words(b):
            return [b[i] << 8 | b[i + 1] for i in range(0, len(b), 2)]
        reply = self.dio_modbus(fc, data) if self.kind == 'D' and self.dio else None
        reply = self.lc_modbus(fc, data) if self.id.startswith(('LC1', 'SC')) else reply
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
            regs = [self.reg(start + i) if fc == 3 or self.kind == 'L' else self.input_register(start + i) for i in range(count)]
            return bytes([fc, 2 * count]) + b''.join(r.to_bytes(2, 'big') for r in regs)
        if fc == 5 and len(data) == 4:
            self.set_coil(words(data)[0], data[2] == 0xFF)
            return bytes([fc]) + data
        if fc == 6 and len(data) == 4:
            self.set_reg(*words(data))
            return bytes([fc]) + data
        if fc == 15 and len(data) >= 5:
            start, count = words(data[:4])
            for i in range(count):
                self.set_coil(start + i, (data[5 + i // 8] >> (i % 8)) & 1)
            return bytes([fc]) + data[:4]
        if fc == 16 and len(data) >= 5:
            start, count = words(data[:4])
            for i, r in enumerate(words(data[5:5 + 2 * count])):
                self.set_reg(start + i, r)
            return bytes([fc]) + data[:4]
        if fc == 0x46 and data[:1] == b'\x07' and len(data) == 3:  # the type code (channel in data[2])
            return bytes([fc, 7, self.range_of(data[2]) if self.thermistor else self.type_code])
        if fc == 0x46 and data[:1] in (b'\x00', b'\x07'):
            text = self.id if data[0] == 0 else self.firmware
            return bytes([fc, data[0]]) + text.encode('ascii') + b'\x00'
        return bytes([fc | 0x80, 1])

    def input_register(self, n):
        """Input register n: a data logger's reading n as its window reads it (times 100 where
        it divides by 100) and at 0x36A its logger status (as @AADLS, from the sample mode, start
        and end time its DCON commands keep), as a motion sensor's light level; an analog module's input n as a count of the channel's range,
        another module's as a count of +-10 V."""
        if self.id.startswith(('LC291', 'iSN101')) and n == 0:  # the cable in tenths of a kOhm
            return int(round(LEAK_KOHM * 10))
        if self.id.startswith('LC305'):  # the inputs in thousandths, as its window divides them
            return int(round(self.ai(n) * 1000)) & 0xFFFF
        if not self.id.startswith(('DL', 'CL', 'PIR')):
            return to_count(self.ai(n), self.range_of(n)) if self.kind in 'AO' else self.count_of(self.ai(n))
        if n == 0x36A:
            logger = [self.settings.get(code, SENSOR_SETTINGS[code]) for code in ('DLC', 'DLB', 'DLE')]
            return self.log_status(int(logger[0]), logger[1], logger[2])
        if n and self.layout_of(n - 1) == 'LUX':  # the light reads as 32 bits, low word first
            return 0
        value = self.ai(n) * (100 if self.layout_of(n) in HUNDREDTHS else 1)
        return int(round(value)) & 0xFFFF

    def reg(self, n):
        """Holding register n; an analog input's alarm limits of channel ch are E0h + ch (high) and
        E8h + ch (low), in whole units, the limits that @AAHI/@AALO set over DCON (see limit_key);
        60h the counter of a 7012's input (@AARE); 1EEh its LED display's mode ($AA8); an XV310's
        output ch's type code is 1A0h + ch and its slew rate 120h + ch, as $AA9N gives and sets them."""
        if self.kind == 'A' and n == 0x1EE:
            return self.led[0]
        if self.kind == 'A' and self.dio and n == 0x60:
            return self.count(0) % 65536
        if self.id == 'XV310' and 0x1A0 <= n < 0x1B0:
            return self.out_range(n - 0x1A0) % 48
        if self.id == 'XV310' and 0x120 <= n < 0x130:
            return self.ao_range.get(n - 0x120, [self.type_code, 0])[1]
        if self.kind == 'A' and 0xE0 <= n < 0xF0:
            hl, ch = self.limit_key(n)
            low, high = RANGES.get(self.range_of(max(ch, 0)), (-10, 10))
            return int(self.alarm_limits.get((hl, ch), high if hl == 'H' else low)) & 0xFFFF
        if self.id.startswith(('LC291', 'iSN101')) and n in (1, 495, 0x1F0):  # index in force, index, beeper
            return int(self.settings.get('BA' if n == 0x1F0 else 'LT', '0A'), 16)
        if self.kind == 'O' and not self.id.startswith(('LC', 'XV')) and 0x40 <= n < 0x48:  # an output read back, in whole units as written
            return int(self.ao.get(n - 0x40, 0.0)) & 0xFFFF
        value = self.pir_point(n, False) if self.id.startswith('PIR') else self.panel_point(n, False) if self.id == '87026P' else self.logger_reg(n)
        return self.holding.get(n, 0) if value is None else value

    def limit_key(self, n):
        """The alarm limit at holding register n (E0h-EFh): channel ch's high (E0h + ch) or low
        (E8h + ch), or on a model with one pair of limits for the module (as its window reads
        them) the low at E0h and the high at E1h."""
        if self.id.startswith(('7011', '7012', '7013', '7014', '7016', '87016')) and n < 0xE2:
            return 'LH'[n & 1], -1
        return 'HL'[n >= 0xE8], n & 7

    def set_reg(self, n, value):
        if self.id == 'XV310' and 0x1A0 <= n < 0x1B0:
            self.ao_range[n - 0x1A0] = [value, self.ao_range.get(n - 0x1A0, [self.type_code, 0])[1]]
        elif self.id == 'XV310' and 0x120 <= n < 0x130:
            self.ao_range[n - 0x120] = [self.ao_range.get(n - 0x120, [self.type_code, 0])[0], value]
        elif self.kind == 'A' and 0xE0 <= n < 0xF0:
            self.alarm_limits[self.limit_key(n)] = float(signed16(value))
        elif self.kind == 'A' and n == 0x1EE:
            self.led[0] = value
        elif self.kind == 'O' and not self.id.startswith(('LC', 'XV')) and (n < 8 or 0x20 <= n < 0x28):  # output n (20h + n with inputs)
            self.write_output('%02X' % self.addr, n & 7, float(signed16(value)))
        elif self.id.startswith(('LC291', 'iSN101')) and n in (495, 0x1F0):
            self.leakage('@', '%02X' % self.addr, ('BA' if n == 0x1F0 else 'LT') + '%02X' % value)
        elif (self.pir_point(n, False, value) if self.id.startswith('PIR') else self.panel_point(n, False, value) if self.id == '87026P' else self.logger_reg(n, value)) is None:
            self.holding[n] = value

    def logger_reg(self, n, value=None):
        """A data logger's holding registers as the program's Modbus table and code put them: the
        offsets from 1C0h by model (DL-102x/103x, DL30x, CL201-203, CL211: CO2, humidity,
        temperature, CO, PM2.5, PM1, PM10, TVOC; CL212: CO2, PM2.5, humidity, temperature; CL204:
        HCHO, humidity, temperature, TVOC at 1C7h; DL110: humidity, temperature, light at 1C5h;
        DL120: light; DL10: temperature, humidity; humidity, temperature, HCHO and TVOC in
        hundredths), channel ch's high alarm limit at E0h + ch and low at E8h + ch (100h + ch
        above 8 channels; a DL110's and DL120's in hundredths, as their window writes and reads
        them), the buzzer time, backlight and auto baseline at 1F0h-1F2h, the logger's sample
        mode (36Bh), overwrite (36Ch), period (36Dh, h m s), start and end time (370h, 376h,
        year to second), the host watchdog's time (1E8h), the settings and limits its DCON
        commands keep. Reads register n, or writes it when value is given; None for a register
        it does not keep."""
        if not self.id.startswith(('DL', 'CL')):
            return None
        codes = ['C2', 'PO', 'HO', 'TO'] if self.id == 'CL212' else next((c for ids, c in (
            (('DL102', 'DL103', 'DL30', 'CL201', 'CL202', 'CL203', 'CL21'), ['C2', 'HO', 'TO', 'CO', 'PO', 'P1O', 'P10O', 'VO']),
            (('CL20',), ['H2', 'HO', 'TO', None, None, None, None, 'VO']), (('DL110',), ['HO', 'TO', None, None, None, 'LO']),
            (('DL120',), ['LO']), (('DL10',), ['TO', 'HO'])) if self.id.startswith(ids)), [])
        signed = value if value is None else signed16(value)
        if 0x1C0 <= n < 0x1C0 + len(codes) and codes[n - 0x1C0]:
            code = codes[n - 0x1C0]
            scale = 100 if code in ('HO', 'TO', 'H2', 'VO') else 1
            if value is None:
                return int(round(float(self.settings.get(code, SENSOR_SETTINGS[code])) * scale)) & 0xFFFF
            default = SENSOR_SETTINGS[code]
            self.settings[code] = '%+07.2f' % (signed / 100) if '.' in default else '%+0*d' % (len(default), round(signed / scale))
            return True
        for start, code, count, base in ((0x1F0, 'BA', 1, 16), (0x1F1, 'BL', 1, 16), (0x1F2, 'ABC', 1, 16),
                                         (0x36B, 'DLC', 1, 10), (0x36C, 'DLO', 1, 16), (0x36D, 'DLP', 3, 10),
                                         (0x370, 'DLB', 6, 10), (0x376, 'DLE', 6, 10)):
            if start <= n < start + count:  # the setting's digits, the first field taking what the others leave
                text = self.settings.get(code, SENSOR_SETTINGS[code])
                cut = [0] + [len(text) - 2 * (count - 1 - i) for i in range(count)]
                fields = [text[a:b] for a, b in zip(cut, cut[1:])]
                if value is None:
                    return int(fields[n - start], base)
                fields[n - start] = ('%0*X' if base == 16 else '%0*d') % (len(fields[n - start]), value)
                self.settings[code] = ''.join(fields)
                return True
        if n == 0x1E8:  # the host watchdog's time (tenths of a second), the VV of ~AA3EVV
            if value is None:
                return int(self.wdt[1:], 16)
            self.wdt = self.wdt[0] + '%0*X' % (len(self.wdt) - 1, value)
            return True
        scale = 100 if self.id.startswith(('DL110', 'DL120')) else 1
        for hl, base in (('H', 0xE0), ('L', 0x100 if len(self.layout()) > 8 else 0xE8)):
            if 0 <= n - base < len(self.layout()):
                if value is None:
                    return int(round(float(self.limits.get((hl, n - base), '+000.00')) * scale)) & 0xFFFF
                self.limits[(hl, n - base)] = '%+07.2f' % (signed / 100) if scale == 100 else '%+06d' % signed
                return True
        return None

    def logger_coil(self, n, on=None):
        """A data logger's alarm coils: channel ch's alarm enabled at 140h + ch and latched at
        150h + ch (160h + ch above 8 channels), the alarm mode its DCON commands keep (0 off,
        1 momentary, 2 latched). The alarms on (DL30x, CL203: low 120h + ch, high 130h + ch;
        CL21x low 122h + ch; DL-102x/103x low 2E0h + ch, high 2C0h + ch), where on clears that
        latch as @AACLCn/@AACHCn do, and coil 107h on
        clears every latch; the host watchdog enabled (104h); the alarm buzzer on by channel (from
        1C0h). Reads coil n, or writes it when on is given; None for a coil it does not keep."""
        if not self.id.startswith(('DL', 'CL')):
            return None
        hl, ch = 'LH'[n >= 0x130], n - (0x130 if n >= 0x130 else 0x122 if self.id.startswith('CL21') else 0x120)
        if self.id.startswith(('DL102', 'DL103')):
            hl, ch = 'HL'[n >= 0x2E0], n - (0x2E0 if n >= 0x2E0 else 0x2C0)
        if n == 0x107 or (n < 0x140 and self.id.startswith(('DL30', 'CL203', 'CL21')) or n >= 0x2C0 and self.id.startswith(('DL102', 'DL103'))) and 0 <= ch < len(self.layout()):
            if on is None:
                return int(n != 0x107 and (hl, ch) in self.sensor_alarms())
            if on:
                self.alarm_latch = self.sensor_alarms() - (self.alarm_latch if n == 0x107 else {(hl, ch)})
            return True
        if n in (0x103, 0x104):  # the host watchdog enabled (104h), the E of ~AA3EVV
            if on is None:
                return int(n == 0x104 and self.wdt[0] == '1')
            self.wdt = str(int(bool(on))) + self.wdt[1:] if n == 0x104 else self.wdt
            return True
        if 0x1C0 <= n < 0x1C0 + len(self.layout()):  # channel n - 1C0h's alarm buzzer on, a bit of @AABE's mask
            mask, bit = int(self.settings.get('BE', '0'), 16), 1 << (n - 0x1C0)
            if on is None:
                return int(bool(mask & bit))
            self.settings['BE'] = '%0*X' % (2 * ((len(self.layout()) + 7) // 8), mask | bit if on else mask & ~bit)
            return True
        latch = 0x160 if len(self.layout()) > 8 else 0x150
        for base in (0x140, latch):
            ch = n - base
            if 0 <= ch < len(self.layout()):
                mode = self.alarm_mode.get(ch, 0)
                if on is None:
                    return int(mode == 2) if base == latch else int(mode > 0)
                if base == 0x140:
                    self.alarm_mode[ch] = (mode or 1) if on else 0
                else:
                    self.alarm_mode[ch] = 2 if on else (1 if mode else 0)
                return True
        return None

    def analog_coil(self, n, on=None):
        """An analog input's coils, the state its DCON commands keep: the alarm outputs (20h + n),
        their safe (60h + n) and power-on values (C0h + n), the alarm enabled and latching (105h,
        106h; 107h on clears the latch; on a 7012 109h on clears its counter) and the temperature unit (10Ah: on for Fahrenheit, on a
        tTH8 off). Reads coil n, or writes it when on is given; None for a coil it does not keep."""
        fahrenheit = not self.id.startswith('tTH')
        ps = int(self.settings.get('PS', '0000'), 16)  # power-on byte, safe byte
        for base, shift in ((0xC0, 8), (0x60, 0)):
            if base <= n < base + 8:
                bit = 1 << (shift + n - base)
                if on is None:
                    return int(bool(ps & bit))
                self.settings['PS'] = '%04X' % (ps | bit if on else ps & ~bit)
                return True
        if on is None:
            if 0x20 <= n < 0x28:
                return (self.alarm_outputs() >> (n - 0x20)) & 1
            return {0x105: int(self.alarm > 0), 0x106: int(self.alarm == 2),
                    0x10A: int((self.unit == 'F') == fahrenheit)}.get(n)
        if n == 0x105:
            self.alarm, self.latched = (self.alarm or 1) if on else 0, 0
        elif n == 0x106:
            self.alarm, self.latched = (2 if on else 1) if self.alarm else 0, 0
        elif n == 0x107:
            self.latched = 0 if on else self.latched
        elif n == 0x109 and self.dio:  # clears the input's counter, as @AACE
            self.counts[0] = time.time() if on else self.counts.get(0, self.started)
        elif n == 0x10A:
            self.unit = 'F' if bool(on) == fahrenheit else 'C'
        else:
            return None
        return True

    def pir_point(self, n, coil, value=None):
        """A motion sensor's Modbus points, from the state its DCON commands keep: holding
        registers ON delay time (200h), sensitivity (1F1h) and light level threshold (1F2h), the
        indexes $AALC7C0, $AALCBC0 and $AALC5C0 keep; coils the relay (20h) and the alarm
        enabled and latched (105h, 106h) as analog_coil keeps them, the alarm on (130h, as
        @AARAO) and the buzzer mode $AALC9C0 keeps (bit 0 buzzer, bit 1 sensor output) as coils
        111h (sensor output) and 112h (buzzer), the PIR130's one coil 111h its buzzer. Reads
        point n, or writes it when value is given; None for a point it does not keep."""
        if coil and n in (0x20, 0x105, 0x106):
            return self.analog_coil(n, value)
        if coil and n == 0x130 and value is None:
            return self.alarm_outputs() & 1
        key = ('LC9C0' if n in (0x111, 0x112) else None) if coil else {0x200: 'LC7C0', 0x1F1: 'LCBC0', 0x1F2: 'LC5C0'}.get(n)
        if key is None:
            return None
        old, bit = int(self.settings.get(key, '00'), 16), 1 << ((n == 0x111) ^ self.id.startswith('PIR130'))
        if value is None:
            return int(bool(old & bit)) if coil else old
        self.settings[key] = '%02X' % ((old | bit if value else old & ~bit) if coil else value)
        return True

    def panel_point(self, n, coil, value=None):
        """An AI alarm panel's (87026P) Modbus points, from the alarms its DCON commands keep:
        coils the high and low alarm of input ch enabled (140h + ch, 148h + ch) and latching
        (150h + ch, 158h + ch), holding registers their limits in whole units (E0h + ch, E8h + ch)
        and the outputs they switch (140h + ch, 148h + ch); coils the alarms on, as @AARAO gives
        them (low 120h + ch, high 130h + ch, read only). Reads point n, or writes it when value
        is given; None for a point it does not keep."""
        base = n & ~0xF
        on = coil and value is None and base in (0x120, 0x130)
        if not on and base not in ((0x140, 0x150) if coil else (0xE0, 0x140)):
            return None
        if not hasattr(self, 'alarms'):
            self.alarms, self.alarm_on = {}, {}
        if on:
            return int(self.alarms_on().get(('LH'[base == 0x130], n - base), False))
        key = ('LH'[not n & 8], n & 7)
        mode, limit, out = self.alarms.get(key, (0, '+00.000', 0))
        if value is None:
            return (int(mode > 0) if base == 0x140 else int(mode == 2)) if coil else int(float(limit)) & 0xFFFF if base == 0xE0 else out
        if coil and base == 0x140:
            mode = (mode or 1) if value else 0
        elif coil:
            mode = (2 if value else 1) if mode else 0
        elif base == 0xE0:
            limit = '%+07.3f' % signed16(value)
        else:
            out = value
        self.alarms[key], self.alarm_on[key] = (mode, limit, out), False
        return True

    def leak_coil(self, n, on=None):
        """A leakage detector's coils, the state its DCON commands keep: the output (20h), the
        leak and open-wire alarms that are on (2E0h + ch), the alarm enabled (140h + ch) and
        latching (150h + ch), 107h on clears the latches, the safe (60h) and power-on (C0h) values. Reads coil n, or writes it when on is
        given; None for a coil it does not keep."""
        aa, now, ch = '%02X' % self.addr, self.leak_alarms(), n & 1
        mode = self.alarm_mode.get(ch, 0)
        if 0x60 <= n < 0x68 or 0xC0 <= n < 0xC8:  # the safe and power-on values, as over DCON
            return self.analog_coil(n, on)
        if on is None:
            return {0x20: (self.do | now[0] | now[1]) & 1, 0x2E0: now[0], 0x2E1: now[1], 0x140 + ch: int(mode > 0),
                    0x150 + ch: int(mode == 2)}.get(n)
        if n == 0x20:
            return self.leakage('@', aa, 'DO%02X' % int(bool(on)))
        if n == 0x107:
            return self.leakage('@', aa, 'CLC0') and self.leakage('@', aa, 'CLC1')
        if n in (0x140 + ch, 0x150 + ch) and (on or mode or n < 0x150):
            code = 'DAC' if not on and n < 0x150 else 'EALC' if on and n >= 0x150 or mode == 2 and n < 0x150 else 'EAMC'
            return self.leakage('@', aa, code + str(ch))
        return None

    def coil(self, n):
        value = self.leak_coil(n) if self.id.startswith(('LC291', 'iSN101')) else self.analog_coil(n) if self.kind == 'A' else self.pir_point(n, True) if self.id.startswith('PIR') else self.panel_point(n, True) if self.id == '87026P' else self.logger_coil(n)
        if value is not None:
            return value
        return (self.do >> n) & 1 if n < 8 else self.coils.get(n, 0)

    def set_coil(self, n, on):
        if self.id.startswith(('LC291', 'iSN101')) and self.leak_coil(n, on):
            return
        if self.kind == 'A' and self.analog_coil(n, on) or self.logger_coil(n, on) or self.id.startswith('PIR') and self.pir_point(n, True, on) or self.id == '87026P' and self.panel_point(n, True, on):
            return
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
        self.rises = []         # (input, time) of each rise of a module's wired inputs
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
        if lead == '@' and rest in ('DI', 'RE', 'CE'):  # an analog module's @AADI (alarm mode,
            # outputs, inputs) and the counter of its input 0 (@AARE reads it, @AACE clears it)
            if rest == 'CE':
                self.counts[0] = time.time()
                return '!' + aa
            return '!%s%d%02X%02X' % (aa, self.alarm, self.do, self.di()) if rest == 'DI' else '!%s%05d' % (aa, self.count(0) % 65536)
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
        if lead == '$' and re.match(r'^D([0-9A-F]{2})?$', rest):  # the DI enable mask: $AADhh sets it
            if len(rest) == 3:
                self.settings['DE'] = rest[1:]
                return '!' + aa
            return '!' + aa + self.settings.get('DE', 'FF')
        if lead == '~' and rest in ('4P', '4S'):
            return '!' + aa + hexw(self.power_on if rest == '4P' else self.safe, max(1, nbytes(n_out)))
        if lead == '~' and rest in ('5P', '5S'):
            if rest == '5P':
                self.power_on = self.do
            else:
                self.safe = self.do
            return '!' + aa
        return self.di_reverse(aa, rest) if lead == '~' else None

    def di_reverse(self, aa, rest):
        """~AAD reads, ~AADhh sets the DI configuration (bit 0: inputs reported reversed); None
        for another command."""
        if rest == 'D':
            return '!%s%02X' % (aa, self.dio_config)
        if re.match(r'^D[0-9A-Fa-f]{2}$', rest):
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
    # an INIT module answers at 00 without checksum, whatever its own setting
    checksum = m.checksum and not (addr == 0 and m.init)
    if checksum:
        if len(line) < 5 or dcon_sum(line[:-2]) != line[-2:].upper():
            return None
        line = line[:-2]
    reply = m.dcon(line)
    if checksum:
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


def lrc(data):
    return -sum(data) & 0xFF


def answer_ascii(modules, line):
    """A Modbus ASCII request (':', the frame in hex, its LRC; CR LF cut) answered as over RTU."""
    try:
        frame = bytes.fromhex(line[1:].strip().decode('ascii'))
    except ValueError:
        return None
    if len(frame) < 3 or lrc(frame[:-1]) != frame[-1]:
        return None
    m = modules.get(frame[0])
    if m is None:
        return None
    pdu = bytes([frame[0]]) + m.modbus(frame[1], frame[2:-1])
    check = lrc(pdu) ^ (0xFF if m.bad else 0)
    return (':' + (pdu + bytes([check])).hex().upper() + '\r\n').encode('ascii')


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
            # a DCON line ends with CR; a Modbus RTU frame to address 23h-25h, 40h or 7Eh with a silence
            if buf[:1] in b'$#%@~' and (b'\r' in buf or ready):
                if b'\r' not in buf:
                    break
                line, buf = buf.split(b'\r', 1)
                # a module's address may change with %AANN..., so look it up by the current one
                modules = {m.addr: m for m in modules.values()}
                modules.update({0: m for m in modules.values() if m.init})
                out = answer_dcon(modules, line.decode('ascii', 'replace'))
            elif buf[:1] == b':' and b'\n' in buf:
                line, buf = buf.split(b'\n', 1)
                out = answer_ascii(modules, line)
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
