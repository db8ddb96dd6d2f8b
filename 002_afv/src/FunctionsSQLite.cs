using System.Data.SQLite;
using System.Linq;

namespace afv
{
    public static class FunctionsSQLite
    {
        /// <summary>
        /// Registered with SQLite as an aggregate taking two arguments: the value, then the
        /// separator placed between values.
        /// </summary>
        [SQLiteFunction(Name = "GROUP_CONCAT_SEP", Arguments = 2, FuncType = FunctionType.Aggregate)]
        public class GROUP_CONCAT_SEP : SQLiteFunction
        {
            // executado por linha ( for each registro )
            public override void Step(object[] args, int nStep, ref object contextData)
            {                
                // The first row stores its value alone. Each later row appends the separator and
                // then its value. Rows "a", "b" with "," give "a,b".
                if (contextData == null)
                {
                    //primeira linha de registro
                    contextData = args[0].ToString();
                }
                else
                {
                    //ultimas linhas
                    contextData = contextData + args[1].ToString() + args[0].ToString();
                }    
            }
    
            // executado somente no final do slect
            public override object Final(object contextData)
            {
                //Retorna result
                return contextData;
            }
        }
       
    }
}
