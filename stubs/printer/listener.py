#!/usr/bin/env python3
# Stand-in for the receipt printer's network port (the printer is a device, not rebuilt): takes raw
# jobs on 127.0.0.1:9100, as a network receipt printer does, and keeps each one whole as a file
# job-1, job-2, ... in the folder named on its command line, numbering on from the jobs already there.
import os, socket, sys

folder = sys.argv[1]
os.makedirs(folder, exist_ok=True)
server = socket.create_server(("127.0.0.1", 9100))
count = len(os.listdir(folder))
while True:
    conn, _ = server.accept()
    data = b""
    with conn:
        while chunk := conn.recv(65536):
            data += chunk
    count += 1
    part = os.path.join(folder, f".job-{count}")
    with open(part, "wb") as f:
        f.write(data)
    os.rename(part, os.path.join(folder, f"job-{count}"))
