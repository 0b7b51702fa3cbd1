/*
 * Four chart formulas in the HK category build one oscillator from the close, low, high and volume
 * series on the base class. Each Run stores the provider and turns two smoothed range positions of
 * the close, plus a series pulled through FML, into scores. It averages the scores into Bull,
 * derives the Bear line from weighted averages of Bull, and flags bars whose volume rises sharply
 * against its recent average. HK_Savage and HK_Savage_2 return these lines with shaded regions,
 * while the Template classes return numeric signal series instead. The _2 classes use 17 and 34
 * bar windows where the others use 8 and 17.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Shading variant with 8 and 17 bar windows; Run keeps no state beyond the provider it stores,
    /// so each call rebuilds every series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Savage : FormulaBase
    {
        public HK_Savage()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, before any series is built from C, L, H or VOLUME.
            DataProvider = DP;
            // Places the close within the span between LLV(L, 8) and HHV(H, 8), scaled to 0 to
            // 100: with LLV 90, HHV 110 and close 105, K1 is (105 - 90) / 20 * 100 = 75.
            FormulaData K1 = (C - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)) * 100; K1.Name = "K1";
            FormulaData D1 = MA(K1, 5); D1.Name = "D1"; D1.SetAttrs("Width2,ColorBlack");
            FormulaData K2 = (C - LLV(L, 17)) / (HHV(H, 17) - LLV(L, 17)) * 100; K2.Name = "K2";
            FormulaData D2 = MA(K2, 5); D2.Name = "D2"; D2.SetAttrs("Width2,ColorBlack");
            FormulaData R1 = FML(DP, "RSI(2)[RSI]"); R1.Name = "R1";
            // Clamps to -100..100 and then maps 50 to 0, so a D1 of 100 gives 50 / 50.01 ≈ 0.9998
            // and 0 gives ≈ -0.9998; the divisor 50.01 keeps results just inside ±1 for inputs
            // between 0 and 100.
            FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50) / 50.01; S1.Name = "S1";
            FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50) / 50.01; S2.Name = "S2";
            FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50) / 50.01; S3.Name = "S3";
            // The mean of the three scores is scaled by 10, so Bull stays near -10..10 when its
            // inputs lie in 0..100; the ±8 thresholds below are set against that range.
            FormulaData Bull = EMA((S1 + S2 + S3) / 3, 1) * 10; Bull.Name = "Bull"; Bull.SetAttrs("Width2,ColorGreen");
            // While Bull is under 1.5, a 20-bar WMA is used, otherwise a 10-bar one; both are
            // shifted down by 1.5.
            FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5); Bear.Name = "SpdChng";
            // The series named "Bear" is this difference, not the SpdChng series above it.
            FormulaData Bear1 = (Bear - Bull); Bear1.Name = "Bear"; Bear1.SetAttrs("Width2,ColorRed");
            FormulaData AVol = SMA(VOLUME, 20); AVol.Name = "AVol";
            // Percent excess of this bar's volume over the previous bar's 20-bar average: a volume
            // of 1600 against a prior AVol of 1000 gives 60, which sets PDot.
            FormulaData PVol = (VOLUME - REF(AVol, 1)) / REF(AVol, 1) * 100; PVol.Name = "PVol";
            FormulaData Pdot = (PVol >= 60); Pdot.Name = "PDot"; Pdot.SetAttrs("colorBlue");
            // Constant fill bands from 8 to 9 and from -8 to -9 mark the threshold levels.
            FormulaData FillCHigh = FILLRGN(1, 8, 9); FillCHigh.SetAttrs("Brush#80FFFF00");
            FormulaData FillCLow = FILLRGN(1, -8, -9); FillCLow.SetAttrs("Brush#80FFFF00");
            // Fills from 0 up to the PDot value, so only bars where the comparison holds are
            // shaded.
            FormulaData FillPDot = FILLRGN(1, Pdot, 0); FillPDot.SetAttrs("Brush#FF0000FF");

            // These two fills use complementary conditions, so on each bar the gap between Bull
            // and Bear is shaded by exactly one of them.
            FormulaData FillBullMar = FILLRGN((Bull >= Bear1), Bull, Bear1); FillBullMar.SetAttrs("Brush#20008000");
            FormulaData FillBearMar = FILLRGN((Bull < Bear1), Bull, Bear1); FillBearMar.SetAttrs("Brush#20FF0000");

            // Shades only the part of Bull beyond 8, or beyond -8 on the next line.
            FormulaData FillHigh = FILLRGN(Bull > 8, Bull, 8); FillHigh.SetAttrs("Brush#90008000");
            FormulaData FillLow = FILLRGN(Bull < -8, Bull, -8); FillLow.SetAttrs("Brush#90FF0000");

            // The order of this array is the order of the returned series.
            return new FormulaPackage(
            new FormulaData[] { Bull, Bear1, Pdot, FillCHigh, FillCLow, FillPDot, FillBullMar, FillBearMar, FillHigh, FillLow }
            , "");
        }
        /// <summary>
        /// HK_Savage_2 shares this display name.
        /// </summary>
        public override string LongName => "Osc";

        public override string Description => "";
    }



    /// <summary>
    /// Signal variant of HK_Savage: it builds the same Bull, Bear and PDot series and replaces the
    /// fills with numeric states.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Savage_Template : FormulaBase
    {
        public HK_Savage_Template()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K1 = (C - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)) * 100; K1.Name = "K1";
            FormulaData D1 = MA(K1, 5); D1.Name = "D1"; D1.SetAttrs("Width2,ColorBlack");
            FormulaData K2 = (C - LLV(L, 17)) / (HHV(H, 17) - LLV(L, 17)) * 100; K2.Name = "K2";
            FormulaData D2 = MA(K2, 5); D2.Name = "D2"; D2.SetAttrs("Width2,ColorBlack");
            FormulaData R1 = FML(DP, "RSI(2)[RSI]"); R1.Name = "R1";
            FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50) / 50.01; S1.Name = "S1";
            FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50) / 50.01; S2.Name = "S2";
            FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50) / 50.01; S3.Name = "S3";
            FormulaData Bull = EMA((S1 + S2 + S3) / 3, 1) * 10; Bull.Name = "Bull"; Bull.SetAttrs("Width2,ColorGreen");
            FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5); Bear.Name = "SpdChng";
            FormulaData Bear1 = (Bear - Bull); Bear1.Name = "Bear"; Bear1.SetAttrs("Width2,ColorRed");
            FormulaData AVol = SMA(VOLUME, 20); AVol.Name = "AVol";
            FormulaData PVol = (VOLUME - REF(AVol, 1)) / REF(AVol, 1) * 100; PVol.Name = "PVol";
            FormulaData Pdot = (PVol >= 60); Pdot.Name = "PDot"; Pdot.SetAttrs("colorBlue");

            // Yields 1 on a bar where Bull crosses above Bear, -1 where it crosses below, and 0
            // otherwise, so it marks single events.
            FormulaData BullBearX = IF(CROSSABOVE(Bull, Bear1), 1, IF(CROSSBELOW(Bull, Bear1), -1, 0)); BullBearX.Name = "BSsig";
            // Unlike BSsig this holds a state on every bar: 1 while Bull is at or above Bear and
            // -1 while it is below.
            FormulaData BorB = IF(Bull >= Bear1, 1, (IF(Bull < Bear1, -1, 0))); BorB.Name = "BorB";
            // 1 at or above 8 and -1 at or below -8, matching the shaded thresholds in the fill
            // variants; bars in between give 0.
            FormulaData BullOrBear = IF(Bull >= 8, 1, IF(Bull <= -8, -1, 0)); BullOrBear.Name = "OBOSsig";
            // Size of the gap between Bull and Bear, with the direction taken from BorB.
            FormulaData Diff = ABS(Bull - Bear1); Diff.Name = "Diff";

            return new FormulaPackage(
            new FormulaData[] { Bull, Bear1, Pdot, BullBearX, BorB, BullOrBear, Diff }
            , "");
        }
        /// <summary>
        /// HK_Savage_2_Template shares this display name.
        /// </summary>
        public override string LongName => "Template";

        public override string Description => "";
    }



    /// <summary>
    /// Same construction as HK_Savage, with the two range windows widened to 17 and 34 bars.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Savage_2 : FormulaBase
    {
        public HK_Savage_2()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With 17 bars, K1 here is built exactly as K2 is in HK_Savage.
            FormulaData K1 = (C - LLV(L, 17)) / (HHV(H, 17) - LLV(L, 17)) * 100; K1.Name = "K1";
            FormulaData D1 = MA(K1, 5); D1.Name = "D1"; D1.SetAttrs("Width2,ColorBlack");
            FormulaData K2 = (C - LLV(L, 34)) / (HHV(H, 34) - LLV(L, 34)) * 100; K2.Name = "K2";
            FormulaData D2 = MA(K2, 5); D2.Name = "D2"; D2.SetAttrs("Width2,ColorBlack");
            FormulaData R1 = FML(DP, "RSI(2)[RSI]"); R1.Name = "R1";
            FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50) / 50.01; S1.Name = "S1";
            FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50) / 50.01; S2.Name = "S2";
            FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50) / 50.01; S3.Name = "S3";
            FormulaData Bull = EMA((S1 + S2 + S3) / 3, 1) * 10; Bull.Name = "Bull"; Bull.SetAttrs("Width2,ColorGreen");
            FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5); Bear.Name = "SpdChng";
            FormulaData Bear1 = (Bear - Bull); Bear1.Name = "Bear"; Bear1.SetAttrs("Width2,ColorRed");
            FormulaData AVol = SMA(VOLUME, 20); AVol.Name = "AVol";
            FormulaData PVol = (VOLUME - REF(AVol, 1)) / REF(AVol, 1) * 100; PVol.Name = "PVol";
            FormulaData Pdot = (PVol >= 60); Pdot.Name = "PDot"; Pdot.SetAttrs("colorBlue");
            FormulaData FillCHigh = FILLRGN(1, 8, 9); FillCHigh.SetAttrs("Brush#80FFFF00");
            FormulaData FillCLow = FILLRGN(1, -8, -9); FillCLow.SetAttrs("Brush#80FFFF00");
            FormulaData FillPDot = FILLRGN(1, Pdot, 0); FillPDot.SetAttrs("Brush#FF0000FF");

            FormulaData FillBullMar = FILLRGN((Bull >= Bear1), Bull, Bear1); FillBullMar.SetAttrs("Brush#20008000");
            FormulaData FillBearMar = FILLRGN((Bull < Bear1), Bull, Bear1); FillBearMar.SetAttrs("Brush#20FF0000");

            FormulaData FillHigh = FILLRGN(Bull > 8, Bull, 8); FillHigh.SetAttrs("Brush#90008000");
            FormulaData FillLow = FILLRGN(Bull < -8, Bull, -8); FillLow.SetAttrs("Brush#90FF0000");

            return new FormulaPackage(
            new FormulaData[] { Bull, Bear1, Pdot, FillCHigh, FillCLow, FillPDot, FillBullMar, FillBearMar, FillHigh, FillLow }
            , "");
        }
        public override string LongName => "Osc";

        public override string Description => "";
    }


    /// <summary>
    /// Signal variant of HK_Savage_2, with the same 17 and 34 bar windows and the same outputs as
    /// HK_Savage_Template.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Savage_2_Template : FormulaBase
    {
        public HK_Savage_2_Template()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K1 = (C - LLV(L, 17)) / (HHV(H, 17) - LLV(L, 17)) * 100; K1.Name = "K1";
            FormulaData D1 = MA(K1, 5); D1.Name = "D1"; D1.SetAttrs("Width2,ColorBlack");
            FormulaData K2 = (C - LLV(L, 34)) / (HHV(H, 34) - LLV(L, 34)) * 100; K2.Name = "K2";
            FormulaData D2 = MA(K2, 5); D2.Name = "D2"; D2.SetAttrs("Width2,ColorBlack");
            FormulaData R1 = FML(DP, "RSI(2)[RSI]"); R1.Name = "R1";
            FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50) / 50.01; S1.Name = "S1";
            FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50) / 50.01; S2.Name = "S2";
            FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50) / 50.01; S3.Name = "S3";
            FormulaData Bull = EMA((S1 + S2 + S3) / 3, 1) * 10; Bull.Name = "Bull"; Bull.SetAttrs("Width2,ColorGreen");
            FormulaData Bear = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5); Bear.Name = "SpdChng";
            // Same difference as in the other classes; the removed parentheses do not change the
            // result.
            FormulaData Bear1 = Bear - Bull; Bear1.Name = "Bear"; Bear1.SetAttrs("Width2,ColorRed");
            FormulaData AVol = SMA(VOLUME, 20); AVol.Name = "AVol";
            FormulaData PVol = (VOLUME - REF(AVol, 1)) / REF(AVol, 1) * 100; PVol.Name = "PVol";
            FormulaData Pdot = (PVol >= 60); Pdot.Name = "PDot"; Pdot.SetAttrs("colorBlue");

            FormulaData BullBearX = IF(CROSSABOVE(Bull, Bear1), 1, IF(CROSSBELOW(Bull, Bear1), -1, 0)); BullBearX.Name = "BSsig";
            FormulaData BorB = IF(Bull >= Bear1, 1, (IF(Bull < Bear1, -1, 0))); BorB.Name = "BorB";
            FormulaData BullOrBear = IF(Bull >= 8, 1, IF(Bull <= -8, -1, 0)); BullOrBear.Name = "OBOSsig";
            // Returned in the same order as HK_Savage_Template, so a consumer can read either
            // class by position.
            FormulaData Diff = ABS(Bull - Bear1); Diff.Name = "Diff";

            return new FormulaPackage(
            new FormulaData[] { Bull, Bear1, Pdot, BullBearX, BorB, BullOrBear, Diff }
            , "");
        }
        public override string LongName => "Template";

        public override string Description => "";
    }

}
