namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula in the LANDERA category. It combines ATR bands around a smoothed typical
    /// price, a Tenkan/Kijun/Senkou cloud with shaded regions, short pivot lines, and bar colouring
    /// chosen by the DALDARA parameter.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA are read in Run as the values bound to the
        /// matching AddParam entries.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        public DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // AddParam is passed the parameter name followed by three values as strings, for
            // example "60", "10" and "100" for BBN. DALDARA takes 0 to 23, but only 1 to 23 select a
            // colouring. Tenkan and Kijun take 0 to 100.
            this.AddParam("BBN", "60", "10", "100", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("P1", "1", ".8", "3", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("P2", "2", "1.8", "4", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("TenkanPeriod", "9", "0", "100", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("KijunPeriod", "26", "0", "100", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("Chikou_Plt", "0", "0", "1", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            this.AddParam("DALDARA", "2", "0", "23", "", default(JalveVel.Edge.Scripting.FormulaParamType));
        }

        /// <summary>
        /// Builds every series from the current data provider and returns the drawable ones in a
        /// single package. DataProvider must be set before H, L, C, VOL or ATR are read.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // MID is the BBN-bar average of the typical price, (H + L + C) / 3, taken from the
            // previous bar by REF(..., 1). The current bar's price therefore never moves it. BBN
            // affects only this line.
            JalveVel.Edge.Scripting.FormulaData cz = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), this.BBN), 1.0);
            cz.Name = "MID";
            cz.SetAttrs("Width3,ColorBlue");
            // Base, the centre of every band, is a fixed 60-bar average of MID, not of price. The
            // band centre therefore lags by BBN plus 60 bars and cannot be set from parameters.
            // MID itself is not returned.
            JalveVel.Edge.Scripting.FormulaData da = JalveVel.Edge.Scripting.FormulaBase.MA(cz, 60.0);
            da.Name = "Base";
            // Multiplying by 1.0 keeps the ATR unchanged. TR below is its 60-bar average, and
            // every band width scales from TR.
            JalveVel.Edge.Scripting.FormulaData db = ((JalveVel.Edge.Scripting.FormulaData)(1.0) * this.ATR(10.0));
            db.Name = "A";
            JalveVel.Edge.Scripting.FormulaData k = JalveVel.Edge.Scripting.FormulaBase.MA(db, 60.0);
            k.Name = "TR";
            // The bands are Base plus or minus fixed multiples of TR: 1.618, 2.618, 4.25 and 6.85.
            // For example, Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4
            // 113.7, with the lower bands mirrored below 100. The pairs must keep matching factors
            // to stay symmetric about Cen.
            JalveVel.Edge.Scripting.FormulaData l = (da + ((JalveVel.Edge.Scripting.FormulaData)6.85 * k));
            l.Name = "UB4";
            l.SetAttrs("width2,colorGray");
            // Hides this band's value text while the line is still drawn. The same call repeats
            // for each output line below.
            this.SETTEXTVISIBLE(l, false);
            JalveVel.Edge.Scripting.FormulaData m = (da + ((JalveVel.Edge.Scripting.FormulaData)4.25 * k));
            m.Name = "UB3";
            m.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(m, false);
            JalveVel.Edge.Scripting.FormulaData n = (da + ((JalveVel.Edge.Scripting.FormulaData)2.618 * k));
            n.Name = "UB2";
            n.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(n, false);
            JalveVel.Edge.Scripting.FormulaData o = (da + ((JalveVel.Edge.Scripting.FormulaData)1.618 * k));
            o.Name = "UB1";
            o.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(o, false);
            // Cen is a clone of Base, so it can carry its own name and attributes without renaming
            // Base.
            JalveVel.Edge.Scripting.FormulaData p = da.Clone();
            p.Name = "Cen";
            p.SetAttrs("Width3,ColorBlue");
            this.SETTEXTVISIBLE(p, false);
            JalveVel.Edge.Scripting.FormulaData q = (da - ((JalveVel.Edge.Scripting.FormulaData)1.618 * k));
            q.Name = "LB1";
            q.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(q, false);
            JalveVel.Edge.Scripting.FormulaData r = (da - ((JalveVel.Edge.Scripting.FormulaData)2.618 * k));
            r.Name = "LB2";
            r.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(r, false);
            JalveVel.Edge.Scripting.FormulaData s = (da - ((JalveVel.Edge.Scripting.FormulaData)4.25 * k));
            s.Name = "LB3";
            s.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(s, false);
            JalveVel.Edge.Scripting.FormulaData t = (da - ((JalveVel.Edge.Scripting.FormulaData)6.85 * k));
            t.Name = "LB4";
            t.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(t, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // The parameter allows 0, and what HHV and LLV return for a zero length is left to the
            // engine.
            JalveVel.Edge.Scripting.FormulaData u = ((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, this.TENKANPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, this.TENKANPERIOD)) / 2.0);
            u.Name = "Tenkan";
            u.SetAttrs("ColorCyan");
            JalveVel.Edge.Scripting.FormulaData v = ((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, this.KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, this.KIJUNPERIOD)) / 2.0);
            v.Name = "Kijun";
            v.SetAttrs("ColorMagenta");
            // Chikou is the close shifted by minus KIJUNPERIOD bars. With Chikou_Plt 0, the
            // default, the whole series is NaN and is not drawn. The constant condition selects
            // one branch for every bar.
            JalveVel.Edge.Scripting.FormulaData w = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(this.CHIKOU_PLT == 0.0), double.NaN, JalveVel.Edge.Scripting.FormulaBase.REF(this.C, -this.KIJUNPERIOD));
            w.Name = "Chikou";
            w.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair. The region
            // fills and the DALDARA 23 colouring both use them.
            JalveVel.Edge.Scripting.FormulaData x = JalveVel.Edge.Scripting.FormulaBase.MIN(u, v);
            x.Name = "MnTK";
            JalveVel.Edge.Scripting.FormulaData y = JalveVel.Edge.Scripting.FormulaBase.MAX(u, v);
            y.Name = "MxTK";
            ((u >= v)).Name = "BLTK";
            ((u < v)).Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint passed through REF by KIJUNPERIOD bars, the
            // same shift used for SenkouB. Changing only one of the two shifts would misalign the
            // cloud.
            JalveVel.Edge.Scripting.FormulaData z = JalveVel.Edge.Scripting.FormulaBase.REF(((u + v) / 2.0), this.KIJUNPERIOD);
            z.Name = "SenkouA";
            z.SetAttrs("colorBlue");
            // SenkouB uses a window of twice KIJUNPERIOD. With the default Kijun of 26, that means
            // the high/low midpoint over 52 bars, shifted by 26.
            JalveVel.Edge.Scripting.FormulaData aa = JalveVel.Edge.Scripting.FormulaBase.REF(((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, 2.0 * this.KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, 2.0 * this.KIJUNPERIOD)) / 2.0), this.KIJUNPERIOD);
            aa.Name = "SenkouB";
            aa.SetAttrs("Colorred");
            JalveVel.Edge.Scripting.FormulaData ab = JalveVel.Edge.Scripting.FormulaBase.MIN(z, aa);
            ab.Name = "MnSAB";
            JalveVel.Edge.Scripting.FormulaData ac = JalveVel.Edge.Scripting.FormulaBase.MAX(z, aa);
            ac.Name = "MxSAB";
            ((z >= aa)).Name = "BLSAB";
            ((z < aa)).Name = "BRSAB";
            // Shades the gap between MnTK and MxSAB only where the lower Tenkan/Kijun line is
            // above the upper cloud edge. In other words, both lines sit wholly above the cloud.
            JalveVel.Edge.Scripting.FormulaData ad = this.FILLRGN((x > ac), x, ac);
            ad.SetAttrs("Brush#307FFF00");
            // The opposite case: both Tenkan and Kijun are wholly below the cloud, and the gap
            // between MxTK and MnSAB is shaded.
            JalveVel.Edge.Scripting.FormulaData ae = this.FILLRGN((y < ab), y, ab);
            ae.SetAttrs("Brush#30F4A460");
            // The two cloud fills pass the same pair (SenkouA, SenkouB) and differ only in the
            // condition and brush. Where the two lines are equal, neither fill applies.
            JalveVel.Edge.Scripting.FormulaData af = this.FILLRGN((z > aa), z, aa);
            af.SetAttrs("Brush#300000FF");
            JalveVel.Edge.Scripting.FormulaData ag = this.FILLRGN((aa > z), z, aa);
            ag.SetAttrs("Brush#30FF0000");
            // Tenkan/Kijun fills follow the same pattern. The higher line picks the colour, and
            // equal values leave the gap unshaded.
            JalveVel.Edge.Scripting.FormulaData ah = this.FILLRGN((u > v), u, v);
            ah.SetAttrs("Brush#3500FFFF");
            JalveVel.Edge.Scripting.FormulaData ai = this.FILLRGN((v > u), u, v);
            ai.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(u, false);
            this.SETTEXTVISIBLE(v, false);
            this.SETTEXTVISIBLE(w, false);
            this.SETTEXTVISIBLE(z, false);
            this.SETTEXTVISIBLE(aa, false);
            // DD is the 3-bar average of the typical price, as of the previous bar. DD1 is DD one
            // further bar back, so it reflects the typical price ending two bars ago.
            JalveVel.Edge.Scripting.FormulaData aj = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), 3.0), 1.0);
            aj.Name = "DD";
            aj.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData ak = JalveVel.Edge.Scripting.FormulaBase.REF(aj, 1.0);
            ak.Name = "DD1";
            ak.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar counterpart of DD and is also taken from the previous bar. It is
            // drawn but feeds no other calculation.
            JalveVel.Edge.Scripting.FormulaData al = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), 15.0), 1.0);
            al.Name = "WD";
            al.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1. Only the DALDARA 22 colouring
            // reads them.
            JalveVel.Edge.Scripting.FormulaData am = JalveVel.Edge.Scripting.FormulaBase.MAX(aj, ak);
            am.Name = "PLmx";
            JalveVel.Edge.Scripting.FormulaData an = JalveVel.Edge.Scripting.FormulaBase.MIN(aj, ak);
            an.Name = "PLmn";
            this.SETTEXTVISIBLE(aj, false);
            this.SETTEXTVISIBLE(ak, false);
            this.SETTEXTVISIBLE(al, false);
            // Fills between DD and DD1 are coloured by direction: one brush when DD rose above
            // DD1, the other when it fell below. Equal values leave no fill.
            JalveVel.Edge.Scripting.FormulaData ao = this.FILLRGN((aj > ak), aj, ak);
            ao.SetAttrs("Brush#5000FF00");
            JalveVel.Edge.Scripting.FormulaData ap = this.FILLRGN((aj < ak), aj, ak);
            ap.SetAttrs("Brush#80008000");
            JalveVel.Edge.Scripting.FormulaData aq = (this.HIGH - this.LOW);
            aq.Name = "D";
            // AD weights volume by where the close sits in the bar's range. It runs from +VOL at a
            // close on the high to -VOL at a close on the low. For example, H 10, L 8, C 9.5 and
            // VOL 1000 give ((1.5 - 0.5) / 2) * 1000 = 500. A bar with no range (H equal to L) is
            // forced to 0 to avoid dividing by zero.
            JalveVel.Edge.Scripting.FormulaData ar = JalveVel.Edge.Scripting.FormulaBase.IF((aq == 0.0), 0.0, (((this.CLOSE - this.LOW) - (this.HIGH - this.CLOSE)) / aq * this.VOL));
            ar.Name = "AD";
            // MV1 to MV20 are volume averages over 4 to 80 bars in steps of 4. Each one is the
            // divisor for the flag with the same index, and a zero average makes that flag's ratio
            // 0.
            JalveVel.Edge.Scripting.FormulaData @as = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 4.0);
            @as.Name = "MV1";
            JalveVel.Edge.Scripting.FormulaData at = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 8.0);
            at.Name = "MV2";
            JalveVel.Edge.Scripting.FormulaData au = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 12.0);
            au.Name = "MV3";
            JalveVel.Edge.Scripting.FormulaData av = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 16.0);
            av.Name = "MV4";
            JalveVel.Edge.Scripting.FormulaData aw = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 20.0);
            aw.Name = "MV5";
            JalveVel.Edge.Scripting.FormulaData ax = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 24.0);
            ax.Name = "MV6";
            JalveVel.Edge.Scripting.FormulaData ay = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 28.0);
            ay.Name = "MV7";
            JalveVel.Edge.Scripting.FormulaData az = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 32.0);
            az.Name = "MV8";
            JalveVel.Edge.Scripting.FormulaData ba = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 36.0);
            ba.Name = "MV9";
            JalveVel.Edge.Scripting.FormulaData bb = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 40.0);
            bb.Name = "MV10";
            JalveVel.Edge.Scripting.FormulaData bc = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 44.0);
            bc.Name = "MV11";
            JalveVel.Edge.Scripting.FormulaData bd = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 48.0);
            bd.Name = "MV12";
            JalveVel.Edge.Scripting.FormulaData be = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 52.0);
            be.Name = "MV13";
            JalveVel.Edge.Scripting.FormulaData bf = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 56.0);
            bf.Name = "MV14";
            JalveVel.Edge.Scripting.FormulaData bg = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 60.0);
            bg.Name = "MV15";
            JalveVel.Edge.Scripting.FormulaData bh = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 64.0);
            bh.Name = "MV16";
            JalveVel.Edge.Scripting.FormulaData bi = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 68.0);
            bi.Name = "MV17";
            JalveVel.Edge.Scripting.FormulaData bj = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 72.0);
            bj.Name = "MV18";
            JalveVel.Edge.Scripting.FormulaData bk = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 76.0);
            bk.Name = "MV19";
            JalveVel.Edge.Scripting.FormulaData bl = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 80.0);
            bl.Name = "MV20";
            // A1 is 1 when the 4-bar average of AD divided by the 4-bar average volume is zero or
            // positive, and 0 otherwise. Both averages span the same 4 bars, so only the sign of
            // the AD sum decides the flag. For example, AD values 500, -200, 100, -300 sum to 100,
            // so the flag is 1 whatever the volumes are. When average volume is zero, the inner IF
            // yields 0, which passes the >= 0 test and gives 1, not 0.
            JalveVel.Edge.Scripting.FormulaData bm = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((@as == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 4.0) / @as)) >= 0.0), 1.0, 0.0);
            bm.Name = "A1";
            // A2 to A20 repeat A1's rule with the lookback raised by 4 each time. Each flag pairs
            // MA(AD, n) with the MV series of the same n. Mismatching these lengths would make the
            // ratio's sign depend on volume, not just on AD.
            JalveVel.Edge.Scripting.FormulaData bn = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((at == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 8.0) / at)) >= 0.0), 1.0, 0.0);
            bn.Name = "A2";
            JalveVel.Edge.Scripting.FormulaData bo = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((au == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 12.0) / au)) >= 0.0), 1.0, 0.0);
            bo.Name = "A3";
            JalveVel.Edge.Scripting.FormulaData bp = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((av == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 16.0) / av)) >= 0.0), 1.0, 0.0);
            bp.Name = "A4";
            JalveVel.Edge.Scripting.FormulaData bq = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((aw == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 20.0) / aw)) >= 0.0), 1.0, 0.0);
            bq.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData br = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((ax == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 24.0) / ax)) >= 0.0), 1.0, 0.0);
            br.Name = "A6";
            JalveVel.Edge.Scripting.FormulaData bs = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((ay == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 28.0) / ay)) >= 0.0), 1.0, 0.0);
            bs.Name = "A7";
            JalveVel.Edge.Scripting.FormulaData bt = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((az == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 32.0) / az)) >= 0.0), 1.0, 0.0);
            bt.Name = "A8";
            JalveVel.Edge.Scripting.FormulaData bu = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((ba == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 36.0) / ba)) >= 0.0), 1.0, 0.0);
            bu.Name = "A9";
            JalveVel.Edge.Scripting.FormulaData bv = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bb == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 40.0) / bb)) >= 0.0), 1.0, 0.0);
            bv.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData bw = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bc == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 44.0) / bc)) >= 0.0), 1.0, 0.0);
            bw.Name = "A11";
            JalveVel.Edge.Scripting.FormulaData bx = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bd == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 48.0) / bd)) >= 0.0), 1.0, 0.0);
            bx.Name = "A12";
            JalveVel.Edge.Scripting.FormulaData by = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((be == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 52.0) / be)) >= 0.0), 1.0, 0.0);
            by.Name = "A13";
            JalveVel.Edge.Scripting.FormulaData bz = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bf == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 56.0) / bf)) >= 0.0), 1.0, 0.0);
            bz.Name = "A14";
            JalveVel.Edge.Scripting.FormulaData ca = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bg == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 60.0) / bg)) >= 0.0), 1.0, 0.0);
            ca.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData cb = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bh == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 64.0) / bh)) >= 0.0), 1.0, 0.0);
            cb.Name = "A16";
            JalveVel.Edge.Scripting.FormulaData cc = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bi == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 68.0) / bi)) >= 0.0), 1.0, 0.0);
            cc.Name = "A17";
            JalveVel.Edge.Scripting.FormulaData cd = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bj == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 72.0) / bj)) >= 0.0), 1.0, 0.0);
            cd.Name = "A18";
            JalveVel.Edge.Scripting.FormulaData ce = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bk == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 76.0) / bk)) >= 0.0), 1.0, 0.0);
            ce.Name = "A19";
            JalveVel.Edge.Scripting.FormulaData cf = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((bl == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(ar, 80.0) / bl)) >= 0.0), 1.0, 0.0);
            cf.Name = "A20";
            // Total counts how many of the twenty money-flow flags are 1, so it always lies
            // between 0 and 20. DALDARA 1 colours bars by whether this count fell from the previous
            // bar.
            JalveVel.Edge.Scripting.FormulaData cg = ((((((((((((((((((((bm + bn) + bo) + bp) + bq) + br) + bs) + bt) + bu) + bv) + bw) + bx) + by) + bz) + ca) + cb) + cc) + cd) + ce) + cf));
            cg.Name = "Total";
            cg.SetAttrs("Width3,ColorBlack");
            // Five-bar average of Total. It is computed but not in the returned package.
            JalveVel.Edge.Scripting.FormulaData dc = JalveVel.Edge.Scripting.FormulaBase.MA(cg, 5.0);
            dc.Name = "TotalA";
            dc.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, because the test is >=. Closeup and CloseDn are
            // complementary, which keeps each colouring pair from double-drawing a bar.
            JalveVel.Edge.Scripting.FormulaData ch = (this.CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(this.CLOSE, 1.0));
            ch.Name = "Closeup";
            JalveVel.Edge.Scripting.FormulaData ci = (this.CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(this.CLOSE, 1.0));
            ci.Name = "CloseDn";
            // Picks the two-tone bar colouring for up-closes by DALDARA. DALDARA 1 colours on a falling
            // Total, meaning Total is below its previous bar. DALDARA 2 to 21 each test one flag, and
            // the flag is always one step behind the setting: DALDARA 2 uses A1 (4 bars), DALDARA 3 uses
            // A2 (8 bars), and so on to DALDARA 21, which uses A20 (80 bars). For example, DALDARA 5 reads
            // A4, the 16-bar flag. Any other DALDARA value, including the default range's 0, 22 and
            // 23, falls through every branch to NaN, so this series draws nothing. The four AA1 to
            // AA4 chains must keep the same branch order and the same DALDARA-to-flag mapping, or the
            // colours stop pairing up.
            JalveVel.Edge.Scripting.FormulaData cj = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (cg < JalveVel.Edge.Scripting.FormulaBase.REF(cg, 1.0)) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (bm == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (bn == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (bo == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (bp == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (bq == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (br == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (bs == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (bt == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (bu == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (bv == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (bw == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (bx == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (by == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (bz == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (ca == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (cb == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (cc == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (cd == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (ce == 0.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (cf == 0.0) & ch), this.STOCK, double.NaN)))))))))))))))))))));
            cj.Name = "AA1";
            cj.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same mapping as AA1, but only for bars whose close fell. AA1 and AA2 together cover
            // every bar where the chosen flag is 0 or Total fell, because Closeup and CloseDn are
            // complementary.
            JalveVel.Edge.Scripting.FormulaData ck = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (cg < JalveVel.Edge.Scripting.FormulaBase.REF(cg, 1.0)) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (bm == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (bn == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (bo == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (bp == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (bq == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (br == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (bs == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (bt == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (bu == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (bv == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (bw == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (bx == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (by == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (bz == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (ca == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (cb == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (cc == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (cd == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (ce == 0.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (cf == 0.0) & ci), this.STOCK, double.NaN)))))))))))))))))))));
            ck.Name = "AA2";
            ck.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for the opposite reading: Total not falling (>=) under DALDARA 1, or the
            // chosen flag equal to 1 under DALDARA 2 to 21. The flags are only ever 0 or 1, so AA1 and
            // AA3 never both draw on the same bar.
            JalveVel.Edge.Scripting.FormulaData cl = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (cg >= JalveVel.Edge.Scripting.FormulaBase.REF(cg, 1.0)) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (bm == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (bn == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (bo == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (bp == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (bq == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (br == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (bs == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (bt == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (bu == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (bv == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (bw == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (bx == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (by == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (bz == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (ca == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (cb == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (cc == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (cd == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (ce == 1.0) & ch), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (cf == 1.0) & ch), this.STOCK, double.NaN)))))))))))))))))))));
            cl.Name = "AA3";
            cl.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3. With AA1 to AA4, each bar gets at most one of the
            // four colourings when DALDARA is between 1 and 21.
            JalveVel.Edge.Scripting.FormulaData cm = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (cg >= JalveVel.Edge.Scripting.FormulaBase.REF(cg, 1.0)) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (bm == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (bn == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (bo == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (bp == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (bq == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (br == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (bs == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (bt == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (bu == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (bv == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (bw == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (bx == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (by == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (bz == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (ca == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (cb == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (cc == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (cd == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (ce == 1.0) & ci), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (cf == 1.0) & ci), this.STOCK, double.NaN)))))))))))))))))))));
            cm.Name = "AA4";
            cm.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 switches colouring to the pivot lines. Closes below PLmn are red, closes at
            // or above PLmx are blue, and closes between the two (or on PLmn) are gold. Hollow
            // (white brush) bars are up-closes and filled bars are down-closes. Every other DALDARA
            // value makes AA5 to AA10 NaN.
            JalveVel.Edge.Scripting.FormulaData cn = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE < an) & ch), this.STOCK, double.NaN);
            cn.Name = "AA5";
            cn.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData co = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE < an) & ci), this.STOCK, double.NaN);
            co.Name = "AA6";
            co.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData cp = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= am) & ch), this.STOCK, double.NaN);
            cp.Name = "AA7";
            cp.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData cq = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= am) & ci), this.STOCK, double.NaN);
            cq.Name = "AA8";
            cq.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold zone needs the close at or above PLmn and strictly below PLmx. When DD
            // equals DD1, PLmn equals PLmx, and no close can fall in this zone.
            JalveVel.Edge.Scripting.FormulaData cr = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= an) & (this.CLOSE < am) & ch), this.STOCK, double.NaN);
            cr.Name = "AA9";
            cr.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData cs = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= an) & (this.CLOSE < am) & ci), this.STOCK, double.NaN);
            cs.Name = "AA10";
            cs.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same red, blue and gold scheme as DALDARA 22. Here the bands are MnTK
            // and MxTK, the lower and higher of Tenkan and Kijun, instead of the pivot lines.
            JalveVel.Edge.Scripting.FormulaData ct = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE < x) & ch), this.STOCK, double.NaN);
            ct.Name = "AA11";
            ct.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData cu = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE < x) & ci), this.STOCK, double.NaN);
            cu.Name = "AA12";
            cu.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData cv = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= y) & ch), this.STOCK, double.NaN);
            cv.Name = "AA13";
            cv.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData cw = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= y) & ci), this.STOCK, double.NaN);
            cw.Name = "AA14";
            cw.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData cx = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= x) & (this.CLOSE < y) & ch), this.STOCK, double.NaN);
            cx.Name = "AA15";
            cx.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData cy = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= x) & (this.CLOSE < y) & ci), this.STOCK, double.NaN);
            cy.Name = "AA16";
            cy.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            this.SETTEXTVISIBLE(cj, false);
            this.SETTEXTVISIBLE(ck, false);
            this.SETTEXTVISIBLE(cl, false);
            this.SETTEXTVISIBLE(cm, false);
            this.SETTEXTVISIBLE(cn, false);
            this.SETTEXTVISIBLE(co, false);
            this.SETTEXTVISIBLE(cp, false);
            this.SETTEXTVISIBLE(cq, false);
            this.SETTEXTVISIBLE(cr, false);
            this.SETTEXTVISIBLE(cs, false);
            this.SETTEXTVISIBLE(ct, false);
            this.SETTEXTVISIBLE(cu, false);
            this.SETTEXTVISIBLE(cv, false);
            this.SETTEXTVISIBLE(cw, false);
            this.SETTEXTVISIBLE(cx, false);
            this.SETTEXTVISIBLE(cy, false);
            // Only the series listed here are drawn. MID, Base, TR, the MV and A series, and Total
            // are inputs to these outputs. Naming or styling them has no visible effect unless
            // they are added to this array.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { l, m, n, o, p, q, r, s, t, u, v, w, z, aa, ad, ae, af, ag, ah, ai, aj, ak, al, ao, ap, cj, ck, cl, cm, cn, co, cp, cq, cr, cs, ct, cu, cv, cw, cx, cy }, "");
        }
        public override string LongName
        {
            get
            {
                // Display name shown for this formula. It differs from the class name.
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
