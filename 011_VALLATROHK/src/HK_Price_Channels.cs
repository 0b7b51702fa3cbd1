/*
 * Draws price channels from the highest high and lowest low of the last N bars, shifted back LB
 * bars, as series for the charting host. Each class stores the provider in Run, builds its series
 * with the inherited formula functions and returns the ones to plot in a FormulaPackage. The
 * second class splits the same channel into eighths and shades each band.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Price_Channels : FormulaBase
    {
        /// <summary>
        /// Number of bars to shift the channel back. With the default of 1 the channel ends at the
        /// previous bar, so the current bar's high or low can break outside it.
        /// </summary>
        public double LB;
        public double N;
        public HK_Price_Channels()
        {
            // Registers LB and N as single-value parameters; Run reads the public fields of the
            // same names.
            AddParam("LB", "1", "1", "100", "", FormulaParamType.SingleValue);
            AddParam("N", "20", "3", "300", "", FormulaParamType.SingleValue);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData CH; FormulaData CL; FormulaData Mid;

            // HHV takes the highest H over N bars and REF moves that series LB bars into the past.
            // CL does the same with LLV on L.
            CH = REF(HHV(H, N), LB); CH.Name = "CH"; CH.SetAttrs("Width2,ColorBlack");
            CL = REF(LLV(L, N), LB); CL.Name = "CL"; CL.SetAttrs("width2,ColorBlack");
            // Mid is the plain average of the two bounds; for example, CH 110 and CL 90 give 100.
            Mid = (CH+CL)/2; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            return new FormulaPackage(new[] {CH,CL,Mid}, "");
        }

        public override string LongName { get { return "Channels"; } }
        public override string Description { get { return ""; } }
    }

    // Bands with 8ths
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Price_Channels_eights : FormulaBase
    {
        public double LB;
        public double N;
        public HK_Price_Channels_eights()
        {
            AddParam("LB", "1", "1", "100", "", FormulaParamType.SingleValue);
            AddParam("N", "20", "3", "300", "", FormulaParamType.SingleValue);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData CH; FormulaData CL; FormulaData c87; FormulaData c75; FormulaData c62; FormulaData c5;
            FormulaData c37; FormulaData c25; FormulaData c12; FormulaData f87; FormulaData f75; FormulaData f62;
            FormulaData f5; FormulaData f37; FormulaData f25; FormulaData f12;

            CH = REF(HHV(H, N), LB); CH.Name = "CH"; CH.SetAttrs("Width2,ColorBlack");
            CL = REF(LLV(L, N), LB); CL.Name = "CL"; CL.SetAttrs("Width2,ColorBlack");
            // Each level is CL plus a fraction of the channel width. With CH 110 and CL 90 the
            // width is 20, so C87 is 20*.875+90 = 107.5 and C12 is 92.5.
            c87 = (CH-CL)*.875+CL; c87.Name = "C87"; c87.SetAttrs("ColorYellow");
            c75 = (CH-CL)*.75+CL; c75.Name = "C75"; c75.SetAttrs("ColorRed");
            c62 = (CH-CL)*.625+CL; c62.Name = "C62"; c62.SetAttrs("ColorGreen");
            c5 = (CH-CL)*.5+CL; c5.Name = "C5"; c5.SetAttrs("Crossdot,ColorBlue");
            c37 = (CH-CL)*.375+CL; c37.Name = "C37"; c37.SetAttrs("ColorGreen");
            c25 = (CH-CL)*.25+CL; c25.Name = "C25"; c25.SetAttrs("ColorRed");
            c12 = (CH-CL)*.125+CL; c12.Name = "C12"; c12.SetAttrs("ColorYellow");
            // FILLRGN shades between each pair of adjacent levels from the top down, with colours
            // mirrored about C5. The inner levels other than C5 appear only as band edges.
            f87 = FILLRGN(1, CH, c87); f87.SetAttrs("ExtendLR,Brush#35FFFF00");
            f75 = FILLRGN(1, c87, c75); f75.SetAttrs("ExtendLR,Brush#15FF0000");
            f62 = FILLRGN(1, c75, c62); f62.SetAttrs("ExtendLR,Brush#6598FB98");
            f5 = FILLRGN(1, c62, c5); f5.SetAttrs("ExtendLR,Brush#3000FFFF");
            f37 = FILLRGN(1, c5, c37); f37.SetAttrs("ExtendLR,Brush#3000FFFF");
            f25 = FILLRGN(1, c37, c25); f25.SetAttrs("ExtendLR,Brush#6598FB98");
            f12 = FILLRGN(1, c25, c12); f12.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData f0 = FILLRGN(1, c12, CL); f0.SetAttrs("ExtendLR,Brush#35FFFF00");
            // Only CH, CL and the C5 midline are returned as lines, followed by the eight fills.
            return new FormulaPackage(new[]
               {CH,CL,c5,f87,f75,f62,f5,f37,f25,f12,f0}, "");
        }

        public override string LongName { get { return "Channels"; } }
        public override string Description { get { return ""; } }
    }
}
