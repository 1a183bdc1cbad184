/*
 * Holds a renewed token together with its expiry as a parsed DateTime.
 */
using System;

namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    public class RetNovoToken
    {
        public string novoToken { get; set; }
        public DateTime novaValidadeToken { get; set; }
    }
}
