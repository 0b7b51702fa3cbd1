/*
 * Builds a buy-screening signal from ten money-flow-index readings taken over windows of 7 to 70
 * bars. Each bar's typical price times volume is split into positive or negative flow. Each window
 * turns the ratio of the two averaged flows into a 0 to 100 index, and an index at or above 50
 * casts a vote of 1. The votes are scaled into Total, which is compared with its own 3-bar MA. Run
 * returns only the resulting crossing series, Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_LANDANIX()
            : base() {	}
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any price series below is used.
			this.DataProvider = DP;


            /* FOR SCREENING BUYS */
            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";

            FormulaData MF = TP * V;
            MF.Name = "MF";
            // A bar whose typical price equals the previous one goes to NMF because of the <=, so
            // each bar's MF lands on exactly one side and the other side gets 0.
            FormulaData PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";

            // The window sizes are 7, 14, ..., 70, while the name suffixes run 5 to 50. For
            // example, MR5 = 3 gives MFI5 = 100 - 100 / 4 = 75, and MR5 = 1 gives exactly 50.
            FormulaData MR5 = MA(PMF, 7) / MA(NMF, 7);
            MR5.Name = "MR5";
            FormulaData MFI5 = 100 - 100 / (1 + MR5);
            MFI5.Name = "MFI5";

            FormulaData MR10 = MA(PMF, 14) / MA(NMF, 14);
            MR10.Name = "MR10";
            FormulaData MFI10 = 100 - 100 / (1 + MR10);
            MFI10.Name = "MFI10";

            FormulaData MR15 = MA(PMF, 21) / MA(NMF, 21);
            MR15.Name = "MR15";
            FormulaData MFI15 = 100 - 100 / (1 + MR15);
            MFI15.Name = "MFI15";

            FormulaData MR20 = MA(PMF, 28) / MA(NMF, 28);
            MR20.Name = "MR20";
            FormulaData MFI20 = 100 - 100 / (1 + MR20);
            MFI20.Name = "MFI20";

            FormulaData MR25 = MA(PMF, 35) / MA(NMF, 35);
            MR25.Name = "MR25";
            FormulaData MFI25 = 100 - 100 / (1 + MR25);
            MFI25.Name = "MFI25";

            FormulaData MR30 = MA(PMF, 42) / MA(NMF, 42);
            MR30.Name = "MR30";
            FormulaData MFI30 = 100 - 100 / (1 + MR30);
            MFI30.Name = "MFI30";

            FormulaData MR35 = MA(PMF, 49) / MA(NMF, 49);
            MR35.Name = "MR35";
            FormulaData MFI35 = 100 - 100 / (1 + MR35);
            MFI35.Name = "MFI35";

            FormulaData MR40 = MA(PMF, 56) / MA(NMF, 56);
            MR40.Name = "MR40";
            FormulaData MFI40 = 100 - 100 / (1 + MR40);
            MFI40.Name = "MFI40";

            FormulaData MR45 = MA(PMF, 63) / MA(NMF, 63);
            MR45.Name = "MR45";
            FormulaData MFI45 = 100 - 100 / (1 + MR45);
            MFI45.Name = "MFI45";

            FormulaData MR50 = MA(PMF, 70) / MA(NMF, 70);
            MR50.Name = "MR50";
            FormulaData MFI50 = 100 - 100 / (1 + MR50);
            MFI50.Name = "MFI50";

            // The >= means an index of exactly 50 counts as a 1 vote.
            FormulaData A5 = IF(MFI5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(MFI10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(MFI15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(MFI20 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(MFI25 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(MFI30 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(MFI35 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(MFI40 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(MFI45 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(MFI50 >= 50, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 votes times 10 keep Total between 0 and 100 in steps of 10; seven windows at
            // or above 50 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs(
                "Width2," +
                "ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(
                "Width2," +
                "ColorRed");

            // Event is CROSSABOVE of Total over its 3-bar MA, TotalA, so the trigger follows the
            // vote count against its own recent level rather than a fixed level.
            FormulaData Event = CROSSABOVE(Total, TotalA);

            Event.Name = "Event";

            Event.SetAttrs(
                "ColorGreen");
            return new FormulaPackage(
                new FormulaData[]{
                    Event,
                },
                "");
		}
		public override string LongName
		{
			get
			{
                return "Event";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
