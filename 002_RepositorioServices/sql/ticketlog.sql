-- TicketLog fuel import (TicketLog.ImportarAbastecimento): the fuel transactions imported and the
-- function that stores one of them.
create table public.abastecimento_ticketlog (
  id bigserial primary key,
  transportadora varchar,
  posto varchar,
  cnpjestabelecimento varchar,
  datatransacao timestamp,
  placa varchar,
  docidentificador varchar,
  idcliente varchar,
  idpedido bigint,
  idrecibo bigint,
  idsituacao int,
  codigotransacao bigint not null unique,
  dataimportacao timestamp,
  valorlitro numeric(15,4),
  litros numeric(15,4),
  valortransacao numeric(15,2),
  observacao text
);

-- Stores one fuel transaction; a transaction code already stored, or none, is refused with erro.
create function public.fnc_importar_abastecimento_ticketlog(
  ptransportadora varchar, pposto varchar, pcnpjestabelecimento varchar, pdatatransacao timestamp,
  pplaca varchar, pdocidentificador varchar, pidcliente varchar, pidpedido bigint, pidrecibo bigint,
  pidsituacao int, pcodigotransacao bigint, pdataimportacao timestamp, pvalorlitro numeric,
  plitros numeric, pvalortransacao numeric, pobservacao text)
returns table (erro boolean, mensagem text) language plpgsql as $$
begin
  if pcodigotransacao is null then
    return query select true, 'Transação sem código.'::text;
  elsif exists (select 1 from public.abastecimento_ticketlog a where a.codigotransacao = pcodigotransacao) then
    return query select true, format('Transação %s já importada.', pcodigotransacao);
  else
    insert into public.abastecimento_ticketlog (transportadora, posto, cnpjestabelecimento, datatransacao, placa,
      docidentificador, idcliente, idpedido, idrecibo, idsituacao, codigotransacao, dataimportacao, valorlitro,
      litros, valortransacao, observacao)
    values (ptransportadora, pposto, pcnpjestabelecimento, pdatatransacao, pplaca, pdocidentificador, pidcliente,
      pidpedido, pidrecibo, pidsituacao, pcodigotransacao, pdataimportacao, pvalorlitro, plitros, pvalortransacao,
      pobservacao);
    return query select false, format('Transação %s importada.', pcodigotransacao);
  end if;
end $$;
