// Stands in for the WeakEvent package: an event source that holds its subscribers weakly.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WeakEvent
{
  /// <summary>
  /// Holds each subscriber's target through a WeakReference, with its method, so a collected
  /// target's handler is dropped at the next Raise.
  /// </summary>
  public class WeakEventSource<TEventArgs>
  {
    private readonly List<(WeakReference Target, MethodInfo Method)> Handlers = new List<(WeakReference, MethodInfo)>();

    public void Subscribe(EventHandler<TEventArgs> handler)
    {
      lock (Handlers)
        foreach (Delegate D in handler.GetInvocationList())
          Handlers.Add((D.Target == null ? null : new WeakReference(D.Target), D.Method));
    }

    public void Unsubscribe(EventHandler<TEventArgs> handler)
    {
      lock (Handlers)
        foreach (Delegate D in handler.GetInvocationList())
        {
          int At = Handlers.FindLastIndex(H => H.Method == D.Method && (H.Target == null ? D.Target == null : H.Target.Target == D.Target));
          if (At >= 0)
            Handlers.RemoveAt(At);
        }
    }

    /// <summary>Calls each subscriber still alive, in order; collected ones are dropped.</summary>
    public void Raise(object sender, TEventArgs args)
    {
      var Live = new List<(object Target, MethodInfo Method)>();
      lock (Handlers)
      {
        Handlers.RemoveAll(H => H.Target != null && !H.Target.IsAlive);
        foreach (var H in Handlers)
          Live.Add((H.Target?.Target, H.Method));
      }
      foreach (var H in Live)
        if (H.Method.IsStatic || H.Target != null)
          H.Method.Invoke(H.Target, new object[] { sender, args });
    }
  }
}
