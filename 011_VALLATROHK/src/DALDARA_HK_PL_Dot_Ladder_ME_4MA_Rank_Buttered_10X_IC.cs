/*
 * Builds one chart study from bar prices: a fixed set of lines and bands, plus coloured copies of
 * the price bars whose rule the DALDARA parameter selects. Run works on whole series in a single
 * pass. It builds typical-price averages with percentage bands around the 60-bar one, Tenkan,
 * Kijun and Senkou lines with filled regions, twenty-two Butterworth filters ranked in ten
 * overlapping groups, and buy and sell pressure ratios over ten windows. Each mode's conditions
 * feed the AA series, which Run returns with the lines in one FormulaPackage. The constructor
 * registers the six parameters that the upper-case fields hold.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and overrides Run, LongName and Description, and the attribute tags
    /// it with the HK category. Besides the DataProvider that Run assigns, the only state is the
    /// six public parameter fields. Every series is a local of Run, so nothing computed in one call
    /// carries over to the next.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_PL_Dot_Ladder_ME_4MA_Rank_Buttered_10X_IC : FormulaBase
    {
    /// <summary>
    /// Bar window for the highest high and lowest low whose midpoint forms Tenkan. With the default
    /// 9, a bar whose last nine highs peak at 105 and whose lows bottom at 95 gets a Tenkan of 100.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Used three ways in Run: as the Kijun window, doubled as the SenkouB window (52 at the
    /// default 26), and as the number of bars by which REF shifts both Senkou lines back.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// Selects the form of every pressure series, and Run compares it with exactly 1.0. At 1, buy
    /// pressure is the close above the n-bar lowest low and sell pressure is the n-bar highest high
    /// above the close. Any other value, such as 2, compares this bar's low or high with the
    /// extreme of the n bars before it.
    /// </summary>
    public double TYPE;
    /// <summary>
    /// Bar count of the SMA that averages each of the twenty buy and sell pressure series; each
    /// ratio divides a bar's pressure by twice that average.
    /// </summary>
    public double LENGTH;
    /// <summary>
    /// Run reads this only through exact equality tests against whole numbers, so a fractional
    /// value such as 2.5 matches no branch and no coloured bars are drawn.
    /// </summary>
    public double DALDARA;
    /// <summary>
    /// Step, as a fraction of MD, between neighbouring percentage bands: band k sits at MD times 1
    /// plus or minus k times PCT, so at 0.02 the first pair lies at 1.02 and 0.98 of MD.
    /// </summary>
    public double PCT;
    /// <summary>
    /// Registers the six user inputs. In each call the three numeric strings give the default and
    /// then the lower and upper bound, as the DALDARA call and its comment show with 1, 0 and 24.
    /// Each name matches one of the fields above apart from letter case.
    /// </summary>
    public DALDARA_HK_PL_Dot_Ladder_ME_4MA_Rank_Buttered_10X_IC()
    {
        // Defaults to 9 within 0 to 100. It sets only the Tenkan window, and through Tenkan it
        // also moves SenkouA and the band that DALDARA 24 tests the close against.
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
        // Defaults to 26 within 0 to 200. Because SenkouB looks back over twice this window and is
        // then shifted by it again, the oldest bar it reaches is 3 times this value minus 1 bars
        // back: 77 at the default and 599 at 200.
        AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.DOUBLE);
        // Bounded to 1 and 2. Run tests only for 1.0, so 2 selects the prior-bar extreme form of
        // all twenty pressure series.
        AddParam("Type", "1", "1", "2", "", FormulaParamType.DOUBLE);
        AddParam("Length", "150", "100", "200", "", FormulaParamType.DOUBLE);
        // DALDARA picks which group of coloured price bars is drawn. Values 1 to 10 use pressure
        // windows of 5 to 50 bars. 11 and 12 use the weighted and plain averages of the ten ranks.
        // 13 to 22 use one rank group each. 23 uses the pivot band and 24 the Tenkan/Kijun pair.
        // DALDARA 0 draws no coloured bars at all.
        AddParam("DALDARA", "1", "0", "24", "", FormulaParamType.DOUBLE);
        // PCT defaults to 0.02, which places the twentieth bands at 1.4 and 0.6 times MD. At the
        // lower bound 0.005 they sit at 1.1 and 0.9 times MD.
        AddParam("PCT", "0.02", "0.005", "0.1", "", FormulaParamType.DOUBLE);
    }
    /// <summary>
    /// Every local here is a whole series rather than one number, and arithmetic, comparisons and
    /// IF act bar by bar. The long ordering tests mix &amp; and | without brackets and rely on C#
    /// precedence, where comparison binds tighter than &amp; and &amp; tighter than |. So a &amp; b
    /// &amp; c | d &amp; e &amp; f reads as two three-way conjunctions joined by an or.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Stores the provider on the base class before any price series such as H, L, C, OPEN or
        // STOCK is touched below.
        DataProvider = DP;
        // MD, WD and DD are MA values of the typical price (H+L+C)/3 over 60, 15 and 3 bars, each
        // shifted by REF(…, 1). On bar t each line therefore holds the average that ends at bar
        // t−1, and the current bar never enters its own value.
        var MD = REF(MA((H + L + C) / 3.0, 60.0), 1.0); MD.Name = "MD"; MD.SetAttrs("width3,ColorBlue");
        var WD = REF(MA((H + L + C) / 3.0, 15.0), 1.0); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
        // DD, the 3-bar line, is the one the pivot band and the DD fills are built from. WD is
        // only plotted and feeds no condition.
        var DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0); DD.Name = "DD"; DD.SetAttrs("Width3,ColorLime");
        // DD1 is DD one bar further back, that is, the 3-bar average ending at bar t−2. DD against
        // DD1 therefore shows whether that short average rose over the last step.
        var DD1 = REF(DD, 1.0); DD1.Name = "DD1"; DD1.SetAttrs("Width3,ColorDarkGreen");
        // The two fills split every bar on which both lines have values. The >= test puts a flat
        // step, where DD equals DD1, into this region, and the strict < of the next fill takes
        // only falls, so each such bar is filled exactly once.
        var MagentaMotion = FILLRGN(DD >= DD1, DD, DD1); MagentaMotion.SetAttrs("Brush#FF7FFF00");
        var GoldMotion = FILLRGN(DD < DD1, DD, DD1); GoldMotion.SetAttrs("Brush#FF228822");
        // The upper and lower of DD and DD1 form the pivot band for DALDARA 23. They are taken
        // here while DD1 still holds the lagged average. Moving these lines below the reassignment
        // of DD1 would build the band from DD and the period-10 Butterworth filter instead.
        var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
        var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
        // Forty bands at MD times 1 plus or minus k·PCT for k from 1 to 20, upper ones gray and
        // lower ones orange. With MD at 200 and PCT 0.02, MDp1 is 204, MDn1 is 196, MDp20 is 280
        // and MDn20 is 120.
        var MDp1 = MD * (1.0 + PCT); MDp1.Name = "MDp1"; MDp1.SetAttrs("ColorGray");
        var MDn1 = MD * (1.0 - PCT); MDn1.Name = "MDn1"; MDn1.SetAttrs("ColorOrange");
        var MDp2 = MD * (1.0 + 2.0 * PCT); MDp2.Name = "MDp2"; MDp2.SetAttrs(" ColorGray");
        var MDn2 = MD * (1.0 - 2.0 * PCT); MDn2.Name = "MDn2"; MDn2.SetAttrs(" ColorOrange");
        var MDp3 = MD * (1.0 + 3.0 * PCT); MDp3.Name = "MDp3"; MDp3.SetAttrs(" ColorGray");
        var MDn3 = MD * (1.0 - 3.0 * PCT); MDn3.Name = "MDn3"; MDn3.SetAttrs(" ColorOrange");
        var MDp4 = MD * (1.0 + 4.0 * PCT); MDp4.Name = "MDp4"; MDp4.SetAttrs(" ColorGray");
        var MDn4 = MD * (1.0 - 4.0 * PCT); MDn4.Name = "MDn4"; MDn4.SetAttrs(" ColorOrange");
        var MDp5 = MD * (1.0 + 5.0 * PCT); MDp5.Name = "MDp5"; MDp5.SetAttrs(" ColorGray");
        var MDn5 = MD * (1.0 - 5.0 * PCT); MDn5.Name = "MDn5"; MDn5.SetAttrs(" ColorOrange");
        var MDp6 = MD * (1.0 + 6.0 * PCT); MDp6.Name = "MDp6"; MDp6.SetAttrs(" ColorGray");
        var MDn6 = MD * (1.0 - 6.0 * PCT); MDn6.Name = "MDn6"; MDn6.SetAttrs(" ColorOrange");
        var MDp7 = MD * (1.0 + 7.0 * PCT); MDp7.Name = "MDp7"; MDp7.SetAttrs(" ColorGray");
        var MDn7 = MD * (1.0 - 7.0 * PCT); MDn7.Name = "MDn7"; MDn7.SetAttrs(" ColorOrange");
        var MDp8 = MD * (1.0 + 8.0 * PCT); MDp8.Name = "MDp8"; MDp8.SetAttrs(" ColorGray");
        var MDn8 = MD * (1.0 - 8.0 * PCT); MDn8.Name = "MDn8"; MDn8.SetAttrs(" ColorOrange");
        var MDp9 = MD * (1.0 + 9.0 * PCT); MDp9.Name = "MDp9"; MDp9.SetAttrs(" ColorGray");
        var MDn9 = MD * (1.0 - 9.0 * PCT); MDn9.Name = "MDn9"; MDn9.SetAttrs(" ColorOrange");
        var MDp10 = MD * (1.0 + 10.0 * PCT); MDp10.Name = "MDp10"; MDp10.SetAttrs(" ColorGray");
        var MDn10 = MD * (1.0 - 10.0 * PCT); MDn10.Name = "MDn10"; MDn10.SetAttrs(" ColorOrange");
        var MDp11 = MD * (1.0 + 11.0 * PCT); MDp11.Name = "MDp11"; MDp11.SetAttrs(" ColorGray");
        var MDn11 = MD * (1.0 - 11.0 * PCT); MDn11.Name = "MDn11"; MDn11.SetAttrs(" ColorOrange");
        var MDp12 = MD * (1.0 + 12.0 * PCT); MDp12.Name = "MDp12"; MDp12.SetAttrs(" ColorGray");
        var MDn12 = MD * (1.0 - 12.0 * PCT); MDn12.Name = "MDn12"; MDn12.SetAttrs(" ColorOrange");
        var MDp13 = MD * (1.0 + 13.0 * PCT); MDp13.Name = "MDp13"; MDp13.SetAttrs(" ColorGray");
        var MDn13 = MD * (1.0 - 13.0 * PCT); MDn13.Name = "MDn13"; MDn13.SetAttrs(" ColorOrange");
        var MDp14 = MD * (1.0 + 14.0 * PCT); MDp14.Name = "MDp14"; MDp14.SetAttrs(" ColorGray");
        var MDn14 = MD * (1.0 - 14.0 * PCT); MDn14.Name = "MDn14"; MDn14.SetAttrs(" ColorOrange");
        var MDp15 = MD * (1.0 + 15.0 * PCT); MDp15.Name = "MDp15"; MDp15.SetAttrs(" ColorGray");
        var MDn15 = MD * (1.0 - 15.0 * PCT); MDn15.Name = "MDn15"; MDn15.SetAttrs(" ColorOrange");
        var MDp16 = MD * (1.0 + 16.0 * PCT); MDp16.Name = "MDp16"; MDp16.SetAttrs(" ColorGray");
        var MDn16 = MD * (1.0 - 16.0 * PCT); MDn16.Name = "MDn16"; MDn16.SetAttrs(" ColorOrange");
        var MDp17 = MD * (1.0 + 17.0 * PCT); MDp17.Name = "MDp17"; MDp17.SetAttrs(" ColorGray");
        var MDn17 = MD * (1.0 - 17.0 * PCT); MDn17.Name = "MDn17"; MDn17.SetAttrs(" ColorOrange");
        var MDp18 = MD * (1.0 + 18.0 * PCT); MDp18.Name = "MDp18"; MDp18.SetAttrs(" ColorGray");
        var MDn18 = MD * (1.0 - 18.0 * PCT); MDn18.Name = "MDn18"; MDn18.SetAttrs(" ColorOrange");
        var MDp19 = MD * (1.0 + 19.0 * PCT); MDp19.Name = "MDp19"; MDp19.SetAttrs(" ColorGray");
        var MDn19 = MD * (1.0 - 19.0 * PCT); MDn19.Name = "MDn19"; MDn19.SetAttrs(" ColorOrange");
        var MDp20 = MD * (1.0 + 20.0 * PCT); MDp20.Name = "MDp20"; MDp20.SetAttrs(" ColorGray");
        var MDn20 = MD * (1.0 - 20.0 * PCT); MDn20.Name = "MDn20"; MDn20.SetAttrs(" ColorOrange");
        // Turns text display off for the plotted lines, one call per series. The FILLRGN regions
        // get no such call, so a new plotted line needs its own call here or beside its
        // definition.
        SETTEXTVISIBLE(MD, false);
        SETTEXTVISIBLE(WD, false);
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(MDp1, false);
        SETTEXTVISIBLE(MDn1, false);
        SETTEXTVISIBLE(MDp2, false);
        SETTEXTVISIBLE(MDn2, false);
        SETTEXTVISIBLE(MDp3, false);
        SETTEXTVISIBLE(MDn3, false);
        SETTEXTVISIBLE(MDp4, false);
        SETTEXTVISIBLE(MDn4, false);
        SETTEXTVISIBLE(MDp5, false);
        SETTEXTVISIBLE(MDn5, false);
        SETTEXTVISIBLE(MDp6, false);
        SETTEXTVISIBLE(MDn6, false);
        SETTEXTVISIBLE(MDp7, false);
        SETTEXTVISIBLE(MDn7, false);
        SETTEXTVISIBLE(MDp8, false);
        SETTEXTVISIBLE(MDn8, false);
        SETTEXTVISIBLE(MDp9, false);
        SETTEXTVISIBLE(MDn9, false);
        SETTEXTVISIBLE(MDp10, false);
        SETTEXTVISIBLE(MDn10, false);
        SETTEXTVISIBLE(MDp11, false);
        SETTEXTVISIBLE(MDn11, false);
        SETTEXTVISIBLE(MDp12, false);
        SETTEXTVISIBLE(MDn12, false);
        SETTEXTVISIBLE(MDp13, false);
        SETTEXTVISIBLE(MDn13, false);
        SETTEXTVISIBLE(MDp14, false);
        SETTEXTVISIBLE(MDn14, false);
        SETTEXTVISIBLE(MDp15, false);
        SETTEXTVISIBLE(MDn15, false);
        SETTEXTVISIBLE(MDp16, false);
        SETTEXTVISIBLE(MDn16, false);
        SETTEXTVISIBLE(MDp17, false);
        SETTEXTVISIBLE(MDn17, false);
        SETTEXTVISIBLE(MDp18, false);
        SETTEXTVISIBLE(MDn18, false);
        SETTEXTVISIBLE(MDp19, false);
        SETTEXTVISIBLE(MDn19, false);
        SETTEXTVISIBLE(MDp20, false);
        SETTEXTVISIBLE(MDn20, false);
        // Tenkan and Kijun are midpoints of the highest high and lowest low over their own
        // windows. MnTK and MxTK take the lower and upper of the two on each bar, and DALDARA 24
        // checks the close against these two lines.
        var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("Width2,ColorCyan");
        var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0; Kijun.Name = "Kijun"; Kijun.SetAttrs("Width2,ColorMagenta");
        var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
        var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
        var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
        var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
        // REF shifts both Senkou lines back by KIJUNPERIOD bars, so at the default SenkouA on each
        // bar holds the Tenkan and Kijun average computed 26 bars earlier.
        var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("Width2,colorBlue");
        // At the default the window is 52 bars ending 26 bars before the current one, so SenkouB
        // on bar t is the high-low midpoint of bars t−77 through t−26.
        var SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Width2,Colorred");
        var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
        var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
        var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
        var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
        // Both Kumo fills and both Tenkan and Kijun fills use strict comparisons on each side. On
        // a bar where the two lines of a pair are equal, neither region of that pair is filled,
        // unlike the DD pair above.
        var BlueKumo = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); BlueKumo.SetAttrs("Brush#300000FF");
        var RedKumo = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); RedKumo.SetAttrs("Brush#30FF0000");
        var GreenKijun = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); GreenKijun.SetAttrs("Brush#3500FFFF");
        var RedKijun = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); RedKijun.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);
        // Twenty-two two-pole Butterworth filters of the open-close midpoint, with periods 3, 5,
        // 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250.
        // The rank groups below clone four of these for each set, so changing one period here
        // shifts every group that uses that filter.
        var Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3.0); Butt1.Name = "Butt1";
        var Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 5.0); Butt2.Name = "Butt2";
        var Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 8.0); Butt3.Name = "Butt3";
        var Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 10.0); Butt4.Name = "Butt4";
        var Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12.0); Butt5.Name = "Butt5";
        var Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0); Butt6.Name = "Butt6";
        var Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20.0); Butt7.Name = "Butt7";
        var Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 25.0); Butt8.Name = "Butt8";
        var Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0); Butt9.Name = "Butt9";
        var Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35.0); Butt10.Name = "Butt10";
        var Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40.0); Butt11.Name = "Butt11";
        var Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0); Butt12.Name = "Butt12";
        var Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 50.0); Butt13.Name = "Butt13";
        var Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0); Butt14.Name = "Butt14";
        var Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 75.0); Butt15.Name = "Butt15";
        var Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 100.0); Butt16.Name = "Butt16";
        var Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 125.0); Butt17.Name = "Butt17";
        var Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 150.0); Butt18.Name = "Butt18";
        var Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 175.0); Butt19.Name = "Butt19";
        var Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 200.0); Butt20.Name = "Butt20";
        var Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 225.0); Butt21.Name = "Butt21";
        var Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 250.0); Butt22.Name = "Butt22";
        // Ten rank groups, each with a fast four ending D1 to D4 and a slow four ending W1 to W4,
        // where 1 is the shortest period. The first group uses periods 3, 5, 8, 10 and 15, 25, 40,
        // 50. Each later group, prefixed B to J, drops the shortest filter of each four and adds
        // the next longer one. So B uses 5, 8, 10, 12 and 25, 40, 50, 60, and J uses 35, 40, 45,
        // 50 and 175, 200, 225, 250.
        var D1 = Butt1.Clone(); D1.Name = "D1";
        var W1 = Butt6.Clone(); W1.Name = "W1";
        var D2 = Butt2.Clone(); D2.Name = "D2";
        var W2 = Butt8.Clone(); W2.Name = "W2";
        var D3 = Butt3.Clone(); D3.Name = "D3";
        var W3 = Butt11.Clone(); W3.Name = "W3";
        var D4 = Butt4.Clone(); D4.Name = "D4";
        var W4 = Butt13.Clone(); W4.Name = "W4";
        var BD1 = Butt2.Clone(); BD1.Name = "BD1";
        var BW1 = Butt8.Clone(); BW1.Name = "BW1";
        var BD2 = Butt3.Clone(); BD2.Name = "BD2";
        var BW2 = Butt11.Clone(); BW2.Name = "BW2";
        var BD3 = Butt4.Clone(); BD3.Name = "BD3";
        var BW3 = Butt13.Clone(); BW3.Name = "BW3";
        var BD4 = Butt5.Clone(); BD4.Name = "BD4";
        var BW4 = Butt14.Clone(); BW4.Name = "BW4";
        var CD1 = Butt3.Clone(); CD1.Name = "CD1";
        var CW1 = Butt11.Clone(); CW1.Name = "CW1";
        var CD2 = Butt4.Clone(); CD2.Name = "CD2";
        var CW2 = Butt13.Clone(); CW2.Name = "CW2";
        var CD3 = Butt5.Clone(); CD3.Name = "CD3";
        var CW3 = Butt14.Clone(); CW3.Name = "CW3";
        var CD4 = Butt6.Clone(); CD4.Name = "CD4";
        var CW4 = Butt15.Clone(); CW4.Name = "CW4";
        // This reassigns DD1 to the period-10 filter for the DD rank group. DDPrev keeps the
        // lagged pivot line for the returned package.
        var DDPrev = DD1;
        DD1 = Butt4.Clone(); DD1.Name = "DD1";
        // The DD group's slow four are Butt13 to Butt16, with periods 50, 60, 75 and 100. Its fast
        // four, DD1 to DD4, use periods 10, 12, 15 and 20.
        var DW1 = Butt13.Clone(); DW1.Name = "DW1";
        var DD2 = Butt5.Clone(); DD2.Name = "DD2";
        var DW2 = Butt14.Clone(); DW2.Name = "DW2";
        var DD3 = Butt6.Clone(); DD3.Name = "DD3";
        var DW3 = Butt15.Clone(); DW3.Name = "DW3";
        var DD4 = Butt7.Clone(); DD4.Name = "DD4";
        var DW4 = Butt16.Clone(); DW4.Name = "DW4";
        var ED1 = Butt5.Clone(); ED1.Name = "ED1";
        var EW1 = Butt14.Clone(); EW1.Name = "EW1";
        var ED2 = Butt6.Clone(); ED2.Name = "ED2";
        var EW2 = Butt15.Clone(); EW2.Name = "EW2";
        var ED3 = Butt7.Clone(); ED3.Name = "ED3";
        var EW3 = Butt16.Clone(); EW3.Name = "EW3";
        var ED4 = Butt8.Clone(); ED4.Name = "ED4";
        var EW4 = Butt17.Clone(); EW4.Name = "EW4";
        var FD1 = Butt6.Clone(); FD1.Name = "FD1";
        var FW1 = Butt15.Clone(); FW1.Name = "FW1";
        var FD2 = Butt7.Clone(); FD2.Name = "FD2";
        var FW2 = Butt16.Clone(); FW2.Name = "FW2";
        var FD3 = Butt8.Clone(); FD3.Name = "FD3";
        var FW3 = Butt17.Clone(); FW3.Name = "FW3";
        var FD4 = Butt9.Clone(); FD4.Name = "FD4";
        var FW4 = Butt18.Clone(); FW4.Name = "FW4";
        var GD1 = Butt7.Clone(); GD1.Name = "GD1";
        var GW1 = Butt16.Clone(); GW1.Name = "GW1";
        var GD2 = Butt8.Clone(); GD2.Name = "GD2";
        var GW2 = Butt17.Clone(); GW2.Name = "GW2";
        var GD3 = Butt9.Clone(); GD3.Name = "GD3";
        var GW3 = Butt18.Clone(); GW3.Name = "GW3";
        var GD4 = Butt10.Clone(); GD4.Name = "GD4";
        var GW4 = Butt19.Clone(); GW4.Name = "GW4";
        var HD1 = Butt8.Clone(); HD1.Name = "HD1";
        var HW1 = Butt17.Clone(); HW1.Name = "HW1";
        var HD2 = Butt9.Clone(); HD2.Name = "HD2";
        var HW2 = Butt18.Clone(); HW2.Name = "HW2";
        var HD3 = Butt10.Clone(); HD3.Name = "HD3";
        var HW3 = Butt19.Clone(); HW3.Name = "HW3";
        var HD4 = Butt11.Clone(); HD4.Name = "HD4";
        var HW4 = Butt20.Clone(); HW4.Name = "HW4";
        var ID1 = Butt9.Clone(); ID1.Name = "ID1";
        var IW1 = Butt18.Clone(); IW1.Name = "IW1";
        var ID2 = Butt10.Clone(); ID2.Name = "ID2";
        var IW2 = Butt19.Clone(); IW2.Name = "IW2";
        var ID3 = Butt11.Clone(); ID3.Name = "ID3";
        var IW3 = Butt20.Clone(); IW3.Name = "IW3";
        var ID4 = Butt12.Clone(); ID4.Name = "ID4";
        var IW4 = Butt21.Clone(); IW4.Name = "IW4";
        var JD1 = Butt10.Clone(); JD1.Name = "JD1";
        var JW1 = Butt19.Clone(); JW1.Name = "JW1";
        var JD2 = Butt11.Clone(); JD2.Name = "JD2";
        var JW2 = Butt20.Clone(); JW2.Name = "JW2";
        var JD3 = Butt12.Clone(); JD3.Name = "JD3";
        var JW3 = Butt21.Clone(); JW3.Name = "JW3";
        var JD4 = Butt13.Clone(); JD4.Name = "JD4";
        var JW4 = Butt22.Clone(); JW4.Name = "JW4";
        // Scores the top-to-bottom order of the fast four with strict comparisons: 5 for
        // D1>D2>D3>D4 and 4 for one adjacent swap from it, such as D1>D3>D2>D4. D2>D1>D4>D3 gives
        // 3, orders further away give 2 or 1, and any other order gives 0. With D1 to D4 at 10.4,
        // 10.3, 10.1 and 10.0 the first test holds and the score is 5.
        var DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5.0, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4.0, IF(D2 > D1 & D1 > D4 & D4 > D3, 3.0, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2.0, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1.0, 0.0))))); DCondition1.Name = "DCondition1";
        // Mirror of the score above for the reversed order, running from −5 for D4>D3>D2>D1 up to
        // −1. The positive and negative lists share no ordering, so at most one of the pair is
        // nonzero. D2>D4>D1>D3 and D3>D1>D4>D2 score 0 in both. So does any bar where two of the
        // four are equal, since every listed chain needs all four strictly apart.
        var DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5.0, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4.0, IF(D3 > D4 & D4 > D1 & D1 > D2, -3.0, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2.0, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1.0, 0.0))))); DCondition2.Name = "DCondition2";
        // The slow four use the same ordering rules scaled by ten, from 50 down to 10 here and
        // from −50 up to −10 in WCondition2. Any nonzero slow score therefore outweighs the
        // largest fast score of 5 when the two are added.
        var WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50.0, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40.0, IF(W2 > W1 & W1 > W4 & W4 > W3, 30.0, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20.0, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10.0, 0.0))))); WCondition1.Name = "WCondition1";
        var WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50.0, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40.0, IF(W3 > W4 & W4 > W1 & W1 > W2, -30.0, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20.0, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10.0, 0.0))))); WCondition2.Name = "WCondition2";
        // Groups B through J repeat the same two formulas on their own fours. A change to the
        // ordering rules has to be made in all twenty pairs alike, or the groups stop being
        // comparable in the averages below.
        var BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5.0, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4.0, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3.0, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2.0, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1.0, 0.0))))); BDCondition1.Name = "BDCondition1";
        var BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5.0, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4.0, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3.0, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2.0, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1.0, 0.0))))); BDCondition2.Name = "BDCondition2";
        var BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50.0, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40.0, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30.0, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20.0, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10.0, 0.0))))); BWCondition1.Name = "BWCondition1";
        var BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50.0, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40.0, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30.0, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20.0, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10.0, 0.0))))); BWCondition2.Name = "BWCondition2";
        var CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5.0, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4.0, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3.0, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2.0, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1.0, 0.0))))); CDCondition1.Name = "CDCondition1";
        var CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5.0, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4.0, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3.0, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2.0, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1.0, 0.0))))); CDCondition2.Name = "CDCondition2";
        var CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50.0, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40.0, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30.0, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20.0, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10.0, 0.0))))); CWCondition1.Name = "CWCondition1";
        var CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50.0, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40.0, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30.0, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20.0, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10.0, 0.0))))); CWCondition2.Name = "CWCondition2";
        var DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5.0, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4.0, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3.0, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2.0, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1.0, 0.0))))); DDCondition1.Name = "DDCondition1";
        var DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5.0, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4.0, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3.0, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2.0, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1.0, 0.0))))); DDCondition2.Name = "DDCondition2";
        var DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50.0, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40.0, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30.0, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20.0, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10.0, 0.0))))); DWCondition1.Name = "DWCondition1";
        var DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50.0, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40.0, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30.0, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20.0, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10.0, 0.0))))); DWCondition2.Name = "DWCondition2";
        var EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5.0, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4.0, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3.0, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2.0, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1.0, 0.0))))); EDCondition1.Name = "EDCondition1";
        var EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5.0, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4.0, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3.0, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2.0, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1.0, 0.0))))); EDCondition2.Name = "EDCondition2";
        var EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50.0, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40.0, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30.0, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20.0, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10.0, 0.0))))); EWCondition1.Name = "EWCondition1";
        var EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50.0, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40.0, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30.0, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20.0, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10.0, 0.0))))); EWCondition2.Name = "EWCondition2";
        var FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5.0, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4.0, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3.0, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2.0, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1.0, 0.0))))); FDCondition1.Name = "FDCondition1";
        var FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5.0, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4.0, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3.0, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2.0, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1.0, 0.0))))); FDCondition2.Name = "FDCondition2";
        var FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50.0, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40.0, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30.0, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20.0, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10.0, 0.0))))); FWCondition1.Name = "FWCondition1";
        var FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50.0, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40.0, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30.0, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20.0, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10.0, 0.0))))); FWCondition2.Name = "FWCondition2";
        var GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5.0, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4.0, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3.0, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2.0, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1.0, 0.0))))); GDCondition1.Name = "GDCondition1";
        var GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5.0, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4.0, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3.0, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2.0, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1.0, 0.0))))); GDCondition2.Name = "GDCondition2";
        var GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50.0, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40.0, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30.0, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20.0, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10.0, 0.0))))); GWCondition1.Name = "GWCondition1";
        var GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50.0, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40.0, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30.0, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20.0, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10.0, 0.0))))); GWCondition2.Name = "GWCondition2";
        var HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5.0, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4.0, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3.0, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2.0, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1.0, 0.0))))); HDCondition1.Name = "HDCondition1";
        var HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5.0, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4.0, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3.0, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2.0, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1.0, 0.0))))); HDCondition2.Name = "HDCondition2";
        var HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50.0, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40.0, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30.0, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20.0, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10.0, 0.0))))); HWCondition1.Name = "HWCondition1";
        var HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50.0, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40.0, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30.0, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20.0, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10.0, 0.0))))); HWCondition2.Name = "HWCondition2";
        var IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5.0, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4.0, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3.0, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2.0, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1.0, 0.0))))); IDCondition1.Name = "IDCondition1";
        var IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5.0, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4.0, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3.0, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2.0, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1.0, 0.0))))); IDCondition2.Name = "IDCondition2";
        var IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50.0, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40.0, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30.0, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20.0, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10.0, 0.0))))); IWCondition1.Name = "IWCondition1";
        var IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50.0, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40.0, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30.0, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20.0, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10.0, 0.0))))); IWCondition2.Name = "IWCondition2";
        var JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5.0, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4.0, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3.0, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2.0, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1.0, 0.0))))); JDCondition1.Name = "JDCondition1";
        var JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5.0, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4.0, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3.0, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2.0, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1.0, 0.0))))); JDCondition2.Name = "JDCondition2";
        var JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50.0, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40.0, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30.0, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20.0, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10.0, 0.0))))); JWCondition1.Name = "JWCondition1";
        var JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50.0, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40.0, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30.0, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20.0, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10.0, 0.0))))); JWCondition2.Name = "JWCondition2";
        // For each group, the WT series holds the slow score (−50 to 50) and the TT series adds
        // the fast score to it (−55 to 55). Example: a slow score of 40 and a fast score of −2
        // give a WT of 40 and a TT of 38.
        var WT = WCondition1 + WCondition2; WT.Name = "WT";
        var TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";
        var BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
        var BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2; BTT.Name = "BTT";
        var CWT = CWCondition1 + CWCondition2; CWT.Name = "CWT";
        var CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2; CTT.Name = "CTT";
        var DWT = DWCondition1 + DWCondition2; DWT.Name = "DWT";
        var DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2; DTT.Name = "DTT";
        var EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT";
        var ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2; ETT.Name = "ETT";
        var FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT";
        var FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2; FTT.Name = "FTT";
        var GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT";
        var GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2; GTT.Name = "GTT";
        var HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT";
        var HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2; HTT.Name = "HTT";
        var IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT";
        var ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2; ITT.Name = "ITT";
        var JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT";
        var JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2; JTT.Name = "JTT";
        // The plain averages divide the ten group sums by 10. The weighted ones give the first
        // group weight 1 rising to 10 for group J and divide by 55, the sum of 1 to 10. If every
        // group's TT is 10, both TTTotal (100/10) and TTTotalW (550/55) come out at 10.
        var TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10.0; TTTotal.Name = "TTTotal";
        var WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10.0; WTTotal.Name = "WTTotal";
        var TTTotalW = (TT + 2.0 * BTT + 3.0 * CTT + 4.0 * DTT + 5.0 * ETT + 6.0 * FTT + 7.0 * GTT + 8.0 * HTT + 9.0 * ITT + 10.0 * JTT) / 55.0; TTTotalW.Name = "TTTotalW";
        var WTTotalW = (WT + 2.0 * BWT + 3.0 * CWT + 4.0 * DWT + 5.0 * EWT + 6.0 * FWT + 7.0 * GWT + 8.0 * HWT + 9.0 * IWT + 10.0 * JWT) / 55.0; WTTotalW.Name = "WTTotalW";
        // TT is WT plus the fast score, so TT >= WT comes down to whether that group's fast score
        // is at least 0, and the slow score cancels out. A fast score of −2 gives A1 = 0, while a
        // fast score of 0, including a tie or an unlisted order, gives 1.
        var A1 = IF(TT >= WT, 1.0, 0.0); A1.Name = "A1";
        var A2 = IF(BTT >= BWT, 1.0, 0.0); A2.Name = "A2";
        var A3 = IF(CTT >= CWT, 1.0, 0.0); A3.Name = "A3";
        var A4 = IF(DTT >= DWT, 1.0, 0.0); A4.Name = "A4";
        var A5 = IF(ETT >= EWT, 1.0, 0.0); A5.Name = "A5";
        var A6 = IF(FTT >= FWT, 1.0, 0.0); A6.Name = "A6";
        var A7 = IF(GTT >= GWT, 1.0, 0.0); A7.Name = "A7";
        var A8 = IF(HTT >= HWT, 1.0, 0.0); A8.Name = "A8";
        var A9 = IF(ITT >= IWT, 1.0, 0.0); A9.Name = "A9";
        var A10 = IF(JTT >= JWT, 1.0, 0.0); A10.Name = "A10";
        // These two flags likewise depend only on the averaged fast scores, plain for A11 and
        // weighted for A12, up to rounding in the divisions. Example: the first group's fast score
        // is −5, group J's is +1 and the rest are 0. The plain average (−5+1)/10 is below 0, so
        // A11 = 0, and the weighted (−5+10)/55 is above 0, so A12 = 1.
        var A11 = IF(TTTotal >= WTTotal, 1.0, 0.0); A11.Name = "A11";
        var A12 = IF(TTTotalW >= WTTotalW, 1.0, 0.0); A12.Name = "A12";
        // Buy pressure over windows of 5 to 50 bars in steps of 5. With TYPE 1 it is the close
        // above the lowest low of the last n bars, this one included, so it is 0 or more whenever
        // the close is not below its own low. Otherwise it is this bar's low minus the lowest low
        // of the n bars before, which is negative when the low breaks below that range. Example, n
        // = 5, TYPE 1: lows 10, 9, 11, 12, 10.5 and a close of 11.5 give 2.5.
        var VBuy1 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 5.0), LOW - REF(LLV(LOW, 5.0), 1.0)); VBuy1.Name = "VBuy1";
        var VBuy2 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 10.0), LOW - REF(LLV(LOW, 10.0), 1.0)); VBuy2.Name = "VBuy2";
        var VBuy3 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 15.0), LOW - REF(LLV(LOW, 15.0), 1.0)); VBuy3.Name = "VBuy3";
        var VBuy4 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 20.0), LOW - REF(LLV(LOW, 20.0), 1.0)); VBuy4.Name = "VBuy4";
        var VBuy5 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 25.0), LOW - REF(LLV(LOW, 25.0), 1.0)); VBuy5.Name = "VBuy5";
        var VBuy6 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 30.0), LOW - REF(LLV(LOW, 30.0), 1.0)); VBuy6.Name = "VBuy6";
        var VBuy7 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 35.0), LOW - REF(LLV(LOW, 35.0), 1.0)); VBuy7.Name = "VBuy7";
        var VBuy8 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 40.0), LOW - REF(LLV(LOW, 40.0), 1.0)); VBuy8.Name = "VBuy8";
        var VBuy9 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 45.0), LOW - REF(LLV(LOW, 45.0), 1.0)); VBuy9.Name = "VBuy9";
        var VBuy10 = IF(TYPE == 1.0, CLOSE - LLV(LOW, 50.0), LOW - REF(LLV(LOW, 50.0), 1.0)); VBuy10.Name = "VBuy10";
        // Each pressure series is averaged with SMA over the same LENGTH bars, so all ten windows
        // share one normalising span.
        var AvgBP1 = SMA(VBuy1, LENGTH); AvgBP1.Name = "AvgBP1";
        var AvgBP2 = SMA(VBuy2, LENGTH); AvgBP2.Name = "AvgBP2";
        var AvgBP3 = SMA(VBuy3, LENGTH); AvgBP3.Name = "AvgBP3";
        var AvgBP4 = SMA(VBuy4, LENGTH); AvgBP4.Name = "AvgBP4";
        var AvgBP5 = SMA(VBuy5, LENGTH); AvgBP5.Name = "AvgBP5";
        var AvgBP6 = SMA(VBuy6, LENGTH); AvgBP6.Name = "AvgBP6";
        var AvgBP7 = SMA(VBuy7, LENGTH); AvgBP7.Name = "AvgBP7";
        var AvgBP8 = SMA(VBuy8, LENGTH); AvgBP8.Name = "AvgBP8";
        var AvgBP9 = SMA(VBuy9, LENGTH); AvgBP9.Name = "AvgBP9";
        var AvgBP10 = SMA(VBuy10, LENGTH); AvgBP10.Name = "AvgBP10";
        // This holds twice the average, with 1 substituted when that product is exactly 0 so the
        // division below does not divide by zero. In that case BuyPCT becomes VBuy times 100.
        var VarZB1 = IF(2.0 * AvgBP1 == 0.0, 1.0, 2.0 * AvgBP1); VarZB1.Name = "VarZB1";
        var VarZB2 = IF(2.0 * AvgBP2 == 0.0, 1.0, 2.0 * AvgBP2); VarZB2.Name = "VarZB2";
        var VarZB3 = IF(2.0 * AvgBP3 == 0.0, 1.0, 2.0 * AvgBP3); VarZB3.Name = "VarZB3";
        var VarZB4 = IF(2.0 * AvgBP4 == 0.0, 1.0, 2.0 * AvgBP4); VarZB4.Name = "VarZB4";
        var VarZB5 = IF(2.0 * AvgBP5 == 0.0, 1.0, 2.0 * AvgBP5); VarZB5.Name = "VarZB5";
        var VarZB6 = IF(2.0 * AvgBP6 == 0.0, 1.0, 2.0 * AvgBP6); VarZB6.Name = "VarZB6";
        var VarZB7 = IF(2.0 * AvgBP7 == 0.0, 1.0, 2.0 * AvgBP7); VarZB7.Name = "VarZB7";
        var VarZB8 = IF(2.0 * AvgBP8 == 0.0, 1.0, 2.0 * AvgBP8); VarZB8.Name = "VarZB8";
        var VarZB9 = IF(2.0 * AvgBP9 == 0.0, 1.0, 2.0 * AvgBP9); VarZB9.Name = "VarZB9";
        var VarZB10 = IF(2.0 * AvgBP10 == 0.0, 1.0, 2.0 * AvgBP10); VarZB10.Name = "VarZB10";
        // Pressure as a percentage of twice its own average, so a bar at exactly average pressure
        // scores 50. Example: a VBuy of 2.5 with an AvgBP of 2.0 gives 2.5 / 4 × 100 = 62.5.
        var BuyPCT1 = VBuy1 / VarZB1 * 100.0; BuyPCT1.Name = "BuyPCT1";
        var BuyPCT2 = VBuy2 / VarZB2 * 100.0; BuyPCT2.Name = "BuyPCT2";
        var BuyPCT3 = VBuy3 / VarZB3 * 100.0; BuyPCT3.Name = "BuyPCT3";
        var BuyPCT4 = VBuy4 / VarZB4 * 100.0; BuyPCT4.Name = "BuyPCT4";
        var BuyPCT5 = VBuy5 / VarZB5 * 100.0; BuyPCT5.Name = "BuyPCT5";
        var BuyPCT6 = VBuy6 / VarZB6 * 100.0; BuyPCT6.Name = "BuyPCT6";
        var BuyPCT7 = VBuy7 / VarZB7 * 100.0; BuyPCT7.Name = "BuyPCT7";
        var BuyPCT8 = VBuy8 / VarZB8 * 100.0; BuyPCT8.Name = "BuyPCT8";
        var BuyPCT9 = VBuy9 / VarZB9 * 100.0; BuyPCT9.Name = "BuyPCT9";
        var BuyPCT10 = VBuy10 / VarZB10 * 100.0; BuyPCT10.Name = "BuyPCT10";
        // Sell pressure mirrors the buy side. With TYPE 1 it is the highest high of the last n
        // bars minus the close. Otherwise it is the highest high of the n bars before minus this
        // bar's high, which is negative when the high breaks above that range.
        var VSell1 = IF(TYPE == 1.0, HHV(HIGH, 5.0) - CLOSE, REF(HHV(HIGH, 5.0), 1.0) - HIGH); VSell1.Name = "VSell1";
        var VSell2 = IF(TYPE == 1.0, HHV(HIGH, 10.0) - CLOSE, REF(HHV(HIGH, 10.0), 1.0) - HIGH); VSell2.Name = "VSell2";
        var VSell3 = IF(TYPE == 1.0, HHV(HIGH, 15.0) - CLOSE, REF(HHV(HIGH, 15.0), 1.0) - HIGH); VSell3.Name = "VSell3";
        var VSell4 = IF(TYPE == 1.0, HHV(HIGH, 20.0) - CLOSE, REF(HHV(HIGH, 20.0), 1.0) - HIGH); VSell4.Name = "VSell4";
        var VSell5 = IF(TYPE == 1.0, HHV(HIGH, 25.0) - CLOSE, REF(HHV(HIGH, 25.0), 1.0) - HIGH); VSell5.Name = "VSell5";
        var VSell6 = IF(TYPE == 1.0, HHV(HIGH, 30.0) - CLOSE, REF(HHV(HIGH, 30.0), 1.0) - HIGH); VSell6.Name = "VSell6";
        var VSell7 = IF(TYPE == 1.0, HHV(HIGH, 35.0) - CLOSE, REF(HHV(HIGH, 35.0), 1.0) - HIGH); VSell7.Name = "VSell7";
        var VSell8 = IF(TYPE == 1.0, HHV(HIGH, 40.0) - CLOSE, REF(HHV(HIGH, 40.0), 1.0) - HIGH); VSell8.Name = "VSell8";
        var VSell9 = IF(TYPE == 1.0, HHV(HIGH, 45.0) - CLOSE, REF(HHV(HIGH, 45.0), 1.0) - HIGH); VSell9.Name = "VSell9";
        var VSell10 = IF(TYPE == 1.0, HHV(HIGH, 50.0) - CLOSE, REF(HHV(HIGH, 50.0), 1.0) - HIGH); VSell10.Name = "VSell10";
        var AvgSP1 = SMA(VSell1, LENGTH); AvgSP1.Name = "AvgSP1";
        var AvgSP2 = SMA(VSell2, LENGTH); AvgSP2.Name = "AvgSP2";
        var AvgSP3 = SMA(VSell3, LENGTH); AvgSP3.Name = "AvgSP3";
        var AvgSP4 = SMA(VSell4, LENGTH); AvgSP4.Name = "AvgSP4";
        var AvgSP5 = SMA(VSell5, LENGTH); AvgSP5.Name = "AvgSP5";
        var AvgSP6 = SMA(VSell6, LENGTH); AvgSP6.Name = "AvgSP6";
        var AvgSP7 = SMA(VSell7, LENGTH); AvgSP7.Name = "AvgSP7";
        var AvgSP8 = SMA(VSell8, LENGTH); AvgSP8.Name = "AvgSP8";
        var AvgSP9 = SMA(VSell9, LENGTH); AvgSP9.Name = "AvgSP9";
        var AvgSP10 = SMA(VSell10, LENGTH); AvgSP10.Name = "AvgSP10";
        // The same zero guard and scaling as on the buy side, so BuyPCTn and SellPCTn for one
        // window share a scale. A bar where both sides sit at their own averages gives 50 against
        // 50 and counts as buy at least equal to sell.
        var VarZS1 = IF(2.0 * AvgSP1 == 0.0, 1.0, 2.0 * AvgSP1); VarZS1.Name = "VarZS1";
        var VarZS2 = IF(2.0 * AvgSP2 == 0.0, 1.0, 2.0 * AvgSP2); VarZS2.Name = "VarZS2";
        var VarZS3 = IF(2.0 * AvgSP3 == 0.0, 1.0, 2.0 * AvgSP3); VarZS3.Name = "VarZS3";
        var VarZS4 = IF(2.0 * AvgSP4 == 0.0, 1.0, 2.0 * AvgSP4); VarZS4.Name = "VarZS4";
        var VarZS5 = IF(2.0 * AvgSP5 == 0.0, 1.0, 2.0 * AvgSP5); VarZS5.Name = "VarZS5";
        var VarZS6 = IF(2.0 * AvgSP6 == 0.0, 1.0, 2.0 * AvgSP6); VarZS6.Name = "VarZS6";
        var VarZS7 = IF(2.0 * AvgSP7 == 0.0, 1.0, 2.0 * AvgSP7); VarZS7.Name = "VarZS7";
        var VarZS8 = IF(2.0 * AvgSP8 == 0.0, 1.0, 2.0 * AvgSP8); VarZS8.Name = "VarZS8";
        var VarZS9 = IF(2.0 * AvgSP9 == 0.0, 1.0, 2.0 * AvgSP9); VarZS9.Name = "VarZS9";
        var VarZS10 = IF(2.0 * AvgSP10 == 0.0, 1.0, 2.0 * AvgSP10); VarZS10.Name = "VarZS10";
        // Example: a VSell of 1.5 with an AvgSP of 3.0 gives 1.5 / 6 × 100 = 25. Set against the
        // BuyPCT of 62.5 from the buy example, that window falls on the buy-at-least-sell side.
        var SellPCT1 = VSell1 / VarZS1 * 100.0; SellPCT1.Name = "SellPCT1";
        var SellPCT2 = VSell2 / VarZS2 * 100.0; SellPCT2.Name = "SellPCT2";
        var SellPCT3 = VSell3 / VarZS3 * 100.0; SellPCT3.Name = "SellPCT3";
        var SellPCT4 = VSell4 / VarZS4 * 100.0; SellPCT4.Name = "SellPCT4";
        var SellPCT5 = VSell5 / VarZS5 * 100.0; SellPCT5.Name = "SellPCT5";
        var SellPCT6 = VSell6 / VarZS6 * 100.0; SellPCT6.Name = "SellPCT6";
        var SellPCT7 = VSell7 / VarZS7 * 100.0; SellPCT7.Name = "SellPCT7";
        var SellPCT8 = VSell8 / VarZS8 * 100.0; SellPCT8.Name = "SellPCT8";
        var SellPCT9 = VSell9 / VarZS9 * 100.0; SellPCT9.Name = "SellPCT9";
        var SellPCT10 = VSell10 / VarZS10 * 100.0; SellPCT10.Name = "SellPCT10";
        // A close equal to the previous one counts as up. The two flags are exact complements
        // wherever a previous close exists, so each up and down pair of AA series never holds the
        // same bar.
        var Closeup = (CLOSE >= REF(CLOSE, 1.0)); Closeup.Name = "Closeup";
        var CloseDn = (CLOSE < REF(CLOSE, 1.0)); CloseDn.Name = "CloseDn";
        // Every AA series is the price bar where its condition holds and NaN elsewhere, so a bar
        // is drawn only where its series has a value. For a given DALDARA, the conditions are built so
        // that at most one series of its group has a value per bar. A white brush marks an up
        // close (hollow bar), and the solid brush marks a down close.
        var AA1 = IF(DALDARA == 1.0 & BuyPCT1 < SellPCT1 & Closeup, STOCK, IF(DALDARA == 2.0 & BuyPCT2 < SellPCT2 & Closeup, STOCK, IF(DALDARA == 3.0 & BuyPCT3 < SellPCT3 & Closeup, STOCK, IF(DALDARA == 4.0 & BuyPCT4 < SellPCT4 & Closeup, STOCK, IF(DALDARA == 5.0 & BuyPCT5 < SellPCT5 & Closeup, STOCK, IF(DALDARA == 6.0 & BuyPCT6 < SellPCT6 & Closeup, STOCK, IF(DALDARA == 7.0 & BuyPCT7 < SellPCT7 & Closeup, STOCK, IF(DALDARA == 8.0 & BuyPCT8 < SellPCT8 & Closeup, STOCK, IF(DALDARA == 9.0 & BuyPCT9 < SellPCT9 & Closeup, STOCK, IF(DALDARA == 10.0 & BuyPCT10 < SellPCT10 & Closeup, STOCK, Double.NaN)))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // For DALDARA n from 1 to 10, the nested IF reaches the branch testing window 5n, so
        // DALDARA 4 compares BuyPCT4 with SellPCT4 over 20-bar windows. AA1 and AA2 take the bars
        // where buy pressure is below sell pressure, and AA3 and AA4 take the rest.
        var AA2 = IF(DALDARA == 1.0 & BuyPCT1 < SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2.0 & BuyPCT2 < SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3.0 & BuyPCT3 < SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4.0 & BuyPCT4 < SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5.0 & BuyPCT5 < SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6.0 & BuyPCT6 < SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7.0 & BuyPCT7 < SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8.0 & BuyPCT8 < SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9.0 & BuyPCT9 < SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10.0 & BuyPCT10 < SellPCT10 & CloseDn, STOCK, Double.NaN)))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // The >= test puts a bar with equal percentages here, in blue, rather than in the dark red
        // pair.
        var AA3 = IF(DALDARA == 1.0 & BuyPCT1 >= SellPCT1 & Closeup, STOCK, IF(DALDARA == 2.0 & BuyPCT2 >= SellPCT2 & Closeup, STOCK, IF(DALDARA == 3.0 & BuyPCT3 >= SellPCT3 & Closeup, STOCK, IF(DALDARA == 4.0 & BuyPCT4 >= SellPCT4 & Closeup, STOCK, IF(DALDARA == 5.0 & BuyPCT5 >= SellPCT5 & Closeup, STOCK, IF(DALDARA == 6.0 & BuyPCT6 >= SellPCT6 & Closeup, STOCK, IF(DALDARA == 7.0 & BuyPCT7 >= SellPCT7 & Closeup, STOCK, IF(DALDARA == 8.0 & BuyPCT8 >= SellPCT8 & Closeup, STOCK, IF(DALDARA == 9.0 & BuyPCT9 >= SellPCT9 & Closeup, STOCK, IF(DALDARA == 10.0 & BuyPCT10 >= SellPCT10 & Closeup, STOCK, Double.NaN)))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA4 = IF(DALDARA == 1.0 & BuyPCT1 >= SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2.0 & BuyPCT2 >= SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3.0 & BuyPCT3 >= SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4.0 & BuyPCT4 >= SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5.0 & BuyPCT5 >= SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6.0 & BuyPCT6 >= SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7.0 & BuyPCT7 >= SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8.0 & BuyPCT8 >= SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9.0 & BuyPCT9 >= SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10.0 & BuyPCT10 >= SellPCT10 & CloseDn, STOCK, Double.NaN)))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // DALDARA 11 tests A12 (the weighted average) and DALDARA 12 tests A11 (the plain average). A 0
        // flag draws dark red and a 1 flag draws green.
        var AA5 = IF(DALDARA == 11.0 & A12 == 0.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A11 == 0.0 & Closeup, STOCK, Double.NaN)); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // A11 and A12 only ever hold 0 or 1, so AA5 to AA8 cover every bar of modes 11 and 12 four
        // ways. Example: with the weighted fast score above 0, DALDARA 11 and a down close, only
        // AA8 holds the bar.
        var AA6 = IF(DALDARA == 11.0 & A12 == 0.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A11 == 0.0 & CloseDn, STOCK, Double.NaN)); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA7 = IF(DALDARA == 11.0 & A12 == 1.0 & Closeup, STOCK, IF(DALDARA == 12.0 & A11 == 1.0 & Closeup, STOCK, Double.NaN)); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
        var AA8 = IF(DALDARA == 11.0 & A12 == 1.0 & CloseDn, STOCK, IF(DALDARA == 12.0 & A11 == 1.0 & CloseDn, STOCK, Double.NaN)); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
        // DALDARA 13 to 17 use the first five rank groups (A1 to A5), and DALDARA 18 to 22 use the last
        // five (A6 to A10).
        var AA9 = IF(DALDARA == 13.0 & A1 == 0.0 & Closeup, STOCK, IF(DALDARA == 14.0 & A2 == 0.0 & Closeup, STOCK, IF(DALDARA == 15.0 & A3 == 0.0 & Closeup, STOCK, IF(DALDARA == 16.0 & A4 == 0.0 & Closeup, STOCK, IF(DALDARA == 17.0 & A5 == 0.0 & Closeup, STOCK, Double.NaN))))); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Each of modes 13 to 17 reads one flag. DALDARA 15, for instance, reads A3, which follows
        // only the fast score of group C, built from the filters of period 8, 10, 12 and 15.
        var AA10 = IF(DALDARA == 13.0 & A1 == 0.0 & CloseDn, STOCK, IF(DALDARA == 14.0 & A2 == 0.0 & CloseDn, STOCK, IF(DALDARA == 15.0 & A3 == 0.0 & CloseDn, STOCK, IF(DALDARA == 16.0 & A4 == 0.0 & CloseDn, STOCK, IF(DALDARA == 17.0 & A5 == 0.0 & CloseDn, STOCK, Double.NaN))))); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA11 = IF(DALDARA == 13.0 & A1 == 1.0 & Closeup, STOCK, IF(DALDARA == 14.0 & A2 == 1.0 & Closeup, STOCK, IF(DALDARA == 15.0 & A3 == 1.0 & Closeup, STOCK, IF(DALDARA == 16.0 & A4 == 1.0 & Closeup, STOCK, IF(DALDARA == 17.0 & A5 == 1.0 & Closeup, STOCK, Double.NaN))))); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA12 = IF(DALDARA == 13.0 & A1 == 1.0 & CloseDn, STOCK, IF(DALDARA == 14.0 & A2 == 1.0 & CloseDn, STOCK, IF(DALDARA == 15.0 & A3 == 1.0 & CloseDn, STOCK, IF(DALDARA == 16.0 & A4 == 1.0 & CloseDn, STOCK, IF(DALDARA == 17.0 & A5 == 1.0 & CloseDn, STOCK, Double.NaN))))); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Modes 18 to 22 use the same four-way split. DALDARA 22, for instance, reads A10, which
        // follows the group J fast four of periods 35, 40, 45 and 50.
        var AA13 = IF(DALDARA == 18.0 & A6 == 0.0 & Closeup, STOCK, IF(DALDARA == 19.0 & A7 == 0.0 & Closeup, STOCK, IF(DALDARA == 20.0 & A8 == 0.0 & Closeup, STOCK, IF(DALDARA == 21.0 & A9 == 0.0 & Closeup, STOCK, IF(DALDARA == 22.0 & A10 == 0.0 & Closeup, STOCK, Double.NaN))))); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA14 = IF(DALDARA == 18.0 & A6 == 0.0 & CloseDn, STOCK, IF(DALDARA == 19.0 & A7 == 0.0 & CloseDn, STOCK, IF(DALDARA == 20.0 & A8 == 0.0 & CloseDn, STOCK, IF(DALDARA == 21.0 & A9 == 0.0 & CloseDn, STOCK, IF(DALDARA == 22.0 & A10 == 0.0 & CloseDn, STOCK, Double.NaN))))); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA15 = IF(DALDARA == 18.0 & A6 == 1.0 & Closeup, STOCK, IF(DALDARA == 19.0 & A7 == 1.0 & Closeup, STOCK, IF(DALDARA == 20.0 & A8 == 1.0 & Closeup, STOCK, IF(DALDARA == 21.0 & A9 == 1.0 & Closeup, STOCK, IF(DALDARA == 22.0 & A10 == 1.0 & Closeup, STOCK, Double.NaN))))); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA16 = IF(DALDARA == 18.0 & A6 == 1.0 & CloseDn, STOCK, IF(DALDARA == 19.0 & A7 == 1.0 & CloseDn, STOCK, IF(DALDARA == 20.0 & A8 == 1.0 & CloseDn, STOCK, IF(DALDARA == 21.0 & A9 == 1.0 & CloseDn, STOCK, IF(DALDARA == 22.0 & A10 == 1.0 & CloseDn, STOCK, Double.NaN))))); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // DALDARA 23 compares the close with the lagged pivot band PLmn/PLmx. Below the band is dark
        // red, at or above the top is blue, and inside (or on PLmn) is gold. A close exactly on
        // PLmn, below PLmx, is gold.
        var AA17 = IF(DALDARA == 23.0 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA18 = IF(DALDARA == 23.0 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA19 = IF(DALDARA == 23.0 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA20 = IF(DALDARA == 23.0 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Example with PLmn at 100 and PLmx at 102: a close of 99 goes to AA17 or AA18, 102 to
        // AA19 or AA20, and 100 or 101 to AA21 or AA22, with the up or down close picking one of
        // each pair. When DD equals DD1 the band has no width, so every close goes to the dark red
        // or blue pair.
        var AA21 = IF(DALDARA == 23.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA22 = IF(DALDARA == 23.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA 24 applies the same three-way split to the close against the lower and upper of
        // Tenkan and Kijun.
        var AA23 = IF(DALDARA == 24.0 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var AA24 = IF(DALDARA == 24.0 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var AA25 = IF(DALDARA == 24.0 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA26 = IF(DALDARA == 24.0 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Example: a Tenkan of 50 and a Kijun of 48 make MnTK 48 and MxTK 50, so a close of 49 is
        // gold, 50 is blue and 47.9 is dark red. When Tenkan equals Kijun, no close is gold.
        var AA27 = IF(DALDARA == 24.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA28 = IF(DALDARA == 24.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Text display is turned off for all twenty-eight bar series, as for the lines above.
        SETTEXTVISIBLE(AA1, false);
        SETTEXTVISIBLE(AA2, false);
        SETTEXTVISIBLE(AA3, false);
        SETTEXTVISIBLE(AA4, false);
        SETTEXTVISIBLE(AA5, false);
        SETTEXTVISIBLE(AA6, false);
        SETTEXTVISIBLE(AA7, false);
        SETTEXTVISIBLE(AA8, false);
        SETTEXTVISIBLE(AA9, false);
        SETTEXTVISIBLE(AA10, false);
        SETTEXTVISIBLE(AA11, false);
        SETTEXTVISIBLE(AA12, false);
        SETTEXTVISIBLE(AA13, false);
        SETTEXTVISIBLE(AA14, false);
        SETTEXTVISIBLE(AA15, false);
        SETTEXTVISIBLE(AA16, false);
        SETTEXTVISIBLE(AA17, false);
        SETTEXTVISIBLE(AA18, false);
        SETTEXTVISIBLE(AA19, false);
        SETTEXTVISIBLE(AA20, false);
        SETTEXTVISIBLE(AA21, false);
        SETTEXTVISIBLE(AA22, false);
        SETTEXTVISIBLE(AA23, false);
        SETTEXTVISIBLE(AA24, false);
        SETTEXTVISIBLE(AA25, false);
        SETTEXTVISIBLE(AA26, false);
        SETTEXTVISIBLE(AA27, false);
        SETTEXTVISIBLE(AA28, false);
        // Only the series listed here reach the chart. The filters, scores, flags and pressure
        // ratios stay inside Run and show only through which AA series holds each bar. The lagged
        // pivot line enters as DDPrev, in the slot after DD.
        return new FormulaPackage(new FormulaData[] {
                                    MD, WD, DD, DDPrev, MagentaMotion, GoldMotion, 
                                    MDp1, MDn1, MDp2, MDn2, MDp3, MDn3, MDp4, MDn4, MDp5, MDn5, MDp6, MDn6, MDp7, MDn7, MDp8, MDn8, MDp9, MDn9, MDp10, MDn10, MDp11, MDn11, MDp12, MDn12, MDp13, MDn13, MDp14, MDn14, MDp15, MDn15, MDp16, MDn16, MDp17, MDn17, MDp18, MDn18, MDp19, MDn19, MDp20, MDn20, Tenkan, Kijun, SenkouA, SenkouB, BlueKumo, RedKumo, GreenKijun, RedKijun, 
                                    AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28
                                 }, ""); 
        }
    public override string LongName
    {
        get { return "Price"; }
    }
    public override string Description
    {
        // This text is the user-facing map from DALDARA values to bar-colouring modes and must match
        // the branches above.
        get { return "DALDARA = 1 thru 10 : Market Energy\nDALDARA = 11 thru 22 : 4MA Rank Buttered 10X\nDALDARA = 23 PL Dot\nDALDARA = 24 Ichimoku Cloud"; }
    }
    }
}
