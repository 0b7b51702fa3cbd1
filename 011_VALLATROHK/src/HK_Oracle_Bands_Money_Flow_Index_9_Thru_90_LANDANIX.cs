/*
 * Computes a breadth reading of the money flow index across ten lookback lengths and turns it into
 * a crossover signal. Each bar's typical price times volume is sorted into rising or non-rising
 * money flow. Each length turns the ratio of the two averages into an index from 0 to 100. The
 * number of lengths whose index is at or above 50 becomes Total, which runs from 0 to 100. Only
 * Event, which marks where Total crosses above its own 3-bar average, is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_9_Thru_90_LANDANIX:FormulaBase{
		public override FormulaPackage Run(IDataProvider DP){
			DataProvider=DP;
			var TP=(HIGH+LOW+CLOSE)/(FormulaData) 3;TP.Name="TP";
			var LTP=REF(TP,1);LTP.Name="LTP";
			var MF=TP*V;MF.Name="MF";
			// A bar whose typical price equals the previous one counts as negative flow because of
			// the <= below, so each bar's flow goes into exactly one of PMF or NMF.
			var PMF=IF(TP>LTP,MF,(FormulaData) 0);PMF.Name="PMF";
			var NMF=IF(TP<=LTP,MF,(FormulaData) 0);NMF.Name="NMF";
			// The ten ratios use lengths 9, 18 and so on up to 90, all multiples of 9; the number
			// in each name is not the length.
			var MR5=MA(PMF,9)/MA(NMF,9);MR5.Name="MR5";
			// Example: a ratio of 3 gives 100 - 100/4 = 75, and a ratio of 1 gives exactly 50.
			var MFI5=(FormulaData) 100-100/((FormulaData) 1+MR5);MFI5.Name="MFI5";
			var MR10=MA(PMF,18)/MA(NMF,18);MR10.Name="MR10";
			var MFI10=(FormulaData) 100-100/((FormulaData) 1+MR10);MFI10.Name="MFI10";
			var MR15=MA(PMF,27)/MA(NMF,27);MR15.Name="MR15";
			var MFI15=(FormulaData) 100-100/((FormulaData) 1+MR15);MFI15.Name="MFI15";
			var MR20=MA(PMF,36)/MA(NMF,36);MR20.Name="MR20";
			var MFI20=(FormulaData) 100-100/((FormulaData) 1+MR20);MFI20.Name="MFI20";
			var MR25=MA(PMF,45)/MA(NMF,45);MR25.Name="MR25";
			var MFI25=(FormulaData) 100-100/((FormulaData) 1+MR25);MFI25.Name="MFI25";
			var MR30=MA(PMF,54)/MA(NMF,54);MR30.Name="MR30";
			var MFI30=(FormulaData) 100-100/((FormulaData) 1+MR30);MFI30.Name="MFI30";
			var MR35=MA(PMF,63)/MA(NMF,63);MR35.Name="MR35";
			var MFI35=(FormulaData) 100-100/((FormulaData) 1+MR35);MFI35.Name="MFI35";
			var MR40=MA(PMF,72)/MA(NMF,72);MR40.Name="MR40";
			var MFI40=(FormulaData) 100-100/((FormulaData) 1+MR40);MFI40.Name="MFI40";
			var MR45=MA(PMF,81)/MA(NMF,81);MR45.Name="MR45";
			var MFI45=(FormulaData) 100-100/((FormulaData) 1+MR45);MFI45.Name="MFI45";
			var MR50=MA(PMF,90)/MA(NMF,90);MR50.Name="MR50";
			var MFI50=(FormulaData) 100-100/((FormulaData) 1+MR50);MFI50.Name="MFI50";
			// Each flag is 1 when its index is at or above 50, which is the same as its flow ratio
			// being at least 1.
			var A5=IF(MFI5>=50,(FormulaData) 1,(FormulaData) 0);A5.Name="A5";
			var A10=IF(MFI10>=50,(FormulaData) 1,(FormulaData) 0);A10.Name="A10";
			var A15=IF(MFI15>=50,(FormulaData) 1,(FormulaData) 0);A15.Name="A15";
			var A20=IF(MFI20>=50,(FormulaData) 1,(FormulaData) 0);A20.Name="A20";
			var A25=IF(MFI25>=50,(FormulaData) 1,(FormulaData) 0);A25.Name="A25";
			var A30=IF(MFI30>=50,(FormulaData) 1,(FormulaData) 0);A30.Name="A30";
			var A35=IF(MFI35>=50,(FormulaData) 1,(FormulaData) 0);A35.Name="A35";
			var A40=IF(MFI40>=50,(FormulaData) 1,(FormulaData) 0);A40.Name="A40";
			var A45=IF(MFI45>=50,(FormulaData) 1,(FormulaData) 0);A45.Name="A45";
			var A50=IF(MFI50>=50,(FormulaData) 1,(FormulaData) 0);A50.Name="A50";
			// Total is ten times the number of set flags, so it moves in steps of 10; for example,
			// seven set flags give 70.
			var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			var TotalA=MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
			// Event is true on bars where Total moves from at or below TotalA to above it, and it
			// is the only series placed in the returned package.
			var Event=CROSSABOVE(Total,TotalA);Event.Name="Event";Event.SetAttrs("width2,colorGreen");
			return new FormulaPackage(new FormulaData[] {Event},"");
		}
		public override string LongName=>"Event";
		public override string Description=>"";

	}
}
