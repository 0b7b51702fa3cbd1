/*
 * Defines three chart indicators, each a FormulaBase subclass. Each Run first assigns the data
 * provider. It then builds named series from the price and volume fields and sets their display
 * attributes. It returns the visible series, plus filled regions between them, in one
 * FormulaPackage. Parameters are registered with AddParam in each constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Computrac_Volatility: FormulaBase
	{
		//Input
		public double N;
		public double SIG;

		public HK_Computrac_Volatility()
		{
			AddParam("N","10","0","100","",FormulaParamType.Period);
			AddParam("Sig","3","0","100","",FormulaParamType.Period);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A is (H-L)/C per bar, for example H=11, L=9, C=10 gives 0.2. A is named but not
			// returned.
			var A = ((H-L)/C);A.Name="A";
			var B = RORPCT(MA(A,N),N);B.Name="B";B.SetAttrs("Width2,ColorBlack");
			var Signal = MA(B,SIG);Signal.Name="Signal";Signal.SetAttrs("Width2,ColorBlue");
			var ZeroLine = (FormulaData)0d;ZeroLine.Name="ZeroLine";ZeroLine.SetAttrs("ColorBlack");
			// Both zones use a fixed 34-bar window that does not follow N or SIG. They sit
			// symmetrically at 1.3185 times STD(B,34) above and below MA(B,34).
			var UpperZone = MA(B,34)+STD(B,34)*1.3185;UpperZone.Name="UpperZone";UpperZone.SetAttrs("Width2,ColorViolet");
			var LowerZone = MA(B,34)-STD(B,34)*1.3185;LowerZone.Name="LowerZone";LowerZone.SetAttrs("Width2,ColorViolet");
			
			// BG and BR shade from zero to the lower of B and Signal while B is non-negative, and
			// to the higher of the two while B is negative.
			var BG = FILLRGN(B>=0,MIN(B,Signal),0);BG.SetAttrs("ExtendLR,Brush#33008000");
			var BR = FILLRGN(B<0,MAX(B,Signal),0);BR.SetAttrs("ExtendLR,Brush#33800000");
			// CG and CR shade the gap between B and Signal by which one is above. Bars where they
			// are equal get neither.
			var CG = FILLRGN(B>Signal,B,Signal);CG.SetAttrs("Brush#66008000");
			var CR = FILLRGN(B<Signal,B,Signal);CR.SetAttrs("Brush#66800000");
			
			return new FormulaPackage(new[] {B,Signal,ZeroLine,UpperZone,LowerZone,BG,BR,CG,CR},"");
		}
		public override string LongName { get { return "Osc"; } }
		public override string Description { get { return ""; } }
	}
	[UserCategory("HK")]
	public class HK_Consecutive_Close_UD: FormulaBase
	{
		public HK_Consecutive_Close_UD()
		{}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A bar whose close equals the previous close sets neither CU nor CD.
			var CU = C>REF(C,1);CU.Name="CU";
			var CD = C<REF(C,1);CD.Name="CD";
			var CCU = BARSSINCEWITHRESET(CU,CD);CCU.Name="CCU";CCU.SetAttrs("ColorGreen");
			var CCD = BARSSINCEWITHRESET(CD,CU);CCD.Name="CCD";CCD.SetAttrs("ColorRed");
			// These fills are drawn only where the count is positive, spanning from zero up to the
			// count.
			var CCUG = FILLRGN(CCU>0,0,CCU);CCUG.SetAttrs("Brush#50008000");
			var CCDR = FILLRGN(CCD>0,0,CCD);CCDR.SetAttrs("Brush#50800000");
			  return new FormulaPackage(new[] {CCU,CCD,CCUG,CCDR},"");
		}
		public override string LongName { get { return "Count"; } }
		public override string Description { get { return ""; } }
	}
	[UserCategory("HK")]
	public class HK_Conviction_Index : FormulaBase
	{
		//Input
		public double N1;
		public double S1;

		public HK_Conviction_Index()
		{
			AddParam("N1", "3", "0", "200", "", FormulaParamType.Period);
			// Run smooths ConvicA only when Smooth equals exactly 1. S1=0 leaves the raw sum.
			AddParam("S1", "1", "0", "1", "", FormulaParamType.Period);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var Smooth = (FormulaData)S1;Smooth.Name="Smooth";
			var range = HIGH - LOW;range.Name="range"; 
			var BodyTop = IF(CLOSE>OPEN,CLOSE,OPEN); BodyTop.Name="BodyTop"; 
			var BodyBottom = IF(CLOSE<OPEN,CLOSE,OPEN); BodyBottom.Name="BodyBottom"; 
			var Body = BodyTop - BodyBottom;Body.Name="Body";
			// Example: O=10, C=11, H=12, L=9 gives Body=1, range=3, perBody≈0.333, Rangeper≈33.3
			// and BodyPer≈11.1.
			var perBody = Body/range; perBody.Name="perBody"; 
			var Rangeper = (range / LOW) * 100f;Rangeper.Name="Rangeper";
			var BodyPer = Rangeper * perBody; BodyPer.Name="BodyPer"; 
			// Up bars score 2+2*BodyPer when volume rose and 1+BodyPer when it fell. Equal volume
			// or a non-up bar scores 0. With BodyPer=11.1 that is 24.2 or 12.1, and BearCon
			// mirrors it with negative signs.
			var BullCon = IF((CLOSE>OPEN) & (VOLUME > REF(VOLUME,1)),(2f+2f*(BodyPer)),IF((CLOSE>OPEN) & (VOLUME < REF(VOLUME,1)),(1f+1f*(BodyPer)),0f)); BullCon.Name="BullCon";
			var BearCon = IF((CLOSE<OPEN) & (VOLUME > REF(VOLUME,1)),(-2f+-2f*(BodyPer)),IF((CLOSE<OPEN) & (VOLUME < REF(VOLUME,1)),(-1f+-1f*(BodyPer)),0f)); BearCon.Name="BearCon";
			var exptypPrice = EMA(EMA(EMA((HIGH+LOW+CLOSE)/3f,3f),3f),3f);exptypPrice.Name="exptypPrice";
			var ConvicA = IF(Smooth==1f,EMA(EMA(EMA(SUM(BullCon,N1)+SUM(BearCon,N1),2f),2f),2f),SUM(BullCon,N1)+SUM(BearCon,N1));ConvicA.Name="ConvicA";ConvicA.SetAttrs("width2,ColorBlue");
			var Con1 = ((exptypPrice<REF(exptypPrice,1)&(ConvicA>REF(ConvicA,1))));Con1.Name="Con1";
			var Con2 = ((exptypPrice>REF(exptypPrice,1)&(ConvicA<REF(ConvicA,1))));Con2.Name="Con2";
			var Con3 = ((exptypPrice<REF(exptypPrice,1)&(ConvicA<REF(ConvicA,1))));Con3.Name="Con3";
			var ConvicARank = IF(Con1 | Con2,1f,IF(Con3,2f,3f)); ConvicARank.Name="ConvicARank";
			// Con3 cannot hold together with Con1 or Con2, because their comparisons conflict. So
			// each bar puts ConvicA into exactly one of Bullish, Bearish and Neutral, and the
			// other two are 0.
			var Bullish = IF(!Con1 & !Con2 & !Con3, ConvicA,0); Bullish.Name="Bullish";Bullish.SetAttrs("width2,Colorgreen");
			var Bearish = IF(Con3, ConvicA,0); Bearish.Name="Bearish";Bearish.SetAttrs("width2,Colorred");
			var Neutral = IF(Con1 | Con2, ConvicA,0); Neutral.Name="Neutral";Neutral.SetAttrs("Width2,Coloryellow");
			
			var g2 = FILLRGN(1,Bullish,0); g2.SetAttrs("ExtendLR,Brush#5000FF00");
			var r2 = FILLRGN(1,Bearish,0); r2.SetAttrs("ExtendLR,Brush#50FF0000");
			var y2 = FILLRGN(1,Neutral,0); y2.SetAttrs("ExtendLR,Brush#80FFD700");

			var UZ = MA(ConvicA, 30) + STD(ConvicA, 30) * 1.3185;UZ.Name="UZ";UZ.SetAttrs("Width2,ColorBlack");
			var LZ = MA(ConvicA, 30) - STD(ConvicA, 30) * 1.3185;LZ.Name="LZ";LZ.SetAttrs("Width2,ColorBlack");
			// Because UZ and LZ are symmetric, Mid works out to MA(ConvicA,30). For example, UZ=10
			// and LZ=4 give 7.
			var Mid = ((UZ - LZ) / 2f) + LZ;Mid.Name="Mid";Mid.SetAttrs("width2,ColorBlack");
			
			return new FormulaPackage(new[] { ConvicA ,Bullish,Bearish, Neutral, g2, r2, y2,UZ, LZ, Mid }, "");
		}
		public override string LongName { get { return "osc"; } }
		public override string Description { get { return ""; } }
	}
}
