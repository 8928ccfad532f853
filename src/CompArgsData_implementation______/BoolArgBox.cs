/*
 * Option row for a flag: a check box labelled with the option name, where each change calls
 * UpdateValue so the form rebuilds the command text.
 */
using System;
using System.Windows.Forms;

namespace CompArgsData_implementation______ 
{

public class BoolArgBox: ArgBox
{
  internal CheckBox CheckBox;
  
  public void InitCheckBox()
  {
    CheckBox = new CheckBox();
  }
  internal override object GetValueObj()
  {
    return CheckBox.Checked;
  }
	
  internal override void SetValue(object o)
  {
    CheckBox.Checked = (bool) o;
  }
  internal BoolArgBox(string name, string descr, bool val)
  {
    InitCheckBox();
    CheckBox.Text = name;
    CheckBox.AutoSize = true;
    // The initial state is set before the handler is attached, so building the box doesn't call
    // ResetRes while other boxes are still unregistered.
    CheckBox.Checked = val;
    CheckBox.CheckedChanged += new System.EventHandler((object sender, EventArgs e) => 
        {
          UpdateValue();
          return;
        }
    );
    Form.Controls.Add(CheckBox);
    container = CheckBox;
    Init(name, descr);
  }
  
  protected internal BoolArgBox()
  {
    InitCheckBox();
  }
  protected internal CheckBox CheckBoxControl
  {
    get
    {
      return CheckBox;
    }
    set
    {
      CheckBox = value;
    }
  }
  static BoolArgBox()
  {
  }
}

}
