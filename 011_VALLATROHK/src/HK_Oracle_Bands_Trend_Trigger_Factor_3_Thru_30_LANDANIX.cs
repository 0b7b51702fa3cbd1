/*
 * Builds a trigger series that fires when a 0-to-100 agreement score, made from ten ttf readings,
 * crosses above its own three-bar moving average. Run binds the data provider, forms a bp and sp
 * pair for each window from 3 to 30 in steps of 3, turns each pair into a ttf percentage and then
 * a 1 or 0 flag, and scales the count of set flags into the score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_LANDANIX() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// This must come first, because H, L and every formula call below read from this
			// provider.
			base.DataProvider = DP;

			// bp takes HHV of H over the window against LLV of L shifted back by the same length
			// with REF; sp swaps which side is shifted.
			var bp5 = HHV(H, 3) - REF(LLV(L, 3), 3);
			bp5.Name = "bp5";
			var sp5 = REF(HHV(H, 3), 3) - LLV(L, 3);
			sp5.Name = "sp5";
			// ttf is the bp minus sp gap as a percentage of their mean: bp 6 and sp 2 give 4 / 4 *
			// 100 = 100, and the reverse gives -100.
			var ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5))) * 100;
			ttf5.Name = "ttf5";

			// The later blocks repeat the formula with windows 6 to 30; the name suffixes 10 to 50
			// are not the window lengths.
			var bp10 = HHV(H, 6) - REF(LLV(L, 6), 6);
			bp10.Name = "bp10";
			var sp10 = REF(HHV(H, 6), 6) - LLV(L, 6);
			sp10.Name = "sp10";
			var ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10))) * 100;
			ttf10.Name = "ttf10";

			var bp15 = HHV(H, 9) - REF(LLV(L, 9), 9);
			bp15.Name = "bp15";
			var sp15 = REF(HHV(H, 9), 9) - LLV(L, 9);
			sp15.Name = "sp15";
			var ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15))) * 100;
			ttf15.Name = "ttf15";

			var bp20 = HHV(H, 12) - REF(LLV(L, 12), 12);
			bp20.Name = "bp20";
			var sp20 = REF(HHV(H, 12), 12) - LLV(L, 12);
			sp20.Name = "sp20";
			var ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20))) * 100;
			ttf20.Name = "ttf20";

			var bp25 = HHV(H, 15) - REF(LLV(L, 15), 15);
			bp25.Name = "bp25";
			var sp25 = REF(HHV(H, 15), 15) - LLV(L, 15);
			sp25.Name = "sp25";
			var ttf25 = ((bp25 - sp25) / (0.5 * (bp25 + sp25))) * 100;
			ttf25.Name = "ttf25";

			var bp30 = HHV(H, 18) - REF(LLV(L, 18), 18);
			bp30.Name = "bp30";
			var sp30 = REF(HHV(H, 18), 18) - LLV(L, 18);
			sp30.Name = "sp30";
			var ttf30 = ((bp30 - sp30) / (0.5 * (bp30 + sp30))) * 100;
			ttf30.Name = "ttf30";

			var bp35 = HHV(H, 21) - REF(LLV(L, 21), 21);
			bp35.Name = "bp35";
			var sp35 = REF(HHV(H, 21), 21) - LLV(L, 21);
			sp35.Name = "sp35";
			var ttf35 = ((bp35 - sp35) / (0.5 * (bp35 + sp35))) * 100;
			ttf35.Name = "ttf35";

			var bp40 = HHV(H, 24) - REF(LLV(L, 24), 24);
			bp40.Name = "bp40";
			var sp40 = REF(HHV(H, 24), 24) - LLV(L, 24);
			sp40.Name = "sp40";
			var ttf40 = ((bp40 - sp40) / (0.5 * (bp40 + sp40))) * 100;
			ttf40.Name = "ttf40";

			var bp45 = HHV(H, 27) - REF(LLV(L, 27), 27);
			bp45.Name = "bp45";
			var sp45 = REF(HHV(H, 27), 27) - LLV(L, 27);
			sp45.Name = "sp45";
			var ttf45 = ((bp45 - sp45) / (0.5 * (bp45 + sp45))) * 100;
			ttf45.Name = "ttf45";

			var bp50 = HHV(H, 30) - REF(LLV(L, 30), 30);
			bp50.Name = "bp50";
			var sp50 = REF(HHV(H, 30), 30) - LLV(L, 30);
			sp50.Name = "sp50";
			var ttf50 = ((bp50 - sp50) / (0.5 * (bp50 + sp50))) * 100;
			ttf50.Name = "ttf50";

			// A flag is 1 when its ttf is zero or positive, so bp equal to sp counts the same as a
			// positive reading.
			var A5 = IF(ttf5 >= 0d, 1d, 0d);
			A5.Name = "A5";
			var A10 = IF(ttf10 >= 0d, 1d, 0d);
			A10.Name = "A10";
			var A15 = IF(ttf15 >= 0d, 1d, 0d);
			A15.Name = "A15";
			var A20 = IF(ttf20 >= 0d, 1d, 0d);
			A20.Name = "A20";
			var A25 = IF(ttf25 >= 0d, 1d, 0d);
			A25.Name = "A25";
			var A30 = IF(ttf30 >= 0d, 1d, 0d);
			A30.Name = "A30";
			var A35 = IF(ttf35 >= 0d, 1d, 0d);
			A35.Name = "A35";
			var A40 = IF(ttf40 >= 0d, 1d, 0d);
			A40.Name = "A40";
			var A45 = IF(ttf45 >= 0d, 1d, 0d);
			A45.Name = "A45";
			var A50 = IF(ttf50 >= 0d, 1d, 0d);
			A50.Name = "A50";

			// Ten 0/1 flags sum to 0..10, so Total runs from 0 to 100 in steps of 10; seven
			// non-negative ttf values give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Averaging three of those steps can land between them, for example 70, 80 and 80
			// average to about 76.7.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			var Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Only the crossing series is handed back; Total and TotalA serve as its inputs.
			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName { get; } = "Event";

		public override string Description { get; } = "";
	}
}
