/*
 * Classifies each bar's low into one of ten zones. The zones come from bands around a 60-bar
 * average of the bar midpoint (O+H+L+C)/4. Run builds one smoothed volatility width from ATR and
 * places four bands above and four below the centre at fixed multiples of it. It then tests L
 * against those bands from the lowest upward. Only the resulting level series is returned.
 */
namespace VALLATRO.HK
{
    //Adding an attribute to the class to specify the category of the function
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_ATR_Bands_Buy_Level : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_ATR_Bands_Buy_Level()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            //Necessary to provide access to the parent variables and methods
            DataProvider = DP;
            // Per-bar average of open, high, low and close, so the centre line follows this blend
            // rather than the close alone.
            var Cln = (O + H + L + C) / 4;
            Cln.Name = "Price";
            var Base = MA(Cln, 60);
            Base.Name = "Base";
            // Width unit is 1.3 times a 10-bar ATR, smoothed over 60 bars on the next step; every
            // band distance scales with this single series.
            var Amplifier = 1.3 * ATR(10);
            Amplifier.Name = "A";
            var TrueRange = MA(Amplifier, 60);
            TrueRange.Name = "TR";
            // The multipliers 1.618, 2.618, 4.25 and 6.85 rise in order. With a non-negative width
            // the bands stay ordered LB4 <= LB3 <= LB2 <= LB1 <= Cen <= UB1 <= UB2 <= UB3 <= UB4,
            // which the level test below relies on.
            var UB4 = Base + 6.85 * TrueRange;
            UB4.Name = "UB4";
            UB4.SetAttrs("pointdot,colorViolet");
            SETTEXTVISIBLE(false);
            var UB3 = Base + 4.25 * TrueRange;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var UB2 = Base + 2.618 * TrueRange;
            UB2.Name = "UB2";
            UB2.SetAttrs("Pointdot,ColorViolet");
            SETTEXTVISIBLE(false);
            var UB1 = Base + 1.618 * TrueRange;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(false);
            var LB1 = Base - 1.618 * TrueRange;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var LB2 = Base - 2.618 * TrueRange;
            LB2.Name = "LB2";
            LB2.SetAttrs("Pointdot,ColorViolet");
            SETTEXTVISIBLE(false);
            var LB3 = Base - 4.25 * TrueRange;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var LB4 = Base - 6.85 * TrueRange;
            LB4.Name = "LB4";
            LB4.SetAttrs("Pointdot,ColorViolet");
            SETTEXTVISIBLE(false);
            // The lowest band is tested first, so the first comparison that holds names the zone.
            // For example, with Base 100 and width 2, LB1 is 96.764, so L = 98 fails the four
            // lower tests and returns 5. Comparisons are strict, so a low exactly on a band counts
            // in the zone above it, and L at or above UB4 gives 10. A zero width makes every band
            // equal Base, leaving only 1 or 10.
            var CurHKLevelBuy = IF(L < LB4, 1, IF(L < LB3, 2, IF(L < LB2, 3, IF(L < LB1, 4, IF(L < Cen, 5, IF(L < UB1, 6, IF(L < UB2, 7, IF(L < UB3, 8, IF(L < UB4, 9, 10)))))))));
            CurHKLevelBuy.Name = "CurrentLevelBuy";
            CurHKLevelBuy.SetAttrs("Width2,ColorGreen");
            // Callers receive one series whose values run from 1 to 10.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{CurHKLevelBuy});
        }
        public override string LongName
        {
            get
            {
                return "Current Buy Level";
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
