/*
 * Checks that DoDataExchange tells the user and refuses a save with 0xffffffff, for a bad file
 * name or a declined deletion of a last reference, and that the EXT file then keeps its bytes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.Drivers.FUJSXSIO;
using Xunit;

public class SaveTests : PageTest
{
	[Theory]
	[InlineData("")]
	[InlineData(" Beta")]
	[InlineData("VarData_with_a_name_of_33_letters")]
	public void ABadFileNameIsRefusedAndNothingIsSaved(string name)
	{
		// The cases are an empty name, one starting with a space and one of 33 letters, each
		// expected to be refused.
		WriteExt(name + "|1");
		byte[] before = File.ReadAllBytes(m_ExtPath);
		MachineSIOControl page = Open("1");
		var titles = Answer(Ok);
		Assert.Equal(0xffffffffu, page.DoDataExchange(true));
		Assert.Equal(new[] { "VAR File Name Error" }, titles);
		Assert.Null(m_Api["[node],VARFile"]);
		Assert.Equal(before, File.ReadAllBytes(m_ExtPath));
	}

	[Fact]
	public void TheOldFilesLastReferenceIsDeletedOnlyWhenTheUserAgrees()
	{
		// Alpha and Gamma each hold one reference, so leaving Alpha would drop its counter to 0,
		// and the page asks first.
		WriteExt("Alpha|1", null, "Gamma|1");
		MachineSIOControl page = Open("1");
		Choose(page, "Gamma");
		var titles = Answer(No);
		Assert.Equal(0xffffffffu, page.DoDataExchange(true));
		Assert.Equal(new[] { "Delete VAR File" }, titles);
		Assert.Equal("Alpha", Get<ComboBox>(page, "cbVARFile").Text);
		Assert.Equal(new[] { "Alpha|1", "Gamma|1" }, ReadExt().Values);

		Choose(page, "Gamma");
		titles = Answer(Yes);
		Assert.Equal(0u, page.DoDataExchange(true));
		Assert.Equal(new[] { "Delete VAR File" }, titles);
		Assert.Equal("3", m_Api["[node],model"]);
		Assert.Equal("Gamma", m_Api["[node],VARFile"]);

		MachineSIOControl reopened = Open("3");
		Assert.Equal(new object[] { "Gamma" }, Get<ComboBox>(reopened, "cbVARFile").Items.Cast<object>());
		Assert.Equal("Gamma|2", ReadExt()[3]);
	}
}
