/*
 * Builds an oscillator, OST, from the X-length HHV of H and LLV of L compared with the same values
 * taken through REF by X. OST is split into four colored parts by its sign and direction. A
 * SIG-length MA, a zero line, a 34-length band around OST and four FILLRGN areas are added
 * alongside.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Trigger_Factor : FormulaBase
    {

        public double SIG;
        public double X;

        public HK_Trend_Trigger_Factor()
        {
            // Both parameters are registered as integers, with the strings 3, 2, 100 for Sig and
            // 15, 2, 100 for X.
            AddParam("Sig","3","2","100","",FormulaParamType.Integer);
            AddParam("X", "15", "2", "100", "", FormulaParamType.Integer);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData bp = HHV(H, X) - REF(LLV(L, X), X);  bp.Name = "bp";
            FormulaData sp = REF(HHV(H,X), X) - LLV(L, X); sp.Name = "sp";
            // OST is the gap between bp and sp divided by their average, as a percent: bp 6 and sp
            // 2 give 4 / 4 * 100 = 100, and equal bp and sp give 0.
            FormulaData OST = (bp - sp) / (0.5 * (bp + sp)) * 100;    OST.Name = "OST"; OST.SetAttrs("Colorstick");

            FormulaData Con1 = OST >= 0; Con1.Name = "Con1";
            FormulaData Con2 = OST < 0; Con2.Name = "Con2"; 
            // When OST equals its REF at 1, neither Con3 nor Con4 holds, so all four colored parts
            // below are 0 on that bar. On any other bar exactly one of them carries OST.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, OST, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData OSTAvg = MA(OST, SIG); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(OST, 34) + 1.3185 * STD(OST, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(OST, 34) - 1.3185 * STD(OST, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");

            FormulaData E7 = FILLRGN(1, BullRise, 0); E7.SetAttrs("Brush#5000FF00");
            FormulaData E8 = FILLRGN(1, BullFall, 0); E8.SetAttrs("Brush#50006400");
            FormulaData E9 = FILLRGN(1, BearRise, 0); E9.SetAttrs("Brush#508B0000");
            FormulaData E10 = FILLRGN(1, BearFall, 0); E10.SetAttrs("Brush#50FF0000");

            return new FormulaPackage( new FormulaData[] { OST, BullRise, BullFall, BearFall, BearRise, OSTAvg, ZeroLine, UpperZone, LowerZone, E7, E8, E9, E10 }, "");

        }




        public override string LongName
        {
            get { return "Indicator"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
