using System.Landix;

namespace afv
{
    /// <summary>
    /// Controller of the expired-quotes report (Fo_RelatorioCotacoes).
    /// </summary>
    public static class Class_Fo_RelatorioCotacoes
    {
        /// <summary>
        /// Runs when Fo_RelatorioCotacoes closes. This controller keeps no table, toolbar or form
        /// of its own, so there is nothing to release.
        /// </summary>
        public static void DestroyCloseForm()
        {
        }
    }
}
