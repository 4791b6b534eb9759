using System;
using System.Collections.Generic;
using System.Text;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// A variable-data (VAR) file: its number, its name and the names of its variables, stored as
	/// UTF-8 text, one of them a line in that order.
	/// </summary>
	public class VARFile
	{
		public int m_iFileNum;
		public string m_strName;
		public List<string> m_Variables = new List<string>();

		/// <summary>Makes the data of a new VAR file with iCount default-named variables.</summary>
		public void CreateVARFile(int iFileNum, string strName, int iCount, out byte[] bFileData)
		{
			m_iFileNum = iFileNum;
			m_strName = strName;
			m_Variables.Clear();
			for (int i = 1; i <= iCount; i++)
				m_Variables.Add("Var" + i);
			bFileData = WriteVARFile();
		}

		/// <summary>Reads a VAR file's data; false when there is none.</summary>
		public bool ReadVARFile(byte[] bFileData)
		{
			if (bFileData == null)
				return false;
			string[] lines = Encoding.UTF8.GetString(bFileData).Split('\n');
			if (lines.Length < 2)
				return false;
			m_iFileNum = int.Parse(lines[0]);
			m_strName = lines[1];
			m_Variables = new List<string>(lines);
			m_Variables.RemoveRange(0, 2);
			return true;
		}

		public byte[] WriteVARFile()
		{
			List<string> lines = new List<string>(m_Variables);
			lines.Insert(0, m_strName);
			lines.Insert(0, m_iFileNum.ToString());
			return Encoding.UTF8.GetBytes(string.Join("\n", lines));
		}
	}
}
