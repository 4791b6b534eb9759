using System;
using System.Linq;
using System.Windows.Forms;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// The entry dialog of one VAR file: its name and its variables. Where editing is allowed the
	/// variables can be added and deleted and the file renamed; a variable can be renamed only
	/// where the host supports it. OK writes the data back into the EXT file.
	/// </summary>
	public class VAREntryList : Form
	{
		public string m_strVARFileName;
		int m_iFileChanged;		//	Bit 0: VAR file data or name changed, Bit 1: a variable renamed
		EXTFile m_EXTFile;
		int m_iFileNum;
		VARFile m_VARFile = new VARFile();
		byte[] m_bFileData;

		TextBox tbFileName = new TextBox();
		ListBox lbVariables = new ListBox();
		TextBox tbVariable = new TextBox();
		Button btAdd = new Button(), btDelete = new Button(), btRename = new Button();
		Button btOK = new Button(), btCancel = new Button();

		public VAREntryList()
		{
			Text = "VAR File";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(300, 300);
			tbFileName.SetBounds(10, 10, 280, 20);
			lbVariables.SetBounds(10, 40, 190, 210);
			tbVariable.SetBounds(10, 265, 190, 20);
			AddButton(btAdd, "Add", 40, btAdd_Click);
			AddButton(btDelete, "Delete", 70, btDelete_Click);
			AddButton(btRename, "Rename", 100, btRename_Click);
			AddButton(btOK, "OK", 230, btOK_Click);
			AddButton(btCancel, "Cancel", 260, null);
			btCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btOK;
			CancelButton = btCancel;
			Controls.AddRange(new Control[] { tbFileName, lbVariables, tbVariable });
		}

		void AddButton(Button button, string text, int top, EventHandler click)
		{
			button.Text = text;
			button.SetBounds(210, top, 80, 25);
			if (click != null)
				button.Click += click;
			Controls.Add(button);
		}

		/// <summary>Shows the VAR file of the model's slot; false when that slot has no VAR data.</summary>
		public bool Initialize(EXTFile extFile, XMLFile settings, UInt16 model, string strVARFileName, bool bEdit, bool bRenameVariable)
		{
			m_EXTFile = extFile;
			m_iFileNum = DriverProperty.GetVARFileNum(model);
			m_bFileData = extFile.GetExtFileData(m_iFileNum);
			if (!m_VARFile.ReadVARFile(m_bFileData))
				return false;
			m_strVARFileName = strVARFileName;
			tbFileName.Text = strVARFileName;
			tbFileName.ReadOnly = !bEdit;
			lbVariables.Items.AddRange(m_VARFile.m_Variables.ToArray());
			tbVariable.Enabled = btAdd.Enabled = btDelete.Enabled = bEdit;
			btRename.Enabled = bEdit && bRenameVariable;
			return true;
		}

		public int GetFileChanged()
		{
			return m_iFileChanged;
		}

		public bool IsFileChanged()
		{
			return m_iFileChanged != 0;
		}

		void btAdd_Click(object sender, EventArgs e)
		{
			if (tbVariable.Text != "")
				lbVariables.Items.Add(tbVariable.Text);
		}

		void btDelete_Click(object sender, EventArgs e)
		{
			if (lbVariables.SelectedIndex >= 0)
				lbVariables.Items.RemoveAt(lbVariables.SelectedIndex);
		}

		void btRename_Click(object sender, EventArgs e)
		{
			if (lbVariables.SelectedIndex < 0 || tbVariable.Text == "")
				return;
			lbVariables.Items[lbVariables.SelectedIndex] = tbVariable.Text;
			m_iFileChanged |= 2;
		}

		void btOK_Click(object sender, EventArgs e)
		{
			m_VARFile.m_strName = tbFileName.Text;
			m_VARFile.m_Variables = lbVariables.Items.Cast<string>().ToList();
			byte[] bFileData = m_VARFile.WriteVARFile();
			if (!bFileData.SequenceEqual(m_bFileData))
			{
				m_EXTFile.SetExtFileData(m_iFileNum, bFileData);
				m_iFileChanged |= 1;
			}
			m_strVARFileName = tbFileName.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
