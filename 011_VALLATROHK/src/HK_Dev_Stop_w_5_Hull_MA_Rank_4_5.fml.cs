/*
 * Scores, bar by bar, how five Hull moving averages of the bar's average price are stacked, and
 * draws a trailing stop band on the side the score points to. Run averages open, high, low and
 * close, smooths that series over the periods N1 to N5, then tests the five averages against fixed
 * strict orderings, each worth a whole number from -10 to 10, and sums them into Total. A 20-bar
 * mean and standard deviation of the two-bar range then set six stop levels, offset below recent
 * highs when Total is positive and above recent lows otherwise. The constructor registers the
 * periods that Run reads, and Run returns only the two shaded regions between Val4 and Val5.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the HK category; its only fields are the five periods, and all
	/// computing happens inside Run.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class  HK_Dev_Stop_w_5_Hull_MA_Rank_4_5 : FormulaBase
	{
        /// <summary>
        /// Period for SMA1; SMA1 through SMA5 take N1 through N5 in order, and the score rewards
        /// SMA1 on top down to SMA5 at the bottom. With rising periods such as the constructor's 3,
        /// 5, 8, 13, 21, a positive Total means the shorter averages sit above the longer ones.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Declares the five periods to the formula framework under the same names as the fields N1
        /// to N5, which Run then reads as Hull periods.
        /// </summary>
        public HK_Dev_Stop_w_5_Hull_MA_Rank_4_5()
		{
            // The values listed for N1 to N5 are 3, 5, 8, 13 and 21, each from 8 onward being the
            // sum of the two before it (3+5, 5+8, 8+13).
            AddParam("N1", "3", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.DEFAULT);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.DEFAULT);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.DEFAULT);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.DEFAULT);
		}

		/// <summary>
		/// Works on whole FormulaData series rather than looping over bars; the comparisons, &amp;
		/// and IF act bar by bar, so each comment below describes what happens on one bar.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any price series such as O, H, L or C is read, so those series and the
			// functions below draw on the provider passed in.
			DataProvider = DP;

            // Average of the four prices on each bar; for example O=10, H=12, L=9, C=11 gives 42/4
            // = 10.5.
            FormulaData Price = (O + H + L + C)/4;
            Price.Name = "Price";
            // Though named SMA, each of the five is a Hull moving average of Price; only the
            // period differs between them.
            FormulaData SMA1 = HULLMA(Price,N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price,N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price,N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price,N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = HULLMA(Price,N5);
            SMA5.Name = "SMA5";
            // The full stack SMA1>SMA2>SMA3>SMA4>SMA5 scores 10. & joins the four comparisons, so
            // every link must hold, and because each > is strict, any tie between two averages
            // makes the condition yield 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0);
            P10.Name = "P10";
            // Each condition is one complete chain over all five averages, so it fixes one exact
            // ordering; the four 9-point chains are the full stack with one adjacent pair swapped:
            // SMA5/SMA4 here, then SMA2/SMA3, SMA1/SMA2 and SMA3/SMA4.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0);
            Con9D.Name = "Con9D";
            // Con9A to Con9D name four different chains, and two different complete chains cannot
            // both hold on one bar, so P9 is either 9 or 0.
            FormulaData P9 = (Con9A + Con9B + Con9C + Con9D);
            P9.Name = "P9";
            // The three 8-point chains each swap two non-overlapping adjacent pairs of the full
            // stack, such as SMA2/SMA3 with SMA4/SMA5 here.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0);
            Con8C.Name = "Con8C";
            // The three chains are distinct, so P8 is either 8 or 0 on any bar.
            FormulaData P8 = (Con8A + Con8B + Con8C);
            P8.Name = "P8";
            // Scores from 7 down come from this listing alone: Con7A, 1>2>5>3>4, has two
            // out-of-order pairs just like each 8-point chain, so a chain's value cannot be worked
            // out from how many pairs are out of order.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0);
            Con7F.Name = "Con7F";
            FormulaData P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F);
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0);
            Con6G.Name = "Con6G";
            // Sums seven 6-point chains; as with every group, a bar adds the group's value once
            // for each listed chain it matches.
            FormulaData P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G);
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);
            Con5F.Name = "Con5F";
            FormulaData P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F);
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);
            Con4D.Name = "Con4D";
            FormulaData P4 = (Con4A + Con4B + Con4C+ Con4D);
            P4.Name = "P4";
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0);
            Con3J.Name = "Con3J";
            // P3 and P1 each sum ten chains, the largest groups on the positive side.
            FormulaData P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J);
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0);
            Con2F.Name = "Con2F";
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F);
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0);
            Con1J.Name = "Con1J";
            FormulaData P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J);
            P1.Name = "P1";
            // Negative groups begin here, with the same IF pattern returning a negative value.
            // ConM1A, 5>1>3>2>4, is Con1I read from the other end, so that upside-down 1-point
            // stack scores -1.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J);
            M1.Name = "M1";
            // ConM2A, 5>2>1>4>3, is likewise Con2E reversed, scoring -2 against its +2.
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F);
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J);
            M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = (ConM4A + ConM4B + ConM4C + ConM4D);
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F);
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G);
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F);
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = (ConM8A + ConM8B + ConM8C);
            M8.Name = "M8";
            // ConM9D, 4>5>3>2>1, is Con9A reversed, scoring -9 against its +9.
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = (ConM9A + ConM9B + ConM9C + ConM9D);
            M9.Name = "M9";
            // The fully inverted stack, SMA5 on top down to SMA1, scores -10, the reverse of P10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10,0);
            M10.Name = "M10";
            // Adds every group. A bar whose ordering matches none of the listed chains, or that
            // has any equal pair of averages, totals 0, and the IF and FILLRGN calls below treat
            // that zero as not positive.
            FormulaData Total = (P10 + P9 + P8 + P7 + P6 + P5  + P4  + P3 +P2 + P1 + M10 + M9 + M8 + M7  + M6  + M5  + M4  + M3  + M2  + M1);
            Total.Name="Total";
            Total.SetAttrs("Width2,  ColorBlack");
            // 20-bar mean of the two-bar range, the highest high of this bar and the previous one
            // minus the lowest low of the same two; highs 105, 103 with lows 98, 100 give 105 - 98
            // = 7.
            FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);
            AVTR.Name="AVTR";
            // Standard deviation of that same two-bar range over 20 bars; the Val levels step
            // apart by multiples of it.
            FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);
            SD.Name="SD";
            // When Total is positive, takes the highest over 20 bars of the high minus AVTR minus
            // 4 SD, an offset below the highs. Otherwise, including Total of 0, it takes the
            // lowest over 20 bars of the low plus AVTR plus 4 SD, an offset above the lows.
            FormulaData Val6=IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));
            Val6.Name="Val6";
            Val6.SetAttrs("crossdot");
            FormulaData Val5=IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));
            Val5.Name="Val5";
            Val5.SetAttrs("crossdot");
            // Val4 and Val5, at 2 and 3 SD beyond AVTR, are the two levels the shaded regions
            // below are drawn between.
            FormulaData Val4=IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));
            Val4.Name="Val4";
            Val4.SetAttrs("crossdot");
            FormulaData Val3=IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));
            Val3.Name="Val3";
            Val3.SetAttrs("crossdot");
            FormulaData Val2=IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));
            Val2.Name="Val2";
            Val2.SetAttrs("crossdot");
            // Val1 is the nearest level, AVTR less one SD. With AVTR=2, SD=0.5 and a high of 100,
            // the positive-Total candidates for that bar run 98.5 for Val1, then 98, 97.5, 97,
            // 96.5, and 96 for Val6, before each takes its 20-bar highest value.
            FormulaData Val1=IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));
            Val1.Name="Val1";
            Val1.SetAttrs("crossdot");
            // Shades between Val4 and Val5 on bars where Total is positive; in the example above,
            // that bar's candidates are 97 and 96.5.
            FormulaData TopTrend=FILLRGN(Total>0,Val4,Val5);TopTrend.SetAttrs("ExtendLR,Brush#40ADFF2F");
            // Shades the same Val4–Val5 strip on bars where Total is negative. A Total of exactly
            // 0 fills neither region, even though the Val levels then take their upper, low-based
            // branch.
            FormulaData BottomTrend=FILLRGN(Total<0,Val4,Val5);BottomTrend.SetAttrs("ExtendLR,Brush#60ADFF2F");

			// Hands only the two filled regions back to the chart; the second argument is an empty
			// string.
			return new FormulaPackage(new FormulaData [] { TopTrend,BottomTrend }, "");
		}

		/// <summary>
		/// Display name for the formula, separate from the class name.
		/// </summary>
		public override string LongName { get { return "Dev Stop"; } }

		public override string Description { get { return ""; } }
	}
}
