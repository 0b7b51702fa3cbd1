/*
 * Builds a five-cycle oscillator from bar data using windows of 21, 34, 55, 89 and 144 bars, and
 * returns chart lines, bands and shaded regions for it. The close is placed within the range of
 * each window and smoothed (P0 to P4). Each result is then placed within its own range again and
 * smoothed (A0 to A4). The five are blended into OST, which is scaled 0 to 100. Everything drawn
 * is derived from OST: a signal line, four bull or bear state lines, volatility bands, and
 * retracement levels over the previous 144 bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
	public class HK_Cycles_21_34_55_89_144:FormulaBase
	{
        public HK_Cycles_21_34_55_89_144()
		{
        }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
            
// Each ratio puts the close between 0 and 1 within its window. When the high equals the low, the
// divisor is zero, so the IF uses 1 in its place.
FormulaData P0=EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3  );P0.Name="P0";
FormulaData P1=EMA((C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3  );P1.Name="P1";
FormulaData P2=EMA((C-LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3  );P2.Name="P2";
FormulaData P3=EMA((C-LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3  );P3.Name="P3";
FormulaData P4=EMA((C-LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3  );P4.Name="P4";
// The second pass places each P within its own range over the same window. The divisor here has no
// guard.
FormulaData A0=EMA((P0-LLV(P0,21))/(HHV(P0,21)-LLV(P0,21)),3  );A0.Name="A0";
FormulaData A1=EMA((P1-LLV(P1,34))/(HHV(P1,34)-LLV(P1,34)),3  );A1.Name="A1";
FormulaData A2=EMA((P2-LLV(P2,55))/(HHV(P2,55)-LLV(P2,55)),3  );A2.Name="A2";
FormulaData A3=EMA((P3-LLV(P3,89))/(HHV(P3,89)-LLV(P3,89)),3  );A3.Name="A3";
FormulaData A4=EMA((P4-LLV(P4,144))/(HHV(P4,144)-LLV(P4,144)),3  );A4.Name="A4";
FormulaData OST=MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;OST.Name="OST";
FormulaData Signal=MA(OST,2  );Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
FormulaData MaxX=MAX(new FormulaData[]{OST,Signal });MaxX.Name="MaxX";
FormulaData MinX=MIN(new FormulaData[]{OST,Signal });MinX.Name="MinX";
FormulaData Con1=OST>=50  ;Con1.Name="Con1";
FormulaData Con2=OST<50  ;Con2.Name="Con2";
// When OST equals its previous value, neither Con3 nor Con4 holds. All four state lines are then
// NaN on that bar.
FormulaData Con3=OST>REF(OST,1)  ;Con3.Name="Con3";
FormulaData Con4=OST<REF(OST,1)  ;Con4.Name="Con4";
FormulaData BullRise=IF((Con1& Con3),MinX,(double.NaN));BullRise.Name="BullRise";BullRise.SetAttrs("Partline,ColorLime");
FormulaData BullFall=IF((Con1& Con4),MinX,(double.NaN));BullFall.Name="BullFall";BullFall.SetAttrs("Partline,ColorGreen");
FormulaData BearFall=IF((Con2& Con4),MaxX,(double.NaN));BearFall.Name="BearFall";BearFall.SetAttrs("Partline,ColorDarkRed");
FormulaData BearRise=IF((Con2& Con3),MaxX,(double.NaN));BearRise.Name="BearRise";BearRise.SetAttrs("Partline,ColorRed");
FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
FormulaData box1=FILLRGN(1,BullRise,50);box1.SetAttrs("ExtendLR,Brush#6000FF00");
FormulaData box2=FILLRGN(1,BullFall,50);box2.SetAttrs("ExtendLR,Brush#60006400");
FormulaData box3=FILLRGN(1,BearFall,50);box3.SetAttrs("ExtendLR,Brush#608B0000");
FormulaData box4=FILLRGN(1,BearRise,50);box4.SetAttrs("ExtendLR,Brush#60FF0000");
FormulaData Ll=FILLRGN((OST>Signal),OST,Signal);Ll.SetAttrs("Brush#FF0000FF");
FormulaData rr=FILLRGN((OST<Signal),OST,Signal);rr.SetAttrs("Brush#FFFF0000");
FormulaData NF=95;NF.Name="NF";NF.SetAttrs("width2,ColorBlack");
FormulaData F=5;F.Name="F";F.SetAttrs("width2,ColorBlack");
// REF(OST,1) leaves out the current bar, so the current OST can go above hl or below ll.
FormulaData hl=HHV(REF(OST,1),144  );hl.Name="hl";hl.SetAttrs("Width2,ColorBlue");
FormulaData ll=LLV(REF(OST,1),144  );ll.Name="ll";ll.SetAttrs("Width2,ColorBlue");
FormulaData dist=hl-ll;dist.Name="dist";
// Worked example: with hl 80 and ll 20, dist is 60. That gives hf 65.84, cfh 57.08, Mid 50, cfl
// 42.92 and lf 34.16.
FormulaData hf=hl-dist*0.236  ;hf.Name="hf";
FormulaData cfh=hl-dist*0.382  ;cfh.Name="cfh";
FormulaData Mid=hl-dist*0.5;Mid.Name="Mid";Mid.SetAttrs("Crossdot,ColorBlack");
FormulaData cfl=hl-dist*0.618;cfl.Name="cfl";
FormulaData lf=hl-dist*0.764;lf.Name="lf";
FormulaData box5=FILLRGN(1,hl,hf);box5.SetAttrs("ExtendLR,Brush#30FFA500");
FormulaData box6=FILLRGN(1,cfh,cfl);box6.SetAttrs("ExtendLR,Brush#60B0C4DE");
FormulaData box7=FILLRGN(1,ll,lf);box7.SetAttrs("ExtendLR,Brush#30FFA500");
     // OST, the P and A series and the Con series are not returned. They appear only through the
     // series built from them.
     return new FormulaPackage(new FormulaData[]{Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,box1,box2,box3,box4,Ll,rr,NF,F,hl,ll,Mid,box5,box6,box7}, "");
		}

		public override string LongName
		{
            get{return "Cycles";}
		}


        public override string Description
        {
            get { return ""; }
		}
	}
}
