/*
 * Builds one chart indicator from a single bar series, with every series computed as a
 * whole-series expression in Run and no loops. Run first draws a mean and two band pairs, then
 * scores the strict ordering of the close, Tenkan, Kijun and the two Senkou lines into one signed
 * cloud score, Total. The sign of that score picks which side's volatility-zone lines are plotted,
 * with shaded fills between them. A short pivot band follows, then twenty close-weighted ratios
 * are reduced to 0/1 columns, and their count replaces Total. The DALDARA value chooses which
 * column, count or band colours the bars, and only the listed plot series are returned. Order
 * matters because the zone lines must read the cloud score before Total is reused.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws BBN bands around a shifted typical-price mean, volatility zones that flip with the
    /// cloud ordering score, and a short pivot band. Bar colours are chosen by the DALDARA mode.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PZO_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Period shared by the typical-price average and by the STDP of the close, which together
        /// build MID and the four bands in Run.
        /// </summary>
        public double BBN;           
        /// <summary>
        /// Multiplier of the close deviation for the inner pair HL and LL. With MID 100 and a
        /// deviation of 2, PZ1 = 1 puts them at 102 and 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2. With the same MID 100 and deviation 2, PZ2 =
        /// 2 puts them at 104 and 96.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback for the highest high and lowest low whose midpoint is Tenkan (C5). Tenkan is
        /// SMA2 in the ordering score.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for the Kijun midpoint. It is also the shift applied to both Senkou lines, and
        /// SenkouB's lookback is twice this value, so the default 26 gives a 52-bar midpoint
        /// shifted 26 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests whether this equals 0, which makes the Chikou series all NaN. Any other
        /// value uses the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this by exact equality, so only the whole values 1 to 23 select a bar
        /// series. A fractional value such as 2.5 matches no branch and leaves every bar series
        /// NaN.
        /// </summary>
        public double DALDARA;               // # of Columns in Alt Prnt Clouds

        /// <summary>
        /// Registers the seven inputs. Each call passes a name and then three strings; for BBN
        /// these are 60, 10 and 100, the default and range quoted in the note inside Run.
        /// </summary>
        public DALDARA_HK_OB20_PZO_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {

            AddParam("BBN", "60", "10", "100", "", FormulaParamType.NumericData);
            // Pz1 defaults to 1 and Pz2 to 2, so by default the outer band sits twice as far from
            // MID as the inner band.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.NumericData);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.NumericData);
	        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NumericData);
    	    AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NumericData);
	        // Chikou_Plt is given the values 0 to 1. Only the value 0 changes the result, by
	        // blanking Chikou.
	        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NumericData);
            // DALDARA 1 to 21 colours bars by the PZO columns, 22 by the pivot band and 23 by the
            // Tenkan/Kijun band. With 0, no bar series gets a value.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.NumericData);

 
        }
                    

        /// <summary>
        /// Computes every series in one pass from the provider and the parameter fields. It returns
        /// a FormulaPackage holding only the bands, zone lines and fills, pivot lines and the
        /// sixteen bar series, while scores, PZO columns and Ichimoku lines stay internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
	    {
      

            // Set before anything else; every series below, including H, L, C, CLOSE and STOCK, is
            // built after this assignment.
            DataProvider = DP;

            // Bollinger Bands using (H + L + C) / 3  in place of close (Much Faster moves based on PZ settings)...10 Thru 100 BBN default is 60.
           
            var DD = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of (H + L + C) / 3, read one bar back through REF(...,
            // 1), so the current bar's own prices do not move it.
            DD.Name = "MID";
            DD.SetAttrs("Width3,ColorBlue");
            // The band width uses the deviation of CLOSE on the current bar, with no REF, while
            // the centre is the lagged typical-price mean. Each band is MID plus or minus a
            // multiple of that deviation: with MID 100, deviation 2 and PZ1 1, HL is 102 and LL is
            // 98.
            var Vall = DD + PZ1 * (STDP(CLOSE, BBN));
            Vall.Name = "HL";
            Vall.SetAttrs("Width2,ColorBlack");
            var Vall2 = DD - PZ1 * (STDP(CLOSE, BBN));
            Vall2.Name = "LL";
            Vall2.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 with the same deviation. With PZ2 2 and the numbers above,
            // HL2 is 104 and LL2 is 96.
            var Vall3 = DD + PZ2 * (STDP(CLOSE, BBN));
            Vall3.Name = "HL2";
            Vall3.SetAttrs("Width2,ColorBlack");
            var Vall4 = DD - PZ2 * (STDP(CLOSE, BBN));
            Vall4.Name = "LL2";
            Vall4.SetAttrs("Width2,ColorBlack");
            // Hides the value text of the five band series. All five are still placed in the
            // returned package.
            SETTEXTVISIBLE (DD, false);
            SETTEXTVISIBLE (Vall, false);
            SETTEXTVISIBLE (Vall2, false);
            SETTEXTVISIBLE (Vall3, false);
            SETTEXTVISIBLE (Vall4, false);
            


         // Clouds - Alternative Polar Clouds (9)
            //Clouds - Ichimoku Clouds (9)
            //Clouds - Parabolic Clouds (9)

            //Tenkan:	(H1 + L1) / 2
	        //Kijun:	(H2 + L2) / 2

            var C5 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the TENKANPERIOD-bar highest high and lowest low. For
            // example, a high of 110 and a low of 100 give 105.
            C5.Name = "Tenkan";
            C5.SetAttrs("ColorCyan");
            // Kijun is the same midpoint over KIJUNPERIOD bars.
            var C6 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;  
            C6.Name = "Kijun";
            C6.SetAttrs("ColorMagenta"); 
            // With CHIKOU_PLT 0 every bar is NaN. Otherwise the series is the close under REF with
            // -KIJUNPERIOD, the opposite sign of the other shifts here.
            var C7 = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD) ); 
            C7.Name = "Chikou";
            C7.SetAttrs("ColorBlack"); 

            // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD. For example,
            // a Tenkan of 105 and a Kijun of 101 give 103.
            var C8 = REF((C5 + C6) / 2, KIJUNPERIOD)  ;  
            C8.Name = "SenkouA";
            C8.SetAttrs("colorBlue"); 
            // SenkouB takes the high/low midpoint over 2 * KIJUNPERIOD bars, 52 by default, and
            // applies the same KIJUNPERIOD shift as SenkouA.
            var C9 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); 
            C9.Name = "SenkouB";
            C9.SetAttrs("Colorred"); 

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun, and form the band for DALDARA
            // mode 23.
            var MnTK = MIN (C5, C6);
			MnTK.Name = "MnTK";
			var MxTK = MAX (C5, C6);
			MxTK.Name = "MxTK";

            // Variables for Tenkan, Kijun, SenkouA and SenkouB (And Chikou which is the blank C7).

            var BLTK = (C5 >= C6);
            BLTK.Name = "BLTK";
	        var BRTK = (C5 < C6);
            BRTK.Name = "BRTK";

            // These aliases fix the roles used by every formation below: 1 is the close, 2 Tenkan,
            // 3 Kijun, 4 SenkouA and 5 SenkouB. The formations are written only in these aliases,
            // so changing which series an alias holds changes every score.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = C5.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = C6.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = C8.Clone();
            SMA4.Name = "SMA4";
            var SMA5= C9.Clone();
            SMA5.Name = "SMA5";

            // Each formation chains four strict > tests through all five aliases, so it holds only
            // when the bar's values fall in exactly that order. Here a close of 105, Tenkan 103,
            // Kijun 101, SenkouA 99 and SenkouB 97 give 10.
            var P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
            P10.Name = "P10";
            
            // Priority 9 Formations 1A, 1B, B1A & B1B
            var Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0 );
            Con9A.Name = "Con9A";
            var Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0 );
            Con9B.Name = "Con9B";
            var Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0 );
            Con9C.Name = "Con9C";
            var Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0 );
            Con9D.Name = "Con9D";

            // A group total is the sum of its formations, each either its weight or 0. On a bar
            // that matches one listed ordering, the group gives that weight and every other group
            // gives 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
          
                    // Priority 8 Formations 2A, 2B & 2C
            var Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0 );
            Con8A.Name = "Con8A";
            var Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0 );
            Con8B.Name = "Con8B";
            var Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0 );
            Con8C.Name = "Con8C";

            // The three formations here sum the same way. Each contributes 8 only when its full
            // five-way order holds.
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

                 // Priority 7 Formations 3A, 3B, 3C, 3D, 3E & 3F
            var Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0 );
            Con7A.Name = "Con7A";
            var Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0 );
            Con7B.Name = "Con7B";
            var Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0 );
            Con7C.Name = "Con7C";
            var Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0 );
            Con7D.Name = "Con7D";
            var Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0 );
            Con7E.Name = "Con7E";
            var Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0 );
            Con7F.Name = "Con7F";

            // Six formations of weight 7, summed like the groups above.
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            
                     // Priority 6 Formations 4A, 4B, 4C, 4D, 4E, 4F & 4G
            var Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0 );
            Con6A.Name = "Con6A";
            var Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0 );
            Con6B.Name = "Con6B";
            var Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0 );
            Con6C.Name = "Con6C";
            var Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0 );
            Con6D.Name = "Con6D";
            var Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0 );
            Con6E.Name = "Con6E";
            var Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0 );
            Con6F.Name = "Con6F";
            var Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0 );
            Con6G.Name = "Con6G";

            // Seven formations of weight 6. This group and its negative counterpart are the
            // largest besides the ten-member groups.
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

                         // Priority 5 Formations 5A, 5B, 5C, 5D, 5E & 5F
            var Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0 );
            Con5A.Name = "Con5A";
            var Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0 );
            Con5B.Name = "Con5B";
            var Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0 );
            Con5C.Name = "Con5C";
            var Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0 );
            Con5D.Name = "Con5D";
            var Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0 );
            Con5E.Name = "Con5E";
            var Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0 );
            Con5F.Name = "Con5F";

            // Six formations of weight 5.
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

                            // Priority 4 Formations 6A, 6B, 6C & 6D
            var Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0 );
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0 );
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0 );
            Con4C.Name = "Con4C";
            var Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0 );
            Con4D.Name = "Con4D";

            // Four formations of weight 4.
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

                             // Priority 3 Formations 7A, 7B, 7C, 7D, 7E, 7F, 7G, 7H, 7I & 7J
            var Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0 );
            Con3A.Name = "Con3A";
            var Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0 );
            Con3B.Name = "Con3B";
            var Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0 );
            Con3C.Name = "Con3C";
            var Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0 );
            Con3D.Name = "Con3D";
            var Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0 );
            Con3E.Name = "Con3E";
            var Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0 );
            Con3F.Name = "Con3F";
            var Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0 );
            Con3G.Name = "Con3G";
            var Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0 );
            Con3H.Name = "Con3H";
            var Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0 );
            Con3I.Name = "Con3I";
            var Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0 );
            Con3J.Name = "Con3J";

            // Ten formations of weight 3.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

                             // Priority 2 Formations 8A, 8B, 8C, 8D, 8E & 8F
            var Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0 );
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0 );
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0 );
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0 );
            Con2D.Name = "Con2D";
            var Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0 );
            Con2E.Name = "Con2E";
            var Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0 );
            Con2F.Name = "Con2F";

            // Six formations of weight 2.
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

                             // Priority 1 Formations 9A, 9B, 9C, 9D, 9E, 9F, 9G, 9H, 9I & 9J
            var Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0 );
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0 );
            Con1B.Name = "Con1B";
            var Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0 );
            Con1C.Name = "Con1C";
            var Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0 );
            Con1D.Name = "Con1D";
            var Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0 );
            Con1E.Name = "Con1E";
            var Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0 );
            Con1F.Name = "Con1F";
            var Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0 );
            Con1G.Name = "Con1G";
            var Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0 );
            Con1H.Name = "Con1H";
            var Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0 );
            Con1I.Name = "Con1I";
            var Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0 );
            Con1J.Name = "Con1J";

            // The positive side now holds 1 + 4 + 3 + 6 + 7 + 6 + 4 + 10 + 6 + 10 = 57 formations,
            // weighted 10 down to 1.
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

                            // Priority -1 Minor Negative Formations A1, A2, A3, A4, A5, A6, A7, A8, A9 & A10
            var ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0 );
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0 );
            ConM1B.Name = "ConM1B";
            var ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0 );
            ConM1C.Name = "ConM1C";
            var ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0 );
            ConM1D.Name = "ConM1D";
            var ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0 );
            ConM1E.Name = "ConM1E";
            var ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0 );
            ConM1F.Name = "ConM1F";
            var ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0 );
            ConM1G.Name = "ConM1G";
            var ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0 );
            ConM1H.Name = "ConM1H";
            var ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0 );
            ConM1I.Name = "ConM1I";
            var ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0 );
            ConM1J.Name = "ConM1J";

            // Ten formations of weight -1, summed like the positive groups.
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

                            // Priority -2 Minor Negative Formations B1A, B1B, B1C, B1D, B1E & B1F
            var ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0 );
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0 );
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0 );
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0 );
            ConM2D.Name = "ConM2D";
            var ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0 );
            ConM2E.Name = "ConM2E";
            var ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0 );
            ConM2F.Name = "ConM2F";

            // Six formations of weight -2.
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

                            // Priority -3 Nasty Moderate Negative Formations C1A, C1B, C1C, C1D, C1E, C1F, C1G, C1H, C1I & C1J
            var ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0 );
            ConM3A.Name = "ConM3A";
            var ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0 );
            ConM3B.Name = "ConM3B";
            var ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0 );
            ConM3C.Name = "ConM3C";
            var ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0 );
            ConM3D.Name = "ConM3D";
            var ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0 );
            ConM3E.Name = "ConM3E";
            var ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0 );
            ConM3F.Name = "ConM3F";
            var ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0 );
            ConM3G.Name = "ConM3G";
            var ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0 );
            ConM3H.Name = "ConM3H";
            var ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0 );
            ConM3I.Name = "ConM3I";
            var ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0 );
            ConM3J.Name = "ConM3J";
 
            // Ten formations of weight -3.
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

                            // Priority -4 Nasty Negative Formations D1A, D1B, D1C & D1D
            var ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0 );
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0 );
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0 );
            ConM4C.Name = "ConM4C";
            var ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0 );
            ConM4D.Name = "ConM4D";

            // Four formations of weight -4.
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

                            // Priority -5 Very Bad Negative Formations E1A, E1B, E1C, E1D, E1E & E1F
            var ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0 );
            ConM5A.Name = "ConM5A";
            var ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0 );
            ConM5B.Name = "ConM5B";
            var ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0 );
            ConM5C.Name = "ConM5C";
            var ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0 );
            ConM5D.Name = "ConM5D";
            var ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0 );
            ConM5E.Name = "ConM5E";
            var ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0 );
            ConM5F.Name = "ConM5F";

            // Six formations of weight -5.
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

                            // Priority -6 Bad Formations F1A, F1B, F1C, F1D, F1E, F1F & F1G
            var ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0 );
            ConM6A.Name = "ConM6A";
            var ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0 );
            ConM6B.Name = "ConM6B";
            var ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0 );
            ConM6C.Name = "ConM6C";
            var ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0 );
            ConM6D.Name = "ConM6D";
            var ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0 );
            ConM6E.Name = "ConM6E";
            var ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0 );
            ConM6F.Name = "ConM6F";
            var ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0 );
            ConM6G.Name = "ConM6G";

            // Seven formations of weight -6.
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

                            // Priority -7 Very Nasty Formations & F1F
            var ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0 );
            ConM7A.Name = "ConM7A";
            var ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0 );
            ConM7B.Name = "ConM7B";
            var ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0 );
            ConM7C.Name = "ConM7C";
            var ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0 );
            ConM7D.Name = "ConM7D";
            var ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0 );
            ConM7E.Name = "ConM7E";
            var ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0 );
            ConM7F.Name = "ConM7F";

            // Six formations of weight -7.
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

                            // Priority -8 Very Bad Negative Formations H1A, H1B & H1C
            var ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0 );
            ConM8A.Name = "ConM8A";
            var ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0 );
            ConM8B.Name = "ConM8B";
            var ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0 );
            ConM8C.Name = "ConM8C";

            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

                            // Priority -9 Very Bad Negative Formations J1A, J1B, J1C & J1D
            var ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0 );
            ConM9A.Name = "ConM9A";
            var ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0 );
            ConM9B.Name = "ConM9B";
            var ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0 );
            ConM9C.Name = "ConM9C";
            var ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0 );
            ConM9D.Name = "ConM9D";

            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

                            // Priority -10 Worst Negative Formation K1
            var M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0 );
            M10.Name = "M10";

                // Total Cloud Formation Results (purposely numbered above) now added up.

            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // Total is the cloud score, the sum of all twenty group totals. The 114 formations can
            // cover at most 114 of the 120 orderings of five values, so at least six orderings,
            // like any tie, give 0. A bar whose ordering is listed once gets that formation's
            // weight, for example 10 or -7.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
	        var RT = REF (Total , 1); 
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
    
// Vol Zone


        var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
        // AVTR is the 20-bar average of the two-bar range, HHV(H, 2) - LLV(L, 2). SD is the
        // deviation of that same range over 20 bars.
        AVTR.Name = "AVTR";
        var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
        SD.Name = "SD";
        // The bull lines sit under recent highs: each is the 20-bar highest value of H - AVTR + k
        // * SD, with k = -3 for BLV7 rising to +3 for BLV1. With a steady AVTR of 2, SD of 0.5 and
        // a top high of 50, BLV7 is 46.5, BLV4 48 and BLV1 49.5.
        var BLV7 = HHV(H - AVTR - 3 * SD, 20);
        BLV7.Name = "BLV7";
        // The bear lines mirror this above recent lows: each is the 20-bar lowest value of L +
        // AVTR + k * SD, with k = +3 for BrV7 down to -3 for BrV1. With the same numbers and a
        // bottom low of 40, BrV7 is 43.5, BrV4 42 and BrV1 40.5.
        var BrV7 = LLV(L + AVTR + 3 * SD, 20);
        BrV7.Name = "BrV7";
		var BLV6 = HHV(H - AVTR - 2  * SD, 20);
		BLV6.Name = "BLV6";
		var BrV6 = LLV(L + AVTR + 2 * SD, 20);
		BrV6.Name = "BrV6";
        var BLV5 = HHV(H - AVTR - 1 * SD, 20);
        BLV5.Name = "BLV5";
        var BrV5 = LLV(L + AVTR + 1 * SD, 20);
        BrV5.Name = "BrV5";
		var BLV4 = HHV(H - AVTR , 20);
		BLV4.Name = "BLV4";
		var BrV4 = LLV(L + AVTR , 20);
		BrV4.Name = "BrV4";
		var BLV3 = HHV(H - AVTR + SD, 20);
		BLV3.Name = "BLV3";
		var BrV3 = LLV(L + AVTR - SD, 20);
		BrV3.Name = "BrV3";
		var BLV2 = HHV(H - AVTR + 2 * SD, 20);
		BLV2.Name = "BLV2";
		var BrV2 = LLV(L + AVTR - 2 * SD, 20);
		BrV2.Name = "BrV2";
		var BLV1 = HHV(H - AVTR + 3 * SD, 20);
		BLV1.Name = "BLV1";
		var BrV1 = LLV(L + AVTR - 3 * SD, 20);
		BrV1.Name = "BrV1";

		// The cloud score's sign picks the side on each bar. Any Total of 0 or more, including
		// ties and unlisted orderings, takes the bull lines, and a Total of -3 takes the bear
		// lines. These IFs must stay above the point where Total is reassigned further down.
		var Val7 = IF(Total >= 0, BLV7, BrV7);
		Val7.Name = "Val7";
		Val7.SetAttrs("ColorBlack");
		var Val6 = IF(Total >= 0, BLV6, BrV6);
		Val6.Name = "Val6";
		Val6.SetAttrs("ColorBlue");
		var Val5 = IF(Total >= 0, BLV5, BrV5);
		Val5.Name = "Val5";
		Val5.SetAttrs("ColorCyan");
		var Val4 = IF(Total >= 0, BLV4, BrV4);
		Val4.Name = "Val4";
		Val4.SetAttrs("ColorRed");
		var Val3 = IF(Total >= 0, BLV3, BrV3);
		Val3.Name = "Val3";
		Val3.SetAttrs("ColorGreen");
		var Val2 = IF(Total >= 0, BLV2, BrV2);
		Val2.Name = "Val2";
		Val2.SetAttrs("ColorLime");
		var Val1 = IF(Total >= 0, BLV1, BrV1);
		Val1.Name = "Val1";
		Val1.SetAttrs("ColorGold");
		
		// Each FILLRGN has the constant condition 1, so all six shaded bands cover every bar
		// between consecutive Val lines from Val1 to Val7, with Val4 at the plain AVTR offset in
		// the middle.
		var FL = FILLRGN(1, Val1, Val2);
		FL.SetAttrs("Brush#45FFD700");
		var LF = FILLRGN(1, Val2, Val3);
		LF.SetAttrs("Brush#55ADFF2F");
		var LO = FILLRGN(1, Val3, Val4);
		LO.SetAttrs("Brush#35008000");
		var OR = FILLRGN(1, Val4, Val5);
		OR.SetAttrs("Brush#30FF0000");
		var RC = FILLRGN(1, Val5, Val6);
		RC.SetAttrs("Brush#2000FFFF");
		var CB = FILLRGN(1, Val6, Val7);
		CB.SetAttrs("Brush#30D3D3D3");
		
		// Hides the value text of the seven zone lines; the lines and fills are still returned.
		SETTEXTVISIBLE(Val7, false);
		SETTEXTVISIBLE(Val6, false);
		SETTEXTVISIBLE(Val5, false);
		SETTEXTVISIBLE(Val4, false);
		SETTEXTVISIBLE(Val3, false);
		SETTEXTVISIBLE(Val2, false);
		SETTEXTVISIBLE(Val1, false);		


// Vol Zone Ends here

        // Pivot Lines (short and weekly averages of (H + L + C) / 3)

            var PL = REF(MA((H + L + C) / 3, 3), 1);
            // PL is the 3-bar typical-price average taken one bar back, and PL1 is PL one further
            // bar back. The display name "DD" here belongs to PL, not to the variable DD above,
            // which is named "MID".
            PL.Name = "DD";
            PL.SetAttrs("Width2,ColorDarkGreen");
            var PL1 = REF(PL, 1);
            PL1.Name = "DD1";
            PL1.SetAttrs("Width2,ColorDarkGreen");
            // WD averages the typical price over 15 bars, also lagged one bar.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // HFill and VFill are the upper and lower of PL and PL1, and form the band for DALDARA
            // mode 22.
            var HFill = MAX(PL, PL1);
            // For example, PL 101 and PL1 100 give PLmx 101 and PLmn 100.
            HFill.Name = "PLmx";
            var VFill = MIN(PL, PL1);
            VFill.Name = "PLmn";
            SETTEXTVISIBLE(PL, false);
            SETTEXTVISIBLE(PL1, false);
            SETTEXTVISIBLE(WD, false);
            // PLUp fills between PL and PL1 only on bars where PL is above PL1, and PLDn only
            // where it is below. When PL equals PL1, neither fill draws.
            var PLUp = FILLRGN((PL > PL1), PL, PL1);
            PLUp.SetAttrs("Brush#5000FF00");
            var PLDn = FILLRGN((PL < PL1), PL, PL1);
            PLDn.SetAttrs("Brush#80008000");

        // PZOIP Impulse System

			var R = IF(C > REF(C,1),C,-C);
            // R carries the close with a sign: a close above the previous close keeps it positive,
            // and an unchanged or lower close makes it negative.
            R.Name = "R";
            // Each PZO divides the EMA of the signed close by the EMA of the close over the same
            // period and scales the result by 100. If every close in the window rose, R equals C
            // and the value is 100; if every close fell, it is -100. An EMA(R) of 20 against an
            // EMA(C) of 100 gives 20.
            var PZO1 = (100 * (EMA(R, 4) / EMA(C, 4)));
            PZO1.Name = "PZO1";
            var PZO2 = (100 * (EMA(R, 8) / EMA(C, 8)));
            PZO2.Name = "PZO2";
            var PZO3 = (100 * (EMA(R, 12) / EMA(C, 12)));
            PZO3.Name = "PZO3";
            var PZO4 = (100 * (EMA(R, 16) / EMA(C, 16)));
            PZO4.Name = "PZO4";
            var PZO5 = (100 * (EMA(R, 20) / EMA(C, 20)));
            PZO5.Name = "PZO5";
            var PZO6 = (100 * (EMA(R, 24) / EMA(C, 24)));
            PZO6.Name = "PZO6";
            var PZO7 = (100 * (EMA(R, 28) / EMA(C, 28)));
            PZO7.Name = "PZO7";
            var PZO8 = (100 * (EMA(R, 32) / EMA(C, 32)));
            PZO8.Name = "PZO8";
	        // The twenty periods step by 4, so PZO k uses period 4 * k, from 4 for PZO1 up to 80
	        // for PZO20.
	        var PZO9 = (100 * (EMA(R, 36) / EMA(C, 36)));
	        PZO9.Name = "PZO9";
	        var PZO10 = (100 * (EMA(R, 40) / EMA(C, 40)));
	        PZO10.Name = "PZO10";
	        var PZO11 = (100 * (EMA(R, 44) / EMA(C, 44)));
	        PZO11.Name = "PZO11";
	        var PZO12 = (100 * (EMA(R, 48) / EMA(C, 48)));
	        PZO12.Name = "PZO12";
	        var PZO13 = (100 * (EMA(R, 52) / EMA(C, 52)));
	        PZO13.Name = "PZO13";
	        var PZO14 = (100 * (EMA(R, 56) / EMA(C, 56)));
	        PZO14.Name = "PZO14";
	        var PZO15 = (100 * (EMA(R, 60) / EMA(C, 60)));
	        PZO15.Name = "PZO15";
	        var PZO16 = (100 * (EMA(R, 64) / EMA(C, 64)));
	        PZO16.Name = "PZO16";
	        var PZO17 = (100 * (EMA(R, 68) / EMA(C, 68)));
	        PZO17.Name = "PZO17";
	        var PZO18 = (100 * (EMA(R, 72) / EMA(C, 72)));
	        PZO18.Name = "PZO18";
	        var PZO19 = (100 * (EMA(R, 76) / EMA(C, 76)));
	        PZO19.Name = "PZO19";
	        var PZO20 = (100 * (EMA(R, 80) / EMA(C, 80)));
	        PZO20.Name = "PZO20";

	
            // Each column is 1 when its PZO is zero or above and 0 when it is negative. So an
            // exactly balanced ratio counts as positive.
            var A1 = IF ((PZO1) >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF ((PZO2) >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF ((PZO3) >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF ((PZO4) >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF ((PZO5) >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF ((PZO6) >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF ((PZO7) >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF ((PZO8) >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF ((PZO9) >= 0, 1, 0);
            A9.Name = "A9";
	        var A10 = IF ((PZO10) >= 0, 1, 0);
	        A10.Name = "A10";
	        var A11 = IF ((PZO11) >= 0, 1, 0);
	        A11.Name = "A11";
	        var A12 = IF ((PZO12) >= 0, 1, 0);
	        A12.Name = "A12";
	        var A13 = IF ((PZO13) >= 0, 1, 0);
	        A13.Name = "A13";
	        var A14 = IF ((PZO14) >= 0, 1, 0);
	        A14.Name = "A14";
	        var A15 = IF ((PZO15) >= 0, 1, 0);
	        A15.Name = "A15";
	        var A16 = IF ((PZO16) >= 0, 1, 0);
	        A16.Name = "A16";
	        var A17 = IF ((PZO17) >= 0, 1, 0);
	        A17.Name = "A17";
	        var A18 = IF ((PZO18) >= 0, 1, 0);
        	A18.Name = "A18";
        	var A19 = IF ((PZO19) >= 0, 1, 0);
        	A19.Name = "A19";
        	var A20 = IF ((PZO20) >= 0, 1, 0);
        	A20.Name = "A20";
	

            // Alternative Polar Clouds Using Polarizer Number of columns per DALDARA

            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total now holds the count of non-negative PZO columns, 0 to 20; for example, 13
            // columns at or above zero give 13. The zone lines were already built from the cloud
            // score. Moved below this line they would read this count, which is never negative, so
            // they would always show the bull side.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
			// TotalA is a 5-bar average of the column count.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Closeup includes unchanged closes and CloseDn needs a strictly lower close, so on
			// any bar at most one of the two is true. Every bar pair below uses Closeup for the
			// White-brush series and CloseDn for the series brushed in its own colour.
			var Closeup = (CLOSE >= REF (CLOSE,1) );
			Closeup.Name = "Closeup";
			var CloseDn = (CLOSE < REF (CLOSE,1) );
			CloseDn.Name = "CloseDn";
			
			// Bars Need to go opposite of other vertical lines.  Will print Dark Long with Dark Short Colors unless Altered

            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
	    // Only the branch whose mode equals DALDARA can fire. Mode 1 compares the column count
	    // with its previous value, and modes 2 to 21 test column A(m-1), whose PZO period is 4 *
	    // (m - 1). The default mode 2 therefore reads A1, the 4-period ratio, and a count that
	    // drops from 14 to 12 in mode 1 marks the bar here.
	    AA1.Name = "AA1";
	    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	    var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // AA2 has AA1's conditions with CloseDn in place of Closeup. It catches the
            // lower-closing bars of the same weak readings.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA3 and AA4 take the opposite reading: a count at or above its previous value, or
            // the chosen column equal to 1. Because the column is only 0 or 1 and the close tests
            // are exclusive, at most one of AA1 to AA4 gets the bar value in modes 1 to 21.
            AA3.Name = "AA3";
	        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
	        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	        // Mode 22 compares the close with the pivot band: below VFill is red, at or above
	        // HFill is blue, and inside the band (or on VFill) is gold.
	        var AA5 = IF(DALDARA == 22 & CLOSE < VFill & Closeup, STOCK, double.NaN);
	        AA5.Name = "AA5";
	        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        var AA6 = IF(DALDARA == 22 & CLOSE < VFill & CloseDn, STOCK, double.NaN);
	        AA6.Name = "AA6";
	        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        var AA7 = IF(DALDARA == 22 & CLOSE >= HFill & Closeup, STOCK, double.NaN);
	        AA7.Name = "AA7";
	        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        var AA8 = IF(DALDARA == 22 & CLOSE >= HFill & CloseDn, STOCK, double.NaN);
	        AA8.Name = "AA8";
	        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        var AA9 = IF(DALDARA == 22 & CLOSE >= VFill & CLOSE < HFill & Closeup, STOCK, double.NaN);
	        AA9.Name = "AA9";
	        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	        var AA10 = IF(DALDARA == 22 & CLOSE >= VFill & CLOSE < HFill & CloseDn, STOCK, double.NaN);
	        AA10.Name = "AA10";
	        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
	        // Mode 23 applies the same three-way test to the Tenkan/Kijun band. With Tenkan 105
	        // and Kijun 101, MnTK is 101 and MxTK 105, so a close of 100 is red, 103 is gold and
	        // 105 or above is blue.
	        var AA11 = IF(DALDARA ==23 & CLOSE < MnTK & Closeup,STOCK, double.NaN);
	        AA11.Name="AA11";
 	        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        var AA12 = IF(DALDARA ==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
	        AA12.Name="AA12";
 	        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
  	       	var AA13 = IF(DALDARA ==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
  	       	AA13.Name="AA13";
  	       	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  	       	var AA14 = IF(DALDARA ==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
  	       	AA14.Name="AA14";
  	       	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
  	       	var AA15 = IF(DALDARA ==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
  	       	AA15.Name="AA15";
  	       	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
  	       	var AA16 = IF(DALDARA ==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
  	       	AA16.Name="AA16";
  	       	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text of all sixteen bar series; they are still returned in the
            // package.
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


            //PZOIP Impulse Reversal System Ends



		// R E T U R N 
            return new FormulaPackage(new FormulaData[] { DD, Vall, Vall2, Vall3, Vall4, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FL, LF, LO, OR, RC, CB,
				PL, PL1, WD, PLUp, PLDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

        }

        /// <summary>
        /// The display name is "Clouds", not the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }


    }
}
