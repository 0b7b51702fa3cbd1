/*
 * Scores each bar's buying versus selling pressure from its open, high, low and close. It smooths
 * that score with ten EMAs, with periods 6 to 60 in steps of 6, and counts how many sit at or
 * above zero, scaled to a 0–100 Total. Both formulas build the same chain inside Run and differ
 * only in the event they return: one flags Total crossing above the fixed level 50, the other
 * flags Total crossing above its own 3-bar moving average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_6_Thru_60_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_6_Thru_60_XA50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// A bar with no range gets a tiny divisor instead of zero; when open and close equal
			// that single price, every ratio below is then 0, and so is BOP.
			var THL = IF(H-L==0,0.00001,H-L); THL.Name="THL";
			var BuRBoO = (H-O)/THL; BuRBoO.Name="BuRBoO";
			var BeRBoO = (O-L)/THL; BeRBoO.Name="BeRBoO";
			var BuRBoC = (C-L)/THL; BuRBoC.Name="BuRBoC";
			var BeRBoC = (H-C)/THL; BeRBoC.Name="BeRBoC";
			var BuRBoOC = IF(C>O, (C-O)/THL, 0); BuRBoOC.Name="BuRBoOC";
			var BeRBoOC = IF(C>O, 0, (O-C)/THL); BeRBoOC.Name="BeRBoOC";
			// Example: O=10, H=12, L=9, C=11 gives THL 3, bullish terms 0.667, 0.667 and 0.333,
			// and bearish terms 0.333, 0.333 and 0, so BOP = 0.556 − 0.222 = 0.333.
			var BOP = (BuRBoO+BuRBoC+BuRBoOC)/3 - (BeRBoO+BeRBoC+BeRBoOC)/3; BOP.Name="BOP";
			var A5 = IF(EMA(BOP,6)>=0,1,0); A5.Name="A5";
			var A10 = IF(EMA(BOP,12)>=0,1,0); A10.Name="A10";
			var A15 = IF(EMA(BOP,18)>=0,1,0); A15.Name="A15";
			var A20 = IF(EMA(BOP,24)>=0,1,0); A20.Name="A20";
			var A25 = IF(EMA(BOP,30)>=0,1,0); A25.Name="A25";
			var A30 = IF(EMA(BOP,36)>=0,1,0); A30.Name="A30";
			var A35 = IF(EMA(BOP,42)>=0,1,0); A35.Name="A35";
			var A40 = IF(EMA(BOP,48)>=0,1,0); A40.Name="A40";
			var A45 = IF(EMA(BOP,54)>=0,1,0); A45.Name="A45";
			var A50 = IF(EMA(BOP,60)>=0,1,0); A50.Name="A50";
			// Each A term is 0 or 1, and an EMA of exactly zero counts as 1, so Total runs from 0
			// to 100 in steps of 10; seven non-negative EMAs give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// Plotted alongside Total but only used for the event in the LANDANIX variant below.
			var TotalA = MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			var Event = CROSSABOVE(Total, 50.0); Event.Name="Event"; Event.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new[] {Event}, ""); 
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_6_Thru_60_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_6_Thru_60_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var THL = IF(H-L==0,0.00001,H-L); THL.Name="THL";
			var BuRBoO = (H-O)/THL; BuRBoO.Name="BuRBoO";
			var BeRBoO = (O-L)/THL; BeRBoO.Name="BeRBoO";
			var BuRBoC = (C-L)/THL; BuRBoC.Name="BuRBoC";
			var BeRBoC = (H-C)/THL; BeRBoC.Name="BeRBoC";
			var BuRBoOC = IF(C>O, (C-O)/THL, 0); BuRBoOC.Name="BuRBoOC";
			var BeRBoOC = IF(C>O, 0, (O-C)/THL); BeRBoOC.Name="BeRBoOC";
			var BOP = (BuRBoO+BuRBoC+BuRBoOC)/3 - (BeRBoO+BeRBoC+BeRBoOC)/3; BOP.Name="BOP";
			var A5 = IF(EMA(BOP,6)>=0,1,0); A5.Name="A5";
			var A10 = IF(EMA(BOP,12)>=0,1,0); A10.Name="A10";
			var A15 = IF(EMA(BOP,18)>=0,1,0); A15.Name="A15";
			var A20 = IF(EMA(BOP,24)>=0,1,0); A20.Name="A20";
			var A25 = IF(EMA(BOP,30)>=0,1,0); A25.Name="A25";
			var A30 = IF(EMA(BOP,36)>=0,1,0); A30.Name="A30";
			var A35 = IF(EMA(BOP,42)>=0,1,0); A35.Name="A35";
			var A40 = IF(EMA(BOP,48)>=0,1,0); A40.Name="A40";
			var A45 = IF(EMA(BOP,54)>=0,1,0); A45.Name="A45";
			var A50 = IF(EMA(BOP,60)>=0,1,0); A50.Name="A50";
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			var Event = CROSSABOVE(Total, TotalA); Event.Name="Event"; Event.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new[] {Event}, ""); 
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

}
