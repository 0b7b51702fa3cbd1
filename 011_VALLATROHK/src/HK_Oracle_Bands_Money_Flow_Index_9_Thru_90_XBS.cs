/*
 * Builds a breadth signal from ten money flow index readings over windows of 9 to 90 bars, and
 * flags bars where their combined score falls below its own 3-bar average. Typical price times
 * volume is split into positive and negative flow by comparing each bar with the one before it.
 * For each window, the ratio of the averaged flows becomes an index, and each index casts a 0 or 1
 * vote at the level 50. The votes are summed and scaled to 0 to 100, and only the crossing series
 * is returned.
 */
#region

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_9_Thru_90_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_9_Thru_90_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Typical price is the mean of high, low and close; LTP shifts it back by one bar so
            // each bar can be compared with its predecessor.
            FormulaData TP = (HIGH + LOW + CLOSE)/3;
            TP.Name = "TP";
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";

            FormulaData MF = TP*V;
            MF.Name = "MF";
            // A bar whose typical price is unchanged goes to NMF, because that test uses <=, so
            // each compared bar's flow lands in exactly one of the two series.
            FormulaData PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";

            // The suffix numbers do not match the window lengths: MR5 uses 9 bars, and each later
            // ratio adds 9 more, up to 90 bars for MR50.
            FormulaData MR5 = MA(PMF, 9)/MA(NMF, 9);
            MR5.Name = "MR5";
            // The ratio is mapped onto 0 to 100. A ratio of 3 gives 100 - 100/4 = 75, and a ratio
            // of 1 gives exactly 50, so the index is at least 50 whenever average positive flow is
            // at least average negative flow.
            FormulaData MFI5 = 100 - 100/(1 + MR5);
            MFI5.Name = "MFI5";

            FormulaData MR10 = MA(PMF, 18)/MA(NMF, 18);
            MR10.Name = "MR10";
            FormulaData MFI10 = 100 - 100/(1 + MR10);
            MFI10.Name = "MFI10";

            FormulaData MR15 = MA(PMF, 27)/MA(NMF, 27);
            MR15.Name = "MR15";
            FormulaData MFI15 = 100 - 100/(1 + MR15);
            MFI15.Name = "MFI15";

            FormulaData MR20 = MA(PMF, 36)/MA(NMF, 36);
            MR20.Name = "MR20";
            FormulaData MFI20 = 100 - 100/(1 + MR20);
            MFI20.Name = "MFI20";

            FormulaData MR25 = MA(PMF, 45)/MA(NMF, 45);
            MR25.Name = "MR25";
            FormulaData MFI25 = 100 - 100/(1 + MR25);
            MFI25.Name = "MFI25";

            FormulaData MR30 = MA(PMF, 54)/MA(NMF, 54);
            MR30.Name = "MR30";
            FormulaData MFI30 = 100 - 100/(1 + MR30);
            MFI30.Name = "MFI30";

            FormulaData MR35 = MA(PMF, 63)/MA(NMF, 63);
            MR35.Name = "MR35";
            FormulaData MFI35 = 100 - 100/(1 + MR35);
            MFI35.Name = "MFI35";

            FormulaData MR40 = MA(PMF, 72)/MA(NMF, 72);
            MR40.Name = "MR40";
            FormulaData MFI40 = 100 - 100/(1 + MR40);
            MFI40.Name = "MFI40";

            FormulaData MR45 = MA(PMF, 81)/MA(NMF, 81);
            MR45.Name = "MR45";
            FormulaData MFI45 = 100 - 100/(1 + MR45);
            MFI45.Name = "MFI45";

            FormulaData MR50 = MA(PMF, 90)/MA(NMF, 90);
            MR50.Name = "MR50";
            FormulaData MFI50 = 100 - 100/(1 + MR50);
            MFI50.Name = "MFI50";

            // Each A series is a vote of 1 when its index is at or above 50, and 0 otherwise.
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

            // Ten votes times 10 put the total in steps of 10 from 0 to 100; for example, seven
            // windows at or above 50 give 70.
            FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar moving average of the total and serves as the signal line for
            // the event.
            FormulaData TOTALA = MA(TOTAL, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");
            // Event marks bars where the total crosses below its own 3-bar average.
            FormulaData EVENT = CROSSBELOW(TOTAL, TOTALA);
            EVENT.Name = "Event";
            EVENT.SetAttrs("width2,colorRed");

            // Only Event goes into the package; the other series exist to build it.
            return new FormulaPackage(new[] {EVENT}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
