#!/usr/bin/env python3
"""Stand-in da porta de status do servidor do jogo (OpenTibia): responde ao pedido "info"
com o XML tsqp e o número de jogadores dado na linha de comando, e fecha a conexão.
Uso: status_server.py PORTA JOGADORES"""
import socket
import sys

port, players = int(sys.argv[1]), int(sys.argv[2])
INFO = b"\x06\x00\xff\xffinfo"  # tamanho 6, 0xFF 0xFF, "info"

with socket.create_server(("127.0.0.1", port)) as server:
    while True:
        conn, _ = server.accept()
        with conn:
            request = b""
            while len(request) < len(INFO):
                chunk = conn.recv(len(INFO) - len(request))
                if not chunk:
                    break
                request += chunk
            if request == INFO:
                conn.sendall(('<?xml version="1.0"?><tsqp version="1.0"><serverinfo servername="RenveLix"/>'
                              '<players online="%d" max="500" peak="%d"/></tsqp>' % (players, players)).encode())
