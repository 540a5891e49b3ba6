/*
 * A plain list of CustomerCompanies entries that adds no members of its own.
 */
using System.Collections.Generic;

namespace Protocol.Data
{
  public class CustomerCompaniesList : List<CustomerCompanies>
  {
  }
}
