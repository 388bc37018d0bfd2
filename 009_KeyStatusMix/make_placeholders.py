#!/usr/bin/env python3
# Writes blank placeholder icons in place of the missing artwork (src/Resources/<name>.ico, 16x16,
# one plain colour each) and src/Resources/ICONS.txt, the colour of each. The colour tells the icons
# apart: the stand-in coredll's Shell_NotifyIcon logs the colour of the icon it is given.
import os, struct

NAMES = """alt_b alt_w CEKeyStatusALock CEKeyStatusAMode3 CEKeyStatusAMode4 CEKeyStatusAMode5
CEKeyStatusAMode6 CEKeyStatusAResume CEKeyStatusFnLock CEKeyStatusFnMode3 CEKeyStatusFnMode4
CEKeyStatusFnMode5 CEKeyStatusFnMode6 CEKeyStatusFnResume CEKeyStatusShiftLock CEKeyStatusShiftResume
ctrl_b ctrl_w KeyStatusALock KeyStatusAMode3 KeyStatusAMode4 KeyStatusAMode5 KeyStatusAMode6
KeyStatusAResume KeyStatusFnLock KeyStatusFnMode3 KeyStatusFnMode4 KeyStatusFnMode5 KeyStatusFnMode6
KeyStatusFnResume KeyStatusKeyLock KeyStatusShiftLock KeyStatusShiftResume""".split()

def ico(rgb, size=16):
    r, g, b = rgb
    pixels = bytes([b, g, r, 255]) * (size * size)
    mask = bytes(4 * size)  # AND mask, rows of 32 bits: all opaque
    header = struct.pack('<IiiHHIIiiII', 40, size, size * 2, 1, 32, 0, len(pixels) + len(mask), 0, 0, 0, 0)
    image = header + pixels + mask
    return struct.pack('<HHH', 0, 1, 1) + struct.pack('<BBBBHHII', size, size, 0, 0, 1, 32, len(image), 22) + image

here = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'src', 'Resources')
os.makedirs(here, exist_ok=True)
table = []
for i, name in enumerate(NAMES):
    rgb = (0x20 + 6 * i, 0xC0 - 5 * i, (0x40 + 37 * i) % 256)
    with open(os.path.join(here, name + '.ico'), 'wb') as f:
        f.write(ico(rgb))
    table.append('%s #%02X%02X%02X' % ((name,) + rgb))
with open(os.path.join(here, 'ICONS.txt'), 'w') as f:
    f.write('# placeholder icon -> its colour (made by ../../make_placeholders.py)\n' + '\n'.join(table) + '\n')
