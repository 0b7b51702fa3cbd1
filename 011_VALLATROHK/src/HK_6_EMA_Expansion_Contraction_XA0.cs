/*
 * Builds an oscillator XP from the midpoint of open and close by summing five spreads between EMAs
 * with increasing periods, then derives sign and slope flags and two bands from it. Run stores the
 * data provider first, because the O and C series depend on it. All series are evaluated, but the
 * package carries only Event, which marks where XP crosses above zero. The six integer parameters
 * give the EMA periods, and N6 also sets the band window.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_EMA_Expansion_Contraction_XA0 : FormulaBase
    {
        public double N1, N2, N3, N4, N5, N6;

        public HK_6_EMA_Expansion_Contraction_XA0()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "6", "0", "200", "", FormulaParamType.Integer);
            AddParam("N3", "9", "0", "300", "", FormulaParamType.Integer);
            AddParam("N4", "12", "0", "400", "", FormulaParamType.Integer);
            AddParam("N5", "15", "0", "500", "", FormulaParamType.Integer);
            AddParam("N6", "18", "0", "600", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData D0 = (O + C) / 2; D0.Name = "D0";

            // The inner EMAs cancel in the sum, leaving XP = EMA(D0, N1) − EMA(D0, N6), which with
            // the defaults is EMA 3 minus EMA 18.
            FormulaData D1 = EMA(D0, N1) - EMA(D0, N2); D1.Name = "D1";
            FormulaData D2 = EMA(D0, N2) - EMA(D0, N3); D2.Name = "D2";
            FormulaData D3 = EMA(D0, N3) - EMA(D0, N4); D3.Name = "D3";
            FormulaData D4 = EMA(D0, N4) - EMA(D0, N5); D4.Name = "D4";
            FormulaData D5 = EMA(D0, N5) - EMA(D0, N6); D5.Name = "D5";

            FormulaData XP = D1 + D2 + D3 + D4 + D5; XP.Name = "XP"; XP.SetAttrs("ColorStick");

            FormulaData UZ = MA(XP, N6) + 1.3185 * STD(XP, N6); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorBlack");

            FormulaData LZ = MA(XP, N6) - 1.3185 * STD(XP, N6); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorBlack");

            // The sign split puts an XP of exactly 0 on the positive side. Con3 and Con4 are both
            // false when XP repeats its previous value.
            FormulaData Con1 = XP >= 0; Con1.Name = "Con1";
            FormulaData Con2 = XP < 0; Con2.Name = "Con2";
            FormulaData Con3 = XP > REF(XP, 1); Con3.Name = "Con3";
            FormulaData Con4 = XP < REF(XP, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData S1 = MA(XP, 2); S1.Name = "Signal"; S1.SetAttrs("width2,ColorBlue");

            // XP is the fast EMA minus the slow EMA, so crossing zero marks the bar where the
            // N1-period EMA moves above the N6-period EMA, e.g. XP going from −0.3 to 0.2.
            FormulaData Event = CROSSABOVE(XP, 0); Event.Name = "Event"; Event.SetAttrs("Width2,ColorOrange");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
