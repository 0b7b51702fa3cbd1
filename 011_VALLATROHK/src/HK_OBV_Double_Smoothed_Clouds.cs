/*
 * Computes a double-smoothed on-balance-volume line from the chart's own closes and volumes, then
 * derives two slower EMAs of it and a band around its 60-bar average. The three OBV lines, the two
 * band edges and four fills are returned together for drawing. The fills compare OBV with OBV1 and
 * OBV1 with OBV2.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_OBV_Double_Smoothed_Clouds : FormulaBase
    {
		public double N1 ;
		public double N2 ;

        public HK_OBV_Double_Smoothed_Clouds()
        {
            AddParam("N1", "10", "1", "100", "", FormulaParamType.Integer);
            AddParam("N2", "20", "2", "200", "", FormulaParamType.Integer);
        }
 
        public override string LongName
        {
            get
            {
                return "On Balance Volume";
            }
        }
 
        public override string Description
        {
            get
            {
                return "The On Balance Volume is the running total of volume calculated in such a way as to add the day's volume to a cumulative total if the day's close was higher than the previous day's close and to subtract the day's volume from the cumulative total on down days.  The assumption is that changes in volume will precede changes in price trend.  On Balance Volume was created by Joseph Granville and has a number of interpretive qualities and should be used in conjunction with other indications of price trend reversals. Another use of On Balance Volume (OBV) is to look at the trend in the indicator.  A rising trend in the OBV gives sign of a healthy move into the security.  A doubtful trend, or sideways trend in the OBV leaves price trend suspect and a candidate for a reversal of the trend.  A falling OBV trend signals an exodus from the security despite price activity and leads to the caution that price may follow if it is not already. Look for divergences between the price and the OBV indicator.  Divergences between the peaks warns of a potential fall in prices.  Divergences between the troughs warns of a potential rise in prices.";
            }
        }
 
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// Each bar adds VOL when the close beats the previous close, subtracts it when the
			// close is lower, and adds 0 when it is unchanged. SUM with period 0 accumulates these
			// into the running total, which two 2-bar EMAs then smooth. For example, closes 10,
			// 11, 11, 9 with volumes 100, 200, 300, 400 give steps of +200, 0 and -400 from the
			// second bar, a running total of 200, 200, -200 before smoothing.
			FormulaData OBV=EMA(EMA(SUM(IF(CLOSE>REF(CLOSE, 1), VOL, IF(CLOSE<REF(CLOSE, 1), -VOL, 0)), 0), 2), 2) ;  OBV.Name="OBV" ;  OBV.SetAttrs("Width2,ColorBlue") ;
			FormulaData OBV1=EMA(OBV, N1) ;  OBV1.Name="OBV1" ;  OBV1.SetAttrs("width2,ColorRed") ;
			FormulaData OBV2=EMA(OBV, N2) ;  OBV2.Name="OBV2" ;  OBV2.SetAttrs("width2,ColorBlack") ;
			// UZ and LZ sit 1.3185 standard deviations above and below the 60-bar simple average
			// of OBV, so the band widens as OBV becomes more volatile.
			FormulaData UZ=MA(OBV, 60)+1.3185*STD(OBV, 60) ;  UZ.Name="UZ" ;  UZ.SetAttrs("Width2,ColorPurple") ;
			FormulaData LZ=MA(OBV, 60)-1.3185*STD(OBV, 60) ;  LZ.Name="LZ" ;  LZ.SetAttrs("Width2,ColorPurple") ;
			// Each pair of fills splits on which line is higher, so at any bar at most one fill of
			// each pair is drawn, and none where the two lines are equal.
			FormulaData OBV_LightBlue=FILLRGN(OBV>OBV1, OBV, OBV1) ;  OBV_LightBlue.SetAttrs("ExtendLR,Brush#250000FF") ;
			FormulaData OBV1_Blue=FILLRGN(OBV<OBV1, OBV, OBV1) ;  OBV1_Blue.SetAttrs("ExtendLR,Brush#600000FF") ;
			FormulaData OBV2_Pink=FILLRGN(OBV1>OBV2, OBV1, OBV2) ;  OBV2_Pink.SetAttrs("ExtendLR,Brush#25FF0000") ;
			FormulaData OBV3_Red=FILLRGN(OBV1<OBV2, OBV1, OBV2) ;  OBV3_Red.SetAttrs("ExtendLR,Brush#60FF0000") ;

            return new FormulaPackage(new FormulaData[]{OBV, OBV1, OBV2, UZ, LZ, OBV_LightBlue, OBV1_Blue, OBV2_Pink, OBV3_Red}, "");
        }
    }
}
