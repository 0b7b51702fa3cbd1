/*
 * Builds a chart study from price and volume. A signed-volume series is compared with its 3, 5, 8,
 * 13, 21, 34 and 55 bar moving averages, and each comparison becomes a 0/1 flag. The flags are
 * summed into a scaled score with a 3-bar average, and each flag also fills one strip of a fixed
 * ladder of eight band levels. Everything happens in one pass through Run, and only the series
 * placed in the returned FormulaPackage reach the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory(@"HK")]
    public class HK_Oracle_Bands_OBV : FormulaBase
    {
        public HK_Oracle_Bands_OBV()
        {
            
        }

        
	    /// <summary>
	    /// Each series is a whole-bar FormulaData expression, so there are no loops; the only order
	    /// needed is that each series is defined after the ones it uses.
	    /// </summary>
	    public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, before any CLOSE, VOL or REF expression below is built from the
            // base-class helpers.
            DataProvider = DP;

      // A bar contributes +VOL when it closes above the previous close, -VOL when it closes below,
      // and 0 when the close is unchanged; these values are then passed to SUM with a period of 0.
      FormulaData _OBV = SUM(IF(CLOSE>REF(CLOSE,1), VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0); _OBV.Name = "OBV";_OBV.SetAttrs("Width2");
  	  // From 8 onward, each averaging period is the sum of the two before it.
  	  FormulaData _OBV_M3 = MA(_OBV,3) ;_OBV_M3.Name = "M3" ;
	  FormulaData _OBV_M5 = MA(_OBV,5) ;_OBV_M5.Name = "M5" ;
	  FormulaData _OBV_M8 = MA(_OBV,8) ;_OBV_M8.Name = "M8" ;
	  FormulaData _OBV_M13 = MA(_OBV,13) ;_OBV_M13.Name = "M13" ;
	  FormulaData _OBV_M21 = MA(_OBV,21) ;_OBV_M21.Name = "M21" ;
	  FormulaData _OBV_M34 = MA(_OBV,34) ;_OBV_M34.Name = "M34" ;
	  FormulaData _OBV_M55 = MA(_OBV,55) ;_OBV_M55.Name = "M55" ;
	
 	  // The constants become series so they can enter the FormulaData arithmetic; the ladder runs
 	  // from lowest to highest in width equal steps.
 	  FormulaData _OBVZS_width = (FormulaData)8; _OBVZS_width.Name = "width";
 	  FormulaData _OBVZS_lowest = (FormulaData)0; _OBVZS_lowest.Name = "lowest"; 
 	  FormulaData _OBVZS_highest = (FormulaData)114.24000000; _OBVZS_highest.Name = "highest";
	  // BandWidth = (114.24 - 0) / 8 = 14.28.
	  FormulaData _OBVZS_tlgap = (_OBVZS_highest-_OBVZS_lowest)/_OBVZS_width;  _OBVZS_tlgap.Name = "BandWidth";
//定义栏位高低宽
      FormulaData _OBVZS_track1 = _OBVZS_highest-_OBVZS_tlgap; _OBVZS_track1.Name = "band1"; _OBVZS_track1.SetAttrs("Width2,ColorBlack");
      // Each band is one BandWidth below the one above it: band1 = 99.96, band2 = 85.68, band3 =
      // 71.40, down to band8 = 114.24 - 8 × 14.28 = 0, which sits on lowest.
      FormulaData _OBVZS_track2 = _OBVZS_track1-_OBVZS_tlgap; _OBVZS_track2.Name = "band2";_OBVZS_track2.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track3 = _OBVZS_track2-_OBVZS_tlgap;  _OBVZS_track3.Name = "band3";_OBVZS_track3.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track4 = _OBVZS_track3-_OBVZS_tlgap;  _OBVZS_track4.Name = "band4";_OBVZS_track4.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track5 = _OBVZS_track4-_OBVZS_tlgap;  _OBVZS_track5.Name = "band5";_OBVZS_track5.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track6 = _OBVZS_track5-_OBVZS_tlgap;  _OBVZS_track6.Name = "band6";_OBVZS_track6.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track7 = _OBVZS_track6-_OBVZS_tlgap ; _OBVZS_track7.Name = "band7";_OBVZS_track7.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track8 = _OBVZS_track7-_OBVZS_tlgap ;  _OBVZS_track8.Name = "band8";_OBVZS_track8.SetAttrs("Width2,ColorBlack");
	
	
 	  // The flag is 1 where the signed-volume series is at or above its 3-bar average, so a tie
 	  // counts as 1, and 0 otherwise; the lines below repeat this test for each longer period.
 	  FormulaData _OBVZS_A3 = IF(_OBV>=_OBV_M3,1,0);  _OBVZS_A3.Name = "A3";
	  FormulaData _OBVZS_A5 = IF(_OBV>=_OBV_M5,1,0); _OBVZS_A5.Name = "A5";
	  FormulaData _OBVZS_A8 = IF(_OBV>=_OBV_M8,1,0); _OBVZS_A8.Name = "A8";
	  FormulaData _OBVZS_A13= IF(_OBV>=_OBV_M13,1,0); _OBVZS_A13.Name = "A13";
	  FormulaData _OBVZS_A21 = IF(_OBV>=_OBV_M21,1,0); _OBVZS_A21.Name = "A21";
	  FormulaData _OBVZS_A34 = IF(_OBV>=_OBV_M34,1,0); _OBVZS_A34.Name = "A34";
	  FormulaData _OBVZS_A55 = IF(_OBV>=_OBV_M55,1,0); _OBVZS_A55.Name = "A55";
	
	  // Seven flags, each 0 or 1, times 12.5 give a score from 0 to 87.5. For example, four flags
	  // set give 4 × 12.5 = 50.
	  FormulaData _OBVZS_AV = (_OBVZS_A3+_OBVZS_A5+_OBVZS_A8 +_OBVZS_A13+_OBVZS_A21 +_OBVZS_A34+_OBVZS_A55)*12.5; 
	  _OBVZS_AV.Name="Total"; _OBVZS_AV.SetAttrs("Width2,ColorBlack");
	  // With Total at 50, 62.5 and 75 on three bars, TotalA reads 62.5 on the third.
	  FormulaData _OBVZS_AVA = MA(_OBVZS_AV,3); _OBVZS_AVA.Name = "TotalA" ;_OBVZS_AVA.SetAttrs("Width2,ColorRed");
	   
	        
      // Period 3 owns the strip between band1 and band2. When A3 is 1, track1 is the upper edge
      // and track2 the lower one; when A3 is 0 they swap, so the pair still outlines the same
      // strip.
      FormulaData _OBVZS_track1A_AR3 = IF(_OBVZS_A3==1,_OBVZS_track1,_OBVZS_track2); _OBVZS_track1A_AR3.Name = "track1_AR3";_OBVZS_track1A_AR3.SetAttrs("width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR3 = IF(_OBVZS_A3==1,_OBVZS_track2,_OBVZS_track1); _OBVZS_track2A_AR3.Name = "track2_AR3";_OBVZS_track2A_AR3.SetAttrs("Width2,ColorBlack");
	  // The two fills share these edges but have opposite conditions. Where A3 is 1 only the first
	  // one's condition holds, and where it is 0 only the second's, each with its own brush.
	  FormulaData _OBVZS_AR3 =FILLRGN(_OBVZS_A3==1,_OBVZS_track1A_AR3,_OBVZS_track2A_AR3); _OBVZS_AR3.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN3 = FILLRGN(_OBVZS_A3==0,_OBVZS_track1A_AR3,_OBVZS_track2A_AR3); _OBVZS_ARN3.SetAttrs("ExpandLR,Brush#70800000");
	   
	  // Period 5 repeats the pattern one strip lower, between band2 and band3. Each later period
	  // moves one strip further down, ending with period 55 between band7 and band8.
	  FormulaData _OBVZS_track1A_AR5 = IF(_OBVZS_A5==1,_OBVZS_track2,_OBVZS_track3); _OBVZS_track1A_AR5.Name = "track1_AR5";_OBVZS_track1A_AR5.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR5 = IF(_OBVZS_A5==1,_OBVZS_track3,_OBVZS_track2); _OBVZS_track2A_AR5.Name = "track2_AR5";_OBVZS_track2A_AR5.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_AR5 = FILLRGN(_OBVZS_A5==1,_OBVZS_track1A_AR5,_OBVZS_track2A_AR5); _OBVZS_AR5.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN5 = FILLRGN(_OBVZS_A5==0,_OBVZS_track1A_AR5,_OBVZS_track2A_AR5); _OBVZS_ARN5.SetAttrs("ExpandLR,Brush#70800000");
	
	  FormulaData _OBVZS_track1A_AR8 = IF(_OBVZS_A8==1,_OBVZS_track3,_OBVZS_track4); _OBVZS_track1A_AR8.Name = "track1_AR8";_OBVZS_track1A_AR8.SetAttrs("width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR8 = IF(_OBVZS_A8==1,_OBVZS_track4,_OBVZS_track3); _OBVZS_track2A_AR8.Name = "track2_AR8";_OBVZS_track2A_AR8.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_AR8 = FILLRGN(_OBVZS_A8==1,_OBVZS_track1A_AR8,_OBVZS_track2A_AR8); _OBVZS_AR8.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN8 =FILLRGN(_OBVZS_A8==0,_OBVZS_track1A_AR8,_OBVZS_track2A_AR8); _OBVZS_ARN8.SetAttrs("ExpandLR,Brush#70800000");
	   
	  FormulaData _OBVZS_track1A_AR13= IF(_OBVZS_A13==1,_OBVZS_track4,_OBVZS_track5); _OBVZS_track1A_AR13.Name = "track1_AR13";_OBVZS_track1A_AR13.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR13 = IF(_OBVZS_A13==1,_OBVZS_track5,_OBVZS_track4); _OBVZS_track2A_AR13.Name = "track2_AR13";_OBVZS_track2A_AR13.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_AR13 = FILLRGN(_OBVZS_A13==1,_OBVZS_track1A_AR13,_OBVZS_track2A_AR13); _OBVZS_AR13.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN13 = FILLRGN(_OBVZS_A13==0,_OBVZS_track1A_AR13,_OBVZS_track2A_AR13); _OBVZS_ARN13.SetAttrs("ExpandLR,Brush#70800000");
	   
	  FormulaData _OBVZS_track1A_AR21 = IF(_OBVZS_A21==1,_OBVZS_track5,_OBVZS_track6); _OBVZS_track1A_AR21.Name = "track1_AR21";_OBVZS_track1A_AR21.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR21 = IF(_OBVZS_A21==1,_OBVZS_track6,_OBVZS_track5); _OBVZS_track2A_AR21.Name = "track2_AR21";_OBVZS_track2A_AR21.SetAttrs("Width2,ColorBlack");
	  FormulaData _OBVZS_AR21= FILLRGN(_OBVZS_A21==1,_OBVZS_track1A_AR21,_OBVZS_track2A_AR21); _OBVZS_AR21.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN21 = FILLRGN(_OBVZS_A21==0,_OBVZS_track1A_AR21,_OBVZS_track2A_AR21); _OBVZS_ARN21.SetAttrs("ExpandLR,Brush#70800000");

	  FormulaData _OBVZS_track1A_AR34 = IF(_OBVZS_A34==1,_OBVZS_track6,_OBVZS_track7); _OBVZS_track1A_AR34.Name = "track1_AR34";_OBVZS_track1A_AR34.SetAttrs("width2,ColorBlack");
	  FormulaData _OBVZS_track2A_AR34 = IF(_OBVZS_A34==1,_OBVZS_track7,_OBVZS_track6); _OBVZS_track2A_AR34.Name = "track2_AR34";_OBVZS_track2A_AR34.SetAttrs("width2,ColorBlack");
	  FormulaData _OBVZS_AR34 = FILLRGN(_OBVZS_A34==1,_OBVZS_track1A_AR34,_OBVZS_track2A_AR34); _OBVZS_AR34.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN34 = FILLRGN(_OBVZS_A34==0,_OBVZS_track1A_AR34,_OBVZS_track2A_AR34); _OBVZS_ARN34.SetAttrs("ExpandLR,Brush#70800000");
	
      FormulaData _OBVZS_track1A_AR55 = IF(_OBVZS_A55==1,_OBVZS_track7,_OBVZS_track8); _OBVZS_track1A_AR55.Name = "track1_AR55"; _OBVZS_track1A_AR55.SetAttrs("Width2,ColorBlack");
      FormulaData _OBVZS_track2A_AR55 = IF(_OBVZS_A55==1,_OBVZS_track8,_OBVZS_track7); _OBVZS_track2A_AR55.Name = "track2_AR55"; _OBVZS_track2A_AR55.SetAttrs("width2,ColorBlack");
	  FormulaData _OBVZS_AR55 = FILLRGN(_OBVZS_A55==1,_OBVZS_track1A_AR55,_OBVZS_track2A_AR55); _OBVZS_AR55.SetAttrs("ExpandLR,Brush#70008000");
	  FormulaData _OBVZS_ARN55 = FILLRGN(_OBVZS_A55==0,_OBVZS_track1A_AR55,_OBVZS_track2A_AR55);_OBVZS_ARN55.SetAttrs("ExpandLR,Brush#70800000");
//叠加背景
    SETTEXTVISIBLE(_OBVZS_track1A_AR3,false);SETTEXTVISIBLE(_OBVZS_track2A_AR3,false);
    // With the call on the line above, text display is turned off for all fourteen strip-edge
    // series; the fills, Total and TotalA are not touched.
    SETTEXTVISIBLE(_OBVZS_track1A_AR5,false);SETTEXTVISIBLE(_OBVZS_track2A_AR5,false);
	SETTEXTVISIBLE(_OBVZS_track1A_AR8,false);SETTEXTVISIBLE(_OBVZS_track2A_AR8,false);
	SETTEXTVISIBLE(_OBVZS_track1A_AR13,false);SETTEXTVISIBLE(_OBVZS_track2A_AR13,false);
	SETTEXTVISIBLE(_OBVZS_track1A_AR21,false);SETTEXTVISIBLE(_OBVZS_track2A_AR21,false);
	SETTEXTVISIBLE(_OBVZS_track1A_AR34,false);SETTEXTVISIBLE(_OBVZS_track2A_AR34,false);
	SETTEXTVISIBLE(_OBVZS_track1A_AR55,false);SETTEXTVISIBLE(_OBVZS_track2A_AR55,false);
	
	
 


	  // The package holds 30 series: Total and TotalA, then for each period in ascending order its
	  // two edges, its flag-1 fill and its flag-0 fill. The signed-volume series, its averages,
	  // the eight bands and the flags are left out, so they serve only as inputs.
	  return new FormulaPackage(new FormulaData[] { _OBVZS_AV, _OBVZS_AVA, _OBVZS_track1A_AR3, _OBVZS_track2A_AR3, _OBVZS_AR3, 
	  _OBVZS_ARN3, _OBVZS_track1A_AR5, _OBVZS_track2A_AR5, _OBVZS_AR5,
	  _OBVZS_ARN5, _OBVZS_track1A_AR8, _OBVZS_track2A_AR8, _OBVZS_AR8, _OBVZS_ARN8,
	  _OBVZS_track1A_AR13, _OBVZS_track2A_AR13, _OBVZS_AR13, _OBVZS_ARN13, 
	  _OBVZS_track1A_AR21, _OBVZS_track2A_AR21, _OBVZS_AR21, _OBVZS_ARN21,
	  _OBVZS_track1A_AR34, _OBVZS_track2A_AR34, _OBVZS_AR34, _OBVZS_ARN34,
	  _OBVZS_track1A_AR55, _OBVZS_track2A_AR55, _OBVZS_AR55, _OBVZS_ARN55 }, "");
        }

  
	  /// <summary>
	  /// Display name given to the host; Description below returns an empty string.
	  /// </summary>
	  public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
	}
 }
