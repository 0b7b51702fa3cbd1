/*
 * Computes a stochastic of RSI and returns it with a signal line, reference levels, a volatility
 * band and shaded regions for a chart. RSI is taken over the midpoint of open and close and
 * rescaled to 0–100 within its PER1-bar range. It is then smoothed over PER2 bars to give D, and
 * smoothed again over SIG bars to give Signal.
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
    public class HK_StochRSI_D : FormulaBase
    {
        public double PER1;
		public double PER2;
        public double RSN;
		public double SIG;
        public HK_StochRSI_D()
        {
            //StochRSI
            AddParam("Per1", "14", "0", "100");
			AddParam("Per2", "3", "0", "100");
			AddParam("RSN", "14", "0", "100");
			AddParam("Sig", "3", "0", "100");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var A = RSI((O + C) / 2, RSN); A.Name = "A";
			var K =  (A - LLV(A, PER1)) / (HHV(A, PER1) - LLV(A, PER1)) * 100; K.Name = "K";
            // D repeats the K expression inline and averages it over PER2 bars, so a change to the
            // stochastic formula has to be made in both lines.
            var D = MA((A - LLV(A, PER1)) / (HHV(A, PER1) - LLV(A, PER1)) * 100, PER2); D.Name = "D"; D.SetAttrs("Width2,ColorBlack");
            var Signal = MA(D,SIG);Signal.Name="Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("ColorGreen");

            // The band is the 34-bar mean of D plus or minus 1.3185 times D's 34-bar standard
            // deviation, so it widens as D swings more.
            var UpperZone = MA(D, 34) + 1.3185 * STD(D, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            var LowerZone = MA(D, 34) - 1.3185 * STD(D, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            // Shades from 50 to the nearer of D and Signal on the side where D lies. With D at 60
            // and Signal at 55, fr fills 50 to 55 and fr3 fills 55 to 60.
            var fr = FILLRGN(D >= 50, MIN(new FormulaData[] { D, Signal }), 50);   fr.SetAttrs("ExtendLR,Brush#33008000");
            var fr2 = FILLRGN(D < 50, MAX(new FormulaData[] { D, Signal }), 50); fr2.SetAttrs("ExtendLR,Brush#33800000");
            var fr3 = FILLRGN(D > Signal, D, Signal); fr3.SetAttrs("Brush#66008000");
            var fr4 = FILLRGN(D < Signal, D, Signal); fr4.SetAttrs("Brush#66800000");
            SETTEXTVISIBLE(D, false);
            SETTEXTVISIBLE(Signal, false);
			SETTEXTVISIBLE(UpperZone, false);SETTEXTVISIBLE (LowerZone,false);
			SETTEXTVISIBLE(EightyLine,false);SETTEXTVISIBLE(FiftyLine,false);SETTEXTVISIBLE(twentyLine,false);
            return new FormulaPackage(new FormulaData[] { D, Signal, EightyLine, FiftyLine, twentyLine, UpperZone, LowerZone, fr, fr2, fr3, fr4 }, "");
        }


        public override string LongName
        {
            get
            {
                return "Osc";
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
