#!/usr/bin/env python3
"""Stand-in for the "TScale QHW" weighing scale on a serial port, which WeightingScaleService
(src/Services/WeightingScaleService.cs) reads. socat makes a pseudo-terminal at --port; set that
path as the scale's port in the program (config weightingScale = "TScale QHW",
weightingScalePortName = the path). Five times a second the scale line of the current weight is
written to it, e.g. "ST,GS,+000.250kg" for 250 g. Each line read on standard input is a new weight
in grams; the scale is switched off at the end of the input (Ctrl-D) or by SIGTERM (to run it
without input, feed it one that never ends: sleep infinity | python3 stubs/scale.py ...).

    python3 stubs/scale.py --port /tmp/cytavik-scale [--grams 250]

Mono opens a pseudo-terminal as a serial port only with stubs/ptyserial.c preloaded (see there).
"""
import argparse, signal, subprocess, sys, threading, time

parser = argparse.ArgumentParser(description="Stand-in weighing scale")
parser.add_argument("--port", required=True)
parser.add_argument("--grams", type=float, default=0)
args = parser.parse_args()
grams = args.grams


def read_weights():
    global grams
    for line in sys.stdin:
        if line.strip():
            grams = float(line)
    socat.terminate()


socat = subprocess.Popen(["socat", "-", "pty,raw,echo=0,link=" + args.port], stdin=subprocess.PIPE)
signal.signal(signal.SIGTERM, lambda *_: socat.terminate())
threading.Thread(target=read_weights, daemon=True).start()
try:
    while socat.poll() is None:
        socat.stdin.write(("ST,GS,%+08.3fkg\r\n" % (grams / 1000)).encode())
        socat.stdin.flush()
        time.sleep(0.2)
except (BrokenPipeError, ValueError, KeyboardInterrupt):
    pass
finally:
    socat.terminate()
