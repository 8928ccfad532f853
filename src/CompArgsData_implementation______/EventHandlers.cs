/*
 * Handles the form's events. Loading fills the command box from the stored command, and editing it
 * parses the text back into Parameters and the option boxes. The run button closes the window
 * normally; any other close halts the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows.Forms;

using CompArgsData;
using LocaleData;
using PABCSystem;
using ExprParser;

namespace CompArgsData_implementation______ 
{

public class EventHandlers
{
  public CommandHolder Command;
  public bool ResBoxChanging;
  
  public void Setup()
  {
  }
  
  public void OnRunClick(object sender, System.EventArgs e)
  {
    // Clears the static registry and form so a later form starts with no leftover boxes. done
    // marks this close as deliberate.
    ArgBox.Form = null;
    ArgBox.All = new List<Tuple<string, ArgBox>>();
    Command.Form.done = true;
    Command.Form.Close();
  }
  public void OnResBoxTextChanged(object sender, System.EventArgs e)
  {
    // Setting the boxes below can make ResetRes rewrite this text, which re-enters this handler;
    // the ResBoxChanging flag makes that nested call stop at once. The second pass resizes and
    // reparses the text as ResetRes left it.
    for (int pass = 1; pass <= 2; pass++)
    {
      lock (Command.Form.ResBox)
      {
        if (ResBoxChanging)
        {
          break;
        }
        ResBoxChanging = true;
      }
      using (System.Drawing.Graphics graphics = Command.Form.ResBox.CreateGraphics())
      {
        // Sizes the box to W characters one longer than the text, then widens it by a thirtieth: a
        // 300-pixel measure becomes 310.
        Command.Form.ResBox.Size = graphics.MeasureString(new string('W', Command.Form.ResBox.Text.Length + 1), Command.Form.ResBox.Font).ToSize();
      }
      Command.Form.ResBox.Width = Command.Form.ResBox.Width + (Command.Form.ResBox.Width / 30);
      try
      {
        StringBuilder command = new StringBuilder();
        // Takes the text from the caret back to the nearest !, so with the caret at the end of
        // "a.pas" !deb this yields !deb.
        for (int pos = Command.Form.ResBox.SelectionStart; pos >= 1; pos--)
        {
          command.Insert(0, Command.Form.ResBox.Text[pos - 1]);
          if (command[0] == '!')
          {
            break;
          }
        }
        // The first token, the quoted file name, is skipped. If parsing fails with
        // _CompArgException, the boxes keep their previous values.
        // A changed box rebuilds Parameters from boxes not yet set, so the values come from a copy.
        MiscData.ExecParams parsed = Command.Form.Parameters = CompArgsData.CompArgsData.ParseArgs(ExprParser_implementation______.ExprParser_implementation______.SmartSplit(Command.Form.ResBox.Text, " ", -1).Skip(1));
        ArgBox.GetBox("!conf").SetValue(parsed.help_conf);
        ArgBox.GetBox("!lib_m").SetValue(parsed.lib_mode);
        ArgBox.GetBox("!supr").SetValue(parsed.SupprIO);
        ArgBox.GetBox("!debug").SetValue(parsed.debug);
        ArgBox.GetBox("!max_block_size").SetValue(parsed.max_block_size);
        ArgBox.GetBox("!max_compile_time").SetValue(parsed.max_compile_time);
        ArgBox.GetBox("!jciauw").SetValue(parsed.jci_aggressive_unwrap);
        // If the rewrite left the caret at the start, it goes back after the last occurrence of
        // that fragment, or to the end if the fragment is gone.
        if (Command.Form.ResBox.SelectionStart == 0)
        {
          int pos1 = Command.Form.ResBox.Text.LastIndexOf(command.ToString());
          if (pos1 == -1)
          {
            Command.Form.ResBox.SelectionStart = Command.Form.ResBox.Text.Length;
          }
          else
          {
            Command.Form.ResBox.SelectionStart = pos1 + command.Length;
          }
        }
      }
      catch (_CompArgException)
      {
      }
      ArgBox.UpdatePosAll();
      ResBoxChanging = false;
    }
  }
  public void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
  {
    if (!Command.Form.done)
    {
      PABCSystem.PABCSystem.Halt();
    }
  }
  public void OnLoad(object sender, System.EventArgs e)
  {
    string[] vals = new string[] { " \"!conf\"" };
    // Setting the text raises OnResBoxTextChanged, which fills the boxes from the command.
    Command.Form.ResBox.Text = PABCSystem_implementation______.PABCSystem_implementation______.Remove(Command.curr_command, vals);
    Command.Form.ResBox.SelectionStart = Command.Form.ResBox.Text.Length;
  }
	
  public EventHandlers()
  {
    Setup();
  }
  static EventHandlers()
  {
  }
}

}
