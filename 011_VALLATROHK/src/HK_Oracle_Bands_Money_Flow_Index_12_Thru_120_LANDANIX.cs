/*
 * Counts how many of ten Money Flow Index windows lean positive and marks the bars where that
 * count crosses above its own short moving average. Run first binds the incoming data provider,
 * because the HIGH, LOW, CLOSE and V series read afterwards come from it. Each bar's typical price
 * times volume is split into rising and falling money flow. Ten MFI series are then built from
 * those two flows over windows of 12 to 120 bars, in steps of 12. Their votes are summed into a 0
 * to 100 score, and only the crossing signal is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{   [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_12_Thru_120_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_12_Thru_120_LANDANIX() : base()
        {
        }
        #region Initialize Parameters

		#endregion
        #region Client Overrides
        #region Client Properties
        #endregion
        #region Method Overrides
		#region Run Formula
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            ////Assign Arguments
			this.DataProvider = DP;
			////Calculate Formula
			var TP = (((HIGH + LOW) + CLOSE) / 3d); TP.Name = "TP";
			// LTP is the previous bar's typical price, which is what each bar is compared against
			// to decide whether its flow counts as positive or negative.
			var LTP = REF(TP,1d); LTP.Name = "LTP";
			var MF = (TP * V); MF.Name = "MF";
			var PMF = (IF((TP > LTP),MF,0d)); PMF.Name = "PMF";
			// A bar whose typical price is unchanged counts as negative flow, so PMF and NMF never
			// both hold a bar's flow.
			var NMF = (IF((TP <= LTP),MF,0d)); NMF.Name = "NMF";
			// Both averages use the same window, so their ratio equals the ratio of positive to
			// negative flow summed over the last 12 bars.
			var MR5 = (MA(PMF,12d) / MA(NMF,12d)); MR5.Name = "MR5";
			// This maps the ratio onto 0 to 100: a ratio of 3 gives 100 - 100/4 = 75, and a ratio
			// of 1 gives exactly 50.
			var MFI5 = (100d - (100d / (1d + MR5))); MFI5.Name = "MFI5";
			var MR10 = (MA(PMF,24d) / MA(NMF,24d)); MR10.Name = "MR10";
			var MFI10 = (100d - (100d / (1d + MR10))); MFI10.Name = "MFI10";
			var MR15 = (MA(PMF,36d) / MA(NMF,36d)); MR15.Name = "MR15";
			var MFI15 = (100d - (100d / (1d + MR15))); MFI15.Name = "MFI15";
			var MR20 = (MA(PMF,48d) / MA(NMF,48d)); MR20.Name = "MR20";
			var MFI20 = (100d - (100d / (1d + MR20))); MFI20.Name = "MFI20";
			var MR25 = (MA(PMF,60d) / MA(NMF,60d)); MR25.Name = "MR25";
			var MFI25 = (100d - (100d / (1d + MR25))); MFI25.Name = "MFI25";
			var MR30 = (MA(PMF,72d) / MA(NMF,72d)); MR30.Name = "MR30";
			var MFI30 = (100d - (100d / (1d + MR30))); MFI30.Name = "MFI30";
			var MR35 = (MA(PMF,84d) / MA(NMF,84d)); MR35.Name = "MR35";
			var MFI35 = (100d - (100d / (1d + MR35))); MFI35.Name = "MFI35";
			var MR40 = (MA(PMF,96d) / MA(NMF,96d)); MR40.Name = "MR40";
			var MFI40 = (100d - (100d / (1d + MR40))); MFI40.Name = "MFI40";
			var MR45 = (MA(PMF,108d) / MA(NMF,108d)); MR45.Name = "MR45";
			var MFI45 = (100d - (100d / (1d + MR45))); MFI45.Name = "MFI45";
			var MR50 = (MA(PMF,120d) / MA(NMF,120d)); MR50.Name = "MR50";
			var MFI50 = (100d - (100d / (1d + MR50))); MFI50.Name = "MFI50";
			// Each flag is 1 when its MFI is at least 50, which for a non-negative ratio means
			// positive flow is at least as large as negative flow.
			var A5 = (IF((MFI5 >= 50d),1d,0d)); A5.Name = "A5";
			var A10 = (IF((MFI10 >= 50d),1d,0d)); A10.Name = "A10";
			var A15 = (IF((MFI15 >= 50d),1d,0d)); A15.Name = "A15";
			var A20 = (IF((MFI20 >= 50d),1d,0d)); A20.Name = "A20";
			var A25 = (IF((MFI25 >= 50d),1d,0d)); A25.Name = "A25";
			var A30 = (IF((MFI30 >= 50d),1d,0d)); A30.Name = "A30";
			var A35 = (IF((MFI35 >= 50d),1d,0d)); A35.Name = "A35";
			var A40 = (IF((MFI40 >= 50d),1d,0d)); A40.Name = "A40";
			var A45 = (IF((MFI45 >= 50d),1d,0d)); A45.Name = "A45";
			var A50 = (IF((MFI50 >= 50d),1d,0d)); A50.Name = "A50";
			// Scaling by 10 makes the score run from 0 to 100 in steps of 10; for example, seven
			// positive windows give 70.
			var Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10.0d); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event fires on the bar where Total moves from at or below its 3-bar average to above
			// it, and it is the only series handed back.
			var Event = CROSSABOVE(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
			////Return (FormulaData[]) to Format
			return new FormulaPackage(new FormulaData[]{Event}, "");
        }
		#endregion
		#endregion
        #endregion
        #region Client Properties
        public override string LongName { get { return "Event";} }
        public override string Description { get { return "";} }
        #endregion
    }
}
