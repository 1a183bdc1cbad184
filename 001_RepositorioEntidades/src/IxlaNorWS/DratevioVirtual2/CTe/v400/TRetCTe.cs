using Repositorio.Util;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.portalfiscal.inf.br/cte")]
    [XmlRootAttribute("retCTe", Namespace = "http://www.portalfiscal.inf.br/cte", IsNullable = false)]
    public partial class TRetCTe
    {
        private TAmb tpAmbField;
        private TCodUfIBGE cUFField;
        private string verAplicField;
        private string cStatField;
        private string xMotivoField;
        private TProtCTe protCTeField;
        private string versaoField;
        private static XmlSerializer serializer;

        public TAmb tpAmb
        {
            get
            {
                return tpAmbField;
            }
            set
            {
                tpAmbField = value;
            }
        }

        public TCodUfIBGE cUF
        {
            get
            {
                return cUFField;
            }
            set
            {
                cUFField = value;
            }
        }

        public string verAplic
        {
            get
            {
                return verAplicField;
            }
            set
            {
                verAplicField = value;
            }
        }

        public string cStat
        {
            get
            {
                return cStatField;
            }
            set
            {
                cStatField = value;
            }
        }

        public string xMotivo
        {
            get
            {
                return xMotivoField;
            }
            set
            {
                xMotivoField = value;
            }
        }

        public TProtCTe protCTe
        {
            get
            {
                return protCTeField;
            }
            set
            {
                protCTeField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string versao
        {
            get
            {
                return versaoField;
            }
            set
            {
                versaoField = value;
            }
        }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(TRetCTe));
                return serializer;
            }
        }

        public virtual String Serialize()
        {
            return Serializacao.Serialize(this).OuterXml;
        }

        public static bool Deserialize(String xml, out TRetCTe obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = TRetCTe.Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(String xml, out TRetCTe obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static TRetCTe Deserialize(String xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                return (Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400.TRetCTe)Serializer.Deserialize(XmlReader.Create(stringReader));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        public virtual Boolean SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = this.Serialize();
                FileInfo xmlFile = new FileInfo(fileName);

                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        public static bool LoadFromFile(string fileName, out TRetCTe obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = TRetCTe.LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out TRetCTe obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static TRetCTe LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlStr = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return Deserialize(xmlStr);
            }
            finally
            {
                if (file != null)
                    file.Dispose();

                if (sr != null)
                    sr.Dispose();
            }
        }
    }
}
