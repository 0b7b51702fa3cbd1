/*
 * Scores the order of five exponential averages of each bar's mean price and turns that score into
 * stop bands. Run builds the mean price and takes five EMAs with periods N1 to N5. It then tests
 * chains of strict comparisons: each chain that holds adds a fixed value from 10 down to -10, and
 * the group sums are added into Total. The sign of Total picks, for every band, either a trailing
 * level under recent highs or one above recent lows, built from a 20-bar mean and standard
 * deviation of the two-bar range. Only two shaded regions between bands Val5 and Val6 are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_EMA_Rank_5_6 : FormulaBase
    {
		/// <summary>
		/// N1 to N5 are the EMA periods Run uses for SMA1 to SMA5 in that order. They share their
		/// names with the parameters registered in the constructor, and Run only reads them.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		
        public HK_Dev_Stop_w_5_EMA_Rank_5_6()//constructor
        {
		    // Registers five integer parameters named like the fields, with 3, 5, 8, 13 and 21 in
		    // the first value slot. Those rise with the index, so with them SMA1 is the fastest
		    // average and SMA5 the slowest.
		    AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
		    AddParam("N2", "5", "0", "200", "", FormulaParamType.Integer);
		    AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
		    AddParam("N4", "13", "0", "400", "", FormulaParamType.Integer);
		    AddParam("N5", "21", "0", "300", "", FormulaParamType.Integer);
        }

        /// <summary>
        /// Builds every series afresh from the provider passed in. The scoring block has to come
        /// before the bands because each band reads the sign of Total.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
			// Stored before O, H, L and C are read below, so this assignment stays first.
			DataProvider = DP;
		
            // Mean of open, high, low and close per bar; e.g. O=10, H=12, L=8, C=11 gives 41/4 =
            // 10.25.
            FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			// Despite the SMA names, all five are exponential averages of Price, with periods N1
			// to N5 in order.
			FormulaData SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";
			FormulaData SMA5 = EMA(Price, N5);
			SMA5.Name = "SMA5";
			
			
				// Each chain joins four strict comparisons with & bar by bar. It is true only
				// where the five averages sit in that exact order, and scores its value there and
				// 0 elsewhere; a tie between any two averages makes it false. Here SMA1 > SMA2 >
				// SMA3 > SMA4 > SMA5 scores 10, e.g. 105, 104, 103, 102, 101, and no other chain
				// lists that order.
				FormulaData T123450 = 	IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 10, 0);
				// Each chain series is labelled Con plus its score and a letter, ConM for negative
				// scores. Since the variable names do not follow the scores, match a chain to its
				// value by this label.
				T123450.Name = "P10";
				FormulaData T12x4x3 = 	IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 9, 0);
				T12x4x3.Name = "Con9A";
				FormulaData T1x24x3 = 	IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 9, 0);
				T1x24x3.Name = "Con9B";
				FormulaData Tx123x4x5 = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 9, 0);
				Tx123x4x5.Name = "Con9C";
				FormulaData T123434x = 	IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 9, 0);
				T123434x.Name = "Con9D";
			// A group series adds its chains, so it carries its score on bars where one of its
			// orders holds and 0 elsewhere. With SMA1=105, SMA3=104, SMA2=103, SMA4=102, SMA5=101
			// only Con9B holds, so P9 is 9 and every other group is 0.
			FormulaData T9 = T12x4x3 + T1x24x3 + Tx123x4x5 + T123434x;
			T9.Name = "P9";
				FormulaData T12x453 = 	IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 8, 0);
				T12x453.Name = "Con8A";
				FormulaData Tx12x4x5 = 	IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 8, 0);
				Tx12x4x5.Name = "Con8B";
				FormulaData Tx12x4345 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 8, 0);
				Tx12x4345.Name = "Con8C";
			FormulaData T8 = T12x453 + Tx12x4x5 + Tx12x4345;
			T8.Name = "P8";
				FormulaData T12x35x4 = 	IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 7, 0);
				T12x35x4.Name = "Con7A";
				FormulaData Tx23x4x534 = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 7, 0);
				Tx23x4x534.Name = "Con7B";
				FormulaData Tx3x12x434 = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 7, 0);
				Tx3x12x434.Name = "Con7C";
				FormulaData T123x435x = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 7, 0);
				T123x435x.Name = "Con7D";
				FormulaData T12x3x435 = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 7, 0);
				T12x3x435.Name = "Con7E";
				FormulaData Tx34x1x25 = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 7, 0);
				Tx34x1x25.Name = "Con7F";
			FormulaData T7 = T12x35x4 + Tx23x4x534 + Tx3x12x434 + T123x435x + T12x3x435 + Tx34x1x25;
			T7.Name = "P7";
				FormulaData Tx12x34x5 = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 6, 0);
				Tx12x34x5.Name = "Con6A";
				FormulaData T2x13x4x5 = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 6, 0);
				T2x13x4x5.Name = "Con6B";
				FormulaData T3x12x4x5 = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 6, 0);
				T3x12x4x5.Name = "Con6C";
				FormulaData T2x13x434x5 = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 6, 0);
				T2x13x434x5.Name = "Con6D";
				FormulaData T1x25x34x53x4 = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 6, 0);
				T1x25x34x53x4.Name = "Con6E";
				FormulaData T1x234x353x4 = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 6, 0);
				T1x234x353x4.Name = "Con6F";
				FormulaData T1x24x353x4 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 6, 0);
				T1x24x353x4.Name = "Con6G";
			FormulaData T6 = Tx12x34x5 + T2x13x4x5 + T3x12x4x5 + T2x13x434x5 + T1x25x34x53x4 + T1x234x353x4 + T1x24x353x4;
			T6.Name = "P6";
				FormulaData T12x3x45x34 = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 5, 0);
				T12x3x45x34.Name = "Con5A";
				FormulaData Tx23x35x4x5 = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 5, 0);
				Tx23x35x4x5.Name = "Con5B";
				FormulaData Tx23x4x534B = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 5, 0);
				Tx23x4x534B.Name = "Con5C";
				FormulaData Tx234x134 = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 5, 0);
				Tx234x134.Name = "Con5D";
				FormulaData Tx2x134x159 = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 5, 0);
				Tx2x134x159.Name = "Con5E";
				FormulaData Tx3x12x4x0 = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 5, 0);
				Tx3x12x4x0.Name = "Con5F";
			FormulaData T5 = T12x3x45x34 + Tx23x35x4x5 + Tx23x4x534B + Tx234x134 + Tx2x134x159 + Tx3x12x4x0;
			T5.Name = "P5";
				FormulaData T1x234x135 = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 4, 0);
				T1x234x135.Name = "Con4A";
				FormulaData T23x25x4x5 = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 4, 0);
				T23x25x4x5.Name = "Con4B";
				FormulaData T23x25x534 = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 4, 0);
				T23x25x534.Name = "Con4C";
				FormulaData T23x25x4 = 	IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 4, 0);
				T23x25x4.Name = "Con4D";
			FormulaData T4 = T1x234x135 + T23x25x4x5 + T23x25x534 + T23x25x4;
			T4.Name = "P4";
				FormulaData Tx23452x1 = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 3, 0);
				Tx23452x1.Name = "Con3A";
				FormulaData Tx2x3in35x1 = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 3, 0);
				Tx2x3in35x1.Name = "Con3B";
				FormulaData Tx245x3x145x1 = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 3, 0);
				Tx245x3x145x1.Name = "Con3C";
				FormulaData Tx25x34x5x1 = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 3, 0);
				Tx25x34x5x1.Name = "Con3D";
				FormulaData T12x49x1 = 	IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 3, 0);
				T12x49x1.Name = "Con3E";
				FormulaData Tx25x4x45x1 = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2), 3, 0);
				Tx25x4x45x1.Name = "Con3F";
				FormulaData Tx12x45x45 = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 3, 0);
				Tx12x45x45.Name = "Con3G";
				FormulaData Tx12x3x5x4 = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 3, 0);
				Tx12x3x5x4.Name = "Con3H";
				FormulaData Tx12x45x35 = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 3, 0);
				Tx12x45x35.Name = "Con3I";
				FormulaData Tx12x4x34x5 = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 3, 0);
				Tx12x4x34x5.Name = "Con3J";
			FormulaData T3 = Tx23452x1 + Tx2x3in35x1 + Tx245x3x145x1 + Tx25x34x5x1 + T12x49x1 + Tx25x4x45x1 + Tx12x45x45 + Tx12x3x5x4 + Tx12x45x35 + Tx12x4x34x5;
			T3.Name = "P3";
				FormulaData Tx34x25x0 = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 2, 0);
				Tx34x25x0.Name = "Con2A";
				FormulaData T12x35x45 = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 2, 0);
				T12x35x45.Name = "Con2B";
				FormulaData T3x1x245x1 = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 2, 0);
				T3x1x245x1.Name = "Con2C";
				FormulaData Tx23x45x1 = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), 2, 0);
				Tx23x45x1.Name = "Con2D";
				FormulaData Tx23x4x153x1 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 2, 0);
				Tx23x4x153x1.Name = "Con2E";
				FormulaData T12x45x35x1 = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 2, 0);
				T12x45x35x1.Name = "Con2F";
			FormulaData T2 = Tx34x25x0 + T12x35x45 + T3x1x245x1 + Tx23x45x1 + Tx23x4x153x1 + T12x45x35x1;
			T2.Name = "P2";
				FormulaData Tx12x3x45x1 = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 1, 0);
				Tx12x3x45x1.Name = "Con1A";
				FormulaData Tx13x25x4x1 = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 1, 0);
				Tx13x25x4x1.Name = "Con1B";
				FormulaData Tx12x34x45x1 = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 1, 0);
				Tx12x34x45x1.Name = "Con1C";
				FormulaData T123x45x35x1 = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 1, 0);
				T123x45x35x1.Name = "Con1D";
				FormulaData T13x33x5x5x1 = IF((SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 1, 0);
				T13x33x5x5x1.Name = "Con1E";
				FormulaData T123x445x35x1 = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), 1, 0);
				T123x445x35x1.Name = "Con1F";
				FormulaData Tx18x4x4x53x1 = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5), 1, 0);
				Tx18x4x4x53x1.Name = "Con1G";
				FormulaData Tx18x4x5x4x35x1 = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 1, 0);
				Tx18x4x5x4x35x1.Name = "Con1H";
				FormulaData Tx13x4x1x325x1 = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 1, 0);
				Tx13x4x1x325x1.Name = "Con1I";
				FormulaData T1x34x52x1x25x1 = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 1, 0);
				T1x34x52x1x25x1.Name = "Con1J";
			FormulaData T1 = Tx12x3x45x1 + Tx13x25x4x1 + Tx12x34x45x1 + T123x45x35x1 + T13x33x5x5x1 + T123x445x35x1 + Tx18x4x4x53x1 + Tx18x4x5x4x35x1 + Tx13x4x1x325x1 + T1x34x52x1x25x1;
			T1.Name = "P1";
				// From this group on, chains add -1 through -10 instead of positive values.
				FormulaData Tx12x3x45x1_N1 = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), -1, 0);
				Tx12x3x45x1_N1.Name = "ConM1A";
				FormulaData T1x25x34x5x1_N1 = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), -1, 0);
				T1x25x34x5x1_N1.Name = "ConM1B";
				FormulaData Tx13x25x4x1_N1 = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -1, 0);
				Tx13x25x4x1_N1.Name = "ConM1C";
				FormulaData Tx12x34x35x1_N1 = IF((SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), -1, 0);
				Tx12x34x35x1_N1.Name = "ConM1D";
				FormulaData Tx12x3x4x5_N1 = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -1, 0);
				Tx12x3x4x5_N1.Name = "ConM1E";
				FormulaData T123x44x5x5_N1 = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1), -1, 0);
				T123x44x5x5_N1.Name = "ConM1F";
				FormulaData Tx123x4x5x1_N1 = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -1, 0);
				Tx123x4x5x1_N1.Name = "ConM1G";
				FormulaData T13x2x4x35_N1 = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -1, 0);
				T13x2x4x35_N1.Name = "ConM1H";
				FormulaData T12x34x535_N1 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -1, 0);
				T12x34x535_N1.Name = "ConM1I";
				FormulaData T12x345x35_N1 = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), -1, 0);
				T12x345x35_N1.Name = "ConM1J";
			FormulaData M1 = Tx12x3x45x1_N1 + T1x25x34x5x1_N1 + Tx13x25x4x1_N1 + Tx12x34x35x1_N1 + Tx12x3x4x5_N1 + T123x44x5x5_N1 + Tx123x4x5x1_N1 + T13x2x4x35_N1 + T12x34x535_N1 + T12x345x35_N1;
			M1.Name = "M1";
				FormulaData Tx12x3x45x1_N2 = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), -2, 0);
				Tx12x3x45x1_N2.Name = "ConM2A";
				FormulaData Tx13x25x4x1_N2 = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -2, 0);
				Tx13x25x4x1_N2.Name = "ConM2B";
				FormulaData Tx13x25x4x_N2 = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -2, 0);
				Tx13x25x4x_N2.Name = "ConM2C";
				FormulaData T123x44x5x5_N2 = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -2, 0);
				T123x44x5x5_N2.Name = "ConM2D";
				FormulaData Tx123x4x5x1_N2 = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), -2, 0);
				Tx123x4x5x1_N2.Name = "ConM2E";
				FormulaData T13x2x4x35_N2 = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -2, 0);
				T13x2x4x35_N2.Name = "ConM2F";
			FormulaData M2 = Tx12x3x45x1_N2 + Tx13x25x4x1_N2 + Tx13x25x4x_N2 + T123x44x5x5_N2 + Tx123x4x5x1_N2 + T13x2x4x35_N2;
			M2.Name = "M2";
				FormulaData Tx12x3x45x_N3 = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), -3, 0);
				Tx12x3x45x_N3.Name = "ConM3A";
				FormulaData Tx13x25x4x_N3 = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -3, 0);
				Tx13x25x4x_N3.Name = "ConM3B";
				FormulaData Tx13x25x4x_N3_N3 = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), -3, 0);
				Tx13x25x4x_N3_N3.Name = "ConM3C";
				FormulaData T123x44x5x5_N3 = IF((SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -3, 0);
				T123x44x5x5_N3.Name = "ConM3D";
				FormulaData Tx123x4x5x1_N3 = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -3, 0);
				Tx123x4x5x1_N3.Name = "ConM3E";
				FormulaData T13x2x4x35_N3 = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), -3, 0);
				T13x2x4x35_N3.Name = "ConM3F";
				FormulaData T3x12x4x5_N3 = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -3, 0);
				T3x12x4x5_N3.Name = "ConM3G";
				FormulaData T3x12x4x_N3 = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -3, 0);
				T3x12x4x_N3.Name = "ConM3H";
				FormulaData Tx12x3x45x_N3_N3 = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -3, 0);
				Tx12x3x45x_N3_N3.Name = "ConM3I";
				FormulaData Tx12x3x45x_N3_N31 = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -3, 0);
				Tx12x3x45x_N3_N31.Name = "ConM3J";
			FormulaData M3 = Tx12x3x45x_N3 + Tx13x25x4x_N3 + Tx13x25x4x_N3_N3 + T123x44x5x5_N3 + Tx123x4x5x1_N3 + T13x2x4x35_N3 + T3x12x4x5_N3 + T3x12x4x_N3 + Tx12x3x45x_N3_N3 + Tx12x3x45x_N3_N31;
			M3.Name = "M3";
				FormulaData Tx12x3x45x_N4 = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -4, 0);
				Tx12x3x45x_N4.Name = "ConM4A";
				FormulaData T123x44x5x5_N4 = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), -4, 0);
				T123x44x5x5_N4.Name = "ConM4B";
				FormulaData T123x44x55x4_N4 = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -4, 0);
				T123x44x55x4_N4.Name = "ConM4C";
				FormulaData T123x44x55x4_N4A = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -4, 0);
				T123x44x55x4_N4A.Name = "ConM4D";
			FormulaData M4 = Tx12x3x45x_N4 + T123x44x5x5_N4 + T123x44x55x4_N4 + T123x44x55x4_N4A;
			M4.Name = "M4";
				FormulaData Tx12x3x45x_N5 = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -5, 0);
				Tx12x3x45x_N5.Name = "ConM5A";
				FormulaData T123x44x5x5_N5 = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -5, 0);
				T123x44x5x5_N5.Name = "ConM5B";
				FormulaData T123x44x55x4_N5 = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -5, 0);
				T123x44x55x4_N5.Name = "ConM5C";
				FormulaData T123x44x55x4_N5A = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -5, 0);
				T123x44x55x4_N5A.Name = "ConM5D";
				FormulaData T123x44x55x4_N5A1 = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -5, 0);
				T123x44x55x4_N5A1.Name = "ConM5E";
				FormulaData T123x44x55x4_N5A2 = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -5, 0);
				T123x44x55x4_N5A2.Name = "ConM5F";
			FormulaData M5 = Tx12x3x45x_N5 + T123x44x5x5_N5 + T123x44x55x4_N5 + T123x44x55x4_N5A + T123x44x55x4_N5A1 + T123x44x55x4_N5A2;
			M5.Name = "M5";
				FormulaData Tx12x3x45x_N6 = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -6, 0);
				Tx12x3x45x_N6.Name = "ConM6A";
				FormulaData T123x44x5x5_N6 = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -6, 0);
				T123x44x5x5_N6.Name = "ConM6B";
				FormulaData T123x44x55x4_N6 = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -6, 0);
				T123x44x55x4_N6.Name = "ConM6C";
				FormulaData T123x44x55x4_N6A = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -6, 0);
				T123x44x55x4_N6A.Name = "ConM6D";
				FormulaData T123x44x55x4_N6A1 = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -6, 0);
				T123x44x55x4_N6A1.Name = "ConM6E";
				FormulaData T123x44x55x4_N6A2 = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -6, 0);
				T123x44x55x4_N6A2.Name = "ConM6F";
				FormulaData T123x44x55x4_N6A3 = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -6, 0);
				T123x44x55x4_N6A3.Name = "ConM6G";
			FormulaData M6 = Tx12x3x45x_N6 + T123x44x5x5_N6 + T123x44x55x4_N6 + T123x44x55x4_N6A + T123x44x55x4_N6A1 + T123x44x55x4_N6A2 + T123x44x55x4_N6A3;
			M6.Name = "M6";
				FormulaData Tx12x3x45x_N7 = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -7, 0);
				Tx12x3x45x_N7.Name = "ConM7A";
				FormulaData T123x44x5x5_N7 = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -7, 0);
				T123x44x5x5_N7.Name = "ConM7B";
				FormulaData T123x44x55x4_N7 = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -7, 0);
				T123x44x55x4_N7.Name = "ConM7C";
				FormulaData T123x44x5x5_N7A = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -7, 0);
				T123x44x5x5_N7A.Name = "ConM7D";
				FormulaData T123x44x5x5_N7A1 = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -7, 0);
				T123x44x5x5_N7A1.Name = "ConM7E";
				FormulaData Tx3x44x5x5x3x2x4x_N7 = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -7, 0);
				Tx3x44x5x5x3x2x4x_N7.Name = "ConM7F";
			FormulaData M7 = Tx12x3x45x_N7 + T123x44x5x5_N7 + T123x44x55x4_N7 + T123x44x5x5_N7A + T123x44x5x5_N7A1 + Tx3x44x5x5x3x2x4x_N7;
			M7.Name = "M7";
				FormulaData Tx12x3x45x_N8 = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -8, 0);
				Tx12x3x45x_N8.Name = "ConM8A";
				FormulaData T123x44x5x5_N8 = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -8, 0);
				T123x44x5x5_N8.Name = "ConM8B";
				FormulaData T123x44x5x5_N8A = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -8, 0);
				T123x44x5x5_N8A.Name = "ConM8C";
			FormulaData M8 = Tx12x3x45x_N8 + T123x44x5x5_N8 + T123x44x5x5_N8A;
			M8.Name = "M8";
				FormulaData Tx12x3x45x_N9 = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -9, 0);
				Tx12x3x45x_N9.Name = "ConM9A";
				FormulaData T123x44x5x5_N9 = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -9, 0);
				T123x44x5x5_N9.Name = "ConM9B";
				FormulaData T123x44x5x5_N9A = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -9, 0);
				T123x44x5x5_N9A.Name = "ConM9C";
				FormulaData T123x44x5x5_N9A1 = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -9, 0);
				T123x44x5x5_N9A1.Name = "ConM9D";
			FormulaData M9 = Tx12x3x45x_N9 + T123x44x5x5_N9 + T123x44x5x5_N9A + T123x44x5x5_N9A1;
			M9.Name = "M9";
				// A single chain, the exact reverse of P10: SMA5 > SMA4 > SMA3 > SMA2 > SMA1
				// scores -10. E.g. SMA1 to SMA5 at 101, 102, 103, 104, 105 match only this chain,
				// so Total is -10.
				FormulaData M10 = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -10, 0);
				M10.Name = "M10";
		// Total on each bar is the sum of every chain that holds there, and 0 where none holds, as
		// on any tie between averages. The band code below uses only whether it is above, below or
		// equal to 0.
		FormulaData Total_Value1 = T123450 + T9 + T8 + T7 + T6 + T5 + T4 + T3 + T2 + T1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
		Total_Value1.Name = "Total";
		Total_Value1.SetAttrs("Width2,  ColorBlack");
		
		//------DevStop Plot--------------------------------
		
		FormulaData AvgTrueRange = MA(HHV(H,2) - LLV(L,2), 20);
		// AVTR is the 20-bar mean of the two-bar range: the highest high of this and the prior bar
		// minus the lowest low of both. E.g. highs 12, 11 and lows 9, 10 give a range of 3 for
		// that bar.
		AvgTrueRange.Name = "AVTR";
		// SD is the 20-bar standard deviation of the same two-bar range, so it is never negative.
		// The bands step away from the AVTR offset in whole multiples of it.
		FormulaData SD = STD(HHV(H,2) - LLV(L,2), 20); 
		SD.Name = "SD";
		
		// Where Total is above 0, the band is the highest, over 20 bars, of the high less AVTR and
		// 4 SD, a level that trails under recent highs. Otherwise, including Total equal to 0, it
		// is the lowest over 20 bars of the low plus the same offset. E.g. H=100, AVTR=2, SD=0.5
		// gives 100-2-2 = 96 for that bar on the high side.
		FormulaData ValueB6 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange - 4*SD, 20), LLV(L+AvgTrueRange + 4*SD, 20));
		ValueB6.Name = "Val6";
		ValueB6.SetAttrs("crossdot");
		// With the same inputs Val5 takes 3 SD, 96.5 for that bar. Because SD is not negative, on
		// the high side Val6 ≤ Val5 ≤ Val4 ≤ Val3 ≤ Val2 ≤ Val1 on every bar, and the order flips
		// on the low side.
		FormulaData ValueB5 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange - 3*SD, 20), LLV(L+AvgTrueRange + 3*SD, 20));
		ValueB5.Name = "Val5";
		ValueB5.SetAttrs("crossdot");
		FormulaData ValueB4 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange - 2*SD, 20), LLV(L+AvgTrueRange + 2*SD, 20));
		ValueB4.Name = "Val4";
		ValueB4.SetAttrs("crossdot");
		FormulaData ValueB3 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange - SD, 20), LLV(L+AvgTrueRange + SD, 20));
		ValueB3.Name = "Val3";
		ValueB3.SetAttrs("crossdot");
		// Val2 carries no SD term, only AVTR, so 98 for the example bar on the high side.
		FormulaData ValueA3 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange, 20), LLV(L+AvgTrueRange, 20));
		ValueA3.Name = "Val2";
		ValueA3.SetAttrs("crossdot");
		// Val1 moves SD toward price instead of away: 100-2+0.5 = 98.5 on the high side, making it
		// the closest band to price.
		FormulaData ValueA2 = IF(Total_Value1 > 0, HHV(H-AvgTrueRange + SD, 20), LLV(L+AvgTrueRange - SD, 20));
		ValueA2.Name = "Val1";
		ValueA2.SetAttrs("crossdot");
		
		
		// FILLRGN shades between Val5 and Val6 only on bars where its first argument holds. This
		// fill therefore covers the bars where Total is positive and both bands come from the
		// high-based branch.
		FormulaData LongSig = 	FILLRGN( Total_Value1>0, ValueB5, ValueB6 );
			LongSig.SetAttrs("ExtendLR,Brush#25FF0000" );
			
		// Uses the same band pair for bars where Total is negative, with a different brush string.
		// Bars with Total exactly 0 get the low-based bands but fall into neither fill.
		FormulaData ShortSig = 	FILLRGN( Total_Value1<0, ValueB5, ValueB6 );
			ShortSig.SetAttrs("ExtendLR,Brush#45FF0000" );
		
		// Only the two fill series are handed back in the package, followed by an empty string
		// argument.
		return new FormulaPackage
			(new FormulaData [] {
			LongSig, ShortSig
			},
			"");
			
        }



        /// <summary>
        /// Fixed display name, the same whatever the parameter values.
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
    }
}
