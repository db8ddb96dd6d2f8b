/*
 * Runs the end-of-day unload. ExisteRegistro reports whether any entity has data waiting to be
 * unloaded. Gerar first drops transmitted orders. For profiles allowed to configure backups, it
 * demands an existing backup folder and a successful backup. Then, in one transaction, it records
 * the unload, recreates the export file and asks each entity to write into it. Full success closes
 * the export, commits, reopens the connection and hands off to RemoveFechamentoDia, which clears
 * six entities in a transaction of its own.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
  public static class DescargaDiaria
  {
    /// <summary>
    /// The checks stop at the first entity that reports data.
    /// </summary>
    public static bool ExisteRegistro()
    {
      if (MotivoNVenda.ExisteDescarga()) return true;
      if (Mensagem.ExisteDescarga()) return true;
      if (PesquisaItem.ExisteDescarga()) return true;
      if (PesquisaNVenda.ExisteDescarga()) return true;
      if (Contato.ExisteDescarga()) return true;
      if (Cliente.ExisteDescarga()) return true;
      if (Pedido.ExisteDescarga()) return true;      
      return false;
    }
    public static bool Gerar(Form _parent)
    {

      // Runs before any check, so it takes effect even when Gerar later returns false.
      GlobalVars.Usuario.Equipe.RemoverPedidosTransmitidos(GlobalVars.ParamGlobal.DiasRemoverPedidos);
      Direitos di = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.CONFIGURARBACKUP));
      // Only profiles with the New right on the backup-configuration module go through the backup
      // steps; the rest go straight to the unload.
      if (di.New)
      {
				//VERIFICAR BACKUP
				String linha = GlobalVars.PathBackupBD;
				// An empty path offers configuration, and declining or failing to configure aborts
				// the unload.
				if (linha.Trim().Length <= 0)
				{
					if (Ldx_MBox.Confirma("Caminho do backup de dados não configurado.\nDeseja configurar backup?"))
					{
						if (!Class_Fo_Home.ConfigurarBackup(_parent))
						{
							Ldx_MBox.Alerta("Caminho do backup não configurado!");
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				// Read again because ConfigurarBackup may have just changed the path.
				linha = GlobalVars.PathBackupBD;
				// This case covers a path that is set but names a folder that does not exist.
				if (!Ldx_Diretorio.Existe(linha.Trim()))
				{
					if (Ldx_MBox.Confirma("Caminho do backup de dados não configurado.\nDeseja configurar backup?"))
					{
						if (!Class_Fo_Home.ConfigurarBackup(_parent))
						{
							Ldx_MBox.Alerta("Caminho do backup não configurado!");
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				linha = GlobalVars.PathBackupBD;
				if (!GlobalVars.RealizaBackupBancoDados(GlobalVars.PathBackupBD))
				{
					Ldx_MBox.Erro("Erro ao realizar backup!\nO disco pode estar cheio ou o arquivo está em uso por outro aplicativo!");
					return false;
				}
      }

      //DESCARREGANDO TUDU
      Descarga desc = new Descarga();
      //INICIANDO TRANSACAO DB
      GlobalVars.Conexao.StartInicaTransaction();
      // The unload record is written inside the transaction, so a later failure rolls it back too.
      desc.Equipe = GlobalVars.Usuario.Equipe;
      desc.DataHora = DateTime.Now;
      desc.QuantPedido = GlobalVars.Usuario.Equipe.QuantidadePedidoDescarga();
      desc.Sessao = "";
      if (!desc.Gravar())
      {
        GlobalVars.Conexao.Rollback();
        Ldx_MBox.Alerta("Impossível gravar dados da descarga!");
        return false;
      }
      // Any old export file is removed so that ExpCriar starts a fresh one.
      if (Ldx_File.Existe("\\landix\\datexp\\87654321.zfx"))
      {
        Ldx_File.Deleta("\\landix\\datexp\\87654321.zfx");
      }
      if (!ralraro.DBSQL.ExpCriar("\\landix\\datexp\\87654321.zfx"))
      {
        GlobalVars.Conexao.Rollback();
        Ldx_MBox.Alerta("Impossível criar arquivo de descarga!");
        return false;
      }
      // The && chain stops at the first Descarregar that fails and falls through to the cleanup
      // below.
      if (Log.Descarregar() &&
          Descarga.Descarregar() &&
          Equipe.Descarregar() &&
          MotivoNVenda.Descarregar() &&
          PesquisaItem.Descarregar() &&
          PesquisaNVenda.Descarregar() &&
          Cliente.Descarregar() &&
          Pedido.Descarregar() &&
          Contato.Descarregar())
      {
        ralraro.DBSQL.ExpFechar();
        Backup.Gerar();
        GlobalVars.Conexao.Commit();
        GlobalVars.Conexao.Close();
        // If reopening fails, control falls to the cleanup path below.
        if (GlobalVars.Conexao.Open())
        {
          return RemoveFechamentoDia();
        }
      }
      // On failure the export is closed and the partial file deleted before the rollback.
      ralraro.DBSQL.ExpFechar();
      Ldx_File.Deleta("\\landix\\datexp\\87654321.zfx");
      Ldx_MBox.Alerta("Erro ao realizar rotina de descarga do sistema!");
      GlobalVars.Conexao.Rollback();
      return false;
    }
    /// <summary>
    /// Clears six entities in order, and any failure rolls back every removal made so far. Pedido,
    /// Mensagem, Equipe and Descarga are left untouched.
    /// </summary>
    public static bool RemoveFechamentoDia()
    {      
      //INICIANDO TRANSACAO DB
      GlobalVars.Conexao.StartInicaTransaction();
      if (!MotivoNVenda.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      if (!Log.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      if (!PesquisaItem.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      if (!PesquisaNVenda.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      if (!Cliente.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      if (!Contato.RemoveALL())
      {
        GlobalVars.Conexao.Rollback();
        return false;
      }
      GlobalVars.Conexao.Commit();
      return true;
    }

  }

}
