/*
 * Reduces a slowed stochastic RSI to one event series: the RSI of the open/close midpoint is
 * rescaled over PER1 bars to 0 to 100 and averaged twice, a signal line averages that slow line
 * over SIG bars, and Run returns CROSSBELOW of the slow line against the signal.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using System.Timers;
    [UserCategory("HK")]
    public class HK_StochRSI_Slow_D_XBS : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double PER3;
        public double RSN;
        public double SIG;

        public HK_StochRSI_Slow_D_XBS()
        {
            // Defaults are 14 for the lookback and RSI length and 3 for both smoothings and the
            // signal length; Run reads them through the matching fields.
            base.AddParam("Per1", "14", "0", "100", "");
            base.AddParam("Per2", "3", "0", "100", "");
            base.AddParam("Per3", "3", "0", "100", "");
            base.AddParam("RSN", "14", "0", "100", "");
            base.AddParam("Sig", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Kept ahead of the O and C reads.
            base.DataProvider = DP;
            FormulaData RSI = base.RSI((base.O + base.C) / 2f, this.RSN);
            RSI.Name = "A";
            // RSI 50 in a PER1-bar range of 30 to 80 gives 40; a flat window leaves a zero
            // divisor.
            FormulaData k = ((RSI - LLV(RSI, PER1))/ (HHV(RSI,  PER1) - LLV(RSI, PER1))) * 100f;
            k.Name = "K";
            FormulaData d = MA((RSI - LLV(RSI, PER1) )/ (HHV(RSI,PER1) - LLV(RSI, PER1)) * 100f, PER2);
            d.Name = "D";
            FormulaData slowD = MA(MA((RSI - LLV(RSI, PER1))/ (HHV(RSI, PER1) - LLV(RSI, PER1)) * 100f, PER2),PER3);
            slowD.Name = "SD";
            slowD.SetAttrs("Width2,ColorBlack");
            // With SIG 3 the signal is the mean of the last three slowD values, e.g. 60, 54 and 48
            // give 54, so it trails slowD.
            FormulaData signal = MA(slowD, SIG);
            signal.Name = "Signal";
            signal.SetAttrs("Width2,ColorBlue");
            FormulaData eightyLine = 80f;
            eightyLine.Name = "EightyLine";
            eightyLine.SetAttrs("ColorRed");
            FormulaData fiftyLine = 50f;
            fiftyLine.Name = "FiftyLine";
            fiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20f;
            twentyLine.Name = "twentyLine";
            twentyLine.SetAttrs("ColorGreen");
            FormulaData upperZone = MA(slowD, 34f) + (1.3185 * STD(slowD, 34f));
            upperZone.Name = "UpperZone";
            upperZone.SetAttrs("Width2,ColorViolet");
            FormulaData lowerZone = MA(slowD, 34f) - (1.3185 * STD(slowD, 34f));
            lowerZone.Name = "LowerZone";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // Both arguments move each bar, unlike a fixed-level test; the result, named Event, is
            // all that Run returns.
            FormulaData res = CROSSBELOW(slowD,signal);
            res.Name = "Event";
            res.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { res });
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
