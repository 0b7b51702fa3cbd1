/*
 * Draws twelve smoothed lines of the bar midpoint and shades the gaps between them. The
 * constructor registers twelve integer periods. Run passes the same (OPEN + CLOSE) / 2 series
 * through BUTTERWORTHFILTER_2POLE once per period, giving six cyan lines (A1 to A6, periods N1 to
 * N6) and six blue lines (B1 to B6, periods N7 to N12). Each of the first five cyan lines is
 * paired with A6, and each of the first five blue lines with B6. Every pair yields two FILLRGN
 * regions with opposite conditions, and all twelve lines and twenty regions are returned in one
 * package.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_v2 : FormulaBase
    {
        /// <summary>
        /// N1 to N6 are the period arguments of the cyan lines A1 to A6, and N7 to N12 those of the
        /// blue lines B1 to B6, in that order; the fields are declared alphabetically, so N10 to
        /// N12 appear before N2.
        /// </summary>
        public Double N1;
        public Double N10;
        public Double N11;
        public Double N12;
        public Double N2;
        public Double N3;
        public Double N4;
        public Double N5;
        public Double N6;
        public Double N7;
        public Double N8;
        public Double N9;

        public HK_Guppy_MMA_Buttered_v2()
        {
            // Each call registers an integer parameter with its name and three numeric strings,
            // and in every call the first number lies between the other two. For example, N1 is 3
            // within 2 and 100, and N12 is 60 within 50 and 200.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Integer);
            AddParam("N10", "45", "35", "200", "", FormulaParamType.Integer);
            AddParam("N11", "50", "40", "200", "", FormulaParamType.Integer);
            AddParam("n12", "60", "50", "200", "", FormulaParamType.Integer);
            AddParam("N2", "5", "3", "100", "", FormulaParamType.Integer);
            AddParam("N3", "8", "4", "100", "", FormulaParamType.Integer);
            AddParam("N4", "10", "5", "100", "", FormulaParamType.Integer);
            AddParam("N5", "12", "5", "100", "", FormulaParamType.Integer);
            AddParam("N6", "15", "6", "100", "", FormulaParamType.Integer);
            AddParam("N7", "30", "20", "200", "", FormulaParamType.Integer);
            AddParam("N8", "35", "25", "200", "", FormulaParamType.Integer);
            AddParam("N9", "40", "30", "200", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider handed to this run is stored before any series is built from OPEN and
            // CLOSE.
            DataProvider = DP;

            // Each cyan line filters the bar midpoint with its own period; for example, open 10
            // and close 12 give 11. Name sets the label and SetAttrs sets a width and colour. The
            // locals Cyan_Ball_5 to Cyan_Ball_10 carry the labels A1 to A6, so Cyan_Ball_10 is A6,
            // the line every cyan fill compares against.
            FormulaData Cyan_Ball_5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            Cyan_Ball_5.Name = "A1";
            Cyan_Ball_5.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            Cyan_Ball_6.Name = "A2";
            Cyan_Ball_6.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);
            Cyan_Ball_7.Name = "A3";
            Cyan_Ball_7.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);
            Cyan_Ball_8.Name = "A4";
            Cyan_Ball_8.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);
            Cyan_Ball_9.Name = "A5";
            Cyan_Ball_9.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);
            Cyan_Ball_10.Name = "A6";
            Cyan_Ball_10.SetAttrs("width2,ColorCyan");
            // The blue lines use the same midpoint input with periods N7 to N12. Blue_Ball_6 is
            // B6, the line every blue fill compares against.
            FormulaData Blue_Ball_1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);
            Blue_Ball_1.Name = "B1";
            Blue_Ball_1.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);
            Blue_Ball_2.Name = "B2";
            Blue_Ball_2.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N9);
            Blue_Ball_3.Name = "B3";
            Blue_Ball_3.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N10);
            Blue_Ball_4.Name = "B4";
            Blue_Ball_4.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N11);
            Blue_Ball_5.Name = "B5";
            Blue_Ball_5.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N12);
            Blue_Ball_6.Name = "B6";
            Blue_Ball_6.SetAttrs("width2,ColorBlue");
            // Each pair of FILLRGN calls shades between one cyan line and A6. The first condition
            // holds where the line is above A6, the second where it is below, and each uses its
            // own brush string. Because both comparisons are strict, at most one region of a pair
            // applies on any bar, and neither applies where the two lines are equal. For example,
            // A1 = 11.2 against A6 = 11.0 takes only the first region.
            FormulaData FILLRGN_1 = FILLRGN((Cyan_Ball_5 > Cyan_Ball_10), Cyan_Ball_5, Cyan_Ball_10);
            FILLRGN_1.SetAttrs("Brush#1500FFFF");
            FormulaData FILLRGN_2 = FILLRGN((Cyan_Ball_5 < Cyan_Ball_10), Cyan_Ball_5, Cyan_Ball_10);
            FILLRGN_2.SetAttrs("Brush#15FF00FF");
            FormulaData FILLRGN_3 = FILLRGN((Cyan_Ball_6 > Cyan_Ball_10), Cyan_Ball_6, Cyan_Ball_10);
            FILLRGN_3.SetAttrs("Brush#1500FFFF");
            FormulaData FILLRGN_4 = FILLRGN((Cyan_Ball_6 < Cyan_Ball_10), Cyan_Ball_6, Cyan_Ball_10);
            FILLRGN_4.SetAttrs("Brush#15FF00FF");
            FormulaData FILLRGN_5 = FILLRGN((Cyan_Ball_7 > Cyan_Ball_10), Cyan_Ball_7, Cyan_Ball_10);
            FILLRGN_5.SetAttrs("Brush#1500FFFF");
            FormulaData FILLRGN_6 = FILLRGN((Cyan_Ball_7 < Cyan_Ball_10), Cyan_Ball_7, Cyan_Ball_10);
            FILLRGN_6.SetAttrs("Brush#15FF00FF");
            FormulaData FILLRGN_7 = FILLRGN((Cyan_Ball_8 > Cyan_Ball_10), Cyan_Ball_8, Cyan_Ball_10);
            FILLRGN_7.SetAttrs("Brush#1500FFFF");
            FormulaData FILLRGN_8 = FILLRGN((Cyan_Ball_8 < Cyan_Ball_10), Cyan_Ball_8, Cyan_Ball_10);
            FILLRGN_8.SetAttrs("Brush#15FF00FF");
            FormulaData FILLRGN_9 = FILLRGN((Cyan_Ball_9 > Cyan_Ball_10), Cyan_Ball_9, Cyan_Ball_10);
            FILLRGN_9.SetAttrs("Brush#1500FFFF");
            FormulaData FILLRGN_10 = FILLRGN((Cyan_Ball_9 < Cyan_Ball_10), Cyan_Ball_9, Cyan_Ball_10);
            FILLRGN_10.SetAttrs("Brush#15FF00FF");
            // The blue pairs follow the same scheme against B6 (Blue_Ball_6), with their own pair
            // of brush strings. For example, B2 below B6 on a bar selects only FILLRGN_14 there.
            FormulaData FILLRGN_11 = FILLRGN((Blue_Ball_1 > Blue_Ball_6), Blue_Ball_1, Blue_Ball_6);
            FILLRGN_11.SetAttrs("Brush#150000FF");
            FormulaData FILLRGN_12 = FILLRGN((Blue_Ball_1 < Blue_Ball_6), Blue_Ball_1, Blue_Ball_6);
            FILLRGN_12.SetAttrs("Brush#15FF0000");
            FormulaData FILLRGN_13 = FILLRGN((Blue_Ball_2 > Blue_Ball_6), Blue_Ball_2, Blue_Ball_6);
            FILLRGN_13.SetAttrs("Brush#150000FF");
            FormulaData FILLRGN_14 = FILLRGN((Blue_Ball_2 < Blue_Ball_6), Blue_Ball_2, Blue_Ball_6);
            FILLRGN_14.SetAttrs("Brush#15FF0000");
            FormulaData FILLRGN_15 = FILLRGN((Blue_Ball_3 > Blue_Ball_6), Blue_Ball_3, Blue_Ball_6);
            FILLRGN_15.SetAttrs("Brush#150000FF");
            FormulaData FILLRGN_16 = FILLRGN((Blue_Ball_3 < Blue_Ball_6), Blue_Ball_3, Blue_Ball_6);
            FILLRGN_16.SetAttrs("Brush#15FF0000");
            FormulaData FILLRGN_17 = FILLRGN((Blue_Ball_4 > Blue_Ball_6), Blue_Ball_4, Blue_Ball_6);
            FILLRGN_17.SetAttrs("Brush#150000FF");
            FormulaData FILLRGN_18 = FILLRGN((Blue_Ball_4 < Blue_Ball_6), Blue_Ball_4, Blue_Ball_6);
            FILLRGN_18.SetAttrs("Brush#15FF0000");
            FormulaData FILLRGN_19 = FILLRGN((Blue_Ball_5 > Blue_Ball_6), Blue_Ball_5, Blue_Ball_6);
            FILLRGN_19.SetAttrs("Brush#150000FF");
            FormulaData FILLRGN_20 = FILLRGN((Blue_Ball_5 < Blue_Ball_6), Blue_Ball_5, Blue_Ball_6);
            FILLRGN_20.SetAttrs("Brush#15FF0000");

            // The array lists the twelve lines first, A1 to A6 and then B1 to B6, followed by the
            // twenty regions in the order they were built above.
            return new FormulaPackage(new[] {Cyan_Ball_5, Cyan_Ball_6, Cyan_Ball_7, Cyan_Ball_8, Cyan_Ball_9, Cyan_Ball_10, Blue_Ball_1, Blue_Ball_2, Blue_Ball_3, Blue_Ball_4, Blue_Ball_5, Blue_Ball_6, FILLRGN_1, FILLRGN_2, FILLRGN_3, FILLRGN_4, FILLRGN_5, FILLRGN_6, FILLRGN_7, FILLRGN_8, FILLRGN_9, FILLRGN_10, FILLRGN_11, FILLRGN_12, FILLRGN_13, FILLRGN_14, FILLRGN_15, FILLRGN_16, FILLRGN_17, FILLRGN_18, FILLRGN_19, FILLRGN_20}, "");
        }
        public override string LongName { get { return ""; } }
        public override string Description { get { return "A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorCyan;\nA2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorCyan;\nA3: ButterworthFilter_2Pole((Open+Close)/2,N3),width2,ColorCyan;\nA4: ButterworthFilter_2Pole((Open+Close)/2,N4),width2,ColorCyan;\nA5: ButterworthFilter_2Pole((Open+Close)/2,N5),width2,ColorCyan;\nA6: ButterworthFilter_2Pole((Open+Close)/2,N6),width2,ColorCyan;\nB1: ButterworthFilter_2Pole((Open+Close)/2,N7),width2,ColorBlue;\nB2: ButterworthFilter_2Pole((Open+Close)/2,N8),width2,ColorBlue;\nB3: ButterworthFilter_2Pole((Open+Close)/2,N9),width2,ColorBlue;\nB4: ButterworthFilter_2Pole((Open+Close)/2,N10),width2,ColorBlue;\nB5: ButterworthFilter_2Pole((Open+Close)/2,N11),width2,ColorBlue;\nB6: ButterworthFilter_2Pole((Open+Close)/2,N12),width2,ColorBlue;\n\nFILLRGN(A1>A2,A1,A2),Brush#5000FFFF;\nFILLRGN(A1<A2,A1,A2),Brush#50FF00FF;\nFILLRGN(A2>A3,A2,A3),Brush#5000FFFF;\nFILLRGN(A2<A3,A2,A3),Brush#50FF00FF;\nFILLRGN(A3>A4,A3,A4),Brush#5000FFFF;\nFILLRGN(A3<A4,A3,A4),Brush#50FF00FF;\nFILLRGN(A4>A5,A4,A5),Brush#5000FFFF;\nFILLRGN(A4<A5,A4,A5),Brush#50FF00FF;\nFILLRGN(A5>A6,A5,A6),Brush#5000FFFF;\nFILLRGN(A5<A6,A5,A6),Brush#50FF00FF;\n\nFILLRGN(B1>B2,B1,B2),Brush#500000FF;\nFILLRGN(B1<B2,B1,B2),Brush#50FF0000;\nFILLRGN(B2>B3,B2,B3),Brush#500000FF;\nFILLRGN(B2<B3,B2,B3),Brush#50FF0000;\nFILLRGN(B3>B4,B3,B4),Brush#500000FF;\nFILLRGN(B3<B4,B3,B4),Brush#50FF0000;\nFILLRGN(B4>B5,B4,B5),Brush#500000FF;\nFILLRGN(B4<B5,B4,B5),Brush#50FF0000;\nFILLRGN(B5>B6,B5,B6),Brush#500000FF;\nFILLRGN(B5<B6,B5,B6),Brush#50FF0000;\n"; } }
    }
}
