using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_Oracle_Bands_Weltara_8_Thru_80_XB50
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_8_Thru_80_XB50 : FormulaBase
	{

		/// <summary>
		/// Ctor
		/// </summary>
		public HK_Oracle_Bands_Weltara_8_Thru_80_XB50() { }

		/// <summary>
		/// Run
		/// </summary>
		/// <returns></returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData width = 11; width.Name = "width"; // width of the band
			FormulaData lowest = 0; lowest.Name = "lowest"; // lowest value of the band
			FormulaData highest = 110; highest.Name = "highest"; // highest value of the band
			// number of bands is 11. highest band will corner the highest value on the chart
			FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth"; // width of each band.
			FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; 
			band1.SetAttrs("Width2,ColorBlack"); // Width2&
			// Bands sit 10 apart from 100 down to 0 but are not returned, so they do not affect
			// the signal.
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

			// A scales the close change by the two-bar range and weights it by average volume;
			// equal high and low over two bars makes the divisor zero, and A is then 0.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
			// Smoothing lengths run from 8 to 80 in steps of 8, one flag per length; zero counts
			// as 1.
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
			// Total only takes multiples of 10, so it never sits exactly between 40 and 50; a fall
			// from 50 or above to 40 or below is what crosses 50.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack"); // Width2&
			// TotalA is computed but this signal tests Total against the fixed level 50 instead.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); // Width2&
			// Fires when Total drops under 50, meaning fewer than five of the ten smoothed
			// averages are non-negative.
			FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
			Event.SetAttrs("ColorRed"); // ColorRed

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
