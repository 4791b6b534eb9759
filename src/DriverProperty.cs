using System;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.Drivers.FUJSXSIO
{
	/// <summary>
	/// The rules of the machine's model number and the host's switches for this driver.
	/// </summary>
	public static class DriverProperty
	{
		/// <summary>The VAR file number held in the model's low byte: 259 gives 3.</summary>
		public static int GetVARFileNum(UInt16 model)
		{
			return model & 0xff;
		}

		/// <summary>Whether the model has the FFK mode bit, bit 8 (256).</summary>
		public static bool IsFFKModel(int model)
		{
			return (model & 256) != 0;
		}

		/// <summary>Whether the host lets the EXT file be edited.</summary>
		public static bool IsEditableExtFile(IDriverAPI api)
		{
			return IsSwitchOn(api, "@string@editextfile");
		}

		/// <summary>Whether the host supports renaming a variable.</summary>
		public static bool IsSupportRenameVariable(IDriverAPI api)
		{
			return IsSwitchOn(api, "@string@renamevariable");
		}

		// "0" means no; absent or anything else means yes.
		static bool IsSwitchOn(IDriverAPI api, string key)
		{
			return (string)api[key] != "0";
		}
	}
}
