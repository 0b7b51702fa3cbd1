/*
 * Runs the same RSI stochastic twice with separate parameter sets and returns both pairs of D and
 * Signal lines with their fills. By default the first pass uses 14-bar RSI and stochastic windows
 * and the second uses 42-bar ones. Each pass takes RSI of the open-close midpoint, rescales it to
 * 0–100 within its stochastic window, averages it to D and averages again to a signal line. Both
 * passes share the reference lines at 80, 50 and 20 and the 34-bar band, but the band is computed
 * from the first D only.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
/*
   Local variable            Formula Variable
   ---------------------      ------------------
   open                       Open
   high                       High
   low                        Low
   close                      Close
*/
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Stoch_RSI_Dual : FormulaBase
    {
        /// <summary>
        /// RSN, STN1, PER1 and SIG drive the first pass as RSI length, stochastic window, D
        /// smoothing and signal smoothing. The fields ending in 2 drive the second pass in the same
        /// roles.
        /// </summary>
        public double RSN;
        public double STN1;
        public double PER1;
        public double SIG;
        public double RSN2;
        public double STN2;
        public double PER2;
        public double SIG2;
        public HK_Stoch_RSI_Dual()
        {
            //Stoch_RSI_Dual
            AddParam("RSN", "14", "0", "200");
            AddParam("STN1", "14", "0", "200");
            AddParam("Per1", "3", "0", "100");
            AddParam("Sig", "3", "0", "100");
            AddParam("RSN2", "42", "0", "200");
            AddParam("STN2", "42", "0", "200");
            AddParam("Per2", "3", "0", "100");
            AddParam("Sig2", "3", "0", "100");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var A = RSI((O + C) / 2, RSN); A.Name = "A";
            var K = (A - LLV(A, STN1)) / (HHV(A, STN1) - LLV(A, STN1)) * 100; K.Name = "K";
            // D recomputes the stochastic inline instead of reusing K, then averages it over PER1
            // bars. For example, with RSI at 45 in a window running from 30 to 60, the raw value
            // is (45-30)/(60-30)*100 = 50.
            var D = MA((A - LLV(A, STN1)) / (HHV(A, STN1) - LLV(A, STN1)) * 100, PER1); D.Name = "D"; D.SetAttrs("Width2,ColorBlack");
            var Signal = MA(D, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");

            var A2 = RSI((O + C) / 2, RSN2); A2.Name = "A2";
            var K2 = (A2 - LLV(A2, STN2)) / (HHV(A2, STN2) - LLV(A2, STN2)) * 100; K2.Name = "K2";
            var D2 = MA((A2 - LLV(A2, STN2)) / (HHV(A2, STN2) - LLV(A2, STN2)) * 100, PER2); D2.Name = "D2"; D2.SetAttrs("Width2,ColorBlack");
            var Signal2 = MA(D2, SIG2); Signal2.Name = "Signal2"; Signal2.SetAttrs("Width2,ColorBlue");

            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("ColorGreen");

            // UpperZone and LowerZone sit 1.3185 standard deviations of D above and below its
            // 34-bar mean, and they follow only the first pass.
            var UpperZone = MA(D, 34) + 1.3185 * STD(D, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            var LowerZone = MA(D, 34) - 1.3185 * STD(D, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            var fr = FILLRGN(D >= 50, MIN(new FormulaData[] { D, Signal }), 50); fr.SetAttrs("ExtendLR,Brush#15008000");
            var fr2 = FILLRGN(D < 50, MAX(new FormulaData[] { D, Signal }), 50); fr2.SetAttrs("ExtendLR,Brush#15800000");
            var fr3 = FILLRGN(D > Signal, D, Signal); fr3.SetAttrs("Brush#45008000");
            var fr4 = FILLRGN(D < Signal, D, Signal); fr4.SetAttrs("Brush#45800000");


            // These second-pass fills apply the same conditions as fr to fr4, but on D2 and
            // Signal2. The 50-line fills reuse the brush strings of fr and fr2, while the
            // crossover fills fr7 and fr8 use their own.
            var fr5 = FILLRGN(D2 >= 50, MIN(new FormulaData[] { D2, Signal2 }), 50); fr5.SetAttrs("ExtendLR,Brush#15008000");
            var fr6 = FILLRGN(D2 < 50, MAX(new FormulaData[] { D2, Signal2 }), 50); fr6.SetAttrs("ExtendLR,Brush#15800000");
            var fr7 = FILLRGN(D2 > Signal2, D2, Signal2); fr7.SetAttrs("Brush#90008000");
            var fr8 = FILLRGN(D2 < Signal2, D2, Signal2); fr8.SetAttrs("Brush#90800000");

            SETTEXTVISIBLE(D, false);
            SETTEXTVISIBLE(D2, false);
            SETTEXTVISIBLE(Signal, false);
            SETTEXTVISIBLE(Signal2, false);
            SETTEXTVISIBLE(UpperZone, false);
            SETTEXTVISIBLE(LowerZone, false);
            SETTEXTVISIBLE(EightyLine, false); SETTEXTVISIBLE(FiftyLine, false); SETTEXTVISIBLE(twentyLine, false);
            return new FormulaPackage(new FormulaData[] { D, Signal, D2, Signal2, EightyLine, FiftyLine, twentyLine, UpperZone, LowerZone, fr, fr2, fr3, fr4, fr5, fr6, fr7, fr8 }, "");
        }


        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {

                return "";
            }
        }

    }
}
