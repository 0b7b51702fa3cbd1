/*
 * Draws a price-chart overlay of band lines, Ichimoku-style lines with shaded clouds, a
 * short-average ribbon and recoloured price bars. The constructor registers seven numeric
 * parameters, one per field. Run reads those fields, builds every series from the data provider in
 * one pass and returns the drawable ones in a single package. The bar colouring starts with twenty
 * pairs of two-pole Butterworth filters on high and low. Each pair gives a 0 or 1 state, and the
 * states are summed into a count. DALDARA picks which state, count or price zone decides the
 * colour, and the bar series for every other rule stay NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the MID average and for the close standard deviation that sets the offset of
        /// all four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Inner band multiplier. With MID 100 and a deviation of 2, a P1 of 1 puts HL at 102 and
        /// LL at 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Outer band multiplier. With the same numbers, a P2 of 2 puts HL2 at 104 and LL2 at 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window, half the SenkouB range window, and the shift for both Senkou lines and for
        /// Chikou. Changing it moves all of these together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests this for equality with zero. Zero blanks Chikou and any other value draws
        /// it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the active bar-colouring rule. 1 uses the filter count trend, 2 to 21 use one
        /// filter band, 22 uses the DD pair and 23 uses Tenkan and Kijun.
        /// </summary>
        public double DALDARA;

        #region Constructor

        /// <summary>
        /// Registers the parameters and holds no other setup. All series are built later in Run.
        /// </summary>
        public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_IC_BB60_PL_Dots()
            : base()
        {
            // The parameters are min/default/max strings parsed as floats. DALDARA is compared with
            // ==, so only whole values from 1 to 23 select a colouring rule. Values such as 2.5 or
            // 0 leave every AA series NaN.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Float);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Float);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
            // Although the range is 0 to 1, Run tests only for zero, so a value such as 0.5 draws
            // Chikou exactly as 1 does.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Float);
            
        }

        #endregion

        /// <summary>
        /// Builds the series in dependency order: bands, Ichimoku lines, fills, the DD ribbon,
        /// filter bands, per-band states, and then the colour rules that read them. Each
        /// FormulaData holds a whole series, so there is no per-bar loop here.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before H, L, C and CLOSE are first read below, so every series comes from
            // this call's provider.
            DataProvider = DP;

            // MID is the BBN-bar mean of typical price, taken one bar back, so a bar's own price
            // is not part of its centre line. A bar with H 12, L 8 and C 10 has a typical price of
            // 10.
            FormulaData MIDa = REF(MA((H + L + C) / 3d, BBN), 1d);
            MIDa.Name = "MID";
            MIDa.SetAttrs("Width3,ColorBlue");
            // The deviation is of the close over BBN bars and is not shifted, so band width reacts
            // to the current close while the centre lags one bar. Each pair of bands is symmetric
            // about MID.
            FormulaData HLb = MIDa + P1 * (STDP(CLOSE, BBN));
            HLb.Name = "HL";
            HLb.SetAttrs("Width2,ColorBlack");
            FormulaData LLc = MIDa - P1 * (STDP(CLOSE, BBN));
            LLc.Name = "LL";
            LLc.SetAttrs("Width2,ColorBlack");
			FormulaData HL2d = MIDa + P2*(STDP(CLOSE, BBN));
			HL2d.Name = "HL2";
			HL2d.SetAttrs("Width2,ColorBlack");
			FormulaData LL2e= MIDa - P2*(STDP(CLOSE, BBN));
			LL2e.Name = "LL2";
			LL2e.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MIDa, false);
            SETTEXTVISIBLE(HLb, false);
            SETTEXTVISIBLE(LLc, false);
            SETTEXTVISIBLE(HL2d, false);
            SETTEXTVISIBLE(LL2e, false);
            // Midpoint of the window's range. A highest high of 110 and a lowest low of 100 give a
            // Tenkan of 105. Kijun below works the same way over KIJUNPERIOD.
            FormulaData Tenkanf = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkanf.Name = "Tenkan"; Tenkanf.SetAttrs("ColorCyan");
			FormulaData Kijung = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
			Kijung.Name = "Kijun";Kijung.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars away in the opposite direction
            // from the positive shifts used for MID and Senkou. With CHIKOU_PLT at 0, every bar is
            // NaN.
            FormulaData Chikouh =IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            Chikouh.Name = "Chikou"; Chikouh.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // two of the fills below and the DALDARA 23 zones.
            FormulaData MnTKi = MIN(Tenkanf, Kijung); MnTKi.Name = "MnTK";
            FormulaData MxTKj = MAX(Tenkanf, Kijung); MxTKj.Name = "MxTK";
            FormulaData BLTKk =Tenkanf>=Kijung; BLTKk.Name="BLTK";
            FormulaData BRTKl =Tenkanf<Kijung; BRTKl.Name="BRTK";
            // The Tenkan–Kijun midpoint is shifted by KIJUNPERIOD. With 26, each bar shows the
            // midpoint computed 26 bars earlier.
            FormulaData SenkouAm = REF((Tenkanf + Kijung) / 2d, KIJUNPERIOD); SenkouAm.Name = "SenkouA";
            SenkouAm.SetAttrs("colorBlue");
            // Range midpoint over twice KIJUNPERIOD (52 bars for 26), shifted by the same amount
            // as SenkouA, so both cloud edges refer to the same earlier bar.
            FormulaData SenkouBn = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD); SenkouBn.Name = "SenkouB"; SenkouBn.SetAttrs("Colorred");
            // Lower and upper cloud edge on each bar, used to test whether both Tenkan and Kijun
            // clear the cloud.
            FormulaData MnSABo = MIN(SenkouAm, SenkouBn); MnSABo.Name = "MnSAB";
            FormulaData  MxSABp = MAX(SenkouAm, SenkouBn); MxSABp.Name = "MxSAB";
			FormulaData BLSABq =SenkouAm>=SenkouBn; BLSABq.Name="BLSAB";
			FormulaData BRSABr =SenkouAm<SenkouBn; BRSABr.Name="BRSAB";
            // Shades only where even the lower of Tenkan and Kijun is above the upper cloud edge.
            // If one line sits inside or below the cloud, this region is not shaded.
            FormulaData FILLRGNs = FILLRGN(MnTKi > MxSABp, MnTKi, MxSABp); FILLRGNs.SetAttrs("Brush#307FFF00");
            // Mirror case: shades only where even the upper of Tenkan and Kijun is below the lower
            // cloud edge.
            FormulaData FILLRGNt = FILLRGN(MxTKj < MnSABo, MxTKj, MnSABo); FILLRGNt.SetAttrs("Brush#30F4A460");
            // This fill and the next both span SenkouA to SenkouB, and only the strict condition
            // picks the colour. Bars where the two are equal get neither fill.
            FormulaData FILLRGNu = FILLRGN(SenkouAm > SenkouBn, SenkouAm, SenkouBn); FILLRGNu.SetAttrs("Brush#300000FF");
            FormulaData FILLRGNv = FILLRGN(SenkouBn > SenkouAm, SenkouAm, SenkouBn); FILLRGNv.SetAttrs("Brush#30FF0000");
            // Same pairing for the Tenkan–Kijun gap. Equal values again leave the bar unshaded.
            FormulaData FILLRGNw = FILLRGN(Tenkanf>Kijung, Tenkanf, Kijung); FILLRGNw.SetAttrs("Brush#3500FFFF");
            FormulaData FILLRGNx = FILLRGN(Kijung>Tenkanf, Tenkanf, Kijung); FILLRGNx.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkanf, false);
            SETTEXTVISIBLE(Kijung, false);
            SETTEXTVISIBLE(Chikouh, false);
            SETTEXTVISIBLE(SenkouAm, false);
            SETTEXTVISIBLE(SenkouBn, false);
     		// DD is a 3-bar typical-price mean shifted one bar back, and DD1 is that same line one
     		// more bar back. PLmx and PLmn are the upper and lower of the two on each bar, and
     		// they feed DALDARA 22.
     		FormulaData DDm = REF(MA((H + L + C) / 3d, 3d), 1d);
			DDm.Name = "DD";DDm.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1n = REF(DDm, 1d);
			DD1n.Name = "DD1";DD1n.SetAttrs("Width2,ColorDarkGreen");
			// WD is a 15-bar typical-price mean shifted one bar, drawn as its own line. No
			// colouring rule reads it.
			FormulaData WDp = REF(MA((H + L + C) / 3d, 15d), 1d);
			WDp.Name = "WD";WDp.SetAttrs("Width3,ColorRed");

			FormulaData PLmxy = MAX(DDm,DD1n);
			PLmxy.Name = "PLmx";
			FormulaData PLmnz = MIN(DDm,DD1n);
			PLmnz.Name = "PLmn";
			
			SETTEXTVISIBLE(DDm,false);
			SETTEXTVISIBLE(DD1n,false);
			SETTEXTVISIBLE(WDp,false);
			// Because DD1 is DD one bar earlier, DD greater than DD1 means the 3-bar mean rose.
			// That bar gets the first brush, a fall gets the second, and an unchanged value gets
			// neither.
			FormulaData CLCAaa = FILLRGN(DDm>DD1n,DDm,DD1n);
			CLCAaa.SetAttrs("Brush#5000FF00");
			FormulaData CLCBab = FILLRGN(DDm<DD1n,DDm,DD1n);
			CLCBab.SetAttrs("Brush#80008000");
			// Filter periods step by 4 from 4 to 80, one high and one low filter per step. The
			// letter suffix A to T on the Hlv and ssl series follows this index. The AA1 to AA4
			// chains pick a band with DALDARA minus one, so these periods and the DALDARA range 2 to 21
			// must change together.
			FormulaData H1v = BUTTERWORTHFILTER_2POLE(HIGH, 4d);
			H1v.Name = "H1";
			FormulaData L1w = BUTTERWORTHFILTER_2POLE(LOW, 4d);
			L1w.Name = "L1";
			FormulaData H2x = BUTTERWORTHFILTER_2POLE(HIGH, 8d);
			H2x.Name = "H2";
			FormulaData L2y = BUTTERWORTHFILTER_2POLE(LOW, 8d);
			L2y.Name = "L2";
			FormulaData H3z = BUTTERWORTHFILTER_2POLE(HIGH, 12d);
			H3z.Name = "H3";
			FormulaData L3aa = BUTTERWORTHFILTER_2POLE(LOW, 12d);
			L3aa.Name = "L3";
			FormulaData H4ab = BUTTERWORTHFILTER_2POLE(HIGH, 16d);
			H4ab.Name = "H4";
			FormulaData L4ac = BUTTERWORTHFILTER_2POLE(LOW, 16d);
			L4ac.Name = "L4";
			FormulaData H5ad = BUTTERWORTHFILTER_2POLE(HIGH, 20d);
			H5ad.Name = "H5";
			
			FormulaData L5ae = BUTTERWORTHFILTER_2POLE(LOW, 20d);
			L5ae.Name = "L5";
			FormulaData H6af  = BUTTERWORTHFILTER_2POLE(HIGH, 24d);
			H6af .Name = "H6";
			FormulaData L6ag = BUTTERWORTHFILTER_2POLE(LOW, 24d);
			L6ag.Name = "L6";
			FormulaData H7ah = BUTTERWORTHFILTER_2POLE(HIGH, 28d);
			H7ah.Name = "H7";
			FormulaData L7ai = BUTTERWORTHFILTER_2POLE(LOW, 28d);
			L7ai.Name = "L7";
			FormulaData H8aj = BUTTERWORTHFILTER_2POLE(HIGH, 32d);
			H8aj.Name = "H8";
			FormulaData L8ak  = BUTTERWORTHFILTER_2POLE(LOW, 32d);
			L8ak .Name = "L8";
			FormulaData H9al  = BUTTERWORTHFILTER_2POLE(HIGH, 36d);
			H9al .Name = "H9";
			FormulaData L9am = BUTTERWORTHFILTER_2POLE(LOW, 36d);
			L9am.Name = "L9";
			FormulaData H10an = BUTTERWORTHFILTER_2POLE(HIGH, 40d);
			H10an.Name = "H10";
			FormulaData L10ao = BUTTERWORTHFILTER_2POLE(LOW, 40d);
			L10ao.Name = "L10";
			FormulaData H11ap = BUTTERWORTHFILTER_2POLE(HIGH, 44d);
			H11ap.Name = "H11";
			FormulaData L11aq  = BUTTERWORTHFILTER_2POLE(LOW, 44d);
			L11aq .Name = "L11";
			FormulaData H12ar  = BUTTERWORTHFILTER_2POLE(HIGH, 48d);
			H12ar .Name = "H12";
			FormulaData L12as  = BUTTERWORTHFILTER_2POLE(LOW, 48d);
			L12as .Name = "L12";
			FormulaData H13at  = BUTTERWORTHFILTER_2POLE(HIGH, 52d);
			H13at .Name = "H13";
			FormulaData L13au  = BUTTERWORTHFILTER_2POLE(LOW, 52d);
			L13au .Name = "L13";
			FormulaData H14av = BUTTERWORTHFILTER_2POLE(HIGH, 56d);
			H14av.Name = "H14";
			FormulaData L14aw  = BUTTERWORTHFILTER_2POLE(LOW, 56d);
			L14aw .Name = "L14";
			FormulaData H15ax = BUTTERWORTHFILTER_2POLE(HIGH, 60d);
			H15ax.Name = "H15";
			FormulaData L15ay  = BUTTERWORTHFILTER_2POLE(LOW, 60d);
			L15ay .Name = "L15";
			FormulaData H16az  = BUTTERWORTHFILTER_2POLE(HIGH, 64d);
			H16az .Name = "H16";
			FormulaData L16ba  = BUTTERWORTHFILTER_2POLE(LOW, 64d);
			L16ba .Name = "L16";
			FormulaData H17bb  = BUTTERWORTHFILTER_2POLE(HIGH, 68d);
			H17bb .Name = "H17";
			FormulaData L17bc  = BUTTERWORTHFILTER_2POLE(LOW, 68d);
			L17bc .Name = "L17";
			FormulaData H18bd  = BUTTERWORTHFILTER_2POLE(HIGH, 72d);
			H18bd .Name = "H18";
			FormulaData L18be = BUTTERWORTHFILTER_2POLE(LOW, 72d);
			L18be.Name = "L18";
			FormulaData H19bf = BUTTERWORTHFILTER_2POLE(HIGH, 76d);
			H19bf.Name = "H19";
			FormulaData L19bg  = BUTTERWORTHFILTER_2POLE(LOW, 76d);
			L19bg .Name = "L19";
			FormulaData H20bh = BUTTERWORTHFILTER_2POLE(HIGH, 80d);
			H20bh.Name = "H20";
			FormulaData L20bi  = BUTTERWORTHFILTER_2POLE(LOW, 80d);
			L20bi .Name = "L20";
			// Per-band state: +1 when the close is above the high filter, -1 when it is below the
			// low filter, and 0 in between. With H1 at 104 and L1 at 100, closes of 105, 99 and
			// 102 give 1, -1 and 0. The state is recomputed on every bar with no carry-over from
			// the previous one.
			FormulaData HlvAbj = IF(CLOSE > H1v, 1d, IF(CLOSE < L1w, -1d, 0d));
			HlvAbj.Name = "HlvA";
			FormulaData HlvBbk = IF(CLOSE > H2x, 1d, IF(CLOSE < L2y, -1d, 0d));
			HlvBbk.Name = "HlvB";
			FormulaData HlvCbl = IF(CLOSE > H3z, 1d, IF(CLOSE < L3aa, -1d, 0d));
			HlvCbl.Name = "HlvC";
			FormulaData HlvDbm = IF(CLOSE > H4ab, 1d, IF(CLOSE < L4ac, -1d, 0d));
			HlvDbm.Name = "HlvD";
			FormulaData HlvEbn = IF(CLOSE > H5ad, 1d, IF(CLOSE < L5ae, -1d, 0d));
			HlvEbn.Name = "HlvE";
			FormulaData HlvFbo = IF(CLOSE > H6af , 1d, IF(CLOSE < L6ag, -1d, 0d));
			HlvFbo.Name = "HlvF";
			FormulaData HlvGbp = IF(CLOSE > H7ah, 1d, IF(CLOSE < L7ai, -1d, 0d));
			HlvGbp.Name = "HlvG";
			FormulaData HlvHbq = IF(CLOSE > H8aj, 1d, IF(CLOSE < L8ak , -1d, 0d));
			HlvHbq.Name = "HlvH";
			FormulaData HlvInr = IF(CLOSE > H9al , 1d, IF(CLOSE < L9am, -1d, 0d));
			HlvInr.Name = "HlvI";
			FormulaData HlvJns = IF(CLOSE > H10an, 1d, IF(CLOSE < L10ao, -1d, 0d));
			HlvJns.Name = "HlvJ";
			FormulaData HlvKnt = IF(CLOSE > H11ap, 1d, IF(CLOSE < L11aq , -1d, 0d));
			HlvKnt.Name = "HlvK";
			FormulaData HlvLnu = IF(CLOSE > H12ar , 1d, IF(CLOSE < L12as , -1d, 0d));
			HlvLnu.Name = "HlvL";
			FormulaData HlvMnv = IF(CLOSE > H13at , 1d, IF(CLOSE < L13au , -1d, 0d));
			HlvMnv.Name = "HlvM";
			FormulaData HlvNnw = IF(CLOSE > H14av, 1d, IF(CLOSE < L14aw , -1d, 0d));
			HlvNnw.Name = "HlvN";
			FormulaData HlvOnx = IF(CLOSE > H15ax, 1d, IF(CLOSE < L15ay , -1d, 0d));
			HlvOnx.Name = "HlvO";
			FormulaData HlvPny = IF(CLOSE > H16az , 1d, IF(CLOSE < L16ba , -1d, 0d));
			HlvPny.Name = "HlvP";
			FormulaData HlvQnz = IF(CLOSE > H17bb , 1d, IF(CLOSE < L17bc , -1d, 0d));
			HlvQnz.Name = "HlvQ";
			FormulaData HlvRoa  = IF(CLOSE > H18bd , 1d, IF(CLOSE < L18be, -1d, 0d));
			HlvRoa .Name = "HlvR";
			FormulaData HlvSob = IF(CLOSE > H19bf, 1d, IF(CLOSE < L19bg , -1d, 0d));
			HlvSob.Name = "HlvS";
			FormulaData HlvToc = IF(CLOSE > H20bh, 1d, IF(CLOSE < L20bi , -1d, 0d));
			HlvToc.Name = "HlvT";
			// The two filters swap roles only when the state is -1. States 0 and +1 both take the
			// high filter as up and the low filter as down. With the numbers above, a close of 99
			// gives down 104 and up 100.
			FormulaData sslDownAod  = IF(HlvAbj < 0d, H1v, L1w);
			sslDownAod .Name = "sslDownA";
			FormulaData sslUpAoe = IF(HlvAbj < 0d, L1w, H1v);
			sslUpAoe.Name = "sslUpA";
			FormulaData sslDownBof  = IF(HlvBbk < 0d, H2x, L2y);
			sslDownBof .Name = "sslDownB";
			FormulaData sslUpBog = IF(HlvBbk < 0d, L2y, H2x);
			sslUpBog.Name = "sslUpB";
			FormulaData sslDownCoh = IF(HlvCbl < 0d, H3z, L3aa);
			sslDownCoh.Name = "sslDownC";
			FormulaData sslUpCoi = IF(HlvCbl < 0d, L3aa, H3z);
			sslUpCoi.Name = "sslUpC";
			FormulaData sslDownDoj  = IF(HlvDbm < 0d, H4ab, L4ac);
			sslDownDoj .Name = "sslDownD";
			FormulaData sslUpDok = IF(HlvDbm < 0d, L4ac, H4ab);
			sslUpDok.Name = "sslUpD";
			FormulaData sslDownEol  = IF(HlvEbn < 0d, H5ad, L5ae);
			sslDownEol .Name = "sslDownE";
			FormulaData sslUpEom = IF(HlvEbn < 0d, L5ae, H5ad);
			sslUpEom.Name = "sslUpE";
			FormulaData sslDownFon  = IF(HlvFbo < 0d, H6af , L6ag);
			sslDownFon.Name = "sslDownF";
			FormulaData sslUpFoo = IF(HlvFbo < 0d, L6ag, H6af );
			sslUpFoo.Name = "sslUpF";
			FormulaData sslDownGop = IF(HlvGbp < 0d, H7ah, L7ai);
			sslDownGop.Name = "sslDownG";
			FormulaData sslUpGoq  = IF(HlvGbp < 0d, L7ai, H7ah);
			sslUpGoq.Name = "sslUpG";
			FormulaData sslDownHor = IF(HlvHbq < 0d, H8aj, L8ak );
			sslDownHor.Name = "sslDownH";
			FormulaData sslUpHos  = IF(HlvHbq < 0d, L8ak , H8aj);
			sslUpHos .Name = "sslUpH";
			FormulaData sslDownIot  = IF(HlvInr < 0d, H9al , L9am);
			sslDownIot .Name = "sslDownI";
			FormulaData sslUpIou = IF(HlvInr < 0d, L9am, H9al );
			sslUpIou.Name = "sslUpI";
			FormulaData sslDownJov  = IF(HlvJns < 0d, H10an, L10ao);
			sslDownJov .Name = "sslDownJ";
			FormulaData sslUpJow = IF(HlvJns < 0d, L10ao, H10an);
			sslUpJow.Name = "sslUpJ";
			FormulaData sslDownKox = IF(HlvKnt < 0d, H11ap, L11aq );
			sslDownKox.Name = "sslDownK";
			FormulaData sslUpKoy  = IF(HlvKnt < 0d, L11aq , H11ap);
			sslUpKoy .Name = "sslUpK";
			FormulaData sslDownLoz  = IF(HlvLnu < 0d, H12ar , L12as );
			sslDownLoz .Name = "sslDownL";
			FormulaData sslUpLpa = IF(HlvLnu < 0d, L12as , H12ar );
			sslUpLpa.Name = "sslUpL";
			FormulaData sslDownMpb  = IF(HlvMnv < 0d, H13at , L13au );
			sslDownMpb .Name = "sslDownM";
			FormulaData sslUpMpc = IF(HlvMnv < 0d, L13au , H13at );
			sslUpMpc.Name = "sslUpM";
			FormulaData sslDownNpd  = IF(HlvNnw < 0d, H14av, L14aw );
			sslDownNpd .Name = "sslDownN";
			FormulaData sslUpNpe = IF(HlvNnw < 0d, L14aw , H14av);
			sslUpNpe.Name = "sslUpN";
			FormulaData sslDownOpf  = IF(HlvOnx < 0d, H15ax, L15ay );
			sslDownOpf .Name = "sslDownO";
			FormulaData sslUpOpg = IF(HlvOnx < 0d, L15ay , H15ax);
			sslUpOpg.Name = "sslUpO";
			FormulaData sslDownPoh  = IF(HlvPny < 0d, H16az , L16ba );
			sslDownPoh .Name = "sslDownP";
			FormulaData sslUpPoi = IF(HlvPny < 0d, L16ba , H16az );
			sslUpPoi.Name = "sslUpP";
			FormulaData sslDownQoj  = IF(HlvQnz < 0d, H17bb , L17bc );
			sslDownQoj .Name = "sslDownQ";
			FormulaData sslUpQok = IF(HlvQnz < 0d, L17bc , H17bb );
			sslUpQok.Name = "sslUpQ";
			FormulaData sslDownRol  = IF(HlvRoa < 0d, H18bd , L18be);
			sslDownRol .Name = "sslDownR";
			FormulaData sslUpRom = IF(HlvRoa < 0d, L18be, H18bd );
			sslUpRom.Name = "sslUpR";
			FormulaData sslDownSon  = IF(HlvSob < 0d, H19bf, L19bg );
			sslDownSon .Name = "sslDownS";
			FormulaData sslUpSoo = IF(HlvSob < 0d, L19bg , H19bf);
			sslUpSoo.Name = "sslUpS";
			FormulaData sslDownTop = IF(HlvToc < 0d, H20bh, L20bi );
			sslDownTop.Name = "sslDownT";
			FormulaData sslUpTpoq  = IF(HlvToc < 0d, L20bi , H20bh);
			sslUpTpoq .Name = "sslUpT";
			// Each A is 1 when the up line is above the down line. Closes of 105 or 102 give up
			// 104 over down 100, so 1. A close of 99 gives up 100 under down 104, so 0. If the low
			// filter rises above the high filter the result inverts, and equal filters give 0.
			FormulaData A1bp = IF(sslUpAoe > sslDownAod, 1d, 0d);
			A1bp.Name = "A1";
			FormulaData A2bq = IF(sslUpBog > sslDownBof, 1d, 0d);
			A2bq.Name = "A2";
			FormulaData A3br  = IF(sslUpCoi > sslDownCoh, 1d, 0d);
			A3br .Name = "A3";
			FormulaData A4bs = IF(sslUpDok > sslDownDoj , 1d, 0d);
			A4bs.Name = "A4";
			FormulaData A5bt = IF(sslUpEom > sslDownEol , 1d, 0d);
			A5bt.Name = "A5";
			FormulaData A6bu = IF(sslUpFoo > sslDownFon, 1d, 0d);
			A6bu.Name = "A6";
			FormulaData A7bv  = IF(sslUpGoq > sslDownGop, 1d, 0d);
			A7bv .Name = "A7";
			FormulaData A8bw  = IF(sslUpHos  > sslDownHor, 1d, 0d);
			A8bw .Name = "A8";
			FormulaData A9bx  = IF(sslUpIou > sslDownIot , 1d, 0d);
			A9bx .Name = "A9";
			FormulaData A10by  = IF(sslUpJow > sslDownJov , 1d, 0d);
			A10by .Name = "A10";
			FormulaData A11bz  = IF(sslUpKoy  > sslDownKox, 1d, 0d);
			A11bz .Name = "A11";
			FormulaData A12ca  = IF(sslUpLpa > sslDownLoz , 1d, 0d);
			A12ca .Name = "A12";
			FormulaData A13cb  = IF(sslUpMpc > sslDownMpb , 1d, 0d);
			A13cb .Name = "A13";
			FormulaData A14cc = IF(sslUpNpe > sslDownNpd , 1d, 0d);
			A14cc.Name = "A14";
			FormulaData A15cd = IF(sslUpOpg > sslDownOpf , 1d, 0d);
			A15cd.Name = "A15";
			FormulaData A16ce  = IF(sslUpPoi > sslDownPoh , 1d, 0d);
			A16ce .Name = "A16";
			FormulaData A17cf  = IF(sslUpQok > sslDownQoj , 1d, 0d);
			A17cf .Name = "A17";
			FormulaData A18cg  = IF(sslUpRom > sslDownRol , 1d, 0d);
			A18cg .Name = "A18";
			FormulaData A19ch  = IF(sslUpSoo > sslDownSon , 1d, 0d);
			A19ch .Name = "A19";
			FormulaData A20ci  = IF(sslUpTpoq  > sslDownTop, 1d, 0d);
			A20ci .Name = "A20";
			// Counts the bands whose state is 1, from 0 to 20. For example, 14 bands at 1 give a
			// Total of 14, which DALDARA 1 compares with the previous bar's Total.
			FormulaData Totalcj = A1bp + A2bq + A3br  + A4bs + A5bt + A6bu + A7bv  + A8bw  + A9bx  + A10by  + A11bz  +
                         A12ca  + A13cb  + A14cc + A15cd + A16ce  + A17cf  + A18cg  + A19ch  + A20ci ;
			Totalcj.Name = "Total";Totalcj.SetAttrs("Width3,ColorBlack");
			// Closeup uses >= and CloseDn uses <, so an unchanged close counts as up. Each colour
			// rule is split by these two into a white-brush series and a filled-brush series.
			FormulaData Closeupck = CLOSE >= REF(CLOSE, 1d);
			Closeupck.Name = "Closeup"; 
			FormulaData CloseDncl=CLOSE < REF(CLOSE, 1d);
			CloseDncl.Name="CloseDn";
			// Up-close bars in the weak state for the chosen rule. DALDARA 1 compares Total with the
			// previous bar, so a drop from 14 to 12 counts as weak. DALDARA 2 to 21 test A1 to A20 in
			// order, so DALDARA n reads the band built with period 4*(n-1); DALDARA 5 reads A4, period 16.
			// Each IF branch checks DALDARA first, so at most one branch can match on any bar. Any
			// other DALDARA value, including 0, 22 and 23, falls through to NaN, which leaves the bar
			// undrawn in this series.
			FormulaData AA1cm = IF(DALDARA == 1d & Totalcj < REF(Totalcj, 1d) & Closeupck, STOCK, IF(DALDARA == 2d & A1bp == 0d & Closeupck, STOCK, IF(DALDARA == 3d & A2bq == 0d & Closeupck, STOCK, IF(DALDARA == 4d & A3br  == 0d & Closeupck, STOCK, IF(DALDARA == 5d & A4bs == 0d & Closeupck, STOCK, IF(DALDARA == 6d & A5bt == 0d & Closeupck, STOCK, IF(DALDARA == 7d & A6bu == 0d & Closeupck, STOCK, IF(DALDARA == 8d & A7bv  == 0d & Closeupck, STOCK, IF(DALDARA == 9d & A8bw  == 0d & Closeupck, STOCK, IF(DALDARA == 10d & A9bx  == 0d & Closeupck, STOCK, IF(DALDARA == 11d & A10by  == 0d & Closeupck, STOCK, IF(DALDARA == 12d & A11bz  == 0d & Closeupck, STOCK, IF(DALDARA == 13d & A12ca  == 0d & Closeupck, STOCK, IF(DALDARA == 14d & A13cb  == 0d & Closeupck, STOCK, IF(DALDARA == 15d & A14cc == 0d & Closeupck, STOCK, IF(DALDARA == 16d & A15cd == 0d & Closeupck, STOCK, IF(DALDARA == 17d & A16ce  == 0d & Closeupck, STOCK, IF(DALDARA == 18d & A17cf  == 0d & Closeupck, STOCK, IF(DALDARA == 19d & A18cg  == 0d & Closeupck, STOCK, IF(DALDARA == 20d & A19ch  == 0d & Closeupck, STOCK, IF(DALDARA == 21d & A20ci  == 0d & Closeupck, STOCK, double.NaN)))))))))))))))))))));
            AA1cm.Name = "AA1";
			AA1cm.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same rule set as AA1 but for down-close bars. Closeup and CloseDn are exact
            // complements, so for DALDARA 1 to 21 each bar lands in exactly one of AA1 to AA4. The
            // output name is AA2 even though the variable is AA1dn.
            FormulaData AA1dn = IF(DALDARA == 1d & Totalcj < REF(Totalcj, 1d) & CloseDncl, STOCK, IF(DALDARA == 2d & A1bp == 0d & CloseDncl, STOCK, IF(DALDARA == 3d & A2bq == 0d & CloseDncl, STOCK, IF(DALDARA == 4d & A3br  == 0d & CloseDncl, STOCK, IF(DALDARA == 5d & A4bs == 0d & CloseDncl, STOCK, IF(DALDARA == 6d & A5bt == 0d & CloseDncl, STOCK, IF(DALDARA == 7d & A6bu == 0d & CloseDncl, STOCK, IF(DALDARA == 8d & A7bv  == 0d & CloseDncl, STOCK, IF(DALDARA == 9d & A8bw  == 0d & CloseDncl, STOCK, IF(DALDARA == 10d & A9bx  == 0d & CloseDncl, STOCK, IF(DALDARA == 11d & A10by  == 0d & CloseDncl, STOCK, IF(DALDARA == 12d & A11bz  == 0d & CloseDncl, STOCK, IF(DALDARA == 13d & A12ca  == 0d & CloseDncl, STOCK, IF(DALDARA == 14d & A13cb  == 0d & CloseDncl, STOCK, IF(DALDARA == 15d & A14cc == 0d & CloseDncl, STOCK, IF(DALDARA == 16d & A15cd == 0d & CloseDncl, STOCK, IF(DALDARA == 17d & A16ce  == 0d & CloseDncl, STOCK, IF(DALDARA == 18d & A17cf  == 0d & CloseDncl, STOCK, IF(DALDARA == 19d & A18cg  == 0d & CloseDncl, STOCK, IF(DALDARA == 20d & A19ch  == 0d & CloseDncl, STOCK, IF(DALDARA == 21d & A20ci  == 0d & CloseDncl, STOCK, double.NaN)))))))))))))))))))));
			AA1dn.Name = "AA2";
			AA1dn.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The strong-state counterpart of AA1: Total at or above the previous bar, or the
			// selected band at 1, on an up close. For DALDARA 2 to 21 each A is only 0 or 1, so
			// AA1 and AA3 between them take every up-close bar.
			FormulaData AA1eo = IF(DALDARA == 1d & Totalcj >= REF(Totalcj, 1d) & Closeupck, STOCK, IF(DALDARA == 2d & A1bp == 1d & Closeupck, STOCK, IF(DALDARA == 3d & A2bq == 1d & Closeupck, STOCK, IF(DALDARA == 4d & A3br  == 1d & Closeupck, STOCK, IF(DALDARA == 5d & A4bs == 1d & Closeupck, STOCK, IF(DALDARA == 6d & A5bt == 1d & Closeupck, STOCK, IF(DALDARA == 7d & A6bu == 1d & Closeupck, STOCK, IF(DALDARA == 8d & A7bv  == 1d & Closeupck, STOCK, IF(DALDARA == 9d & A8bw  == 1d & Closeupck, STOCK, IF(DALDARA == 10d & A9bx  == 1d & Closeupck, STOCK, IF(DALDARA == 11d & A10by  == 1d & Closeupck, STOCK, IF(DALDARA == 12d & A11bz  == 1d & Closeupck, STOCK, IF(DALDARA == 13d & A12ca  == 1d & Closeupck, STOCK, IF(DALDARA == 14d & A13cb  == 1d & Closeupck, STOCK, IF(DALDARA == 15d & A14cc == 1d & Closeupck, STOCK, IF(DALDARA == 16d & A15cd == 1d & Closeupck, STOCK, IF(DALDARA == 17d & A16ce  == 1d & Closeupck, STOCK, IF(DALDARA == 18d & A17cf  == 1d & Closeupck, STOCK, IF(DALDARA == 19d & A18cg  == 1d & Closeupck, STOCK, IF(DALDARA == 20d & A19ch  == 1d & Closeupck, STOCK, IF(DALDARA == 21d & A20ci  == 1d & Closeupck, STOCK, double.NaN)))))))))))))))))))));
			AA1eo.Name = "AA3";
			AA1eo.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3. The pairs differ only by outline, DarkRed for weak
            // and Blue for strong. Up-close series use a white brush, and down-close ones fill
            // with the outline colour.
            FormulaData AA1fp = IF(DALDARA == 1d & Totalcj >= REF(Totalcj, 1d) & CloseDncl, STOCK, IF(DALDARA == 2d & A1bp == 1d & CloseDncl, STOCK, IF(DALDARA == 3d & A2bq == 1d & CloseDncl, STOCK, IF(DALDARA == 4d & A3br  == 1d & CloseDncl, STOCK, IF(DALDARA == 5d & A4bs == 1d & CloseDncl, STOCK, IF(DALDARA == 6d & A5bt == 1d & CloseDncl, STOCK, IF(DALDARA == 7d & A6bu == 1d & CloseDncl, STOCK, IF(DALDARA == 8d & A7bv  == 1d & CloseDncl, STOCK, IF(DALDARA == 9d & A8bw  == 1d & CloseDncl, STOCK, IF(DALDARA == 10d & A9bx  == 1d & CloseDncl, STOCK, IF(DALDARA == 11d & A10by  == 1d & CloseDncl, STOCK, IF(DALDARA == 12d & A11bz  == 1d & CloseDncl, STOCK, IF(DALDARA == 13d & A12ca  == 1d & CloseDncl, STOCK, IF(DALDARA == 14d & A13cb  == 1d & CloseDncl, STOCK, IF(DALDARA == 15d & A14cc == 1d & CloseDncl, STOCK, IF(DALDARA == 16d & A15cd == 1d & CloseDncl, STOCK, IF(DALDARA == 17d & A16ce  == 1d & CloseDncl, STOCK, IF(DALDARA == 18d & A17cf  == 1d & CloseDncl, STOCK, IF(DALDARA == 19d & A18cg  == 1d & CloseDncl, STOCK, IF(DALDARA == 20d & A19ch  == 1d & CloseDncl, STOCK, IF(DALDARA == 21d & A20ci  == 1d & CloseDncl, STOCK, double.NaN)))))))))))))))))))));
			AA1fp.Name = "AA4";
			AA1fp.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// For DALDARA 22 the close is compared with the DD/DD1 pair. Below the lower one is red
			// and at or above the upper one is blue. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA1gq = IF(DALDARA == 22d & CLOSE < PLmnz & Closeupck, STOCK, double.NaN);
			AA1gq.Name = "AA5";
			AA1gq.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA1hr = IF(DALDARA == 22d & CLOSE < PLmnz & CloseDncl, STOCK, double.NaN);
			AA1hr.Name = "AA6";
			AA1hr.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With DD 101 and DD1 99, PLmx is 101 and PLmn is 99. A close of 101 is blue, 98.5 is
			// red and 100 is gold. When DD equals DD1 the gold zone is empty, so each bar is red
			// or blue.
			FormulaData AA1is = IF(DALDARA == 22d & CLOSE >= PLmxy & Closeupck, STOCK, double.NaN);
			AA1is.Name = "AA7";
			AA1is.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA1it = IF(DALDARA == 22d & CLOSE >= PLmxy & CloseDncl, STOCK, double.NaN);
			AA1it.Name = "AA8";
			AA1it.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold zone for DALDARA 22, with the white brush for an up close and the gold brush in
			// the next series for a down close.
			FormulaData AA1ju = IF(DALDARA == 22d & CLOSE >= PLmnz & CLOSE < PLmxy & Closeupck, STOCK, double.NaN);
			AA1ju.Name = "AA9";
			AA1ju.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA1kv = IF(DALDARA == 22d & CLOSE >= PLmnz & CLOSE < PLmxy & CloseDncl, STOCK, double.NaN);
			AA1kv.Name = "AA10";
			AA1kv.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 repeats the DALDARA 22 scheme against the lower and upper of Tenkan and Kijun. A
			// close exactly on MnTK, below MxTK, is gold.
			FormulaData AA1lw = IF(DALDARA == 23d & CLOSE < MnTKi & Closeupck, STOCK, double.NaN);
			AA1lw.Name = "AA11";
			AA1lw.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA1mx = IF(DALDARA == 23d & CLOSE < MnTKi & CloseDncl, STOCK, double.NaN);
			AA1mx.Name = "AA12";
			AA1mx.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With Tenkan 105 and Kijun 102, MnTK is 102 and MxTK is 105. A close of 105 is blue,
			// 103 is gold and 101 is red. When the two lines are equal, no bar is gold.
			FormulaData AA1ny = IF(DALDARA == 23d & CLOSE >= MxTKj & Closeupck, STOCK, double.NaN);
			AA1ny.Name = "AA13";
			AA1ny.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA1oz = IF(DALDARA == 23d & CLOSE >= MxTKj & CloseDncl, STOCK, double.NaN);
			AA1oz.Name = "AA14";
			AA1oz.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold zone for DALDARA 23, split by close direction like the DALDARA 22 gold series.
			FormulaData AA1pA = IF(DALDARA == 23d & CLOSE >= MnTKi & CLOSE < MxTKj & Closeupck, STOCK, double.NaN);
			AA1pA.Name = "AA15";
			AA1pA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA1qr = IF(DALDARA == 23d & CLOSE >= MnTKi & CLOSE < MxTKj & CloseDncl, STOCK, double.NaN);
			AA1qr.Name = "AA16";
			AA1qr.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text is turned off for all sixteen bar series, as it was for the line series above.
            SETTEXTVISIBLE(AA1cm, false);
            SETTEXTVISIBLE(AA1dn, false);
            SETTEXTVISIBLE(AA1eo, false);
            SETTEXTVISIBLE(AA1fp, false);
            SETTEXTVISIBLE(AA1gq, false);
            SETTEXTVISIBLE(AA1hr, false);
            SETTEXTVISIBLE(AA1is, false);
            SETTEXTVISIBLE(AA1it, false);
            SETTEXTVISIBLE(AA1ju, false);
            SETTEXTVISIBLE(AA1kv, false);
            SETTEXTVISIBLE(AA1lw, false);
            SETTEXTVISIBLE(AA1mx, false);
            SETTEXTVISIBLE(AA1ny, false);
            SETTEXTVISIBLE(AA1oz, false);
            SETTEXTVISIBLE(AA1pA, false);
            SETTEXTVISIBLE(AA1qr, false);
			// The package holds the band and Ichimoku lines, then the six cloud fills, the DD
			// ribbon with its two fills, and finally the sixteen bar series AA1 to AA16. The
			// filter, state, count and direction series are built only to feed these and are not
			// returned.
			return new FormulaPackage(new FormulaData[] {
            MIDa,HLb,LLc,HL2d,LL2e,Tenkanf,Kijung,Chikouh,SenkouAm,SenkouBn,
			FILLRGNs,FILLRGNt,FILLRGNu,FILLRGNv,FILLRGNw,FILLRGNx,DDm,DD1n,WDp,CLCAaa,CLCBab,
			AA1cm,AA1dn,AA1eo,AA1fp,AA1gq,AA1hr,AA1is,AA1it,AA1ju,AA1kv,AA1lw,AA1mx,AA1ny,AA1oz,AA1pA,AA1qr
			},"");
        }

        /// <summary>
        /// Display name returned as a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
