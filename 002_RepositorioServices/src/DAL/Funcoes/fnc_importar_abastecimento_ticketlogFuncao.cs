/*
 * Passes sixteen values to the database function fnc_importar_abastecimento_ticketlog and returns
 * the first row. Unlike the other function wrappers, this class does not implement IDisposable.
 */
using System;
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

        /// <summary>
        /// Both dates are required, while the ids, the situation and the amounts may be null.
        /// </summary>
        public fnc_importar_abastecimento_ticketlog Executar(string transportadora, string posto, string cnpjestabelecimento, DateTime datatransacao, string placa,
            string docidentificador, string idcliente, long? idpedido, long? idrecibo, int? idsituacao, long? codigotransacao, DateTime dataimportacao,
            decimal? valorlitro, decimal? litros, decimal? valortransacao, string observacao)
        {
            // The three decimals are typed numeric, and observacao is typed text rather than
            // varchar. Funcao returns a list, so [0] throws when the function yields no rows.
            return contexto.Funcao<fnc_importar_abastecimento_ticketlog>("fnc_importar_abastecimento_ticketlog",
                (transportadora, "varchar"), (posto, "varchar"), (cnpjestabelecimento, "varchar"), (datatransacao, "timestamp"),
                (placa, "varchar"), (docidentificador, "varchar"), (idcliente, "varchar"), (idpedido, "bigint"),
                (idrecibo, "bigint"), (idsituacao, "integer"), (codigotransacao, "bigint"), (dataimportacao, "timestamp"),
                (valorlitro, "numeric"), (litros, "numeric"), (valortransacao, "numeric"), (observacao, "text"))[0];
        }
    }
}
