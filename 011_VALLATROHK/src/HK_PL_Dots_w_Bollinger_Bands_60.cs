/*
 * Draws the lagged 60-bar typical-price average MD as separate rising and falling segments and
 * wraps it in standard-deviation bands at widths P and P2. It shades three zones inside the outer
 * band. It also adds the lagged 15-bar WD line, the 3-bar DD line and a fill between DD and its
 * previous value. Band levels feed the zone fills, and most lines have their labels hidden before
 * the package is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PL_Dots_w_Bollinger_Bands_60 : FormulaBase
    {
        /// <summary>
        /// Multipliers of the 60-bar standard deviation for the inner (P) and outer (P2) bands.
        /// </summary>
        public double P;
        public double P2;
        public HK_PL_Dots_w_Bollinger_Bands_60()
        {
            // Registered with defaults 1 and 2 and bounds of 0 and 100.
            AddParam("P", "1", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("P2", "2", "0", "100", "", FormulaParamType.DEFAULT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorGray");
            // NaN where the condition fails leaves gaps, so MD_up and MD_Dn together trace MD with
            // each bar in exactly one of them; a flat bar counts as rising.
            FormulaData MD_up = IF(MD >= REF(MD, 1), MD, double.NaN);
            MD_up.Name = "MD_up";
            MD_up.SetAttrs("Width3,ColorCyan,Partline");
            FormulaData MD_Dn = IF(MD < REF(MD, 1), MD, double.NaN);
            MD_Dn.Name = "MD_Dn";
            MD_Dn.SetAttrs("Width3,ColorBlue,Partline");
            // STDP of the close over 60 bars is not lagged like MD. With MD 100, deviation 5, P 1
            // and P2 2, the bands are 95–105 and 90–110.
            FormulaData HH = MD + P * STDP(CLOSE, 60);
            HH.Name = "HH";
            HH.SetAttrs("width2,colorBlack");
            FormulaData LL = MD - P * STDP(CLOSE, 60);
            LL.Name = "LL";
            LL.SetAttrs("width2,colorBlack");
            FormulaData HH2 = MD + P2 * STDP(CLOSE, 60);
            HH2.Name = "HH2";
            HH2.SetAttrs("width2,colorBlack");
            FormulaData LL2 = MD - P2 * STDP(CLOSE, 60);
            LL2.Name = "LL2";
            LL2.SetAttrs("width2,colorBlack");
            FormulaData Height = HH2 - LL2;
            Height.Name = "Height";
            // Levels sit at 30%, 50% and 70% of the outer band. In the example, Height is 20,
            // which gives A3 96, A5 100 and A7 104; A5 always equals MD because the band is
            // symmetric.
            FormulaData A3 = LL2 + Height * 0.30;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorGreen");
            FormulaData A5 = LL2 + Height * 0.50;
            A5.Name = "A5";
            A5.SetAttrs("Width=,ColorBlue");
            FormulaData A7 = LL2 + Height * 0.70;
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGreen");
            // A condition of 1 fills every bar: the top zone runs from HH2 to A7, the middle from
            // A3 to A7 and the bottom from A3 to LL2.
            FormulaData Fill1 = FILLRGN(1, HH2, A7);
            Fill1.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData Fill2 = FILLRGN(1, A3, A7);
            Fill2.SetAttrs("ExtendLR,Brush#20FFFF00");
            FormulaData Fill3 = FILLRGN(1, A3, LL2);
            Fill3.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorGray");
            FormulaData WD_up = IF(WD >= REF(WD, 1), WD, double.NaN);
            WD_up.Name = "WD_up";
            WD_up.SetAttrs("Width3,ColorRed,Partline");
            FormulaData WD_Dn = IF(WD < REF(WD, 1), WD, double.NaN);
            WD_Dn.Name = "WD_Dn";
            WD_Dn.SetAttrs("Width3,ColorDarkRed,Partline");
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorLime");
            // DD shifted one more bar back, used as the baseline for the stick fills.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData Con1 = IF(CLOSE >= DD, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(CLOSE >= WD, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(CLOSE >= MD, 1, -1);
            Con3.Name = "Con3";
            FormulaData TC = Con1 + Con2 + Con3;
            TC.Name = "TC";
            // Fills between DD and its prior value, with one brush when DD holds or rises and
            // another when it falls, so each bar shows a stick as tall as DD's change.
            FormulaData COLORSTICK2 = FILLRGN(DD >= DD1, DD, DD1);
            COLORSTICK2.SetAttrs("Brush#FF7FFF00");
            FormulaData COLORSTICK3 = FILLRGN(DD < DD1, DD, DD1);
            COLORSTICK3.SetAttrs("Brush#FF228822");
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HH2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A7, false);
            SETTEXTVISIBLE(MD, false);
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            return new FormulaPackage(new FormulaData[] { MD, MD_up, MD_Dn, HH, LL, HH2, LL2, Fill1, Fill2, Fill3, WD, WD_up, WD_Dn, DD, DD1, COLORSTICK2, COLORSTICK3 }, "");
        }
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
