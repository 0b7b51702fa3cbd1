/*
 * Five chart formulas turn Heikin-Ashi bars into moving-average lines, bands and shaded regions.
 * Each class registers its numeric parameters in its constructor, and each Run assigns the
 * supplied IDataProvider to DataProvider before reading STOCKHEIKINASHI. Three classes smooth
 * Price, the midpoint of the Heikin-Ashi open and close. The other two smooth either a selectable
 * price blend or the Heikin-Ashi close. Every Run passes its lines and FILLRGN regions back in a
 * FormulaPackage, in the order listed in its array.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_4_EMA_Spread : FormulaBase
    {
        /// <summary>
        /// P1 to P4 are not assigned in this class. They share their names with the parameters
        /// registered in the constructor, and Run reads them as the four EMA periods.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_HA_4_EMA_Spread()
        {
            // The strings after each name give a default and a range, so P1 defaults to 5 within 0
            // to 300.
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Double);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Double);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // HC serves as the close in Price below. Indexing it with "O", "H" and "L" yields the
            // matching Heikin-Ashi series.
            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            // This is the per-bar midpoint of the open and close, so HO = 10 and HC = 12 give
            // Price = 11.
            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            FormulaData SMA1 = EMA(Price, P1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, P2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, P3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, P4);
            SMA4.Name = "SMA4";

            // The inner terms cancel, so Spread equals SMA1 minus SMA4. For example, 10, 9, 8.5
            // and 8 give 1 + 0.5 + 0.5 = 2, which is 10 - 8.
            FormulaData Spread = SMA1 - SMA2 + (SMA2 - SMA3) + (SMA3 - SMA4);
            Spread.Name = "Spread";
            Spread.SetAttrs("Width2,ColorBlack");

            // UZ and LZ share the same fixed 30-bar mean and standard deviation of Spread, so the
            // bands sit symmetrically around that mean. A mean of 0.5 and a deviation of 2 give UZ
            // = 3.137 and LZ = -2.137.
            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // The two regions use opposite strict tests against zero with bounds 0 and Spread, so
            // a bar where Spread is exactly 0 meets neither condition.
            FormulaData _Fill1 = FILLRGN(Spread > 0, 0, Spread);
            _Fill1.SetAttrs("Brush#50008000");
            FormulaData _Fill2 = FILLRGN(Spread < 0, 0, Spread);
            _Fill2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Spread, UZ, LZ, _Fill1, _Fill2 }, "");
        }

        public override string LongName { get { return "Osc Spread"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_HA_4_EMA_w_MTF_Mini_Guppy_Plot : FormulaBase
    {
        /// <summary>
        /// The twelve periods feed EMAs in three groups of four: N1–N4 build D1–D4, N5–N8 build
        /// W1–W4, and N9–N12 build Md1–Md4. The declaration order does not follow this grouping.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        public HK_HA_4_EMA_w_MTF_Mini_Guppy_Plot()
        {
            // Each upper bound is 50 higher than the previous one, from 200 for N1 up to 750 for
            // N12.
            AddParam("N1", "3", "0", "200", "", FormulaParamType.Double);
            AddParam("N10", "120", "0", "650", "", FormulaParamType.Double);
            AddParam("N11", "180", "0", "700", "", FormulaParamType.Double);
            AddParam("N12", "240", "0", "750", "", FormulaParamType.Double);
            AddParam("N2", "6", "0", "250", "", FormulaParamType.Double);
            AddParam("N3", "9", "0", "300", "", FormulaParamType.Double);
            AddParam("N4", "12", "0", "350", "", FormulaParamType.Double);
            AddParam("N5", "15", "0", "400", "", FormulaParamType.Double);
            AddParam("N6", "30", "0", "450", "", FormulaParamType.Double);
            AddParam("N7", "45", "0", "500", "", FormulaParamType.Double);
            AddParam("N8", "60", "0", "550", "", FormulaParamType.Double);
            AddParam("N9", "60", "0", "600", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            // Within a group the lines share one colour, which is what ties each set of four EMAs
            // to its shaded band.
            FormulaData D1 = EMA(Price, N1);
            D1.Name = "D1";
            D1.SetAttrs("Width2,ColorGreen");
            FormulaData D2 = EMA(Price, N2);
            D2.Name = "D2";
            D2.SetAttrs("Width2,ColorGreen");
            FormulaData D3 = EMA(Price, N3);
            D3.Name = "D3";
            D3.SetAttrs("Width2,ColorGreen");
            FormulaData D4 = EMA(Price, N4);
            D4.Name = "D4";
            D4.SetAttrs("Width2,ColorGreen");
            FormulaData W1 = EMA(Price, N5);
            W1.Name = "W1";
            W1.SetAttrs("Width2,ColorRed");
            FormulaData W2 = EMA(Price, N6);
            W2.Name = "W2";
            W2.SetAttrs("Width2,ColorRed");
            FormulaData W3 = EMA(Price, N7);
            W3.Name = "W3";
            W3.SetAttrs("Width2,ColorRed");
            FormulaData W4 = EMA(Price, N8);
            W4.Name = "W4";
            W4.SetAttrs("Width2,ColorRed");
            FormulaData Md1 = EMA(Price, N9);
            Md1.Name = "Md1";
            Md1.SetAttrs("Width2,ColorBlue");
            FormulaData Md2 = EMA(Price, N10);
            Md2.Name = "Md2";
            Md2.SetAttrs("Width2,ColorBlue");
            FormulaData Md3 = EMA(Price, N11);
            Md3.Name = "Md3";
            Md3.SetAttrs("Width2,ColorBlue");
            FormulaData Md4 = EMA(Price, N12);
            Md4.Name = "Md4";
            Md4.SetAttrs("Width2,ColorBlue");

            // The nested pairwise MAX and MIN calls take the highest and lowest of a group's four
            // EMAs on each bar. D1 to D4 = 10, 12, 11 and 9 give MaxX1 = 12 and MinN1 = 9.
            FormulaData MaxX1 = MAX(D1, MAX(D2, MAX(D3, D4)));
            MaxX1.Name = "MaxX1";
            FormulaData MinN1 = MIN(D1, MIN(D2, MIN(D3, D4)));
            MinN1.Name = "MinN1";
            FormulaData MaxX2 = MAX(W1, MAX(W2, MAX(W3, W4)));
            MaxX2.Name = "MaxX2";
            FormulaData MinN2 = MIN(W1, MIN(W2, MIN(W3, W4)));
            MinN2.Name = "MinN2";
            FormulaData MaxX3 = MAX(Md1, MAX(Md2, MAX(Md3, Md4)));
            MaxX3.Name = "MaxX3";
            FormulaData MinN3 = MIN(Md1, MIN(Md2, MIN(Md3, Md4)));
            MinN3.Name = "MinN3";

            // The constant condition 1 excludes no bar, so each group's band runs the full length
            // between its highest and lowest EMA.
            FormulaData _Fill1 = FILLRGN(1, MaxX1, MinN1);
            _Fill1.SetAttrs("Brush#15008000");
            FormulaData _Fill2 = FILLRGN(1, MaxX2, MinN2);
            _Fill2.SetAttrs("Brush#15FF0000");
            FormulaData _Fill3 = FILLRGN(1, MaxX3, MinN3);
            _Fill3.SetAttrs("Brush#150000FF");

            // All twelve EMA lines come first, followed by the three bands in group order.
            return new FormulaPackage(new FormulaData[] { D1, D2, D3, D4, W1, W2, W3, W4, Md1, Md2, Md3, Md4, _Fill1, _Fill2, _Fill3 }, "");
        }

        public override string LongName { get { return "Plot"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_HA_4_HullMA_Lines_OHLC : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_HA_4_HullMA_Lines_OHLC()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Double);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Double);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            // The four Hull moving averages of Price use P1 to P4 as periods, and the adjacent
            // pairs of these lines form the three ribbons below.
            FormulaData MA1 = HULLMA(Price, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = HULLMA(Price, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");
            FormulaData MA3 = HULLMA(Price, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width2,ColorBlue");
            FormulaData MA4 = HULLMA(Price, P4);
            MA4.Name = "MA4";
            MA4.SetAttrs("width2,ColorBlack");

            // Each ribbon is a pair of regions with opposite conditions, and in each region the
            // condition makes the first bound the larger line. If MA1 = 10.4 and MA2 = 10.1,
            // RibUp1 spans 10.4 down to 10.1 and RibDn1 is off. Bars where the two lines are equal
            // meet neither condition.
            FormulaData RibUp1 = FILLRGN(MA1 > MA2, MA1, MA2);
            RibUp1.Name = "RibUp1";
            RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData RibDn1 = FILLRGN(MA2 > MA1, MA2, MA1);
            RibDn1.Name = "RibDn1";
            RibDn1.SetAttrs("ExtendLR,Brush#50008000");

            FormulaData RibUp2 = FILLRGN(MA2 > MA3, MA2, MA3);
            RibUp2.Name = "RibUp2";
            RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
            // Writing MA2 < MA3 with the bounds swapped is the same test as MA3 > MA2 used in the
            // first ribbon's style.
            FormulaData RibDn2 = FILLRGN(MA2 < MA3, MA3, MA2);
            RibDn2.Name = "RibDn2";
            RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");

            FormulaData RibUp3 = FILLRGN(MA3 > MA4, MA3, MA4);
            RibUp3.Name = "RibUp3";
            RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData RibDn3 = FILLRGN(MA3 < MA4, MA4, MA3);
            RibDn3.Name = "RibDn3";
            RibDn3.SetAttrs("ExtendLR,Brush#504169E1");

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3 }, "");
        }

        public override string LongName { get { return "Moving Averages"; } }
        public override string Description { get { return "A ribbon of 4 moving averages"; } }
    }

    [UserCategory("HK")]
    public class HK_HA_Advanced_4_MA : FormulaBase
    {
        /// <summary>
        /// A1 is the lag in bars for each shifted copy, N1 to N4 are the moving-average periods,
        /// and P picks the input series.
        /// </summary>
        public double A1;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double P;

        public HK_HA_Advanced_4_MA()
        {
            // The lower bounds of N1 to N4 rise from 2 to 5, and their upper bounds rise by 50 per
            // period.
            AddParam("A1", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "10", "3", "250", "", FormulaParamType.Double);
            AddParam("N3", "15", "4", "300", "", FormulaParamType.Double);
            AddParam("N4", "20", "5", "350", "", FormulaParamType.Double);
            AddParam("P", "1", "1", "5", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            // P is compared exactly, so only 1 to 4 pick a specific blend, and 5 or any fractional
            // value falls through to the four-value average. With HO = 10, HC = 12, HH = 15 and HL
            // = 9, the results are P = 1 → 12, P = 2 → 12, P = 3 → 12, P = 4 → 11, and otherwise
            // 11.5.
            FormulaData Data = IF(P == 1, HC, IF(P == 2, (HH + HL) / 2, IF(P == 3, (HH + HL + HC) / 3, IF(P == 4, Price, (HH + HL + HC + HO) / 4))));
            Data.Name = "Data";

            // Each MA line is paired with AMA, the same line shifted back by A1 bars. Comparing
            // the two shows whether the average has risen or fallen over that lag.
            FormulaData MA1 = MA(Data, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("ColorGreen");
            // With A1 = 2, AMA1 at bar 10 holds MA1's value from bar 8.
            FormulaData AMA1 = REF(MA1, A1);
            AMA1.Name = "AMA1";
            AMA1.SetAttrs("ColorGreen");

            FormulaData MA2 = MA(Data, N2);
            MA2.Name = "MA2";
            MA2.SetAttrs("ColorRed");
            FormulaData AMA2 = REF(MA2, A1);
            AMA2.Name = "AMA2";
            AMA2.SetAttrs("ColorRed");

            FormulaData MA3 = MA(Data, N3);
            MA3.Name = "MA3";
            MA3.SetAttrs("ColorBlue");
            FormulaData AMA3 = REF(MA3, A1);
            AMA3.Name = "AMA3";
            AMA3.SetAttrs("ColorBlue");

            FormulaData MA4 = MA(Data, N4);
            MA4.Name = "MA4";
            MA4.SetAttrs("ColorBlack");
            FormulaData AMA4 = REF(MA4, A1);
            AMA4.Name = "AMA4";
            AMA4.SetAttrs("ColorBlack");

            // The Up region covers bars where the average is above its lagged copy, and the Dn
            // region covers bars where it is below. Bars where the two are equal get neither.
            FormulaData RibUp1 = FILLRGN(MA1 > AMA1, MA1, AMA1);
            RibUp1.Name = "RibUp1";
            RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData RibDn1 = FILLRGN(MA1 < AMA1, AMA1, MA1);
            RibDn1.Name = "RibDn1";
            RibDn1.SetAttrs("ExtendLR,Brush#50008000");

            FormulaData RibUp2 = FILLRGN(MA2 > AMA2, MA2, AMA2);
            RibUp2.Name = "RibUp2";
            RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
            FormulaData RibDn2 = FILLRGN(MA2 < AMA2, AMA2, MA2);
            RibDn2.Name = "RibDn2";
            RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");

            FormulaData RibUp3 = FILLRGN(MA3 > AMA3, MA3, AMA3);
            RibUp3.Name = "RibUp3";
            RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData RibDn3 = FILLRGN(MA3 < AMA3, AMA3, MA3);
            RibDn3.Name = "RibDn3";
            RibDn3.SetAttrs("ExtendLR,Brush#504169E1");

            FormulaData RibUp4 = FILLRGN(MA4 > AMA4, MA4, AMA4);
            RibUp4.Name = "RibUp4";
            RibUp4.SetAttrs("ExtendLR,Brush#30778899");
            FormulaData RibDn4 = FILLRGN(MA4 < AMA4, AMA4, MA4);
            RibDn4.Name = "RibDn4";
            RibDn4.SetAttrs("ExtendLR,Brush#50708090");

            // Each MA is listed directly before its lagged copy, and the eight ribbon regions
            // follow in Up/Dn pairs.
            return new FormulaPackage(new FormulaData[] { MA1, AMA1, MA2, AMA2, MA3, AMA3, MA4, AMA4, RibUp1, RibDn1, RibUp2, RibDn2, RibUp3, RibDn3, RibUp4, RibDn4 }, "");
        }

        /// <summary>
        /// Two other formulas here also return "Plot" as their display name, so only the class name
        /// tells these three apart.
        /// </summary>
        public override string LongName { get { return "Plot"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_HA_Advanced_MA : FormulaBase
    {
        /// <summary>
        /// A1 is the lag in bars and N1 is the moving-average period. The constructor gives A1 a
        /// lower bound of 1, unlike the 0 used for A1 in HK_HA_Advanced_4_MA.
        /// </summary>
        public double A1;
        public double N1;

        public HK_HA_Advanced_MA()
        {
            AddParam("A1", "10", "1", "100", "", FormulaParamType.Double);
            AddParam("N1", "10", "2", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";

            // This class averages the Heikin-Ashi close directly rather than the open-close
            // midpoint used by the other formulas.
            FormulaData MA1 = MA(HC, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("ColorBlue");
            // With A1 = 10, AMA1 at bar 30 equals MA1 at bar 20, so the ribbon compares the
            // average with its value ten bars earlier.
            FormulaData AMA1 = REF(MA1, A1);
            AMA1.Name = "AMA1";
            AMA1.SetAttrs("ColorRed");

            // RibUp covers bars where MA1 is above its lagged copy and RibDn covers bars where it
            // is below. On bars where the two are equal, neither region applies.
            FormulaData RibUp = FILLRGN(MA1 > AMA1, MA1, AMA1);
            RibUp.Name = "RibUp";
            RibUp.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData RibDn = FILLRGN(MA1 < AMA1, AMA1, MA1);
            RibDn.Name = "RibDn";
            RibDn.SetAttrs("ExtendLR,Brush#504169E1");

            return new FormulaPackage(new FormulaData[] { MA1, AMA1, RibUp, RibDn }, "");
        }

        public override string LongName { get { return "Plot"; } }
        public override string Description { get { return ""; } }
    }
}
