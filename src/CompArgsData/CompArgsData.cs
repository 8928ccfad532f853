using MiscData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CompArgsData 
{
/// <summary>
/// Raised for a command-line option that is unknown or carries a bad number.
/// </summary>
public class _CompArgException: Exception
{
  public _CompArgException(string message): base(message)
  {
  }
}

public class CompArgsData
{
  /// <summary>
  /// Reads the options into an ExecParams that starts from its default values; an option may stand in
  /// one pair of double quotes.
  /// </summary>
  public static ExecParams ParseArgs(IEnumerable<string> args)
  {
    ExecParams ep = new ExecParams();
    ep.SetDefaults();
    foreach (string quoted in args)
    {
      string arg = quoted.Length >= 2 && quoted.StartsWith("\"") && quoted.EndsWith("\"") ? quoted.Substring(1, quoted.Length - 2) : quoted;
      // An option with a value is matched by its name up to and including '='.
      switch (arg.Contains("=") ? arg.Substring(0, arg.IndexOf('=') + 1) : arg)
      {
        case "!conf":
          ep.help_conf = true;
          break;
        case "!lib_m":
          ep.lib_mode = true;
          break;
        case "!supr":
          ep.SupprIO = true;
          break;
        case "!debug":
          ep.debug = true;
          break;
        case "!max_block_size=":
          ep.max_block_size = ParseNumber(arg);
          break;
        case "!max_compile_time=":
          ep.max_compile_time = ParseNumber(arg);
          break;
        case "!jciauw":
          ep.jci_aggressive_unwrap = true;
          break;
        default:
          throw new _CompArgException(string.Format("Unknown option: {0}", arg));
      }
    }
    return ep;
  }
  
  internal static int ParseNumber(string arg)
  {
    int value;
    if (!int.TryParse(arg.Substring(arg.IndexOf('=') + 1), out value))
    {
      throw new _CompArgException(string.Format("Not a number in option: {0}", arg));
    }
    return value;
  }
  
  /// <summary>
  /// FILE, then options. With "!conf" the dialog edits the options first; then the file and the
  /// options it would run with are reported.
  /// </summary>
  [STAThread]
  public static void Main(string[] args)
  {
    try
    {
      ExecParams ep = ParseArgs(args.Skip(1));
      if (ep.help_conf)
      {
        ep = new ArgsHelpForm(ep, args[0], string.Join(" ", args.Select(a => "\"" + a + "\""))).Parameters;
      }
      Console.WriteLine("file: {0}", args[0]);
      foreach (FieldInfo field in typeof(ExecParams).GetFields())
      {
        Console.WriteLine("{0}: {1}", field.Name, field.GetValue(ep));
      }
    }
    catch (_CompArgException e)
    {
      Console.WriteLine(e.Message);
    }
  }
}

}
