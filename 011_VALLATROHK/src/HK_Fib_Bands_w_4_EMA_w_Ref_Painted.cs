/*
 * Draws four exponential moving averages of a chosen price, each paired with a copy shifted back
 * RB bars. The area between each average and its shifted copy is shaded according to which one is
 * higher. Neighbouring averages are shaded using the max and min of each pair. Three gray bands
 * are added above and below the longest average, with a width taken from the spread of price
 * around it. Price, D, D1 to D3, A1 and the MX/MN envelopes only feed other series and are not
 * returned themselves.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Fib_Bands_w_4_EMA_w_Ref_Painted : FormulaBase
    {
        public double M5;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double PCT;
        public double RB;
        public double TYPE1;

        public HK_Fib_Bands_w_4_EMA_w_Ref_Painted()
        {
            // M5 is the look-back for the band deviation, N1 to N4 are the four average lengths,
            // Pct is the band scale in percent, RB is the shift in bars and Type1 is the price
            // choice.
            AddParam("M5", "300", "1", "1000", "");
            AddParam("N1", "4", "2", "100", "");
            AddParam("N2", "17", "5", "200", "");
            AddParam("N3", "34", "10", "200", "");
            AddParam("N4", "68", "20", "500", "");
            AddParam("Pct", "300", "1", "500", "");
            AddParam("RB", "1", "0", "10", "");
            AddParam("Type1", "5", "1", "8", "");

        }

        public override FormulaPackage Run( IDataProvider DP)
        {
            DataProvider = DP;

            // Type1 values 1 to 7 select open, high, low, close, (O+C)/2, (H+L)/2 and (H+L+C)/3. A
            // value of 8, or any other value, falls through to the four-price average.
            FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";
            
            FormulaData EM1 = EMA(Price, N1);
            EM1.Name = "EM1";
            EM1.SetAttrs ("Width2,Color,Blue");

            // REF shifts EM1 back RB bars. With RB 0 the copy equals EM1, so the strict
            // comparisons in the fills below never hold and those areas stay empty.
            FormulaData EM1R = REF(EM1, RB);
            EM1R.Name = "EM1R";
            EM1R.SetAttrs ("Width2,ColorRed");

            // MX1 and MN1 bound the pair EM1/EM1R and are used only by the fills between
            // neighbouring pairs.
            FormulaData MX1 = MAX(EM1, EM1R);
            MX1.Name = "MX1";
            
            FormulaData MN1 = MIN(EM1, EM1R);
            MN1.Name = "MN1";
            
            FormulaData EM2 = EMA(Price, N2);
            EM2.Name = "EM2";
            EM2.SetAttrs ("Width2,Color,Blue");

            FormulaData EM2R = REF(EM2, RB);
            EM2R.Name = "EM2R";
            EM2R.SetAttrs ("Width2,ColorRed");

            FormulaData MX2 = MAX(EM2, EM2R);
            MX2.Name = "MX2";
            
            FormulaData MN2 = MIN(EM2, EM2R);
            MN2.Name = "MN2";
            
            FormulaData EM3 = EMA(Price, N3);
            EM3.Name = "EM3";
            EM3.SetAttrs ("Width2,Color,Blue");

            FormulaData EM3R = REF(EM3, RB);
            EM3R.Name = "EM3R";
            EM3R.SetAttrs ("Width2,ColorRed");

            FormulaData MX3 = MAX(EM3, EM3R);
            MX3.Name = "MX3";
            
            FormulaData MN3 = MIN(EM3, EM3R);
            MN3.Name = "MN3";
            
            FormulaData EM4 = EMA(Price, N4);
            EM4.Name = "EM4";
            EM4.SetAttrs ("Width2,Color,Blue");

            FormulaData EM4R = REF(EM4, RB);
            EM4R.Name = "EM4R";
            EM4R.SetAttrs ("Width2,ColorRed");

            FormulaData MX4 = MAX(EM4, EM4R);
            MX4.Name = "MX4";
            
            FormulaData MN4 = MIN(EM4, EM4R);
            MN4.Name = "MN4";
            
            // SETTEXTVISIBLE is set to false only on the shifted copies here and on the band lines
            // further down. The four unshifted averages are left as they are.
            SETTEXTVISIBLE (EM1R, false);
            
            SETTEXTVISIBLE (EM2R, false);
            
            SETTEXTVISIBLE (EM3R, false);
            
            SETTEXTVISIBLE (EM4R, false);
            
            // Each pair gets two fills with opposite conditions and different brushes, so the
            // shading shows whether the average is above or below its shifted copy.
            FormulaData FillPos = FILLRGN(EM1 > EM1R, EM1, EM1R);
            FillPos.SetAttrs ("Brush#800000FF");

            FormulaData FillNeg = FILLRGN(EM1R > EM1, EM1, EM1R);
            FillNeg.SetAttrs ("Brush#80FF0000");

            FormulaData FillPos2 = FILLRGN(EM2 > EM2R, EM2, EM2R);
            FillPos2.SetAttrs ("Brush#600000FF");

            FormulaData FillNeg2 = FILLRGN(EM2R > EM2, EM2, EM2R);
            FillNeg2.SetAttrs ("Brush#60FF0000");

            FormulaData FillPos3 = FILLRGN(EM3 > EM3R, EM3, EM3R);
            FillPos3.SetAttrs ("Brush#400000FF");

            FormulaData FillNeg3 = FILLRGN(EM3R > EM3, EM3, EM3R);
            FillNeg3.SetAttrs ("Brush#40FF0000");

            FormulaData FillPos4 = FILLRGN(EM4 > EM4R, EM4, EM4R);
            FillPos4.SetAttrs ("Brush#200000FF");

            FormulaData FillNeg4 = FILLRGN(EM4R > EM4, EM4, EM4R);
            FillNeg4.SetAttrs ("Brush#20FF0000");

            // When MN1 > MX2, the whole EM1 pair lies above the whole EM2 pair, and the region
            // between the two envelopes is filled.
            FormulaData FillPos5 = FILLRGN(MN1 > MX2, MN1, MX2);
            FillPos5.SetAttrs ("Brush#3000FF00");

            FormulaData FillNeg5 = FILLRGN(MN2 > MX1, MN1, MX2);
            FillNeg5.SetAttrs ("Brush#50008000");

            // For pairs 2/3 and 3/4, the two fills use opposite conditions (> and <) on the same
            // two envelopes. As a result, one of them applies whenever MN and MX differ.
            FormulaData FillPos6 = FILLRGN(MN2 > MX3, MN2, MX3);
            FillPos6.SetAttrs ("Brush#30FA8072");

            FormulaData FillNeg6 = FILLRGN(MN2 < MX3, MN2, MX3);
            FillNeg6.SetAttrs ("Brush#50FF0000");

            FormulaData FillPos7 = FILLRGN(MN3 > MX4, MN3, MX4);
            FillPos7.SetAttrs ("Brush#3000FFFF");

            FormulaData FillNeg7 = FILLRGN(MN3 < MX4, MN3, MX4);
            FillNeg7.SetAttrs ("Brush#504169E1");

            // Pct is a percentage. The default of 300 gives D = 3, so D1 is 2.427, D2 is 3 and D3
            // is 4.854.
            FormulaData D = PCT / 100;
            D.Name = "D";
            
            FormulaData D1 = 0.809 * D;
            D1.Name = "D1";
            
            FormulaData D2 = 1.0 * D;
            D2.Name = "D2";
            
            FormulaData D3 = 1.618 * D;
            D3.Name = "D3";
            
            // A1 is the standard deviation over M5 bars of the absolute distance between EM4 and
            // Price. Band k sits at EM4 ± A1·Dk, so with A1 = 2 and the default D, UL1 is EM4 +
            // 4.854 and UL3 is EM4 + 9.708.
            FormulaData A1 = STD(ABS(EM4 - Price), M5);
            A1.Name = "A1";
            
            FormulaData UL1 = EM4 + A1 * D1;
            UL1.Name = "UL1";
            UL1.SetAttrs ("Width2,ColorGray");

            FormulaData UL2 = EM4 + A1 * D2;
            UL2.Name = "UL2";
            UL2.SetAttrs ("Width2,ColorGray");

            FormulaData UL3 = EM4 + A1 * D3;
            UL3.Name = "UL3";
            UL3.SetAttrs ("Width2,ColorGray");

            FormulaData LL1 = EM4 - A1 * D1;
            LL1.Name = "LL1";
            LL1.SetAttrs ("Width2,ColorGray");

            FormulaData LL2 = EM4 - A1 * D2;
            LL2.Name = "LL2";
            LL2.SetAttrs ("Width2,ColorGray");

            FormulaData LL3 = EM4 - A1 * D3;
            LL3.Name = "LL3";
            LL3.SetAttrs ("Width2,ColorGray");

            SETTEXTVISIBLE (UL1, false);
            
            SETTEXTVISIBLE (UL2, false);
            
            SETTEXTVISIBLE (UL3, false);
            
            SETTEXTVISIBLE (LL1, false);
            
            SETTEXTVISIBLE (LL2, false);
            
            SETTEXTVISIBLE (LL3, false);
            
            // The constant condition 1 makes these fills apply on every bar. The first two shade
            // the zones between the second and third bands, and the last two shade the zones
            // between the first and second bands.
            FormulaData FillUZ = FILLRGN(1, UL3, UL2);
            FillUZ.SetAttrs ("Brush#50FFA500");

            FormulaData FillLZ = FILLRGN(1, LL2, LL3);
            FillLZ.SetAttrs ("Brush#50FFA500");

            FormulaData FillUR = FILLRGN(1, UL2, UL1);
            FillUR.SetAttrs ("Brush#25FFA500");

            FormulaData FillLR = FILLRGN(1, LL1, LL2);
            FillLR.SetAttrs ("Brush#25FFA500");

            return new FormulaPackage
            (
                EM1, EM1R, EM2, EM2R, EM3, EM3R, EM4, EM4R, FillPos, FillNeg, FillPos2, FillNeg2, FillPos3, FillNeg3, FillPos4, FillNeg4, FillPos5, FillNeg5, FillPos6, FillNeg6, FillPos7, FillNeg7, UL1, UL2, UL3, LL1, LL2, LL3, FillUZ, FillLZ, FillUR, FillLR
            );
        }

        public override string LongName
        {
            get { return "Plot on Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
