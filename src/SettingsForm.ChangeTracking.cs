/*
 * Event handlers for the settings form. Most control-change events call ApplySettings at once, so
 * edits take effect as they are made. Closing through the mouse handler first pushes settings to
 * the main form through ApplySettings2, then applies the local ones and hides the form. Export
 * copies a file from the app-data folder to a path the user picks. Preview and status updates are
 * routed onto the UI thread.
 */
using DSkin;
using DSkin.Controls;
using System;
using System.Windows.Forms;

public sealed partial class SettingsForm : CaptionForm
{
    private void MarkDirty(object sender, EventArgs e)
    {
        // Only raises the flag; unlike the other handlers it does not call ApplySettings.
        this.hasLoaded = true;
    }

    private void CloseAndSave(object sender, MouseEventArgs e)
    {
        SharedState.GetMainForm().ApplySettings2();
        this.ApplySettings();
        // The form is hidden, not closed, so the instance and its field values stay alive.
        this.Hide();
    }

    private void ExportFile(object sender, EventArgs e)
    {
        SaveFileDialog dialog = new SaveFileDialog();
        int index;
        string stamp = null;
        string now = DateTime.Now.ToString(StringTable.ays(1503817842));
        // Builds stamp by dropping '/', ':' and spaces from the formatted time, so "12/05 10:30"
        // gives "12051030". Because stamp starts null, the first append yields just that
        // character.
        for (index = 0; index < now.Length; index++)
        {
            char ch = now[index];
            if (ch != '/' && ch != ':' && ch != ' ')
            {
                stamp += ch.ToString();
            }
        }
        dialog.Filter = StringTable.ays(1503844835);
        dialog.Title = StringTable.ays(1503819473);
        dialog.FileName = StringTable.ays(1503844814) + stamp;
        dialog.FilterIndex = 0;
        FormHelper.Prepare(this);
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            string sourcePath = UserDataStore.AppDataFolder + StringTable.ays(1503844831);
            TextFileIO.ReadAllText(sourcePath);
            // Passing true overwrites any existing file at the chosen path.
            System.IO.File.Copy(sourcePath, dialog.FileName, true);
        }
    }

    private void OnTabSelected(object sender, TabControlEventArgs e)
    {
        if (this.MainTabs.SelectedTab == this.ocrTab)
        {
            this.contentPanel.Visible = true;
        }
        else
        {
            this.contentPanel.Visible = false;
        }
    }

    private void OnCheckChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnInputChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnTextEdited(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnOptionChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
    }

    private void OnPanelMouseUp(object sender, MouseEventArgs e)
    {
        this.ApplySettings();
    }

    private void StartPreview()
    {
        MethodInvoker invoker = new MethodInvoker(this.ShowPreview);
        // BeginInvoke queues ShowPreview on the UI thread and returns without waiting for it.
        this.BeginInvoke(invoker);
    }

    private void ShowPreview()
    {
        // Each call creates a new window and replaces the pageHost reference. The frame rate is
        // read from trackAnimFps at this moment.
        this.pageHost = new AnimatedImageForm();
        this.pageHost.SetFrameRate(this.trackAnimFps.Value);
        this.lblCursorHint2.Text = StringTable.ays(1503820118);
        this.pageHost.Show(this);
    }

    private void UpdateStatusText()
    {
        // FetchRemoteConfig runs on the calling thread; only the label write is marshalled, and
        // Invoke blocks until the UI thread has run it.
        string text = this.FetchRemoteConfig();
        this.Invoke(new Action(delegate ()
        {
            this.htmlHint.Text = text;
        }));
    }
}
