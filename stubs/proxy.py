# Stand-in for the WCCOA proxy and WinCC OA: sends one client on localhost:8092 each "DPE VALUE" stdin line.
import socket, sys, time

conn, _ = socket.create_server(("localhost", 8092)).accept()
lines = conn.makefile()
sys.stderr.write(lines.readline() + lines.readline())
for line in sys.stdin:
	update = "\t".join(line.split(None, 1)).strip()
	conn.sendall((update + time.strftime("\t%Y.%m.%d %H:%M:%S\n")).encode())
conn.close()
