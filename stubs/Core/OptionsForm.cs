// Stand-in for the host's options dialog (Mars.inPhoto.Core.Options.OptionsForm): one tab per
// option page ordered by Index; OK saves every page and then every settings store it was given.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mars.Common.Options;

namespace Mars.inPhoto.Core.Options
{
	public class OptionsForm : Form
	{
		private readonly IOptionPage[] pages;
		private readonly ApplicationSettingsBase[] stores;
		private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

		public OptionsForm(IEnumerable<IOptionPage> pages, IEnumerable<ApplicationSettingsBase> stores)
		{
			this.pages = pages.OrderBy(x => x.Index).ToArray();
			this.stores = stores.ToArray();
			Text = "Options";
			ClientSize = new Size(460, 420);
			foreach( var page in this.pages )
			{
				var tab = new TabPage(page.Caption);
				page.Control.Dock = DockStyle.Fill;
				tab.Controls.Add(page.Control);
				tabs.TabPages.Add(tab);
			}

			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			buttons.Controls.Add(CreateButton("Cancel", (s, e) => Close()));
			buttons.Controls.Add(CreateButton("OK", (s, e) => Save()));
			buttons.Controls.Add(CreateButton("Reset", (s, e) => this.pages[tabs.SelectedIndex].Reset()));
			Controls.Add(tabs);
			Controls.Add(buttons);
			Load += (s, e) => Array.ForEach(this.pages, x => x.LoadFromSettings());
		}

		public void Save()
		{
			Array.ForEach(pages, x => x.SaveToSettings());
			Array.ForEach(stores, x => x.Save());
			DialogResult = DialogResult.OK;
		}

		private static Button CreateButton(string text, EventHandler click)
		{
			var button = new Button { Text = text };
			button.Click += click;
			return button;
		}
	}
}
