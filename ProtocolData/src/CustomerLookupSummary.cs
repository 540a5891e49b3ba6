/*
 * Adds one boolean, BoolOption1, to the members inherited from CompanyByAccountSummary.
 */
namespace Protocol.Data
{
  public class CustomerLookupSummary : CompanyByAccountSummary
  {
    public bool BoolOption1 { get; set; }
  }
}
