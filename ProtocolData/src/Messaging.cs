/*
 * String constants that name message targets; three of them match names in
 * TripUpdateStatus.BROADCAST.
 */
namespace Protocol.Data
{
  public class Messaging
  {
    public const string DRIVERS_BOARD = "DRIVERS_BOARD";
    public const string DISPATCH_BOARD = "DISPATCH_BOARD";
    public const string DRIVERS = "DRIVERS";
    public const string SEARCH_TRIPS = "SEARCH_TRIPS";
  }
}
