/*
 * Scores each bar by the strict ordering of five simple moving averages of the bar's mean price,
 * then draws a band whose side flips with the sign of that score. Run averages O, H, L and C,
 * builds averages with periods N1 to N5, and tests them against a list of full orderings. Each
 * ordering carries a weight from +10 to -10, and the weights are summed into Total. A 20-bar mean
 * and standard deviation of the two-bar range then set six offset lines. These lines follow the
 * highs when Total is positive and the lows otherwise, and only the fills between Val1 and Val2
 * are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run reads the public fields N1 to N5 as averaging periods; each field shares its name with a
    /// parameter added in the constructor.
    /// </summary>
    [UserCategoryAttribute(@"HK")]
    public class HK_Dev_Stop_w_5_MA_Rank_1_2 : FormulaBase
    {
        /// <summary>
        /// Display title only; Run does not read it.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Dev Stop";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Periods for ma1 to ma5, in that order. The score depends on which average lies above
        /// which, so swapping two values swaps the meaning of every ordering tested in Run. With
        /// the values 3, 5, 8, 13 and 21, each average is longer than the one before.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Adds one value parameter per period field, named after it, in the order N1 to N5. The
        /// first figure after each name is 3, 5, 8, 13 or 21, and these are the periods the
        /// examples in Run assume.
        /// </summary>
        public HK_Dev_Stop_w_5_MA_Rank_1_2()
        {
            AddParam("N1", "3" , "0" , "100" , "" ,FormulaParamType.VALUE); 
            AddParam("N2", "5" , "0" , "200" , "" ,FormulaParamType.VALUE); 
            AddParam("N3", "8" , "0" , "300" , "" ,FormulaParamType.VALUE); 
            AddParam("N4", "13" , "0" , "400" , "" ,FormulaParamType.VALUE); 
            AddParam("N5", "21" , "0" , "300" , "" ,FormulaParamType.VALUE); 
        }

        /// <summary>
        /// Every comparison, IF and sum below works bar by bar across whole FormulaData series, so
        /// each named series holds one value per bar rather than a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that the price series read below come from DP.
            DataProvider = DP;

			// Mean of the four prices of each bar; for O=10, H=12, L=9 and C=11 the value is 42 /
			// 4 = 10.5.
			FormulaData  Price = ( O + H + L + C)/4;
			Price.Name = @"Price";
			// ma1 to ma5 are simple averages of Price over N1 to N5 bars; only their order
			// relative to each other feeds the score, never their size.
			FormulaData ma1 = FormulaBase.MA( Price , N1 );
			ma1.Name = @"SMA1";
			FormulaData ma2 = FormulaBase.MA( Price , N2 );
			ma2.Name = @"SMA2";
			FormulaData ma3 = FormulaBase.MA( Price , N3 );
			ma3.Name = @"SMA3";
			FormulaData ma4 = FormulaBase.MA( Price , N4 );
			ma4.Name = @"SMA4";
			FormulaData ma5 = FormulaBase.MA( Price , N5 );
			ma5.Name = @"SMA5";
			// Each condition tests one complete strict order of all five averages with four
			// comparisons joined by &, giving its weight where the order holds and 0 elsewhere. A
			// bar with any two averages equal fails every condition. ma1 > ma2 > ma3 > ma4 > ma5
			// is the only ordering worth +10; with the default periods, each shorter average then
			// lies above every longer one.
			FormulaData P10 = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma3 ) & (ma3 > ma4 ) & (ma4 > ma5) , 10 , 0);
			P10.Name = @"P10";
			// Each ordering worth 9 differs from the +10 order by one swap of neighbours; here ma4
			// and ma5 trade places.
			FormulaData Con9A = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma3 ) &  (ma3 >ma5) & (ma5 > ma4), 9 , 0);
			Con9A.Name = @"Con9A";
			FormulaData Con9B = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma2 ) &  (ma2 >ma4) & (ma4 > ma5), 9 , 0);
			Con9B.Name = @"Con9B";
			FormulaData Con9C = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma3 ) &  (ma3 >ma4) & (ma4 > ma5), 9 , 0);
			Con9C.Name = @"Con9C";
			FormulaData Con9D = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma4 ) &  (ma4 >ma3) & (ma3 > ma5), 9 , 0);
			Con9D.Name = @"Con9D";
			// No ordering appears in two conditions, so on any bar at most one Con term in the
			// whole method is nonzero. P9 is therefore 9 or 0, never a sum of several weights.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = @"P9";
			FormulaData Con8A = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma2 ) &  (ma2 >ma5) & (ma5 > ma4), 8 , 0);
			Con8A.Name = @"Con8A";
			FormulaData Con8B = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma3 ) &  (ma3 >ma5) & (ma5 > ma4), 8 , 0);
			Con8B.Name = @"Con8B";
			FormulaData Con8C = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma4 ) &  (ma4 >ma3) & (ma3 > ma5), 8 , 0);
			Con8C.Name = @"Con8C";
			// Each of the three orderings worth 8 is two neighbour swaps from the +10 order, for
			// example ma1 > ma3 > ma2 > ma5 > ma4.
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = @"P8";
			FormulaData Con7A = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma5 ) &  (ma5 >ma3) & (ma3 > ma4), 7 , 0);
			Con7A.Name = @"Con7A";
			FormulaData Con7B = FormulaBase.IF( (ma2 >ma3) & (ma3 > ma1 ) &  (ma1 >ma4) & (ma4 > ma5), 7 , 0);
			Con7B.Name = @"Con7B";
			FormulaData Con7C = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma2 ) &  (ma2 >ma4) & (ma4 > ma5), 7 , 0);
			Con7C.Name = @"Con7C";
			FormulaData Con7D = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma4 ) &  (ma4 >ma5) & (ma5 > ma3), 7 , 0);
			Con7D.Name = @"Con7D";
			FormulaData Con7E = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma4 ) &  (ma4 >ma2) & (ma2 > ma5), 7 , 0);
			Con7E.Name = @"Con7E";
			FormulaData Con7F = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma2 ) &  (ma2 >ma3) & (ma3 > ma5), 7 , 0);
			Con7F.Name = @"Con7F";
			// Con7A, ma1 > ma2 > ma5 > ma3 > ma4, is also only two neighbour swaps from the top.
			// The weight is therefore not a count of swaps, and each group has to be read as its
			// own list of orderings.
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = @"P7";
			FormulaData Con6A = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma5 ) &  (ma5 >ma3) & (ma3 > ma4), 6 , 0);
			Con6A.Name = @"Con6A";
			FormulaData Con6B = FormulaBase.IF( (ma2 >ma3) & (ma3 > ma1 ) &  (ma1 >ma5) & (ma5 > ma4), 6 , 0);
			Con6B.Name = @"Con6B";
			FormulaData Con6C = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma2 ) &  (ma2 >ma5) & (ma5 > ma4), 6 , 0);
			Con6C.Name = @"Con6C";
			FormulaData Con6D = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma1 ) &  (ma1 >ma4) & (ma4 > ma5), 6 , 0);
			Con6D.Name = @"Con6D";
			FormulaData Con6E = FormulaBase.IF( (ma1 >ma2) & (ma2 > ma5 ) &  (ma5 >ma4) & (ma4 > ma3), 6 , 0);
			Con6E.Name = @"Con6E";
			FormulaData Con6F = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma3 ) &  (ma3 >ma2) & (ma2 > ma5), 6 , 0);
			Con6F.Name = @"Con6F";
			FormulaData Con6G = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma4 ) &  (ma4 >ma5) & (ma5 > ma3), 6 , 0);
			Con6G.Name = @"Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = @"P6";
			FormulaData Con5A = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma5 ) &  (ma5 >ma2) & (ma2 > ma4), 5 , 0);
			Con5A.Name = @"Con5A";
			FormulaData Con5B = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma1 ) &  (ma1 >ma5) & (ma5 > ma4), 5 , 0);
			Con5B.Name = @"Con5B";
			FormulaData Con5C = FormulaBase.IF( (ma2 >ma1) & (ma1 > ma5 ) &  (ma5 >ma4) & (ma4 > ma3), 5 , 0);
			Con5C.Name = @"Con5C";
			FormulaData Con5D = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma4 ) &  (ma4 >ma2) & (ma2 > ma5), 5 , 0);
			Con5D.Name = @"Con5D";
			FormulaData Con5E = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma2 ) &  (ma2 >ma5) & (ma5 > ma3), 5 , 0);
			Con5E.Name = @"Con5E";
			FormulaData Con5F = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma1 ) &  (ma1 >ma3) & (ma3 > ma5), 5 , 0);
			Con5F.Name = @"Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = @"P5";
			FormulaData Con4A = FormulaBase.IF( (ma1 >ma5) & (ma5 > ma2 ) &  (ma2 >ma3) & (ma3 > ma4), 4 , 0);
			Con4A.Name = @"Con4A";
			FormulaData Con4B = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma4 ) &  (ma4 >ma5) & (ma5 > ma2), 4 , 0);
			Con4B.Name = @"Con4B";
			FormulaData Con4C = FormulaBase.IF( (ma2 >ma3) & (ma3 > ma4 ) &  (ma4 >ma1) & (ma1 > ma5), 4 , 0);
			Con4C.Name = @"Con4C";
			FormulaData Con4D = FormulaBase.IF( (ma4 >ma1) & (ma1 > ma2 ) &  (ma2 >ma3) & (ma3 > ma5), 4 , 0);
			Con4D.Name = @"Con4D";
			// P4 holds four orderings; changing any weight means moving a condition to another
			// group rather than editing a formula.
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = @"P4";
			FormulaData Con3A = FormulaBase.IF( (ma1 >ma5) & (ma5 > ma3 ) &  (ma3 >ma2) & (ma2 > ma4), 3 , 0);
			Con3A.Name = @"Con3A";
			FormulaData Con3B = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma5 ) &  (ma5 >ma2) & (ma2 > ma4), 3 , 0);
			Con3B.Name = @"Con3B";
			FormulaData Con3C = FormulaBase.IF( (ma1 >ma5) & (ma5 > ma2 ) &  (ma2 >ma4) & (ma4 > ma3), 3 , 0);
			Con3C.Name = @"Con3C";
			FormulaData Con3D = FormulaBase.IF( (ma1 >ma3) & (ma3 > ma5 ) &  (ma5 >ma4) & (ma4 > ma2), 3 , 0);
			Con3D.Name = @"Con3D";
			FormulaData Con3E = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma4 ) &  (ma4 >ma1) & (ma1 > ma5), 3 , 0);
			Con3E.Name = @"Con3E";
			FormulaData Con3F = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma3 ) &  (ma3 >ma5) & (ma5 > ma2), 3 , 0);
			Con3F.Name = @"Con3F";
			FormulaData Con3G = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma1 ) &  (ma1 >ma5) & (ma5 > ma3), 3 , 0);
			Con3G.Name = @"Con3G";
			FormulaData Con3H = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma3 ) &  (ma3 >ma1) & (ma1 > ma5), 3 , 0);
			Con3H.Name = @"Con3H";
			FormulaData Con3I = FormulaBase.IF( (ma4 >ma1) & (ma1 > ma3 ) &  (ma3 >ma2) & (ma2 > ma5), 3 , 0);
			Con3I.Name = @"Con3I";
			FormulaData Con3J = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma1 ) &  (ma1 >ma3) & (ma3 > ma5), 3 , 0);
			Con3J.Name = @"Con3J";
			// P3 and P1 are the largest groups, with ten orderings each.
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = @"P3";
			FormulaData Con2A = FormulaBase.IF( (ma2 >ma5) & (ma5 > ma1 ) &  (ma1 >ma3) & (ma3 > ma4), 2 , 0);
			Con2A.Name = @"Con2A";
			FormulaData Con2B = FormulaBase.IF( (ma2 >ma3) & (ma3 > ma5 ) &  (ma5 >ma1) & (ma1 > ma4), 2 , 0);
			Con2B.Name = @"Con2B";
			FormulaData Con2C = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma4 ) &  (ma4 >ma5) & (ma5 > ma2), 2 , 0);
			Con2C.Name = @"Con2C";
			FormulaData Con2D = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma5 ) &  (ma5 >ma2) & (ma2 > ma3), 2 , 0);
			Con2D.Name = @"Con2D";
			FormulaData Con2E = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma1 ) &  (ma1 >ma2) & (ma2 > ma5), 2 , 0);
			Con2E.Name = @"Con2E";
			FormulaData Con2F = FormulaBase.IF( (ma4 >ma1) & (ma1 > ma2 ) &  (ma2 >ma5) & (ma5 > ma3), 2 , 0);
			Con2F.Name = @"Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = @"P2";
			FormulaData Con1A = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma5 ) &  (ma5 >ma1) & (ma1 > ma4), 1 , 0);
			Con1A.Name = @"Con1A";
			FormulaData Con1B = FormulaBase.IF( (ma1 >ma5) & (ma5 > ma3 ) &  (ma3 >ma4) & (ma4 > ma2), 1 , 0);
			Con1B.Name = @"Con1B";
			FormulaData Con1C = FormulaBase.IF( (ma2 >ma5) & (ma5 > ma1 ) &  (ma1 >ma4) & (ma4 > ma3), 1 , 0);
			Con1C.Name = @"Con1C";
			FormulaData Con1D = FormulaBase.IF( (ma3 >ma1) & (ma1 > ma5 ) &  (ma5 >ma4) & (ma4 > ma2), 1 , 0);
			Con1D.Name = @"Con1D";
			FormulaData Con1E = FormulaBase.IF( (ma1 >ma5) & (ma5 > ma4 ) &  (ma4 >ma2) & (ma2 > ma3), 1 , 0);
			Con1E.Name = @"Con1E";
			FormulaData Con1F = FormulaBase.IF( (ma1 >ma4) & (ma4 > ma5 ) &  (ma5 >ma3) & (ma3 > ma2), 1 , 0);
			Con1F.Name = @"Con1F";
			FormulaData Con1G = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma2 ) &  (ma2 >ma1) & (ma1 > ma5), 1 , 0);
			Con1G.Name = @"Con1G";
			FormulaData Con1H = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma1 ) &  (ma1 >ma5) & (ma5 > ma3), 1 , 0);
			Con1H.Name = @"Con1H";
			FormulaData Con1I = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma3 ) &  (ma3 >ma1) & (ma1 > ma5), 1 , 0);
			Con1I.Name = @"Con1I";
			FormulaData Con1J = FormulaBase.IF( (ma4 >ma3) & (ma3 > ma1 ) &  (ma1 >ma2) & (ma2 > ma5), 1 , 0);
			Con1J.Name = @"Con1J";
			// Of the 120 possible orderings, 57 carry a positive weight through P1 to P10 and 57 a
			// negative one through M1 to M10. The six left over fall through every condition and
			// score 0, like a tie.
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = @"P1";
			// The negative groups mirror the positive ones: reversing an ordering of weight w
			// gives one of weight -w. Here ma5 > ma1 > ma3 > ma2 > ma4 is the reverse of Con1I,
			// ma4 > ma2 > ma3 > ma1 > ma5.
			FormulaData ConM1A = FormulaBase.IF( (ma5 >ma1) & (ma1 > ma3 ) &  (ma3 >ma2) & (ma2 > ma4), -1 , 0);
			ConM1A.Name = @"ConM1A";
			FormulaData ConM1B = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma1 ) &  (ma1 >ma3) & (ma3 > ma4), -1 , 0);
			ConM1B.Name = @"ConM1B";
			FormulaData ConM1C = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma1 ) &  (ma1 >ma2) & (ma2 > ma4), -1 , 0);
			ConM1C.Name = @"ConM1C";
			FormulaData ConM1D = FormulaBase.IF( (ma5 >ma1) & (ma1 > ma2 ) &  (ma2 >ma4) & (ma4 > ma3), -1 , 0);
			ConM1D.Name = @"ConM1D";
			FormulaData ConM1E = FormulaBase.IF( (ma2 >ma3) & (ma3 > ma5 ) &  (ma5 >ma4) & (ma4 > ma1), -1 , 0);
			ConM1E.Name = @"ConM1E";
			FormulaData ConM1F = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma4 ) &  (ma4 >ma5) & (ma5 > ma1), -1 , 0);
			ConM1F.Name = @"ConM1F";
			FormulaData ConM1G = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma5 ) &  (ma5 >ma1) & (ma1 > ma3), -1 , 0);
			ConM1G.Name = @"ConM1G";
			FormulaData ConM1H = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma3 ) &  (ma3 >ma5) & (ma5 > ma1), -1 , 0);
			ConM1H.Name = @"ConM1H";
			FormulaData ConM1I = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma1 ) &  (ma1 >ma5) & (ma5 > ma2), -1 , 0);
			ConM1I.Name = @"ConM1I";
			FormulaData ConM1J = FormulaBase.IF( (ma4 >ma1) & (ma1 > ma5 ) &  (ma5 >ma2) & (ma2 > ma3), -1 , 0);
			ConM1J.Name = @"ConM1J";
			// Editing an ordering on one side without its reversed partner on the other breaks
			// that mirror, and the same trend reversed would no longer score the opposite value.
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = @"M1";
			FormulaData ConM2A = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma1 ) &  (ma1 >ma4) & (ma4 > ma3), -2 , 0);
			ConM2A.Name = @"ConM2A";
			FormulaData ConM2B = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma2 ) &  (ma2 >ma1) & (ma1 > ma4), -2 , 0);
			ConM2B.Name = @"ConM2B";
			FormulaData ConM2C = FormulaBase.IF( (ma3 >ma2) & (ma2 > ma5 ) &  (ma5 >ma4) & (ma4 > ma1), -2 , 0);
			ConM2C.Name = @"ConM2C";
			FormulaData ConM2D = FormulaBase.IF( (ma2 >ma5) & (ma5 > ma4 ) &  (ma4 >ma1) & (ma1 > ma3), -2 , 0);
			ConM2D.Name = @"ConM2D";
			FormulaData ConM2E = FormulaBase.IF( (ma4 >ma1) & (ma1 > ma5 ) &  (ma5 >ma3) & (ma3 > ma2), -2 , 0);
			ConM2E.Name = @"ConM2E";
			FormulaData ConM2F = FormulaBase.IF( (ma4 >ma3) & (ma3 > ma1 ) &  (ma1 >ma5) & (ma5 > ma2), -2 , 0);
			ConM2F.Name = @"ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = @"M2";
			FormulaData ConM3A = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma3 ) &  (ma3 >ma1) & (ma1 > ma4), -3 , 0);
			ConM3A.Name = @"ConM3A";
			FormulaData ConM3B = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma1 ) &  (ma1 >ma2) & (ma2 > ma4), -3 , 0);
			ConM3B.Name = @"ConM3B";
			FormulaData ConM3C = FormulaBase.IF( (ma5 >ma1) & (ma1 > ma3 ) &  (ma3 >ma4) & (ma4 > ma2), -3 , 0);
			ConM3C.Name = @"ConM3C";
			FormulaData ConM3D = FormulaBase.IF( (ma2 >ma5) & (ma5 > ma3 ) &  (ma3 >ma4) & (ma4 > ma1), -3 , 0);
			ConM3D.Name = @"ConM3D";
			FormulaData ConM3E = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma1 ) &  (ma1 >ma4) & (ma4 > ma2), -3 , 0);
			ConM3E.Name = @"ConM3E";
			FormulaData ConM3F = FormulaBase.IF( (ma5 >ma1) & (ma1 > ma4 ) &  (ma4 >ma2) & (ma2 > ma3), -3 , 0);
			ConM3F.Name = @"ConM3F";
			FormulaData ConM3G = FormulaBase.IF( (ma2 >ma4) & (ma4 > ma5 ) &  (ma5 >ma3) & (ma3 > ma1), -3 , 0);
			ConM3G.Name = @"ConM3G";
			FormulaData ConM3H = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma2 ) &  (ma2 >ma5) & (ma5 > ma1), -3 , 0);
			ConM3H.Name = @"ConM3H";
			FormulaData ConM3I = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma5 ) &  (ma5 >ma1) & (ma1 > ma3), -3 , 0);
			ConM3I.Name = @"ConM3I";
			FormulaData ConM3J = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma3 ) &  (ma3 >ma5) & (ma5 > ma1), -3 , 0);
			ConM3J.Name = @"ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = @"M3";
			FormulaData ConM4A = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma2 ) &  (ma2 >ma1) & (ma1 > ma4), -4 , 0);
			ConM4A.Name = @"ConM4A";
			FormulaData ConM4B = FormulaBase.IF( (ma5 >ma1) & (ma1 > ma4 ) &  (ma4 >ma3) & (ma3 > ma2), -4 , 0);
			ConM4B.Name = @"ConM4B";
			FormulaData ConM4C = FormulaBase.IF( (ma2 >ma5) & (ma5 > ma4 ) &  (ma4 >ma3) & (ma3 > ma1), -4 , 0);
			ConM4C.Name = @"ConM4C";
			FormulaData ConM4D = FormulaBase.IF( (ma4 >ma3) & (ma3 > ma2 ) &  (ma2 >ma5) & (ma5 > ma1), -4 , 0);
			ConM4D.Name = @"ConM4D";
			// The four orderings worth -4 are the reverses of those in P4.
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = @"M4";
			FormulaData ConM5A = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma1 ) &  (ma1 >ma4) & (ma4 > ma2), -5 , 0);
			ConM5A.Name = @"ConM5A";
			FormulaData ConM5B = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma2 ) &  (ma2 >ma4) & (ma4 > ma1), -5 , 0);
			ConM5B.Name = @"ConM5B";
			FormulaData ConM5C = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma4 ) &  (ma4 >ma1) & (ma1 > ma3), -5 , 0);
			ConM5C.Name = @"ConM5C";
			FormulaData ConM5D = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma5 ) &  (ma5 >ma1) & (ma1 > ma2), -5 , 0);
			ConM5D.Name = @"ConM5D";
			FormulaData ConM5E = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma1 ) &  (ma1 >ma2) & (ma2 > ma3), -5 , 0);
			ConM5E.Name = @"ConM5E";
			FormulaData ConM5F = FormulaBase.IF( (ma4 >ma2) & (ma2 > ma5 ) &  (ma5 >ma3) & (ma3 > ma1), -5 , 0);
			ConM5F.Name = @"ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = @"M5";
			FormulaData ConM6A = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma3 ) &  (ma3 >ma4) & (ma4 > ma1), -6 , 0);
			ConM6A.Name = @"ConM6A";
			FormulaData ConM6B = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma4 ) &  (ma4 >ma1) & (ma1 > ma2), -6 , 0);
			ConM6B.Name = @"ConM6B";
			FormulaData ConM6C = FormulaBase.IF( (ma3 >ma4) & (ma4 > ma5 ) &  (ma5 >ma2) & (ma2 > ma1), -6 , 0);
			ConM6C.Name = @"ConM6C";
			FormulaData ConM6D = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma1 ) &  (ma1 >ma2) & (ma2 > ma3), -6 , 0);
			ConM6D.Name = @"ConM6D";
			FormulaData ConM6E = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma1 ) &  (ma1 >ma3) & (ma3 > ma2), -6 , 0);
			ConM6E.Name = @"ConM6E";
			FormulaData ConM6F = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma2 ) &  (ma2 >ma1) & (ma1 > ma3), -6 , 0);
			ConM6F.Name = @"ConM6F";
			FormulaData ConM6G = FormulaBase.IF( (ma4 >ma3) & (ma3 > ma5 ) &  (ma5 >ma1) & (ma1 > ma2), -6 , 0);
			ConM6G.Name = @"ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = @"M6";
			FormulaData ConM7A = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma2 ) &  (ma2 >ma4) & (ma4 > ma1), -7 , 0);
			ConM7A.Name = @"ConM7A";
			FormulaData ConM7B = FormulaBase.IF( (ma5 >ma2) & (ma2 > ma4 ) &  (ma4 >ma3) & (ma3 > ma1), -7 , 0);
			ConM7B.Name = @"ConM7B";
			FormulaData ConM7C = FormulaBase.IF( (ma3 >ma5) & (ma5 > ma4 ) &  (ma4 >ma2) & (ma2 > ma1), -7 , 0);
			ConM7C.Name = @"ConM7C";
			FormulaData ConM7D = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma1 ) &  (ma1 >ma3) & (ma3 > ma2), -7 , 0);
			ConM7D.Name = @"ConM7D";
			FormulaData ConM7E = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma2 ) &  (ma2 >ma1) & (ma1 > ma3), -7 , 0);
			ConM7E.Name = @"ConM7E";
			FormulaData ConM7F = FormulaBase.IF( (ma4 >ma3) & (ma3 > ma5 ) &  (ma5 >ma2) & (ma2 > ma1), -7 , 0);
			ConM7F.Name = @"ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = @"M7";
			FormulaData ConM8A = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma4 ) &  (ma4 >ma1) & (ma1 > ma2), -8 , 0);
			ConM8A.Name = @"ConM8A";
			FormulaData ConM8B = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma2 ) &  (ma2 >ma3) & (ma3 > ma1), -8 , 0);
			ConM8B.Name = @"ConM8B";
			FormulaData ConM8C = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma3 ) &  (ma3 >ma1) & (ma1 > ma2), -8 , 0);
			ConM8C.Name = @"ConM8C";
			// M8 holds the reverses of the three orderings in P8.
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = @"M8";
			FormulaData ConM9A = FormulaBase.IF( (ma5 >ma3) & (ma3 > ma4 ) &  (ma4 >ma2) & (ma2 > ma1), -9 , 0);
			ConM9A.Name = @"ConM9A";
			FormulaData ConM9B = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma2 ) &  (ma2 >ma3) & (ma3 > ma1), -9 , 0);
			ConM9B.Name = @"ConM9B";
			FormulaData ConM9C = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma3 ) &  (ma3 >ma1) & (ma1 > ma2), -9 , 0);
			ConM9C.Name = @"ConM9C";
			FormulaData ConM9D = FormulaBase.IF( (ma4 >ma5) & (ma5 > ma3 ) &  (ma3 >ma2) & (ma2 > ma1), -9 , 0);
			ConM9D.Name = @"ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = @"M9";
			// M10 is a single condition, so it is used directly without a sum; it is the full
			// reverse of P10, ma5 > ma4 > ma3 > ma2 > ma1.
			FormulaData M10 = FormulaBase.IF( (ma5 >ma4) & (ma4 > ma3 ) &  (ma3 >ma2) & (ma2 > ma1), -10 , 0);
			M10.Name = @"M10";
			// Total is the weight of the bar's ordering, from -10 to +10, or 0 when no condition
			// matches. Only its sign is read below, through Total > 0 and Total < 0.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = @"Total";
			// Drawing attributes for Total, which is not in the returned package.
			Total.SetAttrs(@"Width2,  ColorBlack");
			// Two-bar range, the higher of this bar's and the previous bar's high minus the lower
			// of their lows, averaged over 20 bars. For highs 12 and 13 and lows 9 and 10, the
			// range is 13 - 9 = 4.
			FormulaData AVTR = FormulaBase.MA( FormulaBase.HHV(H,2) - FormulaBase.LLV(L,2) , 20 );
			AVTR.Name = @"AVTR";
			// Standard deviation of the same two-bar range over the same 20 bars; it is the step
			// between neighbouring Val lines.
			FormulaData SD = FormulaBase.STD( FormulaBase.HHV(H,2) - FormulaBase.LLV(L,2) , 20 );
			SD.Name = @"SD";
			// All six lines share one rule. When Total > 0, each bar takes H minus AVTR minus a
			// multiple of SD, and the line is the highest such value of the last 20 bars.
			// Otherwise, including Total = 0, each bar takes L plus AVTR plus that multiple, and
			// the line is the lowest of 20 bars. Val6 uses 4 SD, the farthest from price.
			FormulaData Val6 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR - 4 * SD , 20 ) , FormulaBase.LLV( L + AVTR + 4 * SD , 20 ));
			Val6.Name = @"Val6";
			Val6.SetAttrs(@"crossdot");
			FormulaData Val5 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR - 3 * SD , 20 ) , FormulaBase.LLV( L + AVTR + 3 * SD , 20 ));
			Val5.Name = @"Val5";
			Val5.SetAttrs(@"crossdot");
			FormulaData Val4 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR - 2 * SD , 20 ) , FormulaBase.LLV( L + AVTR + 2 * SD , 20 ));
			Val4.Name = @"Val4";
			Val4.SetAttrs(@"crossdot");
			FormulaData Val3 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR - SD , 20 ) , FormulaBase.LLV( L + AVTR + SD , 20 ));
			Val3.Name = @"Val3";
			Val3.SetAttrs(@"crossdot");
			// With H = 100, AVTR = 3 and SD = 1 on a bar with Total > 0, the values on that bar
			// are 98 for Val1, 97 for Val2 and down to 93 for Val6. Each is then raised to its
			// highest value of the last 20 bars.
			FormulaData Val2 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR , 20 ) , FormulaBase.LLV( L + AVTR , 20 ));
			Val2.Name = @"Val2";
			Val2.SetAttrs(@"crossdot");
			// Val1 adds SD on the high side and subtracts it on the low side, so it sits one SD
			// nearer to price than Val2, while Val3 to Val6 step away from price.
			FormulaData Val1 = FormulaBase.IF( (Total > 0) , FormulaBase.HHV( H - AVTR + SD , 20 ) , FormulaBase.LLV( L + AVTR - SD , 20 ));
			Val1.Name = @"Val1";
			Val1.SetAttrs(@"crossdot");
			// Fills between Val1 and Val2 only on bars with Total above 0. Bars with Total exactly
			// 0 get neither this nor the next fill, even though their lines follow the low-side
			// branch.
			FormulaData FILLRGN4 = FILLRGN((Total > 0),Val1,Val2);
			FILLRGN4.SetAttrs(@"ExtendLR,Brush#3000FFFF");
			// Same band on bars with Total below 0, given its own brush attribute so the two sides
			// are drawn differently.
			FormulaData FILLRGN5 = FILLRGN((Total < 0),Val1,Val2);
			FILLRGN5.SetAttrs(@"ExtendLR,Brush#4500FFFF");

            // The package holds just the two fills, the positive side first.
            return new FormulaPackage(new[] { FILLRGN4 , FILLRGN5} , "");

        }
    }
}
