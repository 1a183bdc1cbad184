namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    // Property types of the messages beside them; no field of theirs is read or written yet.
    public class Origem { }

    public class Destino { }

    public class Cliente { }

    public class Temperatura { }

    public class Rota { }
}
