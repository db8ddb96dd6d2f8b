/*
 * Hooks four Ldx_Cadastro events for table TMVOCLI to keep each customer's FTSTATUS in step with
 * inserts, updates and deletes. Inserts and deletes also go through the user's team via
 * GravaCliente or ExcluirCliente. Every handler rebuilds a Cliente from the row's CDCL field. For
 * any other table, AfterInsert and AfterUpdate return true, while BeforeDelete and AfterDelete
 * return false.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Data.SQLite;
using Microsoft.WindowsCE.Forms;
using System.Landix;
using System.Data.Sql;

namespace afv
{
    public class Ldx_CadastroCliente : Ldx_Cadastro
    {
        /// <summary>
        /// Registers no handlers, so an instance built this way runs none of the status logic
        /// below.
        /// </summary>
        public Ldx_CadastroCliente()
        {
        }
        public Ldx_CadastroCliente(String codigo, Modulo.TPAcao acao)
            : base(codigo, acao)
        {
            // Both wiring constructors assign the same four handlers; no insert-before or
            // update-before hook is set.
            OnBeforeDelete = new Ldx_Cadastro.EnventExecute(BeforeDelete);
            OnAfterInsert = new Ldx_Cadastro.EnventExecute(AfterInsert);
            OnAfterUpdate = new Ldx_Cadastro.EnventExecute(AfterUpdate);
            OnAfterDelete = new Ldx_Cadastro.EnventExecute(AfterDelete);
        }
        public Ldx_CadastroCliente(String codigomodulo, String tabela, Modulo.TPAcao acao)
            : base(codigomodulo, tabela, acao)
        {
            OnBeforeDelete = new Ldx_Cadastro.EnventExecute(BeforeDelete);
            OnAfterInsert = new Ldx_Cadastro.EnventExecute(AfterInsert);
            OnAfterUpdate = new Ldx_Cadastro.EnventExecute(AfterUpdate);
            OnAfterDelete = new Ldx_Cadastro.EnventExecute(AfterDelete);
        }
        public bool AfterInsert(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCLI")
            {
                // The customer is read back by its CDCL code, so the row must already be saved for
                // it to be found.
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                if (!cliente.IsEmpty)
                {
                    // A new customer is marked INCLUIDO. Only if Editar succeeds is it passed to
                    // GravaCliente, whose result is returned; a customer not found or a failed
                    // Editar gives false.
                    cliente.Status = FTSTATUS.INCLUIDO;
                    if (cliente.Editar())
                    {
                        return GlobalVars.Usuario.Equipe.GravaCliente(cliente);
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only customers not marked INCLUIDO become ALTERADO; an INCLUIDO customer keeps its status.
        /// For a customer not found this returns false.
        /// </summary>
        public bool AfterUpdate(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCLI")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                if (!cliente.IsEmpty)
                {
                    if (cliente.Status != FTSTATUS.INCLUIDO)
                    {
                        cliente.Status = FTSTATUS.ALTERADO;
                        return cliente.Editar();
                    }
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// A customer not yet marked INCLUIDO is marked EXCLUIDO and written through GravaCliente
        /// before Editar. One still marked INCLUIDO is removed from the team with ExcluirCliente
        /// before Excluir. A customer not found, and any other table, return false.
        /// </summary>
        public bool BeforeDelete(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCLI")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                if (!cliente.IsEmpty)
                {
                    if (cliente.Status != FTSTATUS.INCLUIDO)
                    {
                        cliente.Status = FTSTATUS.EXCLUIDO;
                        if (GlobalVars.Usuario.Equipe.GravaCliente(cliente))
                        {
                            return !cliente.Editar();
                        }
                    }
                    else
                    {
                        if (GlobalVars.Usuario.Equipe.ExcluirCliente(cliente))
                        {
                            return !cliente.Excluir();
                        }
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Calls Excluir only for customers still marked INCLUIDO. A customer already removed (as
        /// BeforeDelete removes an INCLUIDO one) returns true; every other case, including other
        /// tables, returns false.
        /// </summary>
        public bool AfterDelete(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCLI")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                if (!cliente.IsEmpty)
                {
                    if (cliente.Status == FTSTATUS.INCLUIDO)
                    {
                        return cliente.Excluir();
                    }
                }
                return cliente.IsEmpty;
            }
            return false;
        }
    }
}
