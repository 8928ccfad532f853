// Stand-in for the PascalABC.NET runtime's system unit, which these files were built against and
// which no registry serves with these members: only the members that the program calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PABCSystem 
{
public class PABCSystem
{
  public static int Max(int a, int b)
  {
    return Math.Max(a, b);
  }
  
  public static void Halt()
  {
    Environment.Exit(0);
  }
}

}

namespace PABCSystem_implementation______ 
{
public class PABCSystem_implementation______
{
  public static int ToInteger(string s)
  {
    return int.Parse(s);
  }
  
  public static bool IsDigit(char c)
  {
    return c >= '0' && c <= '9';
  }
  
  public static string JoinIntoString(IEnumerable<char> chars)
  {
    return new string(chars.ToArray());
  }
  
  public static string Remove(string s, string[] vals)
  {
    foreach (string val in vals)
    {
      s = s.Replace(val, "");
    }
    return s;
  }
}

}
