/*
 * Draws twelve lines, each the result of BUTTERWORTHFILTER_2POLE on the midpoint of every bar's
 * open and close. A1–A6 are a fast group with lengths 3 to 15, and B1–B6 a slow group with lengths
 * 30 to 60. Each line is split into a rising series and a falling series with their own colors.
 * Each pair of neighbouring lines within a group is shaded one way where the earlier line is above
 * and another where it is below. The raw lines are not returned; their rising and falling halves
 * together trace them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Fancy : FormulaBase
    {
        /// <summary>
        /// No parameters are registered, so all twelve lengths are literals in Run.
        /// </summary>
        public HK_Guppy_MMA_Buttered_Fancy()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // (OPEN + CLOSE) / 2 is the midpoint of each bar's body. All twelve lines filter this
            // same input and differ only in length.
            FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 3);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorBlue");
            FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 5);
            A2.Name = "A2";
            A2.SetAttrs("width2,ColorBlue");
            FormulaData A3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 8);
            A3.Name = "A3";
            A3.SetAttrs("width2,ColorBlue");
            FormulaData A4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 10);
            A4.Name = "A4";
            A4.SetAttrs("width2,ColorBlue");
            FormulaData A5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 12);
            A5.Name = "A5";
            A5.SetAttrs("width2,ColorBlue");
            FormulaData A6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 15);
            A6.Name = "A6";
            A6.SetAttrs("width2,ColorBlue");
            // The slow group starts at 30, and no fill or split links A6 (length 15) to B1.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 30);
            B1.Name = "B1";
            B1.SetAttrs("width2,ColorRed");
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 35);
            B2.Name = "B2";
            B2.SetAttrs("width2,ColorRed");
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 40);
            B3.Name = "B3";
            B3.SetAttrs("width2,ColorRed");
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 45);
            B4.Name = "B4";
            B4.SetAttrs("width2,ColorRed");
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 50);
            B5.Name = "B5";
            B5.SetAttrs("width2,ColorRed");
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, 60);
            B6.Name = "B6";
            B6.SetAttrs("width2,ColorRed");
            // Uses >=, so a bar equal to its predecessor goes to A1Up. For example, 10 after 10
            // shows in A1Up, while 9.8 after 10 shows in A1Dn. On any bar not chosen, the series
            // holds NaN.
            FormulaData A1Up = IF(A1 >= REF(A1, 1), A1, double.NaN);
            A1Up.Name = "A1Up";
            A1Up.SetAttrs("ColorCyan,Partline,Width2");
            FormulaData A2Up = IF(A2 >= REF(A2, 1), A2, double.NaN);
            A2Up.Name = "A2Up";
            A2Up.SetAttrs("ColorCyan,Partline,Width2");
            FormulaData A3Up = IF(A3 >= REF(A3, 1), A3, double.NaN);
            A3Up.Name = "A3Up";
            A3Up.SetAttrs("ColorCyan,Partline,Width2");
            FormulaData A4Up = IF(A4 >= REF(A4, 1), A4, double.NaN);
            A4Up.Name = "A4Up";
            A4Up.SetAttrs("ColorCyan,Partline,Width2");
            FormulaData A5Up = IF(A5 >= REF(A5, 1), A5, double.NaN);
            A5Up.Name = "A5Up";
            A5Up.SetAttrs("ColorCyan,Partline,Width2");
            FormulaData A6Up = IF(A6 >= REF(A6, 1), A6, double.NaN);
            A6Up.Name = "A6Up";
            A6Up.SetAttrs("ColorCyan,Partline,Width2");
            // Strict < is the exact complement of the >= above. Wherever both values are numbers,
            // each bar of A1 lands in exactly one of A1Up and A1Dn, and the same pairing repeats
            // for A2–A6 and B1–B6.
            FormulaData A1Dn = IF(A1 < REF(A1, 1), A1, double.NaN);
            A1Dn.Name = "A1Dn";
            A1Dn.SetAttrs("ColorMagenta,Partline,Width2");
            FormulaData A2Dn = IF(A2 < REF(A2, 1), A2, double.NaN);
            A2Dn.Name = "A2Dn";
            A2Dn.SetAttrs("ColorMagenta,Partline,Width2");
            FormulaData A3Dn = IF(A3 < REF(A3, 1), A3, double.NaN);
            A3Dn.Name = "A3Dn";
            A3Dn.SetAttrs("ColorMagenta,Partline,Width2");
            FormulaData A4Dn = IF(A4 < REF(A4, 1), A4, double.NaN);
            A4Dn.Name = "A4Dn";
            A4Dn.SetAttrs("ColorMagenta,Partline,Width2");
            FormulaData A5Dn = IF(A5 < REF(A5, 1), A5, double.NaN);
            A5Dn.Name = "A5Dn";
            A5Dn.SetAttrs("ColorMagenta,Partline,Width2");
            FormulaData A6Dn = IF(A6 < REF(A6, 1), A6, double.NaN);
            A6Dn.Name = "A6Dn";
            A6Dn.SetAttrs("ColorMagenta,Partline,Width2");
            // The slow group uses blue for rising and red for falling, where the fast group uses
            // cyan and magenta.
            FormulaData B1Up = IF(B1 >= REF(B1, 1), B1, double.NaN);
            B1Up.Name = "B1Up";
            B1Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B2Up = IF(B2 >= REF(B2, 1), B2, double.NaN);
            B2Up.Name = "B2Up";
            B2Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B3Up = IF(B3 >= REF(B3, 1), B3, double.NaN);
            B3Up.Name = "B3Up";
            B3Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B4Up = IF(B4 >= REF(B4, 1), B4, double.NaN);
            B4Up.Name = "B4Up";
            B4Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B5Up = IF(B5 >= REF(B5, 1), B5, double.NaN);
            B5Up.Name = "B5Up";
            B5Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B6Up = IF(B6 >= REF(B6, 1), B6, double.NaN);
            B6Up.Name = "B6Up";
            B6Up.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData B1Dn = IF(B1 < REF(B1, 1), B1, double.NaN);
            B1Dn.Name = "B1Dn";
            B1Dn.SetAttrs("ColorRed,Partline,Width2");
            FormulaData B2Dn = IF(B2 < REF(B2, 1), B2, double.NaN);
            B2Dn.Name = "B2Dn";
            B2Dn.SetAttrs("ColorRed,Partline,Width2");
            FormulaData B3Dn = IF(B3 < REF(B3, 1), B3, double.NaN);
            B3Dn.Name = "B3Dn";
            B3Dn.SetAttrs("ColorRed,Partline,Width2");
            FormulaData B4Dn = IF(B4 < REF(B4, 1), B4, double.NaN);
            B4Dn.Name = "B4Dn";
            B4Dn.SetAttrs("ColorRed,Partline,Width2");
            FormulaData B5Dn = IF(B5 < REF(B5, 1), B5, double.NaN);
            B5Dn.Name = "B5Dn";
            B5Dn.SetAttrs("ColorRed,Partline,Width2");
            FormulaData B6Dn = IF(B6 < REF(B6, 1), B6, double.NaN);
            B6Dn.Name = "B6Dn";
            B6Dn.SetAttrs("ColorRed,Partline,Width2");
            // C1 fills between A1 and A2 where A1 is above, and C2 where it is below; bars where
            // the two are equal get neither. C3–C10 repeat this for A2/A3 through A5/A6. One brush
            // is shared by all the "above" fills and another by all the "below" fills.
            FormulaData C1 = FILLRGN(A1 > A2, A1, A2);
            C1.SetAttrs("Brush#2000FFFF");
            FormulaData C2 = FILLRGN(A1 < A2, A1, A2);
            C2.SetAttrs("Brush#20FF00FF");
            FormulaData C3 = FILLRGN(A2 > A3, A2, A3);
            C3.SetAttrs("Brush#2000FFFF");
            FormulaData C4 = FILLRGN(A2 < A3, A2, A3);
            C4.SetAttrs("Brush#20FF00FF");
            FormulaData C5 = FILLRGN(A3 > A4, A3, A4);
            C5.SetAttrs("Brush#2000FFFF");
            FormulaData C6 = FILLRGN(A3 < A4, A3, A4);
            C6.SetAttrs("Brush#20FF00FF");
            FormulaData C7 = FILLRGN(A4 > A5, A4, A5);
            C7.SetAttrs("Brush#2000FFFF");
            FormulaData C8 = FILLRGN(A4 < A5, A4, A5);
            C8.SetAttrs("Brush#20FF00FF");
            FormulaData C9 = FILLRGN(A5 > A6, A5, A6);
            C9.SetAttrs("Brush#2000FFFF");
            FormulaData C10 = FILLRGN(A5 < A6, A5, A6);
            C10.SetAttrs("Brush#20FF00FF");
            // Cy1–Cy10 apply the same above/below fills to B1/B2 through B5/B6, with their own
            // pair of brushes.
            FormulaData Cy1 = FILLRGN(B1 > B2, B1, B2);
            Cy1.SetAttrs("Brush#200000FF");
            FormulaData Cy2 = FILLRGN(B1 < B2, B1, B2);
            Cy2.SetAttrs("Brush#20FF0000");
            FormulaData Cy3 = FILLRGN(B2 > B3, B2, B3);
            Cy3.SetAttrs("Brush#200000FF");
            FormulaData Cy4 = FILLRGN(B2 < B3, B2, B3);
            Cy4.SetAttrs("Brush#20FF0000");
            FormulaData Cy5 = FILLRGN(B3 > B4, B3, B4);
            Cy5.SetAttrs("Brush#200000FF");
            FormulaData Cy6 = FILLRGN(B3 < B4, B3, B4);
            Cy6.SetAttrs("Brush#20FF0000");
            FormulaData Cy7 = FILLRGN(B4 > B5, B4, B5);
            Cy7.SetAttrs("Brush#200000FF");
            FormulaData Cy8 = FILLRGN(B4 < B5, B4, B5);
            Cy8.SetAttrs("Brush#20FF0000");
            FormulaData Cy9 = FILLRGN(B5 > B6, B5, B6);
            Cy9.SetAttrs("Brush#200000FF");
            FormulaData Cy10 = FILLRGN(B5 < B6, B5, B6);
            Cy10.SetAttrs("Brush#20FF0000");
            // Applied to the raw lines, which appear in the package only through their Up/Dn
            // halves.
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A6, false);
            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);
            SETTEXTVISIBLE(B5, false);
            SETTEXTVISIBLE(B6, false);
            // Rising halves come first, then falling halves, then the fast-group fills, then the
            // slow-group fills.
            return new FormulaPackage(new[] { A1Up, A2Up, A3Up, A4Up, A5Up, A6Up, A1Dn, A2Dn, A3Dn, A4Dn, A5Dn, A6Dn, B1Up, B2Up, B3Up, B4Up, B5Up, B6Up, B1Dn, B2Dn, B3Dn, B4Dn, B5Dn, B6Dn, C1, C2, C3, C4, C5, C6, C7, C8, C9, C10, Cy1, Cy2, Cy3, Cy4, Cy5, Cy6, Cy7, Cy8, Cy9, Cy10 }, "");
        }

        public override string LongName => "MMA";
        public override string Description => "";
    }
}
