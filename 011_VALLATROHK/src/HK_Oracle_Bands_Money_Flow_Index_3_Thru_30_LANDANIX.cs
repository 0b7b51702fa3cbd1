/*
 * Turns price and volume into a breadth score built from money flow indexes and returns it as a
 * single Event series. Run takes each bar's typical price and money flow and splits the flow into
 * rising and non-rising parts. It then computes ten money flow indexes over windows of 3 to 30
 * bars in steps of 3. Each index at or above 50 adds 10 to a 0 to 100 Total, which is averaged
 * over 3 bars. Event marks the bars where Total crosses above that average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_3_Thru_30_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_3_Thru_30_LANDANIX ()
            : base()
		{
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			FormulaData TP = (HIGH+LOW+CLOSE)/3;
			TP.Name = "TP";
			// Typical price of the previous bar; each bar's money flow is classed by comparing its
			// own typical price against this one.
			FormulaData LTP = REF(TP,1);
			LTP.Name = "LTP";
			FormulaData MF = TP*V;
			MF.Name = "MF";
			FormulaData PMF = (IF((TP>LTP), MF, 0.0));
			PMF.Name = "PMF";
			// A tie with the previous bar's typical price counts as negative flow, so a bar with a
			// previous value adds its MF to exactly one of PMF and NMF.
			FormulaData NMF = (IF((TP<=LTP), MF, 0.0));
			NMF.Name = "NMF";
			// MR is the ratio of average positive to average negative flow over 3 bars; the pairs
			// below repeat this for 6 up to 30 bars.
			FormulaData MR5 = MA(PMF,3)/MA(NMF,3);
			MR5.Name = "MR5";
			// MFI is 50 exactly when MR is 1: MR 3 gives 100 - 100/4 = 75, and MR 0.5 gives 100 -
			// 100/1.5, about 33.3.
			FormulaData MFI5 = 100.0-100.0/(1.0+MR5);
			MFI5.Name = "MFI5";
			FormulaData MR10 = MA(PMF,6)/MA(NMF,6);
			MR10.Name = "MR10";
			FormulaData MFI10 = 100.0-100.0/(1.0+MR10);
			MFI10.Name = "MFI10";
			FormulaData MR15 = MA(PMF,9)/MA(NMF,9);
			MR15.Name = "MR15";
			FormulaData MFI15 = 100.0-100.0/(1.0+MR15);
			MFI15.Name = "MFI15";
			FormulaData MR20 = MA(PMF,12)/MA(NMF,12);
			MR20.Name = "MR20";
			FormulaData MFI20 = 100.0-100.0/(1.0+MR20);
			MFI20.Name = "MFI20";
			FormulaData MR25 = MA(PMF,15)/MA(NMF,15);
			MR25.Name = "MR25";
			FormulaData MFI25 = 100.0-100.0/(1.0+MR25);
			MFI25.Name = "MFI25";
			FormulaData MR30 = MA(PMF,18)/MA(NMF,18);
			MR30.Name = "MR30";
			FormulaData MFI30 = 100.0-100.0/(1.0+MR30);
			MFI30.Name = "MFI30";
			FormulaData MR35 = MA(PMF,21)/MA(NMF,21);
			MR35.Name = "MR35";
			FormulaData MFI35 = 100.0-100.0/(1.0+MR35);
			MFI35.Name = "MFI35";
			FormulaData MR40 = MA(PMF,24)/MA(NMF,24);
			MR40.Name = "MR40";
			FormulaData MFI40 = 100.0-100.0/(1.0+MR40);
			MFI40.Name = "MFI40";
			FormulaData MR45 = MA(PMF,27)/MA(NMF,27);
			MR45.Name = "MR45";
			FormulaData MFI45 = 100.0-100.0/(1.0+MR45);
			MFI45.Name = "MFI45";
			FormulaData MR50 = MA(PMF,30)/MA(NMF,30);
			MR50.Name = "MR50";
			FormulaData MFI50 = 100.0-100.0/(1.0+MR50);
			MFI50.Name = "MFI50";
			// Each flag is 1 when positive flow averages at least as much as negative flow over
			// that flag's window.
			FormulaData A5 = (IF((MFI5>=50.0), 1.0, 0.0));
			A5.Name = "A5";
			FormulaData A10 = (IF((MFI10>=50.0), 1.0, 0.0));
			A10.Name = "A10";
			FormulaData A15 = (IF((MFI15>=50.0), 1.0, 0.0));
			A15.Name = "A15";
			FormulaData A20 = (IF((MFI20>=50.0), 1.0, 0.0));
			A20.Name = "A20";
			FormulaData A25 = (IF((MFI25>=50.0), 1.0, 0.0));
			A25.Name = "A25";
			FormulaData A30 = (IF((MFI30>=50.0), 1.0, 0.0));
			A30.Name = "A30";
			FormulaData A35 = (IF((MFI35>=50.0), 1.0, 0.0));
			A35.Name = "A35";
			FormulaData A40 = (IF((MFI40>=50.0), 1.0, 0.0));
			A40.Name = "A40";
			FormulaData A45 = (IF((MFI45>=50.0), 1.0, 0.0));
			A45.Name = "A45";
			FormulaData A50 = (IF((MFI50>=50.0), 1.0, 0.0));
			A50.Name = "A50";
			// Ten flags times 10 keep Total between 0 and 100; seven flags set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event comes from Total crossing above its 3-bar average TotalA, and it is the only
			// series returned.
			FormulaData A99 = CROSSABOVE(Total,TotalA);
			A99.Name = "Event";
			A99.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]{A99}, "");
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
