// Stand-ins for the hosts that these machines lack (see README.md, "Stand-ins"): each one listens
// on 127.0.0.1 until the program ends. Usage: mono Stubs.exe <stand-in> <port>
using System;

namespace Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = int.Parse(args[1]);
            IDisposable standIn;
            switch (args[0])
            {
                case "ticketlog":
                    // mono Stubs.exe ticketlog <port> [data file]
                    standIn = new TicketLogApi(porta, args.Length > 2 ? args[2] : "ticketlog-transacoes.json");
                    break;
                case "empresa":
                    // mono Stubs.exe empresa <port>: company web service (database of Stubs.exe.config)
                    standIn = new WebServiceEmpresa(porta);
                    break;
                case "sefazcte":
                    // mono Stubs.exe sefazcte <port>: tax authority's CT-e 4.00 services
                    standIn = new SefazCTe(porta);
                    break;
                default:
                    Console.Error.WriteLine("Stand-in desconhecido: " + args[0]);
                    return;
            }
            Console.WriteLine("{0} em http://127.0.0.1:{1}/ (Enter encerra)", args[0], porta);
            Console.ReadLine();
            standIn.Dispose();
        }
    }
}
