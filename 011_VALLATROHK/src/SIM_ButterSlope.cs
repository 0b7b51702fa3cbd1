/*
 * Smooths the bar midpoint (open plus close, halved) with a two-pole Butterworth filter over N
 * bars, then flags each bar where the filtered line is above or below its previous value. A flag
 * turning on becomes a buy or sell event priced at a copy of the close, and the four series are
 * tagged and returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	[ScriptEvents(HasEntryEvents = true, HasExitEvents = true)]
	public class SIM_ButterSlope: FormulaBase
	{
		public SIM_ButterSlope() : base()
		{
			// Registers N with default 10 and range 0 to 100.
			AddParam("N", "10", "0", "100", "", FormulaParamType.FIXED);
		}

		public double N;

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			var RawData = BUTTERWORTHFILTER_2POLE((O + C) / 2, N);
			RawData.Name = "BWF";
			// A flat bar scores 0 in both flags.
			var RisingTriggerLine = IF(RawData > REF(RawData, 1), 1, 0);
			RisingTriggerLine.Name = "Rising";
			var FallingTriggerLine = IF(RawData < REF(RawData, 1), 1, 0);
			FallingTriggerLine.Name = "Falling";
			
			// Crossing 0.5 fires only on the bar where the flag switches from 0 to 1, not on every
			// rising bar.
			var LongEntryEvent = CROSS(RisingTriggerLine, 0.5);
			LongEntryEvent.Name = "Buy";
			var LongEntryPrice = C.CLONE;
			LongEntryPrice.Name = "BuyPrice";
			
			var LongExitEvent = CROSS(FallingTriggerLine, 0.5);
			LongExitEvent.Name = "Sell";
			var LongExitPrice = C.CLONE;
			LongExitPrice.Name = "SellPrice";
			
			// attach (set attr to the data)
			// "LongEntryEvent", "LongEntryPrice", "LongExitEvent", "LongExitPrice"
			SETATTR(LongEntryEvent, "LongEntryEvent");
			SETATTR(LongEntryPrice, "LongEntryPrice");
			SETATTR(LongExitEvent, "LongExitEvent");
			SETATTR(LongExitPrice, "LongExitPrice");
			
			
			return new FormulaPackage(new FormulaData[] {LongEntryEvent, LongEntryPrice, LongExitEvent, LongExitPrice}, "");
		}

		public override string LongName => "";

		public override string Description => "";
	}
}
