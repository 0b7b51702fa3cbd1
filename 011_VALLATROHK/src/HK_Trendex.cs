/*
 * Builds a momentum oscillator. The percentage changes of the close over N1 and N2 bars are summed
 * and weighted-averaged over N3 bars into TX, and TXR is TX one bar earlier. Bands sit a fixed
 * multiple of TX's 34-bar deviation around its 34-bar average. Shaded regions mark where TX leads
 * or trails TXR, and where both lie on one side of zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Trendex : FormulaBase
	{
		public double N1; /*#1 [0,200]*/
		public double N2; /*#2 [0,200]*/
		public double N3; /*#3 [0,100]*/

		public HK_Trendex()
		{
			AddParam("N1", "11", "0", "200", "", FormulaParamType.Normal);
			AddParam("N2", "14", "0", "200", "", FormulaParamType.Normal);
			AddParam("N3", "10", "0", "100", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Percent change over N1 bars; e.g. a close of 110 against 100 N1 bars back gives
			// (110-100)/100*100 = 10.
			FormulaData TXA = (C - REF(C,N1)) / REF(C,N1) * 100;
			TXA.Name = "TXA";
			FormulaData TXB = (C - REF(C,N2)) / REF(C,N2) * 100;
			TXB.Name = "TXB";
			FormulaData TX = WMA(TXA + TXB, N3);
			TX.Name = "TX";
			TX.SetAttrs("Width2,ColorBlue");
			FormulaData TXR = REF(TX , 1);
			TXR.Name = "TXR";
			TXR.SetAttrs("Width2,ColorRed");
			FormulaData MXT = MAX(TX, TXR);
			MXT.Name = "MXT";
			FormulaData MNT = MIN(TX, TXR);
			MNT.Name = "MNT";
			FormulaData UZ = MA(TX, 34) + 1.3185 * STD(TX , 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorBlack");
			FormulaData LZ = MA(TX, 34) - 1.3185 * STD(TX , 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorBlack");
			FormulaData VLTTU = FILLRGN(TX > TXR, TX, TXR);
			VLTTU.SetAttrs("Brush#900000FF");
			FormulaData VLTTD = FILLRGN(TX < TXR, TX, TXR);
			VLTTD.SetAttrs("Brush#90FF0000");
			// MNT above zero means TX and TXR are both positive, so this shading appears only when
			// the pair lies wholly above zero; the MXT fill below mirrors it under zero.
			FormulaData HLTU = FILLRGN(MNT > 0, MNT, 0);
			HLTU.SetAttrs("Brush#400000FF");
			FormulaData HLTD = FILLRGN(MXT < 0, MXT, 0);
			HLTD.SetAttrs("Brush#40FF0000");
			return new FormulaPackage(new FormulaData[] { TX,TXR,UZ,LZ,VLTTU,VLTTD,HLTU,HLTD }, "");
		}

		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
