/*
 * Gives the generic Db this app's client, token and trip types and opens it under IdsDatabase by
 * default.
 */
using CommsDb.Database;

namespace Droid2
{
  public static partial class Globals
  {
    public class IdsDatabase : Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>
    {
      internal const string DB_NAME = "IdsDatabase";

      public IdsDatabase(string dbName = DB_NAME) : base(dbName)
      {
      }
    }
  }
}
