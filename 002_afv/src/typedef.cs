/*
 * Shared enumerations for application states, searches, orderings, statuses and types.
 */
namespace afv
{
    public enum TPAPLICACAOESTADO { NONE, CLIENTE_PEDIDO, CLIENTE_TITULO, CLIENTE_BLOQUEIO, CLIENTE_LIMITE,
                                    CLIENTE_MOTIVO, CLIENTE_LIMITE_TITULO, CLIENTE_LIMITE_PEDIDO, CLIENTE_TITULO_PEDIDO,
                                    CLIENTE_LIMITE_TITULO_PEDIDO, CLIENTE_LIMITE_MOTIVO, CLIENTE_TITULO_MOTIVO,
                                    PRODUTOS_PROMOCAO, CLIENTE_LIMITE_TITULO_MOTIVO, CLIENTE_NAOATENDIDO,
                                    CLIENTE_BLOQUADO_TITULO, PRODUTO_COMGRADE
                                    }

    public enum TPAPLICACAO { NONE, LISTACLIENTE, PRODUTOSPEDIDO}
 
    /// <summary>
    /// Values are powers of two, so several searches can be combined with bitwise OR. For example,
    /// CODIGO | DESCRICAO = 24.
    /// </summary>
    public enum BuscasProdutos { GRUPO = 1, ITENSVENDIDOS = 2, ITENSCOMPRADOS = 4, CODIGO = 8, DESCRICAO = 16, ABERTURA = 32, SEMPRECO = 64, GRADE = 128 }

    public enum FTSTATUS {NONE, INCLUIDO, ALTERADO, EXCLUIDO}

    public enum FTORDEM { RAZAO, FANTASIA, POSITIVADOS, CODIGO, SEQUENCIA}

    /// <summary>
    /// Also powers of two: RAZAO | FANTASIA = 12.
    /// </summary>
    public enum FTBUSCA { CODIGO = 1, CONTATO = 2, RAZAO = 4, FANTASIA = 8, CPFCNPJ = 16, TELEFONE = 32 }

    public enum FTCAIXA { ENTRADA, SAIDA }

    /// <summary>
    /// AMBOS is 3, the OR of RECEBER 1 and ENVIAR 2.
    /// </summary>
    public enum TPSYNCMSG { RECEBER = 1, ENVIAR = 2, AMBOS = 3 }

    public enum TPCONSMOD { GERAL = 0, TITULOS = 1, HISTORICO = 2 }

    public enum TPSYSTEM { MW, PDA }

    /// <summary>
    /// ALL is 255 and covers every status bit. No screen writes EXCLUIDO or NAOCONSOLIDADO; the
    /// export skips orders that arrive in them.
    /// </summary>
    public enum TPSTATUSPED { FECHADO = 1, TRANSMITIDO = 2, DESCARREGADO = 4, Aberto = 8, EXCLUIDO = 16, NAOCONSOLIDADO = 32, ALL = 255 }

/// <summary>
/// Order must match the cdjustificativa array in Justificativa, which maps each value by its index
/// to the stored type code.
/// </summary>
public enum TPJUSTIFICATIVA { NAOVENDA,NAOPESQUISA,SEQUENCIAROTA,CONDPGTOESPECIAL};
}
