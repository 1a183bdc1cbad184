using System;
using System.Linq;

namespace Repositorio.Entidades
{
    public static class Extensoes
    {
        /// <summary>
        /// True when the value is one of the values given; the case counts only when asked.
        /// </summary>
        public static bool In(this string valor, bool diferenciarMaiusculas, params string[] valores)
        {
            var comparacao = diferenciarMaiusculas ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return valores.Any(v => string.Equals(valor, v, comparacao));
        }
    }
}
