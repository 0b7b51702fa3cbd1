//@using JalveVel.Edge
//@using JalveVel.Edge.Scripting
//@using JalveVel.Edge.Attributes
//@SYSTEM
//@LONGNAME=Dev Stop
//@DESCRIPTION=
//@CATEGORY=HK


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Ranks five moving averages of each bar's mean of open, high, low and close by their
    /// ordering, then draws a volatility-based stop band on the side that score points to. Run
    /// builds everything in one pass. The fields N1 to N5 set the periods, and the five averages
    /// feed 114 ordering tests whose scores sum into Total. Total's sign then picks between a band
    /// trailing below recent highs and one trailing above recent lows, with a width taken from the
    /// mean and standard deviation of two-bar ranges over 20 bars. Only the two filled regions are
    /// handed back to the platform.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_Wilders_MA_Rank_1_2 : FormulaBase
    {  
        /// <summary>
        /// Period for the first average, passed by Run as the WMA length; N2 to N5 feed the second
        /// to fifth averages the same way. The ranking below compares the averages by these
        /// positions, not by which period happens to be shorter.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;


        /// <summary>
        /// Registers one parameter per field, each under the same name as its field. The first
        /// value after each name is 3, 5, 8, 13 and 21 in turn, so if the fields take these values,
        /// SMA1 is the shortest average and SMA5 the longest.
        /// </summary>
        public HK_Dev_Stop_w_5_Wilders_MA_Rank_1_2()
        {
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "5", "0", "200", "");
            AddParam("N3", "8", "0", "300", "");
            AddParam("N4", "13", "0", "400", "");
            AddParam("N5", "21", "0", "300", "");
        }


        //@START CLASS BODY
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every read of O, H, L and C below.
            DataProvider = DP;

            // Per-bar mean of the four prices: a bar with O 10, H 12, L 8 and C 10 gives Price 40
            // / 4 = 10. This series, not the close, feeds all five averages.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Each average runs WMA over Price with its own period field, despite the SMA names.
            // The averages are only compared with each other below, so changing a period changes
            // which orderings occur but not the scoring table.
            FormulaData SMA1 = WMA(Price, N1); 
	        SMA1.Name = "SMA1";
	        FormulaData SMA2 = WMA(Price, N2);
	        SMA2.Name = "SMA2";
	        FormulaData SMA3 = WMA(Price, N3);
            SMA3.Name = "SMA3";
	        FormulaData SMA4 = WMA(Price, N4);
	        SMA4.Name = "SMA4";
	        FormulaData SMA5 = WMA(Price, N5);
	        SMA5.Name = "SMA5";

            // Each IF tests one strict ordering of all five averages as a chain of four
            // comparisons and yields its score or 0. SMA1 above SMA2 above SMA3 above SMA4 above
            // SMA5 takes the top score of 10, and its exact reverse at M10 scores -10. Because >
            // is strict, any two equal averages fail every chain.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); // perfect 1 up
            P10.Name = "P10";
	        
	        // Each score-9 ordering swaps one neighbouring pair of the full ordering; here SMA4
	        // and SMA5 trade places.
	        FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); // Con 9 
	        Con9A.Name = "Con9A";
	        FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
	        Con9B.Name = "Con9B";
	        FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
	        Con9C.Name = "Con9C";
	        FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);  
	        Con9D.Name = "Con9D";
	        // No ordering is tested twice in this method, so at most one of these four fires on a
	        // bar and P9 is either 9 or 0. The same holds for every P and M group below.
	        FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
	        P9.Name = "P9";

	        // Each score-8 ordering swaps two separate neighbouring pairs of the full ordering.
	        // For example, Con8B swaps SMA1 with SMA2 and SMA4 with SMA5.
	        FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); // Con 8
	        Con8A.Name = "Con8A";
	        FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
	        Con8B.Name = "Con8B";
	        FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); 
	        Con8C.Name = "Con8C";
	        FormulaData P8 = Con8A + Con8B + Con8C;  
	        P8.Name = "P8";

	        FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); // Con 7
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
	        FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
	        P7.Name = "P7";
	        
	        FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); // Con 6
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
	        FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
	        P6.Name = "P6";
	        
	        FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); // Con 5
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
	        
	        FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); // Con 4
	        Con4A.Name = "Con4A";
	        FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); 
	        Con4B.Name = "Con4B";
	        FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); 
	        Con4C.Name = "Con4C";
	        FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
	        Con4D.Name = "Con4D";
	        FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
	        P4.Name = "P4";
	        
	        FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); // Con 3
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
	        FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
	        P3.Name = "P3";
	        
	        FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); // Con 2   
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
	        
	        FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); // Con 1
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
	        
	        // Negative scores start here. M1's orderings are exactly P1's read backwards, as M2's
	        // are P2's. For example, ConM1A's order SMA5, SMA1, SMA3, SMA2, SMA4 reversed is
	        // Con1I's order.
	        FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); // Con -1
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
	        FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
	        M1.Name = "M1";
	        
	        FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); // Con M2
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
	        
	        FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); // Con M3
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
	        
	        FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); // Con -4
	        ConM4A.Name = "ConM4A";
	        FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); 
	        ConM4B.Name = "ConM4B";
	        FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); 
	        ConM4C.Name = "ConM4C";
	        FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
	        ConM4D.Name = "ConM4D";
	        FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
	        M4.Name = "M4";
	        
	        FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); // Con -5   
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
	        
	        FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); // Con -6
	        ConM6A.Name = "ConM6A";
	        FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); 
	        ConM6B.Name = "ConM6B";
	        FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); 
	        ConM6C.Name = "ConM6C";
	        FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); 
	        ConM6D.Name = "ConM6D";
	        FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); 
	        ConM6E.Name = "ConM6E";
	        FormulaData ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
	        ConM6F.Name = "ConM6F";
	        FormulaData ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
	        ConM6G.Name = "ConM6G";
	        FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
	        M6.Name = "M6";
	        
	        FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); // Con -7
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
	        
	        FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); // Con -8
	        ConM8A.Name = "ConM8A";
	        FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); 
	        ConM8B.Name = "ConM8B";
	        FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
	        ConM8C.Name = "ConM8C";
	        FormulaData M8 = ConM8A + ConM8B + ConM8C;
	        M8.Name = "M8";
	        
	        FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); // Con -9
	        ConM9A.Name = "ConM9A";
	        FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); 
	        ConM9B.Name = "ConM9B";
	        FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); 
	        ConM9C.Name = "ConM9C";
	        FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
	        ConM9D.Name = "ConM9D";
	        FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
	        M9.Name = "M9";
	        
	        // The full reverse of P10: longest-positioned average on top, SMA1 at the bottom.
	        FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); // M10
	        M10.Name = "M10";
	   
	        // Since at most one ordering holds on a bar, Total is that ordering's score, between
	        // -10 and 10. It is 0 when any two averages are equal, or when the ordering is one of
	        // the six that no group lists, such as SMA1 above SMA5 above SMA4 above SMA3 above
	        // SMA2. The band logic below treats a Total of 0 as not positive and the fills treat
	        // it as neither sign.
	        FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + 
	            M5 + M4 + M3 + M2 + M1;
	        Total.Name = "Total";
	        
	        Total.SetAttrs("Width2,  ColorBlack");
	        
	        // Two-bar range is the highest high of this and the previous bar minus their lowest
	        // low, averaged over 20 bars. Highs 12 and 13 with lows 9 and 10 give a range of 13 -
	        // 9 = 4; if that range is 4 on all 20 bars, AVTR is 4.
	        FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
	        AVTR.Name = "AVTR";
	        
	        // Spread of the same two-bar range over the same 20 bars. With a constant range SD is
	        // 0, Val1 collapses onto Val2 and the fill between them has no width.
	        FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
	        SD.Name = "SD";
	        
	        FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
	        Val6.Name = "Val6"; 
	        Val6.SetAttrs("crossdot");
	        
	        FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
	        Val5.Name = "Val5"; 
	        Val5.SetAttrs("crossdot");
	        
	        FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
	        Val4.Name = "Val4"; 
	        Val4.SetAttrs("crossdot");
	        
	        FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20));
	        Val3.Name = "Val3"; 
	        Val3.SetAttrs("crossdot");
	        
	        // When Total is above 0 this line trails below price: the highest, over 20 bars, of
	        // each bar's high minus that bar's AVTR. Otherwise, including Total 0, it trails above
	        // price as the lowest of each bar's low plus AVTR. If the largest H - AVTR comes from
	        // a bar with H 50 and AVTR 2, Val2 is 48.
	        FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
	        Val2.Name = "Val2"; 
	        Val2.SetAttrs("crossdot");
	        
	        // Sits one SD nearer price than Val2 on either side: high minus AVTR plus SD on the
	        // long side, and low plus AVTR minus SD on the short side. With AVTR 2 and SD 0.5 on
	        // every bar, a top high of 50 gives Val1 48.5 against Val2 48. A bottom low of 40
	        // gives 41.5 against 42.
	        FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
	        Val1.Name = "Val1"; 
	        Val1.SetAttrs("crossdot");
	        
	        // Shades between Val1 and Val2 on bars where Total is positive, which is the band
	        // under price.
	        FormulaData Fill1 = FILLRGN(Total > 0, Val1, Val2);
	        Fill1.SetAttrs("ExtendLR,Brush#3000FFFF");
	        
	        // Shades the same pair on bars where Total is negative, using a different brush
	        // string. Bars with Total 0 fall in neither fill, even though Val1 and Val2 hold their
	        // above-price values there.
	        FormulaData Fill2 = FILLRGN(Total < 0, Val1, Val2);
	        Fill2.SetAttrs("ExtendLR,Brush#4500FFFF");
        	
	        // Only the two fill series are returned; every other series built here is intermediate
	        // to them.
	        return new FormulaPackage ( new FormulaData[]{Fill1, Fill2}, "");            
        }
        //@END CLASS BODY
               

        public override string LongName { get { return "Dev Stop"; } }
        public override string Description { get { return ""; } }
    }
}
