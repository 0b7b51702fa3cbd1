/*
 * Plots three moving averages of typical price on the price chart, each coloured by slope, with
 * shaded gaps between them and eight volatility bands around the slowest one. MD, WD and DD
 * average (H+L+C)/3 over 60, 15 and 3 bars, lagged by one bar. DD1 lags DD by one more bar. The
 * Up/Dn pairs split each line by slope into two coloured series. The fills show which average lies
 * above which, and bands at fixed ATR multiples above and below MD are shaded zone by zone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_w_ATR_Bands : FormulaBase
    {
        public HK_PL_Dots_w_ATR_Bands() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(..., 1) takes each average from the previous bar, so the current bar's own
            // prices do not move MD, WD or DD.
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1); MD.Name = "MD";
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD";
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD";
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
            // Each pair holds the line on bars where it did not fall since the prior bar and NaN
            // on the rest. The partline style then draws only the non-NaN parts, so the two halves
            // join into one line that changes colour with slope.
            FormulaData MDup = IF(MD >= REF(MD, 1), MD, double.NaN); MDup.Name = "MDup"; MDup.SetAttrs("colorCyan,partline,width3");
            FormulaData MDdn = IF(MD < REF(MD, 1), MD, double.NaN); MDdn.Name = "MDdn"; MDdn.SetAttrs("colorBlue,partline,width3");
            FormulaData WDup = IF(WD >= REF(WD, 1), WD, double.NaN); WDup.Name = "WDup"; WDup.SetAttrs("colorRed,partline,width3");
            FormulaData WDdn = IF(WD < REF(WD, 1), WD, double.NaN); WDdn.Name = "WDdn"; WDdn.SetAttrs("colorDarkRed,partline,width3");
            FormulaData DDup = IF(DD >= REF(DD, 1), DD, double.NaN); DDup.Name = "DDup"; DDup.SetAttrs("colorLime,partline,width3");
            FormulaData DDdn = IF(DD < REF(DD, 1), DD, double.NaN); DDdn.Name = "DDdn"; DDdn.SetAttrs("colorGreen,partline,width3");
            // These two compare DD1 with its previous value but plot DD's values, so DD is
            // recoloured by the slope of the one-bar-older line.
            FormulaData DD1up = IF(DD1 >= REF(DD1, 1), DD, double.NaN); DD1up.Name = "DD1up"; DD1up.SetAttrs("colorLime,partline,width3");
            FormulaData DD1dn = IF(DD1 < REF(DD1, 1), DD, double.NaN); DD1dn.Name = "DD1dn"; DD1dn.SetAttrs("colorGreen,partline,width3");
            // Hides the value text for each slope series.
            SETTEXTVISIBLE(MDup, false);
            SETTEXTVISIBLE(MDdn, false);
            SETTEXTVISIBLE(WDup, false);
            SETTEXTVISIBLE(WDdn, false);
            SETTEXTVISIBLE(DDup, false);
            SETTEXTVISIBLE(DDdn, false);
            SETTEXTVISIBLE(DD1up, false);
            SETTEXTVISIBLE(DD1dn, false);
            // DDmx/DDmn bound the short pair DD and DD1; Mx/Mn also take in WD, so they cover all
            // three faster lines.
            FormulaData DDmx = MAX(DD, DD1); DDmx.Name = "DDmx";
            FormulaData DDmn = MIN(DD, DD1); DDmn.Name = "DDmn";
            FormulaData Mx = MAX(DDmx, WD); Mx.Name = "Mx";
            FormulaData Mn = MIN(DDmn, WD); Mn.Name = "Mn";
            // Shades the gap between DD and DD1, with one brush when DD is at or above DD1 and
            // another when it is below.
            FormulaData Sub2Up = FILLRGN(DD >= DD1, DD, DD1); Sub2Up.SetAttrs("Brush#807FFF00");
            FormulaData Sub2Dn = FILLRGN(DD < DD1, DD, DD1); Sub2Dn.SetAttrs("Brush#90008000");
            // When DD is at or above WD, the fill runs from the lower of DD/DD1 down to WD.
            // Otherwise it runs from the higher of the two up to WD, shading the space between the
            // short pair and the 15-bar line.
            FormulaData Sub1Up = FILLRGN(DD >= WD, DDmn, WD); Sub1Up.SetAttrs("Brush#10FF0000");
            FormulaData Sub1Dn = FILLRGN(DD < WD, DDmx, WD); Sub1Dn.SetAttrs("Brush#35FF0000");
            // MD is shaded only when all three faster lines sit on the same side of it: Mn above
            // MD or Mx below it. Bars where they straddle MD get no main fill.
            FormulaData Main1Up = FILLRGN(Mn > MD, Mn, MD); Main1Up.SetAttrs("Brush#100000FF");
            FormulaData Main1Dn = FILLRGN(Mx < MD, Mx, MD); Main1Dn.SetAttrs("Brush#350000FF");
            // TR is the 60-bar average of the 10-bar ATR, the same length as MD's window, so the
            // bands widen and narrow slowly.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // For example, with MD=100 and TR=2, the upper bands are 103.236, 105.236, 108.5 and
            // 113.7, and the lower ones mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = MD + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("colorViolet"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = MD + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = MD + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = MD + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB1, false);
            FormulaData LB1 = MD - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = MD - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = MD - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = MD - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB4, false);
            // Each zone shades between two neighbouring bands, starting from MD outward, so zones
            // 1 to 4 fill the gaps MD–B1, B1–B2, B2–B3 and B3–B4 on each side. Up and Dn zones at
            // the same level share one brush.
            FormulaData Zone1Up = FILLRGN(MD, MD, UB1); Zone1Up.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData Zone2Up = FILLRGN(UB1, UB1, UB2); Zone2Up.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Zone3Up = FILLRGN(UB2, UB2, UB3); Zone3Up.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData Zone4Up = FILLRGN(UB3, UB3, UB4); Zone4Up.SetAttrs("ExtendLR,Brush#2087CEFA");
            FormulaData Zone1Dn = FILLRGN(MD, MD, LB1); Zone1Dn.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData Zone2Dn = FILLRGN(LB1, LB1, LB2); Zone2Dn.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Zone3Dn = FILLRGN(LB2, LB2, LB3); Zone3Dn.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData Zone4Dn = FILLRGN(LB3, LB3, LB4); Zone4Dn.SetAttrs("ExtendLR,Brush#2087CEFA");
            // Slope lines come first, then the average fills, then the bands and their zones.
            return new FormulaPackage(new FormulaData[] { MDup, MDdn, WDup, WDdn, DDup, DDdn, DD1up, DD1dn, Sub2Up, Sub2Dn, Sub1Up, Sub1Dn, Main1Up, Main1Dn, UB4, UB3, UB2, UB1, LB1, LB2, LB3, LB4, Zone1Up, Zone2Up, Zone3Up, Zone4Up, Zone1Dn, Zone2Dn, Zone3Dn, Zone4Dn }, "");
        }
        public override string LongName
        {
            get { return "Plot_on_Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
