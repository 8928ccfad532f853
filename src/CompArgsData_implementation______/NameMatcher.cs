/*
 * Predicate object for List.Find: MatchesName compares an entry's name with the stored one using
 * case-sensitive ordinal string equality.
 */
using System;
using System.Numerics;
using System.Windows.Forms;

using CompArgsData;
using LocaleData;
using PABCSystem;
using ExprParser;

namespace CompArgsData_implementation______ 
{
public class NameMatcher
{
  public string name;
	
  public void EnsureName()
  {
    if (string.IsNullOrEmpty(name))
    {
      name = "";
    }
  }
  public NameMatcher(string _name)
  {
    EnsureName();
    name = _name;
  }
  public bool MatchesName(Tuple<string, ArgBox> entry)
  {
    return entry.Item1 == name;
  }
  
  protected internal NameMatcher()
  {
    EnsureName();
  }
  static NameMatcher()
  {
  }
}

}
