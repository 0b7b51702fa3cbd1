/*
 * Builds a chart indicator that, bar by bar, compares ten rate-of-change measures of the close
 * with their own moving averages and draws the results as ten stacked shaded lanes plus a 0 to 100
 * score. Run derives each rate of change from the close and a lagged close, averages it, and turns
 * the comparison into a 0/1 flag. It then sums the flags times ten into Total and smooths that
 * into TotalA. Fixed band levels from 100 down to 0 in steps of 10 give each flag its own lane,
 * where two track series swap edges with the flag and FILLRGN regions keyed on the flag shade the
 * lane. The tracks and fills are built in two identical passes, text visibility is switched off
 * for the tracks, and the returned package lists both passes.
 */
#pragma warning disable std_cpp

using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute files this formula under the LANDERA group in the formula list.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK") ]
    public class HK_Oracle_Bands_ROC_v2_6_Thru_60: FormulaBase
    {
        /// <summary>
        /// Holds no state of its own, so all work happens in Run against whatever provider the host
        /// passes in.
        /// </summary>
        public HK_Oracle_Bands_ROC_v2_6_Thru_60(){}
        /// <summary>
        /// Every series below is a FormulaData built from expressions over CLOSE, so order matters
        /// only in that each name must be defined before it is used. The method produces no side
        /// results beyond the returned package and the attributes set on its series.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Assigned before any series is built, since every CLOSE, REF and MA expression below
            // is evaluated against this provider's bars.
            this.DataProvider = DP;
            // Percent change of the close over 6 bars, not 5: the pairs follow lookback = 1.2 ×
            // suffix and average = 0.6 × suffix, so the average is always half the lookback.
            // Example: close 105 now and 100 six bars back gives (105 − 100) / 100 × 100 = 5.
            FormulaData ROC5	=	((CLOSE-REF(CLOSE,6))/REF(CLOSE,6)*100);
            	ROC5.Name="ROC5";
            	
            // A 3-bar simple average of ROC5, used only as the reference line that ROC5 is
            // compared against in A5.
            FormulaData ROCMA5	=	MA(ROC5,3);
            	ROCMA5.Name="ROCMA5";
            	
            // Same pattern with a 12-bar lookback and, next, a 6-bar average; each later pair adds
            // 6 bars of lookback and 3 bars of averaging.
            FormulaData ROC10	=	((CLOSE-REF(CLOSE,12))/REF(CLOSE,12)*100);
            	ROC10.Name="ROC10";
            	
            FormulaData ROCMA10	=	MA(ROC10,6);
            	ROCMA10.Name="ROCMA10";
            	
            FormulaData ROC15	=	( ( CLOSE - REF( CLOSE, 18 ) ) / REF( CLOSE, 18 ) * 100 );
            	ROC15.Name="ROC15";
            	
            FormulaData ROCMA15	=	MA( ROC15, 9 );
            	ROCMA15.Name="ROCMA15";
            	
            FormulaData ROC20	=	( ( CLOSE - REF( CLOSE, 24 ) ) / REF( CLOSE, 24 ) * 100 );
            	ROC20.Name="ROC20";
            	
            FormulaData ROCMA20	=	MA( ROC20, 12 );
            	ROCMA20.Name="ROCMA20";
            	
            FormulaData ROC25	=	( ( CLOSE - REF( CLOSE, 30 ) ) / REF( CLOSE, 30 ) * 100 );
            	ROC25.Name="ROC25";
            	
            FormulaData ROCMA25	=	MA( ROC25, 15 );
            	ROCMA25.Name="ROCMA25";
            	
            FormulaData ROC30	=	( ( CLOSE - REF( CLOSE, 36 ) ) / REF( CLOSE, 36 ) * 100 );
            	ROC30.Name="ROC30";
            	
            FormulaData ROCMA30	=	MA( ROC30, 18 );
            	ROCMA30.Name="ROCMA30";
            	
            FormulaData ROC35	=	( ( CLOSE - REF( CLOSE, 42 ) ) / REF( CLOSE, 42 ) * 100 );
            	ROC35.Name="ROC35";
            	
            FormulaData ROCMA35	=	MA( ROC35, 21 );
            	ROCMA35.Name="ROCMA35";
            	
            FormulaData ROC40	=	( ( CLOSE - REF( CLOSE, 48 ) ) / REF( CLOSE, 48 ) * 100 );
            	ROC40.Name="ROC40";
            	
            FormulaData ROCMA40	=	MA( ROC40, 24 );
            	ROCMA40.Name="ROCMA40";
            	
            FormulaData ROC45	=	( ( CLOSE - REF( CLOSE, 54 ) ) / REF( CLOSE, 54 ) * 100 );
            	ROC45.Name="ROC45";
            	
            FormulaData ROCMA45	=	MA( ROC45, 27 );
            	ROCMA45.Name="ROCMA45";
            	
            // The longest pair reaches back 60 bars and then averages over 30, so it needs far
            // more history than the 5 pair before both sides of A50 are available.
            FormulaData ROC50	=	( ( CLOSE - REF( CLOSE, 60 ) ) / REF( CLOSE, 60 ) * 100 );
            	ROC50.Name="ROC50";
            	
            FormulaData ROCMA50	=	MA( ROC50, 30 );
            	ROCMA50.Name="ROCMA50";
            	
            // Plain integer constants convert to FormulaData here so they can be combined with
            // series arithmetic below.
            FormulaData width	=	11;
            	width.Name="width";
            	
            FormulaData lowest	=	0;
            	lowest.Name="lowest";
            	
            FormulaData highest	=	110;
            	highest.Name="highest";
            	
            // With these constants BandWidth is (110 − 0) / 11 = 10, which makes band1 through
            // band11 land on 100, 90, …, 10, 0. Changing width, lowest or highest moves every lane
            // and breaks the match with Total's 0 to 100 scale.
            FormulaData BandWidth	=	(highest-lowest)/width;
            	BandWidth.Name="BandWidth";
            	
            // band1 = 110 − 10 = 100 is the top edge of the uppermost lane; each following band
            // steps down by one BandWidth.
            FormulaData band1	=	highest-BandWidth;
            	band1.Name="band1";
                band1.SetAttrs("Width2,ColorBlack");
                
            // Each band is derived from the previous one, so the chain must stay in this order.
            FormulaData band2	=	band1-BandWidth;
            	band2.Name="band2";
            	band2.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band3	=	band2-BandWidth;
            	band3.Name="band3";
            	band3.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band4	=	band3-BandWidth;
            	band4.Name="band4";
            	band4.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band5	=	band4-BandWidth;
            	band5.Name="band5";
                band5.SetAttrs("Width2,ColorBlack");
                
            FormulaData band6	=	band5-BandWidth;
            	band6.Name="band6";
            	band6.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band7	=	band6-BandWidth;
            	band7.Name="band7";
            	band7.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band8	=	band7-BandWidth;
            	band8.Name="band8";
            	band8.SetAttrs("Width2,ColorBlack");
            	
            FormulaData band9	=	band8-BandWidth;
            	band9.Name="band9";
                band9.SetAttrs("Width2,ColorBlack");
                
            FormulaData band10	=	band9-BandWidth;
            	band10.Name="band10";
            	band10.SetAttrs("Width2,ColorBlack");
            	
            // band11 = 10 − 10 = 0, the bottom edge of the lowest lane, equal to lowest.
            FormulaData band11	=	band10-BandWidth;
            	band11.Name="band11";
            	band11.SetAttrs("Width2,ColorBlack");
            	
            // The flag is 1 when ROC5 is at or above its average and 0 otherwise; a tie counts as
            // 1 because of >=.
            FormulaData A5	=	IF( ROC5>=ROCMA5, 1, 0 );
            	A5.Name="A5";
            	
            FormulaData A10	=	IF( ROC10>=ROCMA10, 1, 0 );
            	A10.Name="A10";
            	
            FormulaData A15	=	IF( ROC15>=ROCMA15, 1, 0 );
            	A15.Name="A15";
            	
            FormulaData A20	=	IF( ROC20>=ROCMA20, 1, 0 );
            	A20.Name="A20";
            	
            FormulaData A25	=	IF( ROC25>=ROCMA25, 1, 0 );
            	A25.Name="A25";
            	
            FormulaData A30	=	IF( ROC30>=ROCMA30, 1, 0 );
            	A30.Name="A30";
            	
            FormulaData A35	=	IF( ROC35>=ROCMA35, 1, 0 );
            	A35.Name="A35";
            	
            FormulaData A40	=	IF( ROC40>=ROCMA40, 1, 0 );
            	A40.Name="A40";
            	
            FormulaData A45	=	IF( ROC45>=ROCMA45, 1, 0 );
            	A45.Name="A45";
            	
            // The ten flags all share this rule; only the ROC and average pair differs.
            FormulaData A50	=	IF( ROC50>=ROCMA50, 1, 0 );
            	A50.Name="A50";
            	
            // Counts how many of the ten flags are 1 and scales by ten, so Total runs from 0 to
            // 100 in steps of 10. Example: seven flags set gives 7 × 10 = 70, which lines up with
            // the band levels.
            FormulaData Total	=	(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            	Total.Name="Total";
            	Total.SetAttrs("Width2,ColorBlack");
            	
            // A 3-bar average of Total. Example: Total of 70, 80, 90 on three bars gives 80 on the
            // last.
            FormulaData TotalA	=	MA(Total,3);
            	TotalA.Name="TotalA";
            	TotalA.SetAttrs("Width2,ColorRed");
            	
            // Lane for A50 lies between band1 (100) and band2 (90). With A50 = 1, track1 is 100
            // and track2 is 90; with A50 = 0 they swap, so track1 is 90 and track2 is 100. The
            // pair always spans the same lane, and only which track is on top changes with the
            // flag.
            FormulaData track1_AR50	=	IF( A50==1, band1, band2 );
            	track1_AR50.Name="track1_AR50";
            	track1_AR50.SetAttrs("width2,ColorBlack");
            	
            // Mirror of track1_AR50; the two together bound the lane whatever the flag is.
            FormulaData track2_AR50	=	IF( A50==1, band2, band1 );
            	track2_AR50.Name="track2_AR50";
            	track2_AR50.SetAttrs("width2,ColorBlack");
            	
            // Passed the condition A50==1 and the two tracks, with the Up brush; AR50_DN below
            // gets the opposite condition and a different brush, so on each bar exactly one of the
            // two conditions holds.
            FormulaData AR50_Up	=	this.FILLRGN( A50==1, track1_AR50, track2_AR50 );
            	AR50_Up.SetAttrs("Brush#70008000");
            	
            // Complement of AR50_Up: A50 is always 0 or 1, so A50==0 covers every bar that A50==1
            // does not.
            FormulaData AR50_DN	=	this.FILLRGN( A50==0, track1_AR50, track2_AR50 );
            	AR50_DN.SetAttrs("Brush#70800000");
            	
            // Lanes move one band down for each shorter period: A45 uses band2 to band3, A40 uses
            // band3 to band4, and so on, so the longest period sits on top.
            FormulaData track1_AR45	=	IF( A45==1, band2, band3 );
            	track1_AR45.Name="track1_AR45";
            	track1_AR45.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR45	=	IF( A45==1, band3, band2 );
            	track2_AR45.Name="track2_AR45";
            	track2_AR45.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR45_Up	=	this.FILLRGN( A45==1, track1_AR45, track2_AR45 );
            	AR45_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR45_DN	=	this.FILLRGN( A45==0, track1_AR45, track2_AR45 );
            	AR45_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR40	=	IF( A40==1, band3, band4 );
            	track1_AR40.Name="track1_AR40";
            	track1_AR40.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR40	=	IF( A40==1, band4, band3 );
            	track2_AR40.Name="track2_AR40";
            	track2_AR40.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR40_Up	=	this.FILLRGN( A40==1, track1_AR40, track2_AR40 );
            	AR40_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR40_DN	=	this.FILLRGN( A40==0, track1_AR40, track2_AR40 );
            	AR40_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR35	=	IF( A35==1, band4, band5 );
            	track1_AR35.Name="track1_AR35";
            	track1_AR35.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR35	=	IF( A35==1, band5, band4 );
            	track2_AR35.Name="track2_AR35";
            	track2_AR35.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR35_Up	=	this.FILLRGN( A35==1, track1_AR35, track2_AR35 );
            	AR35_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR35_DN	=	this.FILLRGN( A35==0, track1_AR35, track2_AR35 );
            	AR35_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR30	=	IF( A30==1, band5, band6 );
            	track1_AR30.Name="track1_AR30";
            	track1_AR30.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR30	=	IF( A30==1, band6, band5 );
            	track2_AR30.Name="track2_AR30";
            	track2_AR30.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR30_Up	=	this.FILLRGN( A30==1, track1_AR30, track2_AR30 );
            	AR30_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR30_DN	=	this.FILLRGN( A30==0, track1_AR30, track2_AR30 );
            	AR30_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR25	=	IF( A25==1, band6, band7 );
            	track1_AR25.Name="track1_AR25";
            	track1_AR25.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR25	=	IF( A25==1, band7, band6 );
            	track2_AR25.Name="track2_AR25";
            	track2_AR25.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR25_Up	=	this.FILLRGN( A25==1, track1_AR25, track2_AR25 );
            	AR25_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR25_DN	=	this.FILLRGN( A25==0, track1_AR25, track2_AR25 );
            	AR25_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR20	=	IF( A20==1, band7, band8 );
            	track1_AR20.Name="track1_AR20";
            	track1_AR20.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR20	=	IF( A20==1, band8, band7 );
            	track2_AR20.Name="track2_AR20";
            	track2_AR20.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR20_Up	=	this.FILLRGN( A20==1, track1_AR20, track2_AR20 );
            	AR20_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR20_DN	=	this.FILLRGN( A20==0, track1_AR20, track2_AR20 );
            	AR20_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR15	=	IF( A15==1, band8, band9 );
            	track1_AR15.Name="track1_AR15";
            	track1_AR15.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR15	=	IF( A15==1, band9, band8 );
            	track2_AR15.Name="track2_AR15";
            	track2_AR15.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR15_Up	=	this.FILLRGN( A15==1, track1_AR15, track2_AR15 );
            	AR15_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR15_DN	=	this.FILLRGN( A15==0, track1_AR15, track2_AR15 );
            	AR15_DN.SetAttrs("Brush#70800000");
            	
            FormulaData track1_AR10	=	IF( A10==1, band9, band10 );
            	track1_AR10.Name="track1_AR10";
            	track1_AR10.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR10	=	IF( A10==1, band10, band9 );
            	track2_AR10.Name="track2_AR10";
            	track2_AR10.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR10_Up	=	this.FILLRGN( A10==1, track1_AR10, track2_AR10 );
            	AR10_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR10_DN	=	this.FILLRGN( A10==0, track1_AR10, track2_AR10 );
            	AR10_DN.SetAttrs("Brush#70800000");
            	
            // The shortest period takes the bottom lane, between band10 (10) and band11 (0).
            FormulaData track1_AR5	=	IF( A5==1, band10, band11 );
            	track1_AR5.Name="track1_AR5";
            	track1_AR5.SetAttrs("width2,ColorBlack");
            	
            FormulaData track2_AR5	=	IF( A5==1, band11, band10 );
            	track2_AR5.Name="track2_AR5";
            	track2_AR5.SetAttrs("width2,ColorBlack");
            	
            // Named AR5_Dn rather than DN below; the return list uses these exact names, so a
            // rename must be made in both places.
            FormulaData AR5_Up	=	this.FILLRGN( A5==1, track1_AR5, track2_AR5 );
            	AR5_Up.SetAttrs("Brush#70008000");
            	
            FormulaData AR5_Dn	=	this.FILLRGN( A5==0, track1_AR5, track2_AR5 );
            	AR5_Dn.SetAttrs("Brush#70800000");
            	
            // Text visibility is turned off for all twenty track series; the score series Total
            // and TotalA are not included.
            this.SETTEXTVISIBLE( track1_AR5, false );
            	
            this.SETTEXTVISIBLE( track2_AR5, false );
            	
            this.SETTEXTVISIBLE( track1_AR10, false );
            	
            this.SETTEXTVISIBLE( track2_AR10, false );
            	
            this.SETTEXTVISIBLE( track1_AR15, false );
            	
            this.SETTEXTVISIBLE( track2_AR15, false );
            	
            this.SETTEXTVISIBLE( track1_AR20, false );
            	
            this.SETTEXTVISIBLE( track2_AR20, false );
            	
            this.SETTEXTVISIBLE( track1_AR25, false );
            	
            this.SETTEXTVISIBLE( track2_AR25, false );
            	
            this.SETTEXTVISIBLE( track1_AR30, false );
            	
            this.SETTEXTVISIBLE( track2_AR30, false );
            	
            this.SETTEXTVISIBLE( track1_AR35, false );
            	
            this.SETTEXTVISIBLE( track2_AR35, false );
            	
            this.SETTEXTVISIBLE( track1_AR40, false );
            	
            this.SETTEXTVISIBLE( track2_AR40, false );
            	
            this.SETTEXTVISIBLE( track1_AR45, false );
            	
            this.SETTEXTVISIBLE( track2_AR45, false );
            	
            this.SETTEXTVISIBLE( track1_AR50, false );
            	
            this.SETTEXTVISIBLE( track2_AR50, false );
            	
            // Second pass: each track variable is rebuilt from the same IF expression, so it
            // carries values identical to the first pass but is a new result of the call. The
            // first-pass fills keep the objects they were given, and the fills below use these new
            // ones.
            track1_AR50	=	IF( A50==1, band1, band2 );
            	track1_AR50.Name="track1_AR50";
            	track1_AR50.SetAttrs("width2,ColorBlack");
            	
            track2_AR50	=	IF( A50==1, band2, band1 );
            	track2_AR50.Name="track2_AR50";
            	track2_AR50.SetAttrs("width2,ColorBlack");
            	
            // Second-pass fills are separate variables with a 1 suffix, so both sets of fills
            // reach the returned package.
            FormulaData AR50_Up1	=	this.FILLRGN( A50==1, track1_AR50, track2_AR50 );
            	AR50_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR50_DN1	=	this.FILLRGN( A50==0, track1_AR50, track2_AR50 );
            	AR50_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR45	=	IF( A45==1, band2, band3 );
            	track1_AR45.Name="track1_AR45";
            	track1_AR45.SetAttrs("width2,ColorBlack");
            	
            track2_AR45	=	IF( A45==1, band3, band2 );
            	track2_AR45.Name="track2_AR45";
            	track2_AR45.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR45_Up1	=	this.FILLRGN( A45==1, track1_AR45, track2_AR45 );
            	AR45_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR45_DN1	=	this.FILLRGN( A45==0, track1_AR45, track2_AR45 );
            	AR45_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR40	=	IF( A40==1, band3, band4 );
            	track1_AR40.Name="track1_AR40";
            	track1_AR40.SetAttrs("width2,ColorBlack");
            	
            track2_AR40	=	IF( A40==1, band4, band3 );
            	track2_AR40.Name="track2_AR40";
            	track2_AR40.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR40_Up1	=	this.FILLRGN( A40==1, track1_AR40, track2_AR40 );
            	AR40_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR40_DN1	=	this.FILLRGN( A40==0, track1_AR40, track2_AR40 );
            	AR40_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR35	=	IF( A35==1, band4, band5 );
            	track1_AR35.Name="track1_AR35";
            	track1_AR35.SetAttrs("width2,ColorBlack");
            	
            track2_AR35	=	IF( A35==1, band5, band4 );
            	track2_AR35.Name="track2_AR35";
            	track2_AR35.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR35_Up1	=	this.FILLRGN( A35==1, track1_AR35, track2_AR35 );
            	AR35_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR35_DN1	=	this.FILLRGN( A35==0, track1_AR35, track2_AR35 );
            	AR35_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR30	=	IF( A30==1, band5, band6 );
            	track1_AR30.Name="track1_AR30";
            	track1_AR30.SetAttrs("width2,ColorBlack");
            	
            track2_AR30	=	IF( A30==1, band6, band5 );
            	track2_AR30.Name="track2_AR30";
            	track2_AR30.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR30_Up1	=	this.FILLRGN( A30==1, track1_AR30, track2_AR30 );
            	AR30_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR30_DN1	=	this.FILLRGN( A30==0, track1_AR30, track2_AR30 );
            	AR30_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR25	=	IF( A25==1, band6, band7 );
            	track1_AR25.Name="track1_AR25";
            	track1_AR25.SetAttrs("width2,ColorBlack");
            	
            track2_AR25	=	IF( A25==1, band7, band6 );
            	track2_AR25.Name="track2_AR25";
            	track2_AR25.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR25_Up1	=	this.FILLRGN( A25==1, track1_AR25, track2_AR25 );
            	AR25_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR25_DN1	=	this.FILLRGN( A25==0, track1_AR25, track2_AR25 );
            	AR25_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR20	=	IF( A20==1, band7, band8 );
            	track1_AR20.Name="track1_AR20";
            	track1_AR20.SetAttrs("width2,ColorBlack");
            	
            track2_AR20	=	IF( A20==1, band8, band7 );
            	track2_AR20.Name="track2_AR20";
            	track2_AR20.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR20_Up1	=	this.FILLRGN( A20==1, track1_AR20, track2_AR20 );
            	AR20_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR20_DN1	=	this.FILLRGN( A20==0, track1_AR20, track2_AR20 );
            	AR20_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR15	=	IF( A15==1, band8, band9 );
            	track1_AR15.Name="track1_AR15";
            	track1_AR15.SetAttrs("width2,ColorBlack");
            	
            track2_AR15	=	IF( A15==1, band9, band8 );
            	track2_AR15.Name="track2_AR15";
            	track2_AR15.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR15_Up1	=	this.FILLRGN( A15==1, track1_AR15, track2_AR15 );
            	AR15_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR15_DN1	=	this.FILLRGN( A15==0, track1_AR15, track2_AR15 );
            	AR15_DN1.SetAttrs("Brush#70800000");
            	
            track1_AR10	=	IF( A10==1, band9, band10 );
            	track1_AR10.Name="track1_AR10";
            	track1_AR10.SetAttrs("width2,ColorBlack");
            	
            track2_AR10	=	IF( A10==1, band10, band9 );
            	track2_AR10.Name="track2_AR10";
            	track2_AR10.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR10_Up1	=	this.FILLRGN( A10==1, track1_AR10, track2_AR10 );
            	AR10_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR10_DN1	=	this.FILLRGN( A10==0, track1_AR10, track2_AR10 );
            	AR10_DN1.SetAttrs("Brush#70800000");
            	
            // After this reassignment every track variable refers to its second-pass object, which
            // is what the remaining calls and the return list see.
            track1_AR5	=	IF( A5==1, band10, band11 );
            	track1_AR5.Name="track1_AR5";
            	track1_AR5.SetAttrs("width2,ColorBlack");
            	
            track2_AR5	=	IF( A5==1, band11, band10 );
            	track2_AR5.Name="track2_AR5";
            	track2_AR5.SetAttrs("width2,ColorBlack");
            	
            FormulaData AR5_Up1	=	this.FILLRGN( A5==1, track1_AR5, track2_AR5 );
            	AR5_Up1.SetAttrs("Brush#70008000");
            	
            FormulaData AR5_Dn1	=	this.FILLRGN( A5==0, track1_AR5, track2_AR5 );
            	AR5_Dn1.SetAttrs("Brush#70800000");
            	
            
            // Repeats the visibility calls so they apply to the reassigned track objects, not only
            // to the first-pass ones.
            this.SETTEXTVISIBLE( track1_AR5, false );
            this.SETTEXTVISIBLE( track2_AR5, false );
            this.SETTEXTVISIBLE( track1_AR10, false );
            this.SETTEXTVISIBLE( track2_AR10, false );
            this.SETTEXTVISIBLE( track1_AR15, false );
            this.SETTEXTVISIBLE( track2_AR15, false );
            this.SETTEXTVISIBLE( track1_AR20, false );
            this.SETTEXTVISIBLE( track2_AR20, false );
            this.SETTEXTVISIBLE( track1_AR25, false );
            this.SETTEXTVISIBLE( track2_AR25, false );
            this.SETTEXTVISIBLE( track1_AR30, false );
            this.SETTEXTVISIBLE( track2_AR30, false );
            this.SETTEXTVISIBLE( track1_AR35, false );
            this.SETTEXTVISIBLE( track2_AR35, false );
            this.SETTEXTVISIBLE( track1_AR40, false );
            this.SETTEXTVISIBLE( track2_AR40, false );
            this.SETTEXTVISIBLE( track1_AR45, false );
            this.SETTEXTVISIBLE( track2_AR45, false );
            this.SETTEXTVISIBLE( track1_AR50, false );
            this.SETTEXTVISIBLE( track2_AR50, false );
            // Returns 82 series: Total, TotalA, then four per lane for each pass. The array is
            // built after the reassignment, so each track name listed twice refers to the same
            // second-pass object in both positions, while the two sets of fills stay distinct. The
            // empty string is passed as the package's second argument.
            return new FormulaPackage
            (new FormulaData[]
            {Total,TotalA,track1_AR50,track2_AR50,AR50_Up,AR50_DN,track1_AR45,track2_AR45,AR45_Up,AR45_DN,track1_AR40,track2_AR40,AR40_Up,AR40_DN,track1_AR35,track2_AR35,AR35_Up,AR35_DN,track1_AR30,track2_AR30,AR30_Up,AR30_DN,track1_AR25,track2_AR25,AR25_Up,AR25_DN,track1_AR20,track2_AR20,AR20_Up,AR20_DN,track1_AR15,track2_AR15,AR15_Up,AR15_DN,track1_AR10,track2_AR10,AR10_Up,AR10_DN,track1_AR5,track2_AR5,AR5_Up,AR5_Dn,track1_AR50,track2_AR50,AR50_Up1,AR50_DN1,track1_AR45,track2_AR45,AR45_Up1,AR45_DN1,track1_AR40,track2_AR40,AR40_Up1,AR40_DN1,track1_AR35,track2_AR35,AR35_Up1,AR35_DN1,track1_AR30,track2_AR30,AR30_Up1,AR30_DN1,track1_AR25,track2_AR25,AR25_Up1,AR25_DN1,track1_AR20,track2_AR20,AR20_Up1,AR20_DN1,track1_AR15,track2_AR15,AR15_Up1,AR15_DN1,track1_AR10,track2_AR10,AR10_Up1,AR10_DN1,track1_AR5,track2_AR5,AR5_Up1,AR5_Dn1}
            ,"");
        }
        /// <summary>
        /// Short display name reported to the host; it is independent of the class name and the
        /// category attribute.
        /// </summary>
        public override string LongName    {
            get    {
                return "Bands";
            }
        }
        
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description    {
            get    {
                return "";
            }
        }
    }
}
