/*
 * Combines the up and down signals of the Bongo formula, read on daily, weekly and monthly cycles,
 * into three stacked colour strips. Each cycle is reduced to 1 (up), -1 (down) or NaN. It is then
 * drawn as a blue fill when up or a red fill when down, within its own one-unit band: daily 0–1,
 * weekly 1–2 and monthly 2–3. The six raw signal series are returned alongside the strips.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Bongo_Ribbons_D_W_M_Binary : FormulaBase
	{
		public HK_Bongo_Ribbons_D_W_M_Binary()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData dailyDn = this.FML(DP, "Bongo[BongoDn]#DAY1");
			dailyDn.Name = "DailyDn";

			FormulaData dailyUp = this.FML(DP, "Bongo[BongoUp]#DAY1");
			dailyUp.Name = "DailyUp";

			FormulaData weeklyDn = this.FML(DP, "Bongo[BongoDn]#Week1");
			weeklyDn.Name = "WeeklyDn";

			FormulaData weeklyUp = this.FML(DP, "Bongo[BongoUp]#Week1");
			weeklyUp.Name = "WeeklyUp";

			FormulaData monthlyDn = this.FML(DP, "Bongo[BongoDn]#Month1");
			monthlyDn.Name = "MonthlyDn";

			FormulaData monthlyUp = this.FML(DP, "Bongo[BongoUp]#Month1");
			monthlyUp.Name = "MonthlyUp";


			// The up flag is tested first, so up wins when both flags are 1. A bar with neither
			// flag gets NaN rather than 0.
			FormulaData a1 = IF(dailyUp == 1, 1, IF(dailyDn == 1, -1, double.NaN)); a1.Name = "A1";
			FormulaData a2 = IF(weeklyUp == 1, 1, IF(weeklyDn == 1, -1, double.NaN)); a2.Name = "A2";
			FormulaData a3 = IF(monthlyUp == 1, 1, IF(monthlyDn == 1, -1, double.NaN)); a3.Name = "A3";

			// For example, dailyUp 0 and dailyDn 1 give A1 = -1. Bull1 is then 0 and Bear1 is 1,
			// so only the red daily fill is drawn for that bar.
			FormulaData bull1 = IF(a1 == 1, 1, 0); bull1.Name = "Bull1";
			bull1.SetAttrs("Width2,ColorGray");
			FormulaData bear1 = IF(a1 == -1, 1, 0); bear1.Name = "Bear1";
			bear1.SetAttrs("Width2,ColorGray");

			FormulaData bbull1 = FILLRGN(bull1 == 1, 1, 0);
			bbull1.SetAttrs("ExtendLR,Brush#650000FF");
			FormulaData bbear1 = FILLRGN(bear1 == 1, 1, 0);
			bbear1.SetAttrs("ExtendLR,Brush#65FF0000");

			// The weekly lines sit at 1 when inactive and 2 when active, so the weekly fills
			// occupy the band just above the daily one. The monthly lines repeat this pattern one
			// level higher.
			FormulaData bull2 = IF(a2 == 1, 2, 1); bull2.Name = "Bull2";
			bull2.SetAttrs("Width2,ColorGray");
			FormulaData bear2 = IF(a2 == -1, 2, 1); bear2.Name = "Bear2";
			bear2.SetAttrs("Width2,ColorGray");

			FormulaData bbull2 = FILLRGN(bull2 == 2, 2, 1);
			bbull2.SetAttrs("ExtendLR,Brush#650000FF");
			FormulaData bbear2 = FILLRGN(bear2 == 2, 2, 1);
			bbear2.SetAttrs("ExtendLR,Brush#65FF0000");

			FormulaData bull3 = IF(a3 == 1, 3, 2); bull3.Name = "Bull3";
			bull3.SetAttrs("Width2,ColorGray");
			FormulaData bear3 = IF(a3 == -1, 3, 2); bear3.Name = "Bear3";
			bear3.SetAttrs("Width2,ColorGray");

			FormulaData bbull3 = FILLRGN(bull3 == 3, 3, 2);
			bbull3.SetAttrs("ExtendLR,Brush#650000FF");
			FormulaData bbear3 = FILLRGN(bear3 == 3, 3, 2);
			bbear3.SetAttrs("ExtendLR,Brush#65FF0000");

			return new FormulaPackage(new FormulaData[] 
			{
				dailyDn,
				dailyUp,
				weeklyDn,
				weeklyUp,
				monthlyDn,
				monthlyUp,
				bull1,
				bear1,
                bbull1,
                bbear1,
                bull2,
                bear2,
                bbull2,
                bbear2,
                bull3,
                bear3,
                bbull3,
                bbear3

            }, "");
		}

		public override string LongName
		{
			get
			{
				return "Binary";
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
