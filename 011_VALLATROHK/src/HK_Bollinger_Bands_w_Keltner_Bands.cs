/*
 * Overlays Bollinger-style bands and Keltner channel lines on one chart. The centre line is a
 * BBN-bar average of the typical price (high+low+close)/3, passed through REF with offset 1. Every
 * band offset uses the population standard deviation of the close, so the bands widen with close
 * volatility but centre on typical price rather than on an average of the close. The two Keltner
 * lines are not computed here; they come from a separate formula named by text through FML.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bollinger_Bands_w_Keltner_Bands : FormulaBase
    {
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double KF;

        public HK_Bollinger_Bands_w_Keltner_Bands()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("KF", "1.5", "1", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP
                ;

            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The formula text spells out BBN and KF by name, so renaming those fields or
            // parameters means editing this string too. Upper and Lower are selected from the same
            // call written twice, and the two copies must stay identical apart from the bracketed
            // selector.
            FormulaData KCUpper = FML(DP, "KeltnerChannelEMA(BBN,KF)[Upper]");
            KCUpper.Name = "KCUpper";
            KCUpper.SetAttrs("Width2,ColorBrown");
            FormulaData KCLower = FML(DP, "KeltnerChannelEMA(BBN,KF)[Lower]");
            KCLower.Name = "KCLower";
            KCLower.SetAttrs("Width2,ColorBrown");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(KCUpper, false);
            SETTEXTVISIBLE(KCLower, false);

            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, KCUpper, KCLower }, "");

        }

        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
