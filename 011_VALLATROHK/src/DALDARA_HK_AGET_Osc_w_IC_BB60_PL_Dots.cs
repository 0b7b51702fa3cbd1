/*
 * Builds a set of price-chart series from bar data: a band around a lagged average of
 * (high+low+close)/3 with two standard-deviation offsets, Tenkan/Kijun/Senkou midpoint lines with
 * shaded regions, a pair of short lagged averages, and an oscillator. The oscillator, the short
 * averages and the Tenkan/Kijun pair then decide which of twenty bar-painting series is drawn on
 * each bar. Run calls five private helpers in a fixed order, and they share state only through the
 * class fields. Each helper reads series that an earlier helper stored, so the call order cannot
 * be changed freely.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class. Run returns the drawable series, and the eleven public double fields hold
    /// the settings that every helper reads.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_AGET_Osc_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Fast period. It feeds both EMA(Price, N1) in data1 and MA(Price, N1) in data2.
        /// </summary>
        public double N1;
        /// <summary>
        /// Slow EMA period, subtracted from the fast leg in both data1 and data2.
        /// </summary>
        public double N2;
        /// <summary>
        /// EMA period that smooths the fast-minus-slow difference to give data2.
        /// </summary>
        public double N3;
        /// <summary>
        /// Chooses the Price series in processData15. Values 1 to 7 pick a specific price mix, and
        /// any other value, such as the upper value 8 or 0, falls through to (O+H+L+C)/4.
        /// </summary>
        public double TYPE1;
        /// <summary>
        /// Window length for both the moving average behind MID and the STDP of CLOSE that sets the
        /// band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on STDP(CLOSE, BBN) for the inner bands HL and LL. PZ2 does the same for the
        /// outer bands HL2 and LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, as the forward shift of both Senkou lines, doubled
        /// as the SenkouB window, and negated as the Chikou shift.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou NaN on every bar, which hides it. Any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-painting mode. Only 1, 2 and 3 select a rule set in processData15.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the eleven settings in the same order as the fields above. Only the first
        /// argument uses a different letter case from the field name.
        /// </summary>
        public DALDARA_HK_AGET_Osc_w_IC_BB60_PL_Dots() {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.Default);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Default);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Default);
        }
        /// <summary>
        /// The helpers run in dependency order. processData4 must run before prepareData15 and
        /// buildKTData4, because both read Tenkan and Kijun. buildChartData4 needs MnTK, MxTK,
        /// MnSAB and MxSAB. processData15 needs MnTK and MxTK for mode 3.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider= DP;
            processData3();
            processData4();
            prepareData15();
            buildKTData4();
            buildChartData4();
            processData15();
            // Returns 41 series in this fixed order. Intermediate series such as Price, Con1 to
            // Con4, Var1 to Var4, MnTK and PLmn feed the calculations but are not in the package.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillTK, FillTKa, FillTKb, FillTKc, FillTKd, FillTKe, DD, DD1, WD, PLFill1, PLFill2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
        }
        /// <summary>
        /// Per-run working series. Each field is assigned by exactly one helper during Run and may
        /// be read by later helpers.
        /// </summary>
        private FormulaData BLSAB;
        private FormulaData BLTK;
        private FormulaData BRSAB;
        private FormulaData BRTK;
        private FormulaData Chikou;
        private FormulaData Closeup;
        private FormulaData CloseDn;
        private FormulaData Con1;
        private FormulaData Con2;
        private FormulaData Con3;
        private FormulaData Con4;
        private FormulaData DD;
        private FormulaData DD1;
        private FormulaData data1;
        private FormulaData data2;
        private FormulaData FillTK;
        private FormulaData FillTKa;
        private FormulaData FillTKb;
        private FormulaData FillTKc;
        private FormulaData FillTKd;
        private FormulaData FillTKe;
        private FormulaData HL;
        private FormulaData HL2;
        private FormulaData Kijun;
        private FormulaData LL;
        private FormulaData LL2;
        private FormulaData MID;
        private FormulaData MND;
        private FormulaData MnSAB;
        private FormulaData MnTK;
        private FormulaData MXD;
        private FormulaData MxSAB;
        private FormulaData MxTK;
        private FormulaData PLFill1;
        private FormulaData PLFill2;
        private FormulaData PLmn;
        private FormulaData PLmx;
        private FormulaData Price;
        private FormulaData SenkouA;
        private FormulaData SenkouB;
        private FormulaData Tenkan;
        private FormulaData Var1;
        private FormulaData Var2;
        private FormulaData Var3;
        private FormulaData Var4;
        private FormulaData WD;
        private FormulaData ZeroData;
        private FormulaData AA1;
        private FormulaData AA2;
        private FormulaData AA3;
        private FormulaData AA4;
        private FormulaData AA5;
        private FormulaData AA6;
        private FormulaData AA7;
        private FormulaData AA8;
        private FormulaData AA9;
        private FormulaData AA10;
        private FormulaData AA11;
        private FormulaData AA12;
        private FormulaData AA13;
        private FormulaData AA14;
        private FormulaData AA15;
        private FormulaData AA16;
        private FormulaData AA17;
        private FormulaData AA18;
        private FormulaData AA19;
        private FormulaData AA20;
        private void processData3() {
            // Averages (H+L+C)/3 over BBN bars and shifts the result by one bar, so MID on a bar
            // comes from the previous bar's average. The STDP terms below are not shifted.
            MID = REF( MA((((H + L) + C) / (FormulaData)3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Worked example: MID=100, STDP=2, PZ1=1 and PZ2=2 give HL=102, LL=98, HL2=104 and
            // LL2=96.
            HL = MID + (PZ1 * STDP(CLOSE, BBN));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            LL = MID - (PZ1 * STDP(CLOSE, BBN));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            HL2 = MID + (PZ2 * STDP(CLOSE, BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            LL2 = MID - (PZ2 * STDP(CLOSE, BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
        }
        private void processData4() {
            // Midpoint of the highest high and lowest low over the period. For example, a highest
            // high of 110 and a lowest low of 90 give 100. Kijun applies the same formula over
            // KIJUNPERIOD.
            Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The test CHIKOU_PLT == 0 is a single C# bool cast to a series. The choice is
            // therefore constant across all bars: every value is NaN, or every value is the close
            // shifted by -KIJUNPERIOD.
            Chikou = IF((FormulaData)(CHIKOU_PLT == 0), (FormulaData)double.NaN, REF(C, (0 - KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
        }
        private void prepareData15() {
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They give the
            // shading bounds and the mode-3 split.
            MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            // BLTK and BRTK are complementary. A bar where Tenkan equals Kijun counts as BLTK.
            BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
        }
        private void buildKTData4() {
            // The SenkouA midpoint and the SenkouB midpoint use the same KIJUNPERIOD shift. With
            // the default 26, SenkouB's window is 52 bars.
            SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
        }
        private void buildChartData4() {
            // Shades the gap between the Tenkan/Kijun pair and the Senkou pair, but only when the
            // whole pair lies above both spans. Example: Tenkan 105, Kijun 103, SenkouA 101,
            // SenkouB 100 gives MnTK 103 > MxSAB 101, so the band from 101 to 103 is filled.
            FillTK = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FillTK.SetAttrs("Brush#307FFF00");
            // The mirror case: the whole Tenkan/Kijun pair lies below both spans.
            FillTKa = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FillTKa.SetAttrs("Brush#30F4A460");
            // The two strict comparisons pick one colour per bar. When the spans are equal,
            // neither FillTKb nor FillTKc shades. FillTKd and FillTKe treat Tenkan and Kijun the
            // same way.
            FillTKb = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FillTKb.SetAttrs("Brush#300000FF");
            FillTKc = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FillTKc.SetAttrs("Brush#30FF0000");
            FillTKd = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FillTKd.SetAttrs("Brush#3500FFFF");
            FillTKe = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FillTKe.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
        }
        private void processData15() {
            // DD is a 3-bar average of (H+L+C)/3 shifted one bar, and DD1 is DD shifted one more
            // bar. WD uses the same construction with 15 bars.
            DD = REF(MA((((H + L) + C) / (FormulaData)3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            WD = REF(MA((((H + L) + C) / (FormulaData)3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. They give the mode-2 split.
            PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLFill1 shades when DD rises above DD1, and PLFill2 shades when DD falls below it.
            // Equal values shade nothing.
            PLFill1 = FILLRGN((DD > DD1), DD, DD1);
            PLFill1.SetAttrs("Brush#5000FF00");
            PLFill2 = FILLRGN((DD < DD1), DD, DD1);
            PLFill2.SetAttrs("Brush#80008000");
            // A constant zero series that Con1 and Con2 compare data1 against.
            ZeroData = 0;
            // Each TYPE1 test is a single C# bool, so the same price mix applies on every bar.
            // Example: TYPE1=5 gives (OPEN+CLOSE)/2 on every bar.
            Price = IF((FormulaData)(TYPE1 == 1), OPEN, IF((FormulaData)(TYPE1 == 2), HIGH, IF((FormulaData)(TYPE1 == 3), LOW, IF((FormulaData)(TYPE1 == 4), CLOSE, IF((FormulaData)(TYPE1 == 5), ((OPEN + CLOSE) / 2), IF((FormulaData)(TYPE1 == 6), ((HIGH + LOW) / 2), IF((FormulaData)(TYPE1 == 7), ((HIGH + LOW + CLOSE) / 3), ((OPEN + HIGH + LOW + CLOSE) / 4))))))));
            Price.Name = "Price";
            // data1 is EMA(N1) minus EMA(N2). data2 takes a simple MA for the fast leg, subtracts
            // EMA(N2), then smooths the result with EMA(N3).
            data1 = (EMA(Price, N1) - EMA(Price, N2));
            data1.Name = "data1";
            data2 = EMA((MA(Price, N1) - EMA(Price, N2)), N3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            MXD = MAX(new FormulaData[] { data1, data2 });
            MXD.Name = "MXD";
            MND = MIN(new FormulaData[] { data1, data2 });
            MND.Name = "MND";
            // On a bar where data1 equals its previous value, neither Con3 nor Con4 holds. All
            // four Var flags are then NaN and no DALDARA=1 colour is painted.
            Con1 = (data1 >= ZeroData);
            Con1.Name = "Con1";
            Con2 = (data1 < ZeroData);
            Con2.Name = "Con2";
            Con3 = (data1 > REF(data1, 1));
            Con3.Name = "Con3";
            Con4 = (data1 < REF(data1, 1));
            Con4.Name = "Con4";
            // Each Var series is 1 in its sign/direction quadrant and NaN elsewhere. Example:
            // data1=0.4 with a previous value of 0.2 satisfies Con1 and Con3, so only Var1 is 1.
            Var1 = IF((Con1 & Con3), 1, (FormulaData)double.NaN);
            Var1.Name = "BullRise";
            Var1.SetAttrs("Width2,partline,ColorLime");
            Var2 = IF((Con1 & Con4), 1, (FormulaData)double.NaN);
            Var2.Name = "BullFall";
            Var2.SetAttrs("Width2,partline,ColorGreen");
            Var3 = IF((Con2 & Con4), 1, (FormulaData)double.NaN);
            Var3.Name = "BearFall";
            Var3.SetAttrs("Width2,partline,ColorDarkRed");
            Var4 = IF((Con2 & Con3), 1, (FormulaData)double.NaN);
            Var4.Name = "BearRise";
            Var4.SetAttrs("Width2,partline,ColorRed");
            // Closeup and CloseDn are complementary, and an unchanged close counts as Closeup.
            // Each painting pair below therefore gives the up-or-flat bar a white brush and the
            // down bar a filled brush.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Only the series whose mode equals DALDARA can ever be non-NaN. DALDARA=0 paints no bars,
            // because every one of the twenty conditions needs DALDARA to be 1, 2 or 3.
            FormulaData _tC = IF(((FormulaData)(DALDARA == 1) & (Var2 == 1)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tC.Name = "AA1";
            _tC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData _tD = IF(((FormulaData)(DALDARA == 1) & (Var2 == 1)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tD.Name = "AA2";
            _tD.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData _tE = IF(((FormulaData)(DALDARA == 1) & (Var1 == 1)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tE.Name = "AA3";
            _tE.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData _tF = IF(((FormulaData)(DALDARA == 1) & (Var1 == 1)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tF.Name = "AA4";
            _tF.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData _tG = IF(((FormulaData)(DALDARA == 1) & (Var3 == 1)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tG.Name = "AA5";
            _tG.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _tH = IF(((FormulaData)(DALDARA == 1) & (Var3 == 1)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tH.Name = "AA6";
            _tH.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData _tI = IF(((FormulaData)(DALDARA == 1) & (Var4 == 1)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tI.Name = "AA7";
            _tI.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _tJ = IF(((FormulaData)(DALDARA == 1) & (Var4 == 1)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tJ.Name = "AA8";
            _tJ.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In mode 2 the bands are split at PLmn and PLmx. A close exactly on PLmn,
            // below PLmx, is gold. When DD equals DD1, the middle band is empty.
            FormulaData _tK = IF(((FormulaData)(DALDARA == 2) & (CLOSE < PLmn)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tK.Name = "AA9";
            _tK.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _tL = IF(((FormulaData)(DALDARA == 2) & (CLOSE < PLmn)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tL.Name = "AA10";
            _tL.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _tM = IF(((FormulaData)(DALDARA == 2) & (CLOSE >= PLmx)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tM.Name = "AA11";
            _tM.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _tN = IF(((FormulaData)(DALDARA == 2) & (CLOSE >= PLmx)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tN.Name = "AA12";
            _tN.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _tO = IF((((FormulaData)(DALDARA == 2) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tO.Name = "AA13";
            _tO.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _tP = IF((((FormulaData)(DALDARA == 2) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tP.Name = "AA14";
            _tP.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 uses the same split against the Tenkan/Kijun pair. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData _tQ = IF(((FormulaData)(DALDARA == 3) & (CLOSE < MnTK)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tQ.Name = "AA15";
            _tQ.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _tR = IF(((FormulaData)(DALDARA == 3) & (CLOSE < MnTK)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tR.Name = "AA16";
            _tR.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _tS = IF(((FormulaData)(DALDARA == 3) & (CLOSE >= MxTK)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tS.Name = "AA17";
            _tS.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _tT = IF(((FormulaData)(DALDARA == 3) & (CLOSE >= MxTK)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tT.Name = "AA18";
            _tT.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _tU = IF((((FormulaData)(DALDARA == 3) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & Closeup, STOCK, (FormulaData)double.NaN);
            _tU.Name = "AA19";
            _tU.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _tV = IF((((FormulaData)(DALDARA == 3) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & CloseDn, STOCK, (FormulaData)double.NaN);
            _tV.Name = "AA20";
            _tV.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The locals are copied into the AA fields that Run packages. Their names and
            // attributes were already set on the locals.
            AA1 = _tC;
            AA2 = _tD;
            AA3 = _tE;
            AA4 = _tF;
            AA5 = _tG;
            AA6 = _tH;
            AA7 = _tI;
            AA8 = _tJ;
            AA9 = _tK;
            AA10 = _tL;
            AA11 = _tM;
            AA12 = _tN;
            AA13 = _tO;
            AA14 = _tP;
            AA15 = _tQ;
            AA16 = _tR;
            AA17 = _tS;
            AA18 = _tT;
            AA19 = _tU;
            AA20 = _tV;
            // Hides the text label of all twenty painting series. The series themselves are still
            // drawn.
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
        }
        public override string LongName {
            get {
                return "Bands";
            }
        }
        /// <summary>
        /// Repeats the Price formula from processData15 and lists setting triples. The first
        /// triple, 5/17/5, matches the N1/N2/N3 defaults.
        /// </summary>
        public override string Description {
            get {
                return ("Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,"+"If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n"+"Possible combos:\n"+"5/17/5_\n"+"5/35/5\n"+"_10/70/10_\n"+"4/34/4_\n"+"25/85/25\n"+"_25/175/25");
            }
        }
    }
}
