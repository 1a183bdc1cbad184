-- Schema of part 002 for the NOTFIS XML import (AvaImportacao) and the services' log and parameters.
-- Tables follow the entities of 001_RepositorioEntidades/src/Repositorios (schema of each [Table]);
-- ids come from the sequence <table>_id_seq in the table's schema.
create schema if not exists arquivo;

create table arquivo.ediimportacao (
  id bigint primary key,
  dtinc timestamp not null default now(),
  dtalt timestamp,
  dtinativo timestamp,
  ativo int not null default 0,
  grupo int not null default 0,
  empresa int not null default 0,
  filial int not null default 0,
  unidade int not null default 0,
  codigoedi int,
  usuarioinclusao int not null default 0,
  cnpjcpfcodigo text,
  validarnomearquivo int not null default 0,
  mascaraarquivo text,
  tipoimportacao int not null default 0,
  tipo int not null default 0,
  descricao text,
  emailreceber text,
  emailusuario text,
  emailsenha text,
  emailservidorpop3 text,
  emailutilizarssl int not null default 0,
  emailportapop3 int,
  emailmantercopia int not null default 0,
  diretorioorigem text,
  diretoriodominio text,
  diretoriousuario text,
  diretoriosenha text,
  ftpservidor text,
  ftpcaminhopasta text,
  ftpporta text,
  ftptipoconexao int not null default 0,
  ftpusuario text,
  ftpsenha text,
  emailenvioerro text,
  nomefuncao text,
  utilizaarquivoimportacao int not null default 0,
  idimportacaoedi bigint,
  wsurlenvio text,
  wsusuario text,
  wssenha text,
  wstipoconteudo int,
  wsidarquivobinariocertificado bigint,
  wsmetodoenvio int,
  wstipoconteudoretorno int,
  wsresourseenvio text,
  wscodigoidentificadorcertificado text,
  tipowebservice int,
  idcadastrointegracao bigint,
  rotinaimportacao int,
  ftphabilitarssl int not null default 0,
  ftpmodocriptografia int not null default 0
);
create sequence arquivo.ediimportacao_id_seq;

create table public.cadastrointegracao (
  id bigint primary key,
  tipointegracao int not null default 0,
  grupo int not null default 0,
  empresa int not null default 0,
  filial int not null default 0,
  unidade int not null default 0,
  ftptipo int,
  ftphabilitarssl int,
  ftpservidor text,
  ftpusuario text,
  ftpsenha text,
  ftpcaminhopasta text,
  ftpporta text,
  ftpmodocriptografia int not null default 0,
  ftptipoconexao int not null default 0,
  token text,
  codigotransportadora text,
  abastecimentotipoproduto int
);
create sequence public.cadastrointegracao_id_seq;

create table public.arquivoedi_importado (
  id bigint primary key,
  identificadorarquivo text,
  dtinc timestamp not null default now(),
  dtalt timestamp,
  cnpjcpfcodigofornecedor text,
  idimportacaoedi bigint,
  usuariomarkimportar int,
  situacaoimportado int not null default 0,
  dtimportado timestamp,
  excluido int not null default 0,
  nomearquivo text
);
create sequence public.arquivoedi_importado_id_seq;

create table public.arquivoedi_documento (
  id bigint primary key,
  idarquivoedi_importado bigint,
  pk text,
  fk text,
  valortotal numeric,
  cnpjcpfcodigoremetente text,
  cnpjcpfcodigodestinatario text,
  cnpjcpfcodigoconsignatario text,
  cnpjcpfcodigopagadorfrete text,
  cnpjcpfcodigotomador text,
  cnpjcpfcodigoexpedidor text,
  cnpjcpfcodigorecebedor text,
  cnpjcpfcodigoredespacho text,
  pesototal numeric,
  seriememoriacalculo text,
  memoriacalculo text,
  datamemoria timestamp,
  tipocadastro int not null default 0
);
create sequence public.arquivoedi_documento_id_seq;

create table public.arquivoedi_documento_nota (
  id bigint primary key,
  idarquivoedi_importado bigint,
  pk text,
  fk text,
  valortotal numeric,
  chaveacesso text,
  serienotafiscal text,
  numeronotafiscal int,
  quantidade numeric,
  peso numeric,
  m3 numeric,
  valormercadoria numeric,
  dtemissao timestamp,
  naturezamercadoria text,
  especiemercadoria text,
  numeropedido text,
  cnpjcpfcodigoemissor text,
  valormercadoriacalculofrete numeric,
  naturezaoperacao int,
  valorproduto numeric,
  quantidadecalculofrete numeric,
  numeroromaneio text,
  orderreleaseid text,
  buyshipment text,
  numeropedidodestinatario text,
  valorbasecalculoicms numeric,
  valoricms numeric,
  valormercadoriaefeitoseguro numeric,
  canaldistribuicao int,
  numeroinstrucaoembarque text,
  valorfretedocumento numeric,
  veiculo text,
  situacaoimportado int not null default 0,
  dtimportado timestamp,
  usuariomarkimportar int,
  valortaxapedagio numeric not null default 0,
  gerardocumentoautomaticosemxml int not null default 0,
  destinatario text,
  pesocubado numeric,
  pesoimpureza numeric,
  consignatario text,
  redespacho text,
  expedidor text,
  recebedor text,
  buscarparametrocliente int not null default 0,
  cnpjcpfcodigopagadorfrete text,
  pagadorfrete int not null default 0,
  tomadorservico int not null default 0,
  modelo text,
  pesobruto numeric,
  tipocarga int,
  veiculodoc text,
  carreta1doc text,
  carreta2doc text,
  carreta3doc text,
  cnpjcpfcodigoveiculodoc text,
  motoristadoc text,
  atividadeveiculodoc text,
  empresalocadoveiculodoc int,
  filiallocadoveiculodoc int,
  unidadelocadoveiculodoc int,
  caracteristicaveiculodoc text,
  tipofrotadoc int,
  valortotalfreteporarquivo int not null default 0,
  icmsfrete int not null default 0,
  chaveacessocte text,
  filialcte text,
  seriecte text,
  numerocte text,
  dtemissaocte text,
  numeromanifesto text,
  dtemissaoconhecimento timestamp,
  areafrete text
);
create sequence public.arquivoedi_documento_nota_id_seq;

-- NF-e known to the database, by access key: what the import copies into each staged note.
create table public.notafiscal_eletronica (
  chaveacesso varchar(44) primary key,
  veiculo varchar(7),
  peso numeric,
  pesocubado numeric,
  dtemissao timestamp,
  quantidade numeric,
  serienotafiscal varchar(3),
  numeronotafiscal int,
  naturezamercadoria varchar(40),
  especiemercadoria varchar(40),
  numeropedido varchar(40),
  naturezaoperacao int,
  numeroromaneio text,
  buyshipment text,
  numeropedidodestinatario text,
  canaldistribuicao int,
  numeroinstrucaoembarque varchar(20),
  valormercadoria numeric,
  m3 numeric,
  valormercadoriacalculofrete numeric,
  valorproduto numeric,
  quantidadecalculofrete numeric,
  valormercadoriaefeitoseguro numeric,
  modelo varchar(2)
);

-- Log rows of the services (Repositorio.Services.Maintenance.LogIncluir); tipolog: 1 Error,
-- 2 Warning, 3 Info, 4 Debug.
create table public.logservico (
  id bigserial primary key,
  dtinc timestamp not null default now(),
  codigoservico int,
  tipolog int not null,
  rotina text,
  mensagem text,
  complemento text,
  tipodocumento int,
  grupo int,
  empresa int,
  filial int,
  unidade int,
  diferenciadornumero int,
  serie int,
  numero bigint,
  cnpjcpfcodigo text,
  iddocumento bigint,
  chaveacesso text,
  idlote bigint,
  excecao text,
  eventolog text,
  eventofonte text,
  usuario int,
  idcadastrointegracao bigint,
  funcao int,
  rotinaemissao int
);

-- Services and their parameters (Repositorio.Services.Maintenance.Enums.enuCodigoServico).
insert into gerenciamentoservico (codigoservico, nome) values (1, 'AvaEDISvc3'), (2, 'IxlaNorWS');
insert into gerenciamentoservico_parametro (codigoservico, nomeparametro, descricaoparametro, formatoparametro, valorparametro, lista, visivel, ordenacao) values
  (1, 'logDebug', 'Grava no log as mensagens de depuração.', 3, 'false', 2, 1, 1),
  (1, 'logError', 'Grava no log os erros.', 3, 'true', 2, 1, 2),
  (1, 'logWarning', 'Grava no log os avisos.', 3, 'true', 2, 1, 3),
  (1, 'logSQL', 'Grava no log os comandos SQL executados.', 3, 'false', 2, 1, 4),
  (2, 'MinutosInclusao', 'Minutos após a inclusão para processar um documento.', 2, '0', 2, 1, 1),
  (2, 'DiaAnteriorProcessarDocumento', 'Dias anteriores a considerar no processamento de documentos.', 2, '0', 2, 1, 2);

-- The NF-e fields of an access key; erro with a message when the database does not know the key.
create function fnc_coleta_processar_importacao_arquivoedi_notfis_xml(pchaveacesso varchar)
returns table (erro boolean, mensagem text, veiculo varchar, peso numeric, pesocubado numeric, dtemissao timestamp,
  quantidade numeric, serienotafiscal varchar, numeronotafiscal int, naturezamercadoria varchar, especiemercadoria varchar,
  numeropedido varchar, naturezaoperacao int, numeroromaneio text, buyshipment text, numeropedidodestinatario text,
  canaldistribuicao int, numeroinstrucaoembarque varchar, valormercadoria numeric, m3 numeric, valormercadoriacalculofrete numeric,
  valorproduto numeric, quantidadecalculofrete numeric, valormercadoriaefeitoseguro numeric, modelo varchar)
language plpgsql as $$
begin
  return query select false, null::text, n.veiculo, n.peso, n.pesocubado, n.dtemissao, n.quantidade, n.serienotafiscal,
    n.numeronotafiscal, n.naturezamercadoria, n.especiemercadoria, n.numeropedido, n.naturezaoperacao, n.numeroromaneio,
    n.buyshipment, n.numeropedidodestinatario, n.canaldistribuicao, n.numeroinstrucaoembarque, n.valormercadoria, n.m3,
    n.valormercadoriacalculofrete, n.valorproduto, n.quantidadecalculofrete, n.valormercadoriaefeitoseguro, n.modelo
    from public.notafiscal_eletronica n where n.chaveacesso = pchaveacesso;
  if not found then
    return query select true, format('Nota fiscal eletrônica %s não encontrada.', pchaveacesso), null::varchar, null::numeric,
      null::numeric, null::timestamp, null::numeric, null::varchar, null::int, null::varchar, null::varchar, null::varchar,
      null::int, null::text, null::text, null::text, null::int, null::varchar, null::numeric, null::numeric, null::numeric,
      null::numeric, null::numeric, null::numeric, null::varchar;
  end if;
end $$;

-- Processes the notes staged (situacaoimportado 1) by pusuario in files (situacaoimportado 1) of
-- imports of the given group, company, branch and unit: they become imported (2). erro when there
-- is none.
create function fnc_coleta_processar_importacao_arquivoedi_notfis(pusuario int, pgrupo int, pempresa int, pfilial int, punidade int)
returns table (erro boolean, mensagem text)
language plpgsql as $$
declare
  total int;
begin
  update public.arquivoedi_documento_nota n set situacaoimportado = 2, dtimportado = now()
    from public.arquivoedi_importado a join arquivo.ediimportacao e on e.id = a.idimportacaoedi
    where n.idarquivoedi_importado = a.id and n.situacaoimportado = 1 and n.usuariomarkimportar = pusuario
      and a.situacaoimportado = 1 and e.grupo = pgrupo and e.empresa = pempresa and e.filial = pfilial and e.unidade = punidade;
  get diagnostics total = row_count;
  if total = 0 then
    return query select true, 'Nenhuma nota a processar.'::text;
  else
    return query select false, format('%s nota(s) processada(s).', total);
  end if;
end $$;
