/*
 * Maps a string key to a list of Shift objects; Shift itself has no members.
 */
using System.Collections.Generic;

namespace Protocol.Data
{
  public class Shift
  {

  }

  public class DriversCommission : Dictionary<string, List<Shift>>
  {
  }
}
