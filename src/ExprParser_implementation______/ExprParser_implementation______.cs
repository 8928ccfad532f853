using System.Collections.Generic;

namespace ExprParser 
{
}

namespace ExprParser_implementation______ 
{
public class ExprParser_implementation______
{
  /// <summary>
  /// Splits s at each sep that stands outside double quotes; the quotes stay on their part. At most
  /// count parts are returned, the last holding the rest; -1 sets no limit.
  /// </summary>
  public static string[] SmartSplit(string s, string sep, int count)
  {
    List<string> parts = new List<string>();
    bool quoted = false;
    int start = 0;
    for (int i = 0; i < s.Length; i++)
    {
      if (s[i] == '"')
      {
        quoted = !quoted;
      }
      else if (!quoted && parts.Count + 1 != count && string.CompareOrdinal(s, i, sep, 0, sep.Length) == 0)
      {
        parts.Add(s.Substring(start, i - start));
        start = i + sep.Length;
        i = start - 1;
      }
    }
    parts.Add(s.Substring(start));
    return parts.ToArray();
  }
}

}
