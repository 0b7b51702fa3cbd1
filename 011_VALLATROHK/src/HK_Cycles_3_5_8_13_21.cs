/*
 * Builds the same five-cycle oscillator as the 21 to 144 variant, but with shorter windows of 3,
 * 5, 8, 13 and 21 bars. The close is placed within the range of each window and smoothed. Each
 * result is placed within its own range again and smoothed. The five are blended with weights into
 * OST, scaled 0 to 100. Signal, the bull and bear state lines, the bands, the fills and the
 * retracement levels all derive from OST. The retracement window here is 21 bars, but the bands
 * still use 34 bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
	public class HK_Cycles_3_5_8_13_21:FormulaBase
	{
        public HK_Cycles_3_5_8_13_21()
		{
        }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
            
// Each ratio puts the close in 0 to 1 within its window; a window where the high equals the low
// gives a zero divisor, so 1 is used instead.
FormulaData P0=EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3  );P0.Name="P0";
FormulaData P1=EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3  );P1.Name="P1";
FormulaData P2=EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3  );P2.Name="P2";
FormulaData P3=EMA((C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3  );P3.Name="P3";
FormulaData P4=EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3  );P4.Name="P4";
// The second pass places each P within its own range over the same window. A flat P window gives a
// zero divisor, and there is no guard for it.
FormulaData A0=EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3  );A0.Name="A0";
FormulaData A1=EMA((P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3  );A1.Name="A1";
FormulaData A2=EMA((P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3  );A2.Name="A2";
FormulaData A3=EMA((P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3  );A3.Name="A3";
FormulaData A4=EMA((P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3  );A4.Name="A4";
// With weights 1 to 5 divided by 15, A0 at 1 and the other four at 0 gives OST = 100/15, about
// 6.67.
FormulaData OST=MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;OST.Name="OST";
FormulaData Signal=MA(OST,2  );Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
FormulaData MaxX=MAX(new FormulaData[]{OST,Signal });MaxX.Name="MaxX";
FormulaData MinX=MIN(new FormulaData[]{OST,Signal });MinX.Name="MinX";
FormulaData Con1=OST>=50  ;Con1.Name="Con1";
FormulaData Con2=OST<50  ;Con2.Name="Con2";
// A bar where OST is unchanged satisfies neither Con3 nor Con4, so none of BullRise, BullFall,
// BearFall or BearRise is set there.
FormulaData Con3=OST>REF(OST,1)  ;Con3.Name="Con3";
FormulaData Con4=OST<REF(OST,1)  ;Con4.Name="Con4";
FormulaData BullRise=IF((Con1& Con3),MinX,(double.NaN));BullRise.Name="BullRise";BullRise.SetAttrs("Partline,ColorLime");
FormulaData BullFall=IF((Con1& Con4),MinX,(double.NaN));BullFall.Name="BullFall";BullFall.SetAttrs("Partline,ColorGreen");
FormulaData BearFall=IF((Con2& Con4),MaxX,(double.NaN));BearFall.Name="BearFall";BearFall.SetAttrs("Partline,ColorDarkRed");
FormulaData BearRise=IF((Con2& Con3),MaxX,(double.NaN));BearRise.Name="BearRise";BearRise.SetAttrs("Partline,ColorRed");
// The bands are OST's 34-bar mean plus or minus 1.3185 standard deviations. This window is longer
// than any cycle window in this class.
FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
// Each box shades between its state line and the fixed 50 level that splits Con1 from Con2.
FormulaData box1=FILLRGN(1,BullRise,50);box1.SetAttrs("ExtendLR,Brush#6000FF00");
FormulaData box2=FILLRGN(1,BullFall,50);box2.SetAttrs("ExtendLR,Brush#60006400");
FormulaData box3=FILLRGN(1,BearFall,50);box3.SetAttrs("ExtendLR,Brush#608B0000");
FormulaData box4=FILLRGN(1,BearRise,50);box4.SetAttrs("ExtendLR,Brush#60FF0000");
FormulaData Ll=FILLRGN((OST>Signal),OST,Signal);Ll.SetAttrs("Brush#FF0000FF");
FormulaData rr=FILLRGN((OST<Signal),OST,Signal);rr.SetAttrs("Brush#FFFF0000");
FormulaData NF=95;NF.Name="NF";NF.SetAttrs("width2,ColorBlack");
FormulaData F=5;F.Name="F";F.SetAttrs("width2,ColorBlack");
// The previous bar is used, so the current OST can break out of the 21-bar range.
FormulaData hl=HHV(REF(OST,1),21  );hl.Name="hl";hl.SetAttrs("Width2,ColorBlue");
FormulaData ll=LLV(REF(OST,1),21  );ll.Name="ll";ll.SetAttrs("Width2,ColorBlue");
FormulaData dist=hl-ll;dist.Name="dist";
// Worked example: with hl 70 and ll 30, dist is 40. That gives hf 60.56, cfh 54.72, Mid 50, cfl
// 45.28 and lf 39.44.
FormulaData hf=hl-dist*0.236  ;hf.Name="hf";
FormulaData cfh=hl-dist*0.382  ;cfh.Name="cfh";
FormulaData Mid=hl-dist*0.5;Mid.Name="Mid";Mid.SetAttrs("Crossdot,ColorBlack");
FormulaData cfl=hl-dist*0.618;cfl.Name="cfl";
FormulaData lf=hl-dist*0.764;lf.Name="lf";
FormulaData box5=FILLRGN(1,hl,hf);box5.SetAttrs("ExtendLR,Brush#30FFA500");
FormulaData box6=FILLRGN(1,cfh,cfl);box6.SetAttrs("ExtendLR,Brush#60B0C4DE");
FormulaData box7=FILLRGN(1,ll,lf);box7.SetAttrs("ExtendLR,Brush#30FFA500");
     return new FormulaPackage(new FormulaData[]{Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,box1,box2,box3,box4,Ll,rr,NF,F,hl,ll,Mid,box5,box6,box7}, "");
		}

		/// <summary>
		/// This returns the same display name as the 21 to 144 variant, so the two classes differ
		/// by class name only.
		/// </summary>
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
