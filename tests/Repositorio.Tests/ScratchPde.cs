using System; using System.Configuration; using Xunit; using Xunit.Abstractions;
namespace Repositorio.Tests { public class ScratchPde { 
 readonly ITestOutputHelper o; public ScratchPde(ITestOutputHelper o){this.o=o;}
 string C() => ConfigurationManager.ConnectionStrings["ConnDB"]?.ConnectionString ?? "NULL";
 [Fact] public void X() {
  o.WriteLine("0 " + C() + " " + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
  var s = new Repositorio.Services.WS.Drateviovirtual2.DrateVioVirtual2(); o.WriteLine("1 " + C());
  s.Url = "http://127.0.0.1:1/x"; try { s.EnviarLoteDocumentoEletronicoLote("a",1,1,"SP",1,1); } catch (Exception e) { o.WriteLine(e.GetType().ToString()); }
  o.WriteLine("2 " + C());
  try { new System.Net.WebClient().UploadValues("http://127.0.0.1:1/x", new System.Collections.Specialized.NameValueCollection()); } catch (Exception e) { o.WriteLine(e.GetType().ToString()); }
  o.WriteLine("3 " + C());
  Assert.True(false);
 } } }
