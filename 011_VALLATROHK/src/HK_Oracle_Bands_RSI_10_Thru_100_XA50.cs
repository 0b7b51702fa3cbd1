/*
 * Takes RSI of the close over ten periods from 10 to 100 in steps of 10. It sets a 0/1 flag for
 * each RSI that is at or above 50, then scales the count of set flags into a 0 to 100 score. The
 * one series returned marks where that score crosses above the constant 50. Every flag uses the
 * same threshold, so the score counts how many of the ten periods currently sit in the upper half
 * of the RSI range.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_10_Thru_100_XA50 : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned first, so CLOSE and the RSI calls below read the data
			// passed to this run.
			DataProvider = DP;
			// The suffix number in each PlotRSI name is half the period passed to RSI. PlotRSI5
			// uses 10 and PlotRSI50 uses 100.
			FormulaData PlotRSI5 = RSI(CLOSE, 10d); PlotRSI5.Name = "PlotRSI5";
			FormulaData PlotRSI10 = RSI(CLOSE, 20d); PlotRSI10.Name = "PlotRSI10";
			FormulaData PlotRSI15 = RSI(CLOSE, 30d); PlotRSI15.Name = "PlotRSI15";
			FormulaData PlotRSI20 = RSI(CLOSE, 40d); PlotRSI20.Name = "PlotRSI20";
			FormulaData PlotRSI25 = RSI(CLOSE, 50d); PlotRSI25.Name = "PlotRSI25";
			FormulaData PlotRSI30 = RSI(CLOSE, 60d); PlotRSI30.Name = "PlotRSI30";
			FormulaData PlotRSI35 = RSI(CLOSE, 70d); PlotRSI35.Name = "PlotRSI35";
			FormulaData PlotRSI40 = RSI(CLOSE, 80d); PlotRSI40.Name = "PlotRSI40";
			FormulaData PlotRSI45 = RSI(CLOSE, 90d); PlotRSI45.Name = "PlotRSI45";
			FormulaData PlotRSI50 = RSI(CLOSE, 100d); PlotRSI50.Name = "PlotRSI50";
			FormulaData width = 11d; width.Name = "width";
			FormulaData lowest = 0d; lowest.Name = "lowest";
			FormulaData highest = 110d; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The threshold is the fixed value 50 for every period. An RSI of exactly 50 sets the
			// flag to 1, and anything below sets it to 0.
			FormulaData A5 = IF((PlotRSI5 >= 50d), 1d, 0d); A5.Name = "A5";
			FormulaData A10 = IF((PlotRSI10 >= 50d), 1d, 0d); A10.Name = "A10";
			FormulaData A15 = IF((PlotRSI15 >= 50d), 1d, 0d); A15.Name = "A15";
			FormulaData A20 = IF((PlotRSI20 >= 50d), 1d, 0d); A20.Name = "A20";
			FormulaData A25 = IF((PlotRSI25 >= 50d), 1d, 0d); A25.Name = "A25";
			FormulaData A30 = IF((PlotRSI30 >= 50d), 1d, 0d); A30.Name = "A30";
			FormulaData A35 = IF((PlotRSI35 >= 50d), 1d, 0d); A35.Name = "A35";
			FormulaData A40 = IF((PlotRSI40 >= 50d), 1d, 0d); A40.Name = "A40";
			FormulaData A45 = IF((PlotRSI45 >= 50d), 1d, 0d); A45.Name = "A45";
			FormulaData A50 = IF((PlotRSI50 >= 50d), 1d, 0d); A50.Name = "A50";
			// Ten 0/1 flags times 10 give 0 to 100 in steps of 10. For instance, four RSIs at or
			// above 50 give 40, and all ten give 100.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d); Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The crossing is tested against the constant 50, not TotalA. Total equals 50 exactly
			// when five of the ten flags are set.
			FormulaData Event = CROSSABOVE(Total, 50d); Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			// Only Event goes into the returned package, with an empty string as the second
			// argument.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// LongName is the same "Event" string used by the other classes in this document, and
		/// Description is empty.
		/// </summary>
		public override string LongName =>
			 "Event";

		public override string Description =>
			 "";
	}
}
