/*
 * Builds a chart study from one price series: a typical-price average with two pairs of
 * standard-deviation bands, Tenkan and Kijun lines with a shifted cloud and shaded fills, a short
 * and a 15-bar average of typical price, and sixteen bar series that recolour price bars. The
 * constructor registers seven parameters, and Run reads its settings from the public fields. Run
 * builds every series in one pass, and each later series is built from earlier ones. The DALDARA
 * setting chooses the colouring rule: a slope count or one slope flag (1 to 21), the short average
 * pair (22), or the Tenkan/Kijun pair (23).
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws moving-average bands, a cloud and a second shaded pair. Price bars are coloured by the
    /// mode in DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_IC_BB60_PL_Dots
      : FormulaBase
    {
        /// <summary>
        /// Period for both the MID average and the STDP deviation that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner band pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Deviation multiplier for the outer band pair HL2/LL2. The defaults are 1 and 2, so the
        /// outer pair sits twice as far from MID as the inner pair.
        /// </summary>
        public double P2;
        /// <summary>
        /// Look-back for the Tenkan midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for the Kijun midpoint. It also sets the Chikou shift, the forward shift of
        /// both Senkou lines, and half the Senkou B range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only 0 is tested. At 0 the Chikou series is NaN on every bar, and any other value plots
        /// it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode, matched against whole numbers in Run.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers each setting with its name and default as strings, followed by two further
        /// bounds.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_IC_BB60_PL_Dots()
          : base()
        {
            // The default of 60 makes MID a 60-bar average and the deviation a 60-bar one.
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // The default of 0 leaves Chikou unplotted.
            AddParam("Chikou_Plt", "0", "0", "1");
            // The valid modes are 1 to 23. The default of 2 colours by the 4-bar EMA slope (A1).
            // DALDARA 0 draws no bar colouring.
            AddParam("DALDARA", "2", "0", "23");
        }
        /// <summary>
        /// Builds every plotted series from the bars in DP and returns them together. Each
        /// FormulaData is a whole series, so every comparison and IF below works bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is used, so H, L, C and CLOSE below come from this
            // call's data.
            DataProvider = DP;
            // MID is the BBN-bar mean of (H+L+C)/3, lagged one bar by REF, so it does not include
            // the current bar.
            FormulaData R1 = REF(MA(((H + L) + C) / 3d, BBN), 1d); R1.Name = "MID"; R1.SetAttrs("Width3,ColorBlue");
            // With P1 = 1, MID = 100 and STDP = 2, HL is 102 and LL is 98. The deviation is taken
            // on CLOSE, not on typical price.
            FormulaData R8 = R1 + P1 * STDP(CLOSE, BBN); R8.Name = "HL"; R8.SetAttrs("Width2,ColorBlack");
            FormulaData R9 = R1 - P1 * STDP(CLOSE, BBN); R9.Name = "LL"; R9.SetAttrs("Width2,ColorBlack");
            // With P2 = 2 and the same numbers, HL2 is 104 and LL2 is 96.
            FormulaData R10 = R1 + P2 * STDP(CLOSE, BBN); R10.Name = "HL2"; R10.SetAttrs("Width2,ColorBlack");
            FormulaData R11 = R1 - P2 * STDP(CLOSE, BBN); R11.Name = "LL2"; R11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(R1, false); SETTEXTVISIBLE(R8, false); SETTEXTVISIBLE(R9, false); SETTEXTVISIBLE(R10, false); SETTEXTVISIBLE(R11, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 100 give 105.
            FormulaData R115 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d; R115.Name = "Tenkan"; R115.SetAttrs("ColorCyan");
            FormulaData R117 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d; R117.Name = "Kijun"; R117.SetAttrs("ColorMagenta");
            // REF with a negative count -KIJUNPERIOD, so each bar's value is a close KIJUNPERIOD
            // bars away from it.
            FormulaData R119 = IF((CHIKOU_PLT == 0d), double.NaN, REF(C, -KIJUNPERIOD)); R119.Name = "Chikou"; R119.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The fills and
            // mode 23 use them as a channel.
            FormulaData R120 = MIN(R115, R117); R120.Name = "MnTK";
            FormulaData R121 = MAX(R115, R117); R121.Name = "MxTK";
            FormulaData R122 = (R115 >= R117); R122.Name = "BLTK";
            FormulaData R123 = (R115 < R117); R123.Name = "BRTK";
            // Senkou A averages Tenkan and Kijun, then REF shifts it by KIJUNPERIOD bars.
            FormulaData R124 = REF(((R115 + R117) / 2d), KIJUNPERIOD); R124.Name = "SenkouA"; R124.SetAttrs("colorBlue");
            // Senkou B is the midpoint of a 2×KIJUNPERIOD range, 52 bars at the default, shifted
            // by the same KIJUNPERIOD.
            FormulaData R126 = REF(((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d), KIJUNPERIOD); R126.Name = "SenkouB"; R126.SetAttrs("Colorred");
            // MnSAB and MxSAB give the lower and upper edge of the cloud for the fills below.
            FormulaData R128 = MIN(R124, R126); R128.Name = "MnSAB";
            FormulaData R129 = MAX(R124, R126); R129.Name = "MxSAB";
            FormulaData R130 = (R124 >= R126); R130.Name = "BLSAB";
            FormulaData R131 = (R124 < R126); R131.Name = "BRSAB";
            // Shades from MnTK to MxSAB only where the lower of Tenkan and Kijun is above the top
            // of the cloud, so both lines sit above it.
            FormulaData R133 = FILLRGN((R120 > R129), R120, R129); R133.SetAttrs("Brush#307FFF00");
            // The mirror case: shades only where the upper of Tenkan and Kijun is below the bottom
            // of the cloud.
            FormulaData R134 = FILLRGN((R121 < R128), R121, R128); R134.SetAttrs("Brush#30F4A460");
            // The cloud gets one brush when Senkou A is above Senkou B and another when it is
            // below. Bars where they are equal get neither, because both tests are strict.
            FormulaData R135 = FILLRGN((R124 > R126), R124, R126); R135.SetAttrs("Brush#300000FF");
            FormulaData R136 = FILLRGN((R124 < R126), R124, R126); R136.SetAttrs("Brush#30FF0000");
            // Same split for the space between Tenkan and Kijun.
            FormulaData R137 = FILLRGN((R115 > R117), R115, R117); R137.SetAttrs("Brush#3500FFFF");
            FormulaData R138 = FILLRGN((R115 < R117), R115, R117); R138.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(R115, false); SETTEXTVISIBLE(R117, false); SETTEXTVISIBLE(R119, false); SETTEXTVISIBLE(R124, false); SETTEXTVISIBLE(R126, false);
            // DD is a 3-bar mean of typical price lagged one bar, and DD1 lags DD one more bar.
            // The pair compares the last two values of the short average.
            FormulaData R140 = REF(MA(((H + L) + C) / 3d, 3d), 1d); R140.Name = "DD"; R140.SetAttrs("Width2,ColorDarkGreen");
            FormulaData R141 = REF(R140, 1d); R141.Name = "DD1"; R141.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same one-bar lag over 15 bars.
            FormulaData R142 = REF(MA(((H + L) + C) / 3d, 15d), 1d); R142.Name = "WD"; R142.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 on each bar. With DD 101 and DD1 99, PLmx is 101 and
            // PLmn is 99.
            FormulaData R143 = MAX(R140, R141); R143.Name = "PLmx";
            FormulaData R144 = MIN(R140, R141); R144.Name = "PLmn";
            SETTEXTVISIBLE(R140, false); SETTEXTVISIBLE(R141, false); SETTEXTVISIBLE(R142, false);
            // Shades between DD and DD1 with one brush while DD is above DD1 and another while it
            // is below. Equal values get no fill.
            FormulaData R145 = FILLRGN((R140 > R141), R140, R141); R145.SetAttrs("Brush#5000FF00");
            FormulaData R146 = FILLRGN((R140 < R141), R140, R141); R146.SetAttrs("Brush#80008000");
            // Twenty EMAs of close with periods 4, 8, … 80 (4k for k = 1 to 20), each paired with
            // its ROR over 2. Each flag below reads only the sign of that slope.
            FormulaData R147 = EMA(C, 4d); R147.Name = "EMA1";
            FormulaData R148 = ROR(R147, 2d); R148.Name = "SLOPE1";
            FormulaData R149 = EMA(C, 8d); R149.Name = "EMA2";
            FormulaData R150 = ROR(R149, 2d); R150.Name = "SLOPE2";
            FormulaData R151 = EMA(C, 12d); R151.Name = "EMA3";
            FormulaData R152 = ROR(R151, 2d); R152.Name = "SLOPE3";
            FormulaData R153 = EMA(C, 16d); R153.Name = "EMA4";
            FormulaData R154 = ROR(R153, 2d); R154.Name = "SLOPE4";
            FormulaData R155 = EMA(C, 20d); R155.Name = "EMA5";
            FormulaData R156 = ROR(R155, 2d); R156.Name = "SLOPE5";
            FormulaData R157 = EMA(C, 24d); R157.Name = "EMA6";
            FormulaData R158 = ROR(R157, 2d); R158.Name = "SLOPE6";
            FormulaData R159 = EMA(C, 28d); R159.Name = "EMA7";
            FormulaData R160 = ROR(R159, 2d); R160.Name = "SLOPE7";
            FormulaData R161 = EMA(C, 32d); R161.Name = "EMA8";
            FormulaData R162 = ROR(R161, 2d); R162.Name = "SLOPE8";
            FormulaData R163 = EMA(C, 36d); R163.Name = "EMA9";
            FormulaData R164 = ROR(R163, 2d); R164.Name = "SLOPE9";
            FormulaData R165 = EMA(C, 40d); R165.Name = "EMA10";
            FormulaData R166 = ROR(R165, 2d); R166.Name = "SLOPE10";
            FormulaData R167 = EMA(C, 44d); R167.Name = "EMA11";
            FormulaData R168 = ROR(R167, 2d); R168.Name = "SLOPE11";
            FormulaData R169 = EMA(C, 48d); R169.Name = "EMA12";
            FormulaData R170 = ROR(R169, 2d); R170.Name = "SLOPE12";
            FormulaData R171 = EMA(C, 52d); R171.Name = "EMA13";
            FormulaData R172 = ROR(R171, 2d); R172.Name = "SLOPE13";
            FormulaData R173 = EMA(C, 56d); R173.Name = "EMA14";
            FormulaData R174 = ROR(R173, 2d); R174.Name = "SLOPE14";
            FormulaData R175 = EMA(C, 60d); R175.Name = "EMA15";
            FormulaData R176 = ROR(R175, 2d); R176.Name = "SLOPE15";
            FormulaData R177 = EMA(C, 64d); R177.Name = "EMA16";
            FormulaData R178 = ROR(R177, 2d); R178.Name = "SLOPE16";
            FormulaData R179 = EMA(C, 68d); R179.Name = "EMA17";
            FormulaData R180 = ROR(R179, 2d); R180.Name = "SLOPE17";
            FormulaData R181 = EMA(C, 72d); R181.Name = "EMA18";
            FormulaData R182 = ROR(R181, 2d); R182.Name = "SLOPE18";
            FormulaData R183 = EMA(C, 76d); R183.Name = "EMA19";
            FormulaData R184 = ROR(R183, 2d); R184.Name = "SLOPE19";
            FormulaData R185 = EMA(C, 80d); R185.Name = "EMA20";
            FormulaData R186 = ROR(R185, 2d); R186.Name = "SLOPE20";
            // Flag A(k) is 1 where SLOPE(k) is zero or positive and 0 where it is negative. A zero
            // slope counts as rising.
            FormulaData R187 = IF((R148 >= 0d), 1d, 0d); R187.Name = "A1";
            FormulaData R188 = IF((R150 >= 0d), 1d, 0d); R188.Name = "A2";
            FormulaData R189 = IF((R152 >= 0d), 1d, 0d); R189.Name = "A3";
            FormulaData R190 = IF((R154 >= 0d), 1d, 0d); R190.Name = "A4";
            FormulaData R191 = IF((R156 >= 0d), 1d, 0d); R191.Name = "A5";
            FormulaData R192 = IF((R158 >= 0d), 1d, 0d); R192.Name = "A6";
            FormulaData R193 = IF((R160 >= 0d), 1d, 0d); R193.Name = "A7";
            FormulaData R194 = IF((R162 >= 0d), 1d, 0d); R194.Name = "A8";
            FormulaData R195 = IF((R164 >= 0d), 1d, 0d); R195.Name = "A9";
            FormulaData R196 = IF((R166 >= 0d), 1d, 0d); R196.Name = "A10";
            FormulaData R197 = IF((R168 >= 0d), 1d, 0d); R197.Name = "A11";
            FormulaData R198 = IF((R170 >= 0d), 1d, 0d); R198.Name = "A12";
            FormulaData R199 = IF((R172 >= 0d), 1d, 0d); R199.Name = "A13";
            FormulaData R200 = IF((R174 >= 0d), 1d, 0d); R200.Name = "A14";
            FormulaData R201 = IF((R176 >= 0d), 1d, 0d); R201.Name = "A15";
            FormulaData R202 = IF((R178 >= 0d), 1d, 0d); R202.Name = "A16";
            FormulaData R203 = IF((R180 >= 0d), 1d, 0d); R203.Name = "A17";
            FormulaData R204 = IF((R182 >= 0d), 1d, 0d); R204.Name = "A18";
            FormulaData R205 = IF((R184 >= 0d), 1d, 0d); R205.Name = "A19";
            FormulaData R206 = IF((R186 >= 0d), 1d, 0d); R206.Name = "A20";
            // Total counts rising slopes, from 0 when all twenty are negative to 20 when none is.
            // Mode 1 compares it with the previous bar.
            FormulaData R207 = (((((((((((((((((((R187 + R188) + R189) + R190) + R191) + R192) + R193) + R194) + R195) + R196) + R197) + R198) + R199) + R200) + R201) + R202) + R203) + R204) + R205) + R206); R207.Name = "Total"; R207.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar mean of Total. With Totals of 10, 12, 14, 16 and 18 it is 14.
            FormulaData R208 = MA(R207, 5d); R208.Name = "TotalA"; R208.SetAttrs("Width3,ColorRed");
            // Closeup includes closes equal to the previous close, and CloseDn is strictly lower.
            // A flat close therefore counts as up.
            FormulaData R209 = (CLOSE >= REF(CLOSE, 1d)); R209.Name = "Closeup";
            FormulaData R211 = (CLOSE < REF(CLOSE, 1d)); R211.Name = "CloseDn";
            // DALDARA picks the mode. 1 tests whether Total fell from the previous bar. From 2 to 21,
            // DALDARA n tests flag A(n-1), so DALDARA 2 reads A1 and DALDARA 21 reads A20. Any other DALDARA
            // leaves this series NaN on every bar. DALDARA is a double compared with ==, so a
            // fractional value matches no mode. This series holds the falling-and-close-up bars.
            FormulaData R212 = IF(((DALDARA == 1d) & (R207 < REF(R207, 1d)) & R209), STOCK, IF(((DALDARA == 2d) & (R187 == 0d) & R209), STOCK, IF(((DALDARA == 3d) & (R188 == 0d) & R209), STOCK, IF(((DALDARA == 4d) & (R189 == 0d) & R209), STOCK, IF(((DALDARA == 5d) & (R190 == 0d) & R209), STOCK, IF(((DALDARA == 6d) & (R191 == 0d) & R209), STOCK, IF(((DALDARA == 7d) & (R192 == 0d) & R209), STOCK, IF(((DALDARA == 8d) & (R193 == 0d) & R209), STOCK, IF(((DALDARA == 9d) & (R194 == 0d) & R209), STOCK, IF(((DALDARA == 10d) & (R195 == 0d) & R209), STOCK, IF(((DALDARA == 11d) & (R196 == 0d) & R209), STOCK, IF(((DALDARA == 12d) & (R197 == 0d) & R209), STOCK, IF(((DALDARA == 13d) & (R198 == 0d) & R209), STOCK, IF(((DALDARA == 14d) & (R199 == 0d) & R209), STOCK, IF(((DALDARA == 15d) & (R200 == 0d) & R209), STOCK, IF(((DALDARA == 16d) & (R201 == 0d) & R209), STOCK, IF(((DALDARA == 17d) & (R202 == 0d) & R209), STOCK, IF(((DALDARA == 18d) & (R203 == 0d) & R209), STOCK, IF(((DALDARA == 19d) & (R204 == 0d) & R209), STOCK, IF(((DALDARA == 20d) & (R205 == 0d) & R209), STOCK, IF(((DALDARA == 21d) & (R206 == 0d) & R209), STOCK, double.NaN))))))))))))))))))))); R212.Name = "AA1"; R212.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same mode chain as AA1, but for bars that close down. AA1 to AA4 split each bar by
            // slope state and by close direction. For a given integer DALDARA from 1 to 21, each bar
            // shows in exactly one of them.
            FormulaData R213 = IF(((DALDARA == 1d) & (R207 < REF(R207, 1d)) & R211), STOCK, IF(((DALDARA == 2d) & (R187 == 0d) & R211), STOCK, IF(((DALDARA == 3d) & (R188 == 0d) & R211), STOCK, IF(((DALDARA == 4d) & (R189 == 0d) & R211), STOCK, IF(((DALDARA == 5d) & (R190 == 0d) & R211), STOCK, IF(((DALDARA == 6d) & (R191 == 0d) & R211), STOCK, IF(((DALDARA == 7d) & (R192 == 0d) & R211), STOCK, IF(((DALDARA == 8d) & (R193 == 0d) & R211), STOCK, IF(((DALDARA == 9d) & (R194 == 0d) & R211), STOCK, IF(((DALDARA == 10d) & (R195 == 0d) & R211), STOCK, IF(((DALDARA == 11d) & (R196 == 0d) & R211), STOCK, IF(((DALDARA == 12d) & (R197 == 0d) & R211), STOCK, IF(((DALDARA == 13d) & (R198 == 0d) & R211), STOCK, IF(((DALDARA == 14d) & (R199 == 0d) & R211), STOCK, IF(((DALDARA == 15d) & (R200 == 0d) & R211), STOCK, IF(((DALDARA == 16d) & (R201 == 0d) & R211), STOCK, IF(((DALDARA == 17d) & (R202 == 0d) & R211), STOCK, IF(((DALDARA == 18d) & (R203 == 0d) & R211), STOCK, IF(((DALDARA == 19d) & (R204 == 0d) & R211), STOCK, IF(((DALDARA == 20d) & (R205 == 0d) & R211), STOCK, IF(((DALDARA == 21d) & (R206 == 0d) & R211), STOCK, double.NaN))))))))))))))))))))); R213.Name = "AA2"; R213.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 holds bars whose chosen test is rising or flag-set and whose close is up. In
            // mode 1, a Total equal to the previous bar counts as rising: 12 then 12 goes to AA3
            // or AA4, not AA1 or AA2.
            FormulaData R214 = IF(((DALDARA == 1d) & (R207 >= REF(R207, 1d)) & R209), STOCK, IF(((DALDARA == 2d) & (R187 == 1d) & R209), STOCK, IF(((DALDARA == 3d) & (R188 == 1d) & R209), STOCK, IF(((DALDARA == 4d) & (R189 == 1d) & R209), STOCK, IF(((DALDARA == 5d) & (R190 == 1d) & R209), STOCK, IF(((DALDARA == 6d) & (R191 == 1d) & R209), STOCK, IF(((DALDARA == 7d) & (R192 == 1d) & R209), STOCK, IF(((DALDARA == 8d) & (R193 == 1d) & R209), STOCK, IF(((DALDARA == 9d) & (R194 == 1d) & R209), STOCK, IF(((DALDARA == 10d) & (R195 == 1d) & R209), STOCK, IF(((DALDARA == 11d) & (R196 == 1d) & R209), STOCK, IF(((DALDARA == 12d) & (R197 == 1d) & R209), STOCK, IF(((DALDARA == 13d) & (R198 == 1d) & R209), STOCK, IF(((DALDARA == 14d) & (R199 == 1d) & R209), STOCK, IF(((DALDARA == 15d) & (R200 == 1d) & R209), STOCK, IF(((DALDARA == 16d) & (R201 == 1d) & R209), STOCK, IF(((DALDARA == 17d) & (R202 == 1d) & R209), STOCK, IF(((DALDARA == 18d) & (R203 == 1d) & R209), STOCK, IF(((DALDARA == 19d) & (R204 == 1d) & R209), STOCK, IF(((DALDARA == 20d) & (R205 == 1d) & R209), STOCK, IF(((DALDARA == 21d) & (R206 == 1d) & R209), STOCK, double.NaN))))))))))))))))))))); R214.Name = "AA3"; R214.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Rising case with the close down. It keeps the same DALDARA-to-flag offset as AA1, so all
            // four chains must be edited together.
            FormulaData R215 = IF(((DALDARA == 1d) & (R207 >= REF(R207, 1d)) & R211), STOCK, IF(((DALDARA == 2d) & (R187 == 1d) & R211), STOCK, IF(((DALDARA == 3d) & (R188 == 1d) & R211), STOCK, IF(((DALDARA == 4d) & (R189 == 1d) & R211), STOCK, IF(((DALDARA == 5d) & (R190 == 1d) & R211), STOCK, IF(((DALDARA == 6d) & (R191 == 1d) & R211), STOCK, IF(((DALDARA == 7d) & (R192 == 1d) & R211), STOCK, IF(((DALDARA == 8d) & (R193 == 1d) & R211), STOCK, IF(((DALDARA == 9d) & (R194 == 1d) & R211), STOCK, IF(((DALDARA == 10d) & (R195 == 1d) & R211), STOCK, IF(((DALDARA == 11d) & (R196 == 1d) & R211), STOCK, IF(((DALDARA == 12d) & (R197 == 1d) & R211), STOCK, IF(((DALDARA == 13d) & (R198 == 1d) & R211), STOCK, IF(((DALDARA == 14d) & (R199 == 1d) & R211), STOCK, IF(((DALDARA == 15d) & (R200 == 1d) & R211), STOCK, IF(((DALDARA == 16d) & (R201 == 1d) & R211), STOCK, IF(((DALDARA == 17d) & (R202 == 1d) & R211), STOCK, IF(((DALDARA == 18d) & (R203 == 1d) & R211), STOCK, IF(((DALDARA == 19d) & (R204 == 1d) & R211), STOCK, IF(((DALDARA == 20d) & (R205 == 1d) & R211), STOCK, IF(((DALDARA == 21d) & (R206 == 1d) & R211), STOCK, double.NaN))))))))))))))))))))); R215.Name = "AA4"; R215.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the DD/DD1 pair. A close exactly on PLmn, below PLmx,
            // is gold.
            FormulaData R216 = IF(((DALDARA == 22d) & (CLOSE < R144) & R209), STOCK, double.NaN); R216.Name = "AA5"; R216.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The test is strict, so a close exactly on PLmn does not fall into this red pair.
            FormulaData R217 = IF(((DALDARA == 22d) & (CLOSE < R144) & R211), STOCK, double.NaN); R217.Name = "AA6"; R217.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above PLmx is blue. When DD equals DD1, PLmn equals PLmx, so no close
            // can be gold: the close is either below (red) or at or above (blue).
            FormulaData R218 = IF(((DALDARA == 22d) & (CLOSE >= R143) & R209), STOCK, double.NaN); R218.Name = "AA7"; R218.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData R219 = IF(((DALDARA == 22d) & (CLOSE >= R143) & R211), STOCK, double.NaN); R219.Name = "AA8"; R219.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With PLmn 99 and PLmx 101, a close of 100 is gold, 101 is blue and 98.5 is red.
            // Closeup or CloseDn then picks the brush.
            FormulaData R220 = IF(((DALDARA == 22d) & ((CLOSE >= R144) & (CLOSE < R143)) & R209), STOCK, double.NaN); R220.Name = "AA9"; R220.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData R221 = IF(((DALDARA == 22d) & ((CLOSE >= R144) & (CLOSE < R143)) & R211), STOCK, double.NaN); R221.Name = "AA10"; R221.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the DALDARA 22 scheme using MnTK and MxTK, the lower and upper of Tenkan
            // and Kijun. It has the same rule when a close equals MnTK exactly.
            FormulaData R222 = IF(((DALDARA == 23d) & (CLOSE < R120) & R209), STOCK, double.NaN); R222.Name = "AA11"; R222.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The red pair for mode 23 is for closes strictly below MnTK.
            FormulaData R223 = IF(((DALDARA == 23d) & (CLOSE < R120) & R211), STOCK, double.NaN); R223.Name = "AA12"; R223.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above MxTK are blue. When Tenkan equals Kijun the gold band is empty,
            // just as in mode 22.
            FormulaData R224 = IF(((DALDARA == 23d) & (CLOSE >= R121) & R209), STOCK, double.NaN); R224.Name = "AA13"; R224.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData R225 = IF(((DALDARA == 23d) & (CLOSE >= R121) & R211), STOCK, double.NaN); R225.Name = "AA14"; R225.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers closes from MnTK up to, but not including, MxTK.
            FormulaData R226 = IF(((DALDARA == 23d) & ((CLOSE >= R120) & (CLOSE < R121)) & R209), STOCK, double.NaN); R226.Name = "AA15"; R226.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData R227 = IF(((DALDARA == 23d) & ((CLOSE >= R120) & (CLOSE < R121)) & R211), STOCK, double.NaN); R227.Name = "AA16"; R227.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text of all sixteen bar series.
            SETTEXTVISIBLE(R212, false); SETTEXTVISIBLE(R213, false); SETTEXTVISIBLE(R214, false); SETTEXTVISIBLE(R215, false); SETTEXTVISIBLE(R216, false); SETTEXTVISIBLE(R217, false); SETTEXTVISIBLE(R218, false); SETTEXTVISIBLE(R219, false); SETTEXTVISIBLE(R220, false); SETTEXTVISIBLE(R221, false); SETTEXTVISIBLE(R222, false); SETTEXTVISIBLE(R223, false); SETTEXTVISIBLE(R224, false); SETTEXTVISIBLE(R225, false); SETTEXTVISIBLE(R226, false); SETTEXTVISIBLE(R227, false);
            // Only these 37 series are returned, in this order. The EMAs, slopes, flags and
            // MnTK/MxTK feed them but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { R1, R8, R9, R10, R11, R115, R117, R119, R124, R126, R133, R134, R135, R136, R137, R138, R140, R141, R142, R145, R146, R212, R213, R214, R215, R216, R217, R218, R219, R220, R221, R222, R223, R224, R225, R226, R227 }, "");
        }
        public override string LongName
        {
            // Display name returned for the study.
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
