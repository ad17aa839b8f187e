using System.Reflection;
using System.Windows.Forms;
using vista_Talnero;
using Xunit;

namespace VistaTalnero.Tests
{
  public class Form1Tests
  {
    private static object Call(Form1 form, string name, params object[] args)
    {
      return typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    private static TextBox Box(Form1 form)
    {
      return (TextBox) typeof(Form1).GetField("textBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // Enter in the formula box, as typed: the box then shows "formula = answer ".
    [Theory]
    [InlineData("2+3*4", "14")]
    [InlineData("(2+3)*(4-1)", "15")]
    [InlineData("１２＋３×２", "18")]
    [InlineData("▲5+3", "-2")]
    [InlineData("2*3+12*3", "42")]
    [InlineData("5+5+15+5", "30")]
    [InlineData("1234567890*1000", "1,234,567,890,000")]
    public void EnterShowsTheAnswer(string formula, string answer)
    {
      using (Form1 form = new Form1())
      {
        TextBox box = Box(form);
        box.Text = formula;
        Call(form, "textBox1_KeyDown", box, new KeyEventArgs(Keys.Return));
        Assert.Equal(formula + " = " + answer + " ", box.Text);
      }
    }

    // Typing puts separators into the integer run before the caret only, not into a decimal part.
    [Fact]
    public void TypingGroupsOnlyTheNumberBeforeTheCaret()
    {
      using (Form1 form = new Form1())
      {
        TextBox box = Box(form);
        box.Text = "0.1234+1234";
        box.SelectionStart = box.Text.Length;
        Call(form, "textBox1_KeyUp", box, new KeyEventArgs(Keys.D4));
        Assert.Equal("0.1234+1,234", box.Text);
        Assert.Equal(box.Text.Length, box.SelectionStart);
      }
    }

    [Fact]
    public void CheckRefusesAnUnknownCharacter()
    {
      using (Form1 form = new Form1())
        Assert.Equal(new[] { "out", "a " }, (string[]) Call(form, "check_value", "1+a"));
    }

    // The bottom-right menu item with an emptied box shows "0", as the centre position does.
    [Fact]
    public void BottomRightShowsZeroForAnEmptyBox()
    {
      // Showing the form runs its Load handler; an exception there fails the test instead of opening a dialog.
      System.Threading.ThreadExceptionEventHandler rethrow = (sender, e) => { throw e.Exception; };
      Application.ThreadException += rethrow;
      try
      {
        using (Form1 form = new Form1())
        {
          Box(form).Text = "";
          Call(form, "画面右下ToolStripMenuItem_Click", null, System.EventArgs.Empty);
          Assert.Equal("0", Box(form).Text);
        }
      }
      finally
      {
        Application.ThreadException -= rethrow;
      }
    }
  }
}
