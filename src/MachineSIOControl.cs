/*
 * Lets the user choose, create, edit and rename the variable data (VAR) file that a driver node
 * uses, and stores the choice in the node's "model" value as a file slot number, with bit 256 set
 * when the FFK box is checked. File names, reference counts and file data live in an EXTFile with
 * slots 1 to 31. The combo box lists the occupied slots in slot order, so combo positions and slot
 * order must stay in step. A load reads the model, sets the check boxes and fills the list. The
 * event handlers update the pending model in m_NewModel and, when creating or renaming, the EXT
 * file slots. A save validates the name, moves a reference from the old file to the new one, may
 * delete a file left with none, and writes the EXT file back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.EditDriver.Interface;
using System.IO;
using System.Resources;
using System.Reflection;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// MachineSIOControl() の概要の説明です。
	/// </summary>
	public class MachineSIOControl : DriverControl
	{
		//////////////////////////////////////////////////////////////////
		// Beginning of global variables
        public const int EDIT_EXT_FILE_NAME_MAX = 32;
        /// <summary>
        /// m_bEnableEdit is false when the EXT file cannot be edited; it blocks saving and the
        /// deletion prompts. m_bShowedMessage lets the view-only notice in the paint handler appear
        /// just once.
        /// </summary>
        bool m_bEnableEdit, m_bShowedMessage;

        private System.Windows.Forms.ComboBox cbVARFile;
		private System.Windows.Forms.Button btVARFileEdit;
		private System.Windows.Forms.Button btVARFileNew;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// m_CurrentModel is the model in effect after the last load or save, m_NewModel is the
		/// pending choice from the controls, and m_CurrentCounter is the reference count of the
		/// current model's file slot.
		/// </summary>
		int m_CurrentModel, m_NewModel, m_CurrentCounter;
		/// <summary>
		/// Name in the current model's slot, used to restore the selection and in the deletion
		/// prompt.
		/// </summary>
		string m_CurrentVARFileName;
		int m_iRefreshVARFile;		//	Bit 0: VAR file data refresh, Bit 1: Variable data refresh
		/// <summary>
		/// Set when CreateNewVARFile takes a slot other than the current one, or a current file
		/// with no references; a save then writes -1 into the model entry if the file number is
		/// unchanged since load.
		/// </summary>
		bool m_bNewVARFile;
		/// <summary>
		/// Model read at the last load; a save compares its file number with m_NewModel's to decide
		/// whether a new-file or refresh marker is written.
		/// </summary>
		int m_InitModel;
		/// <summary>
		/// Supplies message and title strings from the "&lt;namespace&gt;.String" resources of this
		/// assembly.
		/// </summary>
		ResourceManager m_MyrmString;
        /// <summary>
        /// Read on the first load exchange and written on each successful save; the handlers change
        /// its slots in memory in between.
        /// </summary>
        EXTFile m_EXTFile;

        private System.Windows.Forms.CheckBox cbVariableData;
        private System.Windows.Forms.GroupBox gbxVariableData;
        private System.Windows.Forms.CheckBox cbFFK;
        private System.Windows.Forms.Label lbFFKNote;
        XMLFile m_XMLSettings;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			// The closed notification is raised after base disposal, whether or not disposing is
			// true.
			PerformClosed(this, new EventArgs());
		}

		public MachineSIOControl()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            m_bEnableEdit = true;
            m_bShowedMessage = false;

			Group = "guimachinesio";

			//	Summary screen handling
			m_TitleTbl[string.Format("[node],{0}","VARFile")] = gbxVariableData.Text;
			
			//	==========
			string MystrNs = GetType().Namespace+".String";
			m_MyrmString = new ResourceManager(MystrNs, Assembly.GetExecutingAssembly());
            m_XMLSettings = new XMLFile();
            m_EXTFile = new EXTFile();
            // The size limit comes from the XML settings and is set here, before the first load
            // exchange reads the EXT file.
            m_EXTFile.m_ulMaxEXTFileSize = m_XMLSettings.m_ulMaxEXTFileSize;
            cbVARFile.DropDownWidth = 368;
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで变更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineSIOControl));
            this.cbVARFile = new System.Windows.Forms.ComboBox();
            this.btVARFileEdit = new System.Windows.Forms.Button();
            this.btVARFileNew = new System.Windows.Forms.Button();
            this.cbVariableData = new System.Windows.Forms.CheckBox();
            this.gbxVariableData = new System.Windows.Forms.GroupBox();
            this.cbFFK = new System.Windows.Forms.CheckBox();
            this.lbFFKNote = new System.Windows.Forms.Label();
            this.gbxVariableData.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbVARFile
            // 
            this.cbVARFile.AccessibleDescription = resources.GetString("cbVARFile.AccessibleDescription");
            this.cbVARFile.AccessibleName = resources.GetString("cbVARFile.AccessibleName");
            this.cbVARFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbVARFile.Anchor")));
            this.cbVARFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbVARFile.BackgroundImage")));
            this.cbVARFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbVARFile.Dock")));
            this.cbVARFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVARFile.Enabled = ((bool)(resources.GetObject("cbVARFile.Enabled")));
            this.cbVARFile.Font = ((System.Drawing.Font)(resources.GetObject("cbVARFile.Font")));
            this.cbVARFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbVARFile.ImeMode")));
            this.cbVARFile.IntegralHeight = ((bool)(resources.GetObject("cbVARFile.IntegralHeight")));
            this.cbVARFile.ItemHeight = ((int)(resources.GetObject("cbVARFile.ItemHeight")));
            this.cbVARFile.Location = ((System.Drawing.Point)(resources.GetObject("cbVARFile.Location")));
            this.cbVARFile.MaxDropDownItems = ((int)(resources.GetObject("cbVARFile.MaxDropDownItems")));
            this.cbVARFile.MaxLength = ((int)(resources.GetObject("cbVARFile.MaxLength")));
            this.cbVARFile.Name = "cbVARFile";
            this.cbVARFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbVARFile.RightToLeft")));
            this.cbVARFile.Size = ((System.Drawing.Size)(resources.GetObject("cbVARFile.Size")));
            this.cbVARFile.TabIndex = ((int)(resources.GetObject("cbVARFile.TabIndex")));
            this.cbVARFile.Text = resources.GetString("cbVARFile.Text");
            this.cbVARFile.Visible = ((bool)(resources.GetObject("cbVARFile.Visible")));
            this.cbVARFile.Leave += new System.EventHandler(this.cbVARFile_SelectedValueChanged);
            // 
            // btVARFileEdit
            // 
            this.btVARFileEdit.AccessibleDescription = resources.GetString("btVARFileEdit.AccessibleDescription");
            this.btVARFileEdit.AccessibleName = resources.GetString("btVARFileEdit.AccessibleName");
            this.btVARFileEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btVARFileEdit.Anchor")));
            this.btVARFileEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btVARFileEdit.BackgroundImage")));
            this.btVARFileEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btVARFileEdit.Dock")));
            this.btVARFileEdit.Enabled = ((bool)(resources.GetObject("btVARFileEdit.Enabled")));
            this.btVARFileEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btVARFileEdit.FlatStyle")));
            this.btVARFileEdit.Font = ((System.Drawing.Font)(resources.GetObject("btVARFileEdit.Font")));
            this.btVARFileEdit.Image = ((System.Drawing.Image)(resources.GetObject("btVARFileEdit.Image")));
            this.btVARFileEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileEdit.ImageAlign")));
            this.btVARFileEdit.ImageIndex = ((int)(resources.GetObject("btVARFileEdit.ImageIndex")));
            this.btVARFileEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btVARFileEdit.ImeMode")));
            this.btVARFileEdit.Location = ((System.Drawing.Point)(resources.GetObject("btVARFileEdit.Location")));
            this.btVARFileEdit.Name = "btVARFileEdit";
            this.btVARFileEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btVARFileEdit.RightToLeft")));
            this.btVARFileEdit.Size = ((System.Drawing.Size)(resources.GetObject("btVARFileEdit.Size")));
            this.btVARFileEdit.TabIndex = ((int)(resources.GetObject("btVARFileEdit.TabIndex")));
            this.btVARFileEdit.Text = resources.GetString("btVARFileEdit.Text");
            this.btVARFileEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileEdit.TextAlign")));
            this.btVARFileEdit.Visible = ((bool)(resources.GetObject("btVARFileEdit.Visible")));
            this.btVARFileEdit.Click += new System.EventHandler(this.btVARFileEdit_Click);
            // 
            // btVARFileNew
            // 
            this.btVARFileNew.AccessibleDescription = resources.GetString("btVARFileNew.AccessibleDescription");
            this.btVARFileNew.AccessibleName = resources.GetString("btVARFileNew.AccessibleName");
            this.btVARFileNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btVARFileNew.Anchor")));
            this.btVARFileNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btVARFileNew.BackgroundImage")));
            this.btVARFileNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btVARFileNew.Dock")));
            this.btVARFileNew.Enabled = ((bool)(resources.GetObject("btVARFileNew.Enabled")));
            this.btVARFileNew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btVARFileNew.FlatStyle")));
            this.btVARFileNew.Font = ((System.Drawing.Font)(resources.GetObject("btVARFileNew.Font")));
            this.btVARFileNew.Image = ((System.Drawing.Image)(resources.GetObject("btVARFileNew.Image")));
            this.btVARFileNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileNew.ImageAlign")));
            this.btVARFileNew.ImageIndex = ((int)(resources.GetObject("btVARFileNew.ImageIndex")));
            this.btVARFileNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btVARFileNew.ImeMode")));
            this.btVARFileNew.Location = ((System.Drawing.Point)(resources.GetObject("btVARFileNew.Location")));
            this.btVARFileNew.Name = "btVARFileNew";
            this.btVARFileNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btVARFileNew.RightToLeft")));
            this.btVARFileNew.Size = ((System.Drawing.Size)(resources.GetObject("btVARFileNew.Size")));
            this.btVARFileNew.TabIndex = ((int)(resources.GetObject("btVARFileNew.TabIndex")));
            this.btVARFileNew.Text = resources.GetString("btVARFileNew.Text");
            this.btVARFileNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btVARFileNew.TextAlign")));
            this.btVARFileNew.Visible = ((bool)(resources.GetObject("btVARFileNew.Visible")));
            this.btVARFileNew.Click += new System.EventHandler(this.btVARFileNew_Click);
            // 
            // cbVariableData
            // 
            this.cbVariableData.AccessibleDescription = resources.GetString("cbVariableData.AccessibleDescription");
            this.cbVariableData.AccessibleName = resources.GetString("cbVariableData.AccessibleName");
            this.cbVariableData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbVariableData.Anchor")));
            this.cbVariableData.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbVariableData.Appearance")));
            this.cbVariableData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbVariableData.BackgroundImage")));
            this.cbVariableData.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.CheckAlign")));
            this.cbVariableData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbVariableData.Dock")));
            this.cbVariableData.Enabled = ((bool)(resources.GetObject("cbVariableData.Enabled")));
            this.cbVariableData.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbVariableData.FlatStyle")));
            this.cbVariableData.Font = ((System.Drawing.Font)(resources.GetObject("cbVariableData.Font")));
            this.cbVariableData.Image = ((System.Drawing.Image)(resources.GetObject("cbVariableData.Image")));
            this.cbVariableData.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.ImageAlign")));
            this.cbVariableData.ImageIndex = ((int)(resources.GetObject("cbVariableData.ImageIndex")));
            this.cbVariableData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbVariableData.ImeMode")));
            this.cbVariableData.Location = ((System.Drawing.Point)(resources.GetObject("cbVariableData.Location")));
            this.cbVariableData.Name = "cbVariableData";
            this.cbVariableData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbVariableData.RightToLeft")));
            this.cbVariableData.Size = ((System.Drawing.Size)(resources.GetObject("cbVariableData.Size")));
            this.cbVariableData.TabIndex = ((int)(resources.GetObject("cbVariableData.TabIndex")));
            this.cbVariableData.Text = resources.GetString("cbVariableData.Text");
            this.cbVariableData.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbVariableData.TextAlign")));
            this.cbVariableData.Visible = ((bool)(resources.GetObject("cbVariableData.Visible")));
            this.cbVariableData.CheckStateChanged += new System.EventHandler(this.cbVariableData_CheckStateChanged);
            // 
            // gbxVariableData
            // 
            this.gbxVariableData.AccessibleDescription = resources.GetString("gbxVariableData.AccessibleDescription");
            this.gbxVariableData.AccessibleName = resources.GetString("gbxVariableData.AccessibleName");
            this.gbxVariableData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbxVariableData.Anchor")));
            this.gbxVariableData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbxVariableData.BackgroundImage")));
            this.gbxVariableData.Controls.Add(this.cbVARFile);
            this.gbxVariableData.Controls.Add(this.cbVariableData);
            this.gbxVariableData.Controls.Add(this.btVARFileNew);
            this.gbxVariableData.Controls.Add(this.btVARFileEdit);
            this.gbxVariableData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbxVariableData.Dock")));
            this.gbxVariableData.Enabled = ((bool)(resources.GetObject("gbxVariableData.Enabled")));
            this.gbxVariableData.Font = ((System.Drawing.Font)(resources.GetObject("gbxVariableData.Font")));
            this.gbxVariableData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbxVariableData.ImeMode")));
            this.gbxVariableData.Location = ((System.Drawing.Point)(resources.GetObject("gbxVariableData.Location")));
            this.gbxVariableData.Name = "gbxVariableData";
            this.gbxVariableData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbxVariableData.RightToLeft")));
            this.gbxVariableData.Size = ((System.Drawing.Size)(resources.GetObject("gbxVariableData.Size")));
            this.gbxVariableData.TabIndex = ((int)(resources.GetObject("gbxVariableData.TabIndex")));
            this.gbxVariableData.TabStop = false;
            this.gbxVariableData.Text = resources.GetString("gbxVariableData.Text");
            this.gbxVariableData.Visible = ((bool)(resources.GetObject("gbxVariableData.Visible")));
            // 
            // cbFFK
            // 
            this.cbFFK.AccessibleDescription = resources.GetString("cbFFK.AccessibleDescription");
            this.cbFFK.AccessibleName = resources.GetString("cbFFK.AccessibleName");
            this.cbFFK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbFFK.Anchor")));
            this.cbFFK.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbFFK.Appearance")));
            this.cbFFK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbFFK.BackgroundImage")));
            this.cbFFK.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFFK.CheckAlign")));
            this.cbFFK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbFFK.Dock")));
            this.cbFFK.Enabled = ((bool)(resources.GetObject("cbFFK.Enabled")));
            this.cbFFK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbFFK.FlatStyle")));
            this.cbFFK.Font = ((System.Drawing.Font)(resources.GetObject("cbFFK.Font")));
            this.cbFFK.Image = ((System.Drawing.Image)(resources.GetObject("cbFFK.Image")));
            this.cbFFK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFFK.ImageAlign")));
            this.cbFFK.ImageIndex = ((int)(resources.GetObject("cbFFK.ImageIndex")));
            this.cbFFK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbFFK.ImeMode")));
            this.cbFFK.Location = ((System.Drawing.Point)(resources.GetObject("cbFFK.Location")));
            this.cbFFK.Name = "cbFFK";
            this.cbFFK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbFFK.RightToLeft")));
            this.cbFFK.Size = ((System.Drawing.Size)(resources.GetObject("cbFFK.Size")));
            this.cbFFK.TabIndex = ((int)(resources.GetObject("cbFFK.TabIndex")));
            this.cbFFK.Text = resources.GetString("cbFFK.Text");
            this.cbFFK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbFFK.TextAlign")));
            this.cbFFK.Visible = ((bool)(resources.GetObject("cbFFK.Visible")));
            this.cbFFK.CheckedChanged += new System.EventHandler(this.cbFFK_CheckedChanged);
            // 
            // lbFFKNote
            // 
            this.lbFFKNote.AccessibleDescription = resources.GetString("lbFFKNote.AccessibleDescription");
            this.lbFFKNote.AccessibleName = resources.GetString("lbFFKNote.AccessibleName");
            this.lbFFKNote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbFFKNote.Anchor")));
            this.lbFFKNote.AutoSize = ((bool)(resources.GetObject("lbFFKNote.AutoSize")));
            this.lbFFKNote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbFFKNote.Dock")));
            this.lbFFKNote.Enabled = ((bool)(resources.GetObject("lbFFKNote.Enabled")));
            this.lbFFKNote.Font = ((System.Drawing.Font)(resources.GetObject("lbFFKNote.Font")));
            this.lbFFKNote.Image = ((System.Drawing.Image)(resources.GetObject("lbFFKNote.Image")));
            this.lbFFKNote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbFFKNote.ImageAlign")));
            this.lbFFKNote.ImageIndex = ((int)(resources.GetObject("lbFFKNote.ImageIndex")));
            this.lbFFKNote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbFFKNote.ImeMode")));
            this.lbFFKNote.Location = ((System.Drawing.Point)(resources.GetObject("lbFFKNote.Location")));
            this.lbFFKNote.Name = "lbFFKNote";
            this.lbFFKNote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbFFKNote.RightToLeft")));
            this.lbFFKNote.Size = ((System.Drawing.Size)(resources.GetObject("lbFFKNote.Size")));
            this.lbFFKNote.TabIndex = ((int)(resources.GetObject("lbFFKNote.TabIndex")));
            this.lbFFKNote.Text = resources.GetString("lbFFKNote.Text");
            this.lbFFKNote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbFFKNote.TextAlign")));
            this.lbFFKNote.Visible = ((bool)(resources.GetObject("lbFFKNote.Visible")));
            // 
            // MachineSIOControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbFFKNote);
            this.Controls.Add(this.cbFFK);
            this.Controls.Add(this.gbxVariableData);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MachineSIOControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MachineSIOControl_Paint);
            this.gbxVariableData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		//////////////////////////////////////////////////////////////////
		// Beginning of DriverControl functions

		public override string Group
		{
			set
			{
				// With an API attached, setting the group refreshes the list, the edit mode and
				// the control values before the base group is stored; without one only the base
				// value is set.
				if(m_api != null)
				{
                    LoadVARFileList();
                    // Runs before the load exchange, so m_bEnableEdit is current when
                    // DoDataExchange and the paint handler read it.
                    SetExtEdit();
                    DoDataExchange(false);
                }
				base.Group = value;
			}
			get { return base.Group;}
		}
        /// <summary>
        /// Combines a slot number with the FFK flag: slot 5 gives 5, or 5 | 256 = 261 when cbFFK is
        /// checked; the ushort cast keeps the low 16 bits.
        /// </summary>
        ushort GetModelFromVarFileNum(int iVarFileNum)
        {
            //  BR-1214
            if (cbFFK.Checked)
            {
                return (ushort)(iVarFileNum | 256);
            }
            else
            {
                return (ushort)iVarFileNum;
            }
        }

		/// <summary>
		/// Returns 0 on success or when a save is skipped in view-only mode, and 0xffffffff when
		/// the list exchange fails; in that case the text exchange and the EXT file write are
		/// skipped.
		/// </summary>
		public override UInt32 DoDataExchange(bool bSave)
		{
            if (bSave)
            {
                // View-only mode saves nothing and reports success.
                if (!m_bEnableEdit) return 0;
                // The list's selection is taken here too, as a save need not follow the list
                // losing the focus.
                if (cbVariableData.Checked) cbVARFile_SelectedValueChanged(this, EventArgs.Empty);
                if (DDX_VARFileList(bSave) != 0) return 0xffffffff;
                //	Combo Box & Variable Data
                DDX_Text(bSave, cbVARFile, string.Format("[node],{0}", "VARFile"));

                m_EXTFile.SaveEXTFile();
            }
			else
			{
                // The EXT file is read once; later loads reuse the in-memory slots, including
                // changes made by the handlers since.
                if (!m_EXTFile.m_bEXTFileLoaded)
                {
                    m_EXTFile.LoadEXTFile(m_api,EDIT_EXT_FILE_NAME_MAX);
                    LoadVARFileList();
                }

                string model = (string)m_api[string.Format("[node],{0}", "model")];
                // int.Parse throws if the model value is null or not an integer.
                m_CurrentModel = int.Parse(model);
                //  BR-1214
                if (DriverProperty.IsFFKModel(m_CurrentModel))
                    cbFFK.Checked = true;
                else
                    cbFFK.Checked = false;
				// The pending and initial models start equal to the stored one, so a save without
				// changes finds no file switch.
				m_NewModel = m_CurrentModel;    // BR-354

				m_InitModel = m_CurrentModel;
                // File number 0 means no VAR file, so the variable data box is checked only for 1
                // or more.
                if (DriverProperty.GetVARFileNum((UInt16)m_CurrentModel) < 1)
                    cbVariableData.Checked = false;
                else
                    cbVariableData.Checked = true;
				VariableDataEnabled(cbVariableData.Checked);
				if (m_IsSummary)
                {
                    //  BR-1214
                    if (cbFFK.Checked)
                        AddSummary(cbFFK.Text, "ON");
                    else
                        AddSummary(cbFFK.Text, "OFF");
                }
                DDX_VARFileList(bSave);
            }
			return 0;
		}

        /// <summary>
        /// Exchanges the file selection with the model entry. The shown paths return 0, or
        /// 0xffffffff when the name is invalid or the user refuses to delete a file left without
        /// references.
        /// </summary>
        UInt32 DDX_VARFileList(bool bSave)
        {
            string strVARFileName;
            int iCounter;
            int i = 0;
            //	==========
            //	Return Code
            //	0	No Changes
            //	1	Changed
            //	Negative Value	Error
            int iCount = cbVARFile.Items.Count;
            //	==========
            //	NullCheck
            if (iCount == 0)
            {
                // With no files listed, a save stores file number 0 with only the FFK bit, e.g.
                // 256 when FFK is checked.
                if (bSave) m_api[string.Format("[node],{0}", "model")] = GetModelFromVarFileNum(0);
                return 0;
            }

            // Builds a model value for each combo item, using the same slot order and test as
            // LoadVARFileList, so entry k matches combo item k; with slots 2 and 7 filled and FFK
            // off it holds "2" and "7".
            String[] strCanDisp = new String[iCount];
            for (int j = 1; j < EDIT_EXT_FILE_NAME_MAX; j++)
            {
                if (m_EXTFile.GetEXTModelInfo(j, out strVARFileName, out iCounter))
                    strCanDisp[i++] = GetModelFromVarFileNum(j).ToString();
                if (i == iCount)
                    break;
            }

            // In summary mode this only selects the stored file and reports its name; otherwise
            // saving with variable data off stores model 0 (with the mode bit) instead of a
            // combo-derived value.
            if (m_IsSummary && DriverProperty.GetVARFileNum((UInt16)m_CurrentModel) >= 1)
            {
                DDX_Combo(bSave, cbVARFile, string.Format("[node],{0}", "model"), strCanDisp);
                AddSummary(gbxVariableData.Text, cbVARFile.Text);
            }
            else if (bSave && !cbVariableData.Checked)
            {
                m_api[string.Format("[node],{0}", "model")] = GetModelFromVarFileNum(0);
            }
            else
            {
                DDX_Combo(bSave, cbVARFile, string.Format("[node],{0}", "model"), strCanDisp);
            }

            if (bSave)
            {
                if (DriverProperty.GetVARFileNum((UInt16)m_NewModel) >= 1)
                {
                    //	Variable File Name
                    if ((string.Compare(cbVARFile.Text, cbVARFile.Text.Trim(), false) != 0) ||
                        cbVARFile.Text.Length == 0 || cbVARFile.Text.Length > EDIT_EXT_FILE_NAME_MAX)
                    {
                        MessageBox.Show(FindForm(),
                            m_MyrmString.GetString("VAR_MSG_FILE_NAME_TOO_LONG"),
                            m_MyrmString.GetString("VAR_TITLE_FILE_NAME_ERROR"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cbVARFile.Focus();
                        return 0xffffffff;
                    }
                }

                // Runs only when the file number changes; toggling only the FFK bit keeps the same
                // file and its counts.
                if (DriverProperty.GetVARFileNum((UInt16)m_NewModel) != DriverProperty.GetVARFileNum((UInt16)m_CurrentModel))
                {
                    if (DriverProperty.GetVARFileNum((UInt16)m_CurrentCounter) > 0)
                    {
                        // The old file drops one reference; when none remain and editing is
                        // allowed, the user decides whether its data is deleted.
                        m_CurrentCounter--;
                        if (m_CurrentCounter == 0 && m_bEnableEdit)
                        {
                            DialogResult Ans;
                            string Mess = m_MyrmString.GetString("VAR_MSG_DELETE_FILE") + m_CurrentVARFileName;
                            Ans = MessageBox.Show(FindForm(), Mess,
                                m_MyrmString.GetString("VAR_TITLE_DELETE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            // Declining restores the old selection, model value and count, then
                            // fails the save so the user can choose again.
                            if (Ans == DialogResult.No)
                            {
                                cbVARFile.SelectedItem = m_CurrentVARFileName;
                                DDX_Combo(bSave, cbVARFile, String.Format("[node],{0}", "model"), strCanDisp);
                                m_CurrentCounter++;
                                cbVARFile.Focus();
                                return 0xffffffff;
                            }
                            else m_EXTFile.DeleteExtFileData(DriverProperty.GetVARFileNum((UInt16)m_CurrentModel));
                        }
                        // The count is written back even when it reached 0, then the list is
                        // rebuilt from the slots.
                        m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_CurrentModel), m_CurrentVARFileName, m_CurrentCounter);
                        LoadVARFileList();
                    }

                    // Reads the target slot's name and count; the name is then selected and
                    // becomes m_CurrentVARFileName.
                    m_EXTFile.GetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_NewModel), out strVARFileName, out iCounter);
                    // The new file gains a reference only if it differs from the one in effect,
                    // or if it has none yet. This keeps repeated saves on the same file from
                    // inflating the count. File number 0 never gains one.
                    if ((DriverProperty.GetVARFileNum((UInt16)m_CurrentModel) != DriverProperty.GetVARFileNum((UInt16)m_NewModel)) || iCounter == 0)
                    {
                        if (DriverProperty.GetVARFileNum((UInt16)m_NewModel) >= 1)
                            iCounter++;
                    }
                    cbVARFile.SelectedItem = strVARFileName;
                    m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_NewModel), strVARFileName, iCounter);
                    // The new model becomes current, so a repeated save without changes skips this
                    // block.
                    m_CurrentModel = m_NewModel;
                    m_CurrentCounter = iCounter;
                    m_CurrentVARFileName = strVARFileName;
                }
                // Only when the file number matches the one at load: a file created in this slot
                // is marked with -1, otherwise nonzero refresh bits from the edit dialog are
                // written into the model entry. Both flags are cleared afterwards for the next
                // save.
                if (DriverProperty.GetVARFileNum((UInt16)m_InitModel) == DriverProperty.GetVARFileNum((UInt16)m_NewModel))
                {
                    if (m_bNewVARFile)
                        m_api[String.Format("[node],{0}", "model")] = -1;
                    else if (m_iRefreshVARFile != 0)
                        m_api[String.Format("[node],{0}", "model")] = m_iRefreshVARFile;
                }
                m_iRefreshVARFile = 0;
                m_bNewVARFile = false;
            }
            else
            {
                // A load only reads the current slot's name and count, so later saves can track
                // references.
                m_EXTFile.GetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_CurrentModel), out m_CurrentVARFileName, out m_CurrentCounter);
            }

            return 0;
        }

        /// <summary>
        /// Refills the combo with the names of occupied slots 1 to 31 in slot order and disables it
        /// when none exist; DDX_VARFileList and the name lookup in cbVARFile_SelectedValueChanged
        /// rely on this order.
        /// </summary>
        void LoadVARFileList()
        {
            cbVARFile.Items.Clear();
            //	==========
            //	Load Filename
            string strVARFileName;
            int iCounter;
            for (int i = 1; i < EDIT_EXT_FILE_NAME_MAX; i++)
            {
                if (m_EXTFile.GetEXTModelInfo(i, out strVARFileName, out iCounter))
                    cbVARFile.Items.Add(strVARFileName);
            }
            //	==========
            //	Set Combo Enabled.
            if (cbVARFile.Items.Count > 0)
                cbVARFile.Enabled = true;
            else
                cbVARFile.Enabled = false;
        }

		/// <summary>
		/// Wired to the combo's Leave event and also called from DoDataExchange and the check box
		/// handler. It maps the shown name back to its slot and sets m_NewModel with the FFK bit; a
		/// name not in the list starts creation of a new file.
		/// </summary>
		private void cbVARFile_SelectedValueChanged(object sender, System.EventArgs e)
		{
            //	==========
            //	NullCheck
            if (cbVARFile.Text == "")
                return;
            //	==========
            //	Check The Name Is Listed.
            bool IsListedFile = false;
            for (int i = 0; i < cbVARFile.Items.Count; i++)
            {
                if (cbVARFile.Text == cbVARFile.Items[i].ToString())
                {
                    IsListedFile = true;
                    break;
                }
            }
            //	==========
            //	Change Select Value
            if (IsListedFile)
            {
                string strVARFileName;
                int iCounter;
                for (int i = 1; i < EDIT_EXT_FILE_NAME_MAX; i++)
                {
                    // The return value is ignored; the first slot whose name matches exactly
                    // (case-sensitive) wins.
                    m_EXTFile.GetEXTModelInfo(i, out strVARFileName, out iCounter);
                    if (strVARFileName == cbVARFile.Text)
                    {
                        m_NewModel = GetModelFromVarFileNum(i);
                        break;
                    }
                }
            }
            else
            {
                //	==========
                //	Create New VAR File
                btVARFileNew_Click(this, e);
            }
        }

		/// <summary>
		/// Reserves a slot through CreateNewVARFile, builds its initial data and opens the entry
		/// dialog on it. A cancel or a failed dialog setup undoes the slot: its count is set to 0,
		/// its data is deleted and the selected item is removed.
		/// </summary>
		private void btVARFileNew_Click(object sender, System.EventArgs e)
		{
			int Model;
			string strVARFileName;
			if(CreateNewVARFile(out Model, out strVARFileName))
			{
				m_NewModel = Model;
				VARFile newFile = new VARFile();
                byte[] bFileData;
				newFile.CreateVARFile(DriverProperty.GetVARFileNum((UInt16)Model), strVARFileName, 1, out bFileData);
                m_EXTFile.SetExtFileData(DriverProperty.GetVARFileNum((UInt16)Model), bFileData);
				VAREntryList Dlg = new VAREntryList();
				if(Dlg.Initialize(m_EXTFile, m_XMLSettings,(UInt16)Model, strVARFileName, true, DriverProperty.IsSupportRenameVariable(m_api)))
				{
					DialogResult ret = Dlg.ShowDialog(this);
					if(ret == DialogResult.Cancel)
					{
                        //	==========
                        //	Recover Current State
						m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)Model), cbVARFile.Text, 0);
                        // Rollback also clears the text, disables an empty list and sets the
                        // pending model back to m_CurrentModel.
                        m_CurrentCounter = 0;
						m_bNewVARFile = false;
                        cbVARFile.Items.RemoveAt(cbVARFile.SelectedIndex);
                        m_EXTFile.DeleteExtFileData(DriverProperty.GetVARFileNum((UInt16)Model));
                        cbVARFile.Text = "";
                        if (cbVARFile.Items.Count < 1) cbVARFile.Enabled = false;
                        m_NewModel = m_CurrentModel;	//  BR-354
						return;
					}
					else
					{
						//	VAR File Name Changed
						if(Dlg.m_strVARFileName != strVARFileName)
						{
							// A rename in the dialog keeps the slot's reference count and reloads
							// the list so the new name appears.
							int Count;
							m_EXTFile.GetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)Model), out strVARFileName, out Count);
							m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)Model), Dlg.m_strVARFileName, Count);
                            LoadVARFileList();
							cbVARFile.Text = Dlg.m_strVARFileName;
							m_CurrentVARFileName = Dlg.m_strVARFileName;
						}

						// Kept until the next save, which may write it into the model entry.
						m_iRefreshVARFile = Dlg.GetFileChanged();
					}
				}
				else
				{
					//	Error
					m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)Model), cbVARFile.Text, 0);
                    cbVARFile.Items.RemoveAt(cbVARFile.SelectedIndex);
					m_EXTFile.DeleteExtFileData(DriverProperty.GetVARFileNum((UInt16)Model));
				}// if ...else
			}
		}

		/// <summary>
		/// Finds a slot for a new file, asks for confirmation and reserves the slot under a
		/// generated name. If the current file has exactly one reference, its slot is reused once
		/// the user agrees to delete it; otherwise the first slot without an entry is taken.
		/// Returns false when the user declines or no slot is free.
		/// </summary>
		private bool CreateNewVARFile(out int Model, out string strVARFileName)
		{
            Model = 0;
            strVARFileName = "VarData";
			bool bCreatable = false;

            //	==========
            //	Search Free Area
            int iCounter;
            for (int i = 1; i < EDIT_EXT_FILE_NAME_MAX; i++)
            {
                // With a count of 1 the loop jumps straight to the current slot with a zero count,
                // so that slot is replaced rather than a free one sought.
                if (m_CurrentCounter == 1)
                {
                    i = DriverProperty.GetVARFileNum((UInt16)m_CurrentModel);
                    iCounter = 0;
                }
                else if (m_EXTFile.GetEXTModelInfo(i, out strVARFileName, out iCounter))
                    continue;
                bCreatable = true;

                DialogResult Ans;
                Ans = MessageBox.Show(FindForm(),
                    m_MyrmString.GetString("VAR_MSG_CREATE_FILE"),
                    m_MyrmString.GetString("VAR_TITLE_CREATE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (Ans == DialogResult.Yes)
                {
                    //	==========
                    //	Check Current VAR File
                    if (m_CurrentCounter == 1 && !DeleteVARFile(m_CurrentModel, m_CurrentVARFileName))
                    {
                        // Declining the deletion restores the previous name and re-runs the
                        // selection handler so m_NewModel matches it again.
                        cbVARFile.SelectedItem = m_CurrentVARFileName;
						cbVARFile_SelectedValueChanged(this, null);	//  BR-355
						return false;
                    }
                    // The reference held by the current file is released before the new slot is
                    // taken.
                    if (m_CurrentCounter > 0)
                        m_CurrentCounter--;
                    m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_CurrentModel), m_CurrentVARFileName, m_CurrentCounter);
                    string strBaseVARFileName = m_MyrmString.GetString("VAR_FILENAME");

//	BR-1213
					bool isNewName;
					string strVARFileNameList;
					Int32 iCounterList;
					// Formats the "VAR_FILENAME" resource with 1, 2, ... and keeps the first name
					// that no slot with references uses, ignoring case; if all 32 are taken, the
					// last name tried is kept.
					for(int userFileNumber = 1; userFileNumber <= EDIT_EXT_FILE_NAME_MAX; userFileNumber++)
					{
						strVARFileName = String.Format(strBaseVARFileName, userFileNumber);
						isNewName = true;
						for(Int32 exFileNumber = 1; exFileNumber <= EDIT_EXT_FILE_NAME_MAX; exFileNumber++)
						{
							m_EXTFile.GetEXTModelInfo(exFileNumber, out strVARFileNameList, out iCounterList);
							if(iCounterList > 0)
							{
								if(strVARFileNameList.ToUpper() == strVARFileName.ToUpper())
								{
									isNewName = false;
									break;
								}
							}
						}
						if(isNewName) break;
					}

					// The slot gets its count plus one, which is 1 for a reused slot whose count
					// was set to 0.
					m_EXTFile.SetEXTModelInfo(i, strVARFileName, iCounter + 1);
                    LoadVARFileList();
                    cbVARFile.Text = strVARFileName;
                    Model = GetModelFromVarFileNum(i);
                    // A slot other than the current one, or a current file with no references,
                    // counts as new for the save marker.
                    if (i != DriverProperty.GetVARFileNum((UInt16)m_CurrentModel) || m_CurrentCounter == 0)
                        m_bNewVARFile = true;
                    else
                        m_bNewVARFile = false;
                    // The current state moves to the new file at once, so a later save sees no
                    // file switch for it.
                    m_CurrentModel = Model;
                    m_CurrentCounter = iCounter + 1;
                    m_CurrentVARFileName = strVARFileName;
                    return true;
                }
                else
                return false;
            }
            // Reaching this point means every slot from 1 to 31 already had an entry.
            if (!bCreatable)
            {
                MessageBox.Show(FindForm(),
                    m_MyrmString.GetString("VAR_MSG_TOO_MANY_FILES"),
                    m_MyrmString.GetString("VAR_TITLE_TOO_MANY_FILES"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cbVARFile.SelectedIndex = 0;
                return false;
            }
            return false;
		}

		/// <summary>
		/// Deletes a file's data after confirmation and removes its name from the list, leaving
		/// counts unchanged. In view-only mode it returns true without asking or deleting.
		/// </summary>
		private bool DeleteVARFile(int Model, string VARFileName)
		{
            if (!m_bEnableEdit) return true;
			DialogResult Ans;
			String Mess = m_MyrmString.GetString("VAR_MSG_DELETE_FILE")+VARFileName;
			Ans = MessageBox.Show(FindForm(), Mess, m_MyrmString.GetString("VAR_TITLE_DELETE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(Ans == DialogResult.No)
				return false;
            m_EXTFile.DeleteExtFileData(DriverProperty.GetVARFileNum((UInt16)Model));
			if (cbVARFile.Text == VARFileName)
				cbVARFile.Text = "";
			cbVARFile.Items.Remove(VARFileName);

			return true;
		}
		
		/// <summary>
		/// Opens the entry dialog on the pending model's file, read-only when editing is off.
		/// Refresh bits are recorded and a rename applied only for OK with changes, and the rename
		/// keeps the slot's count.
		/// </summary>
		private void btVARFileEdit_Click(object sender, System.EventArgs e)
		{
			VAREntryList Dlg = new VAREntryList();
			if(Dlg.Initialize(m_EXTFile, m_XMLSettings,(UInt16)m_NewModel, cbVARFile.Text, m_bEnableEdit, DriverProperty.IsSupportRenameVariable(m_api)))
			{
                DialogResult ret = Dlg.ShowDialog(this);
				if(ret == DialogResult.OK && Dlg.IsFileChanged())
				{
					m_iRefreshVARFile = Dlg.GetFileChanged();
					if(Dlg.m_strVARFileName != cbVARFile.Text)
					{
						int Count;
						string VARFileName;
                        m_EXTFile.GetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_NewModel), out VARFileName, out Count);
                        m_EXTFile.SetEXTModelInfo(DriverProperty.GetVARFileNum((UInt16)m_NewModel), Dlg.m_strVARFileName, Count);
                        LoadVARFileList();
						cbVARFile.Text = Dlg.m_strVARFileName;
						m_CurrentVARFileName = Dlg.m_strVARFileName;
					}
				}
			}
		}

		/// <summary>
		/// Unchecking sets the pending model to file 0 with the FFK bit; checking derives it from
		/// the combo text again, which can start file creation if the text is not listed.
		/// </summary>
		private void cbVariableData_CheckStateChanged(object sender, System.EventArgs e)
		{
			VariableDataEnabled(cbVariableData.Checked);
			if(cbVariableData.Checked == false)
				m_NewModel = GetModelFromVarFileNum(0);
			else
				cbVARFile_SelectedValueChanged(sender, e);
		}

		/// <summary>
		/// The combo stays disabled with no items even when variable data is on.
		/// </summary>
		private void VariableDataEnabled(bool bVariableDataEnabled)
		{
            if (cbVARFile.Items.Count == 0) cbVARFile.Enabled = false;
            else cbVARFile.Enabled = bVariableDataEnabled;
			btVARFileEdit.Enabled = bVariableDataEnabled;
			btVARFileNew.Enabled = bVariableDataEnabled;
		}

        /// <summary>
        /// Reads whether the EXT file may be edited; in view-only mode the check boxes are
        /// disabled, New is hidden and Edit gets a view caption.
        /// </summary>
        private void SetExtEdit()
        {
            m_bEnableEdit = DriverProperty.IsEditableExtFile(m_api);
            if (!m_bEnableEdit)
            {
                cbFFK.Enabled = false;
                cbVariableData.Enabled = false;
                btVARFileNew.Visible = false;
                btVARFileNew.Enabled = false;
                btVARFileEdit.Text = m_MyrmString.GetString("VAR_EDIT_VIEW");
                cbVARFile.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// On the first paint outside summary mode in view-only mode, disables the combo, hides New
        /// and shows a notice; the flag keeps later paints from repeating it.
        /// </summary>
        private void MachineSIOControl_Paint(object sender, PaintEventArgs e)
        {
            if (!m_bShowedMessage && !m_bEnableEdit && !m_IsSummary)
            {
                m_bShowedMessage = true;
                cbVARFile.Enabled = m_bEnableEdit;
                btVARFileNew.Visible = m_bEnableEdit;
                btVARFileNew.Enabled = m_bEnableEdit;

                string strNameList = string.Format(m_MyrmString.GetString("VAR_MSG_NATIVE_PS"), gbxVariableData.Text);

                MessageBox.Show(this.FindForm(),
                    strNameList,
                    m_MyrmString.GetString("Name") + " : " + m_api["@string@appname"].ToString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Applies the FFK bit, as the box now stands, to the pending model's file number.
        /// </summary>
        private void cbFFK_CheckedChanged(object sender, System.EventArgs e)
        {
            m_NewModel = GetModelFromVarFileNum(DriverProperty.GetVARFileNum((UInt16)m_NewModel));
        }

	}
}
