/*
 * Simulates a short after a sharp run-up in liquid, volatile issues. A setup bar needs average
 * volume, price, a three-part RSI composite and 100-bar volatility all at or above thresholds. The
 * next bar enters if its high reaches a limit set a percentage above the setup close. The short is
 * covered at the close once the composite falls below an exit level. Four public fields hold the
 * thresholds, are registered as integer parameters in the constructor, and are read by Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	/// <summary>
	/// Edge specific attributes.
	/// </summary>
	[UserCategory("Trade Simulations")]
	[ScriptEvents(HasEntryEvents = true, HasExitEvents = true)]
	public class SIM_CRASH : FormulaBase
	{
		/// <summary>
		/// These four are the thresholds Run compares against; each is registered under the same
		/// name in the constructor.
		/// </summary>
		public double HVLEVEL;
		public double CRSILEVEL;
		public double LIMITLEVELPCT;
		public double CRSIEXITLEVEL;
		
		public SIM_CRASH() 
		{
			// Each parameter gets a default, a minimum and a maximum as strings. HVLEVEL is in
			// percent, so its default of 100 becomes 1.0 in HVCOND.
			AddParam("HVLEVEL","100","1","10000","",FormulaParamType.Integer);
			AddParam("CRSILEVEL","90","1","10000","",FormulaParamType.Integer);
			AddParam("LIMITLEVELPCT","5","1","10000","",FormulaParamType.Integer);
			AddParam("CRSIEXITLEVEL","30","0","10000","",FormulaParamType.Integer);
		}
	
		//return the formula package
		public override FormulaPackage Run(IDataProvider DP)
		{
			//set the DataProvider
			DataProvider = DP;
			//define local vars
			FormulaData VOLMA21,VABOVE1M,PRICECOND,RSI3,RSISTREAK,PRANK,CONNORSRSI,CRSICOND,HV100,HVCOND,LIMITLEVEL,SETUP,SHORTENTRY1,SHORTENTRYEVENT,SHORTENTRYPRICE,SHORTENTRYDATE,SHORTEXITEVENT,SHORTEXITPRICE,SHORTEXITDATE,ENVELOPE,HOLDSHORT,BSSHORTENTRY,BSSHORTEXIT,PCTCHG;
			
			// This is the one-bar fractional return: a close of 102 after 100 gives 0.02. It feeds
			// both the percent rank and the volatility.
			PCTCHG = (C-REF(C,1))/REF(C,1);
			PCTCHG.Name = "PCTCHG";
		
			//-----Indicator Formulas----------

			VOLMA21 = MA(V,21);
			VOLMA21.Name = "VOLMA21";
			VOLMA21.SetAttrs(" norender");
			
			// Requires a 21-bar average volume of at least 1,000,000.
			VABOVE1M = VOLMA21>=1000000;
			VABOVE1M.Name = "VABOVE1M";
			VABOVE1M.SetAttrs(" norender");
			
			PRICECOND = C>=5;
			PRICECOND.Name = "PRICECOND";
			PRICECOND.SetAttrs("norender");
			
			RSI3 = RSI(C,3);
			RSI3.Name = "RSI3";
			
			RSISTREAK = RSI(STREAK(C),2);
			RSISTREAK.Name = "RSISTREAK";
			
			PRANK = PCTRANK(PCTCHG,100);
			PRANK.Name = "PRANK";
			
			// This is the plain mean of the three readings: 80, 95 and 98 average 91, which passes
			// the default CRSILEVEL of 90.
			CONNORSRSI = (RSI3+RSISTREAK+PRANK)/3;
			CONNORSRSI.Name = "CONNORSRSI";
			CONNORSRSI.SetAttrs(" norender");
			
			CRSICOND = CONNORSRSI>=CRSILEVEL;
			CRSICOND.Name = "CRSICOND";
			CRSICOND.SetAttrs("norender");
			
			// Population deviation of 100 returns times the fixed 15.874: a deviation of 0.07
			// gives about 1.11, which passes the scaled default of 1.0.
			HV100 = STDP(PCTCHG,100)*15.874;
			HV100.Name = "HV100";
			HV100.SetAttrs(" norender");
			
			HVCOND = HV100>=HVLEVEL/100;
			HVCOND.Name = "HVCOND";
			HVCOND.SetAttrs(" norender");
			
			// With a close of 20 and the default 5 percent, the limit is 21.
			LIMITLEVEL = C*(1+LIMITLEVELPCT/100);
			LIMITLEVEL.Name = "LIMITLEVEL";
			LIMITLEVEL.SetAttrs("norender");
			
			SETUP = VABOVE1M&PRICECOND&CRSICOND&HVCOND;
			SETUP.Name = "SETUP";
			
			// Entry comes one bar after a setup: the prior bar must qualify, and today's high must
			// reach the limit built from that bar's close.
			SHORTENTRY1 = REF(SETUP,1)==1 & H>=REF(LIMITLEVEL,1);
			SHORTENTRY1.Name = "SHORTENTRY1";
			SHORTENTRY1.SetAttrs("norender");
			
			SHORTENTRYEVENT = REF(SHORTENTRY1,0);
			SHORTENTRYEVENT.Name = "SHORTENTRYEVENT";
			
			// The fill is the prior limit, or the open if the bar opens above it: a limit of 21
			// and an open of 21.40 fill at 21.40.
			SHORTENTRYPRICE = VALUEWHEN(MAX(REF(LIMITLEVEL,1),O),SHORTENTRYEVENT);
			SHORTENTRYPRICE.Name = "SHORTENTRYPRICE";
			SHORTENTRYPRICE.SetAttrs("norender");
			
			SHORTENTRYDATE = VALUEWHEN(DATE,SHORTENTRYEVENT);
			SHORTENTRYDATE.Name = "SHORTENTRYDATE";
			SHORTENTRYDATE.SetAttrs("norender");
			
			// Covers when the composite falls under the exit level, default 30; this is tested on
			// every bar, held or not.
			SHORTEXITEVENT = CONNORSRSI<CRSIEXITLEVEL;
			SHORTEXITEVENT.Name = "SHORTEXITEVENT";
			
			SHORTEXITPRICE = VALUEWHEN(C,SHORTEXITEVENT);
			SHORTEXITPRICE.Name = "SHORTEXITPRICE";
			SHORTEXITPRICE.SetAttrs(" norender");
			
			SHORTEXITDATE = VALUEWHEN(DATE,SHORTEXITEVENT);
			SHORTEXITDATE.Name = "SHORTEXITDATE";
			SHORTEXITDATE.SetAttrs("norender");
			
			// SHORTENTRY1 is equivalent to SHORTENTRYEVENT here, which is the same series shifted
			// by zero bars.
			ENVELOPE = SEQUENCE(SHORTENTRY1,SHORTEXITEVENT);
			ENVELOPE.Name = "ENVELOPE";
			ENVELOPE.SetAttrs("norender");
			
			// Excludes the exit bar itself, so HOLDSHORT marks only bars inside a trade.
			HOLDSHORT = ENVELOPE&NOT(SHORTEXITEVENT);
			HOLDSHORT.Name = "HOLDSHORT";
			
			// Counts bars since the latest entry and since the latest exit, each restarted only by
			// its own event.
			BSSHORTENTRY = BARSSINCE(SHORTENTRYEVENT);
			BSSHORTENTRY.Name = "BSSHORTENTRY";
			BSSHORTENTRY.SetAttrs("norender");
			
			BSSHORTEXIT = BARSSINCE(SHORTEXITEVENT);
			BSSHORTEXIT.Name = "BSSHORTEXIT";
			BSSHORTEXIT.SetAttrs("norender");
			
			
			//-----Performance Editor Indicators----------
			SETATTR(SHORTENTRYEVENT,"ShortEntryEvent");
			SETATTR(SHORTENTRYPRICE,"ShortEntryPrice");		
			SETATTR(SHORTEXITEVENT,"ShortExitEvent");					
			SETATTR(SHORTEXITPRICE,"ShortExitPrice");					

			return new FormulaPackage(new FormulaData[]{VOLMA21,VABOVE1M,PRICECOND,CONNORSRSI,CRSICOND,HV100,LIMITLEVEL,SETUP,SHORTENTRY1,SHORTENTRYEVENT,SHORTENTRYPRICE,SHORTENTRYDATE,SHORTEXITEVENT,SHORTEXITPRICE,SHORTEXITDATE,ENVELOPE,HOLDSHORT,BSSHORTENTRY,BSSHORTEXIT},"");
		}
		
		
		/// <summary>
		/// The long name of the EdgeScript.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "";
				
			}
			
		}
		
		/// <summary>
		/// The description of the EdgeScript.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
				
			}
			
		}
		
	}
	
}
