using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Averages ten smoothed buying-pressure percentages into one series and returns a +1/-1 state
    /// with green and purple fills split at 50.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_V1 : FormulaBase
	{
		/// <summary> Constructor. Change the file name in the object list!</summary>
		public HK_Oracle_Bands_Pct_Buyers_V1() : base() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Per bar, (H-O)+(C-L) over twice the range gives 0 to 100; e.g. O=10, H=12, L=9, C=11
			// gives (2+2)/3/2*100 = 66.7. A bar with H equal to L counts as 50.
			FormulaData AB5 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 5), 2), 2);
			AB5.Name = "AB5";
			FormulaData AB10 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 10), 2), 2);
			AB10.Name = "AB10";
			FormulaData AB15 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 15), 2), 2);
			AB15.Name = "AB15";
			FormulaData AB20 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2);
			AB20.Name = "AB20";
			FormulaData AB25 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 25), 2), 2);
			AB25.Name = "AB25";
			FormulaData AB30 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30), 2), 2);
			AB30.Name = "AB30";
			FormulaData AB35 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 35), 2), 2);
			AB35.Name = "AB35";
			FormulaData AB40 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2);
			AB40.Name = "AB40";
			FormulaData AB45 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 45), 2), 2);
			AB45.Name = "AB45";
			FormulaData AB50 = MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 50), 2), 2);
			AB50.Name = "AB50";
			// Each AB series is already on a 0 to 100 scale, so dividing by 10 keeps Total on that
			// scale and makes 50 a neutral midpoint.
			FormulaData Total = (AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50) / 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			// Exactly 50 counts as -1, so a flat reading falls in the purple region.
			FormulaData Sys = IF(Total > 50, 1, -1);
			Sys.Name = "Sys";
			Sys.SetAttrs("width2,ColorBlack");
			// The up fill spans 0 to 1 and the down fill spans -1 to 0, so only one band shows per
			// bar.
			FormulaData PlotUp2 = FILLRGN(Sys>0, 0, 1);
			PlotUp2.Name = "PlotUp2";
			PlotUp2.SetAttrs("ExtendLR,Brush#40006400");
			FormulaData PlotDn2 = FILLRGN(Sys<0, -1, 0);
			PlotDn2.Name = "PlotDn2";
			PlotDn2.SetAttrs("ExtendLR,Brush#408B008B");

			return new FormulaPackage(new FormulaData[]{Sys, PlotUp2, PlotDn2}, "");
		}

		/// <summary> Description of this script </summary>
		/// <remarks> This value will be used to create the Description of the Output box </remarks>
		public override string Description { get { return ""; } }

		/// <summary> The official name of this system </summary>
		/// <remarks> With SPACES! This value will be used to create the Description of the Output box </remarks>
		public override string LongName { get { return "Bands"; } }
	}
}
