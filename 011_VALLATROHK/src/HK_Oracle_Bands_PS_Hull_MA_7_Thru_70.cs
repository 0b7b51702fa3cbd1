/*
 * Scores the close-price trend over ten Hull moving-average periods, 7 to 70 in steps of 7, and
 * draws the result as a score line and a stack of coloured strips. Run assigns the data provider
 * and then builds every series from the close series C. For each period it builds a rise or fall
 * state, sums the ten states into a 0 to 100 Total with a 3-bar average, and maps each state onto
 * its own fixed 10-unit strip. Only the Total lines, the strip edges and the strip fills are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
 
namespace VALLATRO.HK

{
    /// <summary>
    /// HK_Oracle_Bands_PS_Hull_MA_7_Thru_70 Script
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_7_Thru_70 : FormulaBase
    {
        
		/// <summary>
		/// Does no setup; all input reaches the script through the data provider passed to Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Hull_MA_7_Thru_70()
        {
        }
 
        /// <summary>
        /// Run the FML Script and return the plots for the FormulaHost to graph
        /// </summary>
        /// <param name="DP"></param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Must come first, because C and the helpers used below, such as HULLMA, REF and
			// BARSSINCE, are base class members that work from this provider.
			base.DataProvider = DP;

// A5 marks bars where the 7-period Hull average rose against the bar before, and B5 marks bars
// where it fell. Long5 is true when the last rise is more recent than the last fall. A flat bar
// matches neither, so the earlier state carries on. Short5 is the strict opposite test, so on a
// tie both are false. Short5 is only named and coloured here and is never returned.
var A5 = HULLMA(C,7) > REF(HULLMA(C,7),1); A5.Name="A5"; var B5 = HULLMA(C,7) < REF(HULLMA(C,7),1); B5.Name="B5"; var long5= BARSSINCE(A5) < BARSSINCE(B5); long5.Name="Long5"; long5.SetAttrs("ColorGreen"); var short5= BARSSINCE(A5) > BARSSINCE(B5); short5.Name="Short5"; short5.SetAttrs("ColorRed"); 
// The same rise, fall and last-change test is repeated for Hull periods 14 through 70. The number
// in each name is not the period: A10 uses 14 and A50 uses 70. Every period builds its own A, B,
// Long and Short series, and none of them is shared with another period.
var A10 = HULLMA(C,14) > REF(HULLMA(C,14),1); A10.Name="A10"; var B10 = HULLMA(C,14) < REF(HULLMA(C,14),1); B10.Name="B10"; var long10= BARSSINCE(A10) < BARSSINCE(B10); long10.Name="Long10"; long10.SetAttrs("ColorGreen"); var short10= BARSSINCE(A10) > BARSSINCE(B10); short10.Name="Short10"; short10.SetAttrs("ColorRed"); 
var A15 = HULLMA(C,21) > REF(HULLMA(C,21),1); A15.Name="A15"; var B15 = HULLMA(C,21) < REF(HULLMA(C,21),1); B15.Name="B15"; var long15= BARSSINCE(A15) < BARSSINCE(B15); long15.Name="Long15"; long15.SetAttrs("ColorGreen"); var short15= BARSSINCE(A15) > BARSSINCE(B15); short15.Name="Short15"; short15.SetAttrs("ColorRed"); 
var A20 = HULLMA(C,28) > REF(HULLMA(C,28),1); A20.Name="A20"; var B20 = HULLMA(C,28) < REF(HULLMA(C,28),1); B20.Name="B20"; var long20= BARSSINCE(A20) < BARSSINCE(B20); long20.Name="Long20"; long20.SetAttrs("ColorGreen"); var short20= BARSSINCE(A20) > BARSSINCE(B20); short20.Name="Short20"; short20.SetAttrs("ColorRed"); 
var A25 = HULLMA(C,35) > REF(HULLMA(C,35),1); A25.Name="A25"; var B25= HULLMA(C,35) < REF(HULLMA(C,35),1); B25.Name="B25"; var long25= BARSSINCE(A25) < BARSSINCE(B25); long25.Name="Long25"; long25.SetAttrs("ColorGreen"); var short25= BARSSINCE(A25) > BARSSINCE(B25); short25.Name="Short25"; short25.SetAttrs("ColorRed"); 
var A30= HULLMA(C,42) > REF(HULLMA(C,42),1); A30.Name="A30"; var B30= HULLMA(C,42) < REF(HULLMA(C,42),1); B30.Name="B30"; var long30= BARSSINCE(A30) < BARSSINCE(B30); long30.Name="Long30"; long30.SetAttrs("ColorGreen"); var short30= BARSSINCE(A30) > BARSSINCE(B30); short30.Name="Short30"; short30.SetAttrs("ColorRed"); 
var A35= HULLMA(C,49) > REF(HULLMA(C,49),1); A35.Name="A35"; var B35= HULLMA(C,49) < REF(HULLMA(C,49),1); B35.Name="B35"; var long35= BARSSINCE(A35) < BARSSINCE(B35); long35.Name="Long35"; long35.SetAttrs("ColorGreen"); var short35= BARSSINCE(A35) > BARSSINCE(B35); short35.Name="Short35"; short35.SetAttrs("ColorRed"); 
var A40= HULLMA(C,56) > REF(HULLMA(C,56),1); A40.Name="A40"; var B40= HULLMA(C,56) < REF(HULLMA(C,56),1); B40.Name="B40"; var long40= BARSSINCE(A40) < BARSSINCE(B40); long40.Name="Long40"; long40.SetAttrs("ColorGreen"); var short40= BARSSINCE(A40) > BARSSINCE(B40); short40.Name="Short40"; short40.SetAttrs("ColorRed"); 
var A45= HULLMA(C,63) > REF(HULLMA(C,63),1); A45.Name="A45"; var B45= HULLMA(C,63) < REF(HULLMA(C,63),1); B45.Name="B45"; var long45= BARSSINCE(A45) < BARSSINCE(B45); long45.Name="Long45"; long45.SetAttrs("ColorGreen"); var short45= BARSSINCE(A45) > BARSSINCE(B45); short45.Name="Short45"; short45.SetAttrs("ColorRed"); 
// With period 70 the Hull average is the slowest of the ten, so Long50 changes state least often.
var A50= HULLMA(C,70) > REF(HULLMA(C,70),1); A50.Name="A50"; var B50= HULLMA(C,70) < REF(HULLMA(C,70),1); B50.Name="B50"; var long50= BARSSINCE(A50) < BARSSINCE(B50); long50.Name="Long50"; long50.SetAttrs("ColorGreen"); var short50= BARSSINCE(A50) > BARSSINCE(B50); short50.Name="Short50"; short50.SetAttrs("ColorRed"); 
// This sums the ten Long series. The code compares them with 1 and 0 below, so each adds 1 when
// its Hull average last rose and 0 otherwise. Multiplying by 10 puts Total on a 0 to 100 scale: if
// 7 of the 10 periods are long, Total is 70.
var ondisplay= (long5+long10+long15+long20+long25+long30+long35+long40+long45+long50)*10; ondisplay.Name="Total";ondisplay.SetAttrs("Width2,ColorBlack");
// TotalA is a 3-bar simple average of Total, so a jump settles over three bars. For example,
// Totals of 60, 80 and 100 give 80 on the third bar.
var ondisplayA=MA(ondisplay,3); ondisplayA.Name="TotalA";ondisplayA.SetAttrs("Width2,ColorRed");
// Splits the range 0 to 110 into 11 parts: bandwidth is (110 - 0) / 11 = 10. Each band is 10 below
// the one before, so band1 is 100, band2 is 90, and so on down to band10 at 10 and band11 at 0.
// The level 110 only sets the spacing and is not drawn. These levels are not returned; they only
// give the track series their values.
FormulaData width = 11; width.Name="width"; FormulaData bandlow = 0; bandlow.Name="lowest"; FormulaData bandhigh = 110; bandhigh.Name="highest"; var bandwidth = (bandhigh - bandlow)/width; bandwidth.Name="BandWidth"; var band1 = bandhigh - bandwidth;  band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");  var band2 = band1 - bandwidth;  band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");  var band3 = band2 - bandwidth;  band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");  var band4 = band3 - bandwidth;  band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");  var band5 = band4 - bandwidth;  band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");  var band6 = band5 - bandwidth;  band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");  var band7 = band6 - bandwidth;  band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");  var band8 = band7 - bandwidth;  band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");  var band9 = band8 - bandwidth;  band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");  var band10 = band9 - bandwidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");   var band11 = band10 - bandwidth;  band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");  
// The 7-period state gets the top strip, between band1 (100) and band2 (90). When Long5 is 1,
// track1 is 100 and track2 is 90. Otherwise the two tracks swap, so track1 is 90 and track2 is
// 100. Both fills cover the same strip, and only the brush changes: the first fill shows when
// Long5 is 1 and the second when it is 0.
var bandhigh1 = IF(long5==1,band1,band2);bandhigh1.Name="track1_Long5";bandhigh1.SetAttrs(" width2,ColorBlack");var bandhigh2 = IF(long5==1,band2,band1);bandhigh2.Name="track2_Long5"; bandhigh2.SetAttrs(" width2,ColorBlack");var band2_1= FILLRGN(long5==1,bandhigh1,bandhigh2); band2_1.SetAttrs("Brush#70008000");var band2_2=FILLRGN(long5==0,bandhigh1,bandhigh2);band2_2.SetAttrs("Brush#70800000");
// The period-14 state uses the next strip down, between 90 and 80. It uses the same swapped-track
// and two-fill pattern, so each period's strip sits 10 units below the one above.
var bandhigh3 = IF(long10==1,band2,band3);bandhigh3.Name="track1_Long10";bandhigh3.SetAttrs(" width2,ColorBlack");var bandhigh4 = IF(long10==1,band3,band2);bandhigh4.Name="track2_Long10"; bandhigh4.SetAttrs(" width2,ColorBlack");var band4_3= FILLRGN(long10==1,bandhigh3,bandhigh4); band4_3.SetAttrs("Brush#70008000");var band4_4=FILLRGN(long10==0,bandhigh3,bandhigh4);band4_4.SetAttrs("Brush#70800000");
var bandhigh5 = IF(long15==1,band3,band4);bandhigh5.Name="track1_Long15";bandhigh5.SetAttrs(" width2,ColorBlack");var bandhigh6 = IF(long15==1,band4,band3);bandhigh6.Name="track2_Long15"; bandhigh6.SetAttrs(" width2,ColorBlack");var band6_5= FILLRGN(long15==1,bandhigh5,bandhigh6); band6_5.SetAttrs("Brush#70008000");var band6_6=FILLRGN(long15==0,bandhigh5,bandhigh6);band6_6.SetAttrs("Brush#70800000");
var bandhigh7 = IF(long20==1,band4,band5);bandhigh7.Name="track1_Long20";bandhigh7.SetAttrs(" width2,ColorBlack");var bandhigh8 = IF(long20==1,band5,band4);bandhigh8.Name="track2_Long20"; bandhigh8.SetAttrs(" width2,ColorBlack");var band8_7= FILLRGN(long20==1,bandhigh7,bandhigh8); band8_7.SetAttrs("Brush#70008000");var band8_8=FILLRGN(long20==0,bandhigh7,bandhigh8);band8_8.SetAttrs("Brush#70800000");
var bandhigh9 = IF(long25==1,band5,band6);bandhigh9.Name="track1_Long25";bandhigh9.SetAttrs(" width2,ColorBlack");var bandhigh10 = IF(long25==1,band6,band5);bandhigh10.Name="track2_Long25"; bandhigh10.SetAttrs(" width2,ColorBlack");var band10_9= FILLRGN(long25==1,bandhigh9,bandhigh10); band10_9.SetAttrs("Brush#70008000");var band10_10=FILLRGN(long25==0,bandhigh9,bandhigh10);band10_10.SetAttrs("Brush#70800000");
// The period-42 state fills the strip between 50 and 40.
var bandhigh11 = IF(long30==1,band6,band7);bandhigh11.Name="track1_Long30";bandhigh11.SetAttrs(" width2,ColorBlack");var bandhigh12 = IF(long30==1,band7,band6);bandhigh12.Name="track2_Long30"; bandhigh12.SetAttrs(" width2,ColorBlack");var band12_11= FILLRGN(long30==1,bandhigh11,bandhigh12); band12_11.SetAttrs("Brush#70008000");var band12_12=FILLRGN(long30==0,bandhigh11,bandhigh12);band12_12.SetAttrs("Brush#70800000");
var bandhigh13 = IF(long35==1,band7,band8);bandhigh13.Name="track1_Long35";bandhigh13.SetAttrs(" width2,ColorBlack");var bandhigh14 = IF(long35==1,band8,band7);bandhigh14.Name="track2_Long35"; bandhigh14.SetAttrs(" width2,ColorBlack");var band14_13= FILLRGN(long35==1,bandhigh13,bandhigh14); band14_13.SetAttrs("Brush#70008000");var band14_14=FILLRGN(long35==0,bandhigh13,bandhigh14);band14_14.SetAttrs("Brush#70800000");
var bandhigh15 = IF(long40==1,band8,band9);bandhigh15.Name="track1_Long40";bandhigh15.SetAttrs(" width2,ColorBlack");var bandhigh16 = IF(long40==1,band9,band8);bandhigh16.Name="track2_Long40"; bandhigh16.SetAttrs(" width2,ColorBlack");var band16_15= FILLRGN(long40==1,bandhigh15,bandhigh16); band16_15.SetAttrs("Brush#70008000");var band16_16=FILLRGN(long40==0,bandhigh15,bandhigh16);band16_16.SetAttrs("Brush#70800000");
var bandhigh17 = IF(long45==1,band9,band10);bandhigh17.Name="track1_Long45";bandhigh17.SetAttrs(" width2,ColorBlack");var bandhigh18 = IF(long45==1,band10,band9);bandhigh18.Name="track2_Long45"; bandhigh18.SetAttrs(" width2,ColorBlack");var band18_17= FILLRGN(long45==1,bandhigh17,bandhigh18); band18_17.SetAttrs("Brush#70008000");var band18_18=FILLRGN(long45==0,bandhigh17,bandhigh18);band18_18.SetAttrs("Brush#70800000");
// The period-70 state gets the bottom strip, between band10 (10) and band11 (0). This uses up all
// eleven band levels.
var bandhigh19 = IF(long50==1,band10,band11);bandhigh19.Name="track1_Long50";bandhigh19.SetAttrs(" width2,ColorBlack");var bandhigh20 = IF(long50==1,band11,band10);bandhigh20.Name="track2_Long50"; bandhigh20.SetAttrs(" width2,ColorBlack");var band20_19= FILLRGN(long50==1,bandhigh19,bandhigh20); band20_19.SetAttrs("Brush#70008000");var band20_20=FILLRGN(long50==0,bandhigh19,bandhigh20);band20_20.SetAttrs("Brush#70800000");
// Text visibility is switched off for each of the twenty track series, one call per track. The
// fills and the Total lines are not passed to SETTEXTVISIBLE.
SETTEXTVISIBLE(bandhigh1,false);
SETTEXTVISIBLE(bandhigh2,false);
SETTEXTVISIBLE(bandhigh3,false);
SETTEXTVISIBLE(bandhigh4,false);
SETTEXTVISIBLE(bandhigh5,false);
SETTEXTVISIBLE(bandhigh6,false);
SETTEXTVISIBLE(bandhigh7,false);
SETTEXTVISIBLE(bandhigh8,false);
SETTEXTVISIBLE(bandhigh9,false);
SETTEXTVISIBLE(bandhigh10,false);
SETTEXTVISIBLE(bandhigh11,false);
SETTEXTVISIBLE(bandhigh12,false);
SETTEXTVISIBLE(bandhigh13,false);
SETTEXTVISIBLE(bandhigh14,false);
SETTEXTVISIBLE(bandhigh15,false);
SETTEXTVISIBLE(bandhigh16,false);
SETTEXTVISIBLE(bandhigh17,false);
SETTEXTVISIBLE(bandhigh18,false);
SETTEXTVISIBLE(bandhigh19,false);
SETTEXTVISIBLE(bandhigh20,false);
// Order of the returned plots: Total, then TotalA, then for each period from 7 to 70 its two
// tracks followed by its two fills. The A, B and band series are not returned; they only feed the
// series that are.
return new FormulaPackage(new FormulaData[] {ondisplay,ondisplayA,bandhigh1,bandhigh2,band2_1,band2_2,bandhigh3,bandhigh4,band4_3,band4_4,bandhigh5,bandhigh6,band6_5,band6_6,bandhigh7,bandhigh8,band8_7,band8_8,bandhigh9,bandhigh10,band10_9,band10_10,bandhigh11,bandhigh12,band12_11,band12_12,bandhigh13,bandhigh14,band14_13,band14_14,bandhigh15,bandhigh16,band16_15,band16_16,bandhigh17,bandhigh18,band18_17,band18_18,bandhigh19,bandhigh20,band20_19,band20_20}, "");	                   
    }
        
		

    	/// <summary>
        /// LongName
        /// </summary>
        public override string LongName
        {
            // Gives a short fixed title that does not match the class name.
            get { return "Bands"; }
        }
		
		/// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
		
		
    }
}
