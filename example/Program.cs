// The start: a small host program for the page. Arguments are key=value pairs for the host's API;
// "summary" prints the page's summary lines instead of showing it.
using System;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver.Interface;
using BradeVel.Drivers.FUJSXSIO;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		DriverAPI api = new DriverAPI();
		api["@string@appname"] = "Example";
		bool summary = false;
		foreach (string arg in args)
		{
			int equals = arg.IndexOf('=');
			if (equals > 0)
				api[arg.Substring(0, equals)] = arg.Substring(equals + 1);
			else
				summary |= arg == "summary";
		}

		Form form = new Form { Text = "Example", ClientSize = new System.Drawing.Size(400, 200) };
		MachineSIOControl page = new MachineSIOControl();
		form.Controls.Add(page);
		page.Attach(api, summary);
		if (summary)
		{
			page.m_SummaryLines.ForEach(Console.WriteLine);
			return;
		}
		Button ok = new Button { Text = "OK", Left = 230, Top = 170 };
		Button cancel = new Button { Text = "Cancel", Left = 315, Top = 170 };
		ok.Click += (sender, e) =>
		{
			if (page.DoDataExchange(true) != 0)
				return;
			foreach (var value in api.m_Values)
				Console.WriteLine(value.Key + "=" + value.Value);
			form.Close();
		};
		cancel.Click += (sender, e) => form.Close();
		form.Controls.AddRange(new Control[] { ok, cancel });
		Application.Run(form);
	}
}
