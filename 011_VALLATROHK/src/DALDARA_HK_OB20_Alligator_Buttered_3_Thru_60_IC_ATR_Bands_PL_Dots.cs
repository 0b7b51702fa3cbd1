/*
 * Builds a chart overlay from bar data in one pass of Run: ATR-scaled bands around a doubly
 * smoothed typical-price average, Tenkan/Kijun/Senkou lines with shaded regions, short pivot
 * lines, and coloured price bars. The constructor registers the inputs, and Run reads the matching
 * fields and derives each series from price or from series built earlier in the method. It returns
 * a fixed array of output series. For bar colouring, twenty-two Butterworth filters of
 * (open+close)/2 are paired, and each pair gives every bar a code of 1, 2 or 3. DALDARA then picks
 * one pair, the pivot band or the Tenkan/Kijun span, and eighteen AA series each keep a bar only
 * where their condition holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Fields named after the parameters registered below; Run uses them as look-back lengths,
        /// shifts and switches. TENKANPERIOD and KIJUNPERIOD set the Ichimoku windows, DISPLACE
        /// shifts every filter, CHIKOU_PLT switches the Chikou line, BBN sets the average behind
        /// MID and DALDARA selects the colouring.
        /// </summary>
        public double BBN, P1, P2, DISPLACE, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // BBN is the length of the typical-price average behind MID, and through Base it sets
            // the centre of all the bands.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.INTEGER);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.INTEGER);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INTEGER);
            // Displace is applied to all twenty-two filters alike, so every filter pair moves back
            // by the same number of bars before closes are compared with it.
            AddParam("Displace", "3", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            // KijunPeriod is used four times: the Kijun window, the forward shift of both Senkou
            // lines, the doubled window of Senkou B (52 bars at the default 26) and the Chikou
            // offset.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER);
            // Chikou_Plt 0 makes Chikou NaN on every bar so nothing is drawn; any other value
            // plots the shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER);
            // DALDARA picks the bar-colouring mode. Values 1 to 20 choose a filter pair, 21 uses the
            // short pivot band and 22 uses Tenkan/Kijun. 0 leaves every AA series NaN.
            AddParam("DALDARA", "1", "0", "22", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built so that H, L, C, OPEN, CLOSE and the indicator
            // calls below read the provider passed to this run.
            DataProvider = DP;

            // Typical price (H+L+C)/3 averaged over BBN bars and shifted one bar back, so the
            // value on a bar uses data up to the previous bar. Example: H 12, L 8, C 10 gives a
            // typical price of 10. MID is not returned; it only feeds Base.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

            // Base smooths MID a second time over a fixed 60 bars and is the centre for every
            // band.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // The Name strings do not follow the variables: TR is labelled "A" and TR1 is labelled
            // "TR". TR1 is the 10-bar ATR averaged over 60 bars and is the unit that scales every
            // band.
            FormulaData TR = 1 * ATR(10); TR.Name = "A";
            FormulaData TR1 = MA(TR, 60); TR1.Name = "TR";

            // Each band is Base plus or minus a multiple of TR1. Example: Base 100 and TR1 2 give
            // UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, with LB1 to LB4 at the same
            // distances below.
            FormulaData UB4 = Base + 6.85 * TR1; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR1; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR1; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR1; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen carries Base's values as the centre line drawn between the upper and lower
            // bands.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            // The lower bands mirror the upper ones using the same four multipliers, so the band
            // set is symmetric about Base.
            FormulaData LB1 = Base - 1.618 * TR1; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR1; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR1; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR1; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);


            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a 9-bar
            // high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");

            // Same midpoint over KIJUNPERIOD bars. With the defaults it reacts more slowly than
            // Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");


            // CHIKOU_PLT is a plain number, so this test has one result for all bars: either every
            // value is NaN or every value is the close shifted by -KIJUNPERIOD. That offset runs
            // opposite to the positive shifts used for the Senkou lines.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair whichever line
            // is on top. The fills below and the DALDARA 22 colouring use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = ((Tenkan >= Kijun)); BLTK.Name = "BLTK";
            FormulaData BRTK = ((Tenkan < Kijun)); BRTK.Name = "BRTK";


            // The value on each bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");

            // Midpoint over twice KIJUNPERIOD bars, shifted back by KIJUNPERIOD like Senkou A.
            // Example: a 52-bar high of 120 and low of 90 give 105.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the bottom and top of the cloud between the two Senkou lines.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = ((SenkouA >= SenkouB)); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = ((SenkouA < SenkouB)); BRSAB.Name = "BRSAB";

            // TKburl1 shades from the bottom of the Tenkan/Kijun pair down to the cloud top, only
            // where the whole pair sits above the cloud. TKburl2 shades only where the whole pair
            // sits below it. Where the pair overlaps the cloud, neither region is filled.
            FormulaData TKburl1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); TKburl1.SetAttrs("Brush#307FFF00");
            FormulaData TKburl2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); TKburl2.SetAttrs("Brush#30F4A460");
            // The cloud gets one brush where Senkou A is above B and another where B is above A.
            // Where the two are equal, neither condition holds and nothing is filled.
            FormulaData SABurl1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); SABurl1.SetAttrs("Brush#300000FF");
            FormulaData SABurl2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); SABurl2.SetAttrs("Brush#30FF0000");
            // Tenkan/Kijun shading follows the same rule: one brush per ordering and no fill where
            // the two lines are equal.
            FormulaData TKurl1 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); TKurl1.SetAttrs("Brush#3500FFFF");
            FormulaData TKurl2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); TKurl2.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // These are short pivot lines built from a 3-bar typical-price average shifted one
            // bar. DD1 is DD one bar later, so the gap between them reflects the last step of DD.
            // PLmx and PLmn bound that step for the DALDARA 21 colouring.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD from one bar earlier. Example: DD 100 with DD1 98 means the 3-bar pivot
            // rose by 2 on its last step.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD, a 15-bar typical-price average shifted one bar, is only drawn. No colouring
            // condition reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the two pivot values. With DD 100 and DD1 98, PLmx is 100 and
            // PLmn is 98. When DD equals DD1 the band has zero width.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The pivot step is shaded with one brush when DD rose and another when it fell. An
            // unchanged DD gets no fill.
            FormulaData PLdosiUP = FILLRGN((DD > DD1), DD, DD1); PLdosiUP.SetAttrs("Brush#5000FF00");
            FormulaData PLdosiDN = FILLRGN((DD < DD1), DD, DD1); PLdosiDN.SetAttrs("Brush#80008000");


            // ButtN applies a 2-pole Butterworth filter of period 3×N to (OPEN+CLOSE)/2, giving
            // periods 3 to 66. Each is shifted back DISPLACE bars, so the current close is
            // compared with filter values from DISPLACE bars earlier.
            FormulaData Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), DISPLACE); Butt1.Name = "Butt1";
            FormulaData Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6), DISPLACE); Butt2.Name = "Butt2";
            FormulaData Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9), DISPLACE); Butt3.Name = "Butt3";
            FormulaData Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12), DISPLACE); Butt4.Name = "Butt4";
            FormulaData Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15), DISPLACE); Butt5.Name = "Butt5";
            FormulaData Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18), DISPLACE); Butt6.Name = "Butt6";
            FormulaData Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21), DISPLACE); Butt7.Name = "Butt7";
            FormulaData Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24), DISPLACE); Butt8.Name = "Butt8";
            FormulaData Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27), DISPLACE); Butt9.Name = "Butt9";
            FormulaData Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30), DISPLACE); Butt10.Name = "Butt10";
            FormulaData Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33), DISPLACE); Butt11.Name = "Butt11";
            FormulaData Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36), DISPLACE); Butt12.Name = "Butt12";
            FormulaData Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39), DISPLACE); Butt13.Name = "Butt13";
            FormulaData Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42), DISPLACE); Butt14.Name = "Butt14";
            FormulaData Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45), DISPLACE); Butt15.Name = "Butt15";
            FormulaData Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48), DISPLACE); Butt16.Name = "Butt16";
            FormulaData Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51), DISPLACE); Butt17.Name = "Butt17";
            FormulaData Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54), DISPLACE); Butt18.Name = "Butt18";
            FormulaData Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57), DISPLACE); Butt19.Name = "Butt19";
            FormulaData Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60), DISPLACE); Butt20.Name = "Butt20";
            FormulaData Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63), DISPLACE); Butt21.Name = "Butt21";
            FormulaData Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66), DISPLACE); Butt22.Name = "Butt22";

            // Each CP2 code compares the close with an adjacent filter pair: 1 when the close is
            // at or above both, 3 when it is at or below both, 2 when it is strictly between.
            // Example: Butt1 101 and Butt2 99 give 1 for a close of 102, 3 for 99 and 2 for 100.
            // Code 1 is tested first, so if both filters equal the close the code is 1.
            FormulaData CP2a = IF((CLOSE >= MAX(Butt1, Butt2)), 1, IF((CLOSE <= MIN(Butt1, Butt2)), 3, 2)); CP2a.Name = "CP2a";
            // The letters run in order: the k-th letter pairs Butt k with Butt k+1, so CP2b uses
            // periods 6 and 9 and CP2t uses periods 60 and 63.
            FormulaData CP2b = IF((CLOSE >= MAX(Butt2, Butt3)), 1, IF((CLOSE <= MIN(Butt2, Butt3)), 3, 2)); CP2b.Name = "CP2b";
            FormulaData CP2c = IF((CLOSE >= MAX(Butt3, Butt4)), 1, IF((CLOSE <= MIN(Butt3, Butt4)), 3, 2)); CP2c.Name = "CP2c";
            FormulaData CP2d = IF((CLOSE >= MAX(Butt4, Butt5)), 1, IF((CLOSE <= MIN(Butt4, Butt5)), 3, 2)); CP2d.Name = "CP2d";
            FormulaData CP2e = IF((CLOSE >= MAX(Butt5, Butt6)), 1, IF((CLOSE <= MIN(Butt5, Butt6)), 3, 2)); CP2e.Name = "CP2e";
            FormulaData CP2f = IF((CLOSE >= MAX(Butt6, Butt7)), 1, IF((CLOSE <= MIN(Butt6, Butt7)), 3, 2)); CP2f.Name = "CP2f";
            FormulaData CP2g = IF((CLOSE >= MAX(Butt7, Butt8)), 1, IF((CLOSE <= MIN(Butt7, Butt8)), 3, 2)); CP2g.Name = "CP2g";
            FormulaData CP2h = IF((CLOSE >= MAX(Butt8, Butt9)), 1, IF((CLOSE <= MIN(Butt8, Butt9)), 3, 2)); CP2h.Name = "CP2h";
            FormulaData CP2i = IF((CLOSE >= MAX(Butt9, Butt10)), 1, IF((CLOSE <= MIN(Butt9, Butt10)), 3, 2)); CP2i.Name = "CP2i";
            FormulaData CP2j = IF((CLOSE >= MAX(Butt10, Butt11)), 1, IF((CLOSE <= MIN(Butt10, Butt11)), 3, 2)); CP2j.Name = "CP2j";
            FormulaData CP2k = IF((CLOSE >= MAX(Butt11, Butt12)), 1, IF((CLOSE <= MIN(Butt11, Butt12)), 3, 2)); CP2k.Name = "CP2k";
            FormulaData CP2l = IF((CLOSE >= MAX(Butt12, Butt13)), 1, IF((CLOSE <= MIN(Butt12, Butt13)), 3, 2)); CP2l.Name = "CP2l";
            FormulaData CP2m = IF((CLOSE >= MAX(Butt13, Butt14)), 1, IF((CLOSE <= MIN(Butt13, Butt14)), 3, 2)); CP2m.Name = "CP2m";
            FormulaData CP2n = IF((CLOSE >= MAX(Butt14, Butt15)), 1, IF((CLOSE <= MIN(Butt14, Butt15)), 3, 2)); CP2n.Name = "CP2n";
            FormulaData CP2o = IF((CLOSE >= MAX(Butt15, Butt16)), 1, IF((CLOSE <= MIN(Butt15, Butt16)), 3, 2)); CP2o.Name = "CP2o";
            FormulaData CP2p = IF((CLOSE >= MAX(Butt16, Butt17)), 1, IF((CLOSE <= MIN(Butt16, Butt17)), 3, 2)); CP2p.Name = "CP2p";
            FormulaData CP2q = IF((CLOSE >= MAX(Butt17, Butt18)), 1, IF((CLOSE <= MIN(Butt17, Butt18)), 3, 2)); CP2q.Name = "CP2q";
            FormulaData CP2r = IF((CLOSE >= MAX(Butt18, Butt19)), 1, IF((CLOSE <= MIN(Butt18, Butt19)), 3, 2)); CP2r.Name = "CP2r";
            FormulaData CP2s = IF((CLOSE >= MAX(Butt19, Butt20)), 1, IF((CLOSE <= MIN(Butt19, Butt20)), 3, 2)); CP2s.Name = "CP2s";
            FormulaData CP2t = IF((CLOSE >= MAX(Butt20, Butt21)), 1, IF((CLOSE <= MIN(Butt20, Butt21)), 3, 2)); CP2t.Name = "CP2t";

            // Closeup and CloseDn are complementary tests against the prior close, so each
            // colouring condition below is split into a rising-or-flat series and a falling
            // series. An unchanged close counts as up.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";

            // Bars where the close is at or below both filters of the selected pair (code 3) and
            // the close is not below the prior close. DALDARA picks the pair: 1 uses CP2a and 20 uses
            // CP2t. Any other DALDARA value leaves the series NaN on every bar, so nothing is painted.
            FormulaData AA1 = IF((DALDARA == 1 & CP2a == 3 & Closeup), STOCK,
                              IF((DALDARA == 2 & CP2b == 3 & Closeup), STOCK,
                              IF((DALDARA == 3 & CP2c == 3 & Closeup), STOCK,
                              IF((DALDARA == 4 & CP2d == 3 & Closeup), STOCK,
                              IF((DALDARA == 5 & CP2e == 3 & Closeup), STOCK,
                              IF((DALDARA == 6 & CP2f == 3 & Closeup), STOCK,
                              IF((DALDARA == 7 & CP2g == 3 & Closeup), STOCK,
                              IF((DALDARA == 8 & CP2h == 3 & Closeup), STOCK,
                              IF((DALDARA == 9 & CP2i == 3 & Closeup), STOCK,
                              IF((DALDARA == 10 & CP2j == 3 & Closeup), STOCK,
                              IF((DALDARA == 11 & CP2k == 3 & Closeup), STOCK,
                              IF((DALDARA == 12 & CP2l == 3 & Closeup), STOCK,
                              IF((DALDARA == 13 & CP2m == 3 & Closeup), STOCK,
                              IF((DALDARA == 14 & CP2n == 3 & Closeup), STOCK,
                              IF((DALDARA == 15 & CP2o == 3 & Closeup), STOCK,
                              IF((DALDARA == 16 & CP2p == 3 & Closeup), STOCK,
                              IF((DALDARA == 17 & CP2q == 3 & Closeup), STOCK,
                              IF((DALDARA == 18 & CP2r == 3 & Closeup), STOCK,
                              IF((DALDARA == 19 & CP2s == 3 & Closeup), STOCK,
                              IF((DALDARA == 20 & CP2t == 3 & Closeup), STOCK, double.NaN))))))))))))))))))));
            // Up-close bars get a white brush and down-close bars a brush in the line colour. The
            // same pattern holds for every colour group, so the body fill shows direction and the
            // colour shows position.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same pair selection as AA1, but for code 3 on bars whose close fell, filled dark
            // red.
            FormulaData AA2 = IF((DALDARA == 1 & CP2a == 3 & CloseDn), STOCK,
                              IF((DALDARA == 2 & CP2b == 3 & CloseDn), STOCK,
                              IF((DALDARA == 3 & CP2c == 3 & CloseDn), STOCK,
                              IF((DALDARA == 4 & CP2d == 3 & CloseDn), STOCK,
                              IF((DALDARA == 5 & CP2e == 3 & CloseDn), STOCK,
                              IF((DALDARA == 6 & CP2f == 3 & CloseDn), STOCK,
                              IF((DALDARA == 7 & CP2g == 3 & CloseDn), STOCK,
                              IF((DALDARA == 8 & CP2h == 3 & CloseDn), STOCK,
                              IF((DALDARA == 9 & CP2i == 3 & CloseDn), STOCK,
                              IF((DALDARA == 10 & CP2j == 3 & CloseDn), STOCK,
                              IF((DALDARA == 11 & CP2k == 3 & CloseDn), STOCK,
                              IF((DALDARA == 12 & CP2l == 3 & CloseDn), STOCK,
                              IF((DALDARA == 13 & CP2m == 3 & CloseDn), STOCK,
                              IF((DALDARA == 14 & CP2n == 3 & CloseDn), STOCK,
                              IF((DALDARA == 15 & CP2o == 3 & CloseDn), STOCK,
                              IF((DALDARA == 16 & CP2p == 3 & CloseDn), STOCK,
                              IF((DALDARA == 17 & CP2q == 3 & CloseDn), STOCK,
                              IF((DALDARA == 18 & CP2r == 3 & CloseDn), STOCK,
                              IF((DALDARA == 19 & CP2s == 3 & CloseDn), STOCK,
                              IF((DALDARA == 20 & CP2t == 3 & CloseDn), STOCK, double.NaN))))))))))))))))))));

            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Code 2 with a rising or flat close: the close lies strictly between the two filters
            // of the selected pair.
            FormulaData AA3 = IF((DALDARA == 1 & CP2a == 2 & Closeup), STOCK,
                              IF((DALDARA == 2 & CP2b == 2 & Closeup), STOCK,
                              IF((DALDARA == 3 & CP2c == 2 & Closeup), STOCK,
                              IF((DALDARA == 4 & CP2d == 2 & Closeup), STOCK,
                              IF((DALDARA == 5 & CP2e == 2 & Closeup), STOCK,
                              IF((DALDARA == 6 & CP2f == 2 & Closeup), STOCK,
                              IF((DALDARA == 7 & CP2g == 2 & Closeup), STOCK,
                              IF((DALDARA == 8 & CP2h == 2 & Closeup), STOCK,
                              IF((DALDARA == 9 & CP2i == 2 & Closeup), STOCK,
                              IF((DALDARA == 10 & CP2j == 2 & Closeup), STOCK,
                              IF((DALDARA == 11 & CP2k == 2 & Closeup), STOCK,
                              IF((DALDARA == 12 & CP2l == 2 & Closeup), STOCK,
                              IF((DALDARA == 13 & CP2m == 2 & Closeup), STOCK,
                              IF((DALDARA == 14 & CP2n == 2 & Closeup), STOCK,
                              IF((DALDARA == 15 & CP2o == 2 & Closeup), STOCK,
                              IF((DALDARA == 16 & CP2p == 2 & Closeup), STOCK,
                              IF((DALDARA == 17 & CP2q == 2 & Closeup), STOCK,
                              IF((DALDARA == 18 & CP2r == 2 & Closeup), STOCK,
                              IF((DALDARA == 19 & CP2s == 2 & Closeup), STOCK,
                              IF((DALDARA == 20 & CP2t == 2 & Closeup), STOCK, double.NaN))))))))))))))))))));

            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Code 2 with a falling close, drawn with a gold brush.
            FormulaData AA4 = IF((DALDARA == 1 & CP2a == 2 & CloseDn), STOCK,
                              IF((DALDARA == 2 & CP2b == 2 & CloseDn), STOCK,
                              IF((DALDARA == 3 & CP2c == 2 & CloseDn), STOCK,
                              IF((DALDARA == 4 & CP2d == 2 & CloseDn), STOCK,
                              IF((DALDARA == 5 & CP2e == 2 & CloseDn), STOCK,
                              IF((DALDARA == 6 & CP2f == 2 & CloseDn), STOCK,
                              IF((DALDARA == 7 & CP2g == 2 & CloseDn), STOCK,
                              IF((DALDARA == 8 & CP2h == 2 & CloseDn), STOCK,
                              IF((DALDARA == 9 & CP2i == 2 & CloseDn), STOCK,
                              IF((DALDARA == 10 & CP2j == 2 & CloseDn), STOCK,
                              IF((DALDARA == 11 & CP2k == 2 & CloseDn), STOCK,
                              IF((DALDARA == 12 & CP2l == 2 & CloseDn), STOCK,
                              IF((DALDARA == 13 & CP2m == 2 & CloseDn), STOCK,
                              IF((DALDARA == 14 & CP2n == 2 & CloseDn), STOCK,
                              IF((DALDARA == 15 & CP2o == 2 & CloseDn), STOCK,
                              IF((DALDARA == 16 & CP2p == 2 & CloseDn), STOCK,
                              IF((DALDARA == 17 & CP2q == 2 & CloseDn), STOCK,
                              IF((DALDARA == 18 & CP2r == 2 & CloseDn), STOCK,
                              IF((DALDARA == 19 & CP2s == 2 & CloseDn), STOCK,
                              IF((DALDARA == 20 & CP2t == 2 & CloseDn), STOCK, double.NaN))))))))))))))))))));

            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Code 1 with a rising or flat close: the close is at or above both filters of the
            // selected pair.
            FormulaData AA5 = IF((DALDARA == 1 & CP2a == 1 & Closeup), STOCK,
                              IF((DALDARA == 2 & CP2b == 1 & Closeup), STOCK,
                              IF((DALDARA == 3 & CP2c == 1 & Closeup), STOCK,
                              IF((DALDARA == 4 & CP2d == 1 & Closeup), STOCK,
                              IF((DALDARA == 5 & CP2e == 1 & Closeup), STOCK,
                              IF((DALDARA == 6 & CP2f == 1 & Closeup), STOCK,
                              IF((DALDARA == 7 & CP2g == 1 & Closeup), STOCK,
                              IF((DALDARA == 8 & CP2h == 1 & Closeup), STOCK,
                              IF((DALDARA == 9 & CP2i == 1 & Closeup), STOCK,
                              IF((DALDARA == 10 & CP2j == 1 & Closeup), STOCK,
                              IF((DALDARA == 11 & CP2k == 1 & Closeup), STOCK,
                              IF((DALDARA == 12 & CP2l == 1 & Closeup), STOCK,
                              IF((DALDARA == 13 & CP2m == 1 & Closeup), STOCK,
                              IF((DALDARA == 14 & CP2n == 1 & Closeup), STOCK,
                              IF((DALDARA == 15 & CP2o == 1 & Closeup), STOCK,
                              IF((DALDARA == 16 & CP2p == 1 & Closeup), STOCK,
                              IF((DALDARA == 17 & CP2q == 1 & Closeup), STOCK,
                              IF((DALDARA == 18 & CP2r == 1 & Closeup), STOCK,
                              IF((DALDARA == 19 & CP2s == 1 & Closeup), STOCK,
                              IF((DALDARA == 20 & CP2t == 1 & Closeup), STOCK, double.NaN))))))))))))))))))));

            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Code 1 with a falling close, filled blue.
            FormulaData AA6 = IF((DALDARA == 1 & CP2a == 1 & CloseDn), STOCK,
                              IF((DALDARA == 2 & CP2b == 1 & CloseDn), STOCK,
                              IF((DALDARA == 3 & CP2c == 1 & CloseDn), STOCK,
                              IF((DALDARA == 4 & CP2d == 1 & CloseDn), STOCK,
                              IF((DALDARA == 5 & CP2e == 1 & CloseDn), STOCK,
                              IF((DALDARA == 6 & CP2f == 1 & CloseDn), STOCK,
                              IF((DALDARA == 7 & CP2g == 1 & CloseDn), STOCK,
                              IF((DALDARA == 8 & CP2h == 1 & CloseDn), STOCK,
                              IF((DALDARA == 9 & CP2i == 1 & CloseDn), STOCK,
                              IF((DALDARA == 10 & CP2j == 1 & CloseDn), STOCK,
                              IF((DALDARA == 11 & CP2k == 1 & CloseDn), STOCK,
                              IF((DALDARA == 12 & CP2l == 1 & CloseDn), STOCK,
                              IF((DALDARA == 13 & CP2m == 1 & CloseDn), STOCK,
                              IF((DALDARA == 14 & CP2n == 1 & CloseDn), STOCK,
                              IF((DALDARA == 15 & CP2o == 1 & CloseDn), STOCK,
                              IF((DALDARA == 16 & CP2p == 1 & CloseDn), STOCK,
                              IF((DALDARA == 17 & CP2q == 1 & CloseDn), STOCK,
                              IF((DALDARA == 18 & CP2r == 1 & CloseDn), STOCK,
                              IF((DALDARA == 19 & CP2s == 1 & CloseDn), STOCK,
                              IF((DALDARA == 20 & CP2t == 1 & CloseDn), STOCK, double.NaN))))))))))))))))))));

            // For a DALDARA value from 1 to 20, AA1 to AA6 cover codes 3, 2 and 1, each split by
            // close direction. Any bar with a defined code and direction therefore lands in
            // exactly one of the six.
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 21 colours bars against the short pivot band PLmn..PLmx instead of a filter
            // pair. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA7 = IF((DALDARA == 21 & CLOSE < PLmn & Closeup), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Below the pivot band with a falling close, filled red. Example with PLmn 98 and PLmx
            // 100: a close of 97 is red.
            FormulaData AA8 = IF((DALDARA == 21 & CLOSE < PLmn & CloseDn), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // At or above PLmx counts as blue, so a close of exactly 100 in that example is blue.
            // When DD equals DD1 the band is empty: closes below it are red and all others blue.
            FormulaData AA9 = IF((DALDARA == 21 & CLOSE >= PLmx & Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 21 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold covers PLmn ≤ close < PLmx, split by close direction. A close of 99 in that
            // example lands here.
            FormulaData AA11 = IF((DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 22 colours bars against the Tenkan/Kijun span in the same way. A close exactly
            // on MnTK when MnTK is below MxTK falls into no group.
            FormulaData AA13 = IF((DALDARA == 22 & CLOSE < MnTK & Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Below both Tenkan and Kijun with a falling close, filled red.
            FormulaData AA14 = IF((DALDARA == 22 & CLOSE < MnTK & CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // At or above the higher of Tenkan and Kijun counts as blue, including a close exactly
            // equal to MxTK.
            FormulaData AA15 = IF((DALDARA == 22 & CLOSE >= MxTK & Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 22 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold covers MnTK ≤ close < MxTK, so a close equal to MnTK while MnTK is below MxTK
            // is drawn here. When Tenkan equals Kijun this range is empty, and closes fall into
            // red or blue only.
            FormulaData AA17 = IF((DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Text display is turned off for all eighteen colouring series, as it is for the bands
            // and the Ichimoku lines.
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

            // Only the series in this array are returned. MID, Base, TR, TR1, the filters, the CP2
            // codes and the helper comparisons stay internal to Run. Reordering or removing
            // entries changes which outputs the package carries.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TKburl1, TKburl2, SABurl1, SABurl2, TKurl1, TKurl2, DD, DD1, WD, PLdosiUP,
                PLdosiDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }
        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        { get { return "Clouds"; } }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        { get { return ""; } }
    }
}
