using System;
using System.IO;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// The machine's external (EXT) file: a table of VAR file slots from 1 up, each with a name,
	/// a reference counter (how many nodes use it) and its data. A slot is in use while its
	/// counter is above 0. On disk each used slot is stored as its number, counter, name, data
	/// length and data.
	/// </summary>
	public class EXTFile
	{
		public ulong m_ulMaxEXTFileSize;
		public bool m_bEXTFileLoaded;
		string m_strPath;
		string[] m_Names = new string[0];
		int[] m_Counters = new int[0];
		byte[][] m_Data = new byte[0][];

		/// <summary>
		/// Reads the file named by the host key @string@extfile into a table of iTableSize slots
		/// (slot 0 unused). A missing file is an empty table; a file over the size limit is not read.
		/// </summary>
		public bool LoadEXTFile(IDriverAPI api, int iTableSize)
		{
			m_strPath = (string)api["@string@extfile"];
			m_Names = new string[iTableSize];
			m_Counters = new int[iTableSize];
			m_Data = new byte[iTableSize][];
			if (File.Exists(m_strPath))
			{
				if ((ulong)new FileInfo(m_strPath).Length > m_ulMaxEXTFileSize)
					return false;
				using (BinaryReader reader = new BinaryReader(File.OpenRead(m_strPath)))
				{
					while (reader.BaseStream.Position < reader.BaseStream.Length)
					{
						int slot = reader.ReadInt32();
						m_Counters[slot] = reader.ReadInt32();
						m_Names[slot] = reader.ReadString();
						m_Data[slot] = reader.ReadBytes(reader.ReadInt32());
					}
				}
			}
			m_bEXTFileLoaded = true;
			return true;
		}

		/// <summary>Writes the used slots back, unless nothing was loaded or they exceed the size limit.</summary>
		public bool SaveEXTFile()
		{
			if (!m_bEXTFileLoaded)
				return false;
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			for (int slot = 1; slot < m_Counters.Length; slot++)
			{
				if (m_Counters[slot] <= 0)
					continue;
				byte[] data = m_Data[slot] ?? new byte[0];
				writer.Write(slot);
				writer.Write(m_Counters[slot]);
				writer.Write(m_Names[slot] ?? "");
				writer.Write(data.Length);
				writer.Write(data);
			}
			writer.Flush();
			if ((ulong)stream.Length > m_ulMaxEXTFileSize)
				return false;
			File.WriteAllBytes(m_strPath, stream.ToArray());
			return true;
		}

		bool IsSlot(int slot)
		{
			return slot >= 1 && slot < m_Counters.Length;
		}

		/// <summary>True for a used slot, with its name and counter; false, "" and 0 for any other number.</summary>
		public bool GetEXTModelInfo(int slot, out string strName, out int iCounter)
		{
			if (IsSlot(slot) && m_Counters[slot] > 0)
			{
				strName = m_Names[slot];
				iCounter = m_Counters[slot];
				return true;
			}
			strName = "";
			iCounter = 0;
			return false;
		}

		public void SetEXTModelInfo(int slot, string strName, int iCounter)
		{
			if (!IsSlot(slot))
				return;
			m_Names[slot] = strName;
			m_Counters[slot] = iCounter;
		}

		/// <summary>The slot's VAR data, or null when it has none.</summary>
		public byte[] GetExtFileData(int slot)
		{
			return IsSlot(slot) && m_Data[slot] != null && m_Data[slot].Length > 0 ? m_Data[slot] : null;
		}

		public void SetExtFileData(int slot, byte[] data)
		{
			if (IsSlot(slot))
				m_Data[slot] = data;
		}

		public void DeleteExtFileData(int slot)
		{
			SetExtFileData(slot, null);
		}
	}
}
