using System;

namespace DrateVio.Virtual.OpenAccess
{
    public static class EnumHelper
    {
        /// <summary>The member of T named or numbered by the text; a text that names no member throws.</summary>
        public static T EnumValueOf<T>(string texto) where T : struct
        {
            var valor = (T)Enum.Parse(typeof(T), texto, true);
            if (!Enum.IsDefined(typeof(T), valor))
                throw new ArgumentException(string.Format("{0} não é um valor de {1}.", texto, typeof(T).Name));
            return valor;
        }
    }
}
