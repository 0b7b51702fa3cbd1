/*
 * Marks four-bar and two-bar runs of closes as entry and exit flags: long entries follow falling
 * closes and short entries follow rising ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_X_2_System : FormulaBase
	{
		public HK_4_X_2_System()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A close equal to the previous one is neither up nor down, so it breaks any run.
			var upBar = C > REF(C, 1); upBar.Name = "UPBar";
			var dnBar = C < REF(C, 1); dnBar.Name = "DnBar";
			// SUM of the flags equals the window length only when every bar in it qualifies; for
			// example, four falling closes in a row give 4.
			var lEntry = IF(SUM(dnBar, 4) == 4, 1, 0d); lEntry.Name = "LongEntry"; lEntry.SetAttrs("Width2,ColorBlue");
			var lExit = IF(SUM(upBar, 2) == 2, 1, 0d); lExit.Name = "LongExit"; lExit.SetAttrs("Width2,ColorCyan");
			// Four up closes also pass the two-bar LongExit test, so both flags are 1 on that bar.
			var sEntry = IF(SUM(upBar, 4) == 4, 1, 0d); sEntry.Name = "ShortEntry"; sEntry.SetAttrs("Width2,ColorRed");
			var sExit = IF(SUM(dnBar, 2) == 2, 1, 0d); sExit.Name = "ShortExit"; sExit.SetAttrs("Width2,ColorBrown");
			return new FormulaPackage(new[] { lEntry, lExit, sEntry, sExit }, "");
		}

		public override string LongName
		{
			get { return "Binary"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
