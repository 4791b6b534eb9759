/*
 * Checks how the page opens, reports its summary, switches modes, changes the chosen file, locks
 * itself when the host forbids editing and tells the host it closed, reading results from the API
 * keys [node],model and [node],VARFile and from a fresh read of the EXT file.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.Drivers.FUJSXSIO;
using Xunit;

public class PageTests : PageTest
{
	[Fact]
	public void OpeningListsTheFilesAndSelectsTheStoredOne()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		// Model 259 is 256 plus 3: the FFK bit is set and the low byte names VAR file 3, the slot
		// holding Gamma; slot 2 is free, so only two names are listed.
		MachineSIOControl page = Open("259");
		ComboBox combo = Get<ComboBox>(page, "cbVARFile");
		Assert.Equal(new object[] { "Alpha", "Gamma" }, combo.Items.Cast<object>());
		Assert.Equal("Gamma", combo.Text);
		Assert.True(Get<CheckBox>(page, "cbFFK").Checked);
		Assert.True(Get<CheckBox>(page, "cbVariableData").Checked);
		Assert.True(combo.Enabled && Get<Button>(page, "btVARFileNew").Enabled);
	}

	[Fact]
	public void SummaryReportsTheModeAndTheStoredFileName()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		MachineSIOControl page = Open("259", true);
		// In summary mode the page writes one line for the FFK mode and one for the name of the
		// model's file.
		Assert.Equal(new[] { "FFK mode: ON", "VAR file: Gamma" }, page.m_SummaryLines);
		Assert.Equal("VAR file", page.m_TitleTbl["[node],VARFile"]);
	}

	[Fact]
	public void VariableDataOffLocksTheFileControlsAndSavesModelZeroWithTheModeBit()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		MachineSIOControl page = Open("259");
		// A click sets CheckState, which under Mono raises both change events; Checked raises one.
		Get<CheckBox>(page, "cbVariableData").CheckState = CheckState.Unchecked;
		Assert.False(Get<ComboBox>(page, "cbVARFile").Enabled || Get<Button>(page, "btVARFileEdit").Enabled || Get<Button>(page, "btVARFileNew").Enabled);
		Assert.Equal(0u, page.DoDataExchange(true));
		// With variable data off only the FFK bit survives, so 259 is saved as 256.
		Assert.Equal("256", m_Api["[node],model"]);
	}

	[Fact]
	public void FFKModeAddsTheModeBitAndKeepsTheFile()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		MachineSIOControl page = Open("3");
		Get<CheckBox>(page, "cbFFK").CheckState = CheckState.Checked;
		Assert.Equal(0u, page.DoDataExchange(true));
		// Turning FFK on adds 256 to model 3, giving 259, while the file in slot 3 stays chosen.
		Assert.Equal("259", m_Api["[node],model"]);
		Assert.Equal("Gamma", m_Api["[node],VARFile"]);
	}

	[Fact]
	public void ChoosingAFileMakesItThePendingModel()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		MachineSIOControl page = Open("3");
		Choose(page, "Alpha");
		Assert.Equal(0u, page.DoDataExchange(true));
		Assert.Equal("1", m_Api["[node],model"]);
		Assert.Equal("Alpha", m_Api["[node],VARFile"]);
		// The save moves one reference from Gamma to Alpha and writes the EXT file at once: Alpha
		// goes from 1 to 2 and Gamma from 2 to 1.
		Assert.Equal(new[] { "Alpha|2", "Gamma|1" }, ReadExt().Values);

		// Going back to the file the page opened with gives it its reference back.
		Choose(page, "Gamma");
		Assert.Equal(0u, page.DoDataExchange(true));
		Assert.Equal("3", m_Api["[node],model"]);
		Assert.Equal(new[] { "Alpha|1", "Gamma|2" }, ReadExt().Values);
	}

	[Fact]
	public void ReadOnlyPageLocksEditingTellsTheUserAndSavesNothing()
	{
		WriteExt("Alpha|1", null, "Gamma|2");
		m_Api["@string@editextfile"] = "0";
		MachineSIOControl page = Open("3");
		var titles = Answer(Ok);
		page.Refresh();
		page.Refresh();
		// The notice's title joins the driver's name with the appname set in the constructor.
		Assert.Equal(new[] { "FUJSXSIO Driver : Tests" }, titles);
		Assert.False(Get<CheckBox>(page, "cbFFK").Enabled || Get<CheckBox>(page, "cbVariableData").Enabled);
		Assert.False(Get<Button>(page, "btVARFileNew").Visible);
		Assert.Equal("View...", Get<Button>(page, "btVARFileEdit").Text);
		Get<ComboBox>(page, "cbVARFile").SelectedItem = "Alpha";
		Assert.Equal(0u, page.DoDataExchange(true));
		Assert.Equal("3", m_Api["[node],model"]);
		// A choice made on a read-only page is not saved: the model stays 3 and no file name is
		// written.
		Assert.Null(m_Api["[node],VARFile"]);
	}

	[Fact]
	public void DisposingThePageNotifiesTheHost()
	{
		MachineSIOControl page = Open("0");
		int closed = 0;
		page.Closed += (sender, e) => closed++;
		page.Dispose();
		Assert.Equal(1, closed);
	}
}
