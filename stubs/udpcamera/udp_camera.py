#!/usr/bin/env python3
"""STAND-IN for a Raspberry Pi network camera's discovery responder (a device, not on this
machine). It listens on 127.0.0.1:30303 (or the address given with --bind) for the 8-byte query
GalviNia's NetworkCameraHelper sends (00 00 02 00 "sdCa") and answers each one with the UTF-8 text
given, e.g. 'PiCam\\SN0042'.

    python3 udp_camera.py --reply 'PiCam\\SN0042' [--port 30303] [--bind 0.0.0.0]
"""
import argparse, socket

QUERY = bytes([0, 0, 2, 0, 0x73, 0x64, 0x43, 0x61])

def main():
    p = argparse.ArgumentParser()
    p.add_argument('--reply', required=True)
    p.add_argument('--port', type=int, default=30303)
    p.add_argument('--bind', default='127.0.0.1')
    a = p.parse_args()
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    s.bind((a.bind, a.port))
    print('listening on %s:%d' % (a.bind, a.port), flush=True)
    while True:
        data, sender = s.recvfrom(64)
        if data == QUERY:
            s.sendto(a.reply.encode('utf-8'), sender)

if __name__ == '__main__':
    main()
