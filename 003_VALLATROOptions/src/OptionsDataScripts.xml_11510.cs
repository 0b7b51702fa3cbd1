/*
 * Compares the expected move to the next expiration with the move that actually happened. IV, DTE,
 * MARK and the EM_UP/EM_DN band are built the same way as in the next-expiration expected-move
 * script. DTE is then converted to a bar count, which drives both the AM offset and the
 * VALUEWHENLASTSAME sampling of the *LAST series. IV is also ranked over a 252-bar lookback.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class EMNEXT_VS_AM:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	public EMNEXT_VS_AM()  
        {	
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        var IV1 = ER_EXTRA_DATA("IVN1") / 100 ; IV1.Name = "IV1";
        var IV2 = ER_EXTRA_DATA("IVN2") / 100 ; IV2.Name = "IV2";
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTE1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTE2";
        var MARK = ER_EXTRA_DATA("UNDERLYING_MARK") ; MARK.Name = "MARK"; MARK.SetAttrs("norender");
        var IV = IF(DTE1 == 0, IV2, IV1) ; IV.Name = "IV"; IV.SetAttrs("norender");
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE"; DTE.SetAttrs("norender");
        // PCTRANK and PCTRANKRANGE both look back over 252 bars of IV, which is about a year of
        // daily bars.
        var IVRANKPCT = PCTRANK(IV,252); IVRANKPCT.Name ="IVRANKPCT";IVRANKPCT.SetAttrs("norender");
        var IVRANKRANGE = PCTRANKRANGE(IV,252); IVRANKRANGE.Name ="IVRANKRANGE";IVRANKRANGE.SetAttrs("norender");
        FormulaData DAYSINYEAR = 365 ; DAYSINYEAR.Name = "DAYSINYEAR";
        var TF = SQRT(DTE/ DAYSINYEAR);  TF.Name="TF";
        var EM_UP = MARK*(EXP(IV*TF)-1 ); EM_UP.Name = "EM_UP" ; EM_UP.SetAttrs( "colorblue");
        var EM_DN = MARK*(EXP(-IV*TF)-1 ); EM_DN.Name = "EM_DN" ; EM_DN.SetAttrs( "colorblue");
        // BTE turns DTE, which the 365-day year fraction treats as calendar days, into a bar
        // offset. REFV and every VALUEWHENLASTSAME call below use it.
        var BTE = DAYSTOBARS(DTE);BTE.Name = "BTE";
        // AM is the mark at offset -BTE minus today's mark. REF elsewhere in these scripts uses
        // positive offsets for earlier bars, so this negative offset points toward the expiration
        // bar.
        var AM = REFV(MARK,-BTE) - MARK;AM.Name = "AM";AM.SetAttrs("colorgreen");
        
        // All six LAST series pass the same BTE as the second argument. They are therefore sampled
        // under one condition and stay aligned with each other, including DATELAST, which records
        // the date of the sampled bar.
        var IVLAST = VALUEWHENLASTSAME(IV,BTE); IVLAST.Name = "IVLAST";IVLAST.SetAttrs("norender");
        var MARKLAST= VALUEWHENLASTSAME(MARK,BTE);MARKLAST.Name = "MARKLAST"; MARKLAST.SetAttrs("norender");
        var EM_UPLAST = VALUEWHENLASTSAME(EM_UP,BTE); EM_UPLAST.Name ="EM_UPLAST" ;EM_UPLAST.SetAttrs("norender");
        var EM_DNLAST = VALUEWHENLASTSAME(EM_DN,BTE); EM_DNLAST.Name ="EM_DNLAST" ;EM_DNLAST.SetAttrs("norender");
        var AMLAST = VALUEWHENLASTSAME(AM,BTE); AMLAST.Name ="AMLAST"; AMLAST.SetAttrs("norender");
        var DATELAST = VALUEWHENLASTSAME(DATE,BTE); DATELAST.Name ="DATELAST"; DATELAST.SetAttrs("norender");
        // The markers are the same as in the plain expected-move script: triangles on the zero
        // line wherever DTE equals 1.
        var COND = DTE == 1 ; COND.Name = "COND";
        FormulaData ZEROLINE = 0 ; ZEROLINE.Name = "ZEROLINE";
        var SHP1 = DRAWSHAPE(COND,SERIES(0),1,true,0,"TRIANGLEUP",1,"#50FF0000","#50FF0000");
        var SHP2 = DRAWSHAPE(COND,SERIES(0),1,false,0,"TRIANGLEDN",1,"#50FF0000","#50FF0000");
        SETTEXTVISIBLE( ZEROLINE,false);
		return new FormulaPackage(
							     
										new FormulaData[] {
										    MARK,IV,DTE,IVRANKPCT,IVRANKRANGE,EM_UP,EM_DN,AM,IVLAST,MARKLAST,EM_UPLAST,EM_DNLAST,AMLAST,DATELAST, ZEROLINE,SHP1,SHP2}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Expected Move at next options expiration vs actual move";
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
