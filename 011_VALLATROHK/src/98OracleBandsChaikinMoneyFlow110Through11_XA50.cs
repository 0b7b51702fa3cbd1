/*
 * Builds a 0 to 100 breadth score from a Chaikin-style money flow read over ten windows, and turns
 * it into one event series. Each class repeats the same chain in Run: bar range, money-flow
 * volume, ten volume averages, ten 0/1 flags, their scaled sum and its 3-bar average. The classes
 * differ only in the event rule at the end. XA50 flags Total crossing above 50, LANDANIX flags
 * Total crossing above TotalA, and XB50 flags Total crossing below 50. Only that event series is
 * returned in the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    ///  Oracle Bands-Chaikin Money Flow 11 Thru 110
    ///  AD:=IF(D=0,0,(C-L-(H-C))/D*V);
    /// MV5:=MA(V,11);
    /// MV10:=MA(V,22);
    /// MV15:=MA(V,33);
    /// MV20:=MA(V,44);
    /// MV25:=MA(V,55);
    /// MV30:=MA(V,66);
    /// MV35:=MA(V,77);  
    /// MV40:=MA(V,88);  
    /// MV45:=MA(V,99);  
    /// MV50:=MA(V,110);  
    /// A5:=IF(IF(MV5=0,0,MA(AD,11)/MV5) >=0,1,0);
    /// A10:=IF(IF(MV10=0,0,MA(AD,22)/MV10) >=0,1,0);  
    /// A15:=IF(IF(MV15=0,0,MA(AD,33)/MV15) >=0,1,0);  
    /// A20:=IF(IF(MV20=0,0,MA(AD,44)/MV20) >=0,1,0);  
    /// A25:=IF(IF(MV25=0,0,MA(AD,55)/MV25) >=0,1,0);  
    /// A30:=IF(IF(MV30=0,0,MA(AD,66)/MV30) >=0,1,0);     
    /// A35:=IF(IF(MV35=0,0,MA(AD,77)/MV35) >=0,1,0);     
    /// A40:=IF(IF(MV40=0,0,MA(AD,88)/MV40) >=0,1,0);     
    /// A45:=IF(IF(MV45=0,0,MA(AD,99)/MV45) >=0,1,0); 
    /// A50:=IF(IF(MV50=0,0,MA(AD,110)/MV50) >=0,1,0); 
    /// 
    /// Total:(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10,COLORBLACK,LINETHICK2;
    /// TotalA:=MA(Total,3),COLORRED,LINETHICK2;
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XA50()
        {
        }
        /// <summary>
        /// Builds every series as a whole FormulaData expression rather than looping over bars, so
        /// each line depends on the names defined above it.
        /// </summary>
        public override  FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
        {
            // Set before any price or volume series is read, so HIGH, LOW, CLOSE and VOL below
            // come from the provider passed in.
            DataProvider = DP;
            // Bar range, never negative when HIGH is at least LOW; a bar with HIGH equal to LOW
            // gives 0 here.
            FormulaData D = HIGH - LOW; D.Name = "D";

            // Scales volume by where the close sits in the bar, from -1 at the low to +1 at the
            // high. For example, H=10, L=8, C=9.5 and V=1000 give D=2 and (1.5-0.5)/2*1000=500.
            // Bars with zero range get 0 instead of dividing by D.
            FormulaData AD = IF( D == 0 , 0 , ( ( CLOSE - LOW ) - ( HIGH - CLOSE ) ) / D * VOL ); AD.Name = "AD";
            // The ten volume windows run from 11 to 110 bars in steps of 11; each MA(AD,n) below
            // uses the same n as its matching MV.
            FormulaData MV5 = MA( VOL , 11 ); MV5.Name = "MV5";
            FormulaData MV10 = MA( VOL , 22 ); MV10.Name = "MV10";
            FormulaData MV15 = MA( VOL , 33 ); MV15.Name = "MV15";
            FormulaData MV20 = MA( VOL , 44 ); MV20.Name = "MV20";
            FormulaData MV25 = MA( VOL , 55 ); MV25.Name = "MV25";
            FormulaData MV30 = MA( VOL , 66 ); MV30.Name = "MV30";
            FormulaData MV35 = MA( VOL , 77 ); MV35.Name = "MV35";
            FormulaData MV40 = MA( VOL , 88 ); MV40.Name = "MV40";
            FormulaData MV45 = MA( VOL , 99 ); MV45.Name = "MV45";
            FormulaData MV50 = MA( VOL , 110 );  MV50.Name = "MV50";
            
            // Each flag is 1 when the n-bar average of AD divided by the n-bar average volume is
            // zero or positive, else 0. A zero average volume forces the ratio to 0, which still
            // counts as 1. With positive volume only the sign of MA(AD,n) decides the flag.
            FormulaData A5 = IF( IF( MV5 == 0 , 0 , MA(AD,11) / MV5 ) >= 0 ,1,0); A5.Name = "A5";
            FormulaData A10 = IF( IF( MV10 == 0 , 0 , MA(AD,22) / MV10 ) >= 0 ,1,0); A10.Name = "A10";
            FormulaData A15 = IF( IF( MV15 == 0 , 0 , MA(AD,33) / MV15 ) >= 0 ,1,0); A15.Name = "A15";
            FormulaData A20 = IF( IF( MV20 == 0 , 0 , MA(AD,44) / MV20 ) >= 0 ,1,0); A20.Name = "A20";
            FormulaData A25 = IF( IF( MV25 == 0 , 0 , MA(AD,55) / MV25 ) >= 0 ,1,0); A25.Name = "A25";
            FormulaData A30 = IF( IF( MV30 == 0 , 0 , MA(AD,66) / MV30 ) >= 0 ,1,0); A30.Name = "A30";
            FormulaData A35 = IF( IF( MV35 == 0 , 0 , MA(AD,77) / MV35 ) >= 0 ,1,0); A35.Name = "A35";
            FormulaData A40 = IF( IF( MV40 == 0 , 0 , MA(AD,88) / MV40 ) >= 0 ,1,0); A40.Name = "A40";
            FormulaData A45 = IF( IF( MV45 == 0 , 0 , MA(AD,99) / MV45 ) >= 0 ,1,0); A45.Name = "A45";
            FormulaData A50 = IF( IF( MV50 == 0 , 0 , MA(AD,110) / MV50 ) >= 0 ,1,0); A50.Name = "A50";
            
            // Ten flags times 10 keep Total between 0 and 100 in steps of 10; for example, six
            // non-negative windows give 60.
            FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;  Total.Name = "Total";
            Total.SetAttrs( "width2,ColorBlack" );
            // Three-bar moving average of Total, which smooths its 10-point steps.
            FormulaData TotalA = MA( Total , 3 ); TotalA.Name = "TotalA";
                                                  TotalA.SetAttrs( "Width2,ColorRed" );
            // Event fires on bars where Total moves from at or below 50 to above it. Because Total
            // only takes multiples of 10, this means a rise from 50 or less to at least 60.
            FormulaData evt = CROSSABOVE( Total , 50 ); evt.Name = "Event";  evt.SetAttrs( "width2,colorGreen" );
            // Only the event series goes into the package, so Total and TotalA are intermediate
            // values here.
            return new FormulaPackage( new FormulaData[] { evt }, "" );        
        }
        #region overrides
        /// <summary>
        /// The display name matches the name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
    
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_LANDANIX()
        {
        }
        /// <summary>
        /// Same chain as the XA50 class; only the event condition on the last series differs.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D = HIGH - LOW; D.Name = "D";

            // Same zero-range rule: a bar with HIGH equal to LOW adds 0 money-flow volume.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            FormulaData MV5 = MA(VOL, 11); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 22); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 33); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 44); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 55); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 66); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 77); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 88); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 99); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 110); MV50.Name = "MV50";

            // Same flag rule: a zero ratio counts as 1, so a window with no net flow still adds 10
            // to Total.
            FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 11) / MV5) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 22) / MV10) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 33) / MV15) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 44) / MV20) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 55) / MV25) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 66) / MV30) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 77) / MV35) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 88) / MV40) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 99) / MV45) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 110) / MV50) >= 0, 1, 0); A50.Name = "A50";

            // Total stays in the range 0 to 100 in steps of 10, as above.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Used as the moving reference line for the crossing test below.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses above its own 3-bar average. A single step up of at least
            // 10 points after a flat or falling stretch can trigger it.
            FormulaData evt = CROSSABOVE( Total , TotalA ); evt.Name = "Event"; evt.SetAttrs("width2,colorGreen");
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }
        #region overrides
        /// <summary>
        /// Shares the display name with the other two classes, so the class name is what tells them
        /// apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
    
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110_XB50()
        {
        }
        /// <summary>
        /// Same chain again; the event looks for a cross below 50 instead of above it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D = HIGH - LOW; D.Name = "D";

            // Zero-range bars again add 0 here, as in the other classes.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            FormulaData MV5 = MA(VOL, 11); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 22); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 33); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 44); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 55); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 66); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 77); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 88); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 99); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 110); MV50.Name = "MV50";

            // Same flag rule: a window is 1 when its money-flow ratio is zero or positive.
            FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 11) / MV5) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 22) / MV10) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 33) / MV15) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 44) / MV20) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 55) / MV25) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 66) / MV30) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 77) / MV35) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 88) / MV40) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 99) / MV45) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 110) / MV50) >= 0, 1, 0); A50.Name = "A50";

            // With ten flags worth 10 each, Total lies between 0 and 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires on bars where Total goes from at or above 50 to below it, for example a drop
            // from 50 to 40.
            FormulaData evt = CROSSBELOW( Total , 50  ); evt.Name = "Event"; evt.SetAttrs("width2,colorRed");
            // The package again holds only this event series.
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }
        #region overrides
        /// <summary>
        /// Display name for the output, the same string used by the other two classes.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    
}
