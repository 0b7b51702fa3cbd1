/*
 * Scores the trend phase of the closing price on four moving-average pairs and plots a weighted
 * blend of those scores with shaded bands. The pairs are EMA 3/6, EMA 6/18, simple 20/50 and
 * simple 50/200, and neighbouring pairs share an average. On each bar, the order of a pair's two
 * averages and where the close sits against them pick one score from -3 to 3. The four scores are
 * averaged with weights 1 to 4, so the longest pair counts most, and the blend is paired with a
 * copy shifted by 0.2. Run builds every series in one pass and returns only the blend, its shifted
 * copy and the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Combo_Weighted : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_Combo_Weighted() { }

        public override string LongName { get { return "Phase"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before CLOSE or any average is used.
            this.DataProvider = DP;

            // --- LINE 1: CLOSE with 3,6 ---

            FormulaData ML1 = EMA(this.CLOSE, 3);
            ML1.Name = "ML1";

            FormulaData ML2 = EMA(this.CLOSE, 6);
            ML2.Name = "ML2";

            // The six conditions of a pair split every bar on which the close and both averages
            // differ. With fast below slow, the score is +1 when the close is between them, +2
            // when above both and -3 when below both. With fast above slow, it is +3 above both,
            // -1 between and -2 below both. All comparisons are strict, so any tie leaves every
            // condition false and the pair's total at 0.
            var RecDef_1 = (ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1);

            // IF turns the condition into a score series, 1 where it holds and 0 elsewhere, so the
            // six score series can simply be added.
            var RecDef_1_0 = IF(RecDef_1, 1, 0);
            var RecP1 = RecDef_1_0;
            RecP1.Name = "RecP1";
            RecP1.SetAttrs("ColorLightGreen");

            // --- WarningDef ---
            var WarningDef_1 = (ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1);

            var WarningDef_1_0 = IF(WarningDef_1, -1, 0);
            var WarnP1 = WarningDef_1_0;
            WarnP1.Name = "WarnP1";
            WarnP1.SetAttrs("ColorOrange");

            // --- AbsorbingDef ---
            var AbsorbingDef_1 = (ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1);

            var AbsorbingDef_1_0 = IF(AbsorbingDef_1, 2, 0);
            var AcumP1 = AbsorbingDef_1_0;
            AcumP1.Name = "AcumP1";
            AcumP1.SetAttrs("ColorGreen");

            // --- DistributingDef ---
            var DistributingDef_1 = (ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1);

            var DistributingDef_1_0 = IF(DistributingDef_1, -2, 0);
            var DispP1 = DistributingDef_1_0;
            DispP1.Name = "DispP1";
            DispP1.SetAttrs("ColorRed");

            // --- BullDef ---
            var BullDef_1 = (ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1);

            var BullDef_1_0 = IF(BullDef_1, 3, 0);
            var BullP1 = BullDef_1_0;
            BullP1.Name = "BullP1";
            BullP1.SetAttrs("ColorDarkGreen");

            // --- BearDef ---
            var BearDef_1 = (ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1);

            var BearDef_1_0 = IF(BearDef_1, -3, 0);
            var BearP1 = BearDef_1_0;
            BearP1.Name = "BearP1";
            BearP1.SetAttrs("ColorDarkRed");

            // --- TotalP ---
            FormulaData Total1 = RecP1 + WarnP1 + AcumP1 + DispP1 + BullP1 + BearP1;
            // At most one of the six scores is non-zero on a bar, so Total1 is that score itself;
            // for example, close 10.5 over EMA3 10.2 over EMA6 10.0 matches only BullDef_1 and
            // gives 3.
            Total1.Name = "Total1";
            Total1.SetAttrs("Width2,ColorBlack");

            // --- LINE 2: CLOSE with 6,18 ---
            FormulaData ML3 = EMA(this.CLOSE, 18);
            // ML2 is reused as the faster average here, so pair 2 overlaps pair 1 and only the
            // 18-bar EMA has to be computed.
            ML3.Name = "ML3";

            var RecDef_2 = (ML2 < ML3) & (CLOSE < ML3) & (CLOSE > ML2);

            var RecDef_2_0 = IF(RecDef_2, 1, 0);
            var RecP2 = RecDef_2_0;
            RecP2.Name = "RecP2";
            RecP2.SetAttrs("ColorLightGreen");

            var WarningDef_2 = (ML2 > ML3) & (CLOSE > ML3) & (CLOSE < ML2);

            var WarningDef_2_0 = IF(WarningDef_2, -1, 0);
            var WarnP2 = WarningDef_2_0;
            WarnP2.Name = "WarnP2";
            WarnP2.SetAttrs("ColorOrange");

            var AbsorbingDef_2 = (ML2 < ML3) & (CLOSE > ML3) & (CLOSE > ML2);

            var AbsorbingDef_2_0 = IF(AbsorbingDef_2, 2, 0);
            var AcumP2 = AbsorbingDef_2_0;
            AcumP2.Name = "AcumP2";
            AcumP2.SetAttrs("ColorGreen");

            var DistributingDef_2 = (ML2 > ML3) & (CLOSE < ML3) & (CLOSE < ML2);

            var DistributingDef_2_0 = IF(DistributingDef_2, -2, 0);
            var DispP2 = DistributingDef_2_0;
            DispP2.Name = "DispP2";
            DispP2.SetAttrs("ColorRed");

            var BullDef_2 = (ML2 > ML3) & (CLOSE > ML3) & (CLOSE > ML2);

            var BullDef_2_0 = IF(BullDef_2, 3, 0);
            var BullP2 = BullDef_2_0;
            BullP2.Name = "BullP2";
            BullP2.SetAttrs("ColorDarkGreen");

            var BearDef_2 = (ML2 < ML3) & (CLOSE < ML3) & (CLOSE < ML2);

            var BearDef_2_0 = IF(BearDef_2, -3, 0);
            var BearP2 = BearDef_2_0;
            BearP2.Name = "BearP2";
            BearP2.SetAttrs("ColorDarkRed");

            FormulaData Total2 = RecP2 + WarnP2 + AcumP2 + DispP2 + BullP2 + BearP2;
            Total2.Name = "Total2";
            Total2.SetAttrs("Width2,ColorBlack");

            // --- LINE 3: CLOSE with 20,50 ---
            FormulaData ML4 = MA(this.CLOSE, 20);
            // This pair and the next use the simple average MA instead of EMA.
            ML4.Name = "ML4";

            FormulaData ML5 = MA(this.CLOSE, 50);
            ML5.Name = "ML5";

            var RecDef_3 = (ML4 < ML5) & (CLOSE < ML5) & (CLOSE > ML4);

            var RecDef_3_0 = IF(RecDef_3, 1, 0);
            var RecP3 = RecDef_3_0;
            RecP3.Name = "RecP3";
            RecP3.SetAttrs("ColorLightGreen");

            var WarningDef_3 = (ML4 > ML5) & (CLOSE > ML5) & (CLOSE < ML4);

            var WarningDef_3_0 = IF(WarningDef_3, -1, 0);
            var WarnP3 = WarningDef_3_0;
            WarnP3.Name = "WarnP3";
            WarnP3.SetAttrs("ColorOrange");

            var AbsorbingDef_3 = (ML4 < ML5) & (CLOSE > ML5) & (CLOSE > ML4);

            var AbsorbingDef_3_0 = IF(AbsorbingDef_3, 2, 0);
            var AcumP3 = AbsorbingDef_3_0;
            AcumP3.Name = "AcumP3";
            AcumP3.SetAttrs("ColorGreen");

            var DistributingDef_3 = (ML4 > ML5) & (CLOSE < ML5) & (CLOSE < ML4);

            var DistributingDef_3_0 = IF(DistributingDef_3, -2, 0);
            var DispP3 = DistributingDef_3_0;
            DispP3.Name = "DispP3";
            DispP3.SetAttrs("ColorRed");

            var BullDef_3 = (ML4 > ML5) & (CLOSE > ML5) & (CLOSE > ML4);

            var BullDef_3_0 = IF(BullDef_3, 3, 0);
            var BullP3 = BullDef_3_0;
            BullP3.Name = "BullP3";
            BullP3.SetAttrs("ColorDarkGreen");

            var BearDef_3 = (ML4 < ML5) & (CLOSE < ML5) & (CLOSE < ML4);

            var BearDef_3_0 = IF(BearDef_3, -3, 0);
            var BearP3 = BearDef_3_0;
            BearP3.Name = "BearP3";
            BearP3.SetAttrs("ColorDarkRed");

            FormulaData Total3 = RecP3 + WarnP3 + AcumP3 + DispP3 + BullP3 + BearP3;
            Total3.Name = "Total3";
            Total3.SetAttrs("Width2,ColorBlack");

            // --- LINE 4: CLOSE with 50,200 ---
            FormulaData ML6 = MA(this.CLOSE, 200);
            // ML5 is reused as the faster average, linking pair 4 to pair 3 the same way pair 2
            // links to pair 1.
            ML6.Name = "ML6";

            var RecDef_4 = (ML5 < ML6) & (CLOSE < ML6) & (CLOSE > ML5);

            var RecDef_4_0 = IF(RecDef_4, 1, 0);
            var RecP4 = RecDef_4_0;
            RecP4.Name = "RecP4";
            RecP4.SetAttrs("ColorLightGreen");

            var WarningDef_4 = (ML5 > ML6) & (CLOSE > ML6) & (CLOSE < ML5);

            var WarningDef_4_0 = IF(WarningDef_4, -1, 0);
            var WarnP4 = WarningDef_4_0;
            WarnP4.Name = "WarnP4";
            WarnP4.SetAttrs("ColorOrange");

            var AbsorbingDef_4 = (ML5 < ML6) & (CLOSE > ML6) & (CLOSE > ML5);

            var AbsorbingDef_4_0 = IF(AbsorbingDef_4, 2, 0);
            var AcumP4 = AbsorbingDef_4_0;
            AcumP4.Name = "AcumP4";
            AcumP4.SetAttrs("ColorGreen");

            var DistributingDef_4 = (ML5 > ML6) & (CLOSE < ML6) & (CLOSE < ML5);

            var DistributingDef_4_0 = IF(DistributingDef_4, -2, 0);
            var DispP4 = DistributingDef_4_0;
            DispP4.Name = "DispP4";
            DispP4.SetAttrs("ColorRed");

            var BullDef_4 = (ML5 > ML6) & (CLOSE > ML6) & (CLOSE > ML5);

            var BullDef_4_0 = IF(BullDef_4, 3, 0);
            var BullP4 = BullDef_4_0;
            BullP4.Name = "BullP4";
            BullP4.SetAttrs("ColorDarkGreen");

            var BearDef_4 = (ML5 < ML6) & (CLOSE < ML6) & (CLOSE < ML5);

            var BearDef_4_0 = IF(BearDef_4, -3, 0);
            var BearP4 = BearDef_4_0;
            BearP4.Name = "BearP4";
            BearP4.SetAttrs("ColorDarkRed");

            FormulaData Total4 = RecP4 + WarnP4 + AcumP4 + DispP4 + BullP4 + BearP4;
            Total4.Name = "Total4";
            Total4.SetAttrs("Width2,ColorBlack");


            // --- COMBO CALCULATION ---
            
            FormulaData ComboTotal = (Total1 + (2 * Total2) + (3 * Total3) + (4 * Total4)) / 10;
            // Weights 1, 2, 3 and 4 sum to 10, so dividing by 10 keeps the blend in the -3 to 3
            // range of a single total; for example, totals 3, 3, 2 and -1 give (3 + 6 + 6 - 4) /
            // 10 = 1.1.
            ComboTotal.Name = "ComboTotal";
            ComboTotal.SetAttrs("width2,ColorBlue");

            // Positive blends move down by 0.2 and zero or negative ones move up by 0.2: 1.1 gives
            // 0.9, -1.5 gives -1.3, and exactly 0 gives 0.2. Hence CTA lies below ComboTotal
            // exactly when ComboTotal is positive, and above it otherwise.
            FormulaData CTA = IF((ComboTotal > 0), (ComboTotal - 0.2), (ComboTotal + 0.2));
            CTA.Name = "CTA";
            CTA.SetAttrs("Width2,ColorRed");

            // --- FILLS ---
            
            FormulaData MXR = MAX(new FormulaData[] { ComboTotal, CTA } );
            // MXR and MNR are the upper and lower of the two lines on each bar; the green fills
            // test the lower one and the red fills the upper one, so a level counts only when both
            // lines have reached it.
            MXR.Name = "MXR";

            FormulaData MNR = MIN(new FormulaData[] { ComboTotal, CTA } );
            MNR.Name = "MNR";

            // Green Fill (Max)
            FormulaData FillMaxDark = FILLRGN(MNR >= 3, MNR, 3);
            // The green fills stack: each gets a condition and two bounds, MNR and a fixed level,
            // and a bar that meets level 2 also meets levels 1 and 0. With ComboTotal 2.5, CTA and
            // MNR are 2.3, so the conditions at 2, 1 and 0 hold.
            FillMaxDark.SetAttrs("Brush#33008000");

            FormulaData FillMax2 = FILLRGN(MNR >= 2, MNR, 2);
            FillMax2.SetAttrs("Brush#33008000");

            FormulaData FillMax1 = FILLRGN(MNR >= 1, MNR, 1);
            FillMax1.SetAttrs("Brush#33008000");

            FormulaData FillMax0 = FILLRGN(MNR >= 0, MNR, 0);
            FillMax0.SetAttrs("Brush#33008000");
            
            // Red Fill (Min)
            FormulaData FillMin0 = FILLRGN(MXR <= 0, MXR, 0);
            // The red fills mirror the green ones on MXR at or below zero; for a non-positive
            // blend MXR equals ComboTotal + 0.2, so FillMin0's condition first holds at a blend of
            // -0.2.
            FillMin0.SetAttrs("Brush#338B008B");

            FormulaData FillMin1 = FILLRGN(MXR <= -1, MXR, -1);
            FillMin1.SetAttrs("Brush#338B008B");
            
            FormulaData FillMin2 = FILLRGN(MXR <= -2, MXR, -2);
            FillMin2.SetAttrs("Brush#338B008B");

            FormulaData FillMinDark = FILLRGN(MXR <= -3, MXR, -3);
            FillMinDark.SetAttrs("Brush#338B008B");
            
            // Comparisons
            FormulaData CompGreen = FILLRGN(ComboTotal > CTA, ComboTotal, CTA);
            // By the CTA rule, ComboTotal > CTA exactly when ComboTotal is positive, so these two
            // fills split bars by the sign of the blend, and on every bar exactly one of their two
            // conditions holds.
            CompGreen.SetAttrs("Brush#FF0000FF");

            FormulaData CompRed = FILLRGN(ComboTotal < CTA, ComboTotal, CTA);
            CompRed.SetAttrs("Brush#FFFF0000");

            SETTEXTVISIBLE(ComboTotal, false);
            SETTEXTVISIBLE(CTA, false);

            // Only the blend, its shifted copy and the ten fills go into the package, with an
            // empty second argument; the averages, scores and totals reach the output only through
            // these series.
            return new FormulaPackage(
                new FormulaData[] {
                    ComboTotal,
                    CTA,
                    FillMaxDark, FillMax2, FillMax1, FillMax0,
                    FillMin0, FillMin1, FillMin2, FillMinDark,
                    CompGreen, CompRed
                },
                ""
            );
        }
    }
}
