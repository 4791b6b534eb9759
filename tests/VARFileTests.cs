/*
 * Drives the New and Edit buttons through their modal dialogs, answered in turn by Answer, and
 * checks the slot, name and counter each leaves in the EXT file and the values each saves to the
 * API.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.Drivers.FUJSXSIO;
using Xunit;

public class VARFileTests : PageTest
{
	MachineSIOControl OpenWithVariableData(string model)
	{
		MachineSIOControl page = Open(model);
		// Checking the box unlocks the file controls that an unchecked box keeps disabled.
		Get<CheckBox>(page, "cbVariableData").CheckState = CheckState.Checked;
		return page;
	}

	[Fact]
	public void NewTakesTheFirstFreeSlotAndTheFirstUnusedName()
	{
		WriteExt("vardata1|1");
		MachineSIOControl page = OpenWithVariableData("0");
		var titles = Answer(Yes, Accept);
		Get<Button>(page, "btVARFileNew").PerformClick();
		Assert.Equal(new[] { "New VAR File", "VAR File" }, titles);
		Assert.Equal(0u, page.DoDataExchange(true));
		// Slot 1 is used, so the new file takes slot 2, the name VarData2 and one reference.
		Assert.Equal("2", m_Api["[node],model"]);
		Assert.Equal("VarData2", m_Api["[node],VARFile"]);
		Assert.Equal("VarData2|1", ReadExt()[2]);
	}

	[Fact]
	public void CancellingTheDialogRemovesTheNewFile()
	{
		MachineSIOControl page = OpenWithVariableData("0");
		Answer(Yes, f => Get<Button>(f, "btCancel").PerformClick());
		Get<Button>(page, "btVARFileNew").PerformClick();
		ComboBox combo = Get<ComboBox>(page, "cbVARFile");
		// Cancelling the dialog after confirming must leave slot 1 with no name, counter or data,
		// and the list empty and disabled.
		Assert.Empty(combo.Items);
		Assert.False(combo.Enabled);
		EXTFile ext = Get<EXTFile>(page, "m_EXTFile");
		string name;
		int counter;
		Assert.False(ext.GetEXTModelInfo(1, out name, out counter));
		Assert.Null(ext.GetExtFileData(1));
	}

	[Fact]
	public void NewReusesTheSlotOfACurrentFileWithOneReferenceAfterItsDeletion()
	{
		WriteExt("Alpha|1", "Beta|1");
		MachineSIOControl page = Open("1");
		// Alpha holds its only reference in slot 1, so New asks to delete it; after Yes, slot 1 is
		// the first free slot and VarData1 takes it, leaving Beta in slot 2.
		var titles = Answer(Yes, Yes, Accept);
		Get<Button>(page, "btVARFileNew").PerformClick();
		Assert.Equal(new[] { "New VAR File", "Delete VAR File", "VAR File" }, titles);
		Assert.Equal(0u, page.DoDataExchange(true));
		Assert.Equal("-1", m_Api["[node],model"]);
		Assert.Equal("VarData1", m_Api["[node],VARFile"]);
		Assert.Equal(new[] { "VarData1|1", "Beta|1" }, ReadExt().Values);
	}

	[Fact]
	public void NewWithEverySlotUsedTellsTheUser()
	{
		WriteExt(Enumerable.Range(1, 31).Select(i => "File" + i + "|1").ToArray());
		MachineSIOControl page = OpenWithVariableData("0");
		var titles = Answer(Ok);
		Get<Button>(page, "btVARFileNew").PerformClick();
		// With 31 used slots New finds no free one, so it only shows the notice and the first file
		// stays selected.
		Assert.Equal(new[] { "Too Many VAR Files" }, titles);
		Assert.Equal(0, Get<ComboBox>(page, "cbVARFile").SelectedIndex);
	}

	[Fact]
	public void EditAppliesARenameAndSavesTheRefreshFlags()
	{
		WriteExt("Alpha|1", null, "Gamma|1");
		MachineSIOControl page = Open("3");
		Answer(f => { Get<TextBox>(f, "tbFileName").Text = "Delta"; Accept(f); });
		Get<Button>(page, "btVARFileEdit").PerformClick();
		Assert.Equal(new object[] { "Alpha", "Delta" }, Get<ComboBox>(page, "cbVARFile").Items.Cast<object>());
		Assert.Equal(0u, page.DoDataExchange(true));
		// Only the file's data changed, bit 0 of the dialog's change flags, so the saved value is
		// 1; the rename keeps slot 3 and its counter.
		Assert.Equal("1", m_Api["[node],model"]);
		Assert.Equal("Delta", m_Api["[node],VARFile"]);
		Assert.Equal("Delta|1", ReadExt()[3]);
	}

	[Fact]
	public void TheDialogAddsDeletesAndRenamesVariables()
	{
		WriteExt("Alpha|1");
		MachineSIOControl page = Open("1");
		Answer(f =>
		{
			// The list starts as Var1; adding Feed twice gives Var1, Feed, Feed; renaming index 0
			// gives Speed, Feed, Feed; deleting index 2 leaves Speed, Feed.
			ListBox variables = Get<ListBox>(f, "lbVariables");
			Get<TextBox>(f, "tbVariable").Text = "Feed";
			Get<Button>(f, "btAdd").PerformClick();
			Get<Button>(f, "btAdd").PerformClick();
			variables.SelectedIndex = 0;
			Get<TextBox>(f, "tbVariable").Text = "Speed";
			Get<Button>(f, "btRename").PerformClick();
			variables.SelectedIndex = 2;
			Get<Button>(f, "btDelete").PerformClick();
			Accept(f);
		});
		Get<Button>(page, "btVARFileEdit").PerformClick();
		VARFile file = new VARFile();
		Assert.True(file.ReadVARFile(Get<EXTFile>(page, "m_EXTFile").GetExtFileData(1)));
		Assert.Equal(new[] { "Speed", "Feed" }, file.m_Variables);
		Assert.Equal(0u, page.DoDataExchange(true));
		// The data changed and a variable was renamed, bits 0 and 1, so the saved value is 3.
		Assert.Equal("3", m_Api["[node],model"]);
	}

	/// <summary>
	/// Rename needs both switches, so the second case offers nothing even though renamevariable is
	/// on.
	/// </summary>
	[Theory]
	[InlineData("1", "0", true, false)]
	[InlineData("0", "1", false, false)]
	public void TheDialogOffersOnlyWhatTheHostAllows(string editExtFile, string renameVariable, bool edit, bool rename)
	{
		WriteExt("Alpha|1");
		m_Api["@string@editextfile"] = editExtFile;
		m_Api["@string@renamevariable"] = renameVariable;
		MachineSIOControl page = Open("1");
		if (!edit)
		{
			// A read-only page first shows its notice, which must be answered before the dialog's
			// handler is queued.
			Answer(Ok);
			page.Refresh();
		}
		bool[] offered = null;
		var titles = Answer(f =>
		{
			// In order: whether the name can be typed, and whether Add, Delete and Rename are
			// enabled.
			offered = new[] { !Get<TextBox>(f, "tbFileName").ReadOnly, Get<Button>(f, "btAdd").Enabled, Get<Button>(f, "btDelete").Enabled, Get<Button>(f, "btRename").Enabled };
			Accept(f);
		});
		Get<Button>(page, "btVARFileEdit").PerformClick();
		Assert.Equal(new[] { "VAR File" }, titles);
		Assert.Equal(new[] { edit, edit, edit, rename }, offered);
	}
}
