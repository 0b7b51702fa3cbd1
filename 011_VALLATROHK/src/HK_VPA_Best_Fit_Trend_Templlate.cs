/*
 * Scores short, medium and long trend direction into one value from -4 to 4 and plots it together
 * with its recent history. Each of the 3-, 10- and 40-bar averages of the close is compared with
 * its own 5-bar average, and a ratio above 1 sets that trend's flag. The eight flag combinations
 * map to eight distinct scores. The score is also shifted back one to four bars, and its crossings
 * of zero are flagged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_VPA_Best_Fit_Trend_Templlate : FormulaBase
    {
        public HK_VPA_Best_Fit_Trend_Templlate()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MAa = SMA(CLOSE, 3);
            MAa.Name = "MAa";
            FormulaData MAb = SMA(CLOSE, 10);
            MAb.Name = "MAb";
            FormulaData MAc = SMA(CLOSE, 40);
            MAc.Name = "MAc";
            // SMDS, SMDM and SMDL are the 5-bar smoothing of each average, so BFTS above 1 means
            // the short average sits above its own recent mean.
            FormulaData SMDS = SMA(MAa, 5); SMDS.Name = "SMDS";
            FormulaData SMDM = SMA(MAb, 5); SMDM.Name = "SMDM";
            FormulaData SMDL = SMA(MAc, 5); SMDL.Name = "SMDL";
            FormulaData BFTS = MAa / SMDS; BFTS.Name = "BFTS";
            FormulaData BFTM = MAb / SMDM; BFTM.Name = "BFTM";
            FormulaData BFTL = MAc / SMDL; BFTL.Name = "BFTL";
            FormulaData Con1 = IF(BFTS > 1, 1, 0); Con1.Name = "Con1";
            FormulaData Con2 = IF(BFTM > 1, 1, 0); Con2.Name = "Con2";
            FormulaData Con3 = IF(BFTL > 1, 1, 0); Con3.Name = "Con3";
            // The eight tests cover every combination of the three 0/1 flags exactly once, so at
            // most one of P1 to M4 is non-zero on a bar and BFT equals that score; no combination
            // scores 0. For example, flags 1, 0, 1 match only P2, so BFT is 2.
            FormulaData P4 = IF(Con1 == 1 & Con2 == 1 & Con3 == 1, 4, 0); P4.Name = "P4";
            FormulaData M4 = IF(Con1 == 0 & Con2 == 0 & Con3 == 0, -4, 0); M4.Name = "M4";
            FormulaData P3 = IF(Con1 == 0 & Con2 == 1 & Con3 == 1, 3, 0); P3.Name = "P3";
            FormulaData M3 = IF(Con1 == 1 & Con2 == 0 & Con3 == 0, -3, 0); M3.Name = "M3";
            FormulaData P2 = IF(Con1 == 1 & Con2 == 0 & Con3 == 1, 2, 0); P2.Name = "P2";
            FormulaData M2 = IF(Con1 == 0 & Con2 == 1 & Con3 == 0, -2, 0); M2.Name = "M2";
            FormulaData P1 = IF(Con1 == 1 & Con2 == 1 & Con3 == 0, 1, 0); P1.Name = "P1";
            FormulaData M1 = IF(Con1 == 0 & Con2 == 0 & Con3 == 1, -1, 0); M1.Name = "M1";
            FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1; BFT.Name = "BFT"; BFT.SetAttrs("width2,ColorBlack");
            FormulaData R1BFT = REF(BFT, 1); R1BFT.Name = "R1BFT"; R1BFT.SetAttrs("width2,ColorBlack");
            FormulaData R2BFT = REF(BFT, 2); R2BFT.Name = "R2BFT"; R2BFT.SetAttrs("width2,ColorBlack");
            FormulaData R3BFT = REF(BFT, 3); R3BFT.Name = "R3BFT"; R3BFT.SetAttrs("width2,ColorBlack");
            FormulaData R4BFT = REF(BFT, 4); R4BFT.Name = "R4BFT"; R4BFT.SetAttrs("width2,ColorBlack");
            // XBFT is 1 on a cross above zero, -1 on a cross below and 0 otherwise; the inner IF
            // only matters when the first cross test fails.
            FormulaData XBFT = IF(CROSSABOVE(BFT, 0), 1, IF(CROSSBELOW(BFT, 0), -1, 0)); XBFT.Name = "XBFT";

            SETHLINE(0);
            SETTEXTVISIBLE(BFT, false);

            FormulaData G0All = FILLRGN((BFT > 0), BFT, 0); G0All.SetAttrs("Brush#2500FFFF");
            FormulaData L0All = FILLRGN((BFT < 0), BFT, 0); L0All.SetAttrs("Brush#25FF00FF");

            // The threshold fills stack on top of each other. At BFT 3 the regions above 0, 1 and
            // 2 all fill, deepening the shade, while G3All stays empty because 3 > 3 is false.
            FormulaData G1All = FILLRGN((BFT > 1), BFT, 1); G1All.SetAttrs("Brush#2500FFFF");
            FormulaData L1All = FILLRGN((BFT < -1), BFT, -1); L1All.SetAttrs("Brush#25FF00FF");
            FormulaData G2All = FILLRGN((BFT > 2), BFT, 2); G2All.SetAttrs("Brush#2500FFFF");
            FormulaData L2All = FILLRGN((BFT < -2), BFT, -2); L2All.SetAttrs("Brush#25FF00FF");
            FormulaData G3All = FILLRGN((BFT > 3), BFT, 3); G3All.SetAttrs("Brush#2500FFFF");
            FormulaData L3All = FILLRGN((BFT < -3), BFT, -3); L3All.SetAttrs("Brush#25FF00FF");

            return new FormulaPackage(new FormulaData[] { BFT, R1BFT, R2BFT, R3BFT, R4BFT, XBFT, G0All, L0All, G1All, L1All, G2All, L2All, G3All, L3All }, "");
        }

        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
