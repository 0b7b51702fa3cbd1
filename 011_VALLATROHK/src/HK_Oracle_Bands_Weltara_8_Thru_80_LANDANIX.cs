using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_Oracle_Bands_Weltara_8_Thru_80_LANDANIX
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_8_Thru_80_LANDANIX : FormulaBase
	{

		/// <summary>
		/// Ctor
		/// </summary>
		public HK_Oracle_Bands_Weltara_8_Thru_80_LANDANIX() { }

		/// <summary>
		/// Run
		/// </summary>
		/// <returns></returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The band lines are computed and styled but only Event is returned in the package, so
			// edits to the bands do not change the signal.
			DataProvider = DP;
			FormulaData width = 11; width.Name = "width"; // width of the band
			FormulaData lowest = 0; lowest.Name = "lowest"; // lowest value of the band
			FormulaData highest = 110; highest.Name = "highest"; // highest value of the band
			// number of bands is 11. highest band will corner the highest value on the chart
			FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth"; // width of each band.
			FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; 
			band1.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band2 = (band1 - bandwidth); band2.Name = "band2"; 
			band2.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band3 = (band2 - bandwidth); band3.Name = "band3"; 
			band3.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band4 = (band3 - bandwidth); band4.Name = "band4"; 
			band4.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band5 = (band4 - bandwidth); band5.Name = "band5"; 
			band5.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band6 = (band5 - bandwidth); band6.Name = "band6"; 
			band6.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band7 = (band6 - bandwidth); band7.Name = "band7"; 
			band7.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band8 = (band7 - bandwidth); band8.Name = "band8"; 
			band8.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band9 = (band8 - bandwidth); band9.Name = "band9"; 
			band9.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band10 = (band9 - bandwidth); band10.Name = "band10"; 
			band10.SetAttrs("Width2,ColorBlack"); // Width2&
			FormulaData band11 = (band10 - bandwidth); band11.Name = "band11"; 
			band11.SetAttrs("Width2,ColorBlack"); // Width2&

			// Close change scaled by the two-bar high-low range and weighted by the two-bar
			// average volume; a bar where both highs and lows are equal gives a zero divisor and an A of 0.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
			// Each flag is 1 when the smoothed A is zero or above, so a flat reading counts as
			// strength.
			FormulaData A5 = IF(EMA(A, 8) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(EMA(A, 16) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(EMA(A, 24) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(EMA(A, 32) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(EMA(A, 40) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(EMA(A, 48) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(EMA(A, 56) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(EMA(A, 64) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(EMA(A, 72) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(EMA(A, 80) >= 0, 1, 0); A50.Name = "A50";
			// Ten flags times 10 keeps Total on steps of 10 from 0 to 100; for example seven
			// non-negative averages give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack"); // Width2&
			// The three-bar average lags Total, so a single step up in Total is enough to lift it
			// above the average.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); // Width2&
			// Fires on the bar where Total moves from at or below its average to above it.
			FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
			Event.SetAttrs("ColorGreen"); // ColorGreen

			return new FormulaPackage(new[] { Event }, "");
		}

		/// <summary>
		/// LongName
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		/// <summary>
		/// Description
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
