/*
 * Builds a chart overlay from one bar series: volatility bands around a lagged typical-price
 * average, a seven-level stop zone, short pivot lines and per-bar colouring. Run computes
 * everything in one pass. Tenkan, Kijun and the two Senkou midpoint lines are ranked against the
 * close into a trend score from -10 to 10, and the sign of that score decides whether the stop
 * levels sit under price (score zero or above) or over it. Total is then reused for a count from 0
 * to 20 of smoothed bar-pressure readings, which DALDARA 1 colours bars by, so the stop levels
 * must be built before that reassignment. The public fields match the parameters the constructor
 * registers and are read as plain numbers throughout Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// This is a chart indicator that draws price bands, a seven-level volatility stop zone whose
    /// side follows the trend score, pivot lines, and bar colouring chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, for both the lagged typical-price average behind MID and the population
        /// standard deviation of the close that spaces the four bands around it.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier of the close's standard deviation for the inner bands HL and LL. Keeping PZ2
        /// above PZ1 keeps the outer pair outside the inner one.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier for the outer bands. With MID at 100 and a deviation of 2, a PZ2 of 2 puts
        /// HL2 at 104 and LL2 at 96.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Look-back for Kijun, and also the shift applied to both Senkou lines and to the optional
        /// Chikou line. SenkouB's own high-low range is twice this long.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero hides Chikou by making it NaN. Any other value draws the close taken KIJUNPERIOD
        /// bars ahead of each bar.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Compared by exact equality against whole numbers in every aa series, so a fractional
        /// setting matches no rule and leaves every bar uncoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven tunable parameters as numeric, using the same names as the fields
        /// above.
        /// </summary>
        public DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Numeric);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Numeric);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Numeric);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Numeric);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Numeric);
            // Chikou_Plt acts as an on/off switch, and only an exact zero hides the line.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Numeric);
            // DALDARA values 1 to 23 each pick one bar-colouring rule in Run, and 0 turns bar
            // colouring off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Numeric);
        }

        /// <summary>
        /// Builds every series from the provider's bars in a fixed order and returns the plotted
        /// ones as one package. Later steps depend on earlier ones. The stop levels read the trend
        /// score held in Total. The bar-colouring series read Total only after it has been replaced
        /// by the pressure count, so moving that reassignment above the Val series would change
        /// which side the stops sit on.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any price series such as H, L, C, O or CLOSE is used below; every
            // series in the method comes after this assignment.
            DataProvider = DP;
            // Centre line: the BBN-bar average of the typical price (H + L + C) / 3, shifted back
            // one bar so each bar's centre comes only from earlier bars.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation is of the close over BBN bars and is not shifted, so the band width
            // includes the current bar while the centre does not. With MID 100, a deviation of 2
            // and PZ1 of 1, HL is 102.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            // Mirror of HL, subtracting the same amount, so HL and LL always sit the same distance
            // from MID.
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // The outer pair repeats the inner calculation with PZ2 in place of PZ1.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value text of the five band lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the TENKANPERIOD-bar range. With a highest high of 110 and a lowest low
            // of 100 it is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. The default of 26 against Tenkan's 9 makes
            // Kijun the slower line.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads forward in time, so each bar shows the close KIJUNPERIOD
            // bars later rather than earlier.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier, so the ranking
            // below compares the current close with a lagged value.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high-low range over twice KIJUNPERIOD bars, which is 52 at the
            // default, shifted back by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the zone between Tenkan and Kijun that DALDARA 23 uses.
            FormulaData MnTK = MIN(new FormulaData[] {Tenkan, Kijun});
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] {Tenkan, Kijun});
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // The ranking uses five series: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun, SMA4
            // SenkouA and SMA5 SenkouB. None of them is computed with MA.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each test below checks one strict ordering of the five series from highest to lowest
            // and yields its score, or 0 otherwise. P10, the top score, needs close > Tenkan >
            // Kijun > SenkouA > SenkouB, for example 105 > 104 > 103 > 102 > 101.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // Swapping only the two Senkou lines from the P10 order scores 9 here. For example:
            // close 105, Tenkan 104, Kijun 103, SenkouB 102, SenkouA 101.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Two different strict orderings of the same five values cannot both hold, so summing
            // a group gives its score when one of its orderings holds and 0 otherwise.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // Three 8-point orderings, summed the same way as the 9-point group.
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Six 7-point orderings. Each ConNx name carries its score, and the letter only tells
            // orderings within a group apart.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            // Seven 6-point orderings.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            // P3 and P1 each sum ten orderings, the largest positive groups.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // From here the scores are negative, built and summed exactly like the positive
            // groups.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            // Ten -1 orderings, mirroring the size of P1.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // Only the exact reverse of the P10 ordering, SenkouB > SenkouA > Kijun > Tenkan >
            // close, reaches -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Trend score. On a bar matching one ordering it is that ordering's score. A tie
            // between any two of the five series makes every strict test false, and the score is
            // 0. Val1 to Val7 read this value before Total is overwritten further down.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 +
                M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Previous bar's trend score, named RT.
            FormulaData Total2 = REF(Total, 1);
            Total2.Name = "RT";
            Total2.SetAttrs("width2,ColorBlue");
            // The two-bar range is the highest high minus the lowest low over the current and
            // previous bar. AVTR is its 20-bar average.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // SD is the 20-bar standard deviation of that same two-bar range. It sets the spacing
            // between neighbouring stop levels.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // Long-side levels take the highest value over 20 bars of the high minus AVTR with an
            // SD offset. Each step from BLV7 (minus 3 SD) to BLV1 (plus 3 SD) is one SD nearer
            // price. On a bar with H 110, AVTR 4 and SD 1, the candidates are 103 for BLV7, 106
            // for BLV4 and 109 for BLV1.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            // Short-side levels mirror these above price: the lowest over 20 bars of the low plus
            // AVTR with an SD offset. BrV7 is farthest out at plus 3 SD and BrV1 nearest at minus
            // 3 SD. With L 100, AVTR 4 and SD 1, BrV7's candidate is 107 and BrV1's is 101.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // Each Val takes the long level when the trend score is zero or positive and the short
            // level when it is negative. All seven therefore switch sides on the same bar, and a
            // score of exactly 0 keeps them under price.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // The constant 1 condition fills the space between each adjacent pair of levels on
            // every bar. The six fills together span Val1 to Val7.
            FormulaData FG_1 = FILLRGN(1, Val1, Val2);
            FG_1.SetAttrs("Brush#45FFD700");
            FormulaData FG_2 = FILLRGN(1, Val2, Val3);
            FG_2.SetAttrs("Brush#55ADFF2F");
            FormulaData FG_3 = FILLRGN(1, Val3, Val4);
            FG_3.SetAttrs("Brush#35008000");
            FormulaData FG_4 = FILLRGN(1, Val4, Val5);
            FG_4.SetAttrs("Brush#30FF0000");
            FormulaData FG_5 = FILLRGN(1, Val5, Val6);
            FG_5.SetAttrs("Brush#2000FFFF");
            FormulaData FG_6 = FILLRGN(1, Val6, Val7);
            FG_6.SetAttrs("Brush#30D3D3D3");
            // Hides the value text of the seven stop levels.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the three-bar average of the typical price as of the previous bar. DD1 is that
            // value one bar further back, so the pair shows the short average's latest step.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average, also lagged one bar.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1, and they bound the middle zone
            // used by DALDARA 22.
            FormulaData PLmx = MAX(new FormulaData[] {DD, DD1});
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] {DD, DD1});
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One fill is drawn while DD is above DD1 and the other while it is below. When the
            // two are equal, neither is drawn.
            FormulaData PL_FG1 = FILLRGN(DD > DD1, DD, DD1);
            PL_FG1.SetAttrs("Brush#5000FF00");
            FormulaData PL_FG2 = FILLRGN(DD < DD1, DD, DD1);
            PL_FG2.SetAttrs("Brush#80008000");
            // Each A term scores bar pressure as (H - O + C - L) / (2H - 2L). With H 10, L 8, O
            // 8.5 and C 9.5 that is (1.5 + 1.5) / 4 = 0.75. A bar with no range gets 0.5 instead
            // of a division by zero. The ratio is smoothed by an EMA, and A1 is 1 when the
            // smoothed value times 100 is at least 50.
            FormulaData A1 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 3) * 100 >= 50, 1, 0);
            A1.Name = "A1";
            // A2 to A20 repeat the same test with EMA lengths rising by 3 from 6 up to 60, so
            // lower-numbered terms react faster to recent bars.
            FormulaData A2 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 6) * 100 >= 50, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 9) * 100 >= 50, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 18) * 100 >= 50, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 21) * 100 >= 50, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 27) * 100 >= 50, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 33) * 100 >= 50, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 39) * 100 >= 50, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 42) * 100 >= 50, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 45) * 100 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 51) * 100 >= 50, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 54) * 100 >= 50, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 57) * 100 >= 50, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0);
            A20.Name = "A20";
            // Total now becomes the pressure count from 0 to 20: the number of EMA lengths whose
            // smoothed pressure is at least one half. The Val series already hold the earlier
            // trend score, and DALDARA 1 below reads this count instead.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 +
                    A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the pressure count, named TotalA.
            FormulaData Total3 = MA(Total, 5);
            Total3.Name = "TotalA";
            Total3.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close, so Closeup and CloseDn between them cover each
            // bar where the comparison can be made.
            FormulaData Closeup = CLOSE >= (REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < (REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA chooses the bar-colouring rule. 1 compares the pressure count with the prior
            // bar, 2 to 21 test A1 to A20 (DALDARA n uses A(n-1)), 22 uses the pivot lines and 23 uses
            // Tenkan and Kijun. Any other value leaves aa1 to aa4 NaN, so nothing is coloured by
            // them. This series is the bearish, up-close case: the pressure test fails and the
            // close is not below the previous close.
            FormulaData aa1 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                        IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                            IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                                IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                                    IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                                        IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                                            IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                                                IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                                                    IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                                                        IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                                                            IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                                                                IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa1.Name = "AA1";
            // By its attributes aa1 draws the bar with a white brush and dark red colour. It is
            // the hollow counterpart to aa2's filled dark red bar.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This is the bearish, down-close case. Closeup and CloseDn are complementary, so for
            // a given DALDARA from 1 to 21 at most one of aa1 to aa4 is drawn on a bar.
            FormulaData aa2 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                        IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                            IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                                IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                                    IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                                        IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                                            IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                                                IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                                                    IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                                                        IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                                                            IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                                                                IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            // With DALDARA 1, a count falling from 12 to 11 on a bar that closes below the
            // previous close lands here. The same fall on an up or unchanged close goes to aa1
            // instead.
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the bullish, up-close case. For DALDARA 1, an unchanged pressure count counts as
            // bullish because the test is >=.
            FormulaData aa3 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                        IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                            IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                                IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                                    IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                                        IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                                            IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                                                IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                                                    IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                                                        IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                                                            IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                                                                IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            // For DALDARA 2 to 21, an A term equal to 1 lands in aa3 or aa4 and a 0 lands in aa1
            // or aa2, so every bar with a valid comparison takes exactly one of the four.
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa4 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                        IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                            IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                                IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                                    IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                                        IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                                            IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                                                IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                                                    IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                                                        IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                                                            IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                                                                IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            // Bullish, down-close case, drawn as a filled blue bar by its attributes.
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 places the close against the band between DD and DD1. A close exactly equal
            // to PLmx counts as above. A close exactly on PLmn, below PLmx, is gold.
            FormulaData aa5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Example with DD 101 and DD1 99, so PLmx is 101 and PLmn is 99. A close of 98.5 falls
            // in aa5 or aa6, 101 in aa7 or aa8, and 100 in aa9 or aa10. Closeup or CloseDn then
            // chooses within each pair.
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and no close can be at least PLmn and below
            // PLmx. The gold zone is then empty and every bar is red or blue.
            FormulaData aa9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones against Tenkan and Kijun. A close exactly on MnTK,
            // below MxTK, is gold, and a close equal to MxTK counts as above.
            FormulaData aa11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // Example with Tenkan 104 and Kijun 102, so MnTK is 102 and MxTK is 104. A close of
            // 101 is red, 103 is gold and 104 is blue.
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun the gold zone is empty, just as with DD and DD1 under
            // DALDARA 22.
            FormulaData aa15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text of all sixteen colouring series.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);
            // The package lists the bands first, then the stop levels and their fills, then the
            // pivot lines and their fills, and last the sixteen colouring series.
            return new FormulaPackage(new FormulaData[]
            {
                MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FG_1,
                FG_2, FG_3, FG_4, FG_5, FG_6, DD, DD1, WD, PL_FG1, PL_FG2, aa1, aa2, aa3, aa4, aa5,
                aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16
            }, "");
        }

        /// <summary>
        /// Display name reported for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
