/*
 * Ranks the ordering of four moving averages of the bar's average price into a score from -5 to 5,
 * and builds stop bands around the 20-bar high or low whose side depends on the score's sign. Long
 * and short flags need the score's sign and two bars on the right side of the widest band. The
 * shaded regions come from these flags. Run computes everything in one pass over the bars that DP
 * supplies.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_4_MA_Rank_w_DevStop_6 : FormulaBase
    {
	
	/// <summary>
	/// Periods of the four moving averages. The constructor registers parameters under the same
	/// names with defaults 5, 20, 60 and 120, and Run reads these fields.
	/// </summary>
	public double N1;
	public double N2;
	public double N3;
	public double N4;


        public HK_4_MA_Rank_w_DevStop_6()
            : base()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the price series and functions below work on the bars of DP.
            DataProvider = DP;

           //
           /// BEGINNING OF ORIGINAL CODE
           ///
           ///
#pragma warning disable 0162
            FormulaData Price = (O+H+L+C)/4; Price.Name = "Price";
            // Price is the mean of open, high, low and close, so each average smooths all four
            // prices, not just the close.
            FormulaData SMA1 =  MA(Price, N1); SMA1.Name="SMA1";
            FormulaData SMA2 =  MA(Price, N2); SMA2.Name="SMA2";
            FormulaData SMA3 =  MA(Price, N3); SMA3.Name="SMA3";
            FormulaData SMA4 =  MA(Price, N4); SMA4.Name="SMA4";


            // Each term tests one strict ordering of the four averages, from largest to smallest.
            // With strict order, a bar matches at most one term. For example, SMA1 > SMA2 > SMA4 >
            // SMA3 sets only Con4A to 4. The terms with the shorter averages on top score positive
            // and their mirror orderings score negative.
            FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A =  IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0);Con4A.Name="Con4A";
            FormulaData Con4B =  IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0);Con4B.Name="Con4B";
            FormulaData Con4C =  IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0);Con4C.Name="Con4C";
            FormulaData P4 = Con4A+Con4B+Con4C; P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A =  IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0);Con2A.Name="Con2A";
            FormulaData Con2B =  IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0);Con2B.Name="Con2B";
            FormulaData Con2C =  IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0);Con2C.Name="Con2C";
            FormulaData Con2D =  IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0);Con2D.Name="Con2D";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D; P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A =  IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0);Con1A.Name="Con1A";
            FormulaData Con1B =  IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0);Con1B.Name="Con1B";
            FormulaData P1 = Con1A+Con1B; P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A =  IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0);ConM4A.Name="ConM4A";
            FormulaData ConM4B =  IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0);ConM4B.Name="ConM4B";
            FormulaData ConM4C =  IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0);ConM4C.Name="ConM4C";
            FormulaData M4 = ConM4A+ConM4B+ConM4C; M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A =  IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0);ConM2A.Name="ConM2A";
            FormulaData ConM2B =  IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0);ConM2B.Name="ConM2B";
            FormulaData ConM2C =  IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0);ConM2C.Name="ConM2C";
            FormulaData ConM2D =  IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0);ConM2D.Name="ConM2D";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D; M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A =  IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0);ConM1A.Name="ConM1A";
            FormulaData ConM1B =  IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0);ConM1B.Name="ConM1B";
            FormulaData M1 = ConM1A+ConM1B; M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total holds the single nonzero term, from -5 to 5. It is 0 when two averages are
            // equal, or for the orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, which no
            // term tests.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("ColorBlack"); 

	//Devstop
	FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20); AVTR.Name="AVTR";
	// AVTR is the 20-bar mean of the two-bar range, from the highest high to the lowest low. SD is
	// that range's 20-bar standard deviation.
	FormulaData SD = STD(HHV(H,2)-LLV(L,2),20); SD.Name="SD";
	// When Total>0, each level is the 20-bar highest of the high minus AVTR minus k·SD. Otherwise
	// it is the 20-bar lowest of the low plus the same offset, and Total==0 takes this branch too.
	// Val6 uses k=4 and Val2 uses k=0.
	FormulaData Val6 = IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));Val6.Name="Val6";Val6.SetAttrs("pointdot");
	FormulaData Val5 = IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));Val5.Name="Val5";Val5.SetAttrs("pointdot");
	FormulaData Val4 = IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));Val4.Name="Val4";Val4.SetAttrs("pointdot");
	FormulaData Val3 = IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));Val3.Name="Val3";Val3.SetAttrs("pointdot");
	FormulaData Val2 = IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));Val2.Name="Val2";Val2.SetAttrs("pointdot");
	// The SD term has the opposite sign here, so Val1 sits one SD closer to price than Val2.
	FormulaData Val1 = IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));Val1.Name="Val1";Val1.SetAttrs("pointdot");


		// Both of the last two lows must be above Val6, so the sum of the comparison is 2. For
		// example, with H=110, AVTR=4 and SD=1, that bar's candidate is 102, and Val6 is the
		// highest such candidate in 20 bars.
		FormulaData Long = IF(Total>0 & SUM(L>Val6,2)==2,1,0); Long.Name="Long";
		// Mirror of Long: Total must be negative and both of the last two highs must be below
		// Val6, which is then the lower-side band.
		FormulaData Short = IF(Total<0 & SUM(H<Val6,2)==2,1,0); Short.Name="Short";

		// Long and Short are 1 or 0, so each fill spans 0 to 1 on the bars where its flag is set.
		FormulaData Long2 = FILLRGN(Long>0, 0, Long); Long2.SetAttrs("Brush#50008000");
		FormulaData Short2 = FILLRGN(Short>0, 0, Short); Short2.SetAttrs("Brush#50800000");
		// Covers the bars with neither signal, including every bar where Total is 0.
		FormulaData Nothing2 = FILLRGN(Long==0 & Short==0,0,1); Nothing2.SetAttrs("Brush#501E90FF");

            // Only the two flags and three fills are output. The rank terms, Total and the Val
            // bands are computed only to derive them.
            return new FormulaPackage(new FormulaData[]{Long, Short, Long2, Short2, Nothing2}, "");

            ///
            /// END OF ORIGINAL CODE
            ///
            
        }
        #region FormulaInfo interface methods
        /// <summary>
        /// Name shown for this formula.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion


    }
}
