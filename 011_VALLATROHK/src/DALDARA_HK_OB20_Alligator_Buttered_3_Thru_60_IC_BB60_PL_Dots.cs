/*
 * Builds a chart overlay from the bars supplied to Run and colours each bar by one rule picked by
 * the DALDARA parameter. Run computes everything in one pass. It draws deviation bands around a
 * one-bar-shifted typical-price average, Tenkan, Kijun and shifted Senkou midpoint lines with
 * filled regions between them, and a 3-bar and a 15-bar typical-price average. It also builds 22
 * displaced Butterworth filters of the open-close midpoint. DALDARA 1 to 20 classifies the close
 * against one adjacent filter pair, 21 against the last two 3-bar averages, and 22 against Tenkan
 * and Kijun. Each class and close direction has its own STOCK series, which holds the bar or NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
   /// <summary>
   /// Formula class whose public double fields hold the parameters registered in the constructor
   /// and read by Run.
   /// </summary>
   [UserCategory("HK")]
public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
{
    /// <summary>
    /// Lookback for the MID average and for the close deviation that sets the band widths.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Deviation multiplier for the inner band pair HL and LL.
    /// </summary>
    public double P1;
    /// <summary>
    /// Deviation multiplier for the outer band pair HL2 and LL2.
    /// </summary>
    public double P2;
    /// <summary>
    /// Bars by which every Butterworth series is shifted back before it is compared with the close.
    /// </summary>
    public double DISPLACE;
    /// <summary>
    /// Lookback for the Tenkan high-low midpoint.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Lookback for Kijun. It also sets the Senkou shift, the doubled SenkouB lookback and the
    /// Chikou shift.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero leaves Chikou as NaN on every bar. Any other value plots the shifted close.
    /// </summary>
    public double CHIKOU_PLT;

    /// <summary>
    /// Selects the bar-colouring rule used by the AA series. Values 1 to 20 pick a filter pair, 21
    /// the DD pair and 22 the Tenkan/Kijun pair.
    /// </summary>
    public double DALDARA;
    /// <summary>
    /// Registers the eight parameters as name, default, lower bound and upper bound strings. Each
    /// name matches one public field apart from case, for example Displace and DISPLACE.
    /// </summary>
    public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_BB60_PL_Dots(){
        AddParam("BBN", "60", "10", "100", "");
        AddParam("P1", "1", ".8", "3", "");
        AddParam("P2", "2", "1.8", "4", "");
        AddParam("Displace", "3", "0", "100", "");
        AddParam("TenkanPeriod", "9", "0", "100", "");
        AddParam("KijunPeriod", "26", "0", "100", "");
        // The default of 0 keeps the Chikou line empty.
        AddParam("Chikou_Plt", "0", "0", "1", "");
        // The default of 1 colours bars against the Butt1/Butt2 pair through CP2a. Any value that
        // equals none of 1 to 22, such as 0, leaves all eighteen AA series NaN.
        AddParam("DALDARA", "1", "0", "22", "");
    }

    /// <summary>
    /// Returns a fixed set of 39 series. Every other FormulaData built here only feeds into those
    /// returned.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP){

        // Assigned before any price series is referenced, so every series below is built from this
        // provider.
        base.DataProvider = DP;

    // Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar so the current bar is
    // left out. With H=12, L=8 and C=10 the typical price is 10.
    FormulaData MID = REF(MA(((((H + L) + C)) / 3), BBN), 1); 
        MID.Name = "MID"; 
        MID.SetAttrs("Width3,ColorBlue");

    // The deviation term is the population deviation of CLOSE over BBN bars ending on the current
    // bar, while MID is one bar back. With MID=100, deviation 2 and P1=1, HL is 102 and LL is 98.
    FormulaData HL = ((MID) + ((P1) * (STDP(CLOSE, BBN)))); 
        HL.Name = "HL"; 
        HL.SetAttrs("Width2,ColorBlack");

    FormulaData LL = ((MID) - ((P1) * (STDP(CLOSE, BBN)))); 
        LL.Name = "LL"; 
        LL.SetAttrs("Width2,ColorBlack");

    // The same construction with P2. At the default of 2 and the numbers above, HL2 is 104 and LL2
    // is 96.
    FormulaData HL2 = ((MID) + ((P2) * (STDP(CLOSE, BBN)))); 
        HL2.Name = "HL2"; 
        HL2.SetAttrs("Width2,ColorBlack");

    FormulaData LL2 = ((MID) - ((P2) * (STDP(CLOSE, BBN)))); 
        LL2.Name = "LL2"; 
        LL2.SetAttrs("Width2,ColorBlack");

        // Hides the value text of the five band lines. The lines themselves are still returned.
        SETTEXTVISIBLE(MID, false);
        SETTEXTVISIBLE(HL, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HL2, false);
        SETTEXTVISIBLE(LL2, false);

    // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A highest high of 110
    // and a lowest low of 100 give 105.
    FormulaData Tenkan = ((((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD)))) / 2); 
        Tenkan.Name = "Tenkan"; 
        Tenkan.SetAttrs("ColorCyan");

    FormulaData Kijun = ((((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD)))) / 2); 
        Kijun.Name = "Kijun"; 
        Kijun.SetAttrs("ColorMagenta");

    // The negative shift reads the close KIJUNPERIOD bars later and shows it on the current bar.
    // Near the last bars there is no later close to read.
    FormulaData Chikou = IF((CHIKOU_PLT) == 0,double.NaN, REF(C, -KIJUNPERIOD)); 
        Chikou.Name = "Chikou"; 
        Chikou.SetAttrs("ColorBlack");

    // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the Tenkan/Kijun pair
    // for Cloud1, Cloud2 and the DALDARA 22 rule.
    FormulaData MnTK = MIN(Tenkan, Kijun); 
        MnTK.Name = "MnTK"; 

    FormulaData MxTK = MAX(Tenkan, Kijun); 
        MxTK.Name = "MxTK"; 

    FormulaData BLTK = ((Tenkan)>=(Kijun)); 
        BLTK.Name = "BLTK"; 

    FormulaData BRTK = ((Tenkan)<(Kijun)); 
        BRTK.Name = "BRTK"; 

    // The average of Tenkan and Kijun from KIJUNPERIOD bars back, 26 at the default, is shown on
    // the current bar.
    FormulaData SenkouA = REF(((((Tenkan) + (Kijun))) / 2), KIJUNPERIOD); 
        SenkouA.Name = "SenkouA"; 
        SenkouA.SetAttrs("colorBlue");

    // The high-low midpoint over twice KIJUNPERIOD, 52 bars at the default, is shifted back by
    // KIJUNPERIOD like SenkouA.
    FormulaData SenkouB = REF(((((HHV(H, 2 * KIJUNPERIOD)) + (LLV(L, 2 * KIJUNPERIOD)))) / 2), KIJUNPERIOD); 
        SenkouB.Name = "SenkouB"; 
        SenkouB.SetAttrs("Colorred");

    // The lower and upper of the two Senkou lines, used by Cloud1 and Cloud2 to test whether the
    // Tenkan/Kijun pair sits wholly outside them.
    FormulaData MnSAB = MIN(SenkouA, SenkouB); 
        MnSAB.Name = "MnSAB"; 

    FormulaData MxSAB = MAX(SenkouA, SenkouB); 
        MxSAB.Name = "MxSAB"; 

    FormulaData BLSAB = ((SenkouA)>=(SenkouB)); 
        BLSAB.Name = "BLSAB"; 

    FormulaData BRSAB = ((SenkouA)<(SenkouB)); 
        BRSAB.Name = "BRSAB"; 

    // Fills only where even the lower of Tenkan and Kijun is above both Senkou lines. The fill
    // spans from MnTK down to MxSAB.
    FormulaData Cloud1 = FILLRGN((MnTK) > (MxSAB), MnTK, MxSAB); 
        Cloud1.SetAttrs("Brush#307FFF00");

    // The mirror case: the upper of Tenkan and Kijun is below both Senkou lines. When the pairs
    // overlap, neither Cloud1 nor Cloud2 fills.
    FormulaData Cloud2 = FILLRGN((MxTK) < (MnSAB), MxTK, MnSAB); 
        Cloud2.SetAttrs("Brush#30F4A460");

    // Cloud3 and Cloud4 fill the same span with different brushes, chosen by which Senkou line is
    // higher. Where they are equal, neither fills.
    FormulaData Cloud3 = FILLRGN((SenkouA) > (SenkouB), SenkouA, SenkouB); 
        Cloud3.SetAttrs("Brush#300000FF");

    FormulaData Cloud4 = FILLRGN((SenkouB) > (SenkouA), SenkouA, SenkouB); 
        Cloud4.SetAttrs("Brush#30FF0000");

    // Cloud5 and Cloud6 do the same for Tenkan against Kijun.
    FormulaData Cloud5 = FILLRGN((Tenkan) > (Kijun), Tenkan, Kijun); 
        Cloud5.SetAttrs("Brush#3500FFFF");

    FormulaData Cloud6 = FILLRGN((Kijun) > (Tenkan), Tenkan, Kijun); 
        Cloud6.SetAttrs("Brush#30FF00FF");

        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);
    // The typical price averaged over 3 bars and shifted one bar. DD and DD1 together drive the PL
    // fills and the DALDARA 21 rule.
    FormulaData DD = REF(MA(((((H + L) + C)) / 3), 3), 1); 
        DD.Name = "DD"; 
        DD.SetAttrs("Width2,ColorDarkGreen");

    // DD one more bar back, so DD against DD1 tells whether the 3-bar average rose or fell.
    FormulaData DD1 = REF(DD, 1); 
        DD1.Name = "DD1"; 
        DD1.SetAttrs("Width2,ColorDarkGreen");

    // A 15-bar version of the same shifted average. It is only drawn and feeds no other series.
    FormulaData WD = REF(MA(((((H + L) + C)) / 3), 15), 1); 
        WD.Name = "WD"; 
        WD.SetAttrs("Width3,ColorRed");

    // With DD=100 and DD1=98, PLmx is 100 and PLmn is 98. These bound the middle class for DALDARA
    // 21.
    FormulaData PLmx = MAX(DD, DD1); 
        PLmx.Name = "PLmx"; 

    FormulaData PLmn = MIN(DD, DD1); 
        PLmn.Name = "PLmn"; 

        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);

    // PLT1 fills while DD is rising and PLT2 while it is falling. When DD equals DD1 there is no
    // fill.
    FormulaData PLT1 = FILLRGN((DD) > (DD1), DD, DD1); 
        PLT1.SetAttrs("Brush#5000FF00");

    FormulaData PLT2 = FILLRGN((DD) < (DD1), DD, DD1); 
        PLT2.SetAttrs("Brush#80008000");
    // The filters run on (OPEN+CLOSE)/2 with periods that step by 3, so Buttk uses period 3k, from
    // 3 for Butt1 up to 66. Each is then shifted back DISPLACE bars, 3 at the default.
    FormulaData Butt1 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 3), DISPLACE); 
        Butt1.Name = "Butt1"; 

    FormulaData Butt2 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 6), DISPLACE); 
        Butt2.Name = "Butt2"; 

    FormulaData Butt3 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 9), DISPLACE); 
        Butt3.Name = "Butt3"; 

    FormulaData Butt4 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 12), DISPLACE); 
        Butt4.Name = "Butt4"; 

    FormulaData Butt5 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 15), DISPLACE); 
        Butt5.Name = "Butt5"; 

    FormulaData Butt6 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 18), DISPLACE); 
        Butt6.Name = "Butt6"; 

    FormulaData Butt7 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 21), DISPLACE); 
        Butt7.Name = "Butt7"; 

    FormulaData Butt8 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 24), DISPLACE); 
        Butt8.Name = "Butt8"; 

    FormulaData Butt9 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 27), DISPLACE); 
        Butt9.Name = "Butt9"; 

    FormulaData Butt10 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 30), DISPLACE); 
        Butt10.Name = "Butt10"; 

    FormulaData Butt11 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 33), DISPLACE); 
        Butt11.Name = "Butt11"; 

    FormulaData Butt12 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 36), DISPLACE); 
        Butt12.Name = "Butt12"; 

    FormulaData Butt13 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 39), DISPLACE); 
        Butt13.Name = "Butt13"; 

    FormulaData Butt14 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 42), DISPLACE); 
        Butt14.Name = "Butt14"; 

    FormulaData Butt15 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 45), DISPLACE); 
        Butt15.Name = "Butt15"; 

    FormulaData Butt16 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 48), DISPLACE); 
        Butt16.Name = "Butt16"; 

    FormulaData Butt17 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 51), DISPLACE); 
        Butt17.Name = "Butt17"; 

    FormulaData Butt18 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 54), DISPLACE); 
        Butt18.Name = "Butt18"; 

    FormulaData Butt19 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 57), DISPLACE); 
        Butt19.Name = "Butt19"; 

    FormulaData Butt20 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 60), DISPLACE); 
        Butt20.Name = "Butt20"; 

    FormulaData Butt21 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 63), DISPLACE); 
        Butt21.Name = "Butt21"; 

    FormulaData Butt22 = REF(BUTTERWORTHFILTER_2POLE((((OPEN + CLOSE)) / 2), 66), DISPLACE); 
        Butt22.Name = "Butt22"; 

    // Codes the close against one filter pair: 1 if at or above both, 3 if at or below both, and 2
    // if strictly between them. With Butt1=101 and Butt2=99, closes of 102, 98 and 100 give 1, 3
    // and 2. If the two filters are equal and the close equals them, the first test wins and the
    // code is 1.
    FormulaData CP2a = IF((CLOSE)>=(MAX(Butt1, Butt2)), 1, IF((CLOSE)<=(MIN(Butt1, Butt2)), 3, 2)); 
        CP2a.Name = "CP2a"; 

    // Each later letter slides one filter along, so the k-th letter compares Buttk with Butt(k+1),
    // ending with CP2t on Butt20 and Butt21. DALDARA k selects the k-th letter.
    FormulaData CP2b = IF((CLOSE)>=(MAX(Butt2, Butt3)), 1, IF((CLOSE)<=(MIN(Butt2, Butt3)), 3, 2)); 
        CP2b.Name = "CP2b"; 

    FormulaData CP2c = IF((CLOSE)>=(MAX(Butt3, Butt4)), 1, IF((CLOSE)<=(MIN(Butt3, Butt4)), 3, 2)); 
        CP2c.Name = "CP2c"; 

    FormulaData CP2d = IF((CLOSE)>=(MAX(Butt4, Butt5)), 1, IF((CLOSE)<=(MIN(Butt4, Butt5)), 3, 2)); 
        CP2d.Name = "CP2d"; 

    FormulaData CP2e = IF((CLOSE)>=(MAX(Butt5, Butt6)), 1, IF((CLOSE)<=(MIN(Butt5, Butt6)), 3, 2)); 
        CP2e.Name = "CP2e"; 

    FormulaData CP2f = IF((CLOSE)>=(MAX(Butt6, Butt7)), 1, IF((CLOSE)<=(MIN(Butt6, Butt7)), 3, 2)); 
        CP2f.Name = "CP2f"; 

    FormulaData CP2g = IF((CLOSE)>=(MAX(Butt7, Butt8)), 1, IF((CLOSE)<=(MIN(Butt7, Butt8)), 3, 2)); 
        CP2g.Name = "CP2g"; 

    FormulaData CP2h = IF((CLOSE)>=(MAX(Butt8, Butt9)), 1, IF((CLOSE)<=(MIN(Butt8, Butt9)), 3, 2)); 
        CP2h.Name = "CP2h"; 

    FormulaData CP2i = IF((CLOSE)>=(MAX(Butt9, Butt10)), 1, IF((CLOSE)<=(MIN(Butt9, Butt10)), 3, 2)); 
        CP2i.Name = "CP2i"; 

    FormulaData CP2j = IF((CLOSE)>=(MAX(Butt10, Butt11)), 1, IF((CLOSE)<=(MIN(Butt10, Butt11)), 3, 2)); 
        CP2j.Name = "CP2j"; 

    FormulaData CP2k = IF((CLOSE)>=(MAX(Butt11, Butt12)), 1, IF((CLOSE)<=(MIN(Butt11, Butt12)), 3, 2)); 
        CP2k.Name = "CP2k"; 

    FormulaData CP2l = IF((CLOSE)>=(MAX(Butt12, Butt13)), 1, IF((CLOSE)<=(MIN(Butt12, Butt13)), 3, 2)); 
        CP2l.Name = "CP2l"; 

    FormulaData CP2m = IF((CLOSE)>=(MAX(Butt13, Butt14)), 1, IF((CLOSE)<=(MIN(Butt13, Butt14)), 3, 2)); 
        CP2m.Name = "CP2m"; 

    FormulaData CP2n = IF((CLOSE)>=(MAX(Butt14, Butt15)), 1, IF((CLOSE)<=(MIN(Butt14, Butt15)), 3, 2)); 
        CP2n.Name = "CP2n"; 

    FormulaData CP2o = IF((CLOSE)>=(MAX(Butt15, Butt16)), 1, IF((CLOSE)<=(MIN(Butt15, Butt16)), 3, 2)); 
        CP2o.Name = "CP2o"; 

    FormulaData CP2p = IF((CLOSE)>=(MAX(Butt16, Butt17)), 1, IF((CLOSE)<=(MIN(Butt16, Butt17)), 3, 2)); 
        CP2p.Name = "CP2p"; 

    FormulaData CP2q = IF((CLOSE)>=(MAX(Butt17, Butt18)), 1, IF((CLOSE)<=(MIN(Butt17, Butt18)), 3, 2)); 
        CP2q.Name = "CP2q"; 

    FormulaData CP2r = IF((CLOSE)>=(MAX(Butt18, Butt19)), 1, IF((CLOSE)<=(MIN(Butt18, Butt19)), 3, 2)); 
        CP2r.Name = "CP2r"; 

    FormulaData CP2s = IF((CLOSE)>=(MAX(Butt19, Butt20)), 1, IF((CLOSE)<=(MIN(Butt19, Butt20)), 3, 2)); 
        CP2s.Name = "CP2s"; 

    FormulaData CP2t = IF((CLOSE)>=(MAX(Butt20, Butt21)), 1, IF((CLOSE)<=(MIN(Butt20, Butt21)), 3, 2)); 
        CP2t.Name = "CP2t"; 

    // Counts an unchanged close as up, so Closeup and CloseDn never both hold on a bar.
    FormulaData Closeup = ((CLOSE)>=(REF(CLOSE, 1))); 
        Closeup.Name = "Closeup"; 

    // Strictly lower than the previous close, the exact complement of Closeup.
    FormulaData CloseDn = ((CLOSE)<(REF(CLOSE, 1))); 
        CloseDn.Name = "CloseDn"; 

    // The AA1 to AA6 groups each walk DALDARA 1 to 20 and return STOCK only when the selected CP2 code
    // and close direction match. Every other bar gets NaN, so that group draws nothing there.
    // Exactly one of the six matches on a bar where DALDARA is between 1 and 20 and the comparisons
    // are defined.
    FormulaData AA1 = IF((((((DALDARA) == (1)) & ((CP2a) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (3))) & Closeup)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (3))) & Closeup)),STOCK, double.NaN)))))))))))))))))))); 
        AA1.Name = "AA1";
        // An up close in code 3 is drawn with a white brush and dark red outline. AA2 fills the
        // same class dark red for a down close.
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

    // Because DALDARA is one value for the whole run, only the nested branch with the matching
    // number can fire. With DALDARA=5, AA2 holds the bar wherever CP2e is 3 and the close fell,
    // and NaN elsewhere.
    FormulaData AA2 = IF((((((DALDARA) == (1)) & ((CP2a) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (3))) & CloseDn)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (3))) & CloseDn)),STOCK, double.NaN)))))))))))))))))))); 
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

    // AA3 and AA4 take code 2, a close strictly between the selected pair, and draw it in gold.
    FormulaData AA3 = IF((((((DALDARA) == (1)) & ((CP2a) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (2))) & Closeup)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (2))) & Closeup)),STOCK, double.NaN)))))))))))))))))))); 
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

    FormulaData AA4 = IF((((((DALDARA) == (1)) & ((CP2a) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (2))) & CloseDn)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (2))) & CloseDn)),STOCK, double.NaN)))))))))))))))))))); 
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    // AA5 and AA6 take code 1, a close at or above both filters of the pair, and draw it in blue.
    FormulaData AA5 = IF((((((DALDARA) == (1)) & ((CP2a) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (1))) & Closeup)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (1))) & Closeup)),STOCK, double.NaN)))))))))))))))))))); 
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    FormulaData AA6 = IF((((((DALDARA) == (1)) & ((CP2a) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (2)) & ((CP2b) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (3)) & ((CP2c) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (4)) & ((CP2d) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (5)) & ((CP2e) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (6)) & ((CP2f) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (7)) & ((CP2g) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (8)) & ((CP2h) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (9)) & ((CP2i) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (10)) & ((CP2j) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (11)) & ((CP2k) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (12)) & ((CP2l) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (13)) & ((CP2m) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (14)) & ((CP2n) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (15)) & ((CP2o) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (16)) & ((CP2p) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (17)) & ((CP2q) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (18)) & ((CP2r) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (19)) & ((CP2s) == (1))) & CloseDn)),STOCK, IF((((((DALDARA) == (20)) & ((CP2t) == (1))) & CloseDn)),STOCK, double.NaN)))))))))))))))))))); 
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // Mode 21 splits the close against PLmn and PLmx. With PLmn=98 and PLmx=100, a close of 97
    // lands in AA7 or AA8, 100 in AA9 or AA10, and 99 in AA11 or AA12, depending on direction.
    FormulaData AA7 = IF((((((DALDARA) == (21)) & ((CLOSE) < (PLmn))) & Closeup)),STOCK, double.NaN); 
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

    FormulaData AA8 = IF((((((DALDARA) == (21)) & ((CLOSE) < (PLmn))) & CloseDn)),STOCK, double.NaN); 
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

    // When DD equals DD1, PLmn equals PLmx, so the middle band is empty and every bar goes to the
    // red or blue series.
    FormulaData AA9 = IF((((((DALDARA) == (21)) & ((CLOSE) >= (PLmx))) & Closeup)),STOCK, double.NaN); 
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    FormulaData AA10 = IF((((((DALDARA) == (21)) & ((CLOSE) >= (PLmx))) & CloseDn)),STOCK, double.NaN); 
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // A close exactly on PLmn, below PLmx, is gold.
    FormulaData AA11 = IF(((((((DALDARA) == (21)) & ((CLOSE) >= (PLmn))) & ((CLOSE) < (PLmx))) & Closeup)),STOCK, double.NaN); 
        // The up and down variants again differ only by brush: white for an up close, filled for a
        // down close.
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

    FormulaData AA12 = IF(((((((DALDARA) == (21)) & ((CLOSE) >= (PLmn))) & ((CLOSE) < (PLmx))) & CloseDn)),STOCK, double.NaN); 
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    // Mode 22 applies the same three-way split against MnTK/MxTK, with the same bounds on the
    // middle test.
    FormulaData AA13 = IF((((((DALDARA) == (22)) & ((CLOSE) < (MnTK))) & Closeup)),STOCK, double.NaN); 
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

    FormulaData AA14 = IF((((((DALDARA) == (22)) & ((CLOSE) < (MnTK))) & CloseDn)),STOCK, double.NaN); 
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

    // When Tenkan equals Kijun, the gold range for mode 22 is empty and every bar is red or blue.
    FormulaData AA15 = IF((((((DALDARA) == (22)) & ((CLOSE) >= (MxTK))) & Closeup)),STOCK, double.NaN); 
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

    FormulaData AA16 = IF((((((DALDARA) == (22)) & ((CLOSE) >= (MxTK))) & CloseDn)),STOCK, double.NaN); 
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

    // A close exactly on MnTK, below MxTK, is gold.
    FormulaData AA17 = IF(((((((DALDARA) == (22)) & ((CLOSE) >= (MnTK))) & ((CLOSE) < (MxTK))) & Closeup)),STOCK, double.NaN); 
        AA17.Name = "AA17";
        AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

    FormulaData AA18 = IF(((((((DALDARA) == (22)) & ((CLOSE) >= (MnTK))) & ((CLOSE) < (MxTK))) & CloseDn)),STOCK, double.NaN); 
        AA18.Name = "AA18";
        AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Hides the value text of all eighteen colouring series, which are NaN on most bars.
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
        // The order here is the order of the returned series. Intermediate series such as MnTK,
        // the Butt filters and the CP2 codes are not returned, and only affect the output through
        // these.
        return new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1, WD, PLT1, PLT2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
    }

    /// <summary>
    /// Fixed name reported for this formula. It does not depend on the class name.
    /// </summary>
    public override string LongName
    {
        get { return "Clouds"; }
    }

    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description
    {
        get { return ""; }
    }
}
}
