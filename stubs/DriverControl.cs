// Stand-in for the driver-editing host: the base class of its driver pages, with the members
// that the pages use and the call through which the host hands in its API.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverControl : UserControl
	{
		protected IDriverAPI m_api;
		protected bool m_IsSummary;
		/// <summary>Summary titles of the node's keys.</summary>
		public readonly Dictionary<string, string> m_TitleTbl = new Dictionary<string, string>();
		/// <summary>The summary lines, "title: value", for the host to read.</summary>
		public readonly List<string> m_SummaryLines = new List<string>();
		string m_Group;

		public event EventHandler Closed;

		/// <summary>The host hands in its API and the summary flag, then applies the group again.</summary>
		public void Attach(IDriverAPI api, bool isSummary)
		{
			m_api = api;
			m_IsSummary = isSummary;
			Group = Group;
		}

		public virtual string Group
		{
			get { return m_Group; }
			set { m_Group = value; }
		}

		public virtual UInt32 DoDataExchange(bool bSave)
		{
			return 0;
		}

		protected void DDX_Text(bool bSave, Control control, string key)
		{
			if (bSave)
				m_api[key] = control.Text;
			else
				control.Text = (string)m_api[key];
		}

		protected void DDX_Combo(bool bSave, ComboBox combo, string key, string[] values)
		{
			if (!bSave)
				combo.SelectedIndex = Array.IndexOf(values, (string)m_api[key]);
			else if (combo.SelectedIndex >= 0)
				m_api[key] = values[combo.SelectedIndex];
		}

		protected void AddSummary(string title, string value)
		{
			m_SummaryLines.Add(title + ": " + value);
		}

		protected void PerformClosed(object sender, EventArgs e)
		{
			if (Closed != null)
				Closed(sender, e);
		}
	}
}
