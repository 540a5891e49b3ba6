/*
 * Builds trip update messages in three layers. TripUpdateStatusBase carries a program, a driver,
 * trip ids and three status values, plus flags that record whether the device received the update
 * and the driver read it. TripUpdateStatus adds flags for broadcast targets, and TripUpdateMessage
 * adds an action, a board name and a trip sort order. Each layer has a copy constructor that
 * chains to its base, and the boolean properties set or clear one flag bit without touching the
 * others.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Protocol.Data
{
  public class TripUpdateStatusBase
  {
    /// <summary>
    /// Each flag is a distinct bit, so both can be set together: 0x03 means the update was received
    /// and read.
    /// </summary>
    [Flags]
    public enum DEVICE_STATUS : ushort
    {
      UNSET = 0x00,
      RECEIVED_BY_DEVICE = 0x01,
      READ_BY_DRIVER = 0x02
    }


    [JsonIgnore]
    public string Program { get => P; set { P = value; } }
    public DEVICE_STATUS Ds { get; set; }
    [JsonIgnore]
    public DEVICE_STATUS DeviceStatus { get => Ds; set { Ds = value; } }
    [JsonIgnore]
    public bool ReceivedByDevice { get => (Ds & DEVICE_STATUS.RECEIVED_BY_DEVICE) != 0; set => Ds = value ? Ds | DEVICE_STATUS.RECEIVED_BY_DEVICE : Ds & ~DEVICE_STATUS.RECEIVED_BY_DEVICE; }
    [JsonIgnore]
    public bool ReadByDriver { get => (Ds & DEVICE_STATUS.READ_BY_DRIVER) != 0; set => Ds = value ? Ds | DEVICE_STATUS.READ_BY_DRIVER : Ds & ~DEVICE_STATUS.READ_BY_DRIVER; }

    public STATUS S { get; set; }
    [JsonIgnore]
    public STATUS Status { get => S; set { S = value; } }
    public STATUS1 S1 { get; set; }
    [JsonIgnore]
    public STATUS1 Status1 { get => S1; set { S1 = value; } }
    public STATUS2 S2 { get; set; }
    [JsonIgnore]
    public STATUS2 Status2 { get => S2; set { S2 = value; } }
    [JsonIgnore]
    public List<string> TripIdList { get => Ti; set { Ti = value; } }
    [JsonIgnore]
    public string Driver { get => D; set { D = value; } }

    public string P { get; set; } = "";
    public List<string> Ti { get; set; } = new List<string>();
    public string D { get; set; } = "";

    public TripUpdateStatusBase() { }
    /// <summary>
    /// Copies the fields one by one. TripIdList is assigned by reference, so the copy and the
    /// source share one list.
    /// </summary>
    public TripUpdateStatusBase(TripUpdateStatusBase b)
    {
      Program = b.Program;
      DeviceStatus = b.DeviceStatus;
      Status = b.Status;
      Status1 = b.Status1;
      Status2 = b.Status2;
      TripIdList = b.TripIdList;
      Driver = b.Driver;
    }
  }

  public class TripUpdateStatus : TripUpdateStatusBase
  {
    /// <summary>
    /// CLIENTS is 0x0B, which is every target except DRIVER, and ALL is 0x0F.
    /// </summary>
    [Flags]
    public enum BROADCAST : ushort
    {
      NONE = 0x00,
      DRIVERS_BOARD = 0x01,
      DISPATCH_BOARD = 0x02,
      DRIVER = 0x04,
      SEARCH_TRIPS = 0x08,
      CLIENTS = DRIVERS_BOARD | DISPATCH_BOARD | SEARCH_TRIPS,
      ALL = DRIVERS_BOARD | DISPATCH_BOARD | DRIVER | SEARCH_TRIPS
    }

    public BROADCAST B { get; set; }
    [JsonIgnore]
    public BROADCAST Broadcast { get => B; set { B = value; } }

    [JsonIgnore]
    public bool BroadcastToDriversBoard { get => (B & BROADCAST.DRIVERS_BOARD) != 0; set => B = value ? B | BROADCAST.DRIVERS_BOARD : B & ~BROADCAST.DRIVERS_BOARD; }
    [JsonIgnore]
    public bool BroadcastToDispatchBoard { get => (B & BROADCAST.DISPATCH_BOARD) != 0; set => B = value ? B | BROADCAST.DISPATCH_BOARD : B & ~BROADCAST.DISPATCH_BOARD; }
    [JsonIgnore]
    public bool BroadcastToDriver { get => (B & BROADCAST.DRIVER) != 0; set => B = value ? B | BROADCAST.DRIVER : B & ~BROADCAST.DRIVER; }
    [JsonIgnore]
    public bool BroadcastToSearchTrips { get => (B & BROADCAST.SEARCH_TRIPS) != 0; set => B = value ? B | BROADCAST.SEARCH_TRIPS : B & ~BROADCAST.SEARCH_TRIPS; }

    public TripUpdateStatus() { }
    /// <summary>
    /// Runs the base copy first, then copies the broadcast flags on top.
    /// </summary>
    public TripUpdateStatus(TripUpdateStatus s)
      : base(s)
    {
      Broadcast = s.Broadcast;
    }
  }

  public class TripUpdateMessage : TripUpdateStatus
  {
    /// <summary>
    /// Fixing the values at 0 and 1 pins the numbers that A serializes to.
    /// </summary>
    public enum ACTION { UPDATE_STATUS = 0, UPDATE_TRIP = 1 }

    public ACTION A { get; set; }
    [JsonIgnore]
    public ACTION Action { get => A; set { A = value; } }
    [JsonIgnore]
    public string Board { get => Bo; set { Bo = value; } }
    [JsonIgnore]
    public List<string> TripSortOrder { get => Ts; set { Ts = value; } }

    public string Bo { get; set; } = "";
    public List<string> Ts { get; set; } = new List<string>();

    public TripUpdateMessage() { }
    /// <summary>
    /// Adds the action and board on top of the status copy; the new message keeps its own empty
    /// TripSortOrder.
    /// </summary>
    public TripUpdateMessage(TripUpdateMessage t)
      : base(t)
    {
      Action = t.Action;
      Board = t.Board;
    }
    /// <summary>
    /// Wraps an existing status: its fields are copied through the base constructors, and then the
    /// action and board are set here.
    /// </summary>
    public TripUpdateMessage(ACTION action, string board, TripUpdateStatus s)
      : base(s)
    {
      Action = action;
      Board = board;
    }
  }
}
