-- CT-e 4.00 (CTe.cs): the CT-e, the company's electronic-document settings, the batches with their
-- documents and events, the XML sent and returned, the service URLs, and the functions CTe.cs calls.

create table public.estado (
  codigoibge integer primary key,
  sigla varchar(2) not null
);

create table public.estado_parametrodocumentoeletronico (
  pais varchar(3) not null,
  sigla varchar(2) not null,
  tipodocumento integer not null,
  servicodocumentoeletronico integer not null,
  versaolayout varchar(10) not null,
  urlwebservicedocumentoeletronicoproducao varchar(500),
  urlwebservicedocumentoeletronicohomologacao varchar(500),
  primary key (pais, sigla, tipodocumento, servicodocumentoeletronico, versaolayout)
);

create table public.servicovirtualcontingencia_servico (
  codigo varchar(10) not null,
  tipodocumento integer not null,
  servicodocumentoeletronico integer not null,
  versaolayout varchar(10) not null,
  urlwebservicedocumentoeletronicoproducao varchar(500),
  urlwebservicedocumentoeletronicohomologacao varchar(500),
  primary key (codigo, tipodocumento, servicodocumentoeletronico, versaolayout)
);

create table public.desacordoprestacaoservico (
  id bigint primary key,
  chaveacesso varchar(44)
);

-- ambienteemissao 1 = production, 2 = homologation; contingencia 1 = on (SVC of servicovirtualcontingencia).
create table public.empresa_documentoeletronico (
  grupo integer not null,
  empresa integer not null,
  numeroserialcertificadodigital varchar(100),
  ambienteemissao integer not null default 2,
  contingencia integer not null default 0,
  modalidadecontingencia integer,
  servicovirtualcontingencia varchar(10),
  pais varchar(3) not null default 'BRA',
  uf varchar(2) not null,
  versaolayout varchar(10) not null default '4.00',
  cnpj varchar(14),
  razaosocial varchar(100),
  primary key (grupo, empresa)
);

-- situacaocte: 1 = typed, 3 = authorized, 4 = rejected, 5 = cancelled.
create table public.conhecimento (
  grupo integer not null,
  empresa integer not null,
  filial integer not null,
  unidade integer not null,
  diferenciadornumero integer not null,
  serie integer not null,
  numero integer not null,
  chaveacessocte varchar(44),
  situacaocte integer not null default 1,
  dtemissao timestamp,
  cfop integer,
  naturezaoperacao varchar(60),
  valortotal numeric(15,2),
  numeroprotocolo bigint,
  dtautorizacao timestamp,
  digestvalue varchar(60),
  dtcancelamento timestamp,
  primary key (grupo, empresa, filial, unidade, diferenciadornumero, serie, numero)
);

create sequence public.documentoeletronicolote_numerolote_seq;

-- tipodocumento 6 = CT-e batch, 143 = batch of one CT-e event.
create table public.documentoeletronicolote (
  grupo integer not null,
  empresa integer not null,
  uf varchar(2) not null,
  tipodocumento integer not null,
  numerolote bigint not null,
  filial integer not null default 0,
  unidade integer not null default 0,
  usuario integer,
  situacao integer,
  versaolayout varchar(10),
  numeroreciboentrega bigint,
  qtdtentativas integer not null default 0,
  dtinc timestamp not null default now(),
  primary key (grupo, empresa, uf, tipodocumento, numerolote)
);

create table public.documentoeletronicolote_documento (
  grupo integer not null,
  empresa integer not null,
  uf varchar(2) not null,
  tipodocumento integer not null,
  numerolote bigint not null,
  sequencia bigint not null,
  filialdocumento integer not null,
  unidadedocumento integer not null,
  diferenciadornumerodocumento integer not null,
  seriedocumento integer not null,
  numerosequenciadocumento integer not null,
  cnpjcpfcodigoemissordocumento varchar(14),
  dtemissaodocumento timestamp,
  chaveacesso varchar(44),
  situacao integer,
  descricaostatusresposta varchar(255),
  primary key (grupo, empresa, uf, tipodocumento, numerolote, sequencia)
);

create table public.xmldocumentoeletronicolote (
  grupo integer not null,
  empresa integer not null,
  uf varchar(2) not null,
  tipodocumento integer not null,
  numerolote bigint not null,
  dtinc timestamp not null,
  dtalt timestamp,
  xmlenvio text,
  xmlretornoprocessamento text,
  primary key (grupo, empresa, uf, tipodocumento, numerolote)
);

create table public.xmldocumentoeletronicolote_documento (
  grupo integer not null,
  empresa integer not null,
  uf varchar(2) not null,
  tipodocumento integer not null,
  numerolote bigint not null,
  sequencia bigint not null,
  filialdocumento integer not null,
  unidadedocumento integer not null,
  cnpjcpfcodigoemissordocumento varchar(14),
  diferencidornumerodocumento integer not null,
  seriedocumento integer not null,
  dtemissaodocumento timestamp,
  numerosequenciadocumento integer not null,
  xmldocumento text,
  primary key (grupo, empresa, uf, tipodocumento, numerolote, sequencia)
);

create table public.xmldocumentoeletronicocancelamento (
  id bigserial primary key,
  grupo integer not null,
  empresa integer not null,
  uf varchar(2) not null,
  tipodocumento integer not null,
  numerolote bigint not null,
  sequencia bigint not null,
  chaveacesso varchar(44),
  dtinc timestamp not null,
  dtcancelamento timestamp,
  numeroprotocolo bigint,
  xmlenvio text,
  xmlretorno text,
  dtalt timestamp
);

-- situacao: 3 = registered by the tax authority, 4 = rejected, others as the caller sets them
-- (5 = to send); numerolote: the batch (tipodocumento 143) that carries the event.
create table public.documentoeletronicoeventoregistrado (
  sequencia bigserial primary key,
  tipodocumento integer not null,
  grupodocumento integer not null,
  empresadocumento integer not null,
  filialdocumento integer not null,
  unidadedocumento integer not null,
  diferenciadornumerodocumento integer not null,
  seriedocumento integer not null,
  numerosequenciadocumento integer not null,
  cnpjcpfcodigo varchar(14),
  origem integer,
  usuario integer,
  documentoeletronicoevento integer not null,
  sequenciaevento integer not null,
  justificativa varchar(255),
  situacao integer,
  ambiente integer,
  dhregevento timestamp,
  idevento varchar(60),
  numeroprotocolo bigint,
  descricaostatusresposta varchar(255),
  numerolote bigint,
  dtinc timestamp not null default now()
);

-- One row per document of the batch, with the company's settings and the CT-e data; psequencia
-- narrows to one document, psomentependentes leaves out the authorized ones, pcontingencia
-- forces contingency.
create function public.fnc_documentoeletronicolote_retornar_cte400(pgrupo integer, pempresa integer, puf varchar, ptipodocumento integer, pnumerolote bigint,
  psequencia bigint, psomentependentes boolean, pcontingencia boolean)
returns table (erro boolean, mensagem varchar, numeroserialcertificadodigital varchar, contingencia boolean, modalidadecontingencia integer,
  servicovirtualcontingencia varchar, ambienteemissao integer, sequencia bigint, chaveacesso varchar, serie integer, numero integer,
  dtemissao timestamp, cfop integer, naturezaoperacao varchar, valortotal numeric, cnpjemitente varchar, nomeemitente varchar, codigoibgeufemissor integer)
language sql stable as $$
  select e.grupo is null or c.grupo is null,
    (case when e.grupo is null then 'Processo Abortado! Configuração de documento eletrônico da empresa não encontrada.'
          when c.grupo is null then 'Processo Abortado! CT-e do lote não encontrado.' end)::varchar,
    e.numeroserialcertificadodigital, e.contingencia = 1 or pcontingencia, e.modalidadecontingencia, e.servicovirtualcontingencia, e.ambienteemissao,
    d.sequencia, d.chaveacesso, c.serie, c.numero, c.dtemissao, c.cfop, c.naturezaoperacao, c.valortotal, e.cnpj, e.razaosocial, s.codigoibge
  from public.documentoeletronicolote l
  join public.documentoeletronicolote_documento d on d.grupo = l.grupo and d.empresa = l.empresa and d.uf = l.uf and d.tipodocumento = l.tipodocumento and d.numerolote = l.numerolote
  left join public.conhecimento c on c.grupo = d.grupo and c.empresa = d.empresa and c.filial = d.filialdocumento and c.unidade = d.unidadedocumento
    and c.diferenciadornumero = d.diferenciadornumerodocumento and c.serie = d.seriedocumento and c.numero = d.numerosequenciadocumento
  left join public.empresa_documentoeletronico e on e.grupo = l.grupo and e.empresa = l.empresa
  left join public.estado s on s.sigla = l.uf
  where l.grupo = pgrupo and l.empresa = pempresa and l.uf = puf and l.tipodocumento = ptipodocumento and l.numerolote = pnumerolote
    and (psequencia is null or d.sequencia = psequencia)
    and (not psomentependentes or coalesce(d.situacao, 0) <> 3)
  order by d.sequencia
$$;

-- The company's settings and the layout: the batch's of the event psequencia, when given, else
-- pversaolayout or the company's.
create function public.fnc_documentoeletronicoversaolayout_retornar(porigem integer, ptipodocumento integer, pgrupo integer, pempresa integer, pfilial integer,
  punidade integer, pmodelo integer, psequencia bigint, ptipoconsulta integer, pversaolayout varchar)
returns table (erro boolean, mensagem varchar, numeroserialcertificadodigital varchar, contingencia integer, servicovirtualcontingencia varchar,
  ambienteemissao integer, versaolayout varchar, paisemissor varchar, ufemissor varchar, codigoibgeufemissor integer)
language sql stable as $$
  select e.grupo is null,
    (case when e.grupo is null then 'Processo Abortado! Configuração de documento eletrônico da empresa não encontrada.' else 'Sucesso.' end)::varchar,
    e.numeroserialcertificadodigital, e.contingencia, e.servicovirtualcontingencia, e.ambienteemissao,
    coalesce((select l.versaolayout from public.documentoeletronicoeventoregistrado ev
              join public.documentoeletronicolote l on l.grupo = ev.grupodocumento and l.empresa = ev.empresadocumento and l.tipodocumento = 143 and l.numerolote = ev.numerolote
              where ev.sequencia = psequencia), pversaolayout, e.versaolayout),
    e.pais, e.uf, s.codigoibge
  from (select 1) x
  left join public.empresa_documentoeletronico e on e.grupo = pgrupo and e.empresa = pempresa
  left join public.estado s on s.sigla = e.uf
$$;

-- Records the tax authority's return (the document's cStat, else the batch's): 100 and 134-136
-- give situacao 3, anything else 4. On a CT-e batch the documents and their CT-e, on an event
-- batch (143) the event and, for an accepted cancellation, the CT-e.
create function public.fnc_documentoeletronicolote_processar_retornows(pgrupo integer, pempresa integer, puf varchar, ptipodocumento integer, pnumerolote bigint,
  pchcte varchar, pcstatlote integer, pxmotivolote varchar, pdhrecbto timestamp, pcstat integer, pxmotivo varchar, pnprot bigint, pdigval varchar,
  pprocstatusxml varchar, pxmlretornoprocessamento varchar)
returns table (erro boolean, mensagem varchar, jsdocumentos varchar, situacaodocumento integer)
language plpgsql as $$
#variable_conflict use_column
declare
  vcstat integer := coalesce(pcstat, pcstatlote);
  vmotivo varchar := coalesce(pxmotivo, pxmotivolote);
  vsituacao integer;
  vjs varchar;
begin
  vsituacao := case when vcstat in (100, 134, 135, 136) then 3 else 4 end;
  update public.documentoeletronicolote l set situacao = vsituacao
  where l.grupo = pgrupo and l.empresa = pempresa and l.uf = puf and l.tipodocumento = ptipodocumento and l.numerolote = pnumerolote;
  if not found then
    return query select true, 'Processo Abortado! Lote não encontrado.'::varchar, null::varchar, null::integer;
    return;
  end if;

  if ptipodocumento = 143 then
    update public.documentoeletronicoeventoregistrado ev set situacao = vsituacao, numeroprotocolo = coalesce(pnprot, ev.numeroprotocolo),
      dhregevento = coalesce(pdhrecbto, ev.dhregevento), descricaostatusresposta = vmotivo
    where ev.grupodocumento = pgrupo and ev.empresadocumento = pempresa and ev.numerolote = pnumerolote;
    if vsituacao = 3 then
      update public.conhecimento c set situacaocte = 5, dtcancelamento = coalesce(pdhrecbto, now())
      from public.documentoeletronicoeventoregistrado ev
      where ev.grupodocumento = pgrupo and ev.empresadocumento = pempresa and ev.numerolote = pnumerolote and ev.documentoeletronicoevento = 110111
        and c.grupo = ev.grupodocumento and c.empresa = ev.empresadocumento and c.filial = ev.filialdocumento and c.unidade = ev.unidadedocumento
        and c.diferenciadornumero = ev.diferenciadornumerodocumento and c.serie = ev.seriedocumento and c.numero = ev.numerosequenciadocumento;
    end if;
    return query select false, (vcstat || ' - ' || coalesce(vmotivo, ''))::varchar, null::varchar, vsituacao;
    return;
  end if;

  update public.documentoeletronicolote_documento d set situacao = vsituacao, descricaostatusresposta = vmotivo
  where d.grupo = pgrupo and d.empresa = pempresa and d.uf = puf and d.tipodocumento = ptipodocumento and d.numerolote = pnumerolote
    and (pchcte is null or d.chaveacesso = pchcte);

  update public.conhecimento c set situacaocte = case when c.dtcancelamento is null then vsituacao else c.situacaocte end,
    numeroprotocolo = case when vsituacao = 3 then pnprot else c.numeroprotocolo end,
    dtautorizacao = case when vsituacao = 3 then pdhrecbto else c.dtautorizacao end,
    digestvalue = coalesce(pdigval, c.digestvalue)
  from public.documentoeletronicolote_documento d
  where d.grupo = pgrupo and d.empresa = pempresa and d.uf = puf and d.tipodocumento = ptipodocumento and d.numerolote = pnumerolote
    and (pchcte is null or d.chaveacesso = pchcte)
    and c.grupo = d.grupo and c.empresa = d.empresa and c.filial = d.filialdocumento and c.unidade = d.unidadedocumento
    and c.diferenciadornumero = d.diferenciadornumerodocumento and c.serie = d.seriedocumento and c.numero = d.numerosequenciadocumento;

  select json_agg(json_build_object('situacao', vsituacao, 'tipodocumento', d.tipodocumento, 'grupo', d.grupo, 'empresa', d.empresa,
      'filial', d.filialdocumento, 'unidade', d.unidadedocumento, 'diferenciadornumero', d.diferenciadornumerodocumento,
      'serie', d.seriedocumento, 'numero', d.numerosequenciadocumento))::varchar
  into vjs
  from public.documentoeletronicolote_documento d
  where d.grupo = pgrupo and d.empresa = pempresa and d.uf = puf and d.tipodocumento = ptipodocumento and d.numerolote = pnumerolote
    and (pchcte is null or d.chaveacesso = pchcte);

  return query select false, (vcstat || ' - ' || coalesce(vmotivo, ''))::varchar, vjs, vsituacao;
end
$$;

-- Follow-up of an authorized document: its CT-e takes the access key it was authorized with.
create function public.fnc_documentoeletronicolote_documento_processar_acao(ptipodocumento integer, pgrupo integer, pempresa integer, pfilial integer, punidade integer,
  pdiferenciadornumero integer, pserie integer, pnumero integer, puf varchar, pnumerolote bigint, pchaveacesso varchar)
returns table (erro boolean, mensagem varchar)
language plpgsql as $$
begin
  update public.conhecimento c set chaveacessocte = coalesce(pchaveacesso, c.chaveacessocte)
  where c.grupo = pgrupo and c.empresa = pempresa and c.filial = pfilial and c.unidade = punidade
    and c.diferenciadornumero = pdiferenciadornumero and c.serie = pserie and c.numero = pnumero;
  if not found then
    return query select true, ('Documento ' || pnumero || ' do lote ' || pnumerolote || ' não encontrado.')::varchar;
  else
    return query select false, 'Sucesso.'::varchar;
  end if;
end
$$;

-- Operation "I": registers the event (nSeqEvento given, else the next one of that event for the
-- document) and the batch (143) that carries it; the environment defaults to the company's.
create function public.fnc_documentoeletronicoeventoregistrado_processar(poperacao varchar, ptipodocumento integer, pgrupo integer, pempresa integer, pfilial integer,
  punidade integer, pdiferenciadornumero integer, pserie integer, pnumero integer, pcnpjcpfcodigo varchar, porigem integer, pusuario integer, pevento integer,
  pjustificativa varchar, psituacao integer, pambiente integer, pdhregevento timestamp, pnseqevento integer, pidevento varchar,
  pnumeroprotocolo bigint, pdescricaostatusresposta varchar)
returns table (erro boolean, mensagem varchar, sequencia bigint)
language plpgsql as $$
#variable_conflict use_column
declare
  vempresa public.empresa_documentoeletronico%rowtype;
  vnumerolote bigint;
  vsequencia bigint;
begin
  if poperacao <> 'I' then
    return query select true, ('Operação ' || poperacao || ' não prevista.')::varchar, null::bigint;
    return;
  end if;
  select * into vempresa from public.empresa_documentoeletronico e where e.grupo = pgrupo and e.empresa = pempresa;
  if not found then
    return query select true, 'Processo Abortado! Configuração de documento eletrônico da empresa não encontrada.'::varchar, null::bigint;
    return;
  end if;
  if not exists (select 1 from public.conhecimento c where c.grupo = pgrupo and c.empresa = pempresa and c.filial = pfilial and c.unidade = punidade
                 and c.diferenciadornumero = pdiferenciadornumero and c.serie = pserie and c.numero = pnumero) then
    return query select true, 'Processo Abortado! Documento do evento não encontrado.'::varchar, null::bigint;
    return;
  end if;

  vnumerolote := nextval('public.documentoeletronicolote_numerolote_seq');
  insert into public.documentoeletronicolote (grupo, empresa, uf, tipodocumento, numerolote, filial, unidade, usuario, situacao, versaolayout)
  values (pgrupo, pempresa, vempresa.uf, 143, vnumerolote, pfilial, punidade, pusuario, psituacao, vempresa.versaolayout);

  insert into public.documentoeletronicoeventoregistrado (tipodocumento, grupodocumento, empresadocumento, filialdocumento, unidadedocumento,
    diferenciadornumerodocumento, seriedocumento, numerosequenciadocumento, cnpjcpfcodigo, origem, usuario, documentoeletronicoevento, sequenciaevento,
    justificativa, situacao, ambiente, dhregevento, idevento, numeroprotocolo, descricaostatusresposta, numerolote)
  values (ptipodocumento, pgrupo, pempresa, pfilial, punidade, pdiferenciadornumero, pserie, pnumero, pcnpjcpfcodigo, porigem, pusuario, pevento,
    coalesce(pnseqevento, (select coalesce(max(ev.sequenciaevento), 0) + 1 from public.documentoeletronicoeventoregistrado ev
      where ev.tipodocumento = ptipodocumento and ev.grupodocumento = pgrupo and ev.empresadocumento = pempresa and ev.filialdocumento = pfilial
        and ev.unidadedocumento = punidade and ev.diferenciadornumerodocumento = pdiferenciadornumero and ev.seriedocumento = pserie
        and ev.numerosequenciadocumento = pnumero and ev.documentoeletronicoevento = pevento)),
    pjustificativa, psituacao, coalesce(pambiente, vempresa.ambienteemissao), pdhregevento, pidevento, pnumeroprotocolo, pdescricaostatusresposta, vnumerolote)
  returning sequencia into vsequencia;

  return query select false, 'Evento registrado.'::varchar, vsequencia;
end
$$;
