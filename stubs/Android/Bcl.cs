// Stands in for the BCL members that Xamarin.Android's profile has and .NET Framework 4.8 lacks:
// KeyValuePair deconstruction (foreach (var (k, v) in dict)) and System.Index/System.Range (s[a..]).
using System.Collections.Generic;

namespace System.Collections.Generic
{
  public static class KeyValuePairExtensions
  {
    public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
    {
      key = pair.Key;
      value = pair.Value;
    }
  }
}

namespace System
{
  public readonly struct Index
  {
    private readonly int _Value;

    public Index(int value, bool fromEnd = false)
    {
      if (value < 0)
        throw new ArgumentOutOfRangeException(nameof(value));
      _Value = fromEnd ? ~value : value;
    }

    public static Index Start => new Index(0);
    public static Index End => new Index(0, true);
    public int Value => _Value < 0 ? ~_Value : _Value;
    public bool IsFromEnd => _Value < 0;
    public static Index FromStart(int value) => new Index(value);
    public static Index FromEnd(int value) => new Index(value, true);
    public int GetOffset(int length) => IsFromEnd ? length - Value : Value;
    public static implicit operator Index(int value) => FromStart(value);
    public override string ToString() => IsFromEnd ? "^" + Value : Value.ToString();
  }

  public readonly struct Range
  {
    public Range(Index start, Index end)
    {
      Start = start;
      End = end;
    }

    public Index Start { get; }
    public Index End { get; }
    public static Range All => new Range(Index.Start, Index.End);
    public static Range StartAt(Index start) => new Range(start, Index.End);
    public static Range EndAt(Index end) => new Range(Index.Start, end);

    public (int Offset, int Length) GetOffsetAndLength(int length)
    {
      int Begin = Start.GetOffset(length);
      int Finish = End.GetOffset(length);
      if ((uint)Finish > (uint)length || (uint)Begin > (uint)Finish)
        throw new ArgumentOutOfRangeException(nameof(length));
      return (Begin, Finish - Begin);
    }

    public override string ToString() => Start + ".." + End;
  }
}
