/*
 * Builds a chart study that turns each bar into twenty on/off states and draws each one as a
 * filled horizontal strip in a stack. Bar highs and lows are smoothed by two-pole Butterworth
 * filters at twenty periods, from 3 to 60 in steps of 3. For each period, the close is compared
 * with the filtered high and low to give a state of 1 or 0. The states are summed into Total. Each
 * state gets its own strip on a fixed scale from 42 down to -2, and a bottom strip shows whether
 * Total rose or fell against the previous bar. Everything happens in one pass of Run, each series
 * built from earlier ones, and the returned package holds only the strip edges and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using Constants = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category. The class declares no fields, so every value is rebuilt
    /// from the data provider on each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_3_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_3_Thru_60()
        {
        }

        /// <summary>
        /// Builds the series in dependency order: filters, per-period position of the close,
        /// up/down line pairs, 0/1 states, Total, band levels, strip edges and fills, then text
        /// visibility and the returned package. Each IF picks, bar by bar, between two series or
        /// constants. Comparisons such as CLOSE &gt; h1 are also made per bar, so every
        /// intermediate value here is a whole series, not a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series is read, because HIGH, LOW and CLOSE below are
            // taken through the base class rather than from DP directly.
            DataProvider = DP;
            // Filter pair for period 3: one smoothed series over bar highs and one over bar lows.
            // Each later pair raises the period by 3, so pair n uses period 3n and pair 20 uses
            // 60.
            FormulaData h1 = BUTTERWORTHFILTER_2POLE(HIGH, 3);
            h1.Name = "H1";
            FormulaData l1 = BUTTERWORTHFILTER_2POLE(LOW, 3);
            l1.Name = "L1";
            FormulaData h2 = BUTTERWORTHFILTER_2POLE(HIGH, 6);
            h2.Name = "H2";
            FormulaData l2 = BUTTERWORTHFILTER_2POLE(LOW, 6);
            l2.Name = "L2";
            FormulaData h3 = BUTTERWORTHFILTER_2POLE(HIGH, 9);
            h3.Name = "H3";
            FormulaData l3 = BUTTERWORTHFILTER_2POLE(LOW, 9);
            l3.Name = "L3";
            FormulaData h4 = BUTTERWORTHFILTER_2POLE(HIGH, 12);
            h4.Name = "H4";
            FormulaData l4 = BUTTERWORTHFILTER_2POLE(LOW, 12);
            l4.Name = "L4";
            FormulaData h5 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
            h5.Name = "H5";
            FormulaData l5 = BUTTERWORTHFILTER_2POLE(LOW, 15);
            l5.Name = "L5";
            FormulaData h6 = BUTTERWORTHFILTER_2POLE(HIGH, 18);
            h6.Name = "H6";
            FormulaData l6 = BUTTERWORTHFILTER_2POLE(LOW, 18);
            l6.Name = "L6";
            FormulaData h7 = BUTTERWORTHFILTER_2POLE(HIGH, 21);
            h7.Name = "H7";
            FormulaData l7 = BUTTERWORTHFILTER_2POLE(LOW, 21);
            l7.Name = "L7";
            FormulaData h8 = BUTTERWORTHFILTER_2POLE(HIGH, 24);
            h8.Name = "H8";
            FormulaData l8 = BUTTERWORTHFILTER_2POLE(LOW, 24);
            l8.Name = "L8";
            FormulaData h9 = BUTTERWORTHFILTER_2POLE(HIGH, 27);
            h9.Name = "H9";
            FormulaData l9 = BUTTERWORTHFILTER_2POLE(LOW, 27);
            l9.Name = "L9";
            FormulaData h10 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
            h10.Name = "H10";
            FormulaData l10 = BUTTERWORTHFILTER_2POLE(LOW, 30);
            l10.Name = "L10";
            FormulaData h11 = BUTTERWORTHFILTER_2POLE(HIGH, 33);
            h11.Name = "H11";
            FormulaData l11 = BUTTERWORTHFILTER_2POLE(LOW, 33);
            l11.Name = "L11";
            FormulaData h12 = BUTTERWORTHFILTER_2POLE(HIGH, 36);
            h12.Name = "H12";
            FormulaData l12 = BUTTERWORTHFILTER_2POLE(LOW, 36);
            l12.Name = "L12";
            FormulaData h13 = BUTTERWORTHFILTER_2POLE(HIGH, 39);
            h13.Name = "H13";
            FormulaData l13 = BUTTERWORTHFILTER_2POLE(LOW, 39);
            l13.Name = "L13";
            FormulaData h14 = BUTTERWORTHFILTER_2POLE(HIGH, 42);
            h14.Name = "H14";
            FormulaData l14 = BUTTERWORTHFILTER_2POLE(LOW, 42);
            l14.Name = "L14";
            FormulaData h15 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
            h15.Name = "H15";
            FormulaData l15 = BUTTERWORTHFILTER_2POLE(LOW, 45);
            l15.Name = "L15";
            FormulaData h16 = BUTTERWORTHFILTER_2POLE(HIGH, 48);
            h16.Name = "H16";
            FormulaData l16 = BUTTERWORTHFILTER_2POLE(LOW, 48);
            l16.Name = "L16";
            FormulaData h17 = BUTTERWORTHFILTER_2POLE(HIGH, 51);
            h17.Name = "H17";
            FormulaData l17 = BUTTERWORTHFILTER_2POLE(LOW, 51);
            l17.Name = "L17";
            FormulaData h18 = BUTTERWORTHFILTER_2POLE(HIGH, 54);
            h18.Name = "H18";
            FormulaData l18 = BUTTERWORTHFILTER_2POLE(LOW, 54);
            l18.Name = "L18";
            FormulaData h19 = BUTTERWORTHFILTER_2POLE(HIGH, 57);
            h19.Name = "H19";
            FormulaData l19 = BUTTERWORTHFILTER_2POLE(LOW, 57);
            l19.Name = "L19";
            // Last pair, period 60. The pairs don't depend on each other, but the strip order
            // further down assumes h1/l1 is the shortest period and h20/l20 the longest, so
            // renumbering a pair also moves its strip.
            FormulaData h20 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            h20.Name = "H20";
            FormulaData l20 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            l20.Name = "L20";
            // Position of the close for each period: 1 above the filtered high, -1 below the
            // filtered low, 0 in between. The comparisons are strict, so a close exactly equal to
            // either filter value also gives 0. Letters A to T map to periods 3 to 60 in order.
            FormulaData hlvA = IF((CLOSE > h1), 1, IF((CLOSE < l1), -1, 0));
            hlvA.Name = "HlvA";
            FormulaData hlvB = IF((CLOSE > h2), 1, IF((CLOSE < l2), -1, 0));
            hlvB.Name = "HlvB";
            FormulaData hlvC = IF((CLOSE > h3), 1, IF((CLOSE < l3), -1, 0));
            hlvC.Name = "HlvC";
            FormulaData hlvD = IF((CLOSE > h4), 1, IF((CLOSE < l4), -1, 0));
            hlvD.Name = "HlvD";
            FormulaData hlvE = IF((CLOSE > h5), 1, IF((CLOSE < l5), -1, 0));
            hlvE.Name = "HlvE";
            FormulaData hlvF = IF((CLOSE > h6), 1, IF((CLOSE < l6), -1, 0));
            hlvF.Name = "HlvF";
            FormulaData hlvG = IF((CLOSE > h7), 1, IF((CLOSE < l7), -1, 0));
            hlvG.Name = "HlvG";
            FormulaData hlvH = IF((CLOSE > h8), 1, IF((CLOSE < l8), -1, 0));
            hlvH.Name = "HlvH";
            FormulaData hlvI = IF((CLOSE > h9), 1, IF((CLOSE < l9), -1, 0));
            hlvI.Name = "HlvI";
            FormulaData hlvJ = IF((CLOSE > h10), 1, IF((CLOSE < l10), -1, 0));
            hlvJ.Name = "HlvJ";
            FormulaData hlvK = IF((CLOSE > h11), 1, IF((CLOSE < l11), -1, 0));
            hlvK.Name = "HlvK";
            FormulaData hlvL = IF((CLOSE > h12), 1, IF((CLOSE < l12), -1, 0));
            hlvL.Name = "HlvL";
            FormulaData hlvM = IF((CLOSE > h13), 1, IF((CLOSE < l13), -1, 0));
            hlvM.Name = "HlvM";
            FormulaData hlvN = IF((CLOSE > h14), 1, IF((CLOSE < l14), -1, 0));
            hlvN.Name = "HlvN";
            FormulaData hlvO = IF((CLOSE > h15), 1, IF((CLOSE < l15), -1, 0));
            hlvO.Name = "HlvO";
            FormulaData hlvP = IF((CLOSE > h16), 1, IF((CLOSE < l16), -1, 0));
            hlvP.Name = "HlvP";
            FormulaData hlvQ = IF((CLOSE > h17), 1, IF((CLOSE < l17), -1, 0));
            hlvQ.Name = "HlvQ";
            FormulaData hlvR = IF((CLOSE > h18), 1, IF((CLOSE < l18), -1, 0));
            hlvR.Name = "HlvR";
            FormulaData hlvS = IF((CLOSE > h19), 1, IF((CLOSE < l19), -1, 0));
            hlvS.Name = "HlvS";
            // HlvT comes from the period-60 filters and ends up driving A20, the top strip.
            FormulaData hlvT = IF((CLOSE > h20), 1, IF((CLOSE < l20), -1, 0));
            hlvT.Name = "HlvT";
            // Each down/up pair swaps the two filter lines by the sign of hlv. When the close is
            // under the filtered low (hlv -1), down takes the high filter and up takes the low
            // one. For 0 or 1, down takes the low filter and up the high one. Only the current
            // bar's hlv is used; no earlier bar's value is carried over, so a bar with hlv 0 goes
            // back to the 0/1 arrangement even right after a -1.
            FormulaData sslDownA = IF((hlvA < 0), h1, l1);
            sslDownA.Name = "sslDownA";
            // Up is always the opposite filter line of down on the same bar, so the pair only ever
            // holds the two filter values in one order or the other.
            FormulaData sslUpA = IF((hlvA < 0), l1, h1);
            sslUpA.Name = "sslUpA";
            FormulaData sslDownB = IF((hlvB < 0), h2, l2);
            sslDownB.Name = "sslDownB";
            FormulaData sslUpB = IF((hlvB < 0), l2, h2);
            sslUpB.Name = "sslUpB";
            FormulaData sslDownC = IF((hlvC < 0), h3, l3);
            sslDownC.Name = "sslDownC";
            FormulaData sslUpC = IF((hlvC < 0), l3, h3);
            sslUpC.Name = "sslUpC";
            FormulaData sslDownD = IF((hlvD < 0), h4, l4);
            sslDownD.Name = "sslDownD";
            FormulaData sslUpD = IF((hlvD < 0), l4, h4);
            sslUpD.Name = "sslUpD";
            FormulaData sslDownE = IF((hlvE < 0), h5, l5);
            sslDownE.Name = "sslDownE";
            FormulaData sslUpE = IF((hlvE < 0), l5, h5);
            sslUpE.Name = "sslUpE";
            FormulaData sslDownF = IF((hlvF < 0), h6, l6);
            sslDownF.Name = "sslDownF";
            FormulaData sslUpF = IF((hlvF < 0), l6, h6);
            sslUpF.Name = "sslUpF";
            FormulaData sslDownG = IF((hlvG < 0), h7, l7);
            sslDownG.Name = "sslDownG";
            FormulaData sslUpG = IF((hlvG < 0), l7, h7);
            sslUpG.Name = "sslUpG";
            FormulaData sslDownH = IF((hlvH < 0), h8, l8);
            sslDownH.Name = "sslDownH";
            FormulaData sslUpH = IF((hlvH < 0), l8, h8);
            sslUpH.Name = "sslUpH";
            FormulaData sslDownI = IF((hlvI < 0), h9, l9);
            sslDownI.Name = "sslDownI";
            FormulaData sslUpI = IF((hlvI < 0), l9, h9);
            sslUpI.Name = "sslUpI";
            FormulaData sslDownJ = IF((hlvJ < 0), h10, l10);
            sslDownJ.Name = "sslDownJ";
            FormulaData sslUpJ = IF((hlvJ < 0), l10, h10);
            sslUpJ.Name = "sslUpJ";
            FormulaData sslDownK = IF((hlvK < 0), h11, l11);
            sslDownK.Name = "sslDownK";
            FormulaData sslUpK = IF((hlvK < 0), l11, h11);
            sslUpK.Name = "sslUpK";
            FormulaData sslDownL = IF((hlvL < 0), h12, l12);
            sslDownL.Name = "sslDownL";
            FormulaData sslUpL = IF((hlvL < 0), l12, h12);
            sslUpL.Name = "sslUpL";
            FormulaData sslDownM = IF((hlvM < 0), h13, l13);
            sslDownM.Name = "sslDownM";
            FormulaData sslUpM = IF((hlvM < 0), l13, h13);
            sslUpM.Name = "sslUpM";
            FormulaData sslDownN = IF((hlvN < 0), h14, l14);
            sslDownN.Name = "sslDownN";
            FormulaData sslUpN = IF((hlvN < 0), l14, h14);
            sslUpN.Name = "sslUpN";
            FormulaData sslDownO = IF((hlvO < 0), h15, l15);
            sslDownO.Name = "sslDownO";
            FormulaData sslUpO = IF((hlvO < 0), l15, h15);
            sslUpO.Name = "sslUpO";
            FormulaData sslDownP = IF((hlvP < 0), h16, l16);
            sslDownP.Name = "sslDownP";
            FormulaData sslUpP = IF((hlvP < 0), l16, h16);
            sslUpP.Name = "sslUpP";
            FormulaData sslDownQ = IF((hlvQ < 0), h17, l17);
            sslDownQ.Name = "sslDownQ";
            FormulaData sslUpQ = IF((hlvQ < 0), l17, h17);
            sslUpQ.Name = "sslUpQ";
            FormulaData sslDownR = IF((hlvR < 0), h18, l18);
            sslDownR.Name = "sslDownR";
            FormulaData sslUpR = IF((hlvR < 0), l18, h18);
            sslUpR.Name = "sslUpR";
            FormulaData sslDownS = IF((hlvS < 0), h19, l19);
            sslDownS.Name = "sslDownS";
            FormulaData sslUpS = IF((hlvS < 0), l19, h19);
            sslUpS.Name = "sslUpS";
            FormulaData sslDownT = IF((hlvT < 0), h20, l20);
            sslDownT.Name = "sslDownT";
            FormulaData sslUpT = IF((hlvT < 0), l20, h20);
            sslUpT.Name = "sslUpT";
            // A state is 1 when the up line is strictly above the down line. Tracing pair A with
            // h1 = 105 and l1 = 100: close 107 gives hlv 1, up 105 over down 100, A1 = 1. Close
            // 102 gives hlv 0 and the same lines, A1 = 1. Close 98 gives hlv -1, up 100 under down
            // 105, A1 = 0. So while the filtered high is above the filtered low, A is 0 only when
            // the close is below the filtered low. If the two filter lines are equal, A is 0
            // whatever the close.
            FormulaData A1 = IF((sslUpA > sslDownA), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((sslUpB > sslDownB), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((sslUpC > sslDownC), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((sslUpD > sslDownD), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((sslUpE > sslDownE), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((sslUpF > sslDownF), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((sslUpG > sslDownG), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((sslUpH > sslDownH), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((sslUpI > sslDownI), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((sslUpJ > sslDownJ), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((sslUpK > sslDownK), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((sslUpL > sslDownL), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((sslUpM > sslDownM), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((sslUpN > sslDownN), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((sslUpO > sslDownO), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((sslUpP > sslDownP), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((sslUpQ > sslDownQ), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((sslUpR > sslDownR), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((sslUpS > sslDownS), 1, 0);
            A19.Name = "A19";
            // A20 comes from the period-60 filters and is drawn as the top strip. A1 comes from
            // period 3 and is drawn as the lowest state strip.
            FormulaData A20 = IF((sslUpT > sslDownT), 1, 0);
            A20.Name = "A20";
            // Number of periods whose state is 1, always between 0 and 20. Only its bar-to-bar
            // change is drawn, in the bottom strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Fixed layout in value units: the scale runs from highest 42 down to lowest 0 and is
            // split into width 21 strips, one per state row plus the space the bands below step
            // through.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // (42 - 0) / 21 gives 2, so each strip is 2 units tall. Changing highest, lowest or
            // width moves every band line below, because each band is the one above it minus
            // BandWidth.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Band lines step down from the top by BandWidth: bandN = 42 - 2N, so band1 = 40,
            // band2 = 38, band20 = 2 and band21 = 0.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            // band22 = -2 lies one strip below lowest. It is the lower edge of the extra bottom
            // strip for the change in Total, so that row sits under the 0 line instead of inside
            // the 0 to 42 range used by the twenty state rows.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";
            // The row for A20 (period 60) is the top strip, between band1 and band2, that is 40 to
            // 38. Rows move down one strip as the period shrinks by 3.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Two fills cover the same strip with opposite conditions, A20 == 1 and A20 == 0.
            // Since A only takes the values 0 and 1, the conditions never hold together, and the
            // brush on each bar shows the state. State 1 uses the first brush, state 0 the second,
            // and both fills are set to ExtendLR.
            FormulaData DareaA = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            DareaA.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaB = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            DareaB.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Same pattern one strip lower, 38 to 36, for A19 (period 57). Each following block
            // shifts both bands down by one.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData DareaC = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            DareaC.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaD = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            DareaD.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData DareaE = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            DareaE.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaF = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            DareaF.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData DareaG = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            DareaG.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaH = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            DareaH.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData DareaI = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            DareaI.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaJ = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            DareaJ.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData DareaK = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            DareaK.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaL = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            DareaL.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData DareaM = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            DareaM.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaN = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            DareaN.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData DareaO = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            DareaO.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaP = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            DareaP.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData DareaQ = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            DareaQ.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaR = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            DareaR.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData DareaS = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            DareaS.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DareaT = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            DareaT.SetAttrs("ExtendLR,Brush#FFFF0000");
            // From row A10 (period 30) down to A1, the fills use a second pair of brushes, so the
            // ten shorter periods are coloured differently from the ten longer ones. State 1 still
            // takes the first brush of the pair and state 0 the second.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData DareaU = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            DareaU.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaV = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            DareaV.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData DareaW = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            DareaW.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaX = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            DareaX.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData DareaY = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            DareaY.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaZ = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            DareaZ.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData DareaAA = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            DareaAA.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAB = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            DareaAB.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData DareaAC = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            DareaAC.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAD = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            DareaAD.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData DareaAE = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            DareaAE.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAF = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            DareaAF.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData DareaAG = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            DareaAG.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAH = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            DareaAH.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData DareaAI = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            DareaAI.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAJ = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            DareaAJ.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData DareaAK = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            DareaAK.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAL = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            DareaAL.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Lowest state row, A1 (period 3), between band20 = 2 and band21 = 0. It sits directly
            // on the Total-change strip below.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData DareaAM = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            DareaAM.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DareaAN = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            DareaAN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom row's edges follow how Total changed against the previous bar. If Total
            // is equal or higher, ColorLogic is band21 (0) and ColorLogic2 is band22 (-2);
            // otherwise the two are swapped. Example: Total 14 after 12 gives 0 and -2, and Total
            // 11 after 12 gives -2 and 0. The series names carry on the track naming as row AR0.
            FormulaData ColorLogic = IF((Total >= REF(Total, 1)), band21, band22);
            ColorLogic.Name = "track1_AR0";
            ColorLogic.SetAttrs("width2,ColorBlack");
            FormulaData ColorLogic2 = IF((Total >= REF(Total, 1)), band22, band21);
            ColorLogic2.Name = "track2_AR0";
            ColorLogic2.SetAttrs("width2,ColorBlack");
            // Direction of Total on each bar: 1 when it rose, -1 when it fell, 0 when unchanged.
            // Unlike the >= test above, an unchanged Total gives 0 here, not the rising case. For
            // example, 14 after 14 gives Bsl 0 but still puts ColorLogic on band21.
            FormulaData Bsl = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
            Bsl.Name = "BSL";
            // The first event is true only on a bar where Bsl becomes 1 after a bar that was not
            // 1. The second is true only where Bsl becomes -1 after a bar that was not -1. A bar
            // with Bsl 0 starts neither event. The BARSSINCEWITHRESET result is the fill condition
            // for the strip between ColorLogic and ColorLogic2.
            FormulaData DareaBslUp = FILLRGN(BARSSINCEWITHRESET(Bsl == 1 & REF(Bsl, 1) != 1, Bsl == -1 & REF(Bsl, 1) != -1), ColorLogic, ColorLogic2);
            DareaBslUp.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Mirror of the fill above with the two events swapped: it starts on a turn to -1,
            // resets on a turn to 1, and has its own brush.
            FormulaData DareaBslDown = FILLRGN(BARSSINCEWITHRESET(Bsl == -1 & REF(Bsl, 1) != -1, Bsl == 1 & REF(Bsl, 1) != 1), ColorLogic, ColorLogic2);
            DareaBslDown.SetAttrs("ExtendLR,Brush#FF800000");
            // Hides the value text of every strip edge: forty state-row edges here plus the two
            // bottom-row edges after them, so the 42 edge lines print no labels. The fills are not
            // passed here.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            // The bottom row's two edges are hidden like the others; the two Bsl fills keep their
            // default text setting.
            SETTEXTVISIBLE(ColorLogic, false);
            SETTEXTVISIBLE(ColorLogic2, false);

            // Series are returned row by row, from A20 at the top down to A1. Each row gives its
            // two edges, then its state-1 fill, then its state-0 fill. The bottom row's two edges
            // and its two Bsl fills come last, 84 series in all. The filters, states, Total and
            // band levels only feed these series and are not returned themselves.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, DareaA, DareaB, track1_AR19, track2_AR19, DareaC, DareaD, track1_AR18, track2_AR18, DareaE, DareaF,
                track1_AR17, track2_AR17, DareaG, DareaH, track1_AR16, track2_AR16, DareaI, DareaJ, track1_AR15, track2_AR15, DareaK, DareaL,
                track1_AR14, track2_AR14, DareaM, DareaN, track1_AR13, track2_AR13, DareaO, DareaP, track1_AR12, track2_AR12, DareaQ, DareaR,
                track1_AR11, track2_AR11, DareaS, DareaT, track1_AR10, track2_AR10, DareaU, DareaV, track1_AR9, track2_AR9, DareaW, DareaX,
                track1_AR8, track2_AR8, DareaY, DareaZ, track1_AR7, track2_AR7, DareaAA, DareaAB, track1_AR6, track2_AR6, DareaAC, DareaAD,
                track1_AR5, track2_AR5, DareaAE, DareaAF, track1_AR4, track2_AR4, DareaAG, DareaAH, track1_AR3, track2_AR3, DareaAI, DareaAJ,
                track1_AR2, track2_AR2, DareaAK, DareaAL, track1_AR1, track2_AR1, DareaAM, DareaAN, ColorLogic, ColorLogic2, DareaBslUp, DareaBslDown }, "");
        }

        /// <summary>
        /// Name shown for the study; the description below is empty.
        /// </summary>
        public override string LongName => "Binary";

        public override string Description => "";
    }
}
