namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    // Property types of the messages beside them; no field of theirs is read or written yet.
    public class Party { }

    public class BillingReference { }

    public class DocumentReference { }

    public class TaxTotal1 { }

    public class Price { }

    public class ApInvoiceHeaderInfo { }
}
