/*
 * Builds one chart study from a bar series. It draws Bollinger-style bands around a lagged
 * typical-price average and computes Ichimoku lines. It scores how the close and four Ichimoku
 * lines are ordered, and draws stacked volatility bands that change side with that score. It also
 * computes short typical-price averages and twenty vortex-style oscillators whose votes drive bar
 * colouring. Run stores the data provider, then derives each series from earlier ones in a fixed
 * order, so a series must be defined before anything reads it. The name Total is reused: the band
 * choice reads the ordering score, while colouring mode 1 reads the later vote count.
 */
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// Run reads all seven inputs as doubles. BBN, TENKANPERIOD and KIJUNPERIOD go straight into
    /// the window functions. DALDARA is compared with whole numbers by exact equality, so a
    /// fractional value such as 2.5 matches no mode and leaves every colouring series NaN.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
           // Declare Input Variables
      public double BBN;
      /// <summary>
      /// Width of the inner band pair HL and LL, in multiples of STDP(CLOSE, BBN) either side of
      /// MID.
      /// </summary>
      public double PZ1;
      /// <summary>
      /// Width of the outer band pair HL2 and LL2, in the same unit as PZ1. With PZ1 at 1 and PZ2
      /// at 2, the outer lines sit twice as far from MID as the inner ones.
      /// </summary>
      public double PZ2;
      /// <summary>
      /// Look-back for Tenkan's midpoint between the highest high and the lowest low.
      /// </summary>
      public double TENKANPERIOD;
      /// <summary>
      /// Used several ways: as Kijun's look-back, as the REF shift for Chikou, as the lag applied
      /// to SenkouA and SenkouB, and, doubled, as SenkouB's look-back.
      /// </summary>
      public double KIJUNPERIOD;
      /// <summary>
      /// Zero makes Chikou NaN on every bar; any other value fills it with the shifted close.
      /// </summary>
      public double CHIKOU_PLT;
      /// <summary>
      /// Colouring mode tested in the AA series at the end of Run; the notes above AA1, AA5 and
      /// AA11 give the value ranges.
      /// </summary>
      public double DALDARA;

        /// <summary>
        /// Registers the seven inputs by name, in the order shown. DALDARA selects among the
        /// bar-colouring modes evaluated at the end of Run.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.General);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.General);
            AddParam("TenkanPeriod", "9", "0", "100","", FormulaParamType.General);
            AddParam("KijunPeriod", "26", "0", "100","", FormulaParamType.General);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            // DALDARA is registered with 2, 0 and 23. The outer two match the lowest and highest
            // values Run tells apart: 0 colours nothing and 23 is the Tenkan/Kijun mode.
            AddParam("DALDARA", "2", "0", "23","", FormulaParamType.General);

        }

        /// <summary>
        /// Builds each FormulaData series from price data and from series computed earlier in this
        /// method. A later assignment to a local name, as with Total, does not change series
        /// already built from its earlier value, because only the variable is rebound.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, so it is in place before the first price expression
            // below is evaluated.
            DataProvider = DP;
// Bollinger Band  
            FormulaData MID = REF(MA(((H+L+C)/3),BBN),1);
            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken one bar back, so
            // the centre on a bar excludes that bar's own prices. For H=12, L=8 and C=10, the
            // typical price is 10.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The spread is STDP of CLOSE over BBN bars on the current bar, not lagged like MID.
            // With MID 100, a deviation of 2 and PZ1 = 1, HL is 102 and LL is 98.
            FormulaData HL = MID + (PZ1*STDP(CLOSE,BBN));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - (PZ1*STDP(CLOSE,BBN));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair uses the same centre and deviation scaled by PZ2. With the deviation
            // of 2 and PZ2 = 2, these lines sit at 104 and 96.
            FormulaData HL2 = MID + (PZ2*STDP(CLOSE,BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - (PZ2*STDP(CLOSE,BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the five band lines; the lines are still returned in the
            // package.
            SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);

/// Ichimoku Cloud
            FormulaData Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
            // high of 110 and a low of 100 give 105. Kijun below applies the same rule over
            // KIJUNPERIOD.
            Tenkan.Name = "Tenkan"; 
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = ( HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With CHIKOU_PLT at 0, every bar is NaN. Otherwise the close is shifted by a negative
            // REF offset, the opposite direction from the positive offsets used for the lagged
            // series elsewhere.
            FormulaData Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // SenkouA averages Tenkan and Kijun and takes that value from KIJUNPERIOD bars back.
            // With Tenkan 105 and Kijun 103 that many bars ago, SenkouA is 104 now.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB is the high/low midpoint over twice KIJUNPERIOD bars (52 bars when
            // KIJUNPERIOD is 26), lagged by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // The lower and higher of Tenkan and Kijun; they serve only as the thresholds of
            // colouring mode 23.
            FormulaData MnTK = MIN (Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX (Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // One-or-zero flags for Tenkan at or above Kijun, and for Tenkan below it.
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

   //----------------------------- Kumo Twist Summation -----------------------//

   FormulaData SMA1 = CLOSE;
   // These are the five series ranked below: SMA1 is the close, and SMA2 to SMA5 come from Tenkan,
   // Kijun, SenkouA and SenkouB in that order. Each Con term tests one complete strict order of
   // the five and yields its weight when the order holds, else 0.
   SMA1.Name = "SMA1";
   FormulaData SMA2 = Tenkan.Clone();
   SMA2.Name = "SMA2";
   FormulaData SMA3 = Kijun.Clone();
   SMA3.Name = "SMA3";
   FormulaData SMA4 = SenkouA.Clone();
   SMA4.Name = "SMA4";
   FormulaData SMA5 = SenkouB.Clone();
   SMA5.Name = "SMA5";

   // The weights run from 10 for SMA1 > SMA2 > SMA3 > SMA4 > SMA5 (the close above all four lines
   // in their listed order) down to -10 for the exact reverse in M10. The weights in between group
   // the other tested orders.
   FormulaData P10 = IF( SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0 );
   P10.Name = "P10";

   // A Con term needs all four adjacent comparisons, joined with &, to hold at once. Con9A differs
   // from P10 only in SMA5 sitting above SMA4.
   FormulaData Con9A = IF( SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0 );
   Con9A.Name = "Con9A";
   FormulaData Con9B = IF( SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0 );
   Con9B.Name = "Con9B";
   FormulaData Con9C = IF( SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0 );
   Con9C.Name = "Con9C";
   FormulaData Con9D = IF( SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0 );
   Con9D.Name = "Con9D";

   // Each P and M group adds its Con terms. Across P10 to M10, 114 orders are tested and no order
   // appears twice. On a bar at most one Con is non-zero, so each group sum is either its weight
   // or 0.
   FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
   P9.Name = "P9";

   FormulaData Con8A = IF( SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0 );
   Con8A.Name = "Con8A";
   FormulaData Con8B = IF( SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0 );
   Con8B.Name = "Con8B";
   FormulaData Con8C = IF( SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0 );
   Con8C.Name = "Con8C";

   FormulaData P8 = Con8A + Con8B + Con8C;
   P8.Name = "P8";

   FormulaData Con7A = IF( SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0 );
   Con7A.Name = "Con7A";
   FormulaData Con7B = IF( SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0 );
   Con7B.Name = "Con7B";
   FormulaData Con7C = IF( SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0 );
   Con7C.Name = "Con7C";
   FormulaData Con7D = IF( SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0 );
   Con7D.Name = "Con7D";
   FormulaData Con7E = IF( SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0 );
   Con7E.Name = "Con7E";
   FormulaData Con7F = IF( SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0 );
   Con7F.Name = "Con7F";

   FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
   P7.Name = "P7";

   FormulaData Con6A = IF( SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0 );
   Con6A.Name = "Con6A";
   FormulaData Con6B = IF( SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0 );
   Con6B.Name = "Con6B";
   FormulaData Con6C = IF( SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0 );
   Con6C.Name = "Con6C";
   FormulaData Con6D = IF( SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0 );
   Con6D.Name = "Con6D";
   FormulaData Con6E = IF( SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0 );
   Con6E.Name = "Con6E";
   FormulaData Con6F = IF( SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0 );
   Con6F.Name = "Con6F";
   FormulaData Con6G = IF( SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0 );
   Con6G.Name = "Con6G";

   FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
   P6.Name = "P6";

   FormulaData Con5A = IF( SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0 );
   Con5A.Name = "Con5A";
   FormulaData Con5B = IF( SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0 );
   Con5B.Name = "Con5B";
   FormulaData Con5C = IF( SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0 );
   Con5C.Name = "Con5C";
   FormulaData Con5D = IF( SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0 );
   Con5D.Name = "Con5D";
   FormulaData Con5E = IF( SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0 );
   Con5E.Name = "Con5E";
   FormulaData Con5F = IF( SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0 );
   Con5F.Name = "Con5F";

   FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
   P5.Name = "P5";

   FormulaData Con4A = IF( SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0 );
   Con4A.Name = "Con4A";
   FormulaData Con4B = IF( SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0 );
   Con4B.Name = "Con4B";
   FormulaData Con4C = IF( SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0 );
   Con4C.Name = "Con4C";
   FormulaData Con4D = IF( SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0 );
   Con4D.Name = "Con4D";

   FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
   P4.Name = "P4";

   FormulaData Con3A = IF( SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0 );
   Con3A.Name = "Con3A";
   FormulaData Con3B = IF( SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0 );
   Con3B.Name = "Con3B";
   FormulaData Con3C = IF( SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0 );
   Con3C.Name = "Con3C";
   FormulaData Con3D = IF( SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0 );
   Con3D.Name = "Con3D";
   FormulaData Con3E = IF( SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0 );
   Con3E.Name = "Con3E";
   FormulaData Con3F = IF( SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0 );
   Con3F.Name = "Con3F";
   FormulaData Con3G = IF( SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0 );
   Con3G.Name = "Con3G";
   FormulaData Con3H = IF( SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0 );
   Con3H.Name = "Con3H";
   FormulaData Con3I = IF( SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0 );
   Con3I.Name = "Con3I";
   FormulaData Con3J = IF( SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0 );
   Con3J.Name = "Con3J";

   FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H +
     Con3I + Con3J;
   P3.Name = "P3";

   FormulaData Con2A = IF( SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0 );
   Con2A.Name = "Con2A";
   FormulaData Con2B = IF( SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0 );
   Con2B.Name = "Con2B";
   FormulaData Con2C = IF( SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0 );
   Con2C.Name = "Con2C";
   FormulaData Con2D = IF( SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0 );
   Con2D.Name = "Con2D";
   FormulaData Con2E = IF( SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0 );
   Con2E.Name = "Con2E";
   FormulaData Con2F = IF( SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0 );
   Con2F.Name = "Con2F";

   FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
   P2.Name = "P2";

   FormulaData Con1A = IF( SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0 );
   Con1A.Name = "Con1A";
   FormulaData Con1B = IF( SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0 );
   Con1B.Name = "Con1B";
   FormulaData Con1C = IF( SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0 );
   Con1C.Name = "Con1C";
   FormulaData Con1D = IF( SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0 );
   Con1D.Name = "Con1D";
   FormulaData Con1E = IF( SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0 );
   Con1E.Name = "Con1E";
   FormulaData Con1F = IF( SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0 );
   Con1F.Name = "Con1F";
   FormulaData Con1G = IF( SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0 );
   Con1G.Name = "Con1G";
   FormulaData Con1H = IF( SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0 );
   Con1H.Name = "Con1H";
   FormulaData Con1I = IF( SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0 );
   Con1I.Name = "Con1I";
   FormulaData Con1J = IF( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0 );
   Con1J.Name = "Con1J";

   FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H +
   Con1I + Con1J;
   P1.Name = "P1";

   FormulaData ConM1A = IF( SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0 );
   ConM1A.Name = "ConM1A";
   FormulaData ConM1B = IF( SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0 );
   ConM1B.Name = "ConM1B";
   FormulaData ConM1C = IF( SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0 );
   ConM1C.Name = "ConM1C";
   FormulaData ConM1D = IF( SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0 );
   ConM1D.Name = "ConM1D";
   FormulaData ConM1E = IF( SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0 );
   ConM1E.Name = "ConM1E";
   FormulaData ConM1F = IF( SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0 );
   ConM1F.Name = "ConM1F";
   FormulaData ConM1G = IF( SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0 );
   ConM1G.Name = "ConM1G";
   FormulaData ConM1H = IF( SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0 );
   ConM1H.Name = "ConM1H";
   FormulaData ConM1I = IF( SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0 );
   ConM1I.Name = "ConM1I";
   FormulaData ConM1J = IF( SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0 );
   ConM1J.Name = "ConM1J";

   FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G
   + ConM1H + ConM1I + ConM1J;
   M1.Name = "M1";

   FormulaData ConM2A = IF( SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0 );
   ConM2A.Name = "ConM2A";
   FormulaData ConM2B = IF( SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0 );
   ConM2B.Name = "ConM2B";
   FormulaData ConM2C = IF( SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0 );
   ConM2C.Name = "ConM2C";
   FormulaData ConM2D = IF( SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0 );
   ConM2D.Name = "ConM2D";
   FormulaData ConM2E = IF( SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0 );
   ConM2E.Name = "ConM2E";
   FormulaData ConM2F = IF( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0 );
   ConM2F.Name = "ConM2F";

   FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
   M2.Name = "M2";

   FormulaData ConM3A = IF( SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0 );
   ConM3A.Name = "ConM3A";
   FormulaData ConM3B = IF( SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0 );
   ConM3B.Name = "ConM3B";
   FormulaData ConM3C = IF( SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0 );
   ConM3C.Name = "ConM3C";
   FormulaData ConM3D = IF( SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0 );
   ConM3D.Name = "ConM3D";
   FormulaData ConM3E = IF( SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0 );
   ConM3E.Name = "ConM3E";
   FormulaData ConM3F = IF( SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0 );
   ConM3F.Name = "ConM3F";
   FormulaData ConM3G = IF( SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0 );
   ConM3G.Name = "ConM3G";
   FormulaData ConM3H = IF( SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0 );
   ConM3H.Name = "ConM3H";
   FormulaData ConM3I = IF( SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0 );
   ConM3I.Name = "ConM3I";
   FormulaData ConM3J = IF( SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0 );
   ConM3J.Name = "ConM3J";

   FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G +
   ConM3H + ConM3I + ConM3J;
   M3.Name = "M3";

   FormulaData ConM4A = IF( SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0 );
   ConM4A.Name = "ConM4A";
   FormulaData ConM4B = IF( SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0 );
   ConM4B.Name = "ConM4B";
   FormulaData ConM4C = IF( SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0 );
   ConM4C.Name = "ConM4C";
   FormulaData ConM4D = IF( SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0 );
   ConM4D.Name = "ConM4D";

   FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
   M4.Name = "M4";

   FormulaData ConM5A = IF( SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0 );
   ConM5A.Name = "ConM5A";
   FormulaData ConM5B = IF( SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0 );
   ConM5B.Name = "ConM5B";
   FormulaData ConM5C = IF( SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0 );
   ConM5C.Name = "ConM5C";
   FormulaData ConM5D = IF( SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0 );
   ConM5D.Name = "ConM5D";
   FormulaData ConM5E = IF( SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0 );
   ConM5E.Name = "ConM5E";
   FormulaData ConM5F = IF( SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0 );
   ConM5F.Name = "ConM5F";

   FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
   M5.Name = "M5";

   FormulaData ConM6A = IF( SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0 );
   ConM6A.Name = "ConM6A";
   FormulaData ConM6B = IF( SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0 );
   ConM6B.Name = "ConM6B";
   FormulaData ConM6C = IF( SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0 );
   ConM6C.Name = "ConM6C";
   FormulaData ConM6D = IF( SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0 );
   ConM6D.Name = "ConM6D";
   FormulaData ConM6E = IF( SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0 );
   ConM6E.Name = "ConM6E";
   FormulaData ConM6F = IF( SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0 );
   ConM6F.Name = "ConM6F";
   FormulaData ConM6G = IF( SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0 );
   ConM6G.Name = "ConM6G";

   FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
   M6.Name = "M6";

   FormulaData ConM7A = IF( SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0 );
   ConM7A.Name = "ConM7A";
   FormulaData ConM7B = IF( SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0 );
   ConM7B.Name = "ConM7B";
   FormulaData ConM7C = IF( SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0 );
   ConM7C.Name = "ConM7C";
   FormulaData ConM7D = IF( SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0 );
   ConM7D.Name = "ConM7D";
   FormulaData ConM7E = IF( SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0 );
   ConM7E.Name = "ConM7E";
   FormulaData ConM7F = IF( SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0 );
   ConM7F.Name = "ConM7F";

   FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
   M7.Name = "M7";

   FormulaData ConM8A = IF( SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0 );
   ConM8A.Name = "ConM8A";
   FormulaData ConM8B = IF( SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0 );
   ConM8B.Name = "ConM8B";
   FormulaData ConM8C = IF( SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0 );
   ConM8C.Name = "ConM8C";
   FormulaData M8 = ConM8A + ConM8B + ConM8C;
   M8.Name = "M8";
   FormulaData ConM9A = IF( SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0 );
   ConM9A.Name = "ConM9A";
   FormulaData ConM9B = IF( SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0 );
   ConM9B.Name = "ConM9B";
   FormulaData ConM9C = IF( SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0 );
   ConM9C.Name = "ConM9C";
   FormulaData ConM9D = IF( SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0 );
   ConM9D.Name = "ConM9D";

   FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
   M9.Name = "M9";

   // Six of the 120 possible orders are not tested, for example SMA1 > SMA5 > SMA4 > SMA3 > SMA2.
   // A tie between any two series fails every strict comparison. In both cases every term is 0.
   FormulaData M10 = IF( SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0 );
   M10.Name = "M10";

   // Total is the weight of the single matching order, so it stays within -10 to 10, and 0 means
   // an untested order or a tie. This Total feeds Val1 to Val7 below before the name is reused for
   // the vote count.
   FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 +
      M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
   Total.Name = "Total";

   Total.SetAttrs("Width2,ColorBlack");

//--------------------------------------------//

   FormulaData RT = REF(Total,1);
   // The ordering score from the previous bar.
   RT.Name = "RT";
   RT.SetAttrs("width2,ColorBlue");

   // AVTR is the 20-bar average of the two-bar range: the highest high of this bar and the
   // previous one minus their lowest low. SD is the standard deviation of that same range over 20
   // bars. Together they set the spacing of the seven band pairs.
   FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
AVTR.Name = "AVTR";
   FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
SD.Name = "SD";

   FormulaData BLV7 = HHV(H-AVTR-3*SD,20);
   BLV7.Name = "BLV7";
   FormulaData BrV7 = LLV(L+AVTR+3*SD,20);
   BrV7.Name = "BrV7";

   FormulaData BLV6 = HHV(H-AVTR-2*SD,20);
   BLV6.Name = "BLV6";
   FormulaData BrV6 = LLV(L+AVTR+2*SD,20);
   BrV6.Name = "BrV6";

   FormulaData BLV5 = HHV(H-AVTR-SD,20);
   BLV5.Name = "BLV5";
   FormulaData BrV5 = LLV(L+AVTR+SD,20);
   BrV5.Name = "BrV5";

   // The middle pair uses no SD offset. With a constant high of 100, AVTR 4 and SD 1, BLV7 = 93,
   // BLV4 = 96 and BLV1 = 99, each level one SD apart.
   FormulaData BLV4 = HHV(H-AVTR,20);
   BLV4.Name = "BLV4";
   FormulaData BrV4 = LLV(L+AVTR,20);
   BrV4.Name = "BrV4";

   FormulaData BLV3 = HHV(H-AVTR+SD,20);
   BLV3.Name = "BLV3";
   FormulaData BrV3 = LLV(L+AVTR-SD,20);
   BrV3.Name = "BrV3";

   FormulaData BLV2 = HHV(H-AVTR+2*SD,20);
   BLV2.Name = "BLV2";
   FormulaData BrV2 = LLV(L+AVTR-2*SD,20);
   BrV2.Name = "BrV2";

   FormulaData BLV1 = HHV(H-AVTR+3*SD,20);
   BLV1.Name = "BLV1";
   FormulaData BrV1 = LLV(L+AVTR-3*SD,20);
   BrV1.Name = "BrV1";

   // Each Val line switches bar by bar between the bullish and bearish version on the sign of the
   // ordering score. A score of 0, from a tie or an untested order, counts as bullish. With Total
   // 3, Val7 is BLV7; with Total -1, it is BrV7.
   FormulaData Val7 = IF( Total >= 0 , BLV7 , BrV7 );
   Val7.Name = "Val7";
   Val7.SetAttrs("ColorBlack");

   FormulaData Val6 = IF( Total >= 0 , BLV6 , BrV6 );
   Val6.Name = "Val6";
   Val6.SetAttrs("ColorBlue");

   FormulaData Val5 = IF( Total >= 0 , BLV5 , BrV5 );
   Val5.Name = "Val5";
   Val5.SetAttrs("ColorCyan");

   FormulaData Val4 = IF( Total >= 0 , BLV4 , BrV4 );
   Val4.Name = "Val4";
   Val4.SetAttrs("ColorRed");

   FormulaData Val3 = IF( Total >= 0 ,BLV3 , BrV3 );
   Val3.Name = "Val3";
   Val3.SetAttrs("ColorGreen");

   FormulaData Val2 = IF( Total >= 0 ,BLV2 , BrV2);
   Val2.Name = "Val2";
   Val2.SetAttrs("ColorLime");

   FormulaData Val1 = IF( Total >= 0 , BLV1 , BrV1);
   Val1.Name = "Val1";
   Val1.SetAttrs("ColorGold");

   // Each FILLRGN fills the strip between two neighbouring Val lines with its brush on every bar,
   // since the condition is the constant 1. The six fills together cover the span from Val1 to
   // Val7.
   FormulaData DOT10 = FILLRGN( 1, Val1, Val2);
  DOT10.SetAttrs("Brush#45FFD700");

   FormulaData DOT9 = FILLRGN( 1, Val2  , Val3);
   DOT9.SetAttrs("Brush#55ADFF2F");

   FormulaData DOT8 = FILLRGN( 1, Val3  , Val4);
   DOT8.SetAttrs("Brush#35008000");

   FormulaData DOT7 = FILLRGN( 1, Val4  , Val5);
   DOT7.SetAttrs("Brush#30FF0000");

   FormulaData DOT3 = FILLRGN( 1 , Val5 , Val6);
   DOT3.SetAttrs("Brush#2000FFFF");

   FormulaData DOT1  = FILLRGN( 1, Val6, Val7);
   DOT1.SetAttrs("Brush#30D3D3D3");

   // Hides the value labels of the seven Val lines, which stay in the package.
   SETTEXTVISIBLE(Val7,false);
   SETTEXTVISIBLE(Val6,false);
   SETTEXTVISIBLE(Val5,false);
   SETTEXTVISIBLE(Val4,false);
   SETTEXTVISIBLE(Val3,false);
   SETTEXTVISIBLE(Val2,false);
   SETTEXTVISIBLE(Val1,false);

   // DD is the 3-bar average of the typical price taken one bar back, and DD1 is DD one more bar
   // back. With typical prices 10, 11, 12 and 13 on consecutive bars, the next bar has DD 12 and
   // DD1 11.
   FormulaData DD = REF(MA(((H+L+C)/3),3),1);
   DD.Name = "DD";
   DD.SetAttrs("Width2,ColorDarkGreen");

   FormulaData DD1 = REF(DD,1);
   DD1.Name = "DD1";
   DD1.SetAttrs("Width2,ColorDarkGreen");

   // WD is the same lagged average over 15 bars; it is drawn, but no colouring test reads it.
   FormulaData WD = REF(MA(((H+L+C)/3),15),1);
   WD.Name = "WD";
   WD.SetAttrs("Width3,ColorRed");

   // PLmx and PLmn are the higher and lower of DD and DD1 and serve only as the thresholds of mode
   // 22; in the example above they are 12 and 11.
   FormulaData PLmx = MAX(DD,DD1);
   PLmx.Name = "PLmx";
   FormulaData PLmn = MIN(DD,DD1);
   PLmn.Name = "PLmn";
   SETTEXTVISIBLE(DD,false);
   SETTEXTVISIBLE(DD1,false);
   SETTEXTVISIBLE(WD,false);

   // These two fills shade between DD and DD1 with different brushes depending on which is higher.
   // On a bar where DD equals DD1, neither condition holds and nothing is filled.
   FormulaData DOT6 = FILLRGN( DD>DD1, DD , DD1);
   DOT6.SetAttrs("Brush#5000FF00");
   FormulaData DOT5 = FILLRGN (DD<DD1, DD , DD1);
   DOT5.SetAttrs("Brush#80008000");

   // This is the first of twenty vortex-style oscillators, with windows of 3, 6 and so on up to 60
   // bars. trSum sums the one-period ATR over the window and is the shared divisor.
   FormulaData trSum1 = SUM(ATR(1),3);
   trSum1.Name = "trSum1";
   // VtxP sums the distance from this bar's high to the previous low, and VtxM the distance from
   // this low to the previous high. Both use the same window and divide by trSum. A zero trSum
   // yields 0 instead of a division.
   FormulaData VtxP1 = IF( trSum1 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),3) / trSum1);
   VtxP1.Name = "VtxP1";
   VtxP1.SetAttrs("ColorGreen");
   FormulaData VtxM1 = IF( trSum1 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),3) / trSum1);
   VtxM1.Name = "VtxM1";
   VtxM1.SetAttrs("ColorRed");
  // OST is VtxP minus VtxM. With sums of 6 and 4 against a trSum of 8, VtxP is 0.75, VtxM is 0.5
  // and OST is 0.25.
  FormulaData OST1 = VtxP1 - VtxM1;
  OST1.Name = "OST1";
  OST1.SetAttrs("Colorstick");

  // The remaining blocks repeat the same calculation and change only the window: block k uses 3k
  // bars, so block 2 uses 6 and block 20 uses 60.
  FormulaData trSum2 = SUM(ATR(1),6);
   trSum2.Name = "trSum2";
   FormulaData VtxP2 = IF( trSum2 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),6) / trSum2);
   VtxP2.Name = "VtxP2";
   VtxP2.SetAttrs("ColorGreen");
   FormulaData VtxM2 = IF( trSum2 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),6) / trSum2);
   VtxM2.Name = "VtxM2";
   VtxM2.SetAttrs("ColorRed");
  FormulaData OST2 = VtxP2 - VtxM2;
  OST2.Name = "OST2";
  OST2.SetAttrs("Colorstick");

  FormulaData trSum3 = SUM(ATR(1),9);
   trSum3.Name = "trSum3";
   FormulaData VtxP3 = IF( trSum3 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),9) / trSum3);
   VtxP3.Name = "VtxP3";
   VtxP3.SetAttrs("ColorGreen");
   FormulaData VtxM3 = IF( trSum3 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),9) / trSum3);
   VtxM3.Name = "VtxM3";
   VtxM3.SetAttrs("ColorRed");
  FormulaData OST3 = VtxP3 - VtxM3;
  OST3.Name = "OST3";
  OST3.SetAttrs("Colorstick");

  FormulaData trSum4 = SUM(ATR(1),12);
   trSum4.Name = "trSum4";
   FormulaData VtxP4 = IF( trSum4 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),12) / trSum4);
   VtxP4.Name = "VtxP4";
   VtxP4.SetAttrs("ColorGreen");
   FormulaData VtxM4 = IF( trSum4 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),12) / trSum4);
   VtxM4.Name = "VtxM4";
   VtxM4.SetAttrs("ColorRed");
  FormulaData OST4 = VtxP4 - VtxM4;
  OST4.Name = "OST4";
  OST4.SetAttrs("Colorstick");

  FormulaData trSum5 = SUM(ATR(1),15);
   trSum5.Name = "trSum5";
   FormulaData VtxP5 = IF( trSum5 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),15) / trSum5);
   VtxP5.Name = "VtxP5";
   VtxP5.SetAttrs("ColorGreen");
   FormulaData VtxM5 = IF( trSum5 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),15) / trSum5);
   VtxM5.Name = "VtxM5";
   VtxM5.SetAttrs("ColorRed");
  FormulaData OST5 = VtxP5 - VtxM5;
  OST5.Name = "OST5";
  OST5.SetAttrs("Colorstick");

  FormulaData trSum6 = SUM(ATR(1),18);
   trSum6.Name = "trSum6";
   FormulaData VtxP6 = IF( trSum6 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),18) / trSum6);
   VtxP6.Name = "VtxP6";
   VtxP6.SetAttrs("ColorGreen");
   FormulaData VtxM6 = IF( trSum6 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),18) / trSum6);
   VtxM6.Name = "VtxM6";
   VtxM6.SetAttrs("ColorRed");
  FormulaData OST6 = VtxP6 - VtxM6;
  OST6.Name = "OST6";
  OST6.SetAttrs("Colorstick");

  FormulaData trSum7 = SUM(ATR(1),21);
   trSum7.Name = "trSum7";
   FormulaData VtxP7 = IF( trSum7 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),21) / trSum7);
   VtxP7.Name = "VtxP7";
   VtxP7.SetAttrs("ColorGreen");
   FormulaData VtxM7 = IF( trSum7 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),21) / trSum7);
   VtxM7.Name = "VtxM7";
   VtxM7.SetAttrs("ColorRed");
  FormulaData OST7 = VtxP7 - VtxM7;
  OST7.Name = "OST7";
  OST7.SetAttrs("Colorstick");

  FormulaData trSum8 = SUM(ATR(1),24);
   trSum8.Name = "trSum8";
   FormulaData VtxP8 = IF( trSum8 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),24) / trSum8);
   VtxP8.Name = "VtxP8";
   VtxP8.SetAttrs("ColorGreen");
   FormulaData VtxM8 = IF( trSum8 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),24) / trSum8);
   VtxM8.Name = "VtxM8";
   VtxM8.SetAttrs("ColorRed");
  FormulaData OST8 = VtxP8 - VtxM8;
  OST8.Name = "OST8";
  OST8.SetAttrs("Colorstick");

  FormulaData trSum9 = SUM(ATR(1),27);
   trSum9.Name = "trSum9";
   FormulaData VtxP9 = IF( trSum9 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),27) / trSum9);
   VtxP9.Name = "VtxP9";
   VtxP9.SetAttrs("ColorGreen");
   FormulaData VtxM9 = IF( trSum9 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),27) / trSum9);
   VtxM9.Name = "VtxM9";
   VtxM9.SetAttrs("ColorRed");
  FormulaData OST9 = VtxP9 - VtxM9;
  OST9.Name = "OST9";
  OST9.SetAttrs("Colorstick");

  FormulaData trSum10 = SUM(ATR(1),30);
   trSum10.Name = "trSum10";
   FormulaData VtxP10 = IF( trSum10 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),30) / trSum10);
   VtxP10.Name = "VtxP10";
   VtxP10.SetAttrs("ColorGreen");
   FormulaData VtxM10 = IF( trSum10 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),30) / trSum10);
   VtxM10.Name = "VtxM10";
   VtxM10.SetAttrs("ColorRed");
  FormulaData OST10 = VtxP10 - VtxM10;
  OST10.Name = "OST10";
  OST10.SetAttrs("Colorstick");

  FormulaData trSum11 = SUM(ATR(1),33);
   trSum11.Name = "trSum11";
   FormulaData VtxP11 = IF( trSum11 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),33) / trSum11);
   VtxP11.Name = "VtxP11";
   VtxP11.SetAttrs("ColorGreen");
   FormulaData VtxM11 = IF( trSum11 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),33) / trSum11);
   VtxM11.Name = "VtxM11";
   VtxM11.SetAttrs("ColorRed");
  FormulaData OST11 = VtxP11 - VtxM11;
  OST11.Name = "OST11";
  OST11.SetAttrs("Colorstick");

  FormulaData trSum12 = SUM(ATR(1),36);
   trSum12.Name = "trSum12";
   FormulaData VtxP12 = IF( trSum12 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),36) / trSum12);
   VtxP12.Name = "VtxP12";
   VtxP12.SetAttrs("ColorGreen");
   FormulaData VtxM12 = IF( trSum12 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),36) / trSum12);
   VtxM12.Name = "VtxM12";
   VtxM12.SetAttrs("ColorRed");
  FormulaData OST12 = VtxP12 - VtxM12;
  OST12.Name = "OST12";
  OST12.SetAttrs("Colorstick");

  FormulaData trSum13 = SUM(ATR(1),39);
   trSum13.Name = "trSum13";
   FormulaData VtxP13 = IF( trSum13 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),39) / trSum13);
   VtxP13.Name = "VtxP13";
   VtxP13.SetAttrs("ColorGreen");
   FormulaData VtxM13 = IF( trSum13 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),39) / trSum13);
   VtxM13.Name = "VtxM13";
   VtxM13.SetAttrs("ColorRed");
  FormulaData OST13 = VtxP13 - VtxM13;
  OST13.Name = "OST13";
  OST13.SetAttrs("Colorstick");

  FormulaData trSum14 = SUM(ATR(1),42);
   trSum14.Name = "trSum14";
   FormulaData VtxP14 = IF( trSum14 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),42) / trSum14);
   VtxP14.Name = "VtxP14";
   VtxP14.SetAttrs("ColorGreen");
   FormulaData VtxM14 = IF( trSum14 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),42) / trSum14);
   VtxM14.Name = "VtxM14";
   VtxM14.SetAttrs("ColorRed");
  FormulaData OST14 = VtxP14 - VtxM14;
  OST14.Name = "OST14";
  OST14.SetAttrs("Colorstick");

  FormulaData trSum15 = SUM(ATR(1),45);
   trSum15.Name = "trSum15";
   FormulaData VtxP15 = IF( trSum15 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),45) / trSum15);
   VtxP15.Name = "VtxP15";
   VtxP15.SetAttrs("ColorGreen");
   FormulaData VtxM15 = IF( trSum15 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),45) / trSum15);
   VtxM15.Name = "VtxM15";
   VtxM15.SetAttrs("ColorRed");
  FormulaData OST15 = VtxP15 - VtxM15;
  OST15.Name = "OST15";
  OST15.SetAttrs("Colorstick");

  FormulaData trSum16 = SUM(ATR(1),48);
   trSum16.Name = "trSum16";
   FormulaData VtxP16 = IF( trSum16 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),48) / trSum16);
   VtxP16.Name = "VtxP16";
   VtxP16.SetAttrs("ColorGreen");
   FormulaData VtxM16 = IF( trSum16 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),48) / trSum16);
   VtxM16.Name = "VtxM16";
   VtxM16.SetAttrs("ColorRed");
  FormulaData OST16 = VtxP16 - VtxM16;
  OST16.Name = "OST16";
  OST16.SetAttrs("Colorstick");

  FormulaData trSum17 = SUM(ATR(1),51);
   trSum17.Name = "trSum17";
   FormulaData VtxP17 = IF( trSum17 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),51) / trSum17);
   VtxP17.Name = "VtxP17";
   VtxP17.SetAttrs("ColorGreen");
   FormulaData VtxM17 = IF( trSum17 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),51) / trSum17);
   VtxM17.Name = "VtxM17";
   VtxM17.SetAttrs("ColorRed");
  FormulaData OST17 = VtxP17 - VtxM17;
  OST17.Name = "OST17";
  OST17.SetAttrs("Colorstick");

  FormulaData trSum18 = SUM(ATR(1),54);
   trSum18.Name = "trSum18";
   FormulaData VtxP18 = IF( trSum18 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),54) / trSum18);
   VtxP18.Name = "VtxP18";
   VtxP18.SetAttrs("ColorGreen");
   FormulaData VtxM18 = IF( trSum18 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),54) / trSum18);
   VtxM18.Name = "VtxM18";
   VtxM18.SetAttrs("ColorRed");
  FormulaData OST18 = VtxP18 - VtxM18;
  OST18.Name = "OST18";
  OST18.SetAttrs("Colorstick");

  FormulaData trSum19 = SUM(ATR(1),57);
   trSum19.Name = "trSum19";
   FormulaData VtxP19 = IF( trSum19 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),57) / trSum19);
   VtxP19.Name = "VtxP19";
   VtxP19.SetAttrs("ColorGreen");
   FormulaData VtxM19 = IF( trSum19 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),57) / trSum19);
   VtxM19.Name = "VtxM19";
   VtxM19.SetAttrs("ColorRed");
  FormulaData OST19 = VtxP19 - VtxM19;
  OST19.Name = "OST19";
  OST19.SetAttrs("Colorstick");

  // This is the longest window, 60 bars; A20 reads its sign, and mode 21 colours by it.
  FormulaData trSum20 = SUM(ATR(1),60);
   trSum20.Name = "trSum20";
   FormulaData VtxP20 = IF( trSum20 == 0, 0, SUM( ABS (HIGH - REF( LOW, 1)),60) / trSum20);
   VtxP20.Name = "VtxP20";
   VtxP20.SetAttrs("ColorGreen");
   FormulaData VtxM20 = IF( trSum20 == 0, 0, SUM( ABS(LOW - REF( HIGH, 1)),60) / trSum20);
   VtxM20.Name = "VtxM20";
   VtxM20.SetAttrs("ColorRed");
  FormulaData OST20 = VtxP20 - VtxM20;
  OST20.Name = "OST20";
  OST20.SetAttrs("Colorstick");

  // Each A turns one oscillator into a vote: 1 when OST is at or above 0, 0 when below. The
  // zero-trSum case gives OST 0 and so votes 1.
  FormulaData A1 = IF( OST1 >= 0 , 1, 0 );
  A1.Name = "A1";
  FormulaData A2 = IF( OST2 >= 0 , 1 , 0 );
  A2.Name = "A2";
  FormulaData A3 = IF( OST3 >= 0 , 1 , 0 );
  A3.Name = "A3";
  FormulaData A4 = IF( OST4 >= 0 , 1, 0 );
  A4.Name = "A4";
  FormulaData A5 = IF( OST5 >= 0 , 1, 0 );
  A5.Name = "A5";
  FormulaData A6 = IF( OST6 >= 0 , 1, 0 );
  A6.Name = "A6";
  FormulaData A7 = IF( OST7 >= 0 , 1, 0 );
  A7.Name = "A7";
  FormulaData A8 = IF( OST8 >= 0 , 1, 0 );
  A8.Name = "A8";
  FormulaData A9 = IF( OST9 >= 0 , 1, 0 );
  A9.Name = "A9";
  FormulaData A10 = IF( OST10 >= 0 , 1, 0 );
  A10.Name = "A10";
  FormulaData A11 = IF( OST11 >= 0 , 1, 0 );
  A11.Name = "A11";
  FormulaData A12 = IF( OST12 >= 0 , 1, 0 );
  A12.Name = "A12";
  FormulaData A13 = IF( OST13 >= 0 , 1, 0 );
  A13.Name = "A13";
  FormulaData A14 = IF( OST14 >= 0 , 1, 0 );
  A14.Name = "A14";
  FormulaData A15 = IF( OST15 >= 0 , 1, 0 );
  A15.Name = "A15";
  FormulaData A16 = IF( OST16 >= 0 , 1, 0 );
  A16.Name = "A16";
  FormulaData A17 = IF( OST17 >= 0 , 1 , 0 );
  A17.Name = "A17";
  FormulaData A18 = IF( OST18 >= 0 , 1 , 0 );
  A18.Name = "A18";
  FormulaData A19 = IF( OST19 >= 0 , 1 , 0 );
  A19.Name = "A19";
  FormulaData A20 = IF( OST20>= 0 , 1 , 0 );
  A20.Name = "A20";

  // Reuses the name Total for the number of rising votes, from 0 to 20. Val1 to Val7 keep the
  // ordering-score series they were built from. Only the mode-1 tests below see this new count.
  Total = A1 + A2 + A3 +
          A4 + A5 + A6 +
          A7 + A8 + A9 +
          A10 + A11 + A12 +
          A13 + A14 + A15 +
          A16 + A17 + A18 +
          A19 + A20;
  Total.Name = "Total";
  Total.SetAttrs("Width3,ColorBlack");

  // Five-bar average of the vote count; it is not placed in the returned package.
  FormulaData TotalA = MA(Total,5);
  TotalA.Name = "TotalA";
  TotalA.SetAttrs("Width3,ColorRed");


  // Closeup holds when the close is at or above the previous close, and CloseDn when it is
  // strictly below. An unchanged close counts as up, and the two never hold together.
  FormulaData Closeup = CLOSE >= REF(CLOSE,1);
  Closeup.Name = "Closeup";
  FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
  CloseDn.Name = "CloseDn";

  // The colouring mode DALDARA picks which test paints bars. Mode 1 compares the vote count with the
  // bar before, modes 2 to 21 read the single vote A1 to A20 (mode k uses vote k-1, so mode 2 is
  // the 3-bar oscillator and mode 21 the 60-bar one), and modes 22 and 23 are handled by AA5 to
  // AA16. Any other value, including 0, leaves every AA series NaN, so no bar is recoloured.
  FormulaData AA1 = IF( DALDARA == 1 & Total < REF(Total,1) & Closeup,STOCK,
                    IF( DALDARA == 2 & A1 == 0 & Closeup,STOCK,
                    IF( DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                    IF( DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                    IF( DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                    IF( DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                    IF( DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                    IF( DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                    IF( DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                    IF( DALDARA == 10& A9 == 0 & Closeup, STOCK,
                    IF( DALDARA == 11& A10 == 0& Closeup, STOCK,
                    IF( DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                    IF( DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                    IF( DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                    IF( DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                    IF( DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                    IF( DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                    IF( DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                    IF( DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                    IF( DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                    IF( DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                    double.NaN )))))))))))))))))))));

  // AA1 marks a falling count or a zero vote on up-close bars. Across AA1 to AA4, the vote test
  // (fall or rise, or A equal to 0 or 1) is crossed with Closeup and CloseDn, so for one mode a
  // bar lands in at most one of the four. In mode 1, a count of 12 after 14 with a higher close
  // lands here.
  AA1.Name = "AA1";
  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

  // AA2 applies the same falling or zero-vote tests to down-close bars and draws them with a
  // filled dark red body instead of AA1's white one.
  FormulaData AA2 = IF( DALDARA == 1 & Total < REF(Total,1) & CloseDn,STOCK,
                    IF( DALDARA == 2 & A1 == 0 & CloseDn,STOCK,
                    IF( DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 10& A9 == 0 & CloseDn, STOCK,
                    IF( DALDARA == 11& A10 == 0& CloseDn, STOCK,
                    IF( DALDARA == 12 & A11 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 13 & A12 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 14 & A13 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 15 & A14 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 16 & A15 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 17 & A16 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 18 & A17 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 19 & A18 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 20 & A19 == 0 &CloseDn, STOCK,
                    IF( DALDARA == 21 & A20 == 0 &CloseDn, STOCK,
                    double.NaN )))))))))))))))))))));
  AA2.Name = "AA2";
  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

  // AA3 covers a held or rising count in mode 1 (an equal count counts as rising), or the chosen A
  // equal to 1, on up-close bars. In mode 5, A4 reads the 12-bar oscillator, so a non-negative
  // OST4 on an up close lands here.
  FormulaData AA3 = IF( DALDARA == 1 & Total >= REF(Total,1) & Closeup,STOCK,
                    IF( DALDARA == 2 & A1 == 1 & Closeup,STOCK,
                    IF( DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                    IF( DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                    IF( DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                    IF( DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                    IF( DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                    IF( DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                    IF( DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                    IF( DALDARA == 10& A9 == 1 & Closeup, STOCK,
                    IF( DALDARA == 11& A10 == 1& Closeup, STOCK,
                    IF( DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                    IF( DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                    IF( DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                    IF( DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                    IF( DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                    IF( DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                    IF( DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                    IF( DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                    IF( DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                    IF( DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                    double.NaN )))))))))))))))))))));
  AA3.Name = "AA3";
  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  // AA4 is the rising case on down-close bars. Each nested IF tests a different DALDARA value, so
  // at most one branch can be true, and the nesting order does not change the result.
  FormulaData AA4 = IF( DALDARA == 1 & Total >= REF(Total,1) & CloseDn,STOCK,
                    IF( DALDARA == 2 & A1 == 1 & CloseDn,STOCK,
                    IF( DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 10& A9 == 1 & CloseDn, STOCK,
                    IF( DALDARA == 11& A10 == 1& CloseDn, STOCK,
                    IF( DALDARA == 12 & A11 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 13 & A12 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 14 & A13 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 15 & A14 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 16 & A15 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 17 & A16 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 18 & A17 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 19 & A18 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 20 & A19 == 1 &CloseDn, STOCK,
                    IF( DALDARA == 21 & A20 == 1 &CloseDn, STOCK,
                    double.NaN )))))))))))))))))))));
  AA4.Name = "AA4";
  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // Mode 22 colours bars against the pivot pair DD and DD1. Red means below both, blue means at or
  // above the higher, and gold means between them (or on PLmn). A close exactly on PLmn, below
  // PLmx, is gold.
  FormulaData AA5 = IF( DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK,double.NaN);
  // AA5 and AA6 are the red case, a close below both DD and DD1, split by up or down close. With
  // DD 12 and DD1 11, a close of 10.5 is red, 11.5 is gold and 12 is blue.
  AA5.Name = "AA5";
  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

  FormulaData AA6 = IF( DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK,double.NaN);
  AA6.Name = "AA6";
  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  // This is the blue case: a close at or above the higher of DD and DD1. A close exactly equal to
  // PLmx lands here, not in gold.
  FormulaData AA7 = IF( DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK,double.NaN);
  AA7.Name = "AA7";
  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  FormulaData AA8 = IF( DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK,double.NaN);
  AA8.Name = "AA8";
  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // When DD equals DD1, PLmn equals PLmx, so CLOSE >= PLmn & CLOSE < PLmx cannot hold, and each
  // bar in mode 22 is red or blue.
  FormulaData AA9 = IF( DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK,double.NaN);
  AA9.Name = "AA9";
  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

  FormulaData AA10 = IF( DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK,double.NaN);
  AA10.Name = "AA10";
  AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

  // Mode 23 applies the same red, blue and gold scheme against Tenkan and Kijun. A close equal to
  // the lower line, while the two lines differ, is gold.
  FormulaData AA11 = IF( DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK,double.NaN);
  // This is the mode 23 red case: a close below both Tenkan and Kijun. With Tenkan 105 and Kijun
  // 103, a close of 102 is red, 104 is gold and 105 is blue.
  AA11.Name = "AA11";
  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

  FormulaData AA12 = IF( DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK,double.NaN);
  AA12.Name = "AA12";
  AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  // A close equal to the higher of Tenkan and Kijun is blue.
  FormulaData AA13 = IF( DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK,double.NaN);
  AA13.Name = "AA13";
  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  FormulaData AA14 = IF( DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK,double.NaN);
  AA14.Name = "AA14";
  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // Gold needs MnTK <= close < MxTK. With the lines at 103 and 105, that means closes from 103 up
  // to just under 105. When Tenkan equals Kijun, the range is empty.
  FormulaData AA15 = IF( DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK,double.NaN);
  AA15.Name = "AA15";
  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

  FormulaData AA16 = IF( DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK,double.NaN);
  AA16.Name = "AA16";
  AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

  // Hides the value labels of all sixteen colouring series. Each one carries STOCK on the bars its
  // test selects and NaN elsewhere.
  SETTEXTVISIBLE(AA1,false);
  SETTEXTVISIBLE(AA2,false);
  SETTEXTVISIBLE(AA3,false);
  SETTEXTVISIBLE(AA4,false);
  SETTEXTVISIBLE(AA5,false);
  SETTEXTVISIBLE(AA6,false);
  SETTEXTVISIBLE(AA7,false);
  SETTEXTVISIBLE(AA8,false);
  SETTEXTVISIBLE(AA9,false);
  SETTEXTVISIBLE(AA10,false);
  SETTEXTVISIBLE(AA11,false);
  SETTEXTVISIBLE(AA12,false);
  SETTEXTVISIBLE(AA13,false);
  SETTEXTVISIBLE(AA14,false);
  SETTEXTVISIBLE(AA15,false);
  SETTEXTVISIBLE(AA16,false);
//-------------------------//

  return new FormulaPackage( new FormulaData[]
                   { MID,
											HL,
											LL,
											HL2,
											LL2,
                       Val7,
                       Val6,
                       Val5,
                       Val4,
                       Val3,
                       Val2,
                       Val1,
                       DOT10,
                       DOT9,
                       DOT8,
                       DOT7,
                       DOT3,
                       DOT1,
                       DD,
                       DD1,
                       WD,
                       DOT6,
                       DOT5,
                       AA1,
                       AA2,
                       AA3,
                       AA4,

                       AA5,
                       AA6, 
                       AA7,
                       AA8,
                       AA9,
                       AA10,
                       AA11,
                       AA12,
                       AA13,
                       AA14,
                       AA15,
                       AA16
                } , "");
      }

        /// <summary>
        /// Display name of the formula; the description below is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }

    }
}
