/*
 * Base for one option row: a control holding the value, plus a read-only "?" box whose tooltip
 * shows the description. All rows share one static form and a static list of name/box pairs, which
 * Init fills in creation order. GetBox looks rows up by name, and UpdatePosAll stacks them top to
 * bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Numerics;

using LocaleData;
using PABCSystem;

namespace CompArgsData_implementation______ 
{
public abstract class ArgBox
{
  internal Control container;
  internal TextBox ValueBox;
  internal static CompArgsData.ArgsHelpForm Form;
  internal static List<Tuple<string, ArgBox>> All;
  internal abstract object GetValueObj();
	
  internal abstract void SetValue(object o);
  
  public void Initialize()
  {
  }
  internal static ArgBox GetBox(string name)
  {
    NameMatcher matcher = new NameMatcher(name);
    // Throws if no entry has the name, because Find then returns null.
    return All.Find(matcher.MatchesName).Item2;
  }
  
  internal static List<Tuple<string, ArgBox>> AllBoxes
  {
    get
    {
      return All;
    }
    set
    {
      All = value;
    }
  }
  internal T GetValue<T>()
  {
    return (T)GetValueObj();
  }
	
  /// <summary>
  /// Puts the control at x 10 and the ? box 5 pixels to its right, then centres the shorter one
  /// vertically. With a 20-pixel control and a 14-pixel box, the box moves down 3. y grows by the
  /// taller height.
  /// </summary>
  internal virtual void UpdatePos(ref int y, ref int max_x)
  {
    container.Left = 10;
    container.Top = y;
    ValueBox.Left = container.Right + 5;
    ValueBox.Top = y;
    if (ValueBox.Height > container.Height)
    {
      container.Top = container.Top + (ValueBox.Height - container.Height) / 2;
    }
    else
    {
      ValueBox.Top = ValueBox.Top + (container.Height - ValueBox.Height) / 2;
    }
    y = y + PABCSystem.PABCSystem.Max(container.Height, ValueBox.Height);
    max_x = PABCSystem.PABCSystem.Max(max_x, ValueBox.Right);
  }
  internal static void UpdatePosAll()
  {
    int y = 10;
    int max_x = 300;
    foreach (Tuple<string, ArgBox> entry in All)
    {
      entry.Item2.UpdatePos(ref y, ref max_x);
      y = y + 10;
    }
    // The width is the widest right edge plus a 10-pixel margin plus the window border (outer
    // minus client width).
    Form.ResetPos(max_x + 10 + (Form.Width - Form.ClientSize.Width), y);
  }
	
  internal virtual void UpdateValue()
  {
    Form.ResetRes();
  }
	
  internal void Init(string name, string descr)
  {
    ValueBox = new TextBox();
    ValueBox.Text = "?";
    ValueBox.Cursor = Form.Cursor;
    ValueBox.BorderStyle = BorderStyle.None;
    ValueBox.ReadOnly = true;
    ValueBox.AutoSize = true;
    Form.Controls.Add(ValueBox);
    ToolTip tip = new ToolTip();
    tip.AutomaticDelay = 0;
    tip.AutoPopDelay = 32767;
    tip.SetToolTip(ValueBox, descr);
    // Registration comes last, after the subclass has set container, because UpdatePosAll reads
    // both controls of every entry.
    All.Add(Tuple.Create(name, this));
  }
  
  public ArgBox()
  {
    Initialize();
  }
  static ArgBox()
  {
    All = new List<Tuple<string, ArgBox>>();
  }
}

}
