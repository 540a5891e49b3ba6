/*
 * Adds a single ByAccountNumber flag to everything that PreFetch carries.
 */
namespace Protocol.Data
{
  public class CustomerLookup : PreFetch
  {
    public bool ByAccountNumber { get; set; }
  }
}
