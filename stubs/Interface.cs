// Stand-in for the driver-editing host: the API it hands to a driver page, and the host's own
// implementation of it, a dictionary of strings.
using System.Collections.Generic;

namespace BradeVel.BaseClasses.EditDriver.Interface
{
	/// <summary>The host's API: values of the edited driver node and host settings, by key.</summary>
	public interface IDriverAPI
	{
		object this[string key] { get; set; }
	}

	/// <summary>The host's API: gives the stored string or null, and stores the text of a value.</summary>
	public class DriverAPI : IDriverAPI
	{
		public readonly SortedDictionary<string, string> m_Values = new SortedDictionary<string, string>();

		public object this[string key]
		{
			get { string value; return m_Values.TryGetValue(key, out value) ? value : null; }
			set { m_Values[key] = value == null ? null : value.ToString(); }
		}
	}
}
