#!/usr/bin/env python3
# Writes blank placeholder bitmaps in place of the missing artwork (src/Resources/<name>.png,
# 42x42, one plain colour each, so that a screenshot tells a switch that is on from one that is off).
import os, struct, zlib

COLOURS = {
    'All': (0x40, 0x40, 0x40), 'Wi_Fi': (0x20, 0x60, 0xC0), 'Wi_Fi_hot': (0x60, 0xA0, 0xFF),
    'Bluetooth': (0x10, 0x30, 0x90), 'Bluetooth_hot': (0x50, 0x70, 0xD0),
    '_3G_Data': (0x90, 0x40, 0x10), '_3G_Data_hot': (0xD0, 0x80, 0x50),
    'Switch_Off': (0xC0, 0x20, 0x20), 'Switch_On_new': (0x20, 0xB0, 0x30),
    'Switch_Off_Disabled': (0xE0, 0xA0, 0xA0), 'Switch_On_Disabled': (0xA0, 0xE0, 0xA0),
}

def png(rgb, size=42):
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)
    raw = b''.join(b'\0' + bytes(rgb) * size for _ in range(size))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', size, size, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))

here = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'src', 'Resources')
os.makedirs(here, exist_ok=True)
for name, rgb in COLOURS.items():
    with open(os.path.join(here, name + '.png'), 'wb') as f:
        f.write(png(rgb))
