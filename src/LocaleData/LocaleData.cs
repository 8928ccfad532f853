/*
 * Keeps a fixed table of the dialog's texts and the option descriptions, and returns an entry by
 * its key.
 */
using System.Collections.Generic;

namespace LocaleData 
{
/// <summary>
/// The texts the program shows, looked up by key.
/// </summary>
public class LocaleData
{
  /// <summary>
  /// Each option description is keyed as the option name followed by " descr".
  /// </summary>
  internal static Dictionary<string, string> Texts = new Dictionary<string, string>
  {
    { "ArgsHelpFormTitle", "Run options" },
    { "RunWithNewArgs", "Run with these options" },
    { "!conf descr", "Open this dialog to edit the options before running" },
    { "!lib_m descr", "Library mode" },
    { "!supr descr", "Suppress input and output" },
    { "!debug descr", "Debug mode" },
    { "!max_block_size descr", "Maximum block size (50000 when not given)" },
    { "!max_compile_time descr", "Maximum compile time (5000 when not given)" },
    { "!jciauw descr", "JCI aggressive unwrap" },
  };
  
  public static string Translate(string key)
  {
    // The dictionary indexer throws KeyNotFoundException for an absent key, so there is no
    // fallback text.
    return Texts[key];
  }
}

}
