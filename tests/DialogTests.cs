using System.Linq;
using System.Windows.Forms;
using Xunit;

[Collection("WinForms")]
public class DialogTests
{
    /// <summary>
    /// Depth-first search in Controls order; returns the first T found, or null when there is none.
    /// </summary>
    private static T Find<T>(Control root) where T : Control
    {
        foreach (Control c in root.Controls)
        {
            if (c is T found) return found;
            T inner = Find<T>(c);
            if (inner != null) return inner;
        }
        return null;
    }

    [Fact]
    public void InputDialogReturnsWhatWasTyped()
    {
        using (InputDialog dialog = new InputDialog("title", "hint"))
        {
            dialog.Show();
            PlaceholderTextBox box = Find<PlaceholderTextBox>(dialog);
            Assert.Equal(string.Empty, box.GetCurrentText());
            box.Focus();
            box.Text = "typed text";
            // The OK button is taken to be the first ActionButton among the text box's siblings.
            // Adding another one ahead of it in that container changes what the test presses.
            ActionButton ok = (ActionButton)box.Parent.Controls.OfType<ActionButton>().First();
            ok.PerformClick();
            Assert.True(dialog.IsConfirmed());
            Assert.Equal("typed text", dialog.GetInput());
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }
    }

    [Fact]
    public void InputDialogStaysOpenAndUnconfirmedOnEmptyInput()
    {
        using (InputDialog dialog = new InputDialog("title", "hint"))
        {
            dialog.Show();
            ActionButton ok = Find<PlaceholderTextBox>(dialog).Parent.Controls.OfType<ActionButton>().First();
            ok.PerformClick();
            Assert.False(dialog.IsConfirmed());
            Assert.Equal(string.Empty, dialog.GetInput());
            // Empty input gives an empty string, not null, and the dialog stays shown.
            Assert.True(dialog.Visible);
        }
    }

    [Fact]
    public void ThePreviewWindowShowsItsTwoPicturesSideBySide()
    {
        using (ImagePairForm form = new ImagePairForm())
        {
            form.Show();
            // These points are expected to fall inside the left and right pictures. A layout
            // change that moves them breaks this test.
            Control left = form.ContentPanel.GetChildAtPoint(new System.Drawing.Point(90, 150));
            Control right = form.ContentPanel.GetChildAtPoint(new System.Drawing.Point(270, 150));
            Assert.IsType<PictureBox>(left);
            Assert.IsType<PictureBox>(right);
            Assert.NotSame(left, right);
        }
    }
}
