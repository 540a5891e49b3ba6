/*
 * A list of CustomerLookupSummary items that can start empty or be filled from any enumerable in
 * one step.
 */
using System.Collections.Generic;

namespace Protocol.Data
{
  public class CustomerLookupSummaryList : List<CustomerLookupSummary>
  {
    public CustomerLookupSummaryList() { }
    public CustomerLookupSummaryList(IEnumerable<CustomerLookupSummary> list)
    {
      AddRange(list);
    }
  }
}
