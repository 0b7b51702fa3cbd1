/*
 * Overlays a price chart with several studies. The first is a set of bands around a one-bar-lagged
 * average of the typical price, spaced in multiples of a smoothed ATR. The second is
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded clouds. The third is a short
 * typical-price envelope with fills. The last colours the price bars from twenty two-pole
 * Butterworth filters at evenly spaced periods, whose slopes become a rising-count vote or
 * per-filter four-state codes. The constructor registers the inputs. Run reads the public fields,
 * sets the data provider first, builds every series in one pass, and returns bands, lines, fills
 * and 24 bar series together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Madrid_MA_Buttered_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        public DALDARA_HK_Madrid_MA_Buttered_IC_ATR_Bands_PL_Dots()
        {
            // AddParam takes name, default, minimum, maximum. DALDARA's range 0 to 23 covers every
            // colouring mode tested in Run.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            // KijunPeriod reaches four places in Run: the Kijun window, the Chikou offset, the
            // Senkou shift and, doubled, the SenkouB window. So the default 26 gives SenkouB a
            // 52-bar high/low range, and both Senkou lines take their values from 26 bars earlier.
            AddParam("KijunPeriod", "26", "0", "200", "");
            // Chikou_Plt acts as an on/off switch. Run tests CHIKOU_PLT == 0 and, when that holds,
            // makes the whole Chikou series NaN, so the line draws nothing. Any non-zero value,
            // such as the maximum 1, plots the offset close.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // BBN sets only the averaging length of the band centre. The ATR period of 30 and its
            // 60-bar smoothing are fixed numbers inside Run and do not follow this input.
            AddParam("BBN", "60", "20", "100", "");
            AddParam("P1", "1", ".8", "2", "");
            AddParam("P2", "2", "1.8", "3", "");
            // At the default 2 the bars follow C1, the code built from the fastest filter B1. Its
            // period is BL, so 3 at the defaults.
            AddParam("DALDARA", "2", "0", "23", "");
            // BL is the period of the fastest filter B1, and Inc is the step between neighbours.
            // Filter Bk uses BL + (k-1)*Inc, so the defaults 3 and 3 give periods 3, 6, 9 up to
            // 60. The maxima of 100 allow a slowest period of 100 + 19*100 = 2000.
            AddParam("BL", "3", "2", "100", "");
            AddParam("Inc", "3", "2", "100", "");
            // LB shifts every one of the twenty filters back by the same number of bars through
            // REF. The slope tests and the B1-versus-B20 comparison therefore all work on one
            // common lag.
            AddParam("LB", "0", "0", "100", "");
        }
        public override string LongName
        { get { return "Clouds"; } }
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n" +
                "\n" +
                "Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
        /// <summary>
        /// Define Inputs and Return value
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Run reads these fields, not the AddParam strings, and nothing in this class assigns
        /// them. Unless they are set from outside, they keep the C# default of 0. A DALDARA of 0,
        /// for example, matches no colouring mode.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        public double BL;
        public double INC;
        public double LB;
        /// <summary>
        /// Every statement combines whole FormulaData series rather than looping over bars.
        /// Statement order therefore only has to follow which series feed which: the filters come
        /// before the A and C series, those before Total and BSL, and all of them before the AA bar
        /// series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //This should be the first statement you call in your formula
            this.DataProvider = DP;

            /// Indicator
            FormulaData MID = REF(MA(((H + L + C) / 3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base is cloned from MID and serves as the centre for every band offset. Cen, cloned
            // from Base, is the centre line that is actually returned; MID itself is not in the
            // package.
            FormulaData Base = MID.Clone();
            Base.Name = "Base";
            // A is the 30-bar ATR, and TR averages it over a further 60 bars. The result is a
            // slowly changing volatility unit that scales all eight band offsets below.
            FormulaData A = ((1 * ATR(30)));
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // The multiples 1.618, 2.618, 4.25 and 6.85 apply symmetrically. With Base 100 and TR
            // 2, the upper bands sit at 103.236, 105.236, 108.5 and 113.7, and the lower bands
            // mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange"); 
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over the longer KIJUNPERIOD window. It therefore
            // reacts more slowly than Tenkan when a new high or low enters only the short window.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF is given the negated Kijun period here, the opposite sign to the positive
            // offsets used everywhere else in Run. The CHIKOU_PLT test is a plain C# comparison of
            // one field, so the whole series is either drawn or NaN.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK hold the lower and upper of Tenkan and Kijun on each bar. They bound
            // the green and pink cloud fills, and they split the close into three zones in mode
            // 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // BLTK and BRTK partition each bar by whether Tenkan is at or above Kijun; a tie
            // counts as BLTK.
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA on each bar is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. With
            // the default 26, the value shown at bar 100 was computed at bar 74.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a high/low midpoint over twice the Kijun window, 52 bars by default,
            // and applies the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the Senkou cloud on each bar. The
            // green and pink fills compare against these edges so that the whole Tenkan/Kijun pair
            // must clear the whole cloud.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Green fills only when even the lower of Tenkan and Kijun is above the upper Senkou
            // line. For example, Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 fill between
            // 103 and 100. If Kijun were 99, it would fall inside the cloud and nothing would be
            // filled.
            FormulaData CloudGreen = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CloudGreen.SetAttrs("Brush#307FFF00");
            // Pink is the mirror case. It fills between the upper of Tenkan/Kijun and the lower
            // Senkou line only when the whole pair sits below the cloud.
            FormulaData CloudPink = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CloudPink.SetAttrs("Brush#30F4A460"); //244,164,96
            // Blue and red both span SenkouA to SenkouB and are chosen by which line is higher.
            // Both comparisons are strict, so a bar where the two lines are equal gets neither
            // fill.
            FormulaData CloudBlue = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CloudBlue.SetAttrs("Brush#300000FF");
            FormulaData CloudRed = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CloudRed.SetAttrs("Brush#30FF0000");
            // Light blue and magenta shade between Tenkan and Kijun by which line is higher. Equal
            // values again leave the bar unshaded.
            FormulaData CloudLightblue = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CloudLightblue.SetAttrs("Brush#3500FFFF");
            FormulaData CloudMagenta = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CloudMagenta.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar average of the typical price taken one bar back, so, like MID, it
            // excludes the current bar.
            FormulaData DD          = REF(MA(((H + L + C) / 3), 3), 1);
            DD.Name                 = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar further back. Comparing the two gives DD's one-bar direction,
            // which drives the DC and DB fills.
            FormulaData DD1         = REF(DD, 1); DD1.Name                      = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD applies the same one-bar-lagged typical-price average over 15 bars, giving a
            // slower companion line to DD.
            FormulaData WD          = REF(MA(((H + L + C) / 3), 15), 1);
            WD.Name                 = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form a small envelope from the last two DD values. With DD 100 and DD1
            // 101, the envelope is 100 to 101. Mode 22 colours bars by where the close falls
            // against it.
            FormulaData PLmx        = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn        = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DC fills when DD has risen and DB when it has fallen. If DD equals DD1, neither fill
            // is drawn.
            FormulaData DC          = FILLRGN(DD > DD1, DD, DD1);
            FormulaData DB          = FILLRGN(DD < DD1, DD, DD1);
            DC.SetAttrs("Brush#5000FF00");
            DB.SetAttrs("Brush#80008000");

            // B1 filters the open/close midpoint with period BL, then shifts by LB. It is both the
            // fastest series and one side of every C code's B1-versus-B20 test.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL), LB);
            B1.Name        = "B1";
            // From here on, the variable suffix does not match the label. BUTTERWORTHFILTER_2POLEk
            // is named B(k+2) and uses period BL + (k+1)*INC. For example,
            // BUTTERWORTHFILTER_2POLE4 is B6, with period 3 + 5*3 = 18 at the defaults.
            FormulaData BUTTERWORTHFILTER_2POLE0 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 1 * INC), LB);
            BUTTERWORTHFILTER_2POLE0.Name       = "B2";
            FormulaData BUTTERWORTHFILTER_2POLE1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 2 * INC), LB);
            BUTTERWORTHFILTER_2POLE1.Name       = "B3";
            FormulaData BUTTERWORTHFILTER_2POLE2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 3 * INC), LB);
            BUTTERWORTHFILTER_2POLE2.Name       = "B4";
            FormulaData BUTTERWORTHFILTER_2POLE3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 4 * INC), LB);
            BUTTERWORTHFILTER_2POLE3.Name       = "B5";
            FormulaData BUTTERWORTHFILTER_2POLE4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 5 * INC), LB);
            BUTTERWORTHFILTER_2POLE4.Name       = "B6";
            FormulaData BUTTERWORTHFILTER_2POLE5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 6 * INC), LB);
            BUTTERWORTHFILTER_2POLE5.Name       = "B7";
            FormulaData BUTTERWORTHFILTER_2POLE6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 7 * INC), LB);
            BUTTERWORTHFILTER_2POLE6.Name       = "B8";
            FormulaData BUTTERWORTHFILTER_2POLE7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 8 * INC), LB);
            BUTTERWORTHFILTER_2POLE7.Name       = "B9";
            FormulaData BUTTERWORTHFILTER_2POLE8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 9 * INC), LB);
            BUTTERWORTHFILTER_2POLE8.Name       = "B10";
            FormulaData BUTTERWORTHFILTER_2POLE9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 10 * INC), LB); BUTTERWORTHFILTER_2POLE9.Name = "B11";
            FormulaData BUTTERWORTHFILTER_2POLE10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 11 * INC), LB);
            BUTTERWORTHFILTER_2POLE10.Name      = "B12";
            FormulaData BUTTERWORTHFILTER_2POLE11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 12 * INC), LB);
            BUTTERWORTHFILTER_2POLE11.Name      = "B13";
            FormulaData BUTTERWORTHFILTER_2POLE12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 13 * INC), LB);
            BUTTERWORTHFILTER_2POLE12.Name      = "B14";
            FormulaData BUTTERWORTHFILTER_2POLE13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 14 * INC), LB);
            BUTTERWORTHFILTER_2POLE13.Name      = "B15";
            FormulaData BUTTERWORTHFILTER_2POLE14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 15 * INC), LB);
            BUTTERWORTHFILTER_2POLE14.Name      = "B16";
            FormulaData BUTTERWORTHFILTER_2POLE15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 16 * INC), LB);
            BUTTERWORTHFILTER_2POLE15.Name      = "B17";
            FormulaData BUTTERWORTHFILTER_2POLE16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 17 * INC), LB);
            BUTTERWORTHFILTER_2POLE16.Name      = "B18";
            FormulaData BUTTERWORTHFILTER_2POLE17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 18 * INC), LB);
            BUTTERWORTHFILTER_2POLE17.Name      = "B19";
            // BUTTERWORTHFILTER_2POLE18, named B20, is the slowest filter, with period BL + 19*INC
            // = 60 at the defaults. Every C code compares B1 against it.
            FormulaData BUTTERWORTHFILTER_2POLE18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / (FormulaData)2, BL + 19 * INC), LB);
            BUTTERWORTHFILTER_2POLE18.Name      = "B20";

            // A1 is 1 when B1 is at or above its previous value and 0 otherwise, so a flat bar
            // counts as rising. A2 to A20 repeat this for B2 to B20, and all twenty are summed
            // into Total.
            FormulaData A1 = (IF((B1 >= REF(B1, 1)), 1, 0)); A1.Name = "A1";
            // The sign of C1 follows B1's own slope. The size is 2 when that slope agrees with the
            // B1-versus-B20 order and 1 when it disagrees. If B1 rises from 100 to 101 with B20 at
            // 99, C1 is 2; if B1 falls from 100 to 98 with B20 at 99, C1 is -2. The final 0 is the
            // fall-through when none of the four tests is true.
            FormulaData C1 = IF(B1 >= REF(B1, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(B1 >= REF(B1, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(B1 < REF(B1, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(B1 < REF(B1, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C1.Name = "C1";
            FormulaData A2 = (IF((BUTTERWORTHFILTER_2POLE0 >= REF(BUTTERWORTHFILTER_2POLE0, 1)), 1, 0)); A2.Name = "A2";
            // Every later C code reuses B1 versus B20 as its second test and swaps in only its own
            // filter's slope. On any bar, two codes can differ only because their filters slope
            // differently: with B1 above B20, a rising filter gives 2 and a falling one gives -1.
            FormulaData C2 = IF(BUTTERWORTHFILTER_2POLE0 >= REF(BUTTERWORTHFILTER_2POLE0, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE0 >= REF(BUTTERWORTHFILTER_2POLE0, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE0 < REF(BUTTERWORTHFILTER_2POLE0, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE0 < REF(BUTTERWORTHFILTER_2POLE0, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C2.Name = "C2";
            FormulaData A3 = (IF((BUTTERWORTHFILTER_2POLE1 >= REF(BUTTERWORTHFILTER_2POLE1, 1)), 1, 0)); A3.Name = "A3";
            FormulaData C3 = IF(BUTTERWORTHFILTER_2POLE1 >= REF(BUTTERWORTHFILTER_2POLE1, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE1 >= REF(BUTTERWORTHFILTER_2POLE1, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE1 < REF(BUTTERWORTHFILTER_2POLE1, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE1 < REF(BUTTERWORTHFILTER_2POLE1, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C3.Name = "C3";
            FormulaData A4 = (IF((BUTTERWORTHFILTER_2POLE2 >= REF(BUTTERWORTHFILTER_2POLE2, 1)), 1, 0)); A4.Name = "A4";
            FormulaData C4 = IF(BUTTERWORTHFILTER_2POLE2 >= REF(BUTTERWORTHFILTER_2POLE2, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE2 >= REF(BUTTERWORTHFILTER_2POLE2, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE2 < REF(BUTTERWORTHFILTER_2POLE2, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE2 < REF(BUTTERWORTHFILTER_2POLE2, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C4.Name = "C4";
            FormulaData A5 = (IF((BUTTERWORTHFILTER_2POLE3 >= REF(BUTTERWORTHFILTER_2POLE3, 1)), 1, 0)); A5.Name = "A5";
            FormulaData C5 = IF(BUTTERWORTHFILTER_2POLE3 >= REF(BUTTERWORTHFILTER_2POLE3, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE3 >= REF(BUTTERWORTHFILTER_2POLE3, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE3 < REF(BUTTERWORTHFILTER_2POLE3, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE3 < REF(BUTTERWORTHFILTER_2POLE3, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C5.Name = "C5";
            FormulaData A6 = (IF((BUTTERWORTHFILTER_2POLE4 >= REF(BUTTERWORTHFILTER_2POLE4, 1)), 1, 0)); A6.Name = "A6";
            FormulaData C6 = IF(BUTTERWORTHFILTER_2POLE4 >= REF(BUTTERWORTHFILTER_2POLE4, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE4 >= REF(BUTTERWORTHFILTER_2POLE4, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE4 < REF(BUTTERWORTHFILTER_2POLE4, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE4 < REF(BUTTERWORTHFILTER_2POLE4, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C6.Name = "C6";
            FormulaData A7 = (IF((BUTTERWORTHFILTER_2POLE5 >= REF(BUTTERWORTHFILTER_2POLE5, 1)), 1, 0)); A7.Name = "A7";
            FormulaData C7 = IF(BUTTERWORTHFILTER_2POLE5 >= REF(BUTTERWORTHFILTER_2POLE5, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE5 >= REF(BUTTERWORTHFILTER_2POLE5, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE5 < REF(BUTTERWORTHFILTER_2POLE5, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE5 < REF(BUTTERWORTHFILTER_2POLE5, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C7.Name = "C7";
            FormulaData A8 = (IF((BUTTERWORTHFILTER_2POLE6 >= REF(BUTTERWORTHFILTER_2POLE6, 1)), 1, 0)); A8.Name = "A8";
            FormulaData C8 = IF(BUTTERWORTHFILTER_2POLE6 >= REF(BUTTERWORTHFILTER_2POLE6, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE6 >= REF(BUTTERWORTHFILTER_2POLE6, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE6 < REF(BUTTERWORTHFILTER_2POLE6, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE6 < REF(BUTTERWORTHFILTER_2POLE6, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C8.Name = "C8";
            FormulaData A9 = (IF((BUTTERWORTHFILTER_2POLE7 >= REF(BUTTERWORTHFILTER_2POLE7, 1)), 1, 0)); A9.Name = "A9";
            FormulaData C9 = IF(BUTTERWORTHFILTER_2POLE7 >= REF(BUTTERWORTHFILTER_2POLE7, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE7 >= REF(BUTTERWORTHFILTER_2POLE7, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE7 < REF(BUTTERWORTHFILTER_2POLE7, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE7 < REF(BUTTERWORTHFILTER_2POLE7, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C9.Name = "C9";
            FormulaData A10 = (IF((BUTTERWORTHFILTER_2POLE8 >= REF(BUTTERWORTHFILTER_2POLE8, 1)), 1, 0)); A10.Name = "A10";
            FormulaData C10 = IF(BUTTERWORTHFILTER_2POLE8 >= REF(BUTTERWORTHFILTER_2POLE8, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE8 >= REF(BUTTERWORTHFILTER_2POLE8, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE8 < REF(BUTTERWORTHFILTER_2POLE8, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE8 < REF(BUTTERWORTHFILTER_2POLE8, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C10.Name = "C10";
            FormulaData A11 = (IF((BUTTERWORTHFILTER_2POLE9 >= REF(BUTTERWORTHFILTER_2POLE9, 1)), 1, 0)); A11.Name = "A11";
            FormulaData C11 = IF(BUTTERWORTHFILTER_2POLE9 >= REF(BUTTERWORTHFILTER_2POLE9, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE9 >= REF(BUTTERWORTHFILTER_2POLE9, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE9 < REF(BUTTERWORTHFILTER_2POLE9, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE9 < REF(BUTTERWORTHFILTER_2POLE9, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C11.Name = "C11";
            FormulaData A12 = (IF((BUTTERWORTHFILTER_2POLE10 >= REF(BUTTERWORTHFILTER_2POLE10, 1)), 1, 0)); A12.Name = "A12";
            FormulaData C12 = IF(BUTTERWORTHFILTER_2POLE10 >= REF(BUTTERWORTHFILTER_2POLE10, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE10 >= REF(BUTTERWORTHFILTER_2POLE10, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE10 < REF(BUTTERWORTHFILTER_2POLE10, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE10 < REF(BUTTERWORTHFILTER_2POLE10, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C12.Name = "C12";
            FormulaData A13 = (IF((BUTTERWORTHFILTER_2POLE11 >= REF(BUTTERWORTHFILTER_2POLE11, 1)), 1, 0)); A13.Name = "A13";
            FormulaData C13 = IF(BUTTERWORTHFILTER_2POLE11 >= REF(BUTTERWORTHFILTER_2POLE11, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE11 >= REF(BUTTERWORTHFILTER_2POLE11, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE11 < REF(BUTTERWORTHFILTER_2POLE11, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE11 < REF(BUTTERWORTHFILTER_2POLE11, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C13.Name = "C13";
            FormulaData A14 = (IF((BUTTERWORTHFILTER_2POLE12 >= REF(BUTTERWORTHFILTER_2POLE12, 1)), 1, 0)); A14.Name = "A14";
            FormulaData C14 = IF(BUTTERWORTHFILTER_2POLE12 >= REF(BUTTERWORTHFILTER_2POLE12, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE12 >= REF(BUTTERWORTHFILTER_2POLE12, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE12 < REF(BUTTERWORTHFILTER_2POLE12, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE12 < REF(BUTTERWORTHFILTER_2POLE12, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C14.Name = "C14";
            FormulaData A15 = (IF((BUTTERWORTHFILTER_2POLE13 >= REF(BUTTERWORTHFILTER_2POLE13, 1)), 1, 0)); A15.Name = "A15";
            FormulaData C15 = IF(BUTTERWORTHFILTER_2POLE13 >= REF(BUTTERWORTHFILTER_2POLE13, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE13 >= REF(BUTTERWORTHFILTER_2POLE13, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE13 < REF(BUTTERWORTHFILTER_2POLE13, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE13 < REF(BUTTERWORTHFILTER_2POLE13, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C15.Name = "C15";
            FormulaData A16 = (IF((BUTTERWORTHFILTER_2POLE14 >= REF(BUTTERWORTHFILTER_2POLE14, 1)), 1, 0)); A16.Name = "A16";
            FormulaData C16 = IF(BUTTERWORTHFILTER_2POLE14 >= REF(BUTTERWORTHFILTER_2POLE14, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE14 >= REF(BUTTERWORTHFILTER_2POLE14, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE14 < REF(BUTTERWORTHFILTER_2POLE14, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE14 < REF(BUTTERWORTHFILTER_2POLE14, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C16.Name = "C16";
            FormulaData A17 = (IF((BUTTERWORTHFILTER_2POLE15 >= REF(BUTTERWORTHFILTER_2POLE15, 1)), 1, 0)); A17.Name = "A17";
            FormulaData C17 = IF(BUTTERWORTHFILTER_2POLE15 >= REF(BUTTERWORTHFILTER_2POLE15, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE15 >= REF(BUTTERWORTHFILTER_2POLE15, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE15 < REF(BUTTERWORTHFILTER_2POLE15, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE15 < REF(BUTTERWORTHFILTER_2POLE15, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C17.Name = "C17";
            FormulaData A18 = (IF((BUTTERWORTHFILTER_2POLE16 >= REF(BUTTERWORTHFILTER_2POLE16, 1)), 1, 0)); A18.Name = "A18";
            FormulaData C18 = IF(BUTTERWORTHFILTER_2POLE16 >= REF(BUTTERWORTHFILTER_2POLE16, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE16 >= REF(BUTTERWORTHFILTER_2POLE16, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE16 < REF(BUTTERWORTHFILTER_2POLE16, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE16 < REF(BUTTERWORTHFILTER_2POLE16, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C18.Name = "C18";
            FormulaData A19 = (IF((BUTTERWORTHFILTER_2POLE17 >= REF(BUTTERWORTHFILTER_2POLE17, 1)), 1, 0)); A19.Name = "A19";
            FormulaData C19 = IF(BUTTERWORTHFILTER_2POLE17 >= REF(BUTTERWORTHFILTER_2POLE17, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE17 >= REF(BUTTERWORTHFILTER_2POLE17, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE17 < REF(BUTTERWORTHFILTER_2POLE17, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE17 < REF(BUTTERWORTHFILTER_2POLE17, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C19.Name = "C19";
            // For C20, the slope test and the comparison involve the same slowest filter B20, but
            // the rule is unchanged. Its own slope sets the sign, and B1 against B20 sets 2 versus
            // 1 or -1 versus -2.
            FormulaData A20 = (IF((BUTTERWORTHFILTER_2POLE18 >= REF(BUTTERWORTHFILTER_2POLE18, 1)), 1, 0)); A20.Name = "A20";
            FormulaData C20 = IF(BUTTERWORTHFILTER_2POLE18 >= REF(BUTTERWORTHFILTER_2POLE18, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, 2,
                IF(BUTTERWORTHFILTER_2POLE18 >= REF(BUTTERWORTHFILTER_2POLE18, 1) & B1 < BUTTERWORTHFILTER_2POLE18, 1,
                IF(BUTTERWORTHFILTER_2POLE18 < REF(BUTTERWORTHFILTER_2POLE18, 1) & B1 >= BUTTERWORTHFILTER_2POLE18, -1,
                IF(BUTTERWORTHFILTER_2POLE18 < REF(BUTTERWORTHFILTER_2POLE18, 1) & B1 < BUTTERWORTHFILTER_2POLE18, -2, 0)))); C20.Name = "C20";

            // Total counts how many of the twenty filters are flat or rising on the bar, so it
            // runs from 0 to 20. For example, if the fastest eight have turned down and the rest
            // still rise, Total is 12.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // BSL reduces Total to its one-bar direction. A move from 12 to 14 gives 1, from 14 to
            // 12 gives -1, and an unchanged count gives 0. Mode 1 colours bars from this value.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";
            
            // Closeup and CloseDn are complementary tests of the close against the previous close,
            // with an unchanged close counting as up. Each colouring mode therefore splits its
            // bars into exactly one up series and one down series.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            
            // DALDARA selects a single colouring mode. 1 uses the BSL ribbon vote; 2 to 21 use C1 to
            // C20 (code DALDARA-1); 22 uses the DD envelope; 23 uses the Tenkan/Kijun range. Any other
            // value, including the default minimum 0, colours no bars. Within each colour,
            // white-brush series draw up-closes hollow and same-brush series draw down-closes
            // filled.
            FormulaData AA1 = IF(DALDARA == 1 & BSL == -1 & Closeup,  STOCK, double.NaN);
            AA1.Name = "AA1";                                                 AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // In mode 1, dark red marks bars where the vote count fell and green marks bars where
            // it rose. A bar with Total unchanged has BSL 0 and is not coloured. For example,
            // Total going from 12 to 14 with a lower close draws AA4.
            FormulaData AA2 = IF(DALDARA == 1 & BSL == -1 & CloseDn,  STOCK, double.NaN);
            AA2.Name = "AA2";                                                 AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & BSL == 1  & Closeup,  STOCK, double.NaN);
            AA3.Name = "AA3";                                                 AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(DALDARA == 1 & BSL == 1  & CloseDn,  STOCK, double.NaN);
            AA4.Name = "AA4";                                                 AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            //DALDARA 2
            FormulaData AA5 = IF(DALDARA == 2 & C1 == -2 & Closeup, STOCK, IF(DALDARA == 3 & C2 == -2 & Closeup, STOCK, IF(DALDARA == 4 & C3 == -2 & Closeup, STOCK, IF(DALDARA == 5 & C4 == -2 & Closeup, STOCK, IF(DALDARA == 6 & C5 == -2 & Closeup, STOCK, IF(DALDARA == 7 & C6 == -2 & Closeup, STOCK, IF(DALDARA == 8 & C7 == -2 & Closeup, STOCK, IF(DALDARA == 9 & C8 == -2 & Closeup, STOCK, IF(DALDARA == 10 & C9 == -2 & Closeup, STOCK, IF(DALDARA == 11 & C10 == -2 & Closeup, STOCK, IF(DALDARA == 12 & C11 == -2 & Closeup, STOCK, IF(DALDARA == 13 & C12 == -2 & Closeup, STOCK, IF(DALDARA == 14 & C13 == -2 & Closeup, STOCK, IF(DALDARA == 15 & C14 == -2 & Closeup, STOCK, IF(DALDARA == 16 & C15 == -2 & Closeup, STOCK, IF(DALDARA == 17 & C16 == -2 & Closeup, STOCK, IF(DALDARA == 18 & C17 == -2 & Closeup, STOCK, IF(DALDARA == 19 & C18 == -2 & Closeup, STOCK, IF(DALDARA == 20 & C19 == -2 & Closeup, STOCK, IF(DALDARA == 21 & C20 == -2 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA5.Name = "AA5";                                                                                                                  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 2 & C1 == -2 & CloseDn, STOCK, IF(DALDARA == 3 & C2 == -2 & CloseDn, STOCK, IF(DALDARA == 4 & C3 == -2 & CloseDn, STOCK, IF(DALDARA == 5 & C4 == -2 & CloseDn, STOCK, IF(DALDARA == 6 & C5 == -2 & CloseDn, STOCK, IF(DALDARA == 7 & C6 == -2 & CloseDn, STOCK, IF(DALDARA == 8 & C7 == -2 & CloseDn, STOCK, IF(DALDARA == 9 & C8 == -2 & CloseDn, STOCK, IF(DALDARA == 10 & C9 == -2 & CloseDn, STOCK, IF(DALDARA == 11 & C10 == -2 & CloseDn, STOCK, IF(DALDARA == 12 & C11 == -2 & CloseDn, STOCK, IF(DALDARA == 13 & C12 == -2 & CloseDn, STOCK, IF(DALDARA == 14 & C13 == -2 & CloseDn, STOCK, IF(DALDARA == 15 & C14 == -2 & CloseDn, STOCK, IF(DALDARA == 16 & C15 == -2 & CloseDn, STOCK, IF(DALDARA == 17 & C16 == -2 & CloseDn, STOCK, IF(DALDARA == 18 & C17 == -2 & CloseDn, STOCK, IF(DALDARA == 19 & C18 == -2 & CloseDn, STOCK, IF(DALDARA == 20 & C19 == -2 & CloseDn, STOCK, IF(DALDARA == 21 & C20 == -2 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA6.Name = "AA6";                                                                                                                  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Code 2, where the chosen filter is rising and B1 is at or above B20, is drawn lime.
            // Code -2 above is drawn red.
            FormulaData AA7 = IF(DALDARA == 2 & C1 == 2 & Closeup, STOCK, IF(DALDARA == 3 & C2 == 2 & Closeup, STOCK, IF(DALDARA == 4 & C3 == 2 & Closeup, STOCK, IF(DALDARA == 5 & C4 == 2 & Closeup, STOCK, IF(DALDARA == 6 & C5 == 2 & Closeup, STOCK, IF(DALDARA == 7 & C6 == 2 & Closeup, STOCK, IF(DALDARA == 8 & C7 == 2 & Closeup, STOCK, IF(DALDARA == 9 & C8 == 2 & Closeup, STOCK, IF(DALDARA == 10 & C9 == 2 & Closeup, STOCK, IF(DALDARA == 11 & C10 == 2 & Closeup, STOCK, IF(DALDARA == 12 & C11 == 2 & Closeup, STOCK, IF(DALDARA == 13 & C12 == 2 & Closeup, STOCK, IF(DALDARA == 14 & C13 == 2 & Closeup, STOCK, IF(DALDARA == 15 & C14 == 2 & Closeup, STOCK, IF(DALDARA == 16 & C15 == 2 & Closeup, STOCK, IF(DALDARA == 17 & C16 == 2 & Closeup, STOCK, IF(DALDARA == 18 & C17 == 2 & Closeup, STOCK, IF(DALDARA == 19 & C18 == 2 & Closeup, STOCK, IF(DALDARA == 20 & C19 == 2 & Closeup, STOCK, IF(DALDARA == 21 & C20 == 2 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA7.Name = "AA7";                                                                                                                  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA8 = IF(DALDARA == 2 & C1 == 2 & CloseDn, STOCK, IF(DALDARA == 3 & C2 == 2 & CloseDn, STOCK, IF(DALDARA == 4 & C3 == 2 & CloseDn, STOCK, IF(DALDARA == 5 & C4 == 2 & CloseDn, STOCK, IF(DALDARA == 6 & C5 == 2 & CloseDn, STOCK, IF(DALDARA == 7 & C6 == 2 & CloseDn, STOCK, IF(DALDARA == 8 & C7 == 2 & CloseDn, STOCK, IF(DALDARA == 9 & C8 == 2 & CloseDn, STOCK, IF(DALDARA == 10 & C9 == 2 & CloseDn, STOCK, IF(DALDARA == 11 & C10 == 2 & CloseDn, STOCK, IF(DALDARA == 12 & C11 == 2 & CloseDn, STOCK, IF(DALDARA == 13 & C12 == 2 & CloseDn, STOCK, IF(DALDARA == 14 & C13 == 2 & CloseDn, STOCK, IF(DALDARA == 15 & C14 == 2 & CloseDn, STOCK, IF(DALDARA == 16 & C15 == 2 & CloseDn, STOCK, IF(DALDARA == 17 & C16 == 2 & CloseDn, STOCK, IF(DALDARA == 18 & C17 == 2 & CloseDn, STOCK, IF(DALDARA == 19 & C18 == 2 & CloseDn, STOCK, IF(DALDARA == 20 & C19 == 2 & CloseDn, STOCK, IF(DALDARA == 21 & C20 == 2 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA8.Name = "AA8";                                                                                                                  AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            // Codes -1 and 1, where the filter's slope disagrees with the B1-versus-B20 order, get
            // the darker shades: dark red and dark green. A bar whose chosen code is 0 matches
            // none of the eight chains and stays uncoloured.
            FormulaData AA9 = IF(DALDARA == 2 & C1 == -1 & Closeup, STOCK, IF(DALDARA == 3 & C2 == -1 & Closeup, STOCK, IF(DALDARA == 4 & C3 == -1 & Closeup, STOCK, IF(DALDARA == 5 & C4 == -1 & Closeup, STOCK, IF(DALDARA == 6 & C5 == -1 & Closeup, STOCK, IF(DALDARA == 7 & C6 == -1 & Closeup, STOCK, IF(DALDARA == 8 & C7 == -1 & Closeup, STOCK, IF(DALDARA == 9 & C8 == -1 & Closeup, STOCK, IF(DALDARA == 10 & C9 == -1 & Closeup, STOCK, IF(DALDARA == 11 & C10 == -1 & Closeup, STOCK, IF(DALDARA == 12 & C11 == -1 & Closeup, STOCK, IF(DALDARA == 13 & C12 == -1 & Closeup, STOCK, IF(DALDARA == 14 & C13 == -1 & Closeup, STOCK, IF(DALDARA == 15 & C14 == -1 & Closeup, STOCK, IF(DALDARA == 16 & C15 == -1 & Closeup, STOCK, IF(DALDARA == 17 & C16 == -1 & Closeup, STOCK, IF(DALDARA == 18 & C17 == -1 & Closeup, STOCK, IF(DALDARA == 19 & C18 == -1 & Closeup, STOCK, IF(DALDARA == 20 & C19 == -1 & Closeup, STOCK, IF(DALDARA == 21 & C20 == -1 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA9.Name = "AA9";                                                                                                                  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF(DALDARA == 2 & C1 == -1 & CloseDn, STOCK, IF(DALDARA == 3 & C2 == -1 & CloseDn, STOCK, IF(DALDARA == 4 & C3 == -1 & CloseDn, STOCK, IF(DALDARA == 5 & C4 == -1 & CloseDn, STOCK, IF(DALDARA == 6 & C5 == -1 & CloseDn, STOCK, IF(DALDARA == 7 & C6 == -1 & CloseDn, STOCK, IF(DALDARA == 8 & C7 == -1 & CloseDn, STOCK, IF(DALDARA == 9 & C8 == -1 & CloseDn, STOCK, IF(DALDARA == 10 & C9 == -1 & CloseDn, STOCK, IF(DALDARA == 11 & C10 == -1 & CloseDn, STOCK, IF(DALDARA == 12 & C11 == -1 & CloseDn, STOCK, IF(DALDARA == 13 & C12 == -1 & CloseDn, STOCK, IF(DALDARA == 14 & C13 == -1 & CloseDn, STOCK, IF(DALDARA == 15 & C14 == -1 & CloseDn, STOCK, IF(DALDARA == 16 & C15 == -1 & CloseDn, STOCK, IF(DALDARA == 17 & C16 == -1 & CloseDn, STOCK, IF(DALDARA == 18 & C17 == -1 & CloseDn, STOCK, IF(DALDARA == 19 & C18 == -1 & CloseDn, STOCK, IF(DALDARA == 20 & C19 == -1 & CloseDn, STOCK, IF(DALDARA == 21 & C20 == -1 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA10.Name = "AA10";                                                                                                                  AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA11 = IF(DALDARA == 2 & C1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & C2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & C3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & C4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & C5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & C6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & C7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & C8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & C9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & C10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & C11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & C12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & C13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & C14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & C15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & C16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & C17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & C18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & C19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & C20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA11.Name = "AA11";                                                                                                                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA12 = IF(DALDARA == 2 & C1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & C2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & C3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & C4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & C5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & C6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & C7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & C8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & C9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & C10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & C11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & C12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & C13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & C14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & C15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & C16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & C17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & C18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & C19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & C20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA12.Name = "AA12";                                                                                                                AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            // Mode 22 sorts the close into three groups: red below PLmn, blue at or above PLmx,
            // gold between the two (or on PLmn).
            FormulaData AA13 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";                                                 AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";                                                 AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";                                                 AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";                                                 AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, with DD 100 and DD1 101, PLmn is 100 and PLmx is 101. A close of 99 is
            // red, 100.5 is gold and 101 is blue. When DD equals DD1, PLmn equals PLmx and the
            // gold range is empty.
            FormulaData AA17 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";                                                 AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";                                                 AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-way split against MnTK and MxTK: red below the lower
            // of Tenkan and Kijun, blue at or above the upper, gold in between. With Tenkan 105
            // and Kijun 103, closes of 102, 104 and 105 are red, gold and blue. When Tenkan equals
            // Kijun, no bar is gold.
            FormulaData AA19 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";                                                 AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA20 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";                                                 AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA21 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";                                                 AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";                                                 AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA23 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";                                                 AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";                                                 AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All 24 bar series get the same SETTEXTVISIBLE call with false that the bands,
            // Ichimoku lines and DD series receive above.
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

            // Formula packed into "FormulaPackage" object and Returned
            return new FormulaPackage(
            new FormulaData[]
            {
                 UB4,
                 UB3,
                 UB2,
                 UB1,
                 Cen,
                 LB1,
                 LB2,
                 LB3,
                 LB4,
                 Tenkan,
                 Kijun,
                 Chikou,
                 SenkouA,
                 SenkouB,
                 CloudGreen,
                 CloudPink,
                 CloudBlue,
                 CloudRed,
                 CloudLightblue,
                 CloudMagenta,
                 DD,
                 DD1,
                 WD,
                 DC,
                 DB, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24
            }, ""
            );
        }
    }
}
