# Stand-in for SQL Server: TDS 7.4 for Mono's SqlClient on localhost:1433, the data in SQLite.
import re, socket, sqlite3, struct, sys, threading

database = sqlite3.connect(':memory:', check_same_thread=False)
procedures = {}
for script in re.split(r'^GO$', open(sys.argv[1]).read(), flags=re.M):
    procedure = re.match(r'\s*CREATE PROCEDURE (\w+).*?\sAS\s(.*)', script, re.S)
    if procedure:
        procedures[procedure[1]] = procedure[2]
    else:
        database.executescript(script)

COLLATION = bytes.fromhex('0904d00034')  # code page 1252

def done(token, count=0):
    return struct.pack('<BHHQ', token, 0x10, 0, count)

def batch(message):
    skip, = struct.unpack_from('<I', message)
    cursor = database.execute(message[skip:].decode('utf-16-le'))
    reply = struct.pack('<BH', 0x81, len(cursor.description))
    for column, *_ in cursor.description:
        reply += struct.pack('<IHBH5sB', 0, 1, 0xE7, 8000, COLLATION, len(column)) + column.encode('utf-16-le')
    for row in cursor:
        reply += b'\xd1'
        for value in row:
            reply += struct.pack('<H', 2 * len(value)) + value.encode('utf-16-le')
    return reply + done(0xFD)

def call(message):
    position, = struct.unpack_from('<I', message)
    length, = struct.unpack_from('<H', message, position)
    name = message[position + 2:position + 2 + 2 * length].decode('utf-16-le')
    position += 4 + 2 * length
    parameters = {}
    while position < len(message):
        length = message[position]
        key = message[position + 3:position + 1 + 2 * length].decode('utf-16-le')
        position += 10 + 2 * length  # name, status, TYPE_INFO
        size, = struct.unpack_from('<H', message, position)
        parameters[key] = message[position + 2:position + 2 + size].decode('cp1252')
        position += 2 + size
    return done(0xFE, database.execute(procedures[name], parameters).rowcount)

# PRELOGIN: no encryption; LOGIN7: ENVCHANGE of the collation, LOGINACK, DONE
PRELOGIN = bytes.fromhex('00 000b 0006 01 0011 0001 ff 000000000000 02')
LOGIN = bytes.fromhex('e3 0800 07 05 0904d00034 00 ad 0a00 01 74000004 00 00000000') + done(0xFD)

def serve(connection):
    while header := connection.recv(8, socket.MSG_WAITALL):
        kind, length = struct.unpack('>BxH4x', header)
        message = connection.recv(length - 8, socket.MSG_WAITALL)
        reply = PRELOGIN if kind == 0x12 else LOGIN if kind == 0x10 else batch(message) if kind == 1 else call(message)
        connection.sendall(struct.pack('>BBH4x', 4, 1, 8 + len(reply)) + reply)

server = socket.create_server(('localhost', 1433))
while True:
    threading.Thread(target=serve, args=(server.accept()[0],)).start()
