/*
 * Draws a ladder of price levels from the high-low range of the 252 bars before the current one.
 * That range is cut into eighths of size X, and eleven levels are spaced X apart, from one X above
 * the high (R9) down to one X below the low (RM1). Each pair of neighbouring levels bounds a
 * filled band, giving ten bands in all. Run returns R9, R4 and RM1 as lines together with the ten
 * fills, so the other levels only act as fill edges.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_52_WK_Range : FormulaBase
    {
        public HK_52_WK_Range()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // REF(..., 1) takes the window ending one bar back, so the current bar's own high and
            // low never widen the range the ladder is drawn from, and price can trade outside R8
            // or R0.
            FormulaData YH = REF(HHV(H,252),1);
            YH.Name = "YH";
            FormulaData YL = REF(LLV(L,252),1);
            YL.Name = "YL";
            // Example: YH 120 and YL 80 give X = 5, so the levels run R9 125, R8 120, R7 115, R6
            // 110 and so on down to R1 85, R0 80 and RM1 75.
            FormulaData X = (YH - YL) / 8;
            X.Name = "X";
            FormulaData R9 = YH + X;
            R9.Name = "R9";
            R9.SetAttrs("ColorBlack");
            // R8 is a copy of YH, and R0 below is a copy of YL, because YH minus 8 times X equals
            // YL.
            FormulaData R8 = YH.Clone();
            R8.Name = "R8";
            R8.SetAttrs("ColorBlue");
            FormulaData R7 = YH - X;
            R7.Name = "R7";
            R7.SetAttrs("ColorYellow");
            FormulaData R6 = YH - 2 * X;
            R6.Name = "R6";
            R6.SetAttrs("ColorRed");
            FormulaData R5 = YH - 3 * X;
            R5.Name = "R5";
            R5.SetAttrs("ColorGreen");
            FormulaData R4 = YH - 4 * X;
            R4.Name = "R4";
            R4.SetAttrs("ColorBlue");
            FormulaData R3 = YH - 5 * X;
            R3.Name = "R3";
            R3.SetAttrs("ColorGreen");
            FormulaData R2 = YH - 6 * X;
            R2.Name = "R2";
            R2.SetAttrs("ColorRed");
            FormulaData R1 = YH - 7 * X;
            R1.Name = "R1";
            R1.SetAttrs("ColorYellow");
            FormulaData R0 = YL.Clone();
            R0.Name = "R0";
            R0.SetAttrs("ColorBlue");
            FormulaData RM1 = YH - 9 * X;
            RM1.Name = "RM1";
            RM1.SetAttrs("ColorBlack");
            // A condition of 1 fills every bar. Each fill is one X tall between adjacent levels,
            // and each brush string passes ExtendLR.
            FormulaData color1 = FILLRGN(1, R9, R8);
            color1.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData color2 = FILLRGN(1, R8, R7);
            color2.SetAttrs("ExtendLR,Brush#10FFFF00");
            FormulaData color3 = FILLRGN(1, R7, R6);
            color3.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData color4 = FILLRGN(1, R6, R5);
            color4.SetAttrs("ExtendLR,Brush#4098FB98");
            FormulaData color5 = FILLRGN(1, R5, R4);
            color5.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData color6 = FILLRGN(1, R4, R3);
            color6.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData color7 = FILLRGN(1, R3, R2);
            color7.SetAttrs("ExtendLR,Brush#4098FB98");
            FormulaData color8 = FILLRGN(1, R2, R1);
            color8.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData color9 = FILLRGN(1, R1, R0);
            color9.SetAttrs("ExtendLR,Brush#10FFFF00");
            FormulaData color11 = FILLRGN(1, R0, RM1);
            color11.SetAttrs("ExtendLR,Brush#2500FFFF");
            return new FormulaPackage(new FormulaData[] { R9, R4, RM1, color1, color2, color3, color4, color5, color6, color7, color8, color9, color11 }, "");
        }

        #region abstract methods

        public override string LongName
        {
            get
            {
                return "Range in Eighth's";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion abstract methods
    }
}
