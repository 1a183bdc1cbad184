-- Schema of part 002 for the electronic document batch processing (ProcessamentoDocumentoEletronico):
-- company configuration, insurance endorsements and the addresses of the
-- company web service (parameters of the IxlaNorWS service, codigoservico 2; here the local stand-in).
create table public.empresa_configuracao (
  grupo int not null,
  empresa int not null,
  chaveacessowebservicedocumentoeletronico text,
  primary key (grupo, empresa)
);

create table public.averbacaoseguro (
  sequencia bigint primary key,
  evento int not null,
  situacao int not null,
  tipodocumento int not null,
  grupo int not null,
  empresa int not null,
  filialaverbacao int not null,
  unidadeaverbacao int not null,
  diferenciadornumerodocumento int not null,
  seriedocumento int not null,
  numerodocumento int not null
);

insert into gerenciamentoservico_parametro (codigoservico, nomeparametro, descricaoparametro, formatoparametro, valorparametro, lista, visivel, ordenacao) values
  (2, 'UrlWebService', 'Endereço do WebService da empresa (DrateVioVirtual2.asmx, averbação), terminado em /.', 1, 'http://127.0.0.1:58090/', 2, 1, 3),
  (2, 'UrlWebServiceIxlaNorWS', 'Endereço do EDIWS.svc da empresa, terminado em /.', 1, 'http://127.0.0.1:58090/', 2, 1, 4),
  (2, 'logDebug', 'Grava no log as mensagens de depuração.', 3, 'false', 2, 1, 5),
  (2, 'logError', 'Grava no log os erros.', 3, 'true', 2, 1, 6),
  (2, 'logWarning', 'Grava no log os avisos.', 3, 'true', 2, 1, 7),
  (2, 'logSQL', 'Grava no log os comandos SQL executados.', 3, 'false', 2, 1, 8);
