/*
 * Builds a single event series from a chosen price for the HK category. Twelve EMAs of that price,
 * in three groups of four, are each reduced to their change over a group lookback, scaled by the
 * EMA length and passed through ATAN. Each group's four angles are then blended into one line: DT,
 * WT or MT. DT is wrapped in a 34-bar band of its mean plus or minus 1.3185 standard deviations,
 * and the event marks where DT breaks above the upper band. All work happens in Run, which sets
 * DataProvider before any price is read and hands back only the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_ATAN_w_3_MTF_DTXAUZ : FormulaBase
	{

		/// <summary>
		/// The twelve N lengths feed the EMAs in order: N1 to N4 make the D group, N5 to N8 the W
		/// group and N9 to N12 the M group. Each length also divides its own EMA change before the
		/// angle is taken.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		/// <summary>
		/// RB, RB2 and RB3 are the bar lookbacks for the D, W and M groups' EMA changes, by default
		/// 1, 5 and 20.
		/// </summary>
		public double RB;
		public double RB2;
		public double RB3;
		/// <summary>
		/// Picks the price source in Run. The values 1 to 7 select a specific price, and any other
		/// value falls through to the four-price average.
		/// </summary>
		public double TYPE1;

		public HK_4_EMA_ATAN_w_3_MTF_DTXAUZ()
		{
			AddParam("N1","3","2","100","");
			AddParam("N10","120","20","1000","");
			AddParam("N11","180","22","1100","");
			AddParam("N12","240","24","1200","");
			AddParam("N2","6","4","200","");
			AddParam("N3","9","6","300","");
			AddParam("N4","12","8","400","");
			AddParam("N5","15","10","500","");
			AddParam("N6","30","12","600","");
			AddParam("N7","45","14","700","");
			AddParam("N8","60","16","800","");
			AddParam("N9","60","18","900","");
			AddParam("RB","1","1","20","");
			AddParam("RB2","5","1","30","");
			AddParam("RB3","20","1","40","");
			AddParam("Type1","5","1","8","");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return "";} }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the IF chain, because OPEN, HIGH, LOW and CLOSE are price series read
			// after this point.
			DataProvider = DP;
			// With the default 5, Price is (OPEN+CLOSE)/2, so an open of 100 and a close of 102
			// give 101. The value 8 reaches the last branch, (OPEN+HIGH+LOW+CLOSE)/4.
			FormulaData Price1 = IF( TYPE1 == 1, OPEN, IF( TYPE1 == 2, HIGH, IF( TYPE1 == 3, LOW, IF( TYPE1 == 4, CLOSE, IF( TYPE1 == 5, (OPEN+CLOSE)/2, IF( TYPE1 == 6, (HIGH+LOW)/2, IF( TYPE1 == 7, (HIGH+LOW+CLOSE)/3, (OPEN+HIGH+LOW+CLOSE)/4)))))));
			Price1.Name="Price";
			// Change in the N1 EMA over RB bars. With RB 1, an EMA moving from 100.0 to 100.6
			// gives D1 = 0.6.
			FormulaData D1 = EMA( Price1 , N1) - REF(EMA( Price1 , N1), RB);
			D1.Name="D1";
			FormulaData D2 = EMA( Price1 , N2) - REF(EMA( Price1 , N2), RB);
			D2.Name="D2";
			FormulaData D3 = EMA( Price1 , N3) - REF(EMA( Price1 , N3), RB);
			D3.Name="D3";
			FormulaData D4 = EMA( Price1 , N4) - REF(EMA( Price1 , N4), RB);
			D4.Name="D4";
			FormulaData W1 = EMA( Price1 , N5) - REF(EMA( Price1 , N5), RB2);
			W1.Name="W1";
			FormulaData W2 = EMA( Price1 , N6) - REF(EMA( Price1 , N6), RB2);
			W2.Name="W2";
			FormulaData W3 = EMA( Price1 , N7) - REF(EMA( Price1 , N7), RB2);
			W3.Name="W3";
			FormulaData W4 = EMA( Price1 , N8) - REF(EMA( Price1 , N8), RB2);
			W4.Name="W4";
			FormulaData M1 = EMA( Price1 , N9) - REF(EMA( Price1 , N9), RB3);
			M1.Name="M1";
			FormulaData M2 = EMA( Price1 , N10) - REF(EMA( Price1 , N10), RB3);
			M2.Name="M2";
			FormulaData M3 = EMA( Price1 , N11) - REF(EMA( Price1 , N11), RB3);
			M3.Name="M3";
			FormulaData M4 = EMA( Price1 , N12) - REF(EMA( Price1 , N12), RB3);
			M4.Name="M4";
			// Dividing by the EMA length normalises the slope, so N1 3 and D1 0.6 give ATAN(0.2).
			// ATAN is bounded by ±π/2, and scaling by 180/6.283185307 (180 over 2π) keeps each
			// angle within ±45.
			FormulaData D1A = ATAN( D1 / N1) * 180 / 6.283185307;
			D1A.Name="D1A";
			FormulaData D2A = ATAN( D2 / N2) * 180 / 6.283185307;
			D2A.Name="D2A";
			FormulaData D3A = ATAN( D3 / N3) * 180 / 6.283185307;
			D3A.Name="D3A";
			FormulaData D4A = ATAN( D4 / N4) * 180 / 6.283185307;
			D4A.Name="D4A";
			FormulaData W1A = ATAN( W1 / N5) * 180 / 6.283185307;
			W1A.Name="W1A";
			FormulaData W2A = ATAN( W2 / N6) * 180 / 6.283185307;
			W2A.Name="W2A";
			FormulaData W3A = ATAN( W3 / N7) * 180 / 6.283185307;
			W3A.Name="W3A";
			FormulaData W4A = ATAN( W4 / N8) * 180 / 6.283185307;
			W4A.Name="W4A";
			FormulaData M1A = ATAN( M1 / N9) * 180 / 6.283185307;
			M1A.Name="M1A";
			FormulaData M2A = ATAN( M2 / N10) * 180 / 6.283185307;
			M2A.Name="M2A";
			FormulaData M3A = ATAN( M3 / N11) * 180 / 6.283185307;
			M3A.Name="M3A";
			FormulaData M4A = ATAN( M4 / N12) * 180 / 6.283185307;
			M4A.Name="M4A";
			// Weights 1 to 4 sum to 10, so longer EMAs count more. Angles of 10, 10, 10, 10 give a
			// DT of 10, while 0, 0, 0, 10 give 4.
			FormulaData DT = ( D1A + 2 * D2A + 3 * D3A + 4 * D4A ) / 10;
			DT.Name="DT";
			DT.SetAttrs("Width2,ColorBlue");
			FormulaData WT = ( W1A + 2 * W2A + 3 * W3A + 4 * W4A ) / 10;
			WT.Name="WT";
			WT.SetAttrs("Width2,ColorRed");
			FormulaData MT = ( M1A + 2 * M2A + 3 * M3A + 4 * M4A ) / 10;
			MT.Name="MT";
			MT.SetAttrs("Width2,ColorBlack");
			// Per-bar maximum and minimum of DT and WT. MX2 and MN2 below extend this to MT by
			// nesting a second MAX or MIN.
			FormulaData MX = MAX( new FormulaData[]{DT ,WT} );
			MX.Name="MX";
			FormulaData MN = MIN( new FormulaData[]{DT ,WT} );
			MN.Name="MN";
			FormulaData MX2 = MAX( new FormulaData[]{DT ,MAX( new FormulaData[]{WT ,MT} )} );
			MX2.Name="MX2";
			FormulaData MN2 = MIN( new FormulaData[]{DT ,MIN( new FormulaData[]{WT ,MT} )} );
			MN2.Name="MN2";
			// Upper band: the 34-bar mean of DT plus 1.3185 times its 34-bar standard deviation.
			// LZ subtracts the same amount, so the two bands sit symmetrically about the mean.
			FormulaData UZ = MA( DT , 34.000) + 1.3185 * STD(  DT , 34.000);
			UZ.Name="UZ";
			UZ.SetAttrs("width2,ColorBlack");
			FormulaData LZ = MA( DT , 34.000) - 1.3185 * STD(  DT , 34.000);
			LZ.Name="LZ";
			LZ.SetAttrs("width2,ColorBlack");
			// The signal fires on the bar where DT moves from below UZ to above it, which is a
			// break up through the upper band.
			FormulaData Event = CROSSABOVE( DT , UZ );
			Event.Name="Event";
			Event.SetAttrs("width2,ColorBlack");
			// Only Event is placed in the package, so it is the one series handed back to the
			// caller.
			return new FormulaPackage(new FormulaData[]{Event},"");
		}

	}
}
