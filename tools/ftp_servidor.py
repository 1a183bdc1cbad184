# FTP and FTPS (explicit TLS) servers for the NOTFIS XML import tests (S1), both on 127.0.0.1 and
# both serving one folder to one user. Usage: ftp_servidor.py usuario senha pasta portaftp portaftps certificado.pem
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler, TLS_FTPHandler
from pyftpdlib.servers import FTPServer

usuario, senha, pasta, porta_ftp, porta_ftps, certificado = sys.argv[1:]
autorizador = DummyAuthorizer()
autorizador.add_user(usuario, senha, pasta, perm="elradfmw")
FTPHandler.authorizer = autorizador
TLS_FTPHandler.certfile = certificado
TLS_FTPHandler.tls_control_required = TLS_FTPHandler.tls_data_required = True
ftp = FTPServer(("127.0.0.1", int(porta_ftp)), FTPHandler)
FTPServer(("127.0.0.1", int(porta_ftps)), TLS_FTPHandler)
ftp.serve_forever()  # one loop serves both
