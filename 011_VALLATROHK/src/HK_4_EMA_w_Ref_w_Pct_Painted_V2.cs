/*
 * Builds four pairs of price lines for a chart. Each pair picks a price source with a Type
 * selector and smooths it with an EMA of period N, scaled by Pct. Its second line is an EMA of the
 * same source after REF with RB as the argument. Run derives the four sources, then the line
 * pairs, then fills between each pair's two lines. It then uses each pair's upper and lower
 * envelope to fill the band between neighbouring pairs. The returned package holds eight lines and
 * fourteen fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_w_Ref_w_Pct_Painted_V2 : FormulaBase
    {
        /// <summary>
        /// Periods of the four EMAs; pair k uses Nk for both its plain line and its REF line.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Multipliers applied after each EMA, so a Pct of 1.2 on an average of 100 plots 120; both
        /// lines of a pair share the same factor.
        /// </summary>
        public double PCT1;
        public double PCT2;
        public double PCT3;
        public double PCT4;
        /// <summary>
        /// Passed unchanged as the REF argument for the second line of pair k.
        /// </summary>
        public double RB1;
        public double RB2;
        public double RB3;
        public double RB4;
        /// <summary>
        /// Price-source selectors compared by exact equality in Run. Values 1 to 7 pick a specific
        /// price or average. Any other value, including 8 or a fractional 5.5, falls through to the
        /// four-price average.
        /// </summary>
        public double TYPE1;
        public double TYPE2;
        public double TYPE3;
        public double TYPE4;

        /// <summary>
        /// Registers the sixteen inputs; the 1 and 8 strings in each Type row bracket the eight
        /// outcomes of the selector ladder in Run.
        /// </summary>
        public HK_4_EMA_w_Ref_w_Pct_Painted_V2()
        {
            AddParam("N1", "4", "2", "500", "", FormulaParamType.Double);
            AddParam("N2", "17", "4", "600", "", FormulaParamType.Double);
            AddParam("N3", "34", "6", "700", "", FormulaParamType.Double);
            AddParam("N4", "68", "8", "800", "", FormulaParamType.Double);
            AddParam("Pct1", "1", ".8", "1.2", "", FormulaParamType.Double);
            AddParam("Pct2", "1", ".8", "1.2", "", FormulaParamType.Double);
            AddParam("Pct3", "1", ".8", "1.2", "", FormulaParamType.Double);
            AddParam("Pct4", "1", ".8", "1.2", "", FormulaParamType.Double);
            AddParam("RB1", "0", "-10", "10", "", FormulaParamType.Double);
            AddParam("RB2", "0", "-10", "10", "", FormulaParamType.Double);
            AddParam("RB3", "0", "-10", "10", "", FormulaParamType.Double);
            AddParam("RB4", "0", "-10", "10", "", FormulaParamType.Double);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
            AddParam("Type2", "5", "1", "8", "", FormulaParamType.Double);
            AddParam("Type3", "5", "1", "8", "", FormulaParamType.Double);
            AddParam("Type4", "5", "1", "8", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The nested IF chooses the source by Type1; with Type1 = 5, an open of 10 and a close
            // of 12 give 11. The same ladder repeats for Data2 to Data4.
            var Data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data1.Name = "Data1";
            var Data2 = IF(TYPE2 == 1, OPEN, IF(TYPE2 == 2, HIGH, IF(TYPE2 == 3, LOW, IF(TYPE2 == 4, CLOSE, IF(TYPE2 == 5, (OPEN + CLOSE) / 2, IF(TYPE2 == 6, (HIGH + LOW) / 2, IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data2.Name = "Data2";
            var Data3 = IF(TYPE3 == 1, OPEN, IF(TYPE3 == 2, HIGH, IF(TYPE3 == 3, LOW, IF(TYPE3 == 4, CLOSE, IF(TYPE3 == 5, (OPEN + CLOSE) / 2, IF(TYPE3 == 6, (HIGH + LOW) / 2, IF(TYPE3 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data3.Name = "Data3";
            var Data4 = IF(TYPE4 == 1, OPEN, IF(TYPE4 == 2, HIGH, IF(TYPE4 == 3, LOW, IF(TYPE4 == 4, CLOSE, IF(TYPE4 == 5, (OPEN + CLOSE) / 2, IF(TYPE4 == 6, (HIGH + LOW) / 2, IF(TYPE4 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data4.Name = "Data4";
            // MA1 and MA1R share Data1, N1 and PCT1, so any gap between them comes only from the
            // REF step applied to the source.
            var MA1 = EMA(Data1, N1) * PCT1;
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            var MA1R = EMA(REF(Data1, RB1), N1) * PCT1;
            MA1R.Name = "MA1R";
            MA1R.SetAttrs("Width2,ColorOrange");
            var MA2 = EMA(Data2, N2) * PCT2;
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorBlue");
            var MA2R = EMA(REF(Data2, RB2), N2) * PCT2;
            MA2R.Name = "MA2R";
            MA2R.SetAttrs("Width2,ColorOrange");
            var MA3 = EMA(Data3, N3) * PCT3;
            MA3.Name = "MA3";
            MA3.SetAttrs("Width2,ColorBlue");
            var MA3R = EMA(REF(Data3, RB3), N3) * PCT3;
            MA3R.Name = "MA3R";
            MA3R.SetAttrs("Width2,ColorOrange");
            var MA4 = EMA(Data4, N4) * PCT4;
            MA4.Name = "MA4";
            MA4.SetAttrs("Width2,ColorBlue");
            var MA4R = EMA(REF(Data4, RB4), N4) * PCT4;
            MA4R.Name = "MA4R";
            MA4R.SetAttrs("Width2,ColorOrange");
            // Each Up/Dn pair fills between a pair's two lines under opposite strict tests. On a
            // bar where the two lines are equal, neither condition is true.
            var RibUp1 = FILLRGN(MA1 > MA1R, MA1, MA1R);
            RibUp1.SetAttrs("Brush#650000FF");
            var RibDn1 = FILLRGN(MA1R > MA1, MA1R, MA1);
            RibDn1.SetAttrs("Brush#FFFF8C00");
            var RibUp2 = FILLRGN(MA2 > MA2R, MA2, MA2R);
            RibUp2.SetAttrs("Brush#650000FF");
            var RibDn2 = FILLRGN(MA2R > MA2, MA2R, MA2);
            RibDn2.SetAttrs("Brush#70FF8C00");
            var RibUp3 = FILLRGN(MA3 > MA3R, MA3, MA3R);
            RibUp3.SetAttrs("Brush#650000FF");
            var RibDn3 = FILLRGN(MA3R > MA3, MA3R, MA3);
            RibDn3.SetAttrs("Brush#70FF8C00");
            var RibUp4 = FILLRGN(MA4 > MA4R, MA4, MA4R);
            RibUp4.SetAttrs("Brush#650000FF");
            var RibDn4 = FILLRGN(MA4R > MA4, MA4R, MA4);
            RibDn4.SetAttrs("Brush#70FF8C00");
            // Upper and lower envelopes of each pair, so the bands below start at a pair's outer
            // edge rather than at one of its lines. With MA1 10 and MA1R 9.5, MX1 is 10 and MN1 is
            // 9.5.
            var MX1 = MAX(MA1, MA1R);
            MX1.Name = "MX1";
            var MN1 = MIN(MA1, MA1R);
            MN1.Name = "MN1";
            var MX2 = MAX(MA2, MA2R);
            MX2.Name = "MX2";
            var MN2 = MIN(MA2, MA2R);
            MN2.Name = "MN2";
            var MX3 = MAX(MA3, MA3R);
            MX3.Name = "MX3";
            var MN3 = MIN(MA3, MA3R);
            MN3.Name = "MN3";
            var MX4 = MAX(MA4, MA4R);
            MX4.Name = "MX4";
            var MN4 = MIN(MA4, MA4R);
            MN4.Name = "MN4";
            // When pair 1's plain line is above pair 2's, the band runs from MN1 down to MX2. With
            // MA1 10, MA1R 9.5, MA2 9 and MA2R 8.8 it covers 9.5 to 9. The test uses only the
            // plain lines, while the band uses the envelopes.
            var Cloud12U = FILLRGN(MA1 > MA2, MN1, MX2);
            Cloud12U.SetAttrs("Brush#1500FFFF");
            var Cloud23U = FILLRGN(MA2 > MA3, MN2, MX3);
            Cloud23U.SetAttrs("Brush#3000FFFF");
            var Cloud34U = FILLRGN(MA3 > MA4, MN3, MX4);
            Cloud34U.SetAttrs("Brush#4500FFFF");
            // Mirror case, for when the plain line of the lower-numbered pair is below the next
            // one; the band spans MX1 up to MN2. Equal plain lines take neither band.
            var Cloud12D = FILLRGN(MA1 < MA2, MX1, MN2);
            Cloud12D.SetAttrs("Brush#15FF0000");
            var Cloud23D = FILLRGN(MA2 < MA3, MX2, MN3);
            Cloud23D.SetAttrs("Brush#30FF0000");
            var Cloud34D = FILLRGN(MA3 < MA4, MX3, MN4);
            Cloud34D.SetAttrs("Brush#45FF0000");

            // The order fixes the sequence of series in the package: eight lines, then the eight
            // pair fills, then the six bands.
            return new FormulaPackage(new FormulaData[] { MA1, MA1R, MA2, MA2R, MA3, MA3R, MA4, MA4R, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3, RibUp4, RibDn4, Cloud12U, Cloud23U, Cloud34U, Cloud12D, Cloud23D, Cloud34D }, "");
        }

        public override string LongName => "MA's V2";

        /// <summary>
        /// A text form of the four Data selectors in Run; the shown code does not parse it, so a
        /// change to the selector ladder needs a matching change here to keep the two in step.
        /// </summary>
        public override string Description => "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData3:=If(Type3==1,Open,If(Type3==2,High,If(Type3==3,Low,If(Type3==4,Close,If(Type3==5,(Open+Close)/2,If(Type3==6,(High+Low)/2,If(Type3==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData4:=If(Type4==1,Open,If(Type4==2,High,If(Type4==3,Low,If(Type4==4,Close,If(Type4==5,(Open+Close)/2,If(Type4==6,(High+Low)/2,If(Type4==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));";
    }
}
