/*
 * Draws a price-chart overlay made of three parts: a channel built from the previous PER bars with
 * five levels and shaded bands, six Butterworth-filtered midprice lines coloured by slope with
 * fills between pairs, and price bars recoloured by one of five rules. The constructor registers
 * six parameters whose names match the public fields that Run reads. Run builds every output as a
 * series expression from earlier series, in a single pass, and then returns them all in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_6_Ma_Buttered_Tradewave_w_Donchain_Channel_Slow_Stoch : FormulaBase
    {

    /// <summary>
    /// Lookback for the channel; the parameter allows 32 to 200 with a default of 64.
    /// </summary>
    public double PER;
    /// <summary>
    /// Lookback for the short stochastic that bar rule 4 uses.
    /// </summary>
    public double LB;
    /// <summary>
    /// Lookback for the wide stochastic that bar rule 5 uses.
    /// </summary>
    public double WLB;
    /// <summary>
    /// Moving-average length that smooths each %K line into its D line.
    /// </summary>
    public double N1;
    /// <summary>
    /// Moving-average length that smooths each D line into its DS line.
    /// </summary>
    public double N2;
    /// <summary>
    /// Run compares this field with whole numbers using ==, so only the exact values 1 to 5 select
    /// a rule.
    /// </summary>
    public double DALDARA;

    public DALDARA_HK_6_Ma_Buttered_Tradewave_w_Donchain_Channel_Slow_Stoch()
    {
        // Arguments read as name, default, lower bound, upper bound, as the DALDARA line's own
        // comment about 0 bears out.
        AddParam("Per", "64", "32", "200", "");
        AddParam("LB", "10", "0", "200", "");
        AddParam("WLB", "50", "0", "200", "");
        AddParam("N1", "3", "0", "100", "");
        AddParam("N2", "3", "0", "100", "");
        // DALDARA selects the bar-colour rule from 1 to 5. A value of 0 is allowed, and it colours no
        // bars.
        AddParam("DALDARA", "1", "0", "5", "");

    }


    public override string LongName => "Plot on Price";
    public override string Description => "";


    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        // REF(...,1) shifts the series back one bar, so the window for bar t covers bars t-PER to
        // t-1 and the current bar can close outside the channel. HH is the highest high, HC the
        // highest low, LH the lowest high and LL the lowest low.
        var HH = HHV(REF(HIGH, 1), PER); HH.Name = "hh"; HH.SetAttrs("Width3,ColorBlack");
        var HC = HHV(REF(LOW, 1), PER); HC.Name = "hl"; HC.SetAttrs("Width2,ColorBlack");
        var LH = LLV(REF(HIGH, 1), PER); LH.Name = "lh"; LH.SetAttrs("Width2,ColorBlack");
        var LL = LLV(REF(LOW, 1), PER); LL.Name = "ll"; LL.SetAttrs("Width3,ColorBlack");
        // HL is the inner band from the lowest high up to the highest low. When the highest low
        // lies below the lowest high, HL is negative and the levels below run downward from LH.
        var HL = HC - LH; HL.Name = "Height";
        // The levels sit at fractions of HL above LH. For example, with LH=100 and HC=110, HL=10,
        // so A1=102.36, A2=103.82, A3=105, A4=106.18 and A5=107.86.
        var F1 = LH + HL * 0.236; F1.Name = "A1"; F1.SetAttrs("Width1,ColorBlack");
        var F2 = LH + HL * 0.382; F2.Name = "A2"; F2.SetAttrs("Width1,ColorBlack");
        var F3 = LH + HL * 0.5; F3.Name = "A3"; F3.SetAttrs("Width3,ColorBlue");
        var F4 = LH + HL * 0.618; F4.Name = "A4"; F4.SetAttrs("Width1,ColorBlack");
        var F5 = LH + HL * 0.786; F5.Name = "A5"; F5.SetAttrs("Width1,ColorBlack");
        // A condition of 1 fills on every bar. FR1 and FR8 shade the outer bands, HH to HC and LH
        // to LL, with the fainter red. The inner bands are coloured symmetrically around A3, from
        // gold at the edges to cyan at the middle.
        var FR1 = FILLRGN(1, HH, HC); FR1.SetAttrs("Brush#10FF0000");
        var FR2 = FILLRGN(1, HC, F5); FR2.SetAttrs("Brush#20FFD700");
        var FR3 = FILLRGN(1, F5, F4); FR3.SetAttrs("Brush#2098FB98");
        var FR4 = FILLRGN(1, F4, F3); FR4.SetAttrs("Brush#2000FFFF");
        var FR5 = FILLRGN(1, F3, F2); FR5.SetAttrs("Brush#2000FFFF");
        var FR6 = FILLRGN(1, F2, F1); FR6.SetAttrs("Brush#2098FB98");
        var FR7 = FILLRGN(1, F1, LH); FR7.SetAttrs("Brush#20FFD700");
        var FR8 = FILLRGN(1, LH, LL); FR8.SetAttrs("Brush#10FF0000");

        // Hides the value labels of the channel lines, which are still plotted.
        SETTEXTVISIBLE(HH, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HC, false);
        SETTEXTVISIBLE(LH, false);
        SETTEXTVISIBLE(F1, false);
        SETTEXTVISIBLE(F2, false);
        SETTEXTVISIBLE(F3, false);
        SETTEXTVISIBLE(F4, false);
        SETTEXTVISIBLE(F5, false);

        // Each filter smooths the midpoint of open and close. The periods 5 and 12, 8 and 9, and
        // 34 and 50 form the three pairs used below.
        var em1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); em1.Name="EM1"; em1.SetAttrs("width2,ColorGreen");
        var em2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); em2.Name="EM2"; em2.SetAttrs("Width2,ColorRed");
	
		var em3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); em3.Name="EM3"; em3.SetAttrs("Width2,ColorDarkGreen");
        var em4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); em4.Name="EM4"; em4.SetAttrs("Width2,ColorDarkRed");

        var em5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 34); em5.Name="EM5"; em5.SetAttrs("Width2,ColorBlue");
        var em6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); em6.Name="EM6"; em6.SetAttrs("Width3,ColorBlack");
		
        // The upper and lower envelope of each pair, per bar. Bar rules 1 to 3 compare the close
        // with these.
        var mx1 = MAX(em1, em2); mx1.Name = "Mx1";
        var mn1 = MIN(em1, em2); mn1.Name = "Mn1";
        var mx2 = MAX(em3, em4); mx2.Name = "Mx2";
        var mn2 = MIN(em3, em4); mn2.Name = "Mn2";
        var mx3 = MAX(em5, em6); mx3.Name = "Mx3";
        var mn3 = MIN(em5, em6); mn3.Name = "Mn3";

        // A filter counts as rising when it is at or above its previous value, so a flat bar
        // counts as rising. The Fall series below uses the strict opposite.
        var em1Rise = IF(REF(em1, 1) <= em1, 1, 0); em1Rise.Name = "EM1R";
        var em2Rise = IF(REF(em2, 1) <= em2, 1, 0); em2Rise.Name = "EM2R";
        var em3Rise = IF(REF(em3, 1) <= em3, 1, 0); em3Rise.Name = "EM3R";
        var em4Rise = IF(REF(em4, 1) <= em4, 1, 0); em4Rise.Name = "EM4R";
        var em5Rise = IF(REF(em5, 1) <= em5, 1, 0); em5Rise.Name = "EM5R";
        var em6Rise = IF(REF(em6, 1) <= em6, 1, 0); em6Rise.Name = "EM6R";

        var em1Fall = IF(REF(em1, 1) > em1, 1, 0); em1Fall.Name = "EM1F";
        var em2Fall = IF(REF(em2, 1) > em2, 1, 0); em2Fall.Name = "EM2F";
        var em3Fall = IF(REF(em3, 1) > em3, 1, 0); em3Fall.Name = "EM3F";
        var em4Fall = IF(REF(em4, 1) > em4, 1, 0); em4Fall.Name = "EM4F";
        var em5Fall = IF(REF(em5, 1) > em5, 1, 0); em5Fall.Name = "EM5F";
        var em6Fall = IF(REF(em6, 1) > em6, 1, 0); em6Fall.Name = "EM6F";

        // Each Up or Down series keeps the filter value only on bars with the matching slope and
        // NaN elsewhere. The two partial lines together redraw the filter, coloured by direction.
        var em1Up = IF(em1Rise == 1, em1, double.NaN); em1Up.Name = "EM1U"; em1Up.SetAttrs("ColorGreen,Partline,Width2");
        var em1Down = IF(em1Fall == 1, em1, double.NaN); em1Down.Name = "EM1D"; em1Down.SetAttrs("ColorRed,Partline,Width2");
        var em2Up = IF(em2Rise == 1, em2, double.NaN); em2Up.Name = "EM2U"; em2Up.SetAttrs("ColorGreen,Partline,Width2");
        var em2Down = IF(em2Fall == 1, em2, double.NaN); em2Down.Name = "EM2D"; em2Down.SetAttrs("ColorRed,Partline,Width2");
        var em3Up = IF(em3Rise == 1, em3, double.NaN); em3Up.Name = "EM3U"; em3Up.SetAttrs("ColorDarkGreen,Partline,Width2");
        var em3Down = IF(em3Fall == 1, em3, double.NaN); em3Down.Name = "EM3D"; em3Down.SetAttrs("ColorDarkRed,Partline,Width2");
        var em4Up = IF(em4Rise == 1, em4, double.NaN); em4Up.Name = "EM4U"; em4Up.SetAttrs("ColorDarkGreen,Partline,Width2");
        var em4Down = IF(em4Fall == 1, em4, double.NaN); em4Down.Name = "EM4D"; em4Down.SetAttrs("ColorDarkRed,Partline,Width2");
        var em5Up = IF(em5Rise == 1, em5, double.NaN); em5Up.Name = "EM5U"; em5Up.SetAttrs("ColorBlue,Partline,Width2");
        var em5Down = IF(em5Fall == 1, em5, double.NaN); em5Down.Name = "EM5D"; em5Down.SetAttrs("ColorDarkOrange,Partline,Width2");
        var em6Up = IF(em6Rise == 1, em6, double.NaN); em6Up.Name = "EM6U"; em6Up.SetAttrs("ColorBlue,Partline,Width2");
        var em6Down = IF(em6Fall == 1, em6, double.NaN); em6Down.Name = "EM6D"; em6Down.SetAttrs("ColorDarkOrange,Partline,Width2");

        // Each pair has two conditional fills: the Up fill where the shorter-period filter is
        // above, the Down fill where it is below. With strict comparisons, bars where the pair is
        // equal get neither fill.
        var fill12Up = FILLRGN(em1 > em2, em1, em2); fill12Up.SetAttrs(",Brush#30008000");
        var fill12Down = FILLRGN(em2 > em1, em2, em1); fill12Down.SetAttrs(",Brush#30FF0000");
        var fill34Up = FILLRGN(em3 > em4, em3, em4); fill34Up.SetAttrs(",Brush#70008000");
        var fill34Down = FILLRGN(em4 > em3, em4, em3); fill34Down.SetAttrs(",Brush#70FF0000");
        var fill56Up = FILLRGN(em5 > em6, em5, em6); fill56Up.SetAttrs(",Brush#300000FF");
        var fill56Down = FILLRGN(em6 > em5, em6, em5); fill56Down.SetAttrs(",Brush#30FF8C00");

        // Hides the value labels of all eighteen filter lines.
        SETTEXTVISIBLE(em1, false);
        SETTEXTVISIBLE(em2, false);
        SETTEXTVISIBLE(em3, false);
        SETTEXTVISIBLE(em4, false);
        SETTEXTVISIBLE(em5, false);
        SETTEXTVISIBLE(em6, false);
        SETTEXTVISIBLE(em1Up, false);
        SETTEXTVISIBLE(em2Up, false);
        SETTEXTVISIBLE(em3Up, false);
        SETTEXTVISIBLE(em4Up, false);
        SETTEXTVISIBLE(em5Up, false);
        SETTEXTVISIBLE(em6Up, false);
        SETTEXTVISIBLE(em1Down, false);
        SETTEXTVISIBLE(em2Down, false);
        SETTEXTVISIBLE(em3Down, false);
        SETTEXTVISIBLE(em4Down, false);
        SETTEXTVISIBLE(em5Down, false);
        SETTEXTVISIBLE(em6Down, false);
		
        // %K places the close within the LB-bar range of lows and highs, scaled to 0 to 100. For
        // example, a low of 90, a high of 110 and a close of 105 give 15/20*100 = 75.
        var stochK = (CLOSE - LLV(LOW, LB)) / (HHV(H,LB) - LLV(LOW, LB)) * 100; stochK.Name = "K"; stochK.SetAttrs("Width2,ColorBlue");
        // D is K averaged over N1 bars, and DS is D averaged again over N2 bars. Rule 4 colours
        // bars by whether D is below DS.
        var stochD = MA(stochK, N1); stochD.Name = "D"; stochD.SetAttrs("Width2,ColorGreen");
        var stochDS = MA(stochD, N2); stochDS.Name = "DS"; stochDS.SetAttrs("Width2,ColorBlack");
        // The same stochastic over WLB bars, for rule 5.
        var wideK = (CLOSE - LLV(LOW, WLB)) / (HHV(H,WLB) - LLV(LOW, WLB)) * 100; wideK.Name = "WK"; wideK.SetAttrs("Width2,ColorBlue");
        var wideD = MA(wideK, N1); wideD.Name = "WD"; wideD.SetAttrs("Width2,ColorBlue");
        var wideDS = MA(wideD, N2); wideDS.Name = "WDS"; wideDS.SetAttrs("Width2,ColorRed");

        // An unchanged close counts as up because of >=, and closeDn is the strict opposite. Every
        // bar with a prior close therefore falls into exactly one of the two.
        var closeUp = (CLOSE >= REF(CLOSE, 1)); closeUp.Name = "Closeup";
        var closeDn = (CLOSE < REF(CLOSE, 1)); closeDn.Name = "CloseDn";
		
        // DALDARA chooses one of five rules, and only the rule matching that value produces bars. All
        // other rules give NaN, and a value outside 1..5 colours no bars. Within each rule, a
        // close below the lower line is DarkRed, a close at or above the upper line is Blue, and a
        // close between them is Gold.
        var bar1 = IF(DALDARA == 1 & CLOSE < mn1 & closeUp, STOCK, double.NaN); bar1.Name = "AA1"; bar1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Colours come in pairs. The closeUp bar of each pair has a white brush and the colour
        // only as outline, and the closeDn bar is filled with the same colour.
        var bar2 = IF(DALDARA == 1 & CLOSE < mn1 & closeDn, STOCK, double.NaN); bar2.Name = "AA2"; bar2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var bar3 = IF(DALDARA == 1 & CLOSE >= mx1 & closeUp, STOCK, double.NaN); bar3.Name = "AA3"; bar3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var bar4 = IF(DALDARA == 1 & CLOSE >= mx1 & closeDn, STOCK, double.NaN); bar4.Name = "AA4"; bar4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        // A close exactly on mn1, below mx1, is gold. Rules 2 and 3 behave the same way against
        // mn2 and mn3.
        var bar5 = IF(DALDARA == 1 & CLOSE < mx1 & CLOSE >= mn1 & closeUp, STOCK, double.NaN); bar5.Name = "AA5"; bar5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var bar6 = IF(DALDARA == 1 & CLOSE < mx1 & CLOSE >= mn1 & closeDn, STOCK, double.NaN); bar6.Name = "AA6"; bar6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Rule 2 applies the three zones of rule 1 to the em3 and em4 envelope.
        var bar7 = IF(DALDARA == 2 & CLOSE < mn2 & closeUp, STOCK, double.NaN); bar7.Name = "AA7"; bar7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var bar8 = IF(DALDARA == 2 & CLOSE < mn2 & closeDn, STOCK, double.NaN); bar8.Name = "AA8"; bar8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var bar9 = IF(DALDARA == 2 & CLOSE >= mx2 & closeUp, STOCK, double.NaN); bar9.Name = "AA9"; bar9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var bar10 = IF(DALDARA == 2 & CLOSE >= mx2 & closeDn, STOCK, double.NaN); bar10.Name = "AA10"; bar10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var bar11 = IF(DALDARA == 2 & CLOSE < mx2 & CLOSE >= mn2 & closeUp, STOCK, double.NaN); bar11.Name = "AA11"; bar11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var bar12 = IF(DALDARA == 2 & CLOSE < mx2 & CLOSE >= mn2 & closeDn, STOCK, double.NaN); bar12.Name = "AA12"; bar12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Rule 3 applies the same zones to the slow em5 and em6 envelope.
        var bar13 = IF(DALDARA == 3 & CLOSE < mn3 & closeUp, STOCK, double.NaN); bar13.Name = "AA13"; bar13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var bar14 = IF(DALDARA == 3 & CLOSE < mn3 & closeDn, STOCK, double.NaN); bar14.Name = "AA14"; bar14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var bar15 = IF(DALDARA == 3 & CLOSE >= mx3 & closeUp, STOCK, double.NaN); bar15.Name = "AA15"; bar15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var bar16 = IF(DALDARA == 3 & CLOSE >= mx3 & closeDn, STOCK, double.NaN); bar16.Name = "AA16"; bar16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        var bar17 = IF(DALDARA == 3 & CLOSE < mx3 & CLOSE >= mn3 & closeUp, STOCK, double.NaN); bar17.Name = "AA17"; bar17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var bar18 = IF(DALDARA == 3 & CLOSE < mx3 & CLOSE >= mn3 & closeDn, STOCK, double.NaN); bar18.Name = "AA18"; bar18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Rule 4 has no gold zone. D below DS gives DarkRed, and D at or above DS gives Blue. For
        // example, D=40 with DS=45 is DarkRed, and D=45 with DS=45 is Blue.
        var bar19 = IF(DALDARA == 4 & stochD < stochDS & closeUp, STOCK, double.NaN); bar19.Name = "AA19"; bar19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var bar20 = IF(DALDARA == 4 & stochD < stochDS & closeDn, STOCK, double.NaN); bar20.Name = "AA20"; bar20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var bar21 = IF(DALDARA == 4 & stochD >= stochDS & closeUp, STOCK, double.NaN); bar21.Name = "AA21"; bar21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var bar22 = IF(DALDARA == 4 & stochD >= stochDS & closeDn, STOCK, double.NaN); bar22.Name = "AA22"; bar22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
        // Rule 5 repeats rule 4 using the wide stochastic lines WD and WDS.
        var bar23 = IF(DALDARA == 5 & wideD < wideDS & closeUp, STOCK, double.NaN); bar23.Name = "AA23"; bar23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        var bar24 = IF(DALDARA == 5 & wideD < wideDS & closeDn, STOCK, double.NaN); bar24.Name = "AA24"; bar24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        var bar25 = IF(DALDARA == 5 & wideD >= wideDS & closeUp, STOCK, double.NaN); bar25.Name = "AA25"; bar25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var bar26 = IF(DALDARA == 5 & wideD >= wideDS & closeDn, STOCK, double.NaN); bar26.Name = "AA26"; bar26.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		
        // Hides the value labels of all 26 bar series, so the overlay adds no numbers to the
        // chart's text.
        SETTEXTVISIBLE(bar1, false);
        SETTEXTVISIBLE(bar2, false);
        SETTEXTVISIBLE(bar3, false);
        SETTEXTVISIBLE(bar4, false);
        SETTEXTVISIBLE(bar5, false);
        SETTEXTVISIBLE(bar6, false);
        SETTEXTVISIBLE(bar7, false);
        SETTEXTVISIBLE(bar8, false);
        SETTEXTVISIBLE(bar9, false);
        SETTEXTVISIBLE(bar10, false);
        SETTEXTVISIBLE(bar11, false);
        SETTEXTVISIBLE(bar12, false);
        SETTEXTVISIBLE(bar13, false);
        SETTEXTVISIBLE(bar14, false);
        SETTEXTVISIBLE(bar15, false);
        SETTEXTVISIBLE(bar16, false);
        SETTEXTVISIBLE(bar17, false);
        SETTEXTVISIBLE(bar18, false);
        SETTEXTVISIBLE(bar19, false);
        SETTEXTVISIBLE(bar20, false);
        SETTEXTVISIBLE(bar21, false);
        SETTEXTVISIBLE(bar22, false);
        SETTEXTVISIBLE(bar23, false);
        SETTEXTVISIBLE(bar24, false);
        SETTEXTVISIBLE(bar25, false);
        SETTEXTVISIBLE(bar26, false);

        // All 26 bar series are returned whatever DALDARA is. Those outside the selected rule hold
        // only NaN.
        return new FormulaPackage(new FormulaData[]
        {
HH, HC, LH, LL, F1, F2, F3, F4, F5, FR1, FR2, FR3, FR4, FR5, FR6,
FR7, FR8, em1, em2, em3, em4, em5, em6, em1Up, em1Down, em2Up, em2Down, em3Up, em3Down, em4Up, em4Down,
em5Up, em5Down, em6Up, em6Down, fill12Up, fill12Down, fill34Up, fill34Down, fill56Up, fill56Down, bar1, bar2, bar3, bar4, bar5, bar6, bar7, bar8, bar9,
bar10, bar11, bar12, bar13, bar14, bar15, bar16, bar17, bar18, bar19, bar20, bar21, bar22, bar23, bar24, bar25, bar26
        }, "");
    }
}
}
