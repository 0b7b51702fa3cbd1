/*
 * Builds a chart study from price bars. It averages open, high, low and close into one price and
 * smooths that price with five WMA series whose periods are N1 to N5. Each bar is then scored from
 * +10 to -10 by the exact order of the five averages, with +10 for SMA1 highest down to SMA5
 * lowest and -10 for the reverse. The sign of that score picks the side of six trailing levels.
 * These levels are built from the 20-bar mean and standard deviation of the two-bar high-low span:
 * below the highs when the score is positive, and above the lows otherwise. Run returns two filled
 * regions between the 3- and 4-deviation levels, one for positive scores and one for negative
 * scores.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
//Dev Stop

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Dev_Stop_w_5_Wilders_MA_Rank_5_6 : FormulaBase
    {
        /// <summary>
        /// Periods of SMA1 to SMA5 in that order, read by Run as the WMA lengths; they carry the
        /// same names as the parameters registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// Registers N1 to N5 with defaults 3, 5, 8, 13 and 21, so by default each average uses a
        /// longer period than the one before it.
        /// </summary>
        public HK_Dev_Stop_w_5_Wilders_MA_Rank_5_6()
        {
            //Count of bars used to calculate initial SMA
            AddParam("N1", "3", "0", "100", "", FormulaParamType.DEFAULT);
            //Count of bars used to calculate initial SMA
            AddParam("N2", "5", "0", "200", "", FormulaParamType.DEFAULT);
            // From N3 on, each default is the sum of the two before it: 3+5=8, 5+8=13, 8+13=21.
            AddParam("N3", "8", "0", "300", "", FormulaParamType.DEFAULT);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.DEFAULT);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.DEFAULT);
        }

        public override string LongName
        {
            get { return "Dev Stop"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Every expression here yields one value per bar. Later steps read earlier series, so the
        /// blocks must stay in this order: price, averages, order scores, range statistics, levels,
        /// fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before the first use of O, H, L and C in this method.
            DataProvider = DP;


            // Average price
            FormulaData Price = (O + H + L + C) / 4;
            // A bar with O=10, H=12, L=9, C=11 gives Price = 42/4 = 10.5.
            Price.Name = "Price";

            // Wilders Averages
            FormulaData _SMA1 = WMA(Price, N1);
            // All five averages smooth the same Price series and differ only in period. With the
            // default rising periods, a steady climb in Price leaves the shorter averages above
            // the longer ones, which is the +10 order below.
            _SMA1.Name = "SMA1";
            FormulaData _SMA2 = WMA(Price, N2);
            _SMA2.Name = "SMA2";
            FormulaData _SMA3 = WMA(Price, N3);
            _SMA3.Name = "SMA3";
            FormulaData _SMA4 = WMA(Price, N4);
            _SMA4.Name = "SMA4";
            FormulaData _SMA5 = WMA(Price, N5);
            _SMA5.Name = "SMA5";

            // Score +10 needs SMA1>SMA2>SMA3>SMA4>SMA5 on the bar. Each chain of four strict
            // comparisons fixes one full order of all five averages, so chains for different
            // orders can never hold on the same bar. If any two averages are equal, every chain is
            // false and the bar scores 0.
            FormulaData _P10 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA5)), 10, 0);
            _P10.Name = "P10";
            // The 9 group holds the four orders that differ from the +10 order by one swap of
            // neighbours: Con9A swaps SMA4/SMA5, Con9B swaps SMA2/SMA3, Con9C swaps SMA1/SMA2 and
            // Con9D swaps SMA3/SMA4. For example, SMA1..SMA5 = 105, 104, 103, 101, 102 matches
            // Con9A only.
            FormulaData _A1 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA4)), 9, 0);
            _A1.Name = "Con9A";
            FormulaData _B1 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA5)), 9, 0);
            _B1.Name = "Con9B";
            FormulaData _C1 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA5)), 9, 0);
            _C1.Name = "Con9C";
            FormulaData _D1 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA5)), 9, 0);
            _D1.Name = "Con9D";
            // The four members describe different orders, so at most one is 9 on a bar and P9 is 9
            // or 0.
            FormulaData _P9 = _A1 + _B1 + _C1 + _D1;
            _P9.Name = "P9";
            // The 8 group holds the three orders made by two separate neighbour swaps from the +10
            // order; Con8A, for example, swaps both SMA2/SMA3 and SMA4/SMA5.
            FormulaData _A2 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA4)), 8, 0);
            _A2.Name = "Con8A";
            FormulaData _B2 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA4)), 8, 0);
            _B2.Name = "Con8B";
            FormulaData _C2 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA5)), 8, 0);
            _C2.Name = "Con8C";
            FormulaData _P8 = _A2 + _B2 + _C2;
            _P8.Name = "P8";
            // From the 7 group down, no formula derives the score. An order's rank is simply the
            // constant its chain is tagged with, so re-ranking an order means moving its chain to
            // another group and adding it to that group's sum.
            FormulaData _A3 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA4)), 7, 0);
            _A3.Name = "Con7A";
            FormulaData _B3 = IF(((_SMA2 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA5)), 7, 0);
            _B3.Name = "Con7B";
            FormulaData _C3 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA5)), 7, 0);
            _C3.Name = "Con7C";
            FormulaData _D3 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA3)), 7, 0);
            _D3.Name = "Con7D";
            FormulaData _E3 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA5)), 7, 0);
            _E3.Name = "Con7E";
            FormulaData _F3 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA5)), 7, 0);
            _F3.Name = "Con7F";
            // Six members, so with one order holding P7 is 7 or 0.
            FormulaData _P7 = _A3 + _B3 + _C3 + _D3 + _E3 + _F3;
            _P7.Name = "P7";
            FormulaData _A4 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA4)), 6, 0);
            _A4.Name = "Con6A";
            FormulaData _B4 = IF(((_SMA2 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA4)), 6, 0);
            _B4.Name = "Con6B";
            FormulaData _C4 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA4)), 6, 0);
            _C4.Name = "Con6C";
            FormulaData _D4 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA5)), 6, 0);
            _D4.Name = "Con6D";
            FormulaData _E4 = IF(((_SMA1 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA3)), 6, 0);
            _E4.Name = "Con6E";
            FormulaData _F4 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA5)), 6, 0);
            _F4.Name = "Con6F";
            FormulaData _G4 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA3)), 6, 0);
            _G4.Name = "Con6G";
            // The 6 group is the largest positive group after the 3 and 1 groups, with seven
            // orders.
            FormulaData _P6 = _A4 + _B4 + _C4 + _D4 + _E4 + _F4 + _G4;
            _P6.Name = "P6";
            FormulaData _A5 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA4)), 5, 0);
            _A5.Name = "Con5A";
            FormulaData _B5 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA4)), 5, 0);
            _B5.Name = "Con5B";
            FormulaData _C5 = IF(((_SMA2 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA3)), 5, 0);
            _C5.Name = "Con5C";
            FormulaData _D5 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA5)), 5, 0);
            _D5.Name = "Con5D";
            FormulaData _E5 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA3)), 5, 0);
            _E5.Name = "Con5E";
            FormulaData _F5 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA5)), 5, 0);
            _F5.Name = "Con5F";
            // Each member of the 5 group uses a different order, so P5 is 5 or 0.
            FormulaData _P5 = _A5 + _B5 + _C5 + _D5 + _E5 + _F5;
            _P5.Name = "P5";
            FormulaData _A6 = IF(((_SMA1 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA4)), 4, 0);
            _A6.Name = "Con4A";
            FormulaData _B6 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA2)), 4, 0);
            _B6.Name = "Con4B";
            FormulaData _C6 = IF(((_SMA2 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA5)), 4, 0);
            _C6.Name = "Con4C";
            FormulaData _D6 = IF(((_SMA4 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA5)), 4, 0);
            _D6.Name = "Con4D";
            // Four orders score 4.
            FormulaData _P4 = _A6 + _B6 + _C6 + _D6;
            _P4.Name = "P4";
            FormulaData _A7 = IF(((_SMA1 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA4)), 3, 0);
            _A7.Name = "Con3A";
            FormulaData _B7 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA4)), 3, 0);
            _B7.Name = "Con3B";
            FormulaData _C7 = IF(((_SMA1 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA3)), 3, 0);
            _C7.Name = "Con3C";
            FormulaData _D7 = IF(((_SMA1 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA2)), 3, 0);
            _D7.Name = "Con3D";
            FormulaData _E7 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA5)), 3, 0);
            _E7.Name = "Con3E";
            FormulaData _F7 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA2)), 3, 0);
            _F7.Name = "Con3F";
            FormulaData _G7 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA3)), 3, 0);
            _G7.Name = "Con3G";
            FormulaData _H7 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA5)), 3, 0);
            _H7.Name = "Con3H";
            FormulaData _I7 = IF(((_SMA4 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA5)), 3, 0);
            _I7.Name = "Con3I";
            FormulaData _J7 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA5)), 3, 0);
            _J7.Name = "Con3J";
            // The 3 group has ten members. The positive group sizes from +10 down to +1 are 1, 4,
            // 3, 6, 7, 6, 4, 10, 6 and 10, which makes 57 chains.
            FormulaData _P3 = _A7 + _B7 + _C7 + _D7 + _E7 + _F7 + _G7 + _H7 + _I7 + _J7;
            _P3.Name = "P3";
            FormulaData _A8 = IF(((_SMA2 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA4)), 2, 0);
            _A8.Name = "Con2A";
            FormulaData _B8 = IF(((_SMA2 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA4)), 2, 0);
            _B8.Name = "Con2B";
            FormulaData _C8 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA2)), 2, 0);
            _C8.Name = "Con2C";
            FormulaData _D8 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA3)), 2, 0);
            _D8.Name = "Con2D";
            FormulaData _E8 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA5)), 2, 0);
            _E8.Name = "Con2E";
            FormulaData _F8 = IF(((_SMA4 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA3)), 2, 0);
            _F8.Name = "Con2F";
            // Six orders score 2.
            FormulaData _P2 = _A8 + _B8 + _C8 + _D8 + _E8 + _F8;
            _P2.Name = "P2";
            FormulaData _A9 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA4)), 1, 0);
            _A9.Name = "Con1A";
            FormulaData _B9 = IF(((_SMA1 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA2)), 1, 0);
            _B9.Name = "Con1B";
            FormulaData _C9 = IF(((_SMA2 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA3)), 1, 0);
            _C9.Name = "Con1C";
            FormulaData _D9 = IF(((_SMA3 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA2)), 1, 0);
            _D9.Name = "Con1D";
            FormulaData _E9 = IF(((_SMA1 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA3)), 1, 0);
            _E9.Name = "Con1E";
            FormulaData _F9 = IF(((_SMA1 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA2)), 1, 0);
            _F9.Name = "Con1F";
            FormulaData _G9 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA5)), 1, 0);
            _G9.Name = "Con1G";
            FormulaData _H9 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA3)), 1, 0);
            _H9.Name = "Con1H";
            FormulaData _I9 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA5)), 1, 0);
            _I9.Name = "Con1I";
            FormulaData _J9 = IF(((_SMA4 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA5)), 1, 0);
            _J9.Name = "Con1J";
            // The ten members are summed in two bracketed parts. The grouping does not change the
            // sum.
            FormulaData _P1 = ((_A9 + _B9 + _C9 + _D9 + _E9 + _F9) + (_G9 + _H9 + _I9 + _J9));
            _P1.Name = "P1";
            // Negative scores start here. ConM1A is held in _CM1, while the rest of this group
            // follows the _B10.._J10 names. ConM1A is Con1I read backwards
            // (SMA5>SMA1>SMA3>SMA2>SMA4 against SMA4>SMA2>SMA3>SMA1>SMA5).
            FormulaData _CM1 = IF(((_SMA5 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA4)), -1, 0);
            _CM1.Name = "ConM1A";
            FormulaData _B10 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA4)), -1, 0);
            _B10.Name = "ConM1B";
            FormulaData _C10 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA4)), -1, 0);
            _C10.Name = "ConM1C";
            FormulaData _D10 = IF(((_SMA5 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA3)), -1, 0);
            _D10.Name = "ConM1D";
            FormulaData _E10 = IF(((_SMA2 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA1)), -1, 0);
            _E10.Name = "ConM1E";
            FormulaData _F10 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA1)), -1, 0);
            _F10.Name = "ConM1F";
            FormulaData _G10 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA3)), -1, 0);
            _G10.Name = "ConM1G";
            FormulaData _H10 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA1)), -1, 0);
            _H10.Name = "ConM1H";
            FormulaData _I10 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA2)), -1, 0);
            _I10.Name = "ConM1I";
            FormulaData _J10 = IF(((_SMA4 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA3)), -1, 0);
            _J10.Name = "ConM1J";
            // Like P1, the ten -1 members are added in two bracketed parts.
            FormulaData _M1 = ((_CM1 + _B10 + _C10 + _D10 + _E10 + _F10) + (_G10 + _H10 + _I10 + _J10));
            _M1.Name = "M1";
            FormulaData _A11 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA3)), -2, 0);
            _A11.Name = "ConM2A";
            FormulaData _B11 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA4)), -2, 0);
            _B11.Name = "ConM2B";
            FormulaData _C11 = IF(((_SMA3 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA1)), -2, 0);
            _C11.Name = "ConM2C";
            FormulaData _D11 = IF(((_SMA2 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA3)), -2, 0);
            _D11.Name = "ConM2D";
            FormulaData _E11 = IF(((_SMA4 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA2)), -2, 0);
            _E11.Name = "ConM2E";
            FormulaData _F11 = IF(((_SMA4 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA5) & (_SMA5 > _SMA2)), -2, 0);
            _F11.Name = "ConM2F";
            // Six orders score -2.
            FormulaData _M2 = _A11 + _B11 + _C11 + _D11 + _E11 + _F11;
            _M2.Name = "M2";
            FormulaData _A12 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA4)), -3, 0);
            _A12.Name = "ConM3A";
            FormulaData _B12 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA4)), -3, 0);
            _B12.Name = "ConM3B";
            FormulaData _C12 = IF(((_SMA5 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA2)), -3, 0);
            _C12.Name = "ConM3C";
            FormulaData _D12 = IF(((_SMA2 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA1)), -3, 0);
            _D12.Name = "ConM3D";
            FormulaData _E12 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA2)), -3, 0);
            _E12.Name = "ConM3E";
            FormulaData _F12 = IF(((_SMA5 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA3)), -3, 0);
            _F12.Name = "ConM3F";
            FormulaData _G12 = IF(((_SMA2 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA1)), -3, 0);
            _G12.Name = "ConM3G";
            FormulaData _H12 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA1)), -3, 0);
            _H12.Name = "ConM3H";
            FormulaData _I12 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA3)), -3, 0);
            _I12.Name = "ConM3I";
            FormulaData _J12 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA1)), -3, 0);
            _J12.Name = "ConM3J";
            // Ten orders score -3, again summed in two bracketed halves.
            FormulaData _M3 = ((_A12 + _B12 + _C12 + _D12 + _E12) + (_F12 + _G12 + _H12 + _I12 + _J12));
            _M3.Name = "M3";
            FormulaData _A13 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA4)), -4, 0);
            _A13.Name = "ConM4A";
            FormulaData _B13 = IF(((_SMA5 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA2)), -4, 0);
            _B13.Name = "ConM4B";
            FormulaData _C13 = IF(((_SMA2 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA1)), -4, 0);
            _C13.Name = "ConM4C";
            FormulaData _D13 = IF(((_SMA4 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA1)), -4, 0);
            _D13.Name = "ConM4D";
            // Four orders score -4.
            FormulaData _M4 = _A13 + _B13 + _C13 + _D13;
            _M4.Name = "M4";
            FormulaData _A14 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA4) & (_SMA4 > _SMA2)), -5, 0);
            _A14.Name = "ConM5A";
            FormulaData _B14 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA1)), -5, 0);
            _B14.Name = "ConM5B";
            FormulaData _C14 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA3)), -5, 0);
            _C14.Name = "ConM5C";
            FormulaData _D14 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA2)), -5, 0);
            _D14.Name = "ConM5D";
            FormulaData _E14 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA3)), -5, 0);
            _E14.Name = "ConM5E";
            FormulaData _F14 = IF(((_SMA4 > _SMA2) & (_SMA2 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA1)), -5, 0);
            _F14.Name = "ConM5F";
            // Six orders score -5.
            FormulaData _M5 = _A14 + _B14 + _C14 + _D14 + _E14 + _F14;
            _M5.Name = "M5";
            FormulaData _A15 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA1)), -6, 0);
            _A15.Name = "ConM6A";
            FormulaData _B15 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA2)), -6, 0);
            _B15.Name = "ConM6B";
            FormulaData _C15 = IF(((_SMA3 > _SMA4) & (_SMA4 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA1)), -6, 0);
            _C15.Name = "ConM6C";
            FormulaData _D15 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA2) & (_SMA2 > _SMA3)), -6, 0);
            _D15.Name = "ConM6D";
            FormulaData _E15 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA2)), -6, 0);
            _E15.Name = "ConM6E";
            FormulaData _F15 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA3)), -6, 0);
            _F15.Name = "ConM6F";
            FormulaData _G15 = IF(((_SMA4 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA1) & (_SMA1 > _SMA2)), -6, 0);
            _G15.Name = "ConM6G";
            // Seven orders score -6.
            FormulaData _M6 = _A15 + _B15 + _C15 + _D15 + _E15 + _F15 + _G15;
            _M6.Name = "M6";
            FormulaData _A16 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA1)), -7, 0);
            _A16.Name = "ConM7A";
            FormulaData _B16 = IF(((_SMA5 > _SMA2) & (_SMA2 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA1)), -7, 0);
            _B16.Name = "ConM7B";
            FormulaData _C16 = IF(((_SMA3 > _SMA5) & (_SMA5 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA1)), -7, 0);
            _C16.Name = "ConM7C";
            FormulaData _D16 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA3) & (_SMA3 > _SMA2)), -7, 0);
            _D16.Name = "ConM7D";
            FormulaData _E16 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA1) & (_SMA1 > _SMA3)), -7, 0);
            _E16.Name = "ConM7E";
            FormulaData _F16 = IF(((_SMA4 > _SMA3) & (_SMA3 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA1)), -7, 0);
            _F16.Name = "ConM7F";
            // Six orders score -7.
            FormulaData _M7 = _A16 + _B16 + _C16 + _D16 + _E16 + _F16;
            _M7.Name = "M7";
            FormulaData _A17 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA1) & (_SMA1 > _SMA2)), -8, 0);
            _A17.Name = "ConM8A";
            FormulaData _B17 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA1)), -8, 0);
            _B17.Name = "ConM8B";
            FormulaData _C17 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA2)), -8, 0);
            _C17.Name = "ConM8C";
            // Three orders score -8.
            FormulaData _M8 = _A17 + _B17 + _C17;
            _M8.Name = "M8";
            FormulaData _A18 = IF(((_SMA5 > _SMA3) & (_SMA3 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA1)), -9, 0);
            _A18.Name = "ConM9A";
            FormulaData _B18 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA2) & (_SMA2 > _SMA3) & (_SMA3 > _SMA1)), -9, 0);
            _B18.Name = "ConM9B";
            FormulaData _C18 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA1) & (_SMA1 > _SMA2)), -9, 0);
            _C18.Name = "ConM9C";
            FormulaData _D18 = IF(((_SMA4 > _SMA5) & (_SMA5 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA1)), -9, 0);
            _D18.Name = "ConM9D";
            // Four orders score -9.
            FormulaData _M9 = (_A18 + _B18 + _C18 + _D18);
            _M9.Name = "M9";
            // The exact reverse of the +10 order, SMA5 highest down to SMA1 lowest, scores -10. It
            // is a single chain, so no group sum is needed.
            FormulaData _M10 = IF(((_SMA5 > _SMA4) & (_SMA4 > _SMA3) & (_SMA3 > _SMA2) & (_SMA2 > _SMA1)), -10, 0);
            _M10.Name = "M10";
            // Sums all twenty group series. There are 114 chains against the 120 possible strict
            // orders of five values, so at least six orders match none of them and leave Total at
            // 0, as do ties. Example: the Con9A bar above gives Total = 9.
            FormulaData _Total0 = (_P1 + _P2 + _P3 + _P4 + _P5 + _P6 + _P7 + _P8 + _P9 + _P10 + _M10 + _M9 + _M8 + _M7 + _M6 + _M5 + _M4 + _M3 + _M2 + _M1);
            _Total0.Name = "Total";
            _Total0.SetAttrs("Width2,  ColorBlack");
            // HHV(H,2) - LLV(L,2) is the span from the lowest low to the highest high across the
            // current and previous bar. Highs 12 and 13 with lows 9 and 10 give 13 - 9 = 4. AVTR
            // is the 20-bar MA of that span.
            FormulaData _AVTR = MA(HHV(this.H, 2) - LLV(L, 2), 20);
            _AVTR.Name = "AVTR";
            // SD is the 20-bar standard deviation of the same two-bar span; the levels below step
            // away from price in multiples of it.
            FormulaData _SD = STD(HHV(this.H, 2) - LLV(L, 2), 20);
            _SD.Name = "SD";
            // When Total > 0, Val6 is the highest value over 20 bars of high minus AVTR minus 4
            // SD, which places it under price. Otherwise, including Total = 0, it is the lowest
            // value over 20 bars of low plus AVTR plus 4 SD, which places it above price. With
            // H=100, AVTR=2 and SD=0.5, the long-side candidate for one bar is 100 - 2 - 2 = 96.
            FormulaData _BUY6 = IF(_Total0 > 0, HHV(H - _AVTR - 4 * _SD, 20), LLV(L + _AVTR + 4 * _SD, 20));
            _BUY6.Name = "Val6";
            _BUY6.SetAttrs("crossdot");
            // Same as Val6 with 3 SD; the same numbers give a long-side candidate of 96.5.
            FormulaData _BUY5 = IF(_Total0 > 0, HHV(H - _AVTR - 3 * _SD, 20), LLV(L + _AVTR + 3 * _SD, 20));
            _BUY5.Name = "Val5";
            _BUY5.SetAttrs("crossdot");
            // With 2 SD the example candidate is 97.
            FormulaData _BUY4 = IF(_Total0 > 0, HHV(H - _AVTR - 2 * _SD, 20), LLV(L + _AVTR + 2 * _SD, 20));
            _BUY4.Name = "Val4";
            _BUY4.SetAttrs("crossdot");
            // With 1 SD the example candidate is 97.5.
            FormulaData _BUY3 = IF(_Total0 > 0, HHV(H - _AVTR - _SD, 20), LLV(L + _AVTR + _SD, 20));
            _BUY3.Name = "Val3";
            _BUY3.SetAttrs("crossdot");
            // With no SD term, the level is the highest high minus AVTR, or the lowest low plus
            // AVTR; the example candidate is 98.
            FormulaData _BUY2 = IF(_Total0 > 0, HHV((H - _AVTR), 20), LLV(L + _AVTR, 20));
            _BUY2.Name = "Val2";
            _BUY2.SetAttrs("crossdot");
            // Here SD moves the level toward price, giving 98.5 in the example. Because SD cannot
            // be negative, Val1 is never farther from price than Val2, and so on out to Val6.
            FormulaData _BUY1 = IF(_Total0 > 0, HHV(H - _AVTR + _SD, 20), LLV(L + _AVTR - _SD, 20));
            _BUY1.Name = "Val1";
            _BUY1.SetAttrs("crossdot");
            // Primera zona
            FormulaData _Fillr1a = FILLRGN(_Total0 > 0, _BUY5, _BUY6);
            _Fillr1a.SetAttrs("ExtendLR,Brush#25FF0000");
            // Same band for Total < 0. Bars with Total exactly 0 match neither condition, so
            // neither region covers them, even though Val5 and Val6 still take their above-price
            // branch there. The two regions differ only in their brush string.
            FormulaData _Fillr1b = FILLRGN(_Total0 < 0, _BUY5, _BUY6);
            _Fillr1b.SetAttrs("ExtendLR,Brush#45FF0000");
            // The package holds only the two fill regions, with the positive-score fill first.
            return new FormulaPackage(new FormulaData[]
                                          {
                                              _Fillr1a, _Fillr1b
                                          }, "");
        }
    }
}
