/*
 * Draws a stochastic RSI oscillator at three lookback lengths from one RSI of the open/close
 * midpoint. Run rescales that RSI to 0 to 100 over PER1, PER4 and PER5 bars, smooths each result
 * twice and again into a signal line, then adds fixed 80, 50 and 20 levels, a band around the
 * first slow line and shaded regions, returning them in one package.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using System.Timers;
    [UserCategory("HK")]
    public class HK_StochRSI_SlowD_ML : FormulaBase
    {
        /// <summary>
        /// PER1, PER4 and PER5 are the stochastic lookbacks; PER2 and PER3, the two smoothing
        /// lengths, are shared by all three; Run reads these fields without setting them.
        /// </summary>
        public double PER1;
        public double PER2;
        public double PER3;
        public double PER4;
        public double PER5;
        public double RSN;
        public double SIG;

        public HK_StochRSI_SlowD_ML()
        {
            // Parameter names match the fields above; the second argument is the default, giving
            // lookbacks of 12, 60 and 180 bars.
            base.AddParam("Per1", "12", "0", "200", "");
            base.AddParam("Per2", "3", "0", "100", "");
            base.AddParam("Per3", "3", "0", "100", "");
            base.AddParam("Per4", "60", "0", "250", "");
            base.AddParam("Per5", "180", "0", "300", "");
            base.AddParam("RSN", "10", "0", "100", "");
            base.AddParam("Sig", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before O and C are read on the next line; keep it first.
            base.DataProvider = DP;
            // Open 10 and close 12 feed the RSI a value of 11 for that bar.
            FormulaData RSI = base.RSI((base.O + base.C) / 2f, this.RSN);
            RSI.Name = "A";
            // RSI 60 in a PER1-bar range of 40 to 80 gives (60-40)/(80-40)*100 = 50; a flat RSI
            // over the window makes the divisor zero.
            FormulaData k1 = ((RSI - LLV(RSI, PER1))/ (HHV(RSI,  PER1) - LLV(RSI, PER1))) * 100f;
            k1.Name = "K1";
            FormulaData d1 = MA((RSI - LLV(RSI, PER1) )/ (HHV(RSI,PER1) - LLV(RSI, PER1)) * 100f, PER2);
            d1.Name = "D1";
            // Slow D averages the stochastic over PER2 bars and that again over PER3; the later
            // blocks repeat this with PER4 and PER5.
            FormulaData slowD1 = MA(MA((RSI - LLV(RSI, PER1))/ (HHV(RSI, PER1) - LLV(RSI, PER1)) * 100f, PER2),PER3);
            slowD1.Name = "SD1";
            slowD1.SetAttrs("Width2,ColorBlack");
            FormulaData signal1 = MA(slowD1, SIG);
            signal1.Name = "Signal1";
            signal1.SetAttrs("Width2,ColorBlue");
            FormulaData k2 = ((RSI - LLV(RSI, PER4))/ (HHV(RSI,  PER4) - LLV(RSI, PER4))) * 100f;
            k2.Name = "K2";
            FormulaData d2 = MA((RSI - LLV(RSI, PER4) )/ (HHV(RSI,PER4) - LLV(RSI, PER4)) * 100f, PER2);
            d2.Name = "D2";
            FormulaData slowD2 = MA(MA((RSI - LLV(RSI, PER4))/ (HHV(RSI, PER4) - LLV(RSI, PER4)) * 100f, PER2),PER3);
            slowD2.Name = "SD2";
            slowD2.SetAttrs("Width3,ColorBlack");
            FormulaData signal2 = MA(slowD2, SIG);
            signal2.Name = "Signal2";
            signal2.SetAttrs("Width3,ColorBlue");
            FormulaData k3 = ((RSI - LLV(RSI, PER5))/ (HHV(RSI,  PER5) - LLV(RSI, PER5))) * 100f;
            k3.Name = "K3";
            FormulaData d3 = MA((RSI - LLV(RSI, PER5) )/ (HHV(RSI,PER5) - LLV(RSI, PER5)) * 100f, PER2);
            d3.Name = "D3";
            FormulaData slowD3 = MA(MA((RSI - LLV(RSI, PER5))/ (HHV(RSI, PER5) - LLV(RSI, PER5)) * 100f, PER2),PER3);
            slowD3.Name = "SD3";
            slowD3.SetAttrs("Width4,ColorBlack");
            FormulaData signal3 = MA(slowD3, SIG);
            signal3.Name = "Signal3";
            signal3.SetAttrs("Width4,ColorBlue");
            FormulaData eightyLine = 80f;
            eightyLine.Name = "EightyLine";
            eightyLine.SetAttrs("Width2,ColorRed");
            FormulaData fiftyLine = 50f;
            fiftyLine.Name = "FiftyLine";
            fiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20f;
            twentyLine.Name = "twentyLine";
            twentyLine.SetAttrs("Width2,ColorGreen");
            // A 34-bar mean of 50 and deviation of 10 puts the band at 63.185 and 36.815; it
            // follows slowD1 only.
            FormulaData upperZone = MA(slowD1, 34f) + (1.3185 * STD(slowD1, 34f));
            upperZone.Name = "UpperZone";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(slowD1, 34f) - (1.3185 * STD(slowD1, 34f));
            lowerZone.Name = "LowerZone";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // The >= here and the < below split each comparable bar between bull and bear, with 50
            // itself counted bullish; the bull fill uses the lower of slowD1 and signal1 against
            // 50, and the bear fill the higher.
            FormulaData bullFill1 = base.FILLRGN(slowD1 >= 50f, MIN(new FormulaData[] { slowD1, signal1 }), 50f);
            bullFill1.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData bearFill1 = base.FILLRGN(slowD1 < 50f, MAX(new FormulaData[] { slowD1, signal1 }), 50f);
            bearFill1.SetAttrs("ExtendLR,Brush#33800000");
            FormulaData bullFill2 = base.FILLRGN(signal2 >= 50f, signal2, 50f);
            bullFill2.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData bearFill2 = base.FILLRGN(signal2 < 50f, signal2, 50f);
            bearFill2.SetAttrs("ExtendLR,Brush#33800000");
            FormulaData bullFill3 = base.FILLRGN(signal3 >= 50f, signal3, 50f);
            bullFill3.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData bearFill3 = base.FILLRGN(signal3 < 50f, signal3, 50f);
            bearFill3.SetAttrs("ExtendLR,Brush#33800000");
            // Strict > and < leave bars where slowD1 equals signal1 in neither cross fill.
            FormulaData bullCross = base.FILLRGN(slowD1 > signal1, slowD1, signal1);
            bullCross.SetAttrs("Brush#66008000");
            FormulaData bearCross = base.FILLRGN(slowD1 < signal1, slowD1, signal1);
            bearCross.SetAttrs("Brush#66800000");
            return new FormulaPackage(new FormulaData[] { slowD1, signal1, signal2, signal3, eightyLine, fiftyLine, twentyLine, upperZone, lowerZone, bullFill1, bearFill1, bullFill2, bearFill2, bullFill3, bearFill3, bullCross, bearCross });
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
