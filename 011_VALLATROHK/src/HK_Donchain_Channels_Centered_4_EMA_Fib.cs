/*
 * Builds a chart overlay from one selectable price series in two parts. First, four EMAs of
 * increasing length are each compared with a copy of themselves taken RB bars earlier, with
 * shading where each one rose or fell and where neighbouring pairs separate. Second, a set of
 * bands is centred on the longest EMA, offset by the high-low range of the N4 bars before the
 * current one times fixed ratios. Run assigns DataProvider before it builds any series. The result
 * array holds the EMAs, their lagged copies, the fills, six band lines and five band zones, while
 * HL, LL, DIST, HF1 and LF1 serve only as intermediates.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	[UserCategory("HK")]
	public class HK_Donchain_Channels_Centered_4_EMA_Fib: FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// Lag in bars between each EMA and its copy; at 0 the copy equals the EMA, so MX equals MN
		/// and the rising and falling fills never apply.
		/// </summary>
		public double RB;
		/// <summary>
		/// Price selector: 1 open, 2 high, 3 low, 4 close, 5 (O+C)/2, 6 (H+L)/2, 7 (H+L+C)/3, and
		/// any other value, 8 included, the average of all four.
		/// </summary>
		public double TYPE1;
		//===============================
		public HK_Donchain_Channels_Centered_4_EMA_Fib():base()
		{
			this.AddParam("N1", "4", "0", "1000", "");
			this.AddParam("N2", "17", "0", "1000", "");
			this.AddParam("N3", "34", "0", "1000", "");
			this.AddParam("N4", "68", "0", "1000", "");
			this.AddParam("RB", "1", "0", "20", "");
			this.AddParam("Type1", "5", "1", "8", "");
		}
		//===============================
		public override FormulaPackage Run(IDataProvider DP) 
		{
			DataProvider = DP;
			//===============================
			var PRICE = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE)/2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE)/3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			// With TYPE1 at its default of 5, a bar with open 10 and close 12 gives a price of 11.
			PRICE.Name = "Price";
			//===============================
			var EM1	= EMA(PRICE, N1);
			EM1.Name = "EM1";
			EM1.SetAttrs("Width2,Color,Blue");
			// RF1 is EM1 as it stood RB bars earlier, and MX1 and MN1 keep the higher and lower of
			// the two on each bar, forming the edges of the first slope band.
			var RF1 = REF(EM1, RB);
			RF1.Name = "EM1R";
			RF1.SetAttrs("Width2,ColorRed");
			var MX1	= MAX(EM1, RF1);
			MX1.Name = "MX1";
			var MN1	= MIN(EM1, RF1);
			MN1.Name = "MN1";
			//===============================
			var EM2	= EMA(PRICE, N2);
			EM2.Name = "EM2";
			EM2.SetAttrs("Width2,Color,Blue");
			var RF2 = REF(EM2, RB);
			RF2.Name = "EM2R";
			RF2.SetAttrs("Width2,ColorRed");
			var MX2	= MAX(EM2, RF2);
			MX2.Name = "MX2";
			var MN2	= MIN(EM2, RF2);
			MN2.Name = "MN2";
			//===============================
			var EM3	= EMA(PRICE, N3);
			EM3.Name = "EM3";
			EM3.SetAttrs("Width2,Color,Blue");
			var RF3 = REF(EM3, RB);
			RF3.Name = "EM3R";
			RF3.SetAttrs("Width2,ColorRed");
			var MX3	= MAX(EM3, RF3);
			MX3.Name = "MX3";
			var MN3	= MIN(EM3, RF3);
			MN3.Name = "MN3";
			//===============================
			var EM4	= EMA(PRICE, N4);
			EM4.Name = "EM4";
			EM4.SetAttrs("Width2,Color,Blue");
			var RF4 = REF(EM4, RB);
			RF4.Name = "EM4R";
			RF4.SetAttrs("Width2,ColorRed");
			var MX4	= MAX(EM4, RF4);
			MX4.Name = "MX4";
			var MN4	= MIN(EM4, RF4);
			MN4.Name = "MN4";
			//===============================
			SETTEXTVISIBLE(RF1, false);
			SETTEXTVISIBLE(RF2, false);
			SETTEXTVISIBLE(RF3, false);
			SETTEXTVISIBLE(RF4, false);
			//===============================
			var OL1	= FILLRGN(EM1 > RF1, EM1, RF1);
			OL1.SetAttrs("Brush#800000FF");
			var OU1	= FILLRGN(RF1 > EM1, EM1, RF1);
			OU1.SetAttrs("Brush#80FF0000");
			var OL2	= FILLRGN(EM2 > RF2, EM2, RF2);
			OL2.SetAttrs("Brush#600000FF");
			var OU2	= FILLRGN(RF2 > EM2, EM2, RF2);
			OU2.SetAttrs("Brush#60FF0000");
			var OL3	= FILLRGN(EM3 > RF3, EM3, RF3);
			OL3.SetAttrs("Brush#400000FF");
			var OU3	= FILLRGN(RF3 > EM3, EM3, RF3);
			OU3.SetAttrs("Brush#40FF0000");
			var OL4	= FILLRGN(EM4 > RF4, EM4, RF4);
			OL4.SetAttrs("Brush#200000FF");
			var OU4	= FILLRGN(RF4 > EM4, EM4, RF4);
			OU4.SetAttrs("Brush#20FF0000");
			// Shades from the lower edge of the shorter EMA's band to the upper edge of the next
			// longer one where the shorter band lies wholly above it.
			var UT1	= FILLRGN(MN1 > MX2, MN1, MX2);
			UT1.SetAttrs("Brush#3000FF00");
			var UB1	= FILLRGN(MN2 > MX1, MN1, MX2);
			UB1.SetAttrs("Brush#50008000");
			var UT2	= FILLRGN(MN2 > MX3, MN2, MX3);
			UT2.SetAttrs("Brush#30FA8072");
			var UB2	= FILLRGN(MN2 < MX3, MN2, MX3);
			UB2.SetAttrs("Brush#50FF0000");
			var UT3	= FILLRGN(MN3 > MX4, MN3, MX4);
			UT3.SetAttrs("Brush#3000FFFF");
			var UB3	= FILLRGN(MN3 < MX4, MN3, MX4);
			UB3.SetAttrs("Brush#504169E1");
			//===============================
			var HL	= HHV(REF(HIGH, 1), N4);
			HL.Name = "hl";
			HL.SetAttrs("Width2,ColorBlue");
			var LL	= LLV(REF(LOW, 1), N4);
			LL.Name = "ll";
			LL.SetAttrs("Width2,ColorBlue");
			var DIST = HL - LL;
			DIST.Name = "dist";
			//===============================
			var HAF	= EM4 + DIST * 0.618;
			HAF.Name = "HFPP";
			HAF.SetAttrs("colorBlack");
			var HFP = EM4 + DIST * 0.5;
			HFP.Name = "HFP";
			HFP.SetAttrs("colorBlack");
			var HF1	= EM4 + DIST * 0.264;
			HF1.Name = "hf";
			var HF2	= EM4 + DIST * 0.118;
			HF2.Name = "cfh";
			HF2.SetAttrs("colorBlack");
			var LF2	= EM4 - DIST * 0.118;
			LF2.Name = "cfl";
			LF2.SetAttrs("ColorBlack");
			var LF1	= EM4 - DIST * 0.264;
			LF1.Name = "lf";
			var LFP	= EM4 - DIST * 0.5;
			LFP.Name = "LFP";
			LFP.SetAttrs("ColorBlack");
			var LAF	= EM4 - DIST * 0.618;
			LAF.Name = "LFPP";
			LAF.SetAttrs("ColorBlack");
			//===============================
			var HASF	= FILLRGN(1, HFP, HAF);
			HASF.SetAttrs("ExtendLR,Brush#20FFA500");
			var HTPR	= FILLRGN(1, HF2, HF1);
			HTPR.SetAttrs("ExtendLR,Brush#20FFA500");
			var CAHA	= FILLRGN(1, HF2, LF2);
			CAHA.SetAttrs("ExtendLR,Brush#60B0C4DE");
			var CKBRSP  = FILLRGN(1, LF2, LF1);
			CKBRSP.SetAttrs("ExtendLR,Brush#20FFA500");
			var LATPR	= FILLRGN(1, LFP, LAF);
			LATPR.SetAttrs("ExtendLR,Brush#20FFA500");
			
			//===============================
			return new FormulaPackage(
				// Nominal data as array
				new FormulaData[] {EM1, RF1, EM2, RF2, EM3, RF3, EM4, RF4, OL1, OU1, OL2, OU2, OL3, OU3, OL4, OU4, UT1, UB1, UT2, UB2, UT3, UB3, HAF, HFP, HF2, LF2, LFP, LAF, HASF, HTPR, CAHA, CKBRSP, LATPR}
			);
		}
		//===============================
		public override string LongName
		{
			get 
			{
				// Name shown for the indicator.
				return "Centered Bands";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
		//===============================
	}
}
