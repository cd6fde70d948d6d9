using System.Linq;
using DorneTia;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Função para vendedores
    /// </summary>
    public class BFSalesPerson
    {
        DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Construtor para o BFSalesPerson criado com o paramametro da base de dados
        /// </summary>
        public BFSalesPerson(DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        /// <summary>
        /// Função que devolve o vendedor consoante o código do vendedor
        /// </summary>
        /// <param name="SalesPersonCode">Código do Vendedor</param>
        /// <returns>Vendedor</returns>
        public SalesPerson GetSalesPersonFromCode(string SalesPersonCode)
        {
            // Match on the code exactly as given. A null code gives no rows, so the result is
            // null.
            IQueryable<SalesPerson> query = from sp in CompanyDatabase.SalesPersons
                                            where sp.SalesPersonCode == SalesPersonCode
                                            select sp;
            // Any and then First send two queries. When several rows share the code, the first one
            // the database returns is used.
            if (query.Any())
            {
                return query.First();
            }
            else
            {
                return null;
            }
        }
    }
}
