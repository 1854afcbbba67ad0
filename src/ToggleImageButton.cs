/*
 * Provides an image button with a checked state and a fixed tooltip; SetChecked swaps between two
 * resource bitmaps and makes the main form top-most exactly when checked.
 */
using System.Windows.Forms;
using DSkin.Controls;

public sealed class ToggleImageButton : DSkinButton
{
    /// <summary>
    /// Assigning this field directly skips the image swap and the TopMost change that SetChecked
    /// performs.
    /// </summary>
    public bool Checked;
    private ToolTip toolTip = new ToolTip();

    public ToggleImageButton()
    {
        toolTip.AutoPopDelay = 5000;
        toolTip.InitialDelay = 300;
        toolTip.ReshowDelay = 500;
        toolTip.ShowAlways = true;
        toolTip.SetToolTip(this, StringTable.ays(1503800800));
    }

    public void SetChecked(bool value)
    {
        bool isChecked = value;
        if (isChecked)
        {
            Checked = value;
            base.Image = Resources2.GetBitmap15();
        }
        else
        {
            Checked = value;
            base.Image = Resources2.GetBitmap14();
        }
        // The main form's TopMost is changed only at run time, not while the control is hosted in
        // the designer.
        bool atRuntime = base.DesignMode == false;
        if (atRuntime)
        {
            SharedState.GetMainForm().TopMost = value;
        }
    }

    public bool GetChecked()
    {
        bool isChecked = Checked;
        return isChecked;
    }
}
