-- Tables of QuickConfigParametro: the services, their parameters and the values of list parameters.
-- formatoparametro: 1 free text, 2 whole number, 3 true/false; lista: 1 list of values, 2 plain value;
-- visivel: 1 shown; agrupador: name of the group the parameter is shown under (null: top level).
create table gerenciamentoservico (
  codigoservico int primary key,
  nome text not null
);

create table gerenciamentoservico_parametro (
  codigoservico int not null,
  nomeparametro text not null,
  descricaoparametro text,
  formatoparametro int not null default 1,
  valorparametro text,
  visivel int not null default 1,
  lista int not null default 2,
  agrupador text,
  ordenacao int not null default 0,
  primary key (codigoservico, nomeparametro)
);

create table gerenciamentoservico_parametro_lista (
  codigoservico int not null,
  nomeparametro text not null,
  valorparametro text not null,
  primary key (codigoservico, nomeparametro, valorparametro)
);
