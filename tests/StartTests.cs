/*
 * These tests check the command-line entry point and its parser. Start swaps Console.Out for a
 * StringWriter while Main runs, and the finally block restores it even when Main throws. Because
 * Console.Out is shared by the whole process, the assembly turns off test parallelization so runs
 * cannot mix their output. The remaining facts check the report text, the defaults, quoted
 * options, rejected input and the quote-aware splitter.
 */
using System;
using System.IO;
using MiscData;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompArgsData.Tests
{
public class StartTests
{
  /// <summary>
  /// Runs the program's Main and returns what it writes on standard output.
  /// </summary>
  internal static string Start(params string[] args)
  {
    TextWriter stdout = Console.Out;
    StringWriter output = new StringWriter();
    Console.SetOut(output);
    try
    {
      CompArgsData.Main(args);
    }
    finally
    {
      Console.SetOut(stdout);
    }
    // Newlines are normalized so that the expected strings can use "\n" on any platform.
    return output.ToString().Replace(Environment.NewLine, "\n");
  }
  
  [Fact]
  public void StartReportsFileAndParametersOrTheError()
  {
    Assert.Equal("file: my file.txt\nhelp_conf: False\nlib_mode: False\nSupprIO: False\ndebug: True\n" +
      "max_block_size: 123\nmax_compile_time: 5000\njci_aggressive_unwrap: False\n",
      Start("my file.txt", "!debug", "!max_block_size=123"));
    // Main writes an unknown option as a message on standard output, and Start returns that output
    // as its result.
    Assert.Equal("Unknown option: !bogus\n", Start("my file.txt", "!bogus"));
  }
  
  [Fact]
  public void ParseArgsStartsFromDefaultsAndTakesEveryOptionQuotedOrNot()
  {
    ExecParams ep = CompArgsData.ParseArgs(new string[0]);
    Assert.False(ep.help_conf | ep.lib_mode | ep.SupprIO | ep.debug | ep.jci_aggressive_unwrap);
    Assert.Equal(50000, ep.max_block_size);
    Assert.Equal(5000, ep.max_compile_time);
    // Quotes around an option are stripped before it is matched, so "\"!max_compile_time=0\"" sets
    // the value to 0.
    ep = CompArgsData.ParseArgs(new[] { "!conf", "\"!lib_m\"", "!supr", "!debug", "!jciauw", "!max_block_size=7", "\"!max_compile_time=0\"" });
    Assert.True(ep.help_conf & ep.lib_mode & ep.SupprIO & ep.debug & ep.jci_aggressive_unwrap);
    Assert.Equal(7, ep.max_block_size);
    Assert.Equal(0, ep.max_compile_time);
  }
  
  [Theory]
  [InlineData("!bogus")]
  [InlineData("!max_block_size=x")]
  public void ParseArgsRejectsUnknownOptionOrBadNumber(string arg)
  {
    _CompArgException e = Assert.Throws<_CompArgException>(() => CompArgsData.ParseArgs(new[] { "!debug", arg }));
    // The message names the offending argument.
    Assert.Contains(arg, e.Message);
  }
  
  [Fact]
  public void SmartSplitKeepsQuotedPartsWholeAndStopsAtTheLimit()
  {
    // With a limit of -1 the text splits at every separator outside quotes. The quoted file name
    // stays whole with its quotes, and the trailing space yields an empty last piece.
    Assert.Equal(new[] { "\"my file.txt\"", "!debug", "" }, ExprParser_implementation______.ExprParser_implementation______.SmartSplit("\"my file.txt\" !debug ", " ", -1));
    // With a limit of 2 the split stops after the first piece, and the rest, "b c", stays whole.
    Assert.Equal(new[] { "a", "b c" }, ExprParser_implementation______.ExprParser_implementation______.SmartSplit("a b c", " ", 2));
  }
}

}
