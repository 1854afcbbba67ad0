using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Lists the custom scripts of one group for editing. The opener copies the group into the
/// working copy CustOCRTemp before showing it; ticking an entry switches it on or off there, and
/// the opener's SaveButton handler copies the working copy back into the group.
/// </summary>
public sealed class SkinnedDialog : Form
{
    public Button SaveButton;

    private CheckedListBox itemList;

    /// <summary>
    /// The script type key of the group shown (the same key the exported script files carry).
    /// </summary>
    private string currentType;

    public SkinnedDialog()
    {
        InitializeComponent();
    }

    public void SetCurrentType(string type)
    {
        currentType = type;
    }

    private void SkinnedDialog_Load(object sender, EventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        itemList.Items.Clear();
        foreach (ConfigModels.CustomScriptEntry item in config.CustOCRTemp.CustomItem)
        {
            itemList.Items.Add(item.text, item.Enable);
        }
        // Subscribed after the list is filled, so check states set while adding entries never
        // reach the handler.
        itemList.ItemCheck += new ItemCheckEventHandler(this.ItemList_ItemCheck);
    }

    private void ItemList_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // e.Index matches the CustomItem index because the list is filled in that order. NewValue
        // is the state after the click, since ItemCheck fires before the change.
        config.CustOCRTemp.CustomItem[e.Index].Enable = e.NewValue == CheckState.Checked;
        // Every tick reloads the config and passes the whole of it back, not just this entry.
        UserDataStore.ApplyOnUiThread(config);
    }

    private void InitializeComponent()
    {
        this.itemList = new CheckedListBox();
        this.SaveButton = new Button();
        this.SuspendLayout();
        // 
        // itemList
        // 
        this.itemList.CheckOnClick = true;
        this.itemList.Location = new Point(20, 20);
        this.itemList.Size = new Size(360, 220);
        // 
        // SaveButton
        // 
        this.SaveButton.Location = new Point(300, 250);
        this.SaveButton.Size = new Size(80, 28);
        this.SaveButton.Text = "保存";
        // 
        // SkinnedDialog
        // 
        this.BackColor = Color.White;
        this.ClientSize = new Size(400, 295);
        this.Controls.Add(this.itemList);
        this.Controls.Add(this.SaveButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new EventHandler(this.SkinnedDialog_Load);
        this.ResumeLayout(false);
    }
}
