/*
 * Marks the first bar of each run in which a combined EMA spread XP is below zero and falling. XP
 * adds the gaps between six EMAs of the bar's open-close midpoint. The sign of XP and its change
 * from the previous bar sort each bar into four 0/1 flags. Event fires when the BearFall flag
 * switches from 0 to 1. Run returns Event alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_EMA_Expansion_Contraction_BearFall : FormulaBase
    {
        /// <summary>
        /// These fields share the AddParam names, and Run reads them as the six EMA periods.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;

        public HK_6_EMA_Expansion_Contraction_BearFall()
            : base()
        {
            this.AddParam("N1", "3", "0", "100", "", FormulaParamType.INT);
            this.AddParam("N2", "6", "0", "200", "", FormulaParamType.INT);
            this.AddParam("N3", "9", "0", "300", "", FormulaParamType.INT);
            this.AddParam("N4", "12", "0", "400", "", FormulaParamType.INT);
            this.AddParam("N5", "15", "0", "500", "", FormulaParamType.INT);
            this.AddParam("N6", "18", "0", "600", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData D0 = (O + C) / 2;
            D0.Name = "D0";
            FormulaData D1 = EMA(D0, N1) - EMA(D0, N2);
            D1.Name = "D1";
            FormulaData D2 = EMA(D0, N2) - EMA(D0, N3);
            D2.Name = "D2";
            FormulaData D3 = EMA(D0, N3) - EMA(D0, N4);
            D3.Name = "D3";
            FormulaData D4 = EMA(D0, N4) - EMA(D0, N5);
            D4.Name = "D4";
            FormulaData D5 = EMA(D0, N5) - EMA(D0, N6);
            D5.Name = "D5";
            // The five differences telescope, so XP equals EMA(D0, N1) minus EMA(D0, N6). With the
            // listed periods 3 and 18, XP is the gap between the shortest and the longest average.
            FormulaData XP = D1 + D2 + D3 + D4 + D5;
            XP.Name = "XP";
            XP.SetAttrs("ColorStick");
            // UZ and LZ sit 1.3185 standard deviations of XP above and below XP's N6-bar average,
            // so they widen as XP becomes more volatile.
            FormulaData UZ = MA(XP, N6) + 1.3185 * STD(XP, N6);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorBlack");
            FormulaData LZ = MA(XP, N6) - 1.3185 * STD(XP, N6);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorBlack");
            // An XP of exactly 0 counts under Con1, so Con1 and Con2 split every bar by sign.
            FormulaData Con1 = (XP >= 0);
            Con1.Name = "Con1";
            FormulaData Con2 = (XP < 0);
            Con2.Name = "Con2";
            // When XP is unchanged from the previous bar, neither Con3 nor Con4 is set, and all
            // four flags are 0 on that bar.
            FormulaData Con3 = (XP > REF(XP, 1));
            Con3.Name = "Con3";
            FormulaData Con4 = (XP < REF(XP, 1));
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            // BearFall needs both a negative XP and a drop from the previous bar.
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal = MA(XP, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            // BearFall is only 0 or 1, so crossing 0.5 happens only on a 0-to-1 step. Example: XP
            // of 1, -1, -2 fires at -1 and not again at -2.
            FormulaData Event = CROSSABOVE(BearFall,0.5);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region abstract methods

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

        #endregion abstract methods
    }
}
