/*
 * Turns price bars into one event series that is true on bars where a multi-cycle oscillator
 * starts rising at or above 50 straight after a bar below 50. Five window lengths place the close
 * in its range, renormalize that result, and blend it into OST. OST's level and bar-to-bar change
 * give four 0/1 flags, and the last of these is combined with the previous bar's bearish flags.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategoryAttribute(@"HK")]
	public class HK_Cycles_5_8_13_21_34_BullRise_XA0 : FormulaBase {
		public HK_Cycles_5_8_13_21_34_BullRise_XA0() {}

		public override FormulaPackage Run(IDataProvider DP) {
			// Every series call below depends on this provider, so it is assigned first.
			DataProvider = DP;
			// The close's position in the 5-bar range is smoothed by a 3-bar EMA. A zero-width
			// range uses 1 as the divisor.
			FormulaData P0 = EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
                        P0.Name="P0";

			FormulaData P1 = EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3);
                        P1.Name="P1";

			FormulaData P2 = EMA((C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3);
                        P2.Name="P2";

			FormulaData P3 = EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);
                        P3.Name="P3";

			FormulaData P4 = EMA((C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);
                        P4.Name="P4";

			FormulaData A0 = EMA((P0-LLV(P0,5))/(HHV(P0,5)-LLV(P0,5)),3);
                        A0.Name="A0";

			FormulaData A1 = EMA((P1-LLV(P1,8))/(HHV(P1,8)-LLV(P1,8)),3);
                        A1.Name="A1";

			FormulaData A2 = EMA((P2-LLV(P2,13))/(HHV(P2,13)-LLV(P2,13)),3);
                        A2.Name="A2";

			FormulaData A3 = EMA((P3-LLV(P3,21))/(HHV(P3,21)-LLV(P3,21)),3);
                        A3.Name="A3";

			FormulaData A4 = EMA((P4-LLV(P4,34))/(HHV(P4,34)-LLV(P4,34)),3);
                        A4.Name="A4";

			// Weights 1 to 5 over their sum of 15 form a weighted mean. Two 2-bar averages smooth
			// it, and the result is scaled by 100.
			FormulaData OST = MA(MA((A0+A1*2.0+A2*3.0+A3*4.0+A4*5.0)/15.0,2),2)*100;
                        OST.Name="OST";

			FormulaData Con1 = OST>=50;
                        Con1.Name = "Con1";

			FormulaData Con2 = OST<50;
                        Con2.Name = "Con2";

			FormulaData Con3 = OST>REF(OST,1);
                        Con3.Name = "Con3";

			// If OST equals the prior bar, both this flag and Con3 stay false, so no Bull or Bear
			// flag is set.
			FormulaData Con4 = OST<REF(OST,1);
                        Con4.Name = "Con4";

			FormulaData BullRise = IF(Con1&Con3,1,0);
                        BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");

			FormulaData BullFall = IF(Con1&Con4,1,0);
                        BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");

			FormulaData BearFall = IF(Con2&Con4,1,0);
                        BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");

			FormulaData BearRise = IF(Con2&Con3,1,0);
                        BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

			FormulaData Signal = MA(OST,2);
                        Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

			FormulaData UZ = MA(OST,34)+1.3185*STD(OST,34);
                        UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");

			FormulaData LZ = MA(OST,34)-1.3185*STD(OST,34);
                        LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// The previous bar must carry BearFall or BearRise, meaning OST was below 50 and
			// changed. For example, prior OST at 48 and current OST at 53, rising, qualifies. A
			// prior bar with OST at exactly its earlier value does not.
			FormulaData FML_Result = CROSS(BullRise,0.5) & (REF(BearFall,1)>0 | REF(BearRise,1)>0);
                        FML_Result.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{FML_Result},string.Empty);
		}

		/// <summary>
		/// The formula's name is the same as its single output series.
		/// </summary>
		public override string LongName {
			get { return "Event"; }
		}

		public override string Description {
			get { return string.Empty; }
		}
	}
}
