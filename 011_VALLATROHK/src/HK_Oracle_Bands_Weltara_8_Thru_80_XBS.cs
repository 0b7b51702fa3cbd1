using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_Oracle_Bands_Weltara_8_Thru_80_XBS
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_8_Thru_80_XBS : FormulaBase
	{

		/// <summary>
		/// Ctor
		/// </summary>
		public HK_Oracle_Bands_Weltara_8_Thru_80_XBS() { }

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
			// Each band steps 10 lower than the one above, giving 100 down to 0; none of them
			// feeds Event.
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

			// Close change over the two-bar range times average volume of the two bars; a zero
			// range gives a zero divisor and an A of 0.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";
			// A flag is 1 when its smoothed A is at or above zero, so the shortest lengths turn
			// first after a reversal.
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
			// Summing ten flags and multiplying by 10 gives a 0 to 100 scale in steps of 10; six
			// non-negative averages give 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack"); // Width2&
			// Three-bar average of Total, which trails it, so a drop of one step in Total can
			// bring it below.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); // Width2&
			// Mirror of the cross-above signal: fires when Total moves from at or above its
			// average to below it.
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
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
