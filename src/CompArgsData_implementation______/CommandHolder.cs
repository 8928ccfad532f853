/*
 * Carries the form and the command line text to the event handlers; OnLoad reads curr_command to
 * fill the command box.
 */
using System.Numerics;
using System.Windows.Forms;

using CompArgsData;
using LocaleData;
using PABCSystem;
using ExprParser;

namespace CompArgsData_implementation______ 
{
public class CommandHolder
{
  public ArgsHelpForm Form;
  public string curr_command;
  
  public void EnsureCommand()
  {
    if (string.IsNullOrEmpty(curr_command))
    {
      curr_command = "";
    }
  }
  public CommandHolder(string _curr_command)
  {
    EnsureCommand();
    curr_command = _curr_command;
  }
  
  protected internal CommandHolder()
  {
    EnsureCommand();
  }
  static CommandHolder()
  {
  }
}

}
