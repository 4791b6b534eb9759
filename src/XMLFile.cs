using System;
using System.IO;
using System.Xml;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// The driver's settings, read from FUJSXSIO.xml beside the driver's assembly.
	/// </summary>
	public class XMLFile
	{
		public const string SETTINGS_FILE_NAME = "FUJSXSIO.xml";
		public ulong m_ulMaxEXTFileSize;

		public XMLFile()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Path.GetDirectoryName(new Uri(typeof(XMLFile).Assembly.CodeBase).LocalPath), SETTINGS_FILE_NAME));
			m_ulMaxEXTFileSize = ulong.Parse(doc.SelectSingleNode("/Settings/MaxEXTFileSize").InnerText);
		}
	}
}
