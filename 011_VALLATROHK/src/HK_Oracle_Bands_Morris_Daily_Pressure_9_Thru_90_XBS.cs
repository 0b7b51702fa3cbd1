/*
 * Scores bar-by-bar buying pressure and returns one series that flags bars where that score drops
 * below its own short average. Run assigns the provider to the base before any series is built,
 * then derives every later series from the one before it. Eleven styled band levels are computed
 * first from three constants. Ten exponential averages of a per-bar price ratio become pass/fail
 * flags. The flags are summed into a 0 to 100 total, and only the crossing series is packaged for
 * the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>Custom Script: HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90_XBS</summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90_XBS : FormulaBase
	{

		public HK_Oracle_Bands_Morris_Daily_Pressure_9_Thru_90_XBS() : base()
		{
		}

		///<summary>
		///called by internal of jalvevel
		///</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{

			// Setup the data
			base.DataProvider = DP;

			FormulaData AS5C;
			FormulaData AS5D;
			FormulaData AS5E;
			AS5C = 11;
			AS5C.Name = "width";
			AS5D = 0;
			AS5D.Name = "lowest";
			AS5E = 110;
			AS5E.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
			FormulaData AS5F = (AS5E  - AS5D) / AS5C;
			AS5F.Name = "BandWidth";
			// band1 is 110 - 10 = 100. Each later band subtracts another BandWidth, so band2 is 90
			// and band11 reaches 0.
			FormulaData AS5G = AS5E  - AS5F;
			AS5G.Name = "band1";
			AS5G.SetAttrs("Width2,ColorBlack");
			FormulaData AS5I = AS5G  - AS5F;
			AS5I.Name = "band2";
			AS5I.SetAttrs("Width2,ColorBlack");
			FormulaData AS5J = AS5I  - AS5F;
			AS5J.Name = "band3";
			AS5J.SetAttrs("Width2,ColorBlack");
			FormulaData AS5K = AS5J  - AS5F;
			AS5K.Name = "band4";
			AS5K.SetAttrs("Width2,ColorBlack");
			FormulaData AS5M = AS5K  - AS5F;
			AS5M.Name = "band5";
			AS5M.SetAttrs("Width2,ColorBlack");
			FormulaData AS5N = AS5M  - AS5F;
			AS5N.Name = "band6";
			AS5N.SetAttrs("Width2,ColorBlack");
			FormulaData AS5O = AS5N  - AS5F;
			AS5O.Name = "band7";
			AS5O.SetAttrs("Width2,ColorBlack");
			FormulaData AS5P = AS5O  - AS5F;
			AS5P.Name = "band8";
			AS5P.SetAttrs("Width2,ColorBlack");
			FormulaData AS5Q = AS5P  - AS5F;
			AS5Q.Name = "band9";
			AS5Q.SetAttrs("Width2,ColorBlack");
			FormulaData AS5R = AS5Q  - AS5F;
			AS5R.Name = "band10";
			AS5R.SetAttrs("Width2,ColorBlack");
			FormulaData AS5S = AS5R  - AS5F;
			AS5S.Name = "band11";
			AS5S.SetAttrs("Width2,ColorBlack");
			// The ratio averages the close's distance above the low and the open's distance below
			// the high over the bar's range, so it lies between 0 and 1. A bar with high equal to
			// low counts as 0.5.
			FormulaData AS5T = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),9) *100 >= 50,1,0);
			AS5T.Name = "A5";
			FormulaData AS5U = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),18) *100 >= 50,1,0);
			AS5U.Name = "A10";
			FormulaData AS5V = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),27) *100 >= 50,1,0);
			AS5V.Name = "A15";
			FormulaData AS5W = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),36) *100 >= 50,1,0);
			AS5W.Name = "A20";
			FormulaData AS5X = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),45) *100 >= 50,1,0);
			AS5X.Name = "A25";
			FormulaData AS5Y = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),54) *100 >= 50,1,0);
			AS5Y.Name = "A30";
			FormulaData AS5Z = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),63) *100 >= 50,1,0);
			AS5Z.Name = "A35";
			FormulaData AS5AA = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),72) *100 >= 50,1,0);
			AS5AA.Name = "A40";
			FormulaData AS5AB = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),81) *100 >= 50,1,0);
			AS5AB.Name = "A45";
			FormulaData AS5AC = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)),90) *100 >= 50,1,0);
			AS5AC.Name = "A50";
			// Each of the ten flags is 0 or 1, so Total runs from 0 to 100 in steps of 10. Seven
			// flags set gives 70.
			FormulaData AS5AE = (AS5T + AS5U + AS5V + AS5W + AS5X + AS5Y + AS5Z + AS5AA + AS5AB + AS5AC) * 10;
			AS5AE.Name = "Total";
			AS5AE.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of Total. It lags Total, so a sharp fall in Total drops below
			// it.
			FormulaData AS5AF = MA(AS5AE,3);
			AS5AF.Name = "TotalA";
			AS5AF.SetAttrs("Width2,ColorRed");
			// Event marks bars where Total crosses under TotalA. For example, Total falling from
			// 80 to 60 while TotalA is still near 73 sets it.
			FormulaData AS5AD = CROSSBELOW(AS5AE,AS5AF);
			AS5AD.Name = "Event";
			AS5AD.SetAttrs("width2,ColorRed");

			// Only Event goes to the caller. The bands, flags and totals exist only to feed it.
			return new FormulaPackage(new FormulaData[] {AS5AD},"");
		}

		//public PLUGIN LONG OVERRIDE: LONG NAME, displayed if ( this plugin is a formula any edge formua
		public override string LongName { get { return "Event"; } }

		//public PLUGIN OVERRIDE: DESCRIPTION used as a tool tip
		public override string Description { get { return "" ; } }
	}
}
