using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver.Interface;
using BradeVel.Drivers.FUJSXSIO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Joins the page as the host does: a shown form holds it, the API holds the node's values and
/// the EXT file's path (a new file per test), and modal dialogs are answered by a timer.
/// </summary>
public abstract class PageTest : IDisposable
{
	protected readonly string m_ExtPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ext");
	protected readonly DriverAPI m_Api = new DriverAPI();
	protected readonly Form m_Form = new Form();
	readonly List<Timer> m_Timers = new List<Timer>();

	protected static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
	protected static readonly Action<Form> No = f => f.DialogResult = DialogResult.No;
	protected static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
	protected static readonly Action<Form> Accept = f => Get<Button>(f, "btOK").PerformClick();

	protected PageTest()
	{
		m_Api["@string@extfile"] = m_ExtPath;
		m_Api["@string@appname"] = "Tests";
		m_Form.Show();
	}

	public void Dispose()
	{
		m_Timers.ForEach(timer => timer.Dispose());
		m_Form.Dispose();
		File.Delete(m_ExtPath);
	}

	/// <summary>Writes the EXT file: one "name|counter" a slot from 1, null for a free slot.</summary>
	protected void WriteExt(params string[] slots)
	{
		EXTFile ext = new EXTFile { m_ulMaxEXTFileSize = ulong.MaxValue };
		ext.LoadEXTFile(m_Api, MachineSIOControl.EDIT_EXT_FILE_NAME_MAX);
		for (int slot = 1; slot <= slots.Length; slot++)
		{
			if (slots[slot - 1] == null)
				continue;
			string[] parts = slots[slot - 1].Split('|');
			byte[] data;
			new VARFile().CreateVARFile(slot, parts[0], 1, out data);
			ext.SetEXTModelInfo(slot, parts[0], int.Parse(parts[1]));
			ext.SetExtFileData(slot, data);
		}
		ext.SaveEXTFile();
	}

	/// <summary>The EXT file as a new page would read it: "name|counter" of each used slot, by number.</summary>
	protected Dictionary<int, string> ReadExt()
	{
		EXTFile ext = new EXTFile { m_ulMaxEXTFileSize = ulong.MaxValue };
		ext.LoadEXTFile(m_Api, MachineSIOControl.EDIT_EXT_FILE_NAME_MAX);
		Dictionary<int, string> used = new Dictionary<int, string>();
		string name;
		int counter;
		for (int slot = 1; slot < MachineSIOControl.EDIT_EXT_FILE_NAME_MAX; slot++)
			if (ext.GetEXTModelInfo(slot, out name, out counter))
				used[slot] = name + "|" + counter;
		return used;
	}

	protected MachineSIOControl Open(string model, bool summary = false)
	{
		m_Api["[node],model"] = model;
		MachineSIOControl page = new MachineSIOControl();
		m_Form.Controls.Add(page);
		page.Attach(m_Api, summary);
		return page;
	}

	protected static T Get<T>(object owner, string field)
	{
		return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	/// <summary>Picks a file in the page's list and moves the focus away, as a user does.</summary>
	protected static void Choose(MachineSIOControl page, string name)
	{
		ComboBox combo = Get<ComboBox>(page, "cbVARFile");
		combo.Focus();
		combo.SelectedItem = name;
		Get<Button>(page, "btVARFileEdit").Focus();
	}

	/// <summary>Answers the coming modal forms in turn and gives the titles of the ones it met.</summary>
	protected List<string> Answer(params Action<Form>[] handlers)
	{
		List<string> titles = new List<string>();
		Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
		Timer timer = new Timer { Interval = 50 };
		m_Timers.Add(timer);
		Form last = null;
		timer.Tick += (sender, e) =>
		{
			Form modal = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Modal && f.Visible && f != last);
			if (modal == null)
				return;
			last = modal;
			titles.Add(modal.Text);
			queue.Dequeue()(modal);
			if (queue.Count == 0)
				timer.Stop();
		};
		timer.Start();
		return titles;
	}
}
