/*
 * These tests drive the options dialog that "!conf" opens. Each one hooks Application.Idle before
 * calling StartTests.Start, so the handler runs inside the dialog's message loop once the dialog
 * is up. The handler runs the test body and stores any exception, then clicks Run so that Main can
 * return. The stored exception is rethrown only after Start has returned.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CompArgsData.Tests
{
/// <summary>
/// Each test starts the program with "!conf", works the open dialog once it is idle, then clicks
/// Run, which closes it and lets the program report.
/// </summary>
public class DialogTests
{
  static string StartDialog(Action<Form> work, params string[] args)
  {
    Exception error = null;
    EventHandler idle = null;
    idle = (sender, e) =>
    {
      // The handler unhooks itself first so it runs once. Otherwise every later idle would rerun
      // the body and click Run again.
      Application.Idle -= idle;
      // This expects the dialog to be the only open form.
      Form form = Application.OpenForms[0];
      Button run = form.Controls.OfType<Button>().Single();
      try
      {
        work(form);
      }
      catch (Exception ex)
      {
        // The exception is held until Start returns, so the failure reaches the test after the
        // dialog has closed.
        error = ex;
      }
      // Run may have been left disabled by a failed test; closing any other way would halt the runner.
      run.Enabled = true;
      run.PerformClick();
    };
    Application.Idle += idle;
    // Start blocks until Run closes the dialog and Main finishes.
    string output = StartTests.Start(args);
    if (error != null)
    {
      throw error;
    }
    return output;
  }
  
  static CheckBox Box(Form form, string name)
  {
    return form.Controls.OfType<CheckBox>().Single(box => box.Text == name);
  }
  
  // The command-line box comes first, then the !max_block_size and !max_compile_time fields.
  static RichTextBox[] Texts(Form form)
  {
    return form.Controls.OfType<RichTextBox>().ToArray();
  }
  
  [Fact]
  public void OpensWithTheGivenValues()
  {
    StartDialog(form =>
    {
      Assert.Equal("Run options", form.Text);
      Assert.Equal(new[] { "!conf", "!lib_m", "!supr", "!debug", "!jciauw" }, form.Controls.OfType<CheckBox>().Select(box => box.Text));
      Assert.Equal(new[] { false, false, false, true, false }, form.Controls.OfType<CheckBox>().Select(box => box.Checked));
      // The command-line box keeps the given arguments, each quoted. The compile-time field shows
      // 5000 because that option was not passed.
      Assert.Equal(new[] { "\"my file.txt\" \"!debug\" \"!max_block_size=123\"", "123", "5000" }, Texts(form).Select(box => box.Text));
      // Seven is the five check boxes plus the two number fields.
      Assert.Equal(7, form.Controls.OfType<TextBox>().Count(box => box.Text == "?"));
      Assert.Equal("Run with these options", form.Controls.OfType<Button>().Single().Text);
    }, "my file.txt", "!conf", "!debug", "!max_block_size=123");
  }
  
  [Fact]
  public void TickingRebuildsTheLineAndConfDisablesRun()
  {
    StartDialog(form =>
    {
      Button run = form.Controls.OfType<Button>().Single();
      Box(form, "!supr").Checked = true;
      // The rebuilt line has the file quoted and the ticked options unquoted. "!conf" does not
      // appear in it.
      Assert.Equal("\"f\" !supr !debug", Texts(form)[0].Text);
      Box(form, "!conf").Checked = true;
      // While "!conf" is ticked, Run is disabled.
      Assert.False(run.Enabled);
      Box(form, "!conf").Checked = false;
      Assert.True(run.Enabled);
    }, "f", "!conf", "!debug");
  }
  
  [Fact]
  public void NumberFieldTakesDigitsWithinIntRange()
  {
    StartDialog(form =>
    {
      RichTextBox line = Texts(form)[0];
      RichTextBox field = Texts(form)[1];
      field.Text = "12a3";
      // Non-digits are dropped, so "12a3" becomes "123", and the line follows.
      Assert.Equal("123", field.Text);
      Assert.Equal("\"f\" !max_block_size=123", line.Text);
      field.Text = "99999999999";
      // Eleven nines are cut to nine digits, which stays below int.MaxValue (2147483647, ten
      // digits).
      Assert.Equal("999999999", field.Text);
      field.Text = "";
      // An empty field goes on the line as 0.
      Assert.Equal("\"f\" !max_block_size=0", line.Text);
      field.Text = "50000";
      // The value 50000 equals the default, so the option is left off the line.
      Assert.Equal("\"f\"", line.Text);
      field.SelectionStart = 5;
      // WM_KEYDOWN and WM_CHAR for Backspace, as the keyboard sends them.
      MethodInfo wndProc = typeof(RichTextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
      wndProc.Invoke(field, new object[] { Message.Create(field.Handle, 0x100, (IntPtr) 8, IntPtr.Zero) });
      wndProc.Invoke(field, new object[] { Message.Create(field.Handle, 0x102, (IntPtr) 8, IntPtr.Zero) });
      // A Backspace at position 5 of "50000" removes the last zero.
      Assert.Equal("5000", field.Text);
    }, "f", "!conf");
  }
  
  [Fact]
  public void BoxesFollowTheEditedLineUnlessItFailsToParse()
  {
    StartDialog(form =>
    {
      Texts(form)[0].Text = "\"f\" !supr !max_compile_time=9";
      Assert.True(Box(form, "!supr").Checked);
      Assert.False(Box(form, "!debug").Checked);
      Assert.Equal("9", Texts(form)[2].Text);
      // "!bogus" makes the line fail to parse, so the boxes keep their earlier state: "!supr"
      // stays ticked and "!debug" stays unticked.
      Texts(form)[0].Text = "\"f\" !debug !bogus";
      Assert.True(Box(form, "!supr").Checked);
      Assert.False(Box(form, "!debug").Checked);
    }, "f", "!conf", "!debug");
  }
  
  [Fact]
  public void RunReportsTheEditedParameters()
  {
    string output = StartDialog(form => Box(form, "!lib_m").Checked = true, "f", "!conf");
    // help_conf is False even though "!conf" opened the dialog, because its box opens unticked.
    Assert.Contains("help_conf: False\nlib_mode: True\n", output);
  }
}

}
