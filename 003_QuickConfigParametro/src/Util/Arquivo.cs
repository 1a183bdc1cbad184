using System;
using System.Configuration;
using System.IO;

namespace QuickConfigParametro.Util
{
    public static class Arquivo
    {
        /// <summary>
        /// Connection strings of the named configuration file; a bare name is looked for in the
        /// program's folder, wherever it is started from.
        /// </summary>
        public static ConnectionStringsSection getConnectionString(string fileName)
        {
            var mapa = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName) };
            return ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None).ConnectionStrings;
        }
    }
}
