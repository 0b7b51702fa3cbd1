/*
 * Four chart formulas, each reading bar data through the IDataProvider stored in Run and returning
 * a FormulaPackage of named series. The first takes a high or low on each of five chosen dates and
 * draws levels at 0.382 and 0.618 of the distance from the fifth point to each of the other four,
 * shading between each pair. The other three share one pipeline: pick a price field, smooth it
 * with an eight-bar weighted average A1, then build T3 and T8 from six chained EMAs of period 3 or
 * 8. One plots these lines with shaded gaps, and two emit only the bars where A1 crosses above T3
 * or T8.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;    

    [UserCategory("HK")]
    public class HK_Fib_Nodes_Multi_Dates : FormulaBase
    {
        /// <summary>
        /// Each date is compared with DATEYMD as a plain number in yyyymmdd form, as the parameter
        /// defaults show, so it matches only a bar whose date is exactly that value.
        /// </summary>
        public double DATE1;
        public double DATE2;
        public double DATE3;
        public double DATE4;
        public double DATE5;
        public double NDATES;
        /// <summary>
        /// PORT equal to 1 takes highs at DATE1 to DATE4 and a low at DATE5 and projects the levels
        /// downward from the highs; any other value, which the parameter range limits to 2, swaps
        /// highs and lows and projects upward.
        /// </summary>
        public double PORT;
        public HK_Fib_Nodes_Multi_Dates()
        {
            // Each parameter gets a default and two bounds, and the five dates default to
            // consecutive days so that each one matches a different bar.
            AddParam("Date1", "20180101", "20000101", "20501231", "");
            AddParam("Date2", "20180102", "20000102", "20511231", "");
            AddParam("Date3", "20180103", "20000103", "20521231", "");
            AddParam("Date4", "20180104", "20000104", "20531231", "");
            AddParam("Date5", "20180105", "20000105", "20541231", "");
            AddParam("NDates", "4", "2", "4", "");            
            AddParam("PorT", "1", "1", "2", "");            
        }
        /// <summary>
        /// Run Script
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // VALUEWHEN takes H or L from the bar whose date equals DATE1, so PA is the anchor
            // price for the first date; PB to PD follow the same pattern.
            FormulaData PA = IF(PORT == 1D, VALUEWHEN(H, DATE1 == DATEYMD), VALUEWHEN(L, DATE1 == DATEYMD));
            PA.Name = "PA";
            PA.SetAttrs("Width1,ColorBlue");
            FormulaData PB = IF(PORT == 1D, VALUEWHEN(H, DATE2 == DATEYMD), VALUEWHEN(L, DATE2 == DATEYMD));
            PB.Name = "PB";
            PB.SetAttrs("Width1,ColorBlue");
            FormulaData PC = IF(PORT == 1D, VALUEWHEN(H, DATE3 == DATEYMD), VALUEWHEN(L, DATE3 == DATEYMD));
            PC.Name = "PC";
            PC.SetAttrs("Width1,ColorBlue");
            FormulaData PD = IF(PORT == 1D, VALUEWHEN(H, DATE4 == DATEYMD), VALUEWHEN(L, DATE4 == DATEYMD));
            PD.Name = "PD";
            PD.SetAttrs("Width1,ColorBlue");
            // The H and L choice is reversed here: with PORT 1, PE is the low at DATE5, the
            // opposite extreme to the four highs.
            FormulaData PE = IF(PORT == 1D, VALUEWHEN(L, DATE5 == DATEYMD), VALUEWHEN(H, DATE5 == DATEYMD));
            PE.Name = "PE";
            PE.SetAttrs("Width1,ColorBlue");
            // Each R is a fixed fraction of the distance from PE to one anchor; for example, with
            // PD at 110 and PE at 100, R13 is 3.82 and R15 is 6.18. ABS keeps the distance
            // positive whichever side PE is on, so the direction comes only from PORT below.
            FormulaData R13 = ABS(PE - PD) * 0.382; R13.Name = "R13";
            FormulaData R15 = ABS(PE - PD) * 0.618; R15.Name = "R15";
            FormulaData R23 = ABS(PE - PC) * 0.382; R23.Name = "R23";
            FormulaData R25 = ABS(PE - PC) * 0.618; R25.Name = "R25";
            FormulaData R33 = ABS(PE - PB) * 0.382; R33.Name = "R33";
            FormulaData R35 = ABS(PE - PB) * 0.618; R35.Name = "R35";
            FormulaData R43 = ABS(PE - PA) * 0.382; R43.Name = "R43";
            FormulaData R45 = ABS(PE - PA) * 0.618; R45.Name = "R45";
            // With PORT 1 the level sits below the anchor, toward PE; with PD at 110, FN13 is
            // 106.18 and FN15 is 103.82. Otherwise R is added to the anchor, which places the
            // level above a low anchor. Each anchor's pair shares one colour.
            FormulaData FN13 = IF(PORT == 1D, PD - R13, PD + R13); FN13.Name = "FN13";
            FN13.SetAttrs("Width2,ColorGreen");
            FormulaData FN15 = IF(PORT == 1D, PD - R15, PD + R15); FN15.Name = "FN15";
            FN15.SetAttrs("Width2,ColorGreen");
            FormulaData FN23 = IF(PORT == 1D, PC - R23, PC + R23); FN23.Name = "FN23";
            FN23.SetAttrs("Width2,ColorRed");
            FormulaData FN25 = IF(PORT == 1D, PC - R25, PC + R25); FN25.Name = "FN25";
            FN25.SetAttrs("Width2,ColorRed");
            FormulaData FN33 = IF(PORT == 1D, PB - R33, PB + R33); FN33.Name = "FN33";
            FN33.SetAttrs("Width2,ColorBlue");
            FormulaData FN35 = IF(PORT == 1D, PB - R35, PB + R35); FN35.Name = "FN35";
            FN35.SetAttrs("Width2,ColorBlue");
            FormulaData FN43 = IF(PORT == 1D, PA - R43, PA + R43); FN43.Name = "FN43";
            FN43.SetAttrs("Width2,ColorBlack");
            FormulaData FN45 = IF(PORT == 1D, PA - R45, PA + R45); FN45.Name = "FN45";
            FN45.SetAttrs("Width2,ColorBlack");
            // A condition of 1 is true on every bar, so each band between the 0.382 and 0.618
            // levels of one anchor is always shaded.
            FormulaData RGN1 = FILLRGN(1, FN13, FN15); RGN1.SetAttrs("Brush#504169E1");
            FormulaData RGN2 = FILLRGN(1, FN23, FN25); RGN2.SetAttrs("Brush#504169E1");
            FormulaData RGN3 = FILLRGN(1, FN33, FN35); RGN3.SetAttrs("Brush#504169E1");
            FormulaData RGN4 = FILLRGN(1, FN43, FN45); RGN4.SetAttrs("Brush#504169E1");
            // The package holds only the anchors, the levels and the fills; the R distances serve
            // only as intermediate values.
            return new FormulaPackage(new FormulaData[] 
            {PA,PB,PC,PD,PE,FN13,FN15,FN23,FN25,FN33,FN35,FN43,FN45,RGN1,RGN2,RGN3,RGN4});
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

    [UserCategory("HK")]
    public class HK_FibMA_T3_T8 : FormulaBase
    {
        public double TYPE1;
        public HK_FibMA_T3_T8()
        {
            // Any TYPE1 outside 1 to 7, including 0 and everything from 8 up to the bound of 100,
            // falls through to the average of open, high, low and close.
            AddParam("Type1", "4", "0", "100", "");
        }
        /// <summary>
        /// Run Script
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The nested IF picks one price field per TYPE1 value: 1 open, 2 high, 3 low, 4 close
            // (the default), 5 to 7 midpoints or typical price, and anything else the four-price
            // average.
            FormulaData Data = IF(TYPE1 == 1d, OPEN, IF(TYPE1 == 2d, HIGH, IF(TYPE1 == 3d, LOW, IF(TYPE1 == 4d, CLOSE,
            IF(TYPE1 == 5d, (OPEN + CLOSE) / 2d, IF(TYPE1 == 6d, (HIGH + LOW) / 2d, IF(TYPE1 == 7d, (HIGH + LOW + CLOSE) / 3d,
            (OPEN + HIGH + LOW + CLOSE) / 4d))))))); Data.Name = "Data";
            // These eight weights add up to 3.61414, so dividing by that makes A1 a normalised
            // weighted average that decreases with age; a constant input of 50 gives 50. Each bar
            // needs its seven predecessors through REF.
            FormulaData A1 = (0.85394 * Data + 0.78612 * REF(Data, 1) + 0.61904 *
            REF(Data, 2) + 0.5 * REF(Data, 3) + 0.38235 * REF(Data, 4) +
            0.23636 * REF(Data, 5) + 0.14606 * REF(Data, 6) + 0.09027 * REF(Data, 7)) / 3.61414;
            A1.Name = "A1"; A1.SetAttrs(" Width2,ColorBlue");
            // Six EMAs of period 3 are applied in sequence, each smoothing the previous one; only
            // e3 to e6 feed T3.
            FormulaData e1 = EMA(A1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";
            // This is the same chain with period 8, giving the slower inputs for T8.
            FormulaData e1a = EMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 8); e6a.Name = "e6a";
            // The four coefficients add up to exactly 1, so T3 and T8 equal their input on a flat
            // series.
            FormulaData c1 = -0.236029032d; c1.Name = "c1";
            FormulaData c2 = 1.853859096d; c2.Name = "c2";
            FormulaData c3 = -4.853631096d; c3.Name = "c3";
            FormulaData c4 = 4.235801032d; c4.Name = "c4";
            // T8 and T3 apply the same combination to the third through sixth EMA of their own
            // chain and differ only in EMA period.
            FormulaData T8 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorBlue");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("width2,ColorBlue");            
            // Each pair of fills shades only on bars where its condition holds, with a different
            // brush for each side, so the colour shows whether A1 is above or below T3 and whether
            // T3 is above or below T8.
            FormulaData RGN1 = FILLRGN(A1 > T3, A1, T3); RGN1.SetAttrs("Brush#3500FFFF");
            FormulaData RGN2 = FILLRGN(A1 < T3, T3, A1); RGN2.SetAttrs("Brush#35FF00FF");
            FormulaData RGN3 = FILLRGN(T3 > T8, T3, T8); RGN3.SetAttrs("Brush#6500FFFF");
            FormulaData RGN4 = FILLRGN(T3 < T8, T8, T3); RGN4.SetAttrs("Brush#65FF00FF");
            // Only A1, the two lines and the four fills are drawn; Data and the EMA steps are
            // intermediate.
            return new FormulaPackage(new FormulaData[]
            {A1,T8,T3,RGN1,RGN2,RGN3,RGN4});
        }
        public override string LongName
        {
            get { return "MA"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }    

    [UserCategory("HK")]
    public class HK_Fibma_T3_T8_Long_Entry1 : FormulaBase
    {
        public double TYPE1;
        public HK_Fibma_T3_T8_Long_Entry1()
        {
            // The range here stops at 7, but 0 still falls through to the four-price average in
            // the selection below.
            AddParam("Type1", "4", "0", "7", "");
        }
        /// <summary>
        /// Run Script
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // This selection, the A1 average and the two EMA chains repeat the steps in
            // HK_FibMA_T3_T8, so a change to one class must be copied to the others to keep the
            // events in line with the plotted lines.
            FormulaData Data = IF(TYPE1 == 1d, OPEN, IF(TYPE1 == 2d, HIGH, IF(TYPE1 == 3d, LOW, IF(TYPE1 == 4d, CLOSE,
            IF(TYPE1 == 5d, (OPEN + CLOSE) / 2d, IF(TYPE1 == 6d, (HIGH + LOW) / 2d, IF(TYPE1 == 7d, (HIGH + LOW + CLOSE) / 3d,
            (OPEN + HIGH + LOW + CLOSE) / 4d))))))); Data.Name = "Data";
            FormulaData A1 = (0.85394 * Data + 0.78612 * REF(Data, 1) + 0.61904 *
            REF(Data, 2) + 0.5 * REF(Data, 3) + 0.38235 * REF(Data, 4) +
            0.23636 * REF(Data, 5) + 0.14606 * REF(Data, 6) + 0.09027 * REF(Data, 7)) / 3.61414;
            A1.Name = "A1"; A1.SetAttrs(" Width2,ColorBlue");
            FormulaData e1 = EMA(A1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";
            FormulaData e1a = EMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 8); e6a.Name = "e6a";
            FormulaData c1 = -0.236029032d; c1.Name = "c1";
            FormulaData c2 = 1.853859096d; c2.Name = "c2";
            FormulaData c3 = -4.853631096d; c3.Name = "c3";
            FormulaData c4 = 4.235801032d; c4.Name = "c4";
            FormulaData T8 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorBlue");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("width2,ColorBlue");            
            // CROSSABOVE marks the bar where A1 moves from not above T3 to above it, and this
            // event is the only series returned.
            FormulaData EV = CROSSABOVE(A1, T3);
            EV.Name = "Event"; EV.SetAttrs("width2,ColorBlue");            
            return new FormulaPackage(new FormulaData[]{EV});
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }    

    [UserCategory("HK")]
    public class HK_Fibma_T3_T8_Long_Entry2 : FormulaBase
    {
        public double TYPE1;
        public HK_Fibma_T3_T8_Long_Entry2()
        {
            AddParam("Type1", "4", "0", "7", "");
        }
        /// <summary>
        /// Run Script
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData Data = IF(TYPE1 == 1d, OPEN, IF(TYPE1 == 2d, HIGH, IF(TYPE1 == 3d, LOW, IF(TYPE1 == 4d, CLOSE,
            IF(TYPE1 == 5d, (OPEN + CLOSE) / 2d, IF(TYPE1 == 6d, (HIGH + LOW) / 2d, IF(TYPE1 == 7d, (HIGH + LOW + CLOSE) / 3d,
            (OPEN + HIGH + LOW + CLOSE) / 4d))))))); Data.Name = "Data";
            FormulaData A1 = (0.85394 * Data + 0.78612 * REF(Data, 1) + 0.61904 *
            REF(Data, 2) + 0.5 * REF(Data, 3) + 0.38235 * REF(Data, 4) +
            0.23636 * REF(Data, 5) + 0.14606 * REF(Data, 6) + 0.09027 * REF(Data, 7)) / 3.61414;
            A1.Name = "A1"; A1.SetAttrs(" Width2,ColorBlue");
            FormulaData e1 = EMA(A1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";
            FormulaData e1a = EMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 8); e6a.Name = "e6a";
            FormulaData c1 = -0.236029032d; c1.Name = "c1";
            FormulaData c2 = 1.853859096d; c2.Name = "c2";
            FormulaData c3 = -4.853631096d; c3.Name = "c3";
            FormulaData c4 = 4.235801032d; c4.Name = "c4";
            FormulaData T8 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorBlue");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("width2,ColorBlue");            
            // This class differs from HK_Fibma_T3_T8_Long_Entry1 only here, signalling when A1
            // crosses above the slower T8 rather than T3.
            FormulaData EV = CROSSABOVE(A1, T8);
            EV.Name = "Event"; EV.SetAttrs("width2,ColorBlue");            
            return new FormulaPackage(new FormulaData[]{EV});
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }    
    
}
