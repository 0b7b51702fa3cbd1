/*
 * Builds one chart overlay from the bar prices and volume, and returns every plotted series in a
 * single package from Run. Run draws ATR-scaled bands around a doubly averaged typical price,
 * Tenkan, Kijun and Senkou lines with translucent fills, and short typical-price averages with
 * their own fills. Sixteen bar-colouring series follow; the DALDARA value picks which of them can
 * draw. Settings 1 to 21 use twenty money-flow flags, each a volume-weighted close-location
 * average over a window from 4 to 80 bars. Setting 22 uses the DD/DD1 pivot pair and setting 23
 * uses the Tenkan/Kijun pair. The constructor registers the parameters and Run reads the bound
 * fields, so both must keep the same set of names.
 */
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
        /// <summary>
        /// Averaging length for the typical-price line MID built at the start of Run, which feeds
        /// Base and so every band.
        /// </summary>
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
            // With the default of 0, the Chikou series is all NaN and draws nothing until this is
            // set to a nonzero value.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", default(JalveVel.Edge.Scripting.FormulaParamType));
            // The default of 2 selects the colouring driven by A1, the 4-bar money-flow flag.
            this.AddParam("DALDARA", "2", "0", "23", "", default(JalveVel.Edge.Scripting.FormulaParamType));
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so every price and volume read below comes
            // after it.
            this.DataProvider = DP;
            // MID averages the typical price (H+L+C)/3 over BBN bars, then shifts it back one bar,
            // so the current bar's own prices never enter it. For example, H 12, L 8 and C 10 give
            // a typical price of 10. MID itself is not in the returned package; it only feeds
            // Base.
            JalveVel.Edge.Scripting.FormulaData MID = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), this.BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base uses a fixed 60-bar length, not BBN. With BBN at 60, Base at bar t averages
            // typical prices from t-1 back to t-119, because each of its 60 MID values already
            // covers 60 bars ending one bar back.
            JalveVel.Edge.Scripting.FormulaData Base = JalveVel.Edge.Scripting.FormulaBase.MA(MID, 60.0);
            Base.Name = "Base";
            // Multiplying by 1.0 leaves the 10-bar ATR unchanged and turns it into a series that
            // the averaging below accepts.
            JalveVel.Edge.Scripting.FormulaData A = ((JalveVel.Edge.Scripting.FormulaData)(1.0) * this.ATR(10.0));
            A.Name = "A";
            // TR smooths the ATR over 60 bars, matching Base's length, so all band widths move
            // slowly.
            JalveVel.Edge.Scripting.FormulaData TR = JalveVel.Edge.Scripting.FormulaBase.MA(A, 60.0);
            TR.Name = "TR";
            // Every band is Base plus or minus a multiple of TR, with multiples 1.618, 2.618, 4.25
            // and 6.85 on both sides. For example, Base 100 and TR 2 put UB4 at 113.7, UB3 at
            // 108.5, UB2 at 105.236 and UB1 at 103.236. The lower bands mirror these, so LB1 is
            // 96.764 and LB4 is 86.3.
            JalveVel.Edge.Scripting.FormulaData UB4 = (Base + ((JalveVel.Edge.Scripting.FormulaData)6.85 * TR));
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            // Each band hides its value text, so only the line shows.
            this.SETTEXTVISIBLE(UB4, false);
            JalveVel.Edge.Scripting.FormulaData UB3 = (Base + ((JalveVel.Edge.Scripting.FormulaData)4.25 * TR));
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(UB3, false);
            JalveVel.Edge.Scripting.FormulaData UB2 = (Base + ((JalveVel.Edge.Scripting.FormulaData)2.618 * TR));
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(UB2, false);
            JalveVel.Edge.Scripting.FormulaData UB1 = (Base + ((JalveVel.Edge.Scripting.FormulaData)1.618 * TR));
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(UB1, false);
            // Cen is the plotted centre line with Base's values under its own name and style. Base
            // itself is not placed in the returned package.
            JalveVel.Edge.Scripting.FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            this.SETTEXTVISIBLE(Cen, false);
            // Lower bands use the same multiples as UB1 to UB4 with subtraction, so each pair sits
            // symmetrically around Cen.
            JalveVel.Edge.Scripting.FormulaData LB1 = (Base - ((JalveVel.Edge.Scripting.FormulaData)1.618 * TR));
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(LB1, false);
            JalveVel.Edge.Scripting.FormulaData LB2 = (Base - ((JalveVel.Edge.Scripting.FormulaData)2.618 * TR));
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(LB2, false);
            JalveVel.Edge.Scripting.FormulaData LB3 = (Base - ((JalveVel.Edge.Scripting.FormulaData)4.25 * TR));
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            this.SETTEXTVISIBLE(LB3, false);
            JalveVel.Edge.Scripting.FormulaData LB4 = (Base - ((JalveVel.Edge.Scripting.FormulaData)6.85 * TR));
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            this.SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. For example, a high of 110 and a low of 90 give 100.
            JalveVel.Edge.Scripting.FormulaData Tenkan = ((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, this.TENKANPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, this.TENKANPERIOD)) / 2.0);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, 26 by default.
            JalveVel.Edge.Scripting.FormulaData Kijun = ((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, this.KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, this.KIJUNPERIOD)) / 2.0);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The test on CHIKOU_PLT is a plain bool turned into a series, so it holds the same
            // value on every bar. Either the whole Chikou line is NaN or the whole line is the
            // close read with a negative offset. That offset runs opposite to the REF(...,1) reads
            // used elsewhere for the previous bar.
            JalveVel.Edge.Scripting.FormulaData Chikou = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(this.CHIKOU_PLT == 0.0), double.NaN, JalveVel.Edge.Scripting.FormulaBase.REF(this.C, -this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair. The region
            // fills and the DALDARA 23 colouring both use them.
            JalveVel.Edge.Scripting.FormulaData MnTK = JalveVel.Edge.Scripting.FormulaBase.MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            JalveVel.Edge.Scripting.FormulaData MxTK = JalveVel.Edge.Scripting.FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            ((Tenkan >= Kijun)).Name = "BLTK";
            ((Tenkan < Kijun)).Name = "BRTK";
            // SenkouA is the midpoint of Tenkan and Kijun, shifted by KIJUNPERIOD bars. For
            // example, Tenkan 104 and Kijun 100 give 102, which appears 26 bars later at the
            // default setting.
            JalveVel.Edge.Scripting.FormulaData SenkouA = JalveVel.Edge.Scripting.FormulaBase.REF(((Tenkan + Kijun) / 2.0), this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD (52 bars by default) and
            // applies the same KIJUNPERIOD shift as SenkouA, so the two spans stay aligned.
            JalveVel.Edge.Scripting.FormulaData SenkouB = JalveVel.Edge.Scripting.FormulaBase.REF(((JalveVel.Edge.Scripting.FormulaBase.HHV(this.H, 2.0 * this.KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(this.L, 2.0 * this.KIJUNPERIOD)) / 2.0), this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the cloud, whichever span is
            // higher. The fills below compare them with the Tenkan/Kijun edges.
            JalveVel.Edge.Scripting.FormulaData MnSAB = JalveVel.Edge.Scripting.FormulaBase.MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            JalveVel.Edge.Scripting.FormulaData MxSAB = JalveVel.Edge.Scripting.FormulaBase.MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            ((SenkouA >= SenkouB)).Name = "BLSAB";
            ((SenkouA < SenkouB)).Name = "BRSAB";
            // Fills the gap between the pair and the cloud only when both Tenkan and Kijun sit
            // above the cloud's top. For example, Tenkan 105, Kijun 103, SenkouA 100 and SenkouB
            // 98 give MnTK 103 > MxSAB 100, so the region from 100 to 103 is filled.
            JalveVel.Edge.Scripting.FormulaData ad = this.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            ad.SetAttrs("Brush#307FFF00");
            // The opposite case: both Tenkan and Kijun lie under the cloud's bottom. On a bar
            // where the pair overlaps the cloud, neither ad nor ae fills.
            JalveVel.Edge.Scripting.FormulaData ae = this.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            ae.SetAttrs("Brush#30F4A460");
            // af and ag share the same two edges and differ only by which span is higher, so each
            // bar gets one cloud shade. When the spans are equal, neither fills.
            JalveVel.Edge.Scripting.FormulaData af = this.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            af.SetAttrs("Brush#300000FF");
            JalveVel.Edge.Scripting.FormulaData ag = this.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            ag.SetAttrs("Brush#30FF0000");
            // ah and ai shade between Tenkan and Kijun by which is higher, following the same
            // pattern as af and ag. Equal values leave the bar unshaded.
            JalveVel.Edge.Scripting.FormulaData ah = this.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            ah.SetAttrs("Brush#3500FFFF");
            JalveVel.Edge.Scripting.FormulaData ai = this.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            ai.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(Tenkan, false);
            this.SETTEXTVISIBLE(Kijun, false);
            this.SETTEXTVISIBLE(Chikou, false);
            this.SETTEXTVISIBLE(SenkouA, false);
            this.SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average shifted back one bar, so it ends at the previous
            // bar. DD1 shifts it one bar further and so ends two bars back. WD is the same build
            // with 15 bars.
            JalveVel.Edge.Scripting.FormulaData DD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), 3.0), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData DD1 = JalveVel.Edge.Scripting.FormulaBase.REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData WD = JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((((this.H + this.L) + this.C) / 3.0), 15.0), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1. Only the DALDARA 22 colouring
            // reads them.
            JalveVel.Edge.Scripting.FormulaData PLmx = JalveVel.Edge.Scripting.FormulaBase.MAX(DD, DD1);
            PLmx.Name = "PLmx";
            JalveVel.Edge.Scripting.FormulaData PLmn = JalveVel.Edge.Scripting.FormulaBase.MIN(DD, DD1);
            PLmn.Name = "PLmn";
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DD1, false);
            this.SETTEXTVISIBLE(WD, false);
            // ao shades rising stretches where DD is above DD1, and ap shades falling ones. A bar
            // with DD equal to DD1 gets neither.
            JalveVel.Edge.Scripting.FormulaData ao = this.FILLRGN((DD > DD1), DD, DD1);
            ao.SetAttrs("Brush#5000FF00");
            JalveVel.Edge.Scripting.FormulaData ap = this.FILLRGN((DD < DD1), DD, DD1);
            ap.SetAttrs("Brush#80008000");
            // D is the bar's range. A zero range would make the division in AD undefined.
            JalveVel.Edge.Scripting.FormulaData D = (this.HIGH - this.LOW);
            D.Name = "D";
            // AD weights volume by where the close sits in the bar's range, from -1 at the low to
            // +1 at the high. For example, H 12, L 8, C 11 and volume 1000 give ((3-1)/4)×1000 =
            // 500. A bar with no range is set to 0 rather than divided.
            JalveVel.Edge.Scripting.FormulaData AD = JalveVel.Edge.Scripting.FormulaBase.IF((D == 0.0), 0.0, (((this.CLOSE - this.LOW) - (this.HIGH - this.CLOSE)) / D * this.VOL));
            AD.Name = "AD";
            // The variable named @as carries the series name MV1. MV1 to MV20 average volume over
            // 4 to 80 bars in steps of 4, and each one pairs with an AD average of the same
            // length.
            JalveVel.Edge.Scripting.FormulaData @as = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 4.0);
            @as.Name = "MV1";
            JalveVel.Edge.Scripting.FormulaData MV2 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 8.0);
            MV2.Name = "MV2";
            JalveVel.Edge.Scripting.FormulaData MV3 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 12.0);
            MV3.Name = "MV3";
            JalveVel.Edge.Scripting.FormulaData MV4 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 16.0);
            MV4.Name = "MV4";
            JalveVel.Edge.Scripting.FormulaData MV5 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 20.0);
            MV5.Name = "MV5";
            JalveVel.Edge.Scripting.FormulaData MV6 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 24.0);
            MV6.Name = "MV6";
            JalveVel.Edge.Scripting.FormulaData MV7 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 28.0);
            MV7.Name = "MV7";
            JalveVel.Edge.Scripting.FormulaData MV8 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 32.0);
            MV8.Name = "MV8";
            JalveVel.Edge.Scripting.FormulaData MV9 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 36.0);
            MV9.Name = "MV9";
            JalveVel.Edge.Scripting.FormulaData MV10 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 40.0);
            MV10.Name = "MV10";
            JalveVel.Edge.Scripting.FormulaData MV11 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 44.0);
            MV11.Name = "MV11";
            JalveVel.Edge.Scripting.FormulaData MV12 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 48.0);
            MV12.Name = "MV12";
            JalveVel.Edge.Scripting.FormulaData MV13 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 52.0);
            MV13.Name = "MV13";
            JalveVel.Edge.Scripting.FormulaData MV14 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 56.0);
            MV14.Name = "MV14";
            JalveVel.Edge.Scripting.FormulaData MV15 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 60.0);
            MV15.Name = "MV15";
            JalveVel.Edge.Scripting.FormulaData MV16 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 64.0);
            MV16.Name = "MV16";
            JalveVel.Edge.Scripting.FormulaData MV17 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 68.0);
            MV17.Name = "MV17";
            JalveVel.Edge.Scripting.FormulaData MV18 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 72.0);
            MV18.Name = "MV18";
            JalveVel.Edge.Scripting.FormulaData MV19 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 76.0);
            MV19.Name = "MV19";
            JalveVel.Edge.Scripting.FormulaData MV20 = JalveVel.Edge.Scripting.FormulaBase.MA(this.VOL, 80.0);
            MV20.Name = "MV20";
            // The ratio of AD's average to volume's average over one window equals summed AD over
            // summed volume for that window, which is the Chaikin Money Flow value. A1 turns it
            // into a flag: 1 when the ratio is zero or positive, 0 when it is negative. A zero
            // volume average makes the ratio 0, so the flag becomes 1. For example, an AD average
            // of -200 over a volume average of 1000 gives -0.2, so A1 is 0.
            JalveVel.Edge.Scripting.FormulaData A1 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((@as == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 4.0) / @as)) >= 0.0), 1.0, 0.0);
            A1.Name = "A1";
            // A2 to A20 repeat A1's rule with the window growing by 4 bars each time. Any change
            // to the rule has to be made in all twenty to keep Total meaningful.
            JalveVel.Edge.Scripting.FormulaData A2 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV2 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 8.0) / MV2)) >= 0.0), 1.0, 0.0);
            A2.Name = "A2";
            JalveVel.Edge.Scripting.FormulaData A3 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV3 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 12.0) / MV3)) >= 0.0), 1.0, 0.0);
            A3.Name = "A3";
            JalveVel.Edge.Scripting.FormulaData A4 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV4 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 16.0) / MV4)) >= 0.0), 1.0, 0.0);
            A4.Name = "A4";
            JalveVel.Edge.Scripting.FormulaData A5 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV5 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 20.0) / MV5)) >= 0.0), 1.0, 0.0);
            A5.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData A6 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV6 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 24.0) / MV6)) >= 0.0), 1.0, 0.0);
            A6.Name = "A6";
            JalveVel.Edge.Scripting.FormulaData A7 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV7 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 28.0) / MV7)) >= 0.0), 1.0, 0.0);
            A7.Name = "A7";
            JalveVel.Edge.Scripting.FormulaData A8 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV8 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 32.0) / MV8)) >= 0.0), 1.0, 0.0);
            A8.Name = "A8";
            JalveVel.Edge.Scripting.FormulaData A9 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV9 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 36.0) / MV9)) >= 0.0), 1.0, 0.0);
            A9.Name = "A9";
            JalveVel.Edge.Scripting.FormulaData A10 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV10 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 40.0) / MV10)) >= 0.0), 1.0, 0.0);
            A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A11 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV11 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 44.0) / MV11)) >= 0.0), 1.0, 0.0);
            A11.Name = "A11";
            JalveVel.Edge.Scripting.FormulaData A12 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV12 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 48.0) / MV12)) >= 0.0), 1.0, 0.0);
            A12.Name = "A12";
            JalveVel.Edge.Scripting.FormulaData A13 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV13 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 52.0) / MV13)) >= 0.0), 1.0, 0.0);
            A13.Name = "A13";
            JalveVel.Edge.Scripting.FormulaData A14 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV14 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 56.0) / MV14)) >= 0.0), 1.0, 0.0);
            A14.Name = "A14";
            JalveVel.Edge.Scripting.FormulaData A15 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV15 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 60.0) / MV15)) >= 0.0), 1.0, 0.0);
            A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A16 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV16 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 64.0) / MV16)) >= 0.0), 1.0, 0.0);
            A16.Name = "A16";
            JalveVel.Edge.Scripting.FormulaData A17 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV17 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 68.0) / MV17)) >= 0.0), 1.0, 0.0);
            A17.Name = "A17";
            JalveVel.Edge.Scripting.FormulaData A18 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV18 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 72.0) / MV18)) >= 0.0), 1.0, 0.0);
            A18.Name = "A18";
            JalveVel.Edge.Scripting.FormulaData A19 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV19 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 76.0) / MV19)) >= 0.0), 1.0, 0.0);
            A19.Name = "A19";
            JalveVel.Edge.Scripting.FormulaData A20 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.IF((MV20 == 0.0), 0.0, (JalveVel.Edge.Scripting.FormulaBase.MA(AD, 80.0) / MV20)) >= 0.0), 1.0, 0.0);
            A20.Name = "A20";
            // Total counts how many of the twenty money-flow flags are 1, so it always lies
            // between 0 and 20. DALDARA 1 colours bars by whether this count fell from the previous
            // bar.
            JalveVel.Edge.Scripting.FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20));
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths Total over 5 bars, so it stays within 0 to 20 as well.
            JalveVel.Edge.Scripting.FormulaData TotalA = JalveVel.Edge.Scripting.FormulaBase.MA(Total, 5.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are exact complements. A close equal to the previous close
            // counts as an up-close, so on any bar exactly one of them holds.
            JalveVel.Edge.Scripting.FormulaData Closeup = (this.CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(this.CLOSE, 1.0));
            Closeup.Name = "Closeup";
            JalveVel.Edge.Scripting.FormulaData CloseDn = (this.CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(this.CLOSE, 1.0));
            CloseDn.Name = "CloseDn";
            // Picks the two-tone bar colouring for up-closes by DALDARA. DALDARA 1 colours on a falling
            // Total, meaning Total is below its previous bar. DALDARA 2 to 21 each test one flag, and
            // the flag is always one step behind the setting: DALDARA 2 uses A1 (4 bars), DALDARA 3 uses
            // A2 (8 bars), and so on to DALDARA 21, which uses A20 (80 bars). For example, DALDARA 5 reads
            // A4, the 16-bar flag. Any other DALDARA value, including the default range's 0, 22 and
            // 23, falls through every branch to NaN, so this series draws nothing. The four AA1 to
            // AA4 chains must keep the same branch order and the same DALDARA-to-flag mapping, or the
            // colours stop pairing up.
            JalveVel.Edge.Scripting.FormulaData AA1 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (Total < JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1.0)) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (A1 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (A2 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (A3 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (A4 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (A5 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (A6 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (A7 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (A8 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (A9 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (A10 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (A11 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (A12 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (A13 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (A14 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (A15 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (A16 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (A17 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (A18 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (A19 == 0.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (A20 == 0.0) & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
            // When its chain selects a bar, AA1 returns the bar's own price data. The MONOSTOCK
            // attribute draws it as a price bar in that series' colours, here a white body with a
            // dark red outline.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain as AA1 with CloseDn in place of Closeup, so AA1 and AA2 never draw on the
            // same bar. AA2 draws a filled dark red bar.
            JalveVel.Edge.Scripting.FormulaData AA2 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (Total < JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1.0)) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (A1 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (A2 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (A3 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (A4 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (A5 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (A6 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (A7 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (A8 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (A9 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (A10 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (A11 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (A12 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (A13 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (A14 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (A15 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (A16 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (A17 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (A18 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (A19 == 0.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (A20 == 0.0) & CloseDn), this.STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            // Matches AA1's outline colour with a filled body, so direction shows only in the
            // fill.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for the opposite reading: Total not falling (>=) under DALDARA 1, or the
            // chosen flag equal to 1 under DALDARA 2 to 21. The flags are only ever 0 or 1, so AA1 and
            // AA3 never both draw on the same bar.
            JalveVel.Edge.Scripting.FormulaData AA3 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (Total >= JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1.0)) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (A1 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (A2 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (A3 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (A4 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (A5 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (A6 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (A7 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (A8 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (A9 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (A10 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (A11 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (A12 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (A13 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (A14 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (A15 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (A16 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (A17 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (A18 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (A19 == 1.0) & Closeup), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (A20 == 1.0) & Closeup), this.STOCK, double.NaN)))))))))))))))))))));
            // Each DALDARA test compares a plain double, so on a given run at most one branch in
            // each chain can be true on any bar. A non-integer setting such as 2.5 matches no
            // branch and leaves AA1 to AA4 empty.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3. With AA1 to AA4, each bar gets at most one of the
            // four colourings when DALDARA is between 1 and 21.
            JalveVel.Edge.Scripting.FormulaData AA4 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 1.0) & (Total >= JalveVel.Edge.Scripting.FormulaBase.REF(Total, 1.0)) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 2.0) & (A1 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 3.0) & (A2 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 4.0) & (A3 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 5.0) & (A4 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 6.0) & (A5 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 7.0) & (A6 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 8.0) & (A7 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 9.0) & (A8 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 10.0) & (A9 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 11.0) & (A10 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 12.0) & (A11 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 13.0) & (A12 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 14.0) & (A13 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 15.0) & (A14 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 16.0) & (A15 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 17.0) & (A16 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 18.0) & (A17 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 19.0) & (A18 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 20.0) & (A19 == 1.0) & CloseDn), this.STOCK, JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 21.0) & (A20 == 1.0) & CloseDn), this.STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 switches colouring to the pivot lines. Closes below PLmn are red, closes at
            // or above PLmx are blue, and closes between the two (or on PLmn) are gold. Hollow
            // (white brush) bars are up-closes and filled bars are down-closes. Every other DALDARA
            // value makes AA5 to AA10 NaN.
            JalveVel.Edge.Scripting.FormulaData AA5 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE < PLmn) & Closeup), this.STOCK, double.NaN);
            // For example, with DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 98 on an
            // up-close bar draws here in red, a close of 102 goes to AA7 or AA8, and a close of
            // 100 goes to the gold pair.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Filled red counterpart of AA5 for down-closes. Together, AA5 to AA10 cover every
            // close once, because the three price tests split the line at PLmn and PLmx without
            // overlap.
            JalveVel.Edge.Scripting.FormulaData AA6 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE < PLmn) & CloseDn), this.STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The blue zone includes a close exactly at PLmx, because the test is at or above.
            JalveVel.Edge.Scripting.FormulaData AA7 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= PLmx) & Closeup), this.STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA8 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= PLmx) & CloseDn), this.STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold zone needs the close at or above PLmn and strictly below PLmx. When DD
            // equals DD1, PLmn equals PLmx, and no close can fall in this zone.
            JalveVel.Edge.Scripting.FormulaData AA9 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & Closeup), this.STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA10 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 22.0) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & CloseDn), this.STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same red, blue and gold scheme as DALDARA 22. Here the bands are MnTK
            // and MxTK, the lower and higher of Tenkan and Kijun, instead of the pivot lines.
            JalveVel.Edge.Scripting.FormulaData AA11 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE < MnTK) & Closeup), this.STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA12 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE < MnTK) & CloseDn), this.STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above the higher of Tenkan and Kijun draw blue, and those below the
            // lower draw red. A close exactly on MxTK counts as blue.
            JalveVel.Edge.Scripting.FormulaData AA13 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= MxTK) & Closeup), this.STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA14 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= MxTK) & CloseDn), this.STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, with Tenkan 100, Kijun 104 and a close of 102, the close falls between
            // MnTK 100 and MxTK 104 and draws gold. When Tenkan equals Kijun, the gold zone is
            // empty.
            JalveVel.Edge.Scripting.FormulaData AA15 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & Closeup), this.STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA16 = JalveVel.Edge.Scripting.FormulaBase.IF(((JalveVel.Edge.Scripting.FormulaData)(this.DALDARA == 23.0) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & CloseDn), this.STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Every colouring series hides its value text, because their values are whole price
            // bars rather than single levels.
            this.SETTEXTVISIBLE(AA1, false);
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);
            // The package holds 41 series: nine band lines, five Ichimoku lines, six Ichimoku
            // fills, three typical-price averages, two of their fills, and the sixteen colouring
            // series. None of the flags, MV averages, Total or pivot edges appears in it, and each
            // of those only feeds the series listed here.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, ad, ae, af, ag, ah, ai, DD, DD1, WD, ao, ap, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// The display name is fixed and does not change with any parameter.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description text is empty.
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
