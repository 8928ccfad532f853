/*
 * Option row for a whole number, in a rich text box that accepts only digits and keeps the value
 * within int range. Key and selection handlers track the caret in last_cursor_pos so it can be
 * restored after the text is rewritten. Each text change calls UpdateValue so the form rebuilds
 * the command.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;

using PABCSystem;

namespace CompArgsData_implementation______ 
{

public class IntArgBox: ArgBox
{
  internal RichTextBox TextBox;
  internal int last_cursor_pos;
  
  public void InitTextBox()
  {
    TextBox = new RichTextBox();
    last_cursor_pos = 0;
  }
  internal override object GetValueObj()
  {
    try
    {
      // Empty or unparsable text reads as 0.
      return PABCSystem_implementation______.PABCSystem_implementation______.ToInteger(TextBox.Text);
    }
    catch (Exception)
    {
      return 0;
    }
  }
	
  internal override void SetValue(object o)
  {
    // When the box is empty and the value is 0, nothing changes, so a field the user cleared isn't
    // refilled with 0 when the command text is reparsed.
    if (TextBox.Text != "" | (int) o != 0)
    {
      TextBox.Text = ((int) o).ToString();
    }
  }
  internal IntArgBox(string name, string descr, int val)
  {
    InitTextBox();
    TextBox.Text = val.ToString();
    TextBox.AutoSize = true;
    TextBox.Multiline = false;
    TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler((object sender, System.Windows.Forms.KeyEventArgs e) => 
        {
          // Backspace moves the saved caret one place left to match the deleted character.
          if (e.KeyCode == Keys.Back & last_cursor_pos > 0)
          {
            last_cursor_pos--;
          }
          return;
        }
    );
    TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler((object sender, System.Windows.Forms.KeyPressEventArgs e) => 
        {
          // With no selection, a key is rejected unless it is a digit and the resulting number
          // stays within int range. For example, "214748364" followed by '8' is rejected. Backspace
          // is let through; other keys are rejected.
          e.Handled = TextBox.SelectionLength == 0 & e.KeyChar != '\b' & !(PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(e.KeyChar) && BigInteger.Parse(TextBox.Text + char.ToString(e.KeyChar)) <= int.MaxValue);
          return;
        }
    );
    TextBox.SelectionChanged += new System.EventHandler((object sender, EventArgs e) => 
        {
          int pos = TextBox.SelectionStart;
          // Position 0 isn't recorded, so a caret jump to the start doesn't overwrite the saved
          // position.
          if (pos != 0)
          {
            last_cursor_pos = pos;
          }
          return;
        }
    );
    TextBox.TextChanged += new System.EventHandler((object sender, EventArgs e) => 
        {
          try
          {
            // Pasted text is cut down to its digits, so 12a3 becomes 123; the assignment re-raises
            // this handler on the filtered text.
            if (TextBox.Text.Any(ch => !PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(ch)))
            {
              TextBox.Text = PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(TextBox.Text.Where(ch => PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(ch)));
            }
            BigInteger num = TextBox.Text.Length == 0 ? 0 : BigInteger.Parse(TextBox.Text);
            // Values that are too large lose trailing digits until they fit: 99999999999 becomes
            // 9999999999 and then 999999999.
            if (num > int.MaxValue)
            {
              do
              {
                num /= 10;
              }
              while (num > int.MaxValue);
              TextBox.Text = num.ToString();
            }
            UpdateValue();
            TextBox.SelectionStart = last_cursor_pos;
          }
          catch (Exception ex)
          {
            // Any failure here is shown in a message box and then ends the program.
            MessageBox.Show(ex.ToString(), "Internal Error:");
            PABCSystem.PABCSystem.Halt();
          }
          return;
        }
    );
    Form.Controls.Add(TextBox);
    container = TextBox;
    Init(name, descr);
  }
  
  protected internal IntArgBox()
  {
    InitTextBox();
  }
  protected internal RichTextBox TextBoxControl
  {
    get
    {
      return TextBox;
    }
    set
    {
      TextBox = value;
    }
  }
  static IntArgBox()
  {
  }
}

}
