/*
 * Computes a trend-score oscillator from closing prices. Three EMAs of close (3, 10 and 40 bars)
 * are each compared with a 5-bar EMA of themselves. The three above/below flags map to one score
 * from -4 to 4, drawn as a line over stacked shaded layers. There are no parameters, so every
 * length is fixed in Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_VPA_Best_Fit_Trend_EMA : FormulaBase
    {
        public HK_VPA_Best_Fit_Trend_EMA()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MAa = EMA(CLOSE, 3);
            MAa.Name = "MAa";
            FormulaData MAb = EMA(CLOSE, 10);
            MAb.Name = "MAb";
            FormulaData MAc = EMA(CLOSE, 40);
            MAc.Name = "MAc";
            FormulaData SMDS = EMA(MAa, 5);
            SMDS.Name = "SMDS";
            FormulaData SMDM = EMA(MAb, 5);
            SMDM.Name = "SMDM";
            FormulaData SMDL = EMA(MAc, 5);
            SMDL.Name = "SMDL";
            // For positive prices, a ratio above 1 means the EMA is above its own 5-bar smoothing;
            // Con1 to Con3 turn this into 1 or 0.
            FormulaData BFTS = MAa / SMDS;
            BFTS.Name = "BFTS";
            FormulaData BFTM = MAb / SMDM;
            BFTM.Name = "BFTM";
            FormulaData BFTL = MAc / SMDL;
            BFTL.Name = "BFTL";
            FormulaData Con1 = IF((BFTS > 1), 1, 0);
            Con1.Name = "Con1";
            FormulaData Con2 = IF((BFTM > 1), 1, 0);
            Con2.Name = "Con2";
            FormulaData Con3 = IF((BFTL > 1), 1, 0);
            Con3.Name = "Con3";
            // The eight terms cover the eight 0/1 flag combinations once each, so exactly one is
            // nonzero and BFT is never 0. For example, flags 0, 1, 1 give P3 and BFT 3.
            FormulaData P4 = IF((Con1 == 1) & (Con2 == 1) & (Con3 == 1), 4, 0);
            P4.Name = "P4";
            FormulaData M4 = IF((Con1 == 0) & (Con2 == 0) & (Con3 == 0), -4, 0);
            M4.Name = "M4";
            FormulaData P3 = IF((Con1 == 0) & (Con2 == 1) & (Con3 == 1), 3, 0);
            P3.Name = "P3";
            FormulaData M3 = IF((Con1 == 1) & (Con2 == 0) & (Con3 == 0), -3, 0);
            M3.Name = "M3";
            FormulaData P2 = IF((Con1 == 1) & (Con2 == 0) & (Con3 == 1), 2, 0);
            P2.Name = "P2";
            FormulaData M2 = IF((Con1 == 0) & (Con2 == 1) & (Con3 == 0), -2, 0);
            M2.Name = "M2";
            FormulaData P1 = IF((Con1 == 1) & (Con2 == 1) & (Con3 == 0), 1, 0);
            P1.Name = "P1";
            FormulaData M1 = IF((Con1 == 0) & (Con2 == 0) & (Con3 == 1), -1, 0);
            M1.Name = "M1";
            FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1;
            BFT.Name = "BFT";
            BFT.SetAttrs("width2,ColorBlack");
            SETHLINE(0);
            SETTEXTVISIBLE(BFT, false);
            // The fills stack, adding a layer at each step beyond 0, 1, 2 and 3 (or their
            // negatives). BFT 3 is shaded by KA, KC and KE but not KG, whose test is strictly
            // greater than 3.
            FormulaData KA = FILLRGN((BFT > 0), BFT, 0);
            KA.SetAttrs("Brush#2500FFFF");
            FormulaData KB = FILLRGN((BFT < 0), BFT, 0);
            KB.SetAttrs("Brush#25FF00FF");
            FormulaData KC = FILLRGN((BFT > 1), BFT, 1);
            KC.SetAttrs("Brush#2500FFFF");
            FormulaData KD = FILLRGN((BFT < -1), BFT, -1);
            KD.SetAttrs("Brush#25FF00FF");
            FormulaData KE = FILLRGN((BFT > 2), BFT, 2);
            KE.SetAttrs("Brush#2500FFFF");
            FormulaData KF = FILLRGN((BFT < -2), BFT, -2);
            KF.SetAttrs("Brush#25FF00FF");
            FormulaData KG = FILLRGN((BFT > 3), BFT, 3);
            KG.SetAttrs("Brush#2500FFFF");
            FormulaData KH = FILLRGN((BFT < -3), BFT, -3);
            KH.SetAttrs("Brush#25FF00FF");
            return new FormulaPackage(new FormulaData[] { BFT, KA, KB, KC, KD, KE, KF, KG, KH }, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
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
