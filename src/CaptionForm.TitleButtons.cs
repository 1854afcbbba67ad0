using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CaptionForm
{
    /// <summary>
    /// Title-bar button handlers: hover shades the button, leaving or releasing restores the title
    /// bar's colour, and a click closes, maximizes/restores or minimizes the owner.
    /// </summary>
    private sealed partial class HoverContext
    {
        /// <summary>
        /// sender must be a Control. Any other sender makes the cast throw InvalidCastException.
        /// </summary>
        private void Shade(object sender, Color color)
        {
            ((Control)sender).BackColor = color;
        }

        public void CloseButtonHover(object sender, EventArgs e)
        {
            Shade(sender, HoverColor);
        }

        public void CloseButtonClick(object sender, EventArgs e)
        {
            Owner.Close();
        }

        public void CloseButtonLeave(object sender, EventArgs e)
        {
            // Restores the title bar's current colour, not a colour the button had before
            // hovering.
            Shade(sender, Owner.TitleBar.BackColor);
        }

        /// <summary>
        /// Release restores the colour even while the pointer is still over the button.
        /// </summary>
        public void CloseButtonMouseUp(object sender, MouseEventArgs e)
        {
            Shade(sender, Owner.TitleBar.BackColor);
        }

        public void MaximizeButtonHover(object sender, EventArgs e)
        {
            Shade(sender, HoverColor);
        }

        public void MaximizeButtonClick(object sender, EventArgs e)
        {
            // Read before the state changes, so the icon below is drawn for the new state: true
            // when the form has just been maximized.
            bool maximize = Owner.WindowState != FormWindowState.Maximized;
            Owner.WindowState = maximize ? FormWindowState.Maximized : FormWindowState.Normal;
            Owner.MaximizeButton.Image = IconFactory2.SquareToggleIcon(Owner.TitleBar.BackColor, maximize);
        }

        public void MaximizeButtonLeave(object sender, EventArgs e)
        {
            Shade(sender, Owner.TitleBar.BackColor);
        }

        public void MaximizeButtonMouseUp(object sender, MouseEventArgs e)
        {
            Shade(sender, Owner.TitleBar.BackColor);
        }

        public void MinimizeButtonHover(object sender, EventArgs e)
        {
            Shade(sender, HoverColor);
        }

        public void MinimizeButtonClick(object sender, EventArgs e)
        {
            Owner.WindowState = FormWindowState.Minimized;
        }

        public void MinimizeButtonLeave(object sender, EventArgs e)
        {
            Shade(sender, Owner.TitleBar.BackColor);
        }

        public void MinimizeButtonMouseUp(object sender, MouseEventArgs e)
        {
            Shade(sender, Owner.TitleBar.BackColor);
        }
    }
}
