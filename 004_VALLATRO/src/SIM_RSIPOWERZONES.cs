/*
 * Simulates long trades on short-term RSI weakness inside a longer uptrend. A bar qualifies when
 * its close is above the 200-bar simple average and the 4-period RSI is below either the first or
 * the second entry level. The position exits when RSI rises above the exit level. Entries and
 * exits fill at the bar's close, and the prices and dates are held by VALUEWHEN. The three levels
 * are public fields that are registered as integer parameters in the constructor and read in Run.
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
	public class SIM_RSIPOWERZONES : FormulaBase
	{
		/// <summary>
		/// These levels are read in Run; with the defaults of 25 and 20, the second entry level is
		/// the deeper one.
		/// </summary>
		public double RSIENTRYLEVEL1;
		public double RSIENTRYLEVEL2;
		public double RSIEXITLEVEL;
		
		public SIM_RSIPOWERZONES() 
		{
			AddParam("RSIENTRYLEVEL1","25","1","10000","",FormulaParamType.Integer);
			AddParam("RSIENTRYLEVEL2","20","1","10000","",FormulaParamType.Integer);
			AddParam("RSIEXITLEVEL","55","1","10000","",FormulaParamType.Integer);
		}
		
		//return the formula package
		public override FormulaPackage Run(IDataProvider DP)
		{
			//set the DataProvider
			DataProvider = DP;

			//define local vars
			FormulaData SMAVAL,RSIVAL,CABOVE200,LONGENTRY1,LONGENTRY2,LONGEXITEVENT,ENVELOPE,LONGENTRYEVENT,LONGENTRY1DATE,LONGENTRY2DATE,LONGENTRY1PRICE,LONGENTRY2PRICE,LONGENTRYPRICE,LONGEXITPRICE,LONGEXITDATE,HOLDLONG,BSLONGENTRY1,BSLONGENTRY2,BSLONGEXIT;

			//-----Indicator Formulas----------
			SMAVAL = MA(C,200);
			SMAVAL.Name = "SMAVAL";
			SMAVAL.SetAttrs("norender");

			RSIVAL = RSI(C,4);
			RSIVAL.Name = "RSIVAL";
			RSIVAL.SetAttrs(" norender");

			//LONG ENTRY CONDITIONS
			CABOVE200 = C>SMAVAL;
			CABOVE200.Name = "CABOVE200";
			CABOVE200.SetAttrs(" norender");

			// With the defaults, a bar above the average with an RSI of 18 meets both this and
			// LONGENTRY2, while an RSI of 22 meets only this one.
			LONGENTRY1 = CABOVE200 & RSIVAL<RSIENTRYLEVEL1;
			LONGENTRY1.Name = "LONGENTRY1";
			LONGENTRY1.SetAttrs("norender");

			LONGENTRY2 = CABOVE200 & RSIVAL<RSIENTRYLEVEL2;
			LONGENTRY2.Name = "LONGENTRY2";

			// This fires when RSI rises above the exit level, 55 by default, on any bar whether a
			// position is held or not.
			LONGEXITEVENT = RSIVAL>RSIEXITLEVEL;
			LONGEXITEVENT.Name = "LONGEXITEVENT";

			ENVELOPE = SEQUENCE(LONGENTRY1,LONGENTRY2,LONGEXITEVENT);
			ENVELOPE.Name = "ENVELOPE";

			// Either level fires the tagged entry. With the defaults, every LONGENTRY2 bar is
			// already a LONGENTRY1 bar, so it adds no extra events.
			LONGENTRYEVENT = LONGENTRY1 | LONGENTRY2;
			LONGENTRYEVENT.Name = "LONGENTRYEVENT";
			
			LONGENTRY1DATE = VALUEWHEN(DATE,LONGENTRY1);
			LONGENTRY1DATE.Name = "LONGENTRY1DATE";
			LONGENTRY1DATE.SetAttrs("norender");

			LONGENTRY2DATE = VALUEWHEN(DATE,LONGENTRY2);
			LONGENTRY2DATE.Name = "LONGENTRY2DATE";
			LONGENTRY2DATE.SetAttrs("norender");

			LONGENTRY1PRICE = VALUEWHEN(C,LONGENTRY1);
			LONGENTRY1PRICE.Name = "LONGENTRY1PRICE";
			LONGENTRY1PRICE.SetAttrs("norender");

			LONGENTRY2PRICE = VALUEWHEN(C,LONGENTRY2);
			LONGENTRY2PRICE.Name = "LONGENTRY2PRICE";
			LONGENTRY2PRICE.SetAttrs("norender");

			// On a LONGENTRY1 bar, this uses that bar's close; otherwise it takes the held close
			// of the latest LONGENTRY2 bar. With the default levels, both branches give the same
			// close on entry bars.
			LONGENTRYPRICE = IF(LONGENTRY1,LONGENTRY1PRICE,LONGENTRY2PRICE);
			LONGENTRYPRICE.Name = "LONGENTRYPRICE";
			LONGENTRYPRICE.SetAttrs("norender");

			// The exit fills at the close of the latest exit bar, and that value is held on later
			// bars.
			LONGEXITPRICE = VALUEWHEN(C,LONGEXITEVENT);
			LONGEXITPRICE.Name = "LONGEXITPRICE";
			LONGEXITPRICE.SetAttrs("norender");


			LONGEXITDATE = VALUEWHEN(DATE,LONGEXITEVENT);
			LONGEXITDATE.Name = "LONGEXITDATE";
			LONGEXITDATE.SetAttrs("norender");

			// Removes the exit bar, so HOLDLONG marks only bars strictly inside the position.
			HOLDLONG = ENVELOPE&NOT(LONGEXITEVENT);
			HOLDLONG.Name = "HOLDLONG";
			HOLDLONG.SetAttrs("norender");
			
			// Bars since each entry level and since the latest exit, each restarted only by its
			// own event.
			BSLONGENTRY1 = BARSSINCE(LONGENTRY1);
			BSLONGENTRY1.Name = "BSLONGENTRY1";
			BSLONGENTRY1.SetAttrs("norender");
			
			BSLONGENTRY2 = BARSSINCE(LONGENTRY2);
			BSLONGENTRY2.Name = "BSLONGENTRY2";
			BSLONGENTRY2.SetAttrs("norender");

			BSLONGEXIT = BARSSINCE(LONGEXITEVENT);
			BSLONGEXIT.Name = "BSLONGEXIT";
			BSLONGEXIT.SetAttrs("norender");
			
			
			//-----Performance Editor Indicators----------
			SETATTR(LONGENTRYEVENT,"LongEntryEvent");
			SETATTR(LONGENTRYPRICE,"LongEntryPrice");		
			SETATTR(LONGEXITEVENT,"LongExitEvent");					
			SETATTR(LONGEXITPRICE,"LongExitPrice");					

			return new FormulaPackage(new FormulaData[]{SMAVAL,RSIVAL,CABOVE200,LONGENTRY1,LONGENTRY2,LONGEXITEVENT,ENVELOPE,LONGENTRYEVENT,LONGENTRY1DATE,LONGENTRY2DATE,LONGENTRY1PRICE,LONGENTRY2PRICE,LONGENTRYPRICE,LONGEXITPRICE,LONGEXITDATE,HOLDLONG,BSLONGENTRY1,BSLONGENTRY2,BSLONGEXIT},"");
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
