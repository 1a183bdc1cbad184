using System;
using Npgsql;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_importar_abastecimento_ticketlog on the caller's context (and transaction), its
    /// parameters in the order of Executar, typed as in the SQL below.
    /// </summary>
    public class fnc_importar_abastecimento_ticketlogFuncao
    {
        private readonly ContextoDados contexto;

        public fnc_importar_abastecimento_ticketlogFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        public fnc_importar_abastecimento_ticketlog Executar(string transportadora, string posto, string cnpjestabelecimento, DateTime datatransacao, string placa,
            string docidentificador, string idcliente, long? idpedido, long? idrecibo, int? idsituacao, long? codigotransacao, DateTime dataimportacao,
            decimal? valorlitro, decimal? litros, decimal? valortransacao, string observacao)
        {
            object[] valores = { transportadora, posto, cnpjestabelecimento, datatransacao, placa, docidentificador, idcliente, idpedido, idrecibo, idsituacao,
                codigotransacao, dataimportacao, valorlitro, litros, valortransacao, observacao };
            var parametros = new NpgsqlParameter[valores.Length];
            for (int i = 0; i < valores.Length; i++)
                parametros[i] = new NpgsqlParameter("p" + i, valores[i] ?? DBNull.Value);
            return contexto.Consultar<fnc_importar_abastecimento_ticketlog>(
                "select * from fnc_importar_abastecimento_ticketlog(@p0::varchar, @p1::varchar, @p2::varchar, @p3::timestamp, @p4::varchar, @p5::varchar, @p6::varchar, " +
                "@p7::bigint, @p8::bigint, @p9::integer, @p10::bigint, @p11::timestamp, @p12::numeric, @p13::numeric, @p14::numeric, @p15::text)", parametros)[0];
        }
    }
}
