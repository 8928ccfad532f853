/*
 * Shows a window for editing compiler arguments, with one row per option, a one-line box holding
 * the whole command, and a run button. The constructor registers each option box in ArgBox's
 * static list, then blocks in Application.Run until the window closes. Editing a box calls
 * ResetRes, which copies every box into Parameters and rewrites the command text. Editing the
 * command text makes EventHandlers parse it back into Parameters and the boxes.
 * ArgBox.UpdatePosAll stacks the rows and then calls ResetPos to place the command box and button
 * beneath them.
 */
using MiscData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows.Forms;

namespace CompArgsData 
{
public class ArgsHelpForm: Form
{
  public ExecParams Parameters;
  internal string fname;
  /// <summary>
  /// Set only by the run button's handler; closing the window while it is false halts the program.
  /// </summary>
  internal bool done;
  internal RichTextBox ResBox;
  internal Button ResetResButton;
  internal Button RunButton;
  
  protected internal static string[] ArgumentNames;
  public void ResetState()
  {
    Parameters.SetDefaults();
    if (string.IsNullOrEmpty(fname))
    {
      fname = "";
    }
    done = false;
  }
  public ArgsHelpForm(ExecParams ep, string fname, string curr_command)
  {
    CompArgsData_implementation______.CommandHolder holder = new CompArgsData_implementation______.CommandHolder(curr_command);
    holder.Form = this;
    CompArgsData_implementation______.EventHandlers handlers = new CompArgsData_implementation______.EventHandlers();
    handlers.Command = holder;
    ResetState();
    // Cleared before the boxes are built, so the !conf box always starts unchecked.
    ep.help_conf = false;
    handlers.Command.Form.Parameters = ep;
    handlers.Command.Form.fname = fname;
    // Every ArgBox constructor adds its controls to this static form, so it must be set before the
    // boxes below are created.
    CompArgsData_implementation______.ArgBox.Form = handlers.Command.Form;
    handlers.Command.Form.FormBorderStyle = FormBorderStyle.Fixed3D;
    handlers.Command.Form.Text = LocaleData.LocaleData.Translate("ArgsHelpFormTitle");
    handlers.Command.Form.Load += new System.EventHandler(handlers.OnLoad);
    handlers.Command.Form.Closing += new CancelEventHandler(handlers.OnClosing);
    ResBox = new RichTextBox();
    handlers.Command.Form.Controls.Add(ResBox);
    ResBox.AutoSize = true;
    ResBox.Multiline = false;
    // A fixed-width font lets the text-changed handler size the box from a run of W characters,
    // which is then as wide as any text of that length.
    ResBox.Font = new Font("Courier New", ResBox.Font.Size);
    handlers.ResBoxChanging = false;
    ResBox.TextChanged += new System.EventHandler(handlers.OnResBoxTextChanged);
    RunButton = new Button();
    handlers.Command.Form.Controls.Add(RunButton);
    RunButton.Text = LocaleData.LocaleData.Translate("RunWithNewArgs");
    RunButton.AutoSize = true;
    RunButton.Click += new System.EventHandler(handlers.OnRunClick);
    // Creation order sets the row order on screen and in ArgBox.All. These names are the keys that
    // ResetRes and the text handler pass to GetBox.
    new CompArgsData_implementation______.BoolArgBox("!conf", LocaleData.LocaleData.Translate("!conf descr"), ep.help_conf);
    new CompArgsData_implementation______.BoolArgBox("!lib_m", LocaleData.LocaleData.Translate("!lib_m descr"), ep.lib_mode);
    new CompArgsData_implementation______.BoolArgBox("!supr", LocaleData.LocaleData.Translate("!supr descr"), ep.SupprIO);
    new CompArgsData_implementation______.BoolArgBox("!debug", LocaleData.LocaleData.Translate("!debug descr"), ep.debug);
    new CompArgsData_implementation______.IntArgBox("!max_block_size", LocaleData.LocaleData.Translate("!max_block_size descr"), ep.max_block_size);
    new CompArgsData_implementation______.IntArgBox("!max_compile_time", LocaleData.LocaleData.Translate("!max_compile_time descr"), ep.max_compile_time);
    new CompArgsData_implementation______.BoolArgBox("!jciauw", LocaleData.LocaleData.Translate("!jciauw descr"), ep.jci_aggressive_unwrap);
    // Blocks until the window closes. The chosen settings are then in Parameters, which the text
    // handler reassigns from ParseArgs.
    Application.Run(handlers.Command.Form);
  }


  /// <summary>
  /// Puts the command box at height h, below the rows, and the button to its right. The client area
  /// takes the wider of w and the button's right edge plus a 10-pixel margin.
  /// </summary>
  internal void ResetPos(int w, int h)
  {
    ResBox.Left = 10;
    ResBox.Top = h;
    RunButton.Left = ResBox.Right + 10;
    RunButton.Top = ResBox.Top;
    SetClientSizeCore(PABCSystem.PABCSystem.Max(w, RunButton.Right + 10), h + ResBox.Height + 10);
  }

  internal void ResetRes()
  {
    Parameters.help_conf = CompArgsData_implementation______.ArgBox.GetBox("!conf").GetValue<bool>();
    Parameters.lib_mode = CompArgsData_implementation______.ArgBox.GetBox("!lib_m").GetValue<bool>();
    Parameters.SupprIO = CompArgsData_implementation______.ArgBox.GetBox("!supr").GetValue<bool>();
    Parameters.debug = CompArgsData_implementation______.ArgBox.GetBox("!debug").GetValue<bool>();
    Parameters.max_block_size = CompArgsData_implementation______.ArgBox.GetBox("!max_block_size").GetValue<int>();
    Parameters.max_compile_time = CompArgsData_implementation______.ArgBox.GetBox("!max_compile_time").GetValue<int>();
    Parameters.jci_aggressive_unwrap = CompArgsData_implementation______.ArgBox.GetBox("!jciauw").GetValue<bool>();
    RunButton.Enabled = !Parameters.help_conf;
    // Builds the quoted file name, then each set flag in a fixed order, and adds each number only
    // when it differs from 50000 or 5000. For example, a.pas with debug on and block size 100
    // gives "a.pas" !debug !max_block_size=100.
    StringBuilder sb = new StringBuilder();
    sb.Append("\"");
    sb.Append(fname);
    sb.Append("\"");
    if (Parameters.help_conf)
    {
      sb.Append(" !conf");
    }
    if (Parameters.lib_mode)
    {
      sb.Append(" !lib_m");
    }
    if (Parameters.SupprIO)
    {
      sb.Append(" !supr");
    }
    if (Parameters.debug)
    {
      sb.Append(" !debug");
    }
    if (Parameters.max_block_size != 50000)
    {
      sb.Append(string.Format(" !max_block_size={0}", Parameters.max_block_size));
    }
    if (Parameters.max_compile_time != 5000)
    {
      sb.Append(string.Format(" !max_compile_time={0}", Parameters.max_compile_time));
    }
    if (Parameters.jci_aggressive_unwrap)
    {
      sb.Append(" !jciauw");
    }
    ResBox.Text = sb.ToString();
  }
  
  protected internal ArgsHelpForm()
  {
    ResetState();
  }
  protected internal RichTextBox ResultBox
  {
    get
    {
      return ResBox;
    }
    set
    {
      ResBox = value;
    }
  }
  protected internal Button RunButtonControl
  {
    get
    {
      return RunButton;
    }
    set
    {
      RunButton = value;
    }
  }
  static ArgsHelpForm()
  {
  }
}

}
