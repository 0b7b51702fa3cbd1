/*
 * Measures momentum as B, the close plus the close two bars back, minus the closes seven and nine
 * bars back. Signal is an SIG-bar MA of B, and the plot adds a zero line, violet zones at the
 * 34-bar mean of B plus and minus 1.3185 standard deviations, and four fills. The fills shade B
 * against zero and against Signal.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Morris_Mixed_Momentum : FormulaBase
    {
        public HK_Morris_Mixed_Momentum()
        {
            AddParam("Sig", "3", "0", "100");
        }

        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A1 = C + REF(C , 2);
            A1.Name = "A1";

            FormulaData A2 = REF(C , 7) + REF(C , 9);
            A2.Name = "A2";

            // B is in price units rather than percent. Flat closes give 0, and closes rising by 1
            // per bar give (t + t-2) - (t-7 + t-9) = 14.
            FormulaData B = A1 - A2;
            B.Name = "B";
            B.SetAttrs("Width2,ColorBlack");

            FormulaData Signal = MA(B , SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");

            // For example, a 34-bar mean of B of 2 with a deviation of 4 puts UpperZone at 7.274
            // and LowerZone at -3.274. These bands scale with the instrument's price, like B
            // itself.
            FormulaData UpperZone = MA(B , 34) + 1.3185 * STD(B , 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");

            FormulaData LowerZone = MA(B , 34) - 1.3185 * STD(B , 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // A bar with B exactly 0 takes the region fill rather than region0, because region0
            // needs B strictly below 0.
            FormulaData region = FILLRGN(B >= 0 , MIN(new FormulaData[2] { B , Signal }) , 0);
            region.SetAttrs("ExtendLR,Brush#33008000");

            FormulaData region0 = FILLRGN(B < 0 , MAX(new FormulaData[2] { B , Signal }) , 0);
            region0.SetAttrs("ExtendLR,Brush#33800000");

            FormulaData region1 = FILLRGN(B > Signal , B , Signal);
            region1.SetAttrs("Brush#66008000");

            FormulaData region2 = FILLRGN(B < Signal , B , Signal);
            region2.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] { B, Signal, ZeroLine, UpperZone, LowerZone, region, region0, region1, region2 }, "");
        }

        public override String LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
