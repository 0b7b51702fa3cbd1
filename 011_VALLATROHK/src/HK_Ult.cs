/*
 * Computes a three-window buying-pressure oscillator. Each bar's buying pressure and true range
 * are averaged over N1, N2 and N3 bars, the three ratios are blended with weights 4, 2 and 1, and
 * the result D is scaled to 0–100. Run returns fixed 30/50/70 reference lines, D, a 2-bar signal,
 * a 34-bar deviation band and two shaded areas around 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ult : FormulaBase
    {

        /// <summary>
        /// These are the window lengths Run reads. The constructor registers them with defaults 7,
        /// 14 and 28 and a range of 1 to 100.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;

        public HK_Ult()
        {
            AddParam("N1", "7", "1", "100", "", FormulaParamType.Integer);
            AddParam("N2", "14", "1", "100", "", FormulaParamType.Integer);
            AddParam("N3", "28", "1", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Thirty = 30.0; Thirty.Name = "Thirty"; Thirty.SetAttrs("ColorGreen");
            FormulaData Fifty = 50.0; Fifty.Name = "Fifty"; Fifty.SetAttrs("ColorBlack");
            FormulaData Seventy = 70.0; Seventy.Name = "Seventy"; Seventy.SetAttrs("ColorRed");

            // LC is the previous close, so TL and TR take any gap from the prior bar into account.
            FormulaData LC = REF(C, 1); LC.Name = "LC";
            FormulaData TL = MIN(L, LC); TL.Name = "TL";
            // BP is at most TR, because C minus the lower of L and LC cannot exceed the higher of
            // H and LC minus that same low. Each ratio therefore stays at or below 1.
            FormulaData BP = C - TL; BP.Name = "BP";
            FormulaData TR = MAX((H - L), ABS((LC - H)), ABS((LC - L))); TR.Name = "TR";
            FormulaData BPSum1 = MA(BP, N1); BPSum1.Name = "BPSum1";
            FormulaData BPSum2 = MA(BP, N2); BPSum2.Name = "BPSum2";
            FormulaData BPSum3 = MA(BP, N3); BPSum3.Name = "BPSum3";
            FormulaData TRSum1 = MA(TR, N1); TRSum1.Name = "TRSum1";
            FormulaData TRSum2 = MA(TR, N2); TRSum2.Name = "TRSum2";
            FormulaData TRSum3 = MA(TR, N3); TRSum3.Name = "TRSum3";
            // Shorter windows weigh more, and 4+2+1 = 7 explains the division below. For example,
            // ratios 0.6, 0.5 and 0.4 give 2.4+1.0+0.4 = 3.8, so D = 3.8/7×100 ≈ 54.3.
            FormulaData RawUO = (4 * (BPSum1 / TRSum1)) + (2 * (BPSum2 / TRSum2)) + (BPSum3 / TRSum3); RawUO.Name = "RawUO";

            FormulaData D = ((RawUO / 7) * 100); D.Name = "D"; D.SetAttrs("Width2,HighQuality");
            FormulaData Signal = MA(D, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            // The upper band is the 34-bar average of D plus 1.3185 times its 34-bar standard
            // deviation. LZ subtracts the same amount.
            FormulaData UZ = MA(D, 34) + (1.3185 * STD(D, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - (1.3185 * STD(D, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // A1 shades between 50 and D only on bars where D is above 50, and A2 only where D is
            // below 50.
            FormulaData A1 = FILLRGN((D > 50), 50, D); A1.SetAttrs("Brush#50008000");
            FormulaData A2 = FILLRGN((D < 50), 50, D); A2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Thirty, Fifty, Seventy, D, Signal, UZ, LZ, A1, A2 }, "");
        }

        public override string LongName { get { return "Ultimate Oscillator"; } }

        public override string Description { get { return "Developed by Larry Williams and first described in a 1985 article for Technical Analysis of Stocks and Commodities magazine, the \"Ultimate\" Oscillator combines a stock's price action during three different time frames into one bounded oscillator. Values range from 0 to 100 with 50 as the center line. Oversold territory exists below 30 and overbought territory extends from 70 to 100."; } }



    }
}
