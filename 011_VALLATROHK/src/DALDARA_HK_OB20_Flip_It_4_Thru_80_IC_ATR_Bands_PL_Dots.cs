/*
 * Builds a set of chart series from bar prices in a single call to Run, after the constructor has
 * registered seven numeric parameters. Run first derives a lagged typical-price average and
 * ATR-scaled bands around its 60-bar mean. It then builds Tenkan, Kijun, Chikou and the two Senkou
 * lines with their shaded regions, and two short lagged averages with their own fills. Next it
 * averages the high over twenty windows of 4 to 80 bars and flags, per window, whether the close
 * is above that average. DALDARA, read as one fixed number for the whole run, decides which of the
 * sixteen AA series can carry bars, and Run returns 41 series in one package.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// Indicator with ATR-based bands around a doubly averaged typical price, an Ichimoku-style
    /// cloud from Tenkan and Kijun, and fills between two lagged 3-bar averages. It also colours
    /// bars by the setting in DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Flip_It_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        
        /// <summary>
        /// Averaging window for the typical price behind MID, registered with default 60 and range
        /// 10 to 100. Only MID reads it. Base and TR keep their own fixed 60-bar windows, so
        /// changing BBN does not change those lengths.
        /// </summary>
        public double BBN;
        
        public double P1;
        
        public double P2;
        
        /// <summary>
        /// Window for the Tenkan high/low midpoint, registered with default 9 and a minimum of 0.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// Kijun window, default 26. It also sets the lag of SenkouA and SenkouB, half the SenkouB
        /// window (2 * KIJUNPERIOD, so 52 bars at the default) and how far ahead Chikou reads the
        /// close. One change to it moves all four of these together.
        /// </summary>
        public double KIJUNPERIOD;
        
        /// <summary>
        /// Chikou switch. At 0 the Chikou series is NaN on every bar, and any other value plots it.
        /// It is registered with range 0 to 1.
        /// </summary>
        public double CHIKOU_PLT;
        
        /// <summary>
        /// Selector read by the AA series in Run. It is compared with == against whole numbers 1 to
        /// 23, so only those values colour any bars.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Registers the parameters. Each AddParam call passes the name, then the default, minimum
        /// and maximum as strings (the reading the DALDARA note uses), then an empty string and the
        /// parameter type.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            // Chikou_Plt defaults to 0, so with default settings the Chikou series is NaN on every
            // bar.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA allows up to 23, the highest value Run tests. The minimum 0 selects no bar
            // colouring at all.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }
        
        /// <summary>
        /// Builds every series from the provider's bars and returns them in one package. Statements
        /// are ordered so that each series exists before anything derived from it. Each parameter
        /// field is read as a plain number, so its value holds for every bar of the run.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored here, before any price series such as H, L, C, HIGH, LOW or
            // CLOSE is read below.
            this.DataProvider = DP;
            // Typical price (H + L + C) / 3 is averaged over BBN bars and shifted one bar by REF,
            // so each bar shows the average as it stood at the previous bar. Example with BBN 2:
            // typical prices 10 and 12 on bars t-2 and t-1 give MID 11 at bar t.
            FormulaData MID = FormulaBase.REF(FormulaBase.MA((( this.H) + this.L + this.C) / ((FormulaData) 3), BBN), 1);
            MID.Name = "MID";
            // MID gets a width and colour here, but below it feeds only Base.
            MID.SetAttrs("Width3,ColorBlue");
            // Base, the centre of all eight bands, averages MID over a fixed 60 bars whatever BBN
            // is set to.
            FormulaData Base = FormulaBase.MA(MID, 60);
            Base.Name = "Base";
            // A is the 10-bar ATR scaled by 1. TR smooths it over 60 bars and is the unit that
            // every band offset below is measured in.
            FormulaData A = ((FormulaData) 1) * base.ATR(10);
            A.Name = "A";
            // Example: if A held 2 on each of the last 60 bars, TR is 2, and UB1 then sits 1.618 *
            // 2 = 3.236 above Base.
            FormulaData TR = FormulaBase.MA(A, 60);
            TR.Name = "TR";
            // Upper bands sit 6.85, 4.25, 2.618 and 1.618 TR units above Base, built from the
            // widest inward. Example: Base 100 and TR 2 give UB4 113.7, UB3 108.5, UB2 105.236 and
            // UB1 103.236.
            FormulaData UB4 = Base + (((FormulaData) 6.85) * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            // Text display is switched off for this band line, and the same call follows each band
            // below.
            base.SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + (((FormulaData) 4.25) * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + (((FormulaData) 2.618) * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + (((FormulaData) 1.618) * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(UB1, false);
            // Cen plots the centre line with Base's values under its own name and style. Base
            // itself is not among the returned series.
            FormulaData Cen = ((Base.Clone()));
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            base.SETTEXTVISIBLE(Cen, false);
            // Lower bands use the same four multipliers with subtraction, so each LBn lies as far
            // below Base as UBn lies above it. Example: Base 100 and TR 2 give LB1 96.764 and LB4
            // 86.3.
            FormulaData LB1 = Base - (((FormulaData) 1.618) * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - (((FormulaData) 2.618) * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - (((FormulaData) 4.25) * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            base.SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - (((FormulaData) 6.85) * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            base.SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. Example: a 9-bar high of 110 and low of 100 give 105.
            FormulaData Tenkan = (FormulaBase.HHV(this.H, TENKANPERIOD) + FormulaBase.LLV(this.L, TENKANPERIOD)) / ((FormulaData) 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun takes the same midpoint over KIJUNPERIOD bars, which is 26 at the default.
            FormulaData Kijun = (FormulaBase.HHV(this.H, KIJUNPERIOD) + FormulaBase.LLV(this.L, KIJUNPERIOD)) / ((FormulaData) 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is one C# bool for the whole run, so Chikou is either NaN on all
            // bars or the close read KIJUNPERIOD bars ahead. REF(C, 1) means the previous bar
            // elsewhere in Run, so the negative offset here makes bar t show the close of bar t +
            // KIJUNPERIOD.
            FormulaData Chikou = FormulaBase.IF(((FormulaData)(CHIKOU_PLT == 0)), ((FormulaData) double.NaN), FormulaBase.REF(this.C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order the pair, so the fills and the DALDARA 23 tests do not depend on
            // which of Tenkan and Kijun is higher.
            FormulaData MnTK = FormulaBase.MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA at bar t is the Tenkan/Kijun mean from KIJUNPERIOD bars earlier, so this
            // cloud edge appears that many bars after the bar that produced it.
            FormulaData SenkouA = FormulaBase.REF((Tenkan + Kijun) / ((FormulaData) 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over 2 * KIJUNPERIOD bars, lagged by KIJUNPERIOD
            // like SenkouA. At the default 26 that is a 52-bar range shown 26 bars later.
            FormulaData SenkouB = FormulaBase.REF((FormulaBase.HHV(this.H, 2 * KIJUNPERIOD) + FormulaBase.LLV(this.L, 2 * KIJUNPERIOD)) / ((FormulaData) 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud, whichever Senkou line is
            // higher. The first pair of fills tests against them.
            FormulaData MnSAB = FormulaBase.MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = FormulaBase.MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            FormulaData BULLF1 = base.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            BULLF1.SetAttrs("Brush#307FFF00");
            // The bearish mirror needs the higher of Tenkan and Kijun below the cloud's bottom,
            // and fills from MxTK to MnSAB. When the pair straddles or touches the cloud, neither
            // fill applies on that bar.
            FormulaData BEARF1 = base.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            BEARF1.SetAttrs("Brush#30F4A460");
            // The cloud takes one brush when SenkouA is above SenkouB and another when it is
            // below. On bars where the two are equal, both conditions are false and nothing is
            // filled.
            FormulaData BULLF2 = base.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            BULLF2.SetAttrs("Brush#300000FF");
            // BEARF2 passes SenkouA then SenkouB in the same order as BULLF2, so only the
            // condition and brush differ.
            FormulaData BEARF2 = base.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            BEARF2.SetAttrs("Brush#30FF0000");
            // The same two-way fill between Tenkan and Kijun. Bars where they are equal get
            // neither brush.
            FormulaData BULLF3 = base.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            BULLF3.SetAttrs("Brush#3500FFFF");
            FormulaData BULLF4 = base.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            BULLF4.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(Tenkan, false);
            base.SETTEXTVISIBLE(Kijun, false);
            base.SETTEXTVISIBLE(Chikou, false);
            base.SETTEXTVISIBLE(SenkouA, false);
            base.SETTEXTVISIBLE(SenkouB, false);
            // DD is the 3-bar typical-price average lagged one bar, and DD1 lags DD one bar more.
            // Example: typical prices 9, 10, 11 and 12 on bars t-4 to t-1 give DD (10+11+12)/3 =
            // 11 and DD1 (9+10+11)/3 = 10 at bar t.
            FormulaData DD = FormulaBase.REF(FormulaBase.MA((( this.H) + this.L + this.C) / ((FormulaData) 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = FormulaBase.REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average, taken over 15 bars.
            FormulaData WD = FormulaBase.REF(FormulaBase.MA((( this.H) + this.L + this.C) / ((FormulaData) 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 pair, used by the DALDARA 22
            // tests.
            FormulaData PLmx = FormulaBase.MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = FormulaBase.MIN(DD, DD1);
            PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(DD, false);
            base.SETTEXTVISIBLE(DD1, false);
            base.SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1 with one brush while DD is higher and another while it is
            // lower. Equal values get no fill.
            FormulaData PL_BULLF1 = base.FILLRGN((DD > DD1), DD, DD1);
            PL_BULLF1.SetAttrs("Brush#5000FF00");
            FormulaData PL_BEARF1 = base.FILLRGN((DD < DD1), DD, DD1);
            PL_BEARF1.SetAttrs("Brush#80008000");
            // D1 to D20 average the high over windows of 4, 8 and so on up to 80 bars, each
            // dividing the SUM over 4k bars by the same 4k. E1 to E20 do the same for the low, and
            // F1 to F20 take the midpoint of each pair. Example: highs 10, 11, 12 and 13 over the
            // last four bars give D1 11.5.
            FormulaData D1 = FormulaBase.SUM(this.HIGH, 4) / ((FormulaData) 4);
            D1.Name = "D1";
            FormulaData E1 = FormulaBase.SUM(this.LOW, 4) / ((FormulaData) 4);
            E1.Name = "E1";
            // Example: D1 11.5 and E1 9.5 give F1 10.5.
            FormulaData F1 = (D1 + E1) / ((FormulaData) 2);
            F1.Name = "F1";
            FormulaData D2 = FormulaBase.SUM(this.HIGH, 8) / ((FormulaData) 8);
            D2.Name = "D2";
            FormulaData E2 = FormulaBase.SUM(this.LOW, 8) / ((FormulaData) 8);
            E2.Name = "E2";
            FormulaData F2 = (D2 + E2) / ((FormulaData) 2);
            F2.Name = "F2";
            FormulaData D3 = FormulaBase.SUM(this.HIGH, 12) / ((FormulaData) 12);
            D3.Name = "D3";
            FormulaData E3 = FormulaBase.SUM(this.LOW, 12) / ((FormulaData) 12);
            E3.Name = "E3";
            FormulaData F3 = (D3 + E3) / ((FormulaData) 2);
            F3.Name = "F3";
            FormulaData D4 = FormulaBase.SUM(this.HIGH, 16) / ((FormulaData) 16);
            D4.Name = "D4";
            FormulaData E4 = FormulaBase.SUM(this.LOW, 16) / ((FormulaData) 16);
            E4.Name = "E4";
            FormulaData F4 = (D4 + E4) / ((FormulaData) 2);
            F4.Name = "F4";
            FormulaData D5 = FormulaBase.SUM(this.HIGH, 20) / ((FormulaData) 20);
            D5.Name = "D5";
            FormulaData E5 = FormulaBase.SUM(this.LOW, 20) / ((FormulaData) 20);
            E5.Name = "E5";
            FormulaData F5 = (D5 + E5) / ((FormulaData) 2);
            F5.Name = "F5";
            FormulaData D6 = FormulaBase.SUM(this.HIGH, 24) / ((FormulaData) 24);
            D6.Name = "D6";
            FormulaData E6 = FormulaBase.SUM(this.LOW, 24) / ((FormulaData) 24);
            E6.Name = "E6";
            FormulaData F6 = (D6 + E6) / ((FormulaData) 2);
            F6.Name = "F6";
            FormulaData D7 = FormulaBase.SUM(this.HIGH, 28) / ((FormulaData) 28);
            D7.Name = "D7";
            FormulaData E7 = FormulaBase.SUM(this.LOW, 28) / ((FormulaData) 28);
            E7.Name = "E7";
            FormulaData F7 = (D7 + E7) / ((FormulaData) 2);
            F7.Name = "F7";
            FormulaData D8 = FormulaBase.SUM(this.HIGH, 32) / ((FormulaData) 32);
            D8.Name = "D8";
            FormulaData E8 = FormulaBase.SUM(this.LOW, 32) / ((FormulaData) 32);
            E8.Name = "E8";
            FormulaData F8 = (D8 + E8) / ((FormulaData) 2);
            F8.Name = "F8";
            FormulaData D9 = FormulaBase.SUM(this.HIGH, 36) / ((FormulaData) 36);
            D9.Name = "D9";
            FormulaData E9 = FormulaBase.SUM(this.LOW, 36) / ((FormulaData) 36);
            E9.Name = "E9";
            FormulaData F9 = (D9 + E9) / ((FormulaData) 2);
            F9.Name = "F9";
            FormulaData D10 = FormulaBase.SUM(this.HIGH, 40) / ((FormulaData) 40);
            D10.Name = "D10";
            FormulaData E10 = FormulaBase.SUM(this.LOW, 40) / ((FormulaData) 40);
            E10.Name = "E10";
            FormulaData F10 = (D10 + E10) / ((FormulaData) 2);
            F10.Name = "F10";
            FormulaData D11 = FormulaBase.SUM(this.HIGH, 44) / ((FormulaData) 44);
            D11.Name = "D11";
            FormulaData E11 = FormulaBase.SUM(this.LOW, 44) / ((FormulaData) 44);
            E11.Name = "E11";
            FormulaData F11 = (D11 + E11) / ((FormulaData) 2);
            F11.Name = "F11";
            FormulaData D12 = FormulaBase.SUM(this.HIGH, 48) / ((FormulaData) 48);
            D12.Name = "D12";
            FormulaData E12 = FormulaBase.SUM(this.LOW, 48) / ((FormulaData) 48);
            E12.Name = "E12";
            FormulaData F12 = (D12 + E12) / ((FormulaData) 2);
            F12.Name = "F12";
            FormulaData D13 = FormulaBase.SUM(this.HIGH, 52) / ((FormulaData) 52);
            D13.Name = "D13";
            FormulaData E13 = FormulaBase.SUM(this.LOW, 52) / ((FormulaData) 52);
            E13.Name = "E13";
            FormulaData F13 = (D13 + E13) / ((FormulaData) 2);
            F13.Name = "F13";
            FormulaData D14 = FormulaBase.SUM(this.HIGH, 56) / ((FormulaData) 56);
            D14.Name = "D14";
            FormulaData E14 = FormulaBase.SUM(this.LOW, 56) / ((FormulaData) 56);
            E14.Name = "E14";
            FormulaData F14 = (D14 + E14) / ((FormulaData) 2);
            F14.Name = "F14";
            FormulaData D15 = FormulaBase.SUM(this.HIGH, 60) / ((FormulaData) 60);
            D15.Name = "D15";
            FormulaData E15 = FormulaBase.SUM(this.LOW, 60) / ((FormulaData) 60);
            E15.Name = "E15";
            FormulaData F15 = (D15 + E15) / ((FormulaData) 2);
            F15.Name = "F15";
            FormulaData D16 = FormulaBase.SUM(this.HIGH, 64) / ((FormulaData) 64);
            D16.Name = "D16";
            FormulaData E16 = FormulaBase.SUM(this.LOW, 64) / ((FormulaData) 64);
            E16.Name = "E16";
            FormulaData F16 = (D16 + E16) / ((FormulaData) 2);
            F16.Name = "F16";
            FormulaData D17 = FormulaBase.SUM(this.HIGH, 68) / ((FormulaData) 68);
            D17.Name = "D17";
            FormulaData E17 = FormulaBase.SUM(this.LOW, 68) / ((FormulaData) 68);
            E17.Name = "E17";
            FormulaData F17 = (D17 + E17) / ((FormulaData) 2);
            F17.Name = "F17";
            FormulaData D18 = FormulaBase.SUM(this.HIGH, 72) / ((FormulaData) 72);
            D18.Name = "D18";
            FormulaData E18 = FormulaBase.SUM(this.LOW, 72) / ((FormulaData) 72);
            E18.Name = "E18";
            FormulaData F18 = (D18 + E18) / ((FormulaData) 2);
            F18.Name = "F18";
            FormulaData D19 = FormulaBase.SUM(this.HIGH, 76) / ((FormulaData) 76);
            D19.Name = "D19";
            FormulaData E19 = FormulaBase.SUM(this.LOW, 76) / ((FormulaData) 76);
            E19.Name = "E19";
            FormulaData F19 = (D19 + E19) / ((FormulaData) 2);
            F19.Name = "F19";
            FormulaData D20 = FormulaBase.SUM(this.HIGH, 80) / ((FormulaData) 80);
            D20.Name = "D20";
            FormulaData E20 = FormulaBase.SUM(this.LOW, 80) / ((FormulaData) 80);
            E20.Name = "E20";
            FormulaData F20 = (D20 + E20) / ((FormulaData) 2);
            F20.Name = "F20";
            // Each Ak is 1 when the close is strictly above Dk and 0 otherwise, so A1 looks at the
            // 4-bar average high and A20 at the 80-bar one. Example: D1 11.5 with a close of 12
            // gives A1 1, while a close of exactly 11.5 gives 0.
            FormulaData A1 = FormulaBase.IF((D1 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A1.Name = "A1";
            FormulaData A2 = FormulaBase.IF((D2 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A2.Name = "A2";
            FormulaData A3 = FormulaBase.IF((D3 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A3.Name = "A3";
            FormulaData A4 = FormulaBase.IF((D4 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A4.Name = "A4";
            FormulaData A5 = FormulaBase.IF((D5 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A5.Name = "A5";
            FormulaData A6 = FormulaBase.IF((D6 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A6.Name = "A6";
            FormulaData A7 = FormulaBase.IF((D7 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A7.Name = "A7";
            FormulaData A8 = FormulaBase.IF((D8 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A8.Name = "A8";
            FormulaData A9 = FormulaBase.IF((D9 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A9.Name = "A9";
            FormulaData A10 = FormulaBase.IF((D10 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A10.Name = "A10";
            FormulaData A11 = FormulaBase.IF((D11 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A11.Name = "A11";
            FormulaData A12 = FormulaBase.IF((D12 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A12.Name = "A12";
            FormulaData A13 = FormulaBase.IF((D13 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A13.Name = "A13";
            FormulaData A14 = FormulaBase.IF((D14 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A14.Name = "A14";
            FormulaData A15 = FormulaBase.IF((D15 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A15.Name = "A15";
            FormulaData A16 = FormulaBase.IF((D16 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A16.Name = "A16";
            FormulaData A17 = FormulaBase.IF((D17 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A17.Name = "A17";
            FormulaData A18 = FormulaBase.IF((D18 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A18.Name = "A18";
            FormulaData A19 = FormulaBase.IF((D19 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A19.Name = "A19";
            // A20 belongs to the longest window, 80 bars, and DALDARA 21 is the value that tests
            // it.
            FormulaData A20 = FormulaBase.IF((D20 < this.CLOSE), ((FormulaData) 1), ((FormulaData) 0));
            A20.Name = "A20";
            // Total counts how many of the 20 windows the close is above, from 0 to 20. Example: a
            // close above D1, D2 and D3 only gives 3. DALDARA 1 watches whether this count drops from
            // the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths Total over 5 bars. Example: counts of 3, 4, 5, 6 and 7 give 5.
            FormulaData TotalA = FormulaBase.MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split bars by the previous close. An unchanged close counts as
            // up, and because one test uses >= and the other <, the two never hold on the same
            // bar.
            var Closeup = (this.CLOSE >= FormulaBase.REF(this.CLOSE, 1));
            Closeup.Name = "Closeup";
            // AA1 to AA16 each pair one price test with Closeup or CloseDn, and that choice
            // decides which brush draws the bar.
            var CloseDn = (this.CLOSE < FormulaBase.REF(this.CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA picks the test. 1 compares Total with the bar before. Each value k from 2 to 21
            // uses the k-1'th A series, whose window is 4*(k-1) bars: DALDARA 2 tests the 4-bar window
            // and DALDARA 21 the 80-bar one. AA1 takes bars whose close is not above that average high
            // and that closed up. When DALDARA is 0, 22, 23 or not a whole number, every branch fails
            // and AA1 is NaN on every bar. Each DALDARA == n is a single C# bool, fixed for the run
            // and the same on every bar. All 21 branches are still built, because C# evaluates
            // every argument before IF runs.
            FormulaData AA1 = FormulaBase.IF((((FormulaData)(DALDARA == 1)) 
                        & ((Total < FormulaBase.REF(Total, 1)) 
                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 2)) 
                            & ((A1 == ((FormulaData) 0)) 
                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 3)) 
                                & ((A2 == ((FormulaData) 0)) 
                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 4)) 
                                    & ((A3 == ((FormulaData) 0)) 
                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 5)) 
                                        & ((A4 == ((FormulaData) 0)) 
                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 6)) 
                                            & ((A5 == ((FormulaData) 0)) 
                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 7)) 
                                                & ((A6 == ((FormulaData) 0)) 
                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 8)) 
                                                    & ((A7 == ((FormulaData) 0)) 
                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 9)) 
                                                        & ((A8 == ((FormulaData) 0)) 
                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 10)) 
                                                            & ((A9 == ((FormulaData) 0)) 
                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 11)) 
                                                                & ((A10 == ((FormulaData) 0)) 
                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 12)) 
                                                                    & ((A11 == ((FormulaData) 0)) 
                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 13)) 
                                                                        & ((A12 == ((FormulaData) 0)) 
                                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 14)) 
                                                                            & ((A13 == ((FormulaData) 0)) 
                                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 15)) 
                                                                                & ((A14 == ((FormulaData) 0)) 
                                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 16)) 
                                                                                    & ((A15 == ((FormulaData) 0)) 
                                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 17)) 
                                                                                        & ((A16 == ((FormulaData) 0)) 
                                                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 18)) 
                                                                                            & ((A17 == ((FormulaData) 0)) 
                                                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 19)) 
                                                                                                & ((A18 == ((FormulaData) 0)) 
                                                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 20)) 
                                                                                                    & ((A19 == ((FormulaData) 0)) 
                                                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 21)) 
                                                                                                        & ((A20 == ((FormulaData) 0)) 
                                                                                                        & Closeup)), this.STOCK, ((FormulaData) double.NaN))))))))))))))))))))));
            // The series carries STOCK on bars where its chain matched and NaN elsewhere. Example
            // under DALDARA 2: D1 11.5, a close of 11 and a previous close of 10.8 give A1 0 with
            // Closeup, so AA1 carries that bar.
            AA1.Name = "AA1";
            // AA1 and AA2 share a colour but use different brushes, so the close direction shows
            // within the same test result.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain as AA1 with CloseDn in place of Closeup. Under DALDARA 1 to 21, a bar that
            // fails the test (A at 0, or a falling Total for DALDARA 1) goes to AA1 or AA2 depending
            // on the close direction, never to both.
            FormulaData AA2 = FormulaBase.IF((((FormulaData)(DALDARA == 1)) 
                        & ((Total < FormulaBase.REF(Total, 1)) 
                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 2)) 
                            & ((A1 == ((FormulaData) 0)) 
                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 3)) 
                                & ((A2 == ((FormulaData) 0)) 
                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 4)) 
                                    & ((A3 == ((FormulaData) 0)) 
                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 5)) 
                                        & ((A4 == ((FormulaData) 0)) 
                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 6)) 
                                            & ((A5 == ((FormulaData) 0)) 
                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 7)) 
                                                & ((A6 == ((FormulaData) 0)) 
                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 8)) 
                                                    & ((A7 == ((FormulaData) 0)) 
                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 9)) 
                                                        & ((A8 == ((FormulaData) 0)) 
                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 10)) 
                                                            & ((A9 == ((FormulaData) 0)) 
                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 11)) 
                                                                & ((A10 == ((FormulaData) 0)) 
                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 12)) 
                                                                    & ((A11 == ((FormulaData) 0)) 
                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 13)) 
                                                                        & ((A12 == ((FormulaData) 0)) 
                                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 14)) 
                                                                            & ((A13 == ((FormulaData) 0)) 
                                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 15)) 
                                                                                & ((A14 == ((FormulaData) 0)) 
                                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 16)) 
                                                                                    & ((A15 == ((FormulaData) 0)) 
                                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 17)) 
                                                                                        & ((A16 == ((FormulaData) 0)) 
                                                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 18)) 
                                                                                            & ((A17 == ((FormulaData) 0)) 
                                                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 19)) 
                                                                                                & ((A18 == ((FormulaData) 0)) 
                                                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 20)) 
                                                                                                    & ((A19 == ((FormulaData) 0)) 
                                                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 21)) 
                                                                                                        & ((A20 == ((FormulaData) 0)) 
                                                                                                        & CloseDn)), this.STOCK, ((FormulaData) double.NaN))))))))))))))))))))));
            // Example under DALDARA 1: Total 7 after 9 on the bar before, with a close below the
            // previous one, lands in AA2.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for A equal to 1, or for DALDARA 1 a Total not lower than the bar before.
            // AA1 to AA4 cover both A values and both close directions. So under DALDARA 1 to 21, each
            // bar where these comparisons are defined is drawn by exactly one of the four.
            FormulaData AA3 = FormulaBase.IF((((FormulaData)(DALDARA == 1)) 
                        & ((Total >= FormulaBase.REF(Total, 1)) 
                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 2)) 
                            & ((A1 == ((FormulaData) 1)) 
                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 3)) 
                                & ((A2 == ((FormulaData) 1)) 
                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 4)) 
                                    & ((A3 == ((FormulaData) 1)) 
                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 5)) 
                                        & ((A4 == ((FormulaData) 1)) 
                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 6)) 
                                            & ((A5 == ((FormulaData) 1)) 
                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 7)) 
                                                & ((A6 == ((FormulaData) 1)) 
                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 8)) 
                                                    & ((A7 == ((FormulaData) 1)) 
                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 9)) 
                                                        & ((A8 == ((FormulaData) 1)) 
                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 10)) 
                                                            & ((A9 == ((FormulaData) 1)) 
                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 11)) 
                                                                & ((A10 == ((FormulaData) 1)) 
                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 12)) 
                                                                    & ((A11 == ((FormulaData) 1)) 
                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 13)) 
                                                                        & ((A12 == ((FormulaData) 1)) 
                                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 14)) 
                                                                            & ((A13 == ((FormulaData) 1)) 
                                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 15)) 
                                                                                & ((A14 == ((FormulaData) 1)) 
                                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 16)) 
                                                                                    & ((A15 == ((FormulaData) 1)) 
                                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 17)) 
                                                                                        & ((A16 == ((FormulaData) 1)) 
                                                                                        & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 18)) 
                                                                                            & ((A17 == ((FormulaData) 1)) 
                                                                                            & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 19)) 
                                                                                                & ((A18 == ((FormulaData) 1)) 
                                                                                                & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 20)) 
                                                                                                    & ((A19 == ((FormulaData) 1)) 
                                                                                                    & Closeup)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 21)) 
                                                                                                        & ((A20 == ((FormulaData) 1)) 
                                                                                                        & Closeup)), this.STOCK, ((FormulaData) double.NaN))))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Mirror of AA2: A equal to 1, or for DALDARA 1 a Total not lower than the bar before,
            // with a lower close. Example under DALDARA 2: a close of 12 above D1 11.5 but below a
            // previous close of 12.5 lands here.
            FormulaData AA4 = FormulaBase.IF((((FormulaData)(DALDARA == 1)) 
                        & ((Total >= FormulaBase.REF(Total, 1)) 
                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 2)) 
                            & ((A1 == ((FormulaData) 1)) 
                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 3)) 
                                & ((A2 == ((FormulaData) 1)) 
                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 4)) 
                                    & ((A3 == ((FormulaData) 1)) 
                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 5)) 
                                        & ((A4 == ((FormulaData) 1)) 
                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 6)) 
                                            & ((A5 == ((FormulaData) 1)) 
                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 7)) 
                                                & ((A6 == ((FormulaData) 1)) 
                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 8)) 
                                                    & ((A7 == ((FormulaData) 1)) 
                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 9)) 
                                                        & ((A8 == ((FormulaData) 1)) 
                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 10)) 
                                                            & ((A9 == ((FormulaData) 1)) 
                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 11)) 
                                                                & ((A10 == ((FormulaData) 1)) 
                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 12)) 
                                                                    & ((A11 == ((FormulaData) 1)) 
                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 13)) 
                                                                        & ((A12 == ((FormulaData) 1)) 
                                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 14)) 
                                                                            & ((A13 == ((FormulaData) 1)) 
                                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 15)) 
                                                                                & ((A14 == ((FormulaData) 1)) 
                                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 16)) 
                                                                                    & ((A15 == ((FormulaData) 1)) 
                                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 17)) 
                                                                                        & ((A16 == ((FormulaData) 1)) 
                                                                                        & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 18)) 
                                                                                            & ((A17 == ((FormulaData) 1)) 
                                                                                            & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 19)) 
                                                                                                & ((A18 == ((FormulaData) 1)) 
                                                                                                & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 20)) 
                                                                                                    & ((A19 == ((FormulaData) 1)) 
                                                                                                    & CloseDn)), this.STOCK, FormulaBase.IF((((FormulaData)(DALDARA == 21)) 
                                                                                                        & ((A20 == ((FormulaData) 1)) 
                                                                                                        & CloseDn)), this.STOCK, ((FormulaData) double.NaN))))))))))))))))))))));
            AA4.Name = "AA4";
            // AA3 and AA4 share a colour but use different brushes, matching how AA1 and AA2 split
            // by close direction.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // C# ranks < above &, so this reads (CLOSE < PLmn) & Closeup. DALDARA 22 colours a bar red
            // when it closes below the lower of the two lagged 3-bar averages.
            FormulaData AA5 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) & (this.CLOSE < PLmn & Closeup)), this.STOCK, ((FormulaData) double.NaN));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same red test for bars that closed lower than the bar before. Example: DD 10 and DD1
            // 12 make PLmn 10, so a close of 9.5 below the previous close is carried by AA6.
            FormulaData AA6 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) & (this.CLOSE < PLmn & CloseDn)), this.STOCK, ((FormulaData) double.NaN));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue under DALDARA 22 needs a close at or above PLmx. When DD equals DD1, a close at
            // that value lands here and not in the red or gold series.
            FormulaData AA7 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) & (this.CLOSE >= PLmx & Closeup)), this.STOCK, ((FormulaData) double.NaN));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Blue test paired with CloseDn. Example: PLmx 12, a close of 12.4 and a previous
            // close of 12.6 send the bar to AA8.
            FormulaData AA8 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) & (this.CLOSE >= PLmx & CloseDn)), this.STOCK, ((FormulaData) double.NaN));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold needs a close strictly between PLmn and PLmx, together with Closeup. Example:
            // PLmn 10, PLmx 12 and a close of 11 above the previous close go to AA9. When DD
            // equals DD1, no close lies strictly between them, so gold cannot occur on that bar.
            FormulaData AA9 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) 
                        & ((this.CLOSE > PLmn 
                        & (this.CLOSE < PLmx 
                        & Closeup)) 
                        | (this.CLOSE > PLmn 
                        & (this.CLOSE < PLmx 
                        & Closeup)))), this.STOCK, ((FormulaData) double.NaN));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold test paired with CloseDn. Under the example above, a close of 11 below the
            // previous close goes to AA10.
            FormulaData AA10 = FormulaBase.IF((((FormulaData)(DALDARA == 22)) 
                        & ((this.CLOSE > PLmn 
                        & (this.CLOSE < PLmx 
                        & CloseDn)) 
                        | (this.CLOSE > PLmn 
                        & (this.CLOSE < PLmx 
                        & CloseDn)))), this.STOCK, ((FormulaData) double.NaN));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the DALDARA 22 scheme against the Tenkan/Kijun pair. A close below the
            // lower of the two is red, and a close at or above the higher one is blue.
            FormulaData AA11 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) & (this.CLOSE < MnTK & Closeup)), this.STOCK, ((FormulaData) double.NaN));
            // The bool DALDARA == 23 is fixed for the run, so under any other value this series
            // and the other five DALDARA 23 series are NaN on every bar.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Red test paired with CloseDn. Example: Tenkan 105 and Kijun 103 make MnTK 103, so a
            // falling close of 102 goes to AA12.
            FormulaData AA12 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) & (this.CLOSE < MnTK & CloseDn)), this.STOCK, ((FormulaData) double.NaN));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue needs a close at or above MxTK. When Tenkan equals Kijun, a close at that value
            // lands here.
            FormulaData AA13 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) & (this.CLOSE >= MxTK & Closeup)), this.STOCK, ((FormulaData) double.NaN));
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Blue test paired with CloseDn. Under the example above, a close of 105.5 below the
            // previous close goes to AA14.
            FormulaData AA14 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) & (this.CLOSE >= MxTK & CloseDn)), this.STOCK, ((FormulaData) double.NaN));
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold needs a close strictly between MnTK and MxTK, together with Closeup. Example:
            // MnTK 103, MxTK 105 and a rising close of 104 go to AA15.
            FormulaData AA15 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) 
                        & ((this.CLOSE > MnTK 
                        & (this.CLOSE < MxTK 
                        & Closeup)) 
                        | (this.CLOSE > MnTK 
                        & (this.CLOSE < MxTK 
                        & Closeup)))), this.STOCK, ((FormulaData) double.NaN));
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold test paired with CloseDn, for a close inside the Tenkan/Kijun range that fell
            // from the bar before.
            FormulaData AA16 = FormulaBase.IF((((FormulaData)(DALDARA == 23)) 
                        & ((this.CLOSE > MnTK 
                        & (this.CLOSE < MxTK 
                        & CloseDn)) 
                        | (this.CLOSE > MnTK 
                        & (this.CLOSE < MxTK 
                        & CloseDn)))), this.STOCK, ((FormulaData) double.NaN));
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for every colouring series, AA1 through AA16.
            base.SETTEXTVISIBLE(AA1, false);
            base.SETTEXTVISIBLE(AA2, false);
            base.SETTEXTVISIBLE(AA3, false);
            base.SETTEXTVISIBLE(AA4, false);
            base.SETTEXTVISIBLE(AA5, false);
            base.SETTEXTVISIBLE(AA6, false);
            base.SETTEXTVISIBLE(AA7, false);
            base.SETTEXTVISIBLE(AA8, false);
            base.SETTEXTVISIBLE(AA9, false);
            base.SETTEXTVISIBLE(AA10, false);
            base.SETTEXTVISIBLE(AA11, false);
            base.SETTEXTVISIBLE(AA12, false);
            base.SETTEXTVISIBLE(AA13, false);
            base.SETTEXTVISIBLE(AA14, false);
            base.SETTEXTVISIBLE(AA15, false);
            base.SETTEXTVISIBLE(AA16, false);
            // The package holds 9 band lines, 5 Ichimoku lines, 6 cloud fills, DD, DD1 and WD, 2
            // fills and the 16 AA series, 41 series in all. MID, Base, TR, Total, TotalA and the
            // A, D, E and F series are not in it.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BULLF1, BEARF1, BULLF2, BEARF2, BULLF3, BULLF4, DD, DD1, WD, PL_BULLF1, PL_BEARF1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Returns the fixed text "Clouds" whatever the parameter values are.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Always returns the empty string.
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
