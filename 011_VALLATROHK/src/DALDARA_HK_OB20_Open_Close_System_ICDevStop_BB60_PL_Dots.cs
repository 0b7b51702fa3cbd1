/*
 * Builds a price-chart study from bar data in one Run pass: typical-price bands with deviation
 * envelopes, Ichimoku-style lines, seven trailing volatility levels with shaded gaps, short
 * typical-price averages, and coloured price bars. The close and four Ichimoku lines are ranked by
 * their strict top-to-bottom order into a score, Total. The sign of Total decides whether the
 * trailing levels sit below the highs or above the lows. Twenty filtered open/close pairs, the
 * DD/DD1 pair and the Tenkan/Kijun pair each classify the close, and the DALDARA field picks which
 * one colours the bars. Run reads the public parameter fields, assigns DataProvider before reading
 * any price series, and returns only the drawable series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class whose only state is the eight public parameter fields plus the inherited
    /// DataProvider; Run reads the fields and never writes them, so each call depends only on the
    /// current parameter values and the provider passed in.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Open_Close_System_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the middle band's typical-price average and for the population standard
        /// deviation of the close that sets all four envelope widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close deviation for the inner envelope lines HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier of the same deviation for the outer envelope lines HL2 and LL2; a value above
        /// PZ1 places them outside the inner pair.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Number of bars by which each of the forty Butterworth-filtered open and close series is
        /// shifted back before the current close is compared with it; 0 compares against the
        /// current bar's filtered values. Changing it moves all twenty pairs together.
        /// </summary>
        public double LB;
        /// <summary>
        /// Window for Tenkan, the midpoint between the highest high and the lowest low over that
        /// many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the shift applied to both Senkou lines and to Chikou, and
        /// half the SenkouB window, so one change here moves four derived lines at once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run tests this only against 0: zero fills Chikou with NaN on every bar, and any other
        /// value fills it with the close taken KIJUNPERIOD bars later.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colour mode, compared by exact equality: 1 to 20 pick a filter pair, 21 the DD/DD1
        /// pair, 22 the Tenkan/Kijun pair. Because the field is a double, a value such as 7.5
        /// matches no mode and no coloured bars are drawn.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers one parameter per field, each as a name followed by three numeric strings. The
        /// names match the fields apart from letter case, as with Pz1 and PZ1, and Run reads the
        /// fields directly.
        /// </summary>
        public DALDARA_HK_OB20_Open_Close_System_ICDevStop_BB60_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100");
            this.AddParam("Pz1", "1", ".8", "3");
            this.AddParam("Pz2", "2", "1.8", "4");
            // LB is registered with 0 allowed as its first bound, which lets the filter pairs be
            // compared unshifted.
            this.AddParam("LB", "3", "0", "100");
            this.AddParam("TenkanPeriod", "9", "0", "100");
            this.AddParam("KijunPeriod", "26", "0", "100");
            // Chikou_Plt acts as an on/off switch, since Run tests only whether it equals 0.
            this.AddParam("Chikou_Plt", "0", "0", "1");
            // The third string here, 22, equals the highest mode value that Run tests for.
            this.AddParam("DALDARA", "1", "0", "22");
        }

        /// <summary>
        /// Each local below holds a series with one value per bar, built with FormulaBase's
        /// functions and overloaded operators. Name labels a series and SetAttrs passes its width,
        /// colour or brush settings. Only the series placed in the returned package are drawn.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series such as H, L, OPEN or CLOSE is read below.
            DataProvider = DP;

            // Middle band: the typical price (H+L+C)/3 averaged over BBN bars, then shifted one
            // bar so that each bar shows the previous bar's average. The deviation added in the
            // envelopes below is not shifted, so the envelopes combine last bar's middle with this
            // bar's spread.
            var X0 = REF(MA((H + L + C) / 3, BBN), 1);
            X0.Name = "MID";
            X0.SetAttrs("Width3,ColorBlue");
            // Envelope width is PZ1 times the population standard deviation of the close over BBN
            // bars. With MID 100, deviation 2, PZ1 1 and PZ2 2, HL is 102, LL 98, HL2 104 and LL2
            // 96.
            var X1 = X0 + PZ1 * STDP(CLOSE, BBN);
            X1.Name = "HL";
            X1.SetAttrs("Width2,ColorBlack");

            // LL mirrors HL below the middle, so the distance from HL to LL is always 2 × PZ1 ×
            // deviation.
            var X2 = X0 - PZ1 * STDP(CLOSE, BBN);
            X2.Name = "LL";
            X2.SetAttrs("Width2,ColorBlack");

            // The outer pair uses PZ2 with the same deviation, so the ratio PZ2/PZ1 fixes how far
            // out it sits relative to the inner pair.
            var X3 = X0 + PZ2 * STDP(CLOSE, BBN);
            X3.Name = "HL2";
            X3.SetAttrs("Width2,ColorBlack");

            var X4 = X0 - PZ2 * STDP(CLOSE, BBN);
            X4.Name = "LL2";
            X4.SetAttrs("Width2,ColorBlack");


            // Text display is turned off for the five band lines, but the lines themselves are
            // still returned in the package.
            SETTEXTVISIBLE(X0, false);
            SETTEXTVISIBLE(X1, false);
            SETTEXTVISIBLE(X2, false);
            SETTEXTVISIBLE(X3, false);
            SETTEXTVISIBLE(X4, false);


            // Midpoint of the highest high and the lowest low over TENKANPERIOD bars; a 9-bar
            // window spanning a high of 120 and a low of 100 gives Tenkan 110.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // The same midpoint over the longer KIJUNPERIOD window, so Kijun reacts more slowly
            // than Tenkan when the two periods are left in that order.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF shift reads forward, so each bar takes the close KIJUNPERIOD bars
            // later. The last KIJUNPERIOD bars have no later close to take.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Average of Tenkan and Kijun, taken from KIJUNPERIOD bars earlier by a positive REF
            // shift, so each bar compares the current close with an older midpoint.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint of a window twice KIJUNPERIOD long, also taken from KIJUNPERIOD bars
            // earlier. With KIJUNPERIOD 26 the window spans 52 bars, and the value shown on a bar
            // comes from 26 bars back.
            var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. Bar-colour mode DALDARA 22
            // measures the close against them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // True where Tenkan is at or above Kijun. BRTK below is its strict complement, so a
            // tie counts as BLTK.
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // SMA1 to SMA5 stand for the close, Tenkan, Kijun, SenkouA and SenkouB; the ranking
            // terms below refer to them only by these numbers.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con term tests one strict top-to-bottom order of all five series and yields its
            // score, or 0 when that order does not hold. P10 needs close > Tenkan > Kijun >
            // SenkouA > SenkouB, the fully rising stack; M10 at the end needs the exact reverse.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & (SMA3 > SMA4
                      & SMA4 > SMA5), 10, 0);
            P10.Name = "P10";
            // The nine-point orders differ from P10 by one swapped neighbour pair: here SenkouB
            // sits above SenkouA, in Con9B Kijun sits above Tenkan, in Con9C Tenkan sits above the
            // close, and in Con9D SenkouA sits above Kijun.
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3
                      & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4
                          & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Terms of the same score are summed. Two different full orders cannot both hold on
            // one bar, so at most one of these four is nonzero and P9 is either 9 or 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // Con8A swaps both the Tenkan/Kijun pair and the Senkou pair of the P10 order. The
            // other eight-point terms likewise move two pairs away from it.
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4
                      & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            // Example: close 105, Tenkan 104, SenkouB 103, Kijun 102 and SenkouA 101 satisfy this
            // order, so Con7A and P7 are 7 on that bar.
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4
                      & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4
                      & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2
                      & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // As with P9, only the single order that holds on a bar can contribute, so P7 is 7 or
            // 0.
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E
                 + Con7F;
            P7.Name = "P7";
            // Six-point orders put Tenkan above the close; in Con6A, Tenkan > close > SenkouB >
            // Kijun > SenkouA.
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5
                      & SMA5 > SMA3
                      & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3
                      & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4
                      & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E
                 + Con6F + Con6G;
            P6.Name = "P6";
            // In Con5A the close stays on top while SenkouB climbs above Tenkan: close > Kijun >
            // SenkouB > Tenkan > SenkouA.
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5
                      & SMA5 > SMA2
                      & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5
                      & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4
                      & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2
                      & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E
                 + Con5F;
            P5.Name = "P5";
            // Con4A puts SenkouB directly under the close, while Tenkan, Kijun and SenkouA keep
            // their P10 order below it.
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5
                      & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3
                      & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // Con3A also keeps the close on top, but both Senkou lines and Kijun are out of place:
            // close > SenkouB > Kijun > Tenkan > SenkouA.
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3
                      & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4
                      & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4
                      & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5
                      & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5
                      & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E
                 + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1
                      & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5
                      & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E
                 + Con2F;
            P2.Name = "P2";
            // Low positive scores can still come from orders where the close sits well down the
            // stack. Con1A is Kijun > Tenkan > SenkouB > close > SenkouA and scores 1.
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4
                      & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4
                      > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4
                      & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2
                      > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3
                      > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1
                      > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5
                      > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1
                      > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2
                      > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E
                 + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // Negative scores begin here. ConM1A is the Con1I order read from bottom to top,
            // SenkouB > close > Kijun > Tenkan > SenkouA, and scores -1.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1
                      > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4
                      & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4
                      & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5
                      & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1
                      & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5
                      & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5
                      & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E
                 + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1
                      > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4
                      & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3
                      & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5
                      & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E
                 + ConM2F;
            M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4
                      & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4
                      & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4
                      & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2
                      & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3
                      & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1
                      & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5
                      & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E
                 + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3
                      & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3
                      & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5
                      & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4
                      & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4
                      & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1
                      & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3
                      & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E
                 + ConM5F;
            M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4
                      & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2
                      & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1
                      & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E
                 + ConM6F + ConM6G;
            M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4
                      & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3
                      & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2
                      & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3
                      & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1
                      & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2
                      & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E
                 + ConM7F;
            M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1
                      & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3
                      & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            // ConM9A is the Con9D order reversed, SenkouB > Kijun > SenkouA > Tenkan > close, and
            // scores -9.
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2
                      & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3
                      & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1
                      & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // SenkouB > SenkouA > Kijun > Tenkan > close, the P10 order reversed, scores -10.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2
                      & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Sum of all the scores. If any two of the five series are equal on a bar, no strict
            // order holds and Total is 0. An order that no term lists also gives 0.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3
            + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3
            + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Total from the previous bar.
            var RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // 20-bar average of the two-bar range, which is the highest high of this bar and the
            // previous one minus their lowest low. With this bar at high 13, low 11 and the
            // previous at high 12, low 10, the two-bar range is 3.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // 20-bar standard deviation of the same two-bar range; together with AVTR it sets the
            // offsets of the seven trailing levels.
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Long-side levels take the 20-bar highest of H minus AVTR plus k times SD, with k
            // running from -3 for BLV7 up to +3 for BLV1. With H 110, AVTR 4 and SD 1 on every
            // bar, BLV7 is 103, BLV4 106 and BLV1 109.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            // Short-side levels take the 20-bar lowest of L plus AVTR minus the same k. With L
            // 100, AVTR 4 and SD 1, BrV7 is 107, BrV4 104 and BrV1 101, so BrV7 lies farthest
            // above the lows, just as BLV7 lies farthest below the highs.
            var BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            var BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            var BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            var BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";

            var BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            var BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            var BrV4 = LLV(L + AVTR, 20);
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

            // A Total at or above 0, including the 0 from ties and unlisted orders, picks the
            // long-side level below the highs; a negative Total picks the short-side level above
            // the lows. This choice is the only route by which the ordering score reaches the
            // returned output.
            var Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            var Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            var Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            // Val4 uses the plain AVTR offset with no SD term, so it is the middle of the seven
            // levels on either side.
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

            // Six fills shade the gaps between neighbouring Val lines, from Val1/Val2 out to
            // Val6/Val7, each with its own brush. A first argument of 1 applies the fill on every
            // bar, unlike the DD fills below, which pass a condition.
            var RGN = FILLRGN(1, Val1, Val2);
            RGN.SetAttrs("Brush#45FFD700");
            var RGN2 = FILLRGN(1, Val2, Val3);
            RGN2.SetAttrs("Brush#55ADFF2F");
            var RGN3 = FILLRGN(1, Val3, Val4);
            RGN3.SetAttrs("Brush#35008000");
            var RGN4 = FILLRGN(1, Val4, Val5);
            RGN4.SetAttrs("Brush#30FF0000");
            var RGN5 = FILLRGN(1, Val5, Val6);
            RGN5.SetAttrs("Brush#2000FFFF");
            var RGN6 = FILLRGN(1, Val6, Val7);
            RGN6.SetAttrs("Brush#30D3D3D3");

            // Text display is turned off for the seven levels; the lines and fills are still
            // returned.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // 3-bar average of the typical price shifted one bar, so DD shows the previous bar's
            // value.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD shifted one more bar, so each bar compares the averages from one and two bars
            // back.
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // The same typical price over 15 bars, also shifted one bar.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the DD/DD1 pair. Bar-colour mode DALDARA 21 measures the close
            // against them.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            // Text display is turned off for the three averages, but the lines are still returned.
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The DD/DD1 gap is filled with one brush while DD is above DD1 and with the brush
            // below while it is lower. On bars where the two are equal, neither fill applies.
            var RGN7 = FILLRGN((DD > DD1), DD, DD1);
            RGN7.SetAttrs("Brush#5000FF00");
            var RGN8 = FILLRGN((DD < DD1), DD, DD1);
            RGN8.SetAttrs("Brush#80008000");

            //OB20

            var BO1 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 3), LB);
            BO1.Name = "BO1";
            // Each BOn is the open run through a two-pole Butterworth filter of period 3n and
            // shifted back LB bars: BO1 above uses period 3, this one 6, and BO20 period 60.
            var BO2 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 6), LB);
            BO2.Name = "BO2";
            var BO3 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 9), LB);
            BO3.Name = "BO3";
            var BO4 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 12), LB);
            BO4.Name = "BO4";
            var BO5 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 15), LB);
            BO5.Name = "BO5";
            var BO6 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 18), LB);
            BO6.Name = "BO6";
            var BO7 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 21), LB);
            BO7.Name = "BO7";
            var BO8 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 24), LB);
            BO8.Name = "BO8";
            var BO9 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 27), LB);
            BO9.Name = "BO9";
            var BO10 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 30), LB);
            BO10.Name = "BO10";
            var BO11 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 33), LB);
            BO11.Name = "BO11";
            var BO12 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 36), LB);
            BO12.Name = "BO12";
            var BO13 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 39), LB);
            BO13.Name = "BO13";
            var BO14 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 42), LB);
            BO14.Name = "BO14";
            var BO15 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 45), LB);
            BO15.Name = "BO15";
            var BO16 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 48), LB);
            BO16.Name = "BO16";
            var BO17 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 51), LB);
            BO17.Name = "BO17";
            var BO18 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 54), LB);
            BO18.Name = "BO18";
            var BO19 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 57), LB);
            BO19.Name = "BO19";
            var BO20 = REF(BUTTERWORTHFILTER_2POLE(OPEN, 60), LB);
            BO20.Name = "BO20";

            // The same twenty periods and the same LB shift are applied to CLOSE, so BOn and BCn
            // form pair n with equal periods.
            var BC1 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 3), LB);
            BC1.Name = "BC1";
            var BC2 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 6), LB);
            BC2.Name = "BC2";
            var BC3 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 9), LB);
            BC3.Name = "BC3";
            var BC4 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 12), LB);
            BC4.Name = "BC4";
            var BC5 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 15), LB);
            BC5.Name = "BC5";
            var BC6 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 18), LB);
            BC6.Name = "BC6";
            var BC7 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 21), LB);
            BC7.Name = "BC7";
            var BC8 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 24), LB);
            BC8.Name = "BC8";
            var BC9 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 27), LB);
            BC9.Name = "BC9";
            var BC10 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 30), LB);
            BC10.Name = "BC10";
            var BC11 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 33), LB);
            BC11.Name = "BC11";
            var BC12 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 36), LB);
            BC12.Name = "BC12";
            var BC13 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 39), LB);
            BC13.Name = "BC13";
            var BC14 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 42), LB);
            BC14.Name = "BC14";
            var BC15 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 45), LB);
            BC15.Name = "BC15";
            var BC16 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 48), LB);
            BC16.Name = "BC16";
            var BC17 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 51), LB);
            BC17.Name = "BC17";
            var BC18 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 54), LB);
            BC18.Name = "BC18";
            var BC19 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 57), LB);
            BC19.Name = "BC19";
            var BC20 = REF(BUTTERWORTHFILTER_2POLE(CLOSE, 60), LB);
            BC20.Name = "BC20";

            // Lower and upper of each open/close filter pair. The close is measured against these
            // edges, so it makes no difference which of the two filtered series is higher.
            var Min1 = MIN(BO1, BC1);
            Min1.Name = "Min1";
            var Max1 = MAX(BO1, BC1);
            Max1.Name = "Max1";
            var Min2 = MIN(BO2, BC2);
            Min2.Name = "Min2";
            var Max2 = MAX(BO2, BC2);
            Max2.Name = "Max2";
            var Min3 = MIN(BO3, BC3);
            Min3.Name = "Min3";
            var Max3 = MAX(BO3, BC3);
            Max3.Name = "Max3";
            var Min4 = MIN(BO4, BC4);
            Min4.Name = "Min4";
            var Max4 = MAX(BO4, BC4);
            Max4.Name = "Max4";
            var Min5 = MIN(BO5, BC5);
            Min5.Name = "Min5";
            var Max5 = MAX(BO5, BC5);
            Max5.Name = "Max5";
            var Min6 = MIN(BO6, BC6);
            Min6.Name = "Min6";
            var Max6 = MAX(BO6, BC6);
            Max6.Name = "Max6";
            var Min7 = MIN(BO7, BC7);
            Min7.Name = "Min7";
            var Max7 = MAX(BO7, BC7);
            Max7.Name = "Max7";
            var Min8 = MIN(BO8, BC8);
            Min8.Name = "Min8";
            var Max8 = MAX(BO8, BC8);
            Max8.Name = "Max8";
            var Min9 = MIN(BO9, BC9);
            Min9.Name = "Min9";
            var Max9 = MAX(BO9, BC9);
            Max9.Name = "Max9";
            var Min10 = MIN(BO10, BC10);
            Min10.Name = "Min10";
            var Max10 = MAX(BO10, BC10);
            Max10.Name = "Max10";
            var Min11 = MIN(BO11, BC11);
            Min11.Name = "Min11";
            var Max11 = MAX(BO11, BC11);
            Max11.Name = "Max11";
            var Min12 = MIN(BO12, BC12);
            Min12.Name = "Min12";
            var Max12 = MAX(BO12, BC12);
            Max12.Name = "Max12";
            var Min13 = MIN(BO13, BC13);
            Min13.Name = "Min13";
            var Max13 = MAX(BO13, BC13);
            Max13.Name = "Max13";
            var Min14 = MIN(BO14, BC14);
            Min14.Name = "Min14";
            var Max14 = MAX(BO14, BC14);
            Max14.Name = "Max14";
            var Min15 = MIN(BO15, BC15);
            Min15.Name = "Min15";
            var Max15 = MAX(BO15, BC15);
            Max15.Name = "Max15";
            var Min16 = MIN(BO16, BC16);
            Min16.Name = "Min16";
            var Max16 = MAX(BO16, BC16);
            Max16.Name = "Max16";
            var Min17 = MIN(BO17, BC17);
            Min17.Name = "Min17";
            var Max17 = MAX(BO17, BC17);
            Max17.Name = "Max17";
            var Min18 = MIN(BO18, BC18);
            Min18.Name = "Min18";
            var Max18 = MAX(BO18, BC18);
            Max18.Name = "Max18";
            var Min19 = MIN(BO19, BC19);
            Min19.Name = "Min19";
            var Max19 = MAX(BO19, BC19);
            Max19.Name = "Max19";
            var Min20 = MIN(BO20, BC20);
            Min20.Name = "Min20";
            var Max20 = MAX(BO20, BC20);
            Max20.Name = "Max20";

            // Codes the close against pair 1: 1 at or above the upper edge, 3 at or below the
            // lower edge, 2 strictly between. The upper test runs first, so when both filters are
            // equal and the close sits on them the code is 1.
            var CP2a = IF(CLOSE >= Max1, 1, IF(CLOSE <= Min1, 3, 2));
            CP2a.Name = "CP2a";
            var CP2b = IF(CLOSE >= Max2, 1, IF(CLOSE <= Min2, 3, 2));
            CP2b.Name = "CP2b";
            var CP2c = IF(CLOSE >= Max3, 1, IF(CLOSE <= Min3, 3, 2));
            CP2c.Name = "CP2c";
            var CP2d = IF(CLOSE >= Max4, 1, IF(CLOSE
                     <= Min4, 3, 2));
            CP2d.Name = "CP2d";
            // Example: with Min5 99 and Max5 101, closes of 101, 100 and 98 give CP2e codes 1, 2
            // and 3.
            var CP2e = IF(CLOSE >= Max5, 1, IF(CLOSE <= Min5, 3, 2));
            CP2e.Name = "CP2e";
            var CP2f = IF(CLOSE >=
                     Max6, 1, IF(CLOSE <= Min6, 3, 2));
            CP2f.Name = "CP2f";
            var CP2g = IF(CLOSE >= Max7, 1, IF(CLOSE <= Min7, 3, 2));
            CP2g.Name = "CP2g";
            var CP2h = IF(CLOSE >= Max8, 1, IF(CLOSE <= Min8, 3, 2));
            CP2h.Name = "CP2h";
            var CP2i = IF(CLOSE >= Max9, 1, IF(CLOSE <= Min9, 3, 2));
            CP2i.Name = "CP2i";
            var CP2j = IF(CLOSE >= Max10, 1, IF(CLOSE <= Min10, 3, 2));
            CP2j.Name = "CP2j";
            var CP2k = IF(CLOSE >= Max11, 1, IF(CLOSE <= Min11, 3, 2));
            CP2k.Name = "CP2k";
            var CP2l = IF(CLOSE >= Max12, 1, IF(CLOSE
                      <= Min12, 3, 2));
            CP2l.Name = "CP2l";
            var CP2m = IF(CLOSE >= Max13, 1, IF(CLOSE <= Min13, 3, 2));
            CP2m.Name = "CP2m";
            var CP2n = IF(CLOSE >= Max14, 1, IF(CLOSE <= Min14, 3, 2));
            CP2n.Name = "CP2n";
            var CP2o = IF(CLOSE >= Max15, 1, IF(CLOSE <= Min15, 3, 2));
            CP2o.Name = "CP2o";
            var CP2p = IF(CLOSE >= Max16, 1,
                     IF(CLOSE <= Min16, 3, 2));
            CP2p.Name = "CP2p";
            var CP2q = IF(CLOSE >= Max17, 1, IF(CLOSE <= Min17, 3, 2));
            CP2q.Name = "CP2q";
            var CP2r = IF(CLOSE >= Max18, 1, IF(CLOSE <= Min18, 3, 2));
            CP2r.Name = "CP2r";
            var CP2s = IF(CLOSE >= Max19, 1, IF(CLOSE <= Min19, 3, 2));
            CP2s.Name = "CP2s";
            var CP2t = IF(CLOSE >= Max20, 1, IF(CLOSE
                      <= Min20, 3, 2));
            CP2t.Name = "CP2t";

            // A close equal to the previous close counts as up, so Closeup and CloseDn never both
            // hold on one bar.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            // Strictly lower than the previous close; the complement of Closeup on bars where both
            // closes are numbers.
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA 1 to 20 selects which filter pair colours the bars. Mode N uses the period 3N
            // pair, so DALDARA 5 uses period 15. AA1 and AA2 draw code-3 bars (close below the pair),
            // split by up or down close. For any DALDARA outside 1 to 20, the whole chain falls
            // through to NaN and these bars are not drawn.
            var AA1 = IF((DALDARA == 1) & (CP2a == 3 & Closeup), STOCK, IF((DALDARA == 2)
                      & (CP2b == 3 & Closeup), STOCK, IF((DALDARA == 3) & (CP2c == 3 & Closeup),
                      STOCK, IF((DALDARA == 4) & (CP2d == 3 & Closeup), STOCK, IF((DALDARA == 5) & (CP2e == 3 & Closeup),
                      STOCK, IF((DALDARA == 6) & (CP2f == 3 & Closeup), STOCK, IF((DALDARA == 7) & (CP2g == 3 & Closeup),
                      STOCK, IF((DALDARA == 8) & (CP2h == 3 & Closeup), STOCK, IF((DALDARA == 9) & (CP2i == 3 & Closeup),
                      STOCK, IF((DALDARA == 10) & (CP2j == 3 & Closeup), STOCK, IF((DALDARA == 11) & (CP2k == 3 & Closeup),
                      STOCK, IF((DALDARA == 12) & (CP2l == 3 & Closeup), STOCK, IF((DALDARA == 13) & (CP2m == 3 & Closeup),
                      STOCK, IF((DALDARA == 14) & (CP2n == 3 & Closeup), STOCK, IF((DALDARA == 15) & (CP2o == 3 & Closeup),
                      STOCK, IF((DALDARA == 16) & (CP2p == 3 & Closeup), STOCK, IF((DALDARA == 17) & (CP2q == 3 & Closeup),
                      STOCK, IF((DALDARA == 18) & (CP2r == 3 & Closeup), STOCK, IF((DALDARA == 19) & (CP2s == 3 & Closeup),
                      STOCK, IF((DALDARA == 20) & (CP2t == 3 & Closeup), STOCK, double.NaN))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Code 3 with a down close: the same dark-red outline as AA1 but a solid dark-red
            // brush instead of white.
            var AA2 = IF((DALDARA == 1) & (CP2a == 3 & CloseDn), STOCK, IF((DALDARA == 2)
                      & (CP2b == 3 & CloseDn), STOCK, IF((DALDARA == 3) & (CP2c == 3 & CloseDn),
                      STOCK, IF((DALDARA == 4) & (CP2d == 3 & CloseDn), STOCK, IF((DALDARA == 5) & (CP2e == 3 & CloseDn),
                      STOCK, IF((DALDARA == 6) & (CP2f == 3 & CloseDn), STOCK, IF((DALDARA == 7) & (CP2g == 3 & CloseDn),
                      STOCK, IF((DALDARA == 8) & (CP2h == 3 & CloseDn), STOCK, IF((DALDARA == 9) & (CP2i == 3 & CloseDn),
                      STOCK, IF((DALDARA == 10) & (CP2j == 3 & CloseDn), STOCK, IF((DALDARA == 11) & (CP2k == 3 & CloseDn),
                      STOCK, IF((DALDARA == 12) & (CP2l == 3 & CloseDn), STOCK, IF((DALDARA == 13) & (CP2m == 3 & CloseDn),
                      STOCK, IF((DALDARA == 14) & (CP2n == 3 & CloseDn), STOCK, IF((DALDARA == 15) & (CP2o == 3 & CloseDn),
                      STOCK, IF((DALDARA == 16) & (CP2p == 3 & CloseDn), STOCK, IF((DALDARA == 17) & (CP2q == 3 & CloseDn),
                      STOCK, IF((DALDARA == 18) & (CP2r == 3 & CloseDn), STOCK, IF((DALDARA == 19) & (CP2s == 3 & CloseDn),
                      STOCK, IF((DALDARA == 20) & (CP2t == 3 & CloseDn), STOCK, double.NaN))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Code 2, close strictly between the pair edges, draws gold bars; AA3 takes the up
            // closes with a white brush.
            var AA3 = IF((DALDARA == 1) & (CP2a == 2 & Closeup), STOCK, IF((DALDARA == 2) &
                      (CP2b == 2 & Closeup), STOCK, IF((DALDARA == 3) & (CP2c == 2 & Closeup),
                      STOCK, IF((DALDARA == 4) & (CP2d == 2 & Closeup), STOCK, IF((DALDARA == 5) & (CP2e == 2 & Closeup), STOCK, IF((DALDARA == 6) & (CP2f == 2 & Closeup),
                      STOCK, IF((DALDARA == 7) & (CP2g == 2 & Closeup), STOCK, IF((DALDARA == 8) & (CP2h == 2 & Closeup), STOCK, IF((DALDARA == 9) & (CP2i == 2 & Closeup),
                      STOCK, IF((DALDARA == 10) & (CP2j == 2 & Closeup), STOCK, IF((DALDARA == 11) & (CP2k == 2 & Closeup), STOCK, IF((DALDARA == 12) & (CP2l == 2 & Closeup),
                      STOCK, IF((DALDARA == 13) & (CP2m == 2 & Closeup), STOCK, IF((DALDARA == 14) & (CP2n == 2 & Closeup), STOCK, IF((DALDARA == 15) & (CP2o == 2 & Closeup),
                      STOCK, IF((DALDARA == 16) & (CP2p == 2 & Closeup), STOCK, IF((DALDARA == 17) & (CP2q == 2 & Closeup), STOCK, IF((DALDARA == 18) & (CP2r == 2 & Closeup),
                      STOCK, IF((DALDARA == 19) & (CP2s == 2 & Closeup), STOCK, IF((DALDARA == 20) & (CP2t == 2 & Closeup), STOCK, double.NaN))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Code 2 with a down close: gold outline and solid gold brush.
            var AA4 = IF((DALDARA == 1) & (CP2a == 2 & CloseDn), STOCK, IF((DALDARA == 2) &
                      (CP2b == 2 & CloseDn), STOCK, IF((DALDARA == 3) & (CP2c == 2 & CloseDn),
                      STOCK, IF((DALDARA == 4) & (CP2d == 2 & CloseDn), STOCK, IF((DALDARA == 5) & (CP2e == 2 & CloseDn), STOCK, IF((DALDARA == 6) & (CP2f == 2 & CloseDn),
                      STOCK, IF((DALDARA == 7) & (CP2g == 2 & CloseDn), STOCK, IF((DALDARA == 8) & (CP2h == 2 & CloseDn), STOCK, IF((DALDARA == 9) & (CP2i == 2 & CloseDn),
                      STOCK, IF((DALDARA == 10) & (CP2j == 2 & CloseDn), STOCK, IF((DALDARA == 11) & (CP2k == 2 & CloseDn), STOCK, IF((DALDARA == 12) & (CP2l == 2 & CloseDn),
                      STOCK, IF((DALDARA == 13) & (CP2m == 2 & CloseDn), STOCK, IF((DALDARA == 14) & (CP2n == 2 & CloseDn), STOCK, IF((DALDARA == 15) & (CP2o == 2 & CloseDn),
                      STOCK, IF((DALDARA == 16) & (CP2p == 2 & CloseDn), STOCK, IF((DALDARA == 17) & (CP2q == 2 & CloseDn), STOCK, IF((DALDARA == 18) & (CP2r == 2 & CloseDn),
                      STOCK, IF((DALDARA == 19) & (CP2s == 2 & CloseDn), STOCK, IF((DALDARA == 20) & (CP2t == 2 & CloseDn), STOCK, double.NaN))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Code 1, close at or above the upper edge, draws blue bars; AA5 takes the up closes
            // with a white brush.
            var AA5 = IF((DALDARA == 1) & (CP2a == 1 & Closeup), STOCK, IF((DALDARA == 2) &
                      (CP2b == 1 & Closeup), STOCK, IF((DALDARA == 3) & (CP2c == 1 & Closeup), STOCK, IF((DALDARA == 4) & (CP2d == 1 & Closeup), STOCK,
                      IF((DALDARA == 5) & (CP2e == 1 & Closeup), STOCK, IF((DALDARA == 6) & (CP2f == 1 & Closeup), STOCK,
                      IF((DALDARA == 7) & (CP2g == 1 & Closeup), STOCK, IF((DALDARA == 8) & (CP2h == 1 & Closeup), STOCK, IF((DALDARA == 9) & (CP2i == 1 & Closeup), STOCK, IF((DALDARA == 10) & (CP2j == 1 & Closeup), STOCK, IF((DALDARA == 11) & (CP2k == 1 & Closeup), STOCK,
                      IF((DALDARA == 12) & (CP2l == 1 & Closeup), STOCK, IF((DALDARA == 13) & (CP2m == 1 & Closeup), STOCK,
                      IF((DALDARA == 14) & (CP2n == 1 & Closeup), STOCK, IF((DALDARA == 15) & (CP2o == 1 & Closeup), STOCK, IF((DALDARA == 16) & (CP2p == 1 & Closeup), STOCK, IF((DALDARA == 17) & (CP2q == 1 & Closeup), STOCK,
                      IF((DALDARA == 18) & (CP2r == 1 & Closeup), STOCK, IF((DALDARA == 19) & (CP2s == 1 & Closeup), STOCK,
                      IF((DALDARA == 20) & (CP2t == 1 & Closeup), STOCK, double.NaN))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Codes 1, 2 and 3 exclude each other, as do up and down closes, so for a mode from 1
            // to 20 at most one of AA1 to AA6 draws each bar. A value such as 7.5 matches none of
            // the twenty tests, and all six stay NaN.
            var AA6 = IF((DALDARA == 1) & (CP2a == 1 & CloseDn), STOCK, IF((DALDARA == 2) &
                      (CP2b == 1 & CloseDn), STOCK, IF((DALDARA == 3) & (CP2c == 1 & CloseDn), STOCK, IF((DALDARA == 4) & (CP2d == 1 & CloseDn), STOCK,
                      IF((DALDARA == 5) & (CP2e == 1 & CloseDn), STOCK, IF((DALDARA == 6) & (CP2f == 1 & CloseDn), STOCK,
                      IF((DALDARA == 7) & (CP2g == 1 & CloseDn), STOCK, IF((DALDARA == 8) & (CP2h == 1 & CloseDn), STOCK, IF((DALDARA == 9) & (CP2i == 1 & CloseDn), STOCK, IF((DALDARA == 10) & (CP2j == 1 & CloseDn), STOCK, IF((DALDARA == 11) & (CP2k == 1 & CloseDn), STOCK,
                      IF((DALDARA == 12) & (CP2l == 1 & CloseDn), STOCK, IF((DALDARA == 13) & (CP2m == 1 & CloseDn), STOCK,
                      IF((DALDARA == 14) & (CP2n == 1 & CloseDn), STOCK, IF((DALDARA == 15) & (CP2o == 1 & CloseDn), STOCK, IF((DALDARA == 16) & (CP2p == 1 & CloseDn), STOCK, IF((DALDARA == 17) & (CP2q == 1 & CloseDn), STOCK,
                      IF((DALDARA == 18) & (CP2r == 1 & CloseDn), STOCK, IF((DALDARA == 19) & (CP2s == 1 & CloseDn), STOCK,
                      IF((DALDARA == 20) & (CP2t == 1 & CloseDn), STOCK, double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 21 colours by the close against the DD/DD1 pair instead of the filters. Red
            // means below PLmn, blue means at or above PLmx, and gold means between them. A white
            // brush marks an up close and a solid brush a down close.
            var AA7 = IF((DALDARA == 21) & CLOSE < PLmn & Closeup, STOCK,
                      double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Both red cases need the close strictly below PLmn; AA8 takes the down closes with a
            // solid red brush.
            var AA8 = IF((DALDARA == 21) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue needs the close at or above PLmx. When DD equals DD1, PLmn equals PLmx and the
            // gold range is empty, so every close is red or blue: with both at 50, a close of 49.9
            // is red and one of 50 is blue.
            var AA9 = IF((DALDARA == 21) & CLOSE >= PLmx & Closeup, STOCK,
                      double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Blue with a down close, drawn with a solid blue brush.
            var AA10 = IF((DALDARA == 21) & CLOSE >= PLmx & CloseDn, STOCK,
                      double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold.
            var AA11 = IF((DALDARA == 21) & CLOSE >= PLmn & CLOSE < PLmx &
                      Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold with a down close; for mode 21 the six tests cover every close, so each bar
            // with a defined direction gets exactly one of AA7 to AA12.
            var AA12 = IF((DALDARA == 21) & CLOSE >= PLmn & CLOSE < PLmx &
                      CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 22 follows the same scheme against the lower and upper of Tenkan and Kijun. A
            // close exactly on MnTK, below MxTK, is gold.
            var AA13 = IF((DALDARA == 22) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Red with a down close, drawn with a solid red brush.
            var AA14 = IF((DALDARA == 22) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // With Tenkan 110 and Kijun 105, MnTK is 105 and MxTK 110, so a close of 104 is red,
            // 107 gold and 110 blue. When Tenkan equals Kijun, no close is gold.
            var AA15 = IF((DALDARA == 22) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA16 = IF((DALDARA == 22) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold range is half-open, including MnTK and excluding MxTK, so a close on either
            // edge lands in exactly one colour.
            var AA17 = IF((DALDARA == 22) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA18 = IF((DALDARA == 22) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is turned off for all eighteen bar series, but the bars are still
            // returned.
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

            // Only these series are drawn. Intermediate series such as Tenkan, Kijun, the Senkou
            // lines, Total and the filter pairs are left out; they reach the chart only through
            // the Val levels and the AA bars built from them.
            return new FormulaPackage(new FormulaData[] { X0, X1, X2, X3, X4, Val7, Val6, Val5, Val4, Val3, Val2, Val1,
                RGN, RGN2, RGN3, RGN4, RGN5, RGN6, DD, DD1, WD, RGN7, RGN8,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11,
                AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        /// <summary>
        /// Overrides the base label with a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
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
