/*
 * Shows a dialog listing the signed-in user's bound devices, with the count and limit in its
 * title. The constructor adds a scrolling panel, and LoadDevices fills it with one rounded card
 * per device, stacked top to bottom, flagging the card whose Id matches this machine's device id.
 * Each card's remove button belongs to a DeviceEntry, which reaches the form, the device list and
 * the panel through a shared DeviceListContext. On a confirmed removal, the entry sends a request
 * through LicenseClient.LoginAsync. When the reply mode is 200, it marks the form as
 * refresh-pending, then either signs out and closes the form (for this machine) or removes the
 * device and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed class DeviceListForm : Form
{
	public DeviceListForm()
	{
		int count = AccountSession.GetCurrentUser().Devices.Count;
		// When the user has no MaxDevices value, a fixed text from aq.ays is shown in its place.
		string maxDevices = string.IsNullOrEmpty(AccountSession.GetCurrentUser().MaxDevices) ? aq.ays(1503805736) : AccountSession.GetCurrentUser().MaxDevices;
		ControlFactory.InitDialog(this, string.Format(aq.ays(1503846104), count, maxDevices), 420, 500);
		Panel panel = new Panel
		{
			Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(20)),
			Size = new Size(DpiHelper.ScaleByDpi(380), DpiHelper.ScaleByDpi(420)),
			AutoScroll = true,
			BackColor = Color.Transparent
		};
		base.Controls.Add(panel);
		this.LoadDevices(panel);
	}

	/// <summary>
	/// Lets the caller learn, after the dialog closes, that at least one removal succeeded.
	/// </summary>
	public bool IsRefreshPending()
	{
		return this.refreshPending;
	}

	private void SetRefreshPending(bool l)
	{
		this.refreshPending = l;
	}

	private void LoadDevices(Panel l)
	{
		DeviceListForm.DeviceListContext context = new DeviceListForm.DeviceListContext(this);
		context.ContainerPanel = l;
		// Clearing first means LoadDevices can run again after a removal without leaving stale
		// cards behind.
		context.ContainerPanel.Controls.Clear();
		RoundedPanel devicePanel;
		int num = 0;
		context.Devices = AccountSession.GetCurrentUser().Devices;
		bool flag = context.Devices.Count == 0;
		if (flag)
		{
			Label label = new Label
			{
				Text = aq.ays(1503846203),
				ForeColor = ControlFactory.浅灰字体色,
				Font = ControlFactory.正文粗体,
				AutoSize = true,
				Location = new Point(DpiHelper.ScaleByDpi(120), DpiHelper.ScaleByDpi(50))
			};
			context.ContainerPanel.Controls.Add(label);
		}
		else
		{
			foreach (RecordInfo device in context.Devices)
			{
				DeviceListForm.DeviceEntry entry = new DeviceListForm.DeviceEntry();
				entry.Row = new DeviceListForm.DeviceRow(context, device);
				entry.IsCurrentDevice = (entry.Row.Device.Id == LicenseClient.GetDeviceId());
				devicePanel = new RoundedPanel
				{
					BackColor = ControlFactory.PanelColor
				};
				devicePanel.SetCornerRadius(DpiHelper.ScaleByDpi(10));
				devicePanel.Size = new Size(DpiHelper.ScaleByDpi(350), DpiHelper.ScaleByDpi(90));
				// num is the running top offset: it starts at 0 and grows by a scaled 105 per
				// card, which is a 90-high card plus a 15 gap. At 100% scale, the third card
				// therefore sits at 210.
				devicePanel.Location = new Point(DpiHelper.ScaleByDpi(5), num);
				devicePanel.SetBorderWidth(1);
				devicePanel.SetBorderColor(ControlFactory.BorderColor);
				Label label2 = new Label
				{
					Text = entry.Row.Device.Name,
					Font = ControlFactory.正文粗体,
					ForeColor = ControlFactory.文字色,
					Location = new Point(DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15)),
					AutoSize = true,
					BackColor = Color.Transparent
				};
				bool flag2 = entry.IsCurrentDevice;
				if (flag2)
				{
					label2.Text += aq.ays(1503846144);
				}
				Label label3 = new Label
				{
					Text = aq.ays(1503846165) + entry.Row.Device.BindTime,
					Font = ControlFactory.微小,
					ForeColor = ControlFactory.浅灰字体色,
					Location = new Point(DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(45)),
					AutoSize = true,
					BackColor = Color.Transparent
				};
				entry.ActionButton = ControlFactory.CreateButton(aq.ays(1503846093), 255, 25, 75);
				entry.ActionButton.Height = DpiHelper.ScaleByDpi(35);
				entry.ActionButton.ForeColor = Color.IndianRed;
				// The handler is bound to this card's own entry, so a click knows which device it
				// refers to.
				entry.ActionButton.Click += new EventHandler(entry.OnRemoveClick);
				devicePanel.Controls.Add(label2);
				devicePanel.Controls.Add(label3);
				devicePanel.Controls.Add(entry.ActionButton);
				entry.Row.Context.ContainerPanel.Controls.Add(devicePanel);
				num += DpiHelper.ScaleByDpi(105);
			}
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool refreshPending;

	/// <summary>
	/// A single context is shared by every row created in one LoadDevices call.
	/// </summary>
	private sealed class DeviceListContext
	{
		public DeviceListContext(DeviceListForm owner)
		{
			Owner = owner;
		}

		public DeviceListForm Owner;

		public List<RecordInfo> Devices;

		public Panel ContainerPanel;
	}

	private sealed class DeviceRow
	{
		public DeviceRow(DeviceListContext context, RecordInfo device)
		{
			Context = context;
			Device = device;
		}

		public RecordInfo Device;

		public DeviceListForm.DeviceListContext Context;
	}

	private sealed class DeviceEntry
	{
		public async void OnRemoveClick(object sender, EventArgs e)
		{
			bool flag = MessageBox.Show(aq.ays(1503845986) + this.Row.Device.Name + aq.ays(1503845963), aq.ays(1503809566), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
			if (flag)
			{
				// The button stays disabled while the request is pending, so repeated clicks
				// cannot send it twice.
				this.ActionButton.Enabled = false;
				this.ActionButton.Text = aq.ays(1503845978);
				try
				{
					Dictionary<string, string> parameters = new Dictionary<string, string>
					{
						{
							aq.ays(1503845975),
							aq.ays(1503846052)
						},
						{
							aq.ays(1503846024),
							AccountSession.GetCurrentUser().Email
						},
						{
							aq.ays(1503846020),
							this.Row.Device.Id
						}
					};
					ToolState deviceResult = await LicenseClient.LoginAsync(parameters);
					MessageBox.Show(deviceResult.GetLabel(), aq.ays(1503846848));
					// A mode of 200 is taken as success; for any other mode, only the reply's
					// label is shown.
					bool flag2 = deviceResult.GetMode() == 200;
					if (flag2)
					{
						this.Row.Context.Owner.SetRefreshPending(true);
						bool flag3 = this.IsCurrentDevice;
						// Removing this machine's own binding ends the session, so the user is
						// signed out and the list is closed rather than rebuilt.
						if (flag3)
						{
							MessageBox.Show(aq.ays(1503846036));
							AccountSession.SignOut();
							this.Row.Context.Owner.Close();
						}
						else
						{
							this.Row.Context.Devices.Remove(this.Row.Device);
							this.Row.Context.Owner.LoadDevices(this.Row.Context.ContainerPanel);
						}
					}
				}
				finally
				{
					// The form may already be closed or disposed by this point, so the button is
					// restored only if both it and the form still exist.
					bool flag4 = !this.Row.Context.Owner.IsDisposed && this.ActionButton != null && !this.ActionButton.IsDisposed;
					if (flag4)
					{
						this.ActionButton.Enabled = true;
						this.ActionButton.Text = aq.ays(1503846093);
					}
				}
			}
		}

		/// <summary>
		/// The remove button on this entry's card, which is disabled and relabelled during a
		/// request.
		/// </summary>
		public ActionButton ActionButton;

		/// <summary>
		/// Set when the card's device Id equals LicenseClient.GetDeviceId(), meaning the card is
		/// for this machine.
		/// </summary>
		public bool IsCurrentDevice;

		public DeviceListForm.DeviceRow Row;
	}
}
