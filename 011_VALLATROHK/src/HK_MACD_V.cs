/*
 * Computes a MACD variant where the gap between a fast and a slow EMA of the close is scaled by
 * ATR and expressed as a percentage, then smoothed into a signal line. The histogram is that line
 * minus its signal. Fixed levels at +150 and -150 frame the plot. Shaded regions mark which of the
 * two lines is on top, and stronger shading marks bars where both lines sit beyond a level.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MACD_V : FormulaBase
    {
        public double FAST_LEN;
        public double SLOW_LEN;
        public double SIGNAL_LEN;
        public double ATR_LEN;

        public HK_MACD_V() : base()
        {
            // Each parameter is registered with its name, default, minimum and maximum, so lengths
            // default to 12, 26, 9 and 26 within 0 to 100.
            base.AddParam("Fast_Len", "12", "0", "100", "", FormulaParamType.INT);
            base.AddParam("Slow_Len", "26", "0", "100", "", FormulaParamType.INT);
            base.AddParam("Signal_Len", "9", "0", "100", "", FormulaParamType.INT);
            base.AddParam("ATR_Len", "26", "0", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            var fast_ema = EMA(CLOSE, FAST_LEN);
            fast_ema.Name = "fast_ema";
            var slow_ema = EMA(CLOSE, SLOW_LEN);
            slow_ema.Name = "slow_ema";
            var VATR = ATR(ATR_LEN);
            VATR.Name = "VATR";
            // Example: fast EMA 105, slow EMA 103 and ATR 4 give (2 / 4) * 100 = 50.
            var D = (fast_ema - slow_ema) / VATR * 100;
            D.Name = "D";
            D.SetAttrs("width2,ColorBlue");
            var DS = EMA(D, SIGNAL_LEN);
            DS.Name = "DS";
            DS.SetAttrs("Width2,ColorOrange");
            var hist = D - DS;
            hist.Name = "hist";
            hist.SetAttrs("Colorstick");
            // Per bar, the larger and smaller of D and DS; they let the band fills test that both
            // lines cross a level.
            var Mmx = MAX(D, DS);
            Mmx.Name = "Mmx";
            var Mmn = MIN(D, DS);
            Mmn.Name = "Mmn";
            FormulaData UpperBand = 150d;
            UpperBand.Name = "UpperBand";
            UpperBand.SetAttrs("width2,ColorRed");
            FormulaData LowerBand = -150d;
            LowerBand.Name = "LowerBand";
            LowerBand.SetAttrs("width2,ColorGreen");
            // Bars where D equals DS satisfy neither condition, so neither of the first two fills
            // shades them.
            var Region1 = FILLRGN(D > DS, D, DS);
            Region1.SetAttrs("Brush#3000FFFF");
            var Region2 = FILLRGN(D < DS, D, DS);
            Region2.SetAttrs("Brush#30FF4500");
            // Shades only bars where even the lower line is above 150, spanning from that line
            // down to the band.
            var Region3 = FILLRGN(Mmn > UpperBand, Mmn, UpperBand);
            Region3.SetAttrs("Brush#70FF0000");
            var Region4 = FILLRGN(Mmx < LowerBand, Mmx, LowerBand);
            Region4.SetAttrs("Brush#7000FF00");

            return new FormulaPackage(new FormulaData[] {D, DS, hist, UpperBand, LowerBand, Region1, Region2, Region3, Region4}, "");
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
