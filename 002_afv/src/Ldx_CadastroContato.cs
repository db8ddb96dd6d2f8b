/*
 * Hooks five Ldx_Cadastro events for table TMVOCTT to keep each contact's FTSTATUS in step with
 * the record's lifecycle. Every handler builds a Cliente from CDCL and then a Contato from that
 * customer and DSCTT. BeforeInsert rejects a contact that already exists, AfterInsert marks
 * INCLUIDO, AfterUpdate marks ALTERADO, and BeforeDelete marks EXCLUIDO except for contacts still
 * INCLUIDO. Unlike the customer handlers, none of these call the user's team. For other tables the
 * insert and update hooks return true and the delete hooks return false.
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
    public class Ldx_CadastroContato : Ldx_Cadastro
    {
        /// <summary>
        /// Registers no handlers, so none of the checks below run for an instance built this way.
        /// </summary>
        public Ldx_CadastroContato()
        {
        }
        public Ldx_CadastroContato(String codigo, Modulo.TPAcao acao)
            : base(codigo, acao)
        {
            OnBeforeDelete = new Ldx_Cadastro.EnventExecute(BeforeDelete);
            // This is the one hook the customer class lacks: a duplicate check before insert.
            OnBeforeInsert = new Ldx_Cadastro.EnventExecute(BeforeInsert);
            OnAfterInsert = new Ldx_Cadastro.EnventExecute(AfterInsert);
            OnAfterUpdate = new Ldx_Cadastro.EnventExecute(AfterUpdate);
            OnAfterDelete = new Ldx_Cadastro.EnventExecute(AfterDelete);
        }
        public Ldx_CadastroContato(String codigomodulo, String tabela, Modulo.TPAcao acao)
            : base(codigomodulo, tabela, acao)
        {
            OnBeforeDelete = new Ldx_Cadastro.EnventExecute(BeforeDelete);
            OnBeforeInsert = new Ldx_Cadastro.EnventExecute(BeforeInsert);
            OnAfterInsert = new Ldx_Cadastro.EnventExecute(AfterInsert);
            OnAfterUpdate = new Ldx_Cadastro.EnventExecute(AfterUpdate);
            OnAfterDelete = new Ldx_Cadastro.EnventExecute(AfterDelete);
        }
        public bool BeforeInsert(string _table, Ldx_DbDataTable _dataset)
        {
            // If a contact with this customer and description already exists, an alert is shown
            // and false is returned. True is returned when none is found, and for any other table.
            if (_table == "TMVOCTT")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                // The contact is looked up even when the customer is not found, unlike the delete
                // handlers, which check the customer first.
                Contato contato = new Contato(cliente, _dataset.FieldByName("DSCTT").AsString);
                if (!contato.IsEmpty)
                {
                    Ldx_MBox.Alerta("Contato " + _dataset.FieldByName("DSCTT").AsString + " já está registrado para o cliente!");
                    return false;
                }
            }
            return true;
        }
        public bool AfterInsert(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCTT")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                Contato contato = new Contato(cliente, _dataset.FieldByName("DSCTT").AsString);
                // After the insert the contact should be found; it is marked INCLUIDO and true is
                // returned only when Editar succeeds. A missing contact or a failed Editar gives
                // false.
                if (!contato.IsEmpty)
                {
                    contato.Status = FTSTATUS.INCLUIDO;
                    if (contato.Editar())
                    {
                        cliente = null;
                        contato = null;

                        return true;
                    }
                }
                cliente = null;
                contato = null;

                return false;
            }
            return true;
        }
        public bool AfterUpdate(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCTT")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                Contato contato = new Contato(cliente, _dataset.FieldByName("DSCTT").AsString);
                // A contact still marked INCLUIDO returns true with its status unchanged. Any
                // other is marked ALTERADO and needs Editar to succeed. A missing contact or a
                // failed Editar returns false.
                if (!contato.IsEmpty)
                {
                    if (contato.Status != FTSTATUS.INCLUIDO)
                    {
                        contato.Status = FTSTATUS.ALTERADO;
                        if (contato.Editar())
                        {
                            cliente = null;
                            contato = null;

                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                cliente = null;
                contato = null;

                return false;
            }
            return true;
        }
        /// <summary>
        /// Needs both the customer and the contact to be found, otherwise false. A contact still
        /// marked INCLUIDO returns true without any change; any other contact is marked EXCLUIDO
        /// through Editar.
        /// </summary>
        public bool BeforeDelete(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCTT")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                if (!cliente.IsEmpty)
                {
                    Contato contato = new Contato(cliente, _dataset.FieldByName("DSCTT").AsString);
                    if (!contato.IsEmpty)
                    {
                        if (contato.Status != FTSTATUS.INCLUIDO)
                        {
                            contato.Status = FTSTATUS.EXCLUIDO;
                            return !contato.Editar();
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// For a contact still marked INCLUIDO this returns true without calling Excluir. Other
        /// contacts are removed through Excluir, and its result is returned. A contact already
        /// removed (the delete of an INCLUIDO one) returns true.
        /// </summary>
        public bool AfterDelete(string _table, Ldx_DbDataTable _dataset)
        {
            if (_table == "TMVOCTT")
            {
                Cliente cliente = new Cliente(_dataset.FieldByName("CDCL").AsString);
                // A missing customer returns false even though a missing contact returns true.
                if (!cliente.IsEmpty)
                {
                    Contato contato = new Contato(cliente, _dataset.FieldByName("DSCTT").AsString);
                    if (!contato.IsEmpty)
                    {
                        if (contato.Status == FTSTATUS.INCLUIDO)
                        {
                            return true;
                        }
                        else
                        {
                            return contato.Excluir();
                        }
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
    }

}
