/*
 * Scores each bar from 0 to 100 by testing, over ten lookbacks from 10 to 100 bars, whether a
 * range-to-volume ratio times the close change is zero or above. It then signals when that score
 * crosses above the fixed level 50. Run binds the data provider, builds the series from H, L, C
 * and V, and returns only the crossing series. The scoring matches the LANDANIX formula; only the
 * Event test differs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100_XA50 : FormulaBase {

		public HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100_XA50 () : base() {}

		public override FormulaPackage Run(IDataProvider DP) {
			// Binds this run to the caller's provider before any series below is built from it.
			DataProvider = DP;

			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth is (110 - 0) / 11 = 10, so band1 through band11 fall from 100 to 0 in
			// tens, with band6 sitting at the 50 level that Event tests.
			var BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// Each A flag is 1 when range over its n-bar EMA, divided by volume over its n-bar
			// EMA, times C - REF(C, n) is zero or above, else 0. With positive ranges and volumes,
			// the sign of the close change over n bars decides it. Periods are 10 through 100 in
			// steps of 10.
			var A5 = IF( ( ( H - L ) / EMA(H - L,10) / ( V / EMA(V, 10)) * ( C - REF(C, 10) ) >= 0 ), 1, 0); A5.Name = "A5";
			var A10 = IF( ( ( H - L ) / EMA(H - L,20) / ( V / EMA(V, 20)) * ( C - REF(C, 20) ) >= 0 ), 1, 0); A10.Name = "A10";
			var A15 = IF( ( ( H - L ) / EMA(H - L,30) / ( V / EMA(V, 30)) * ( C - REF(C, 30) ) >= 0 ), 1, 0); A15.Name = "A15";
			var A20 = IF( ( ( H - L ) / EMA(H - L,40) / ( V / EMA(V, 40)) * ( C - REF(C, 40) ) >= 0 ), 1, 0); A20.Name = "A20";
			var A25 = IF( ( ( H - L ) / EMA(H - L,50) / ( V / EMA(V, 50)) * ( C - REF(C, 50) ) >= 0 ), 1, 0); A25.Name = "A25";
			var A30 = IF( ( ( H - L ) / EMA(H - L,60) / ( V / EMA(V, 60)) * ( C - REF(C, 60) ) >= 0 ), 1, 0); A30.Name = "A30";
			var A35 = IF( ( ( H - L ) / EMA(H - L,70) / ( V / EMA(V, 70)) * ( C - REF(C, 70) ) >= 0 ), 1, 0); A35.Name = "A35";
			var A40 = IF( ( ( H - L ) / EMA(H - L,80) / ( V / EMA(V, 80)) * ( C - REF(C, 80) ) >= 0 ), 1, 0); A40.Name = "A40";
			var A45 = IF( ( ( H - L ) / EMA(H - L,90) / ( V / EMA(V, 90)) * ( C - REF(C, 90) ) >= 0 ), 1, 0); A45.Name = "A45";
			var A50 = IF( ( ( H - L ) / EMA(H - L,100) / ( V / EMA(V, 100)) * ( C - REF(C, 100) ) >= 0 ), 1, 0); A50.Name = "A50";

			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, five
			// passing lookbacks give exactly 50.
			var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA( Total, 3 ); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Because Total moves in tens, crossing above 50 means rising to 60 or more, so at
			// least six of the ten lookbacks now pass.
			var Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

			return new FormulaPackage( new FormulaData[] {Event}, "" );
		}

		public override string LongName {
			get { return "Event"; }
		}

		public override string Description { get { return ""; } }
	}
}
