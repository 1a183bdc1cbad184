/*
 * Defines property attributes that carry field metadata. AtributoCampo describes a database
 * column: name, SQL type, size, decimals, key, required and sequence flags, default value and
 * DbType. AtributoCampoPEF describes a field of the GPSPamcary payloads: external name, size,
 * decimals, mask, regex, an active flag and a resolution flag. Both allow several instances on one
 * property. The attributes only hold data, and reading them is left to reflection by their
 * consumers. AtributoEnumServDocE is a plain class rather than an attribute and holds a root
 * directory path.
 */
using System;
using System.Data;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{

    // Permite usar multiplas vezes
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AtributoCampo : Attribute
    {
        /// <summary>
        /// The boolean flags start false. The remaining fields are null or 0 unless a usage names
        /// them.
        /// </summary>
        public Boolean AutoIncrement = false;
        public String NomeCampo;
        public String TipoSql;
        public Int32 TamanhoSql;
        public Int32 Decimais;
        public Boolean PrimaryKey = false; // alterado para não vir true em todos os contrutores
        public Boolean Obrigatorio = false;
        public Boolean GeraSequencia = false;
        /// <summary>
        /// ValorPadrao is typed object, but attribute arguments must be constants, typeof
        /// expressions or arrays, so only such values can be given in attribute syntax.
        /// </summary>
        public Object ValorPadrao;


        // field with a property
        private DbType dbType = DbType.Object;
        /// <summary>
        /// Returns DbType.Object from the backing field until a usage sets DbType.
        /// </summary>
        public DbType DbType
        {
            get { return (dbType); }
            set { dbType = value; }
        }
    }

    // Permite usar multiplas vezes
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AtributoCampoPEF : Attribute
    {


        /// <summary>
        /// The constructor takes no arguments, so every setting is passed as a named argument, as
        /// in Nome = "numero", Tamanho = 16.
        /// </summary>
        public AtributoCampoPEF()
        {
        }

        /// <summary>
        /// ativo starts true, so a field counts as active unless a usage sets Ativo = false. None
        /// of the usages in these classes do.
        /// </summary>
        private bool ativo = true;

        public bool Ativo
        {
            get
            {
                return ativo;
            }
            set
            {
                ativo = value;
            }
        }

        /// <summary>
        /// tamanho and decimais stay 0 when a usage omits them, as on Cidade.ibge. There, 0 means
        /// "not given" rather than "zero length".
        /// </summary>
        private int tamanho;
        private int decimais;
        private string mascara;
        private string nome;
        private string validadorRegex;
        private bool resolucao5867_2019;

        /// <summary>
        /// Pattern the value is meant to match. Usages include "^[0-9]+$" for digits only and
        /// "^[0-9]{8}$" for exactly eight digits. It is null when not given.
        /// </summary>
        public string ValidadorRegex
        {
            get
            {
                return validadorRegex;
            }
            set
            {
                validadorRegex = value;
            }
        }

        /// <summary>
        /// External field name. It may contain dots, as in "data.nascimento", and is not unique
        /// within a class: Favorecido puts "tipo" on two properties.
        /// </summary>
        public string Nome
        {
            get
            {
                return nome;
            }
            set
            {
                nome = value;
            }
        }
        /// <summary>
        /// Date format pattern. Usages give "dd/MM/yyyy", which formats to two-digit day, two-digit
        /// month and four-digit year with slashes, exactly ten characters, matching the Tamanho =
        /// 10 beside it.
        /// </summary>
        public string Mascara
        {
            get
            {
                return mascara;
            }
            set
            {
                mascara = value;
            }
        }
        public int Decimais
        {
            get
            {
                return decimais;
            }
            set
            {
                decimais = value;
            }
        }

        public int Tamanho
        {
            get
            {
                return tamanho;
            }
            set
            {
                tamanho = value;
            }
        }

        /// <summary>
        /// A flag set on only a few fields, such as cep, contratacao.tipo and distancia.km, to mark
        /// them apart from the rest.
        /// </summary>
        public bool Resolucao5867_2019 {
            get
            {
                return resolucao5867_2019;
            }
            set
            {
                resolucao5867_2019 = value;
            }
        }
    }


    /// <summary>
    /// Classe de Atributos do enum do EDoc Service
    /// </summary>
    public class AtributoEnumServDocE
    {

        /// <summary>
        /// Diretorio para validação dos XSD
        /// </summary>
        public string DiretorioRaiz { get; set; }

    }

}
