// Stands in for Android.Runtime of Mono.Android.
using System;

namespace Android.Runtime
{
  /// <summary>Resource ids are fixed at build time here, so there is nothing to update.</summary>
  public static class ResourceIdManager
  {
    public static void UpdateIdValues() { }
  }

  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
  public sealed class GeneratedEnumAttribute : Attribute { }
}
