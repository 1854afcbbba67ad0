/*
 * Keeps the text box, the status icon and a global hotkey registration in step. Typing a
 * combination changes the box text. The TextChanged handler then releases any hotkey registered
 * under keyCode on the main window, registers the parsed last key text in its place, and sets the
 * status icon from the result. Backspace resets the box to its starting text and unregisters.
 * keyCode, set through SetKeyCode, is the id used for both calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shortcut entry box. It shows the typed combination, registers it as a global hotkey under
/// keyCode on the main window, and shows whether that worked through the status icon.
/// </summary>
public sealed class HotKeyControl : UserControl
{
    public int keyCode;

    private IContainer components = null;

    private PictureBox statusPictureBox;

    public ObscuredCaretTextBox keyTextBox;

    private PictureBox iconPictureBox;

    public HotKeyControl()
    {
        InitializeComponent();
        // Brings the status icon in line with the starting text set in InitializeComponent.
        UpdateStatus(keyTextBox.Text);
    }

    public void SetKeyCode(int code)
    {
        keyCode = code;
    }

    public void UpdateStatus(string text)
    {
        keyTextBox.Text = text;
        // Any text other than the starting string, ignoring surrounding spaces, shows the
        // true-state icon, without checking whether a registration exists.
        if (text.Trim() != StringTable.ays(1503790483))
        {
            statusPictureBox.Image = IconFactory2.StatusIcon(true);
        }
        else
        {
            statusPictureBox.Image = IconFactory2.StatusIcon(false);
        }
    }

    private void keyTextBox_TextChanged(object sender, EventArgs e)
    {
        if (keyTextBox.GetLastKeyText() != null)
        {
            UpdateStatus(keyTextBox.Text);
            // Registration happens only when both the shown text and the stored key text differ
            // from the starting string. The reset in keyTextBox_KeyUp sets that string, so it
            // stops here.
            if (!(keyTextBox.Text.Trim() == StringTable.ays(1503790483)) && !(keyTextBox.GetLastKeyText() == StringTable.ays(1503790483)))
            {
                try
                {
                    // The old id is released first so the new combination can take its place; a
                    // missing native library is ignored.
                    HotKeyHelper2.UnregisterHotKey(SharedState.GetMainForm().Handle, keyCode);
                }
                catch (DllNotFoundException)
                {
                }
                catch (EntryPointNotFoundException)
                {
                }
                MessageFlags modifiers;
                Keys keys;
                HotKeyHelper2.ParseHotKey(keyTextBox.GetLastKeyText(), out modifiers, out keys);
                // This overwrites the icon set by UpdateStatus above with the actual registration
                // result.
                if (!NativeHotkeys.Register(SharedState.GetMainForm().Handle, keyCode, modifiers, keys))
                {
                    statusPictureBox.Image = IconFactory2.StatusIcon(false);
                }
                else
                {
                    statusPictureBox.Image = IconFactory2.StatusIcon(true);
                }
            }
        }
    }

    private void keyTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Back)
        {
            // Setting Text fires keyTextBox_TextChanged while the stored key text still holds the
            // old combination. The text check there skips registration, and the stored text is
            // reset afterwards.
            keyTextBox.SetLastKeyText(keyTextBox.Text = StringTable.ays(1503790483));
            try
            {
                HotKeyHelper2.UnregisterHotKey(SharedState.GetMainForm().Handle, keyCode);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            statusPictureBox.Image = IconFactory2.StatusIcon(false);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.statusPictureBox = new System.Windows.Forms.PictureBox();
        this.keyTextBox = new ObscuredCaretTextBox();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // statusPictureBox
        // 
        this.statusPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.statusPictureBox.Location = new System.Drawing.Point(286, 2);
        this.statusPictureBox.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.statusPictureBox.Name = StringTable.ays(1503814181);
        this.statusPictureBox.Size = new System.Drawing.Size(44, 41);
        this.statusPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.statusPictureBox.TabIndex = 33;
        this.statusPictureBox.TabStop = false;
        // 
        // keyTextBox
        // 
        this.keyTextBox.BackColor = System.Drawing.Color.White;
        this.keyTextBox.SetBorderColor(System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))));
        this.keyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.keyTextBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.keyTextBox.SetKeepCaret(false);
        this.keyTextBox.SetFocusColor(System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255))))));
        this.keyTextBox.SetLastKeyText(StringTable.ays(1503790483));
        this.keyTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.keyTextBox.Location = new System.Drawing.Point(2, 2);
        this.keyTextBox.Margin = new System.Windows.Forms.Padding(0);
        this.keyTextBox.Name = StringTable.ays(1503834872);
        this.keyTextBox.ReadOnly = true;
        this.keyTextBox.Size = new System.Drawing.Size(240, 34);
        this.keyTextBox.TabIndex = 32;
        this.keyTextBox.TabStop = false;
        this.keyTextBox.Text = StringTable.ays(1503790483);
        this.keyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.keyTextBox.TextChanged += new System.EventHandler(this.keyTextBox_TextChanged);
        this.keyTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.keyTextBox_KeyUp);
        // 
        // iconPictureBox
        // 
        this.iconPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
        this.iconPictureBox.Location = new System.Drawing.Point(242, 2);
        this.iconPictureBox.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.iconPictureBox.Name = StringTable.ays(1503851094);
        this.iconPictureBox.Size = new System.Drawing.Size(44, 41);
        this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.iconPictureBox.TabIndex = 34;
        this.iconPictureBox.TabStop = false;
        // 
        // HotKeyControl
        // 
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.statusPictureBox);
        this.Controls.Add(this.iconPictureBox);
        this.Controls.Add(this.keyTextBox);
        this.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = StringTable.ays(1503834829);
        this.Padding = new System.Windows.Forms.Padding(2);
        this.Size = new System.Drawing.Size(334, 45);
        ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
