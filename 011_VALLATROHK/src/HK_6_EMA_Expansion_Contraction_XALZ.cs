/*
 * Derives an oscillator XP from the open-close midpoint as the sum of five chained EMA spreads. A
 * lower band LZ is set below the N6-bar moving average of XP by a fixed multiple of XP's N6-bar
 * standard deviation. Run sets the data provider before any price series is touched, and it
 * computes every series in one pass. Only Event is returned, marking bars where XP crosses above
 * LZ. The six integer parameters are the EMA periods, and N6 also sets the band window.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_EMA_Expansion_Contraction_XALZ : FormulaBase
    {
        public double N1, N2, N3, N4, N5, N6;

        public HK_6_EMA_Expansion_Contraction_XALZ()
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

            // The five spreads telescope, so XP reduces to EMA(D0, N1) − EMA(D0, N6); by default
            // that is EMA 3 minus EMA 18.
            FormulaData D1 = EMA(D0, N1) - EMA(D0, N2); D1.Name = "D1";
            FormulaData D2 = EMA(D0, N2) - EMA(D0, N3); D2.Name = "D2";
            FormulaData D3 = EMA(D0, N3) - EMA(D0, N4); D3.Name = "D3";
            FormulaData D4 = EMA(D0, N4) - EMA(D0, N5); D4.Name = "D4";
            FormulaData D5 = EMA(D0, N5) - EMA(D0, N6); D5.Name = "D5";

            FormulaData XP = D1 + D2 + D3 + D4 + D5; XP.Name = "XP"; XP.SetAttrs("ColorStick");

            // UZ and LZ sit symmetrically around the mean of XP. For example, a mean of 0.5 and a
            // deviation of 1.0 give UZ = 1.8185 and LZ = −0.8185.
            FormulaData UZ = MA(XP, N6) + 1.3185 * STD(XP, N6); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorBlack");

            FormulaData LZ = MA(XP, N6) - 1.3185 * STD(XP, N6); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorBlack");

            FormulaData Con1 = XP >= 0; Con1.Name = "Con1";
            FormulaData Con2 = XP < 0; Con2.Name = "Con2";
            FormulaData Con3 = XP > REF(XP, 1); Con3.Name = "Con3";
            FormulaData Con4 = XP < REF(XP, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData S1 = MA(XP, 2); S1.Name = "Signal"; S1.SetAttrs("width2,ColorBlue");

            // The cross fires on the bar where XP moves from at or below the lower band to above
            // it, so Event is tied to the band's N6-bar window as well as to XP.
            FormulaData Event = CROSSABOVE(XP, LZ); Event.Name = "Event"; Event.SetAttrs("Width2,ColorBlue");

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
