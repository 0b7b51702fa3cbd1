/*
 * Scores trend across ten horizons from closing prices and flags the bar where that score crosses
 * above the fixed level 50. Each horizon is a 1/0 test on a weighted mix of three close-minus-WMA
 * gaps. The ten results are summed and scaled to a 0 to 100 Total. Eleven band levels and a 3-bar
 * average are also built and styled, but the crossover does not depend on them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_6_Thru_60_XA50 : FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

		public HK_Oracle_Bands_DeTrended_Osc_Wilders_6_Thru_60_XA50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth is 110 / 11 = 10, so band1 through band11 fall in steps of 10 from 100
			// down to 0.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// The three gaps are weighted 1, 2 and 3 and divided by 6; only the sign matters, and
			// a mix of exactly 0 scores 1.
			FormulaData A5 = IF(
				(((C - WMA(C, 6)) + (2 * (C - WMA(C, 12))) + (3 * (C - WMA(C, 18)))) / 6) >= 0
				, 1, 0); A5.Name = "A5";

			FormulaData A10 = IF(
				(((C - WMA(C, 12)) + (2 * (C - WMA(C, 18))) + (3 * (C - WMA(C, 24)))) / 6) >= 0
				, 1, 0); A10.Name = "A10";
			// Periods rise by 6 per test, up to 60/66/72 for A50, so scores need 72 bars of
			// history before every term is available.
			FormulaData A15 = IF(
				(((C - WMA(C, 18)) + (2 * (C - WMA(C, 24))) + (3 * (C - WMA(C, 30)))) / 6) >= 0
				, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(
				(((C - WMA(C, 24)) + (2 * (C - WMA(C, 30))) + (3 * (C - WMA(C, 36)))) / 6) >= 0
				, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(
				(((C - WMA(C, 30)) + (2 * (C - WMA(C, 36))) + (3 * (C - WMA(C, 42)))) / 6) >= 0
				, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(
				(((C - WMA(C, 36)) + (2 * (C - WMA(C, 42))) + (3 * (C - WMA(C, 48)))) / 6) >= 0
				, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(
				(((C - WMA(C, 42)) + (2 * (C - WMA(C, 48))) + (3 * (C - WMA(C, 54)))) / 6) >= 0
				, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(
				(((C - WMA(C, 48)) + (2 * (C - WMA(C, 54))) + (3 * (C - WMA(C, 60)))) / 6) >= 0
				, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(
				(((C - WMA(C, 54)) + (2 * (C - WMA(C, 60))) + (3 * (C - WMA(C, 66)))) / 6) >= 0
				, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(
				(((C - WMA(C, 60)) + (2 * (C - WMA(C, 66))) + (3 * (C - WMA(C, 72)))) / 6) >= 0
				, 1, 0); A50.Name = "A50";

			// Each passing test adds 10 to Total; six passes give 60 and all ten give 100.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// A 3-bar average of Total, styled in red.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Compares against the constant 50, so Event fires when Total moves from 50 or below
			// to 60 or more, i.e. when passing tests go from five or fewer to six or more.
			FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			// Only Event is returned to the caller.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
