using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class DALDARA_HK_AMEX_Advance_Decline_Line_IC_PL_Dot_DC_4_MA_Rank_Buttered_10X : FormulaBase 
   {          public double N1;
              public double N2;
              public double DALDARA;
              public override string LongName { get { return "Osc"; } }
              public override string Description { get { return ""; } }
              public string SYM1="";
			  public string SYM2="";
			  					  
     	  public DALDARA_HK_AMEX_Advance_Decline_Line_IC_PL_Dot_DC_4_MA_Rank_Buttered_10X()
         {
        // N1 and N2 set the ADL averages. DALDARA chooses the bar-colour mode from 0 to 16.
        AddParam("N1","10" , "2" , "200" , "" , FormulaParamType.LOOKBACK);
		AddParam("N2","60" , "4" , "300" , "" , FormulaParamType.LOOKBACK);
	    AddParam ("Sym1", "$ADVA", "", "", "", FormulaParamType.NORMAL);
		AddParam ("Sym2", "$DECA", "", "", "", FormulaParamType.NORMAL);
		 AddParam("DALDARA","3" , "0" , "16" , "" , FormulaParamType.LOOKBACK);


	 }

		  /// <summary>
		  /// Arguments run from the shortest filter period to the longest, so a&gt;b&gt;c&gt;d
		  /// means faster averages sit above slower ones.
		  /// </summary>
		  private static FormulaData RankUp(FormulaData a, FormulaData b, FormulaData c, FormulaData d, double unit)
      {
		// Scores the order of four series: 5*unit when strictly a>b>c>d, then 4, 3, 2 or 1 unit
		// for orders further from that, else 0. The first matching branch wins. Any tie makes the
		// comparisons that involve it false, so equal values can drop the score to 0.
		return IF(a>b & b>c & c>d,5*unit, IF(a>b & b>d & d>c | a>c & c>b & b>d | b>a & a>c & c>d,4*unit, IF(b>a & a>d & d>c,3*unit, IF(a>c & c>d & d>b | a>d & d>b & b>c | b>c & c>a & a>d | c>a & a>b & b>d,2*unit, IF(a>d & d>c & c>b | c>b & b>a & a>d,unit,0)))));
      }

		  private static FormulaData RankDown(FormulaData a, FormulaData b, FormulaData c, FormulaData d, double unit)
      {
		// Mirror of RankUp with negative scores: -5*unit when strictly d>c>b>a. Adding RankUp and
		// RankDown for one set gives a single signed score from -5*unit to 5*unit when only one of
		// them matches.
		return IF(d>c & c>b & b>a,-5*unit, IF(c>d & d>b & b>a | d>b & b>c & c>a | d>c & c>a & a>b,-4*unit, IF(c>d & d>a & a>b,-3*unit, IF(b>d & d>c & c>a | c>b & b>d & d>a | d>a & a>c & c>b | d>b & b>a & a>c,-2*unit, IF(b>c & c>d & d>a | d>a & a>b & b>c,-unit,0)))));
      }

		  public override FormulaPackage Run(IDataProvider DP) 
      {
		
		 DataProvider = DP;

		// The 60-bar channel uses REF(...,1), so it is built from prior bars only and the current
		// bar can close outside it.
		var highHigh=HHV(REF(HIGH,1),60);highHigh.Name="hh";highHigh.SetAttrs("Width2,ColorBlack");
var highLow=HHV(REF(LOW,1),60);highLow.Name="hl";highLow.SetAttrs("Width2,ColorBlack");
var lowHigh=LLV(REF(HIGH,1),60);lowHigh.Name="lh";lowHigh.SetAttrs("Width2,ColorBlack");
var lowLow=LLV(REF(LOW,1),60);lowLow.Name="ll";lowLow.SetAttrs("Width2,ColorBlack");
// Height is the gap between the highest low and the lowest high. DCA2 is its midpoint, e.g.
// lowHigh 100 and highLow 110 give 105.
var height=highLow-lowHigh;height.Name="Height";
var dca2=lowHigh+height*0.5;dca2.Name="DCA2";dca2.SetAttrs("Width2,ColorBlue");
var upperZone=FILLRGN(1,highHigh,highLow);upperZone.SetAttrs("ExtendLR,Brush#40FF0000"); 
var lowerZone=FILLRGN(1,lowHigh,lowLow);lowerZone.SetAttrs("ExtendLR,Brush#4098FB98");
SETTEXTVISIBLE(highHigh,false);SETTEXTVISIBLE(lowLow,false);SETTEXTVISIBLE(highLow,false);SETTEXTVISIBLE(lowHigh,false);SETTEXTVISIBLE(dca2,false);



var tenkan=(HHV(H,9)+LLV(L,9))/2;tenkan.Name="Tenkan";tenkan.SetAttrs("ColorCyan");
var kijun=(HHV(H,26)+LLV(L,26))/2;kijun.Name="Kijun";kijun.SetAttrs("ColorMagenta");
var minTK=MIN(tenkan,kijun);minTK.Name="MnTK";
var maxTK=MAX(tenkan,kijun);maxTK.Name="MxTK";
var bullTK=tenkan>=kijun;bullTK.Name="BLTK";
var bearTK=tenkan<kijun;bearTK.Name="BRTK";
// REF by 26 shows the value from 26 bars ago on the current bar. The cloud is shifted back in the
// data, not projected forward on the axis.
var senkouA=REF((tenkan+kijun)/2,26);senkouA.Name="SenkouA";senkouA.SetAttrs("colorBlue");
var senkouB=REF((HHV(H,52)+LLV(L,52))/2,26);senkouB.Name="SenkouB";senkouB.SetAttrs("Colorred");
var minSAB=MIN(senkouA,senkouB);minSAB.Name="MnSAB";
var maxSAB=MAX(senkouA,senkouB);maxSAB.Name="MxSAB";
var bullSAB=senkouA>=senkouB;bullSAB.Name="BLSAB";
var bearSAB=senkouA<senkouB;bearSAB.Name="BRSAB";
// Each fill is drawn only on bars where its condition holds. Up and down fills use opposite
// conditions, so a bar gets at most one of each pair.
var tkAboveCloud=FILLRGN(minTK>maxSAB,minTK,maxSAB);tkAboveCloud.SetAttrs("Brush#307FFF00");
var tkBelowCloud=FILLRGN(maxTK<minSAB,maxTK,minSAB);tkBelowCloud.SetAttrs("Brush#30F4A460");
var bullCloud=FILLRGN(senkouA>senkouB,senkouA,senkouB);bullCloud.SetAttrs("Brush#300000FF");
var bearCloud=FILLRGN(senkouB>senkouA,senkouA,senkouB);bearCloud.SetAttrs("Brush#30FF0000");
var bullTKFill=FILLRGN(tenkan>kijun,tenkan,kijun);bullTKFill.SetAttrs("Brush#3500FFFF");
var bearTKFill=FILLRGN(kijun>tenkan,tenkan,kijun);bearTKFill.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(tenkan,false);SETTEXTVISIBLE(kijun,false);SETTEXTVISIBLE(senkouA,false);SETTEXTVISIBLE(senkouB,false);

// The pivot line is the 3-bar average of typical price (H+L+C)/3, lagged one bar. DD1R is the same
// line one bar earlier, and PLmx/PLmn bound the pair for mode 13.
var pivotDaily=REF(MA((H+L+C)/3,3),1);pivotDaily.Name="DD";pivotDaily.SetAttrs("Width2,ColorDarkGreen");
var pivotDailyRef=REF(pivotDaily,1);pivotDailyRef.Name="DD1R";pivotDailyRef.SetAttrs("Width2,ColorDarkGreen");
var pivotWeekly=REF(MA((H+L+C)/3,15),1);pivotWeekly.Name="WD";pivotWeekly.SetAttrs("Width3,ColorRed");
var pivotMax=MAX(pivotDaily,pivotDailyRef);pivotMax.Name="PLmx";var pivotMin=MIN(pivotDaily,pivotDailyRef);pivotMin.Name="PLmn";
SETTEXTVISIBLE(pivotDaily,false);SETTEXTVISIBLE(pivotDailyRef,false);SETTEXTVISIBLE(pivotWeekly,false);
var pivotUpFill=FILLRGN(pivotDaily>pivotDailyRef,pivotDaily,pivotDailyRef);pivotUpFill.SetAttrs("Brush#5000FF00");
var pivotDownFill=FILLRGN(pivotDaily<pivotDailyRef,pivotDaily,pivotDailyRef);pivotDownFill.SetAttrs("Brush#80008000");



// All 22 filters smooth the open/close midpoint. Periods rise from 3 to 250, and the group slices
// below depend on that order.
var butt1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);butt1.Name="Butt1";
var butt2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);butt2.Name="Butt2";
var butt3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);butt3.Name="Butt3";
var butt4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);butt4.Name="Butt4";
var butt5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);butt5.Name="Butt5";
var butt6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);butt6.Name="Butt6";
var butt7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);butt7.Name="Butt7";
var butt8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);butt8.Name="Butt8";
var butt9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);butt9.Name="Butt9";
var butt10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);butt10.Name="Butt10";
var butt11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);butt11.Name="Butt11";
var butt12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);butt12.Name="Butt12";
var butt13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);butt13.Name="Butt13";
var butt14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);butt14.Name="Butt14";
var butt15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);butt15.Name="Butt15";
var butt16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);butt16.Name="Butt16";
var butt17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,125);butt17.Name="Butt17";
var butt18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);butt18.Name="Butt18";
var butt19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,175);butt19.Name="Butt19";
var butt20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);butt20.Name="Butt20";
var butt21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);butt21.Name="Butt21";
var butt22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,250);butt22.Name="Butt22";


// Each group takes four "D" filters and four "W" filters. For this first group D uses periods
// 3,5,8,10 and W uses 15,25,40,50. Each later group (B..J) shifts both slices one filter longer,
// ending at J with 10..50 and 35..250.
var d1=butt1.Clone();d1.Name="D1";
var w1=butt6.Clone();w1.Name="W1";
var d2=butt2.Clone();d2.Name="D2";
var w2=butt8.Clone();w2.Name="W2";
var d3=butt3.Clone();d3.Name="D3";
var w3=butt11.Clone();w3.Name="W3";
var d4=butt4.Clone();d4.Name="D4";
var w4=butt13.Clone();w4.Name="W4";

// Clones give each slot its own object, so the Name set here does not rename the shared buttN
// series.
var bd1=butt2.Clone();bd1.Name="BD1";
var bw1=butt8.Clone();bw1.Name="BW1";
var bd2=butt3.Clone();bd2.Name="BD2";
var bw2=butt11.Clone();bw2.Name="BW2";
var bd3=butt4.Clone();bd3.Name="BD3";
var bw3=butt13.Clone();bw3.Name="BW3";
var bd4=butt5.Clone();bd4.Name="BD4";
var bw4=butt14.Clone();bw4.Name="BW4";

var cd1=butt3.Clone();cd1.Name="CD1";
var cw1=butt11.Clone();cw1.Name="CW1";
var cd2=butt4.Clone();cd2.Name="CD2";
var cw2=butt13.Clone();cw2.Name="CW2";
var cd3=butt5.Clone();cd3.Name="CD3";
var cw3=butt14.Clone();cw3.Name="CW3";
var cd4=butt6.Clone();cd4.Name="CD4";
var cw4=butt15.Clone();cw4.Name="CW4";

var dd1=butt4.Clone();dd1.Name="DD1";
var dw1=butt13.Clone();dw1.Name="DW1";
var dd2=butt5.Clone();dd2.Name="DD2";
var dw2=butt14.Clone();dw2.Name="DW2";
var dd3=butt6.Clone();dd3.Name="DD3";
var dw3=butt15.Clone();dw3.Name="DW3";
var dd4=butt7.Clone();dd4.Name="DD4";
var dw4=butt16.Clone();dw4.Name="DW4";

var ed1=butt5.Clone();ed1.Name="ED1";
var ew1=butt14.Clone();ew1.Name="EW1";
var ed2=butt6.Clone();ed2.Name="ED2";
var ew2=butt15.Clone();ew2.Name="EW2";
var ed3=butt7.Clone();ed3.Name="ED3";
var ew3=butt16.Clone();ew3.Name="EW3";
var ed4=butt8.Clone();ed4.Name="ED4";
var ew4=butt17.Clone();ew4.Name="EW4";

var fd1=butt6.Clone();fd1.Name="FD1";
var fw1=butt15.Clone();fw1.Name="FW1";
var fd2=butt7.Clone();fd2.Name="FD2";
var fw2=butt16.Clone();fw2.Name="FW2";
var fd3=butt8.Clone();fd3.Name="FD3";
var fw3=butt17.Clone();fw3.Name="FW3";
var fd4=butt9.Clone();fd4.Name="FD4";
var fw4=butt18.Clone();fw4.Name="FW4";

var gd1=butt7.Clone();gd1.Name="GD1";
var gw1=butt16.Clone();gw1.Name="GW1";
var gd2=butt8.Clone();gd2.Name="GD2";
var gw2=butt17.Clone();gw2.Name="GW2";
var gd3=butt9.Clone();gd3.Name="GD3";
var gw3=butt18.Clone();gw3.Name="GW3";
var gd4=butt10.Clone();gd4.Name="GD4";
var gw4=butt19.Clone();gw4.Name="GW4";

var hd1=butt8.Clone();hd1.Name="HD1";
var hw1=butt17.Clone();hw1.Name="HW1";
var hd2=butt9.Clone();hd2.Name="HD2";
var hw2=butt18.Clone();hw2.Name="HW2";
var hd3=butt10.Clone();hd3.Name="HD3";
var hw3=butt19.Clone();hw3.Name="HW3";
var hd4=butt11.Clone();hd4.Name="HD4";
var hw4=butt20.Clone();hw4.Name="HW4";

var id1=butt9.Clone();id1.Name="ID1";
var iw1=butt18.Clone();iw1.Name="IW1";
var id2=butt10.Clone();id2.Name="ID2";
var iw2=butt19.Clone();iw2.Name="IW2";
var id3=butt11.Clone();id3.Name="ID3";
var iw3=butt20.Clone();iw3.Name="IW3";
var id4=butt12.Clone();id4.Name="ID4";
var iw4=butt21.Clone();iw4.Name="IW4";

var jd1=butt10.Clone();jd1.Name="JD1";
var jw1=butt19.Clone();jw1.Name="JW1";
var jd2=butt11.Clone();jd2.Name="JD2";
var jw2=butt20.Clone();jw2.Name="JW2";
var jd3=butt12.Clone();jd3.Name="JD3";
var jw3=butt21.Clone();jw3.Name="JW3";
var jd4=butt13.Clone();jd4.Name="JD4";
var jw4=butt22.Clone();jw4.Name="JW4";

// D scores use unit 1 and W scores use unit 10. TT = WT + D score then places the D score (-5..5)
// in the ones and the W score (-50..50) in the tens, e.g. W=+4, D=-2 gives TT=38.
var dCondition1=RankUp(d1,d2,d3,d4,1);dCondition1.Name="DCondition1";
var dCondition2=RankDown(d1,d2,d3,d4,1);dCondition2.Name="DCondition2";
var wCondition1=RankUp(w1,w2,w3,w4,10);wCondition1.Name="WCondition1";
var wCondition2=RankDown(w1,w2,w3,w4,10);wCondition2.Name="WCondition2";
var bdCondition1=RankUp(bd1,bd2,bd3,bd4,1);bdCondition1.Name="BDCondition1";
var bdCondition2=RankDown(bd1,bd2,bd3,bd4,1);bdCondition2.Name="BDCondition2";
var bwCondition1=RankUp(bw1,bw2,bw3,bw4,10);bwCondition1.Name="BWCondition1";
var bwCondition2=RankDown(bw1,bw2,bw3,bw4,10);bwCondition2.Name="BWCondition2";
var cdCondition1=RankUp(cd1,cd2,cd3,cd4,1);cdCondition1.Name="CDCondition1";
var cdCondition2=RankDown(cd1,cd2,cd3,cd4,1);cdCondition2.Name="CDCondition2";
var cwCondition1=RankUp(cw1,cw2,cw3,cw4,10);cwCondition1.Name="CWCondition1";
var cwCondition2=RankDown(cw1,cw2,cw3,cw4,10);cwCondition2.Name="CWCondition2";
var ddCondition1=RankUp(dd1,dd2,dd3,dd4,1);ddCondition1.Name="DDCondition1";
var ddCondition2=RankDown(dd1,dd2,dd3,dd4,1);ddCondition2.Name="DDCondition2";
var dwCondition1=RankUp(dw1,dw2,dw3,dw4,10);dwCondition1.Name="DWCondition1";
var dwCondition2=RankDown(dw1,dw2,dw3,dw4,10);dwCondition2.Name="DWCondition2";
var edCondition1=RankUp(ed1,ed2,ed3,ed4,1);edCondition1.Name="EDCondition1";
var edCondition2=RankDown(ed1,ed2,ed3,ed4,1);edCondition2.Name="EDCondition2";
var ewCondition1=RankUp(ew1,ew2,ew3,ew4,10);ewCondition1.Name="EWCondition1";
var ewCondition2=RankDown(ew1,ew2,ew3,ew4,10);ewCondition2.Name="EWCondition2";
var fdCondition1=RankUp(fd1,fd2,fd3,fd4,1);fdCondition1.Name="FDCondition1";
var fdCondition2=RankDown(fd1,fd2,fd3,fd4,1);fdCondition2.Name="FDCondition2";
var fwCondition1=RankUp(fw1,fw2,fw3,fw4,10);fwCondition1.Name="FWCondition1";
var fwCondition2=RankDown(fw1,fw2,fw3,fw4,10);fwCondition2.Name="FWCondition2";
var gdCondition1=RankUp(gd1,gd2,gd3,gd4,1);gdCondition1.Name="GDCondition1";
var gdCondition2=RankDown(gd1,gd2,gd3,gd4,1);gdCondition2.Name="GDCondition2";
var gwCondition1=RankUp(gw1,gw2,gw3,gw4,10);gwCondition1.Name="GWCondition1";
var gwCondition2=RankDown(gw1,gw2,gw3,gw4,10);gwCondition2.Name="GWCondition2";
var hdCondition1=RankUp(hd1,hd2,hd3,hd4,1);hdCondition1.Name="HDCondition1";
var hdCondition2=RankDown(hd1,hd2,hd3,hd4,1);hdCondition2.Name="HDCondition2";
var hwCondition1=RankUp(hw1,hw2,hw3,hw4,10);hwCondition1.Name="HWCondition1";
var hwCondition2=RankDown(hw1,hw2,hw3,hw4,10);hwCondition2.Name="HWCondition2";
var idCondition1=RankUp(id1,id2,id3,id4,1);idCondition1.Name="IDCondition1";
var idCondition2=RankDown(id1,id2,id3,id4,1);idCondition2.Name="IDCondition2";
var iwCondition1=RankUp(iw1,iw2,iw3,iw4,10);iwCondition1.Name="IWCondition1";
var iwCondition2=RankDown(iw1,iw2,iw3,iw4,10);iwCondition2.Name="IWCondition2";
var jdCondition1=RankUp(jd1,jd2,jd3,jd4,1);jdCondition1.Name="JDCondition1";
var jdCondition2=RankDown(jd1,jd2,jd3,jd4,1);jdCondition2.Name="JDCondition2";
var jwCondition1=RankUp(jw1,jw2,jw3,jw4,10);jwCondition1.Name="JWCondition1";
var jwCondition2=RankDown(jw1,jw2,jw3,jw4,10);jwCondition2.Name="JWCondition2";

// WT holds only the long-period score, so TT-WT equals the short-period score alone.
var wt=wCondition1+wCondition2;wt.Name="WT";
var tt=wCondition1+wCondition2+dCondition1+dCondition2;tt.Name="TT";
var bwt=bwCondition1+bwCondition2;bwt.Name="BWT";
var btt=bwCondition1+bwCondition2+bdCondition1+bdCondition2;btt.Name="BTT";
var cwt=cwCondition1+cwCondition2;cwt.Name="CWT";
var ctt=cwCondition1+cwCondition2+cdCondition1+cdCondition2;ctt.Name="CTT";
var dwt=dwCondition1+dwCondition2;dwt.Name="DWT";
var dtt=dwCondition1+dwCondition2+ddCondition1+ddCondition2;dtt.Name="DTT";
var ewt=ewCondition1+ewCondition2;ewt.Name="EWT";
var ett=ewCondition1+ewCondition2+edCondition1+edCondition2;ett.Name="ETT";
var fwt=fwCondition1+fwCondition2;fwt.Name="FWT";
var ftt=fwCondition1+fwCondition2+fdCondition1+fdCondition2;ftt.Name="FTT";
var gwt=gwCondition1+gwCondition2;gwt.Name="GWT";
var gtt=gwCondition1+gwCondition2+gdCondition1+gdCondition2;gtt.Name="GTT";
var hwt=hwCondition1+hwCondition2;hwt.Name="HWT";
var htt=hwCondition1+hwCondition2+hdCondition1+hdCondition2;htt.Name="HTT";
var iwt=iwCondition1+iwCondition2;iwt.Name="IWT";
var itt=iwCondition1+iwCondition2+idCondition1+idCondition2;itt.Name="ITT";
var jwt=jwCondition1+jwCondition2;jwt.Name="JWT";
var jtt=jwCondition1+jwCondition2+jdCondition1+jdCondition2;jtt.Name="JTT";

// Plain average of the ten groups, each weighted 1/10.
var ttTotal=(tt+btt+ctt+dtt+ett+ftt+gtt+htt+itt+jtt)/10;ttTotal.Name="TTTotal";
var wtTotal=(wt+bwt+cwt+dwt+ewt+fwt+gwt+hwt+iwt+jwt)/10;wtTotal.Name="WTTotal";
// Linear weights 10 down to 1 sum to 55, so the first (shortest) group counts ten times as much as
// group J. For example, all groups at 30 give 30.
var ttTotalW=(10*tt+9*btt+8*ctt+7*dtt+6*ett+5*ftt+4*gtt+3*htt+2*itt+1*jtt)/55;ttTotalW.Name="TTTotalW";
var wtTotalW=(10*wt+9*bwt+8*cwt+7*dwt+6*ewt+5*fwt+4*gwt+3*hwt+2*iwt+1*jwt)/55;wtTotalW.Name="WTTotalW";
// Since TT-WT is the D score, A1 is 1 exactly when the short-period score is zero or positive.
// A2..A10 apply the same test to groups B..J.
var a1=IF(tt>=wt,1,0);a1.Name="A1";
var a2=IF(btt>=bwt,1,0);a2.Name="A2";
var a3=IF(ctt>=cwt,1,0);a3.Name="A3";
var a4=IF(dtt>=dwt,1,0);a4.Name="A4";
var a5=IF(ett>=ewt,1,0);a5.Name="A5";
var a6=IF(ftt>=fwt,1,0);a6.Name="A6";
var a7=IF(gtt>=gwt,1,0);a7.Name="A7";
var a8=IF(htt>=hwt,1,0);a8.Name="A8";
var a9=IF(itt>=iwt,1,0);a9.Name="A9";
var a10=IF(jtt>=jwt,1,0);a10.Name="A10";
// A11 and A12 test the same thing on the averaged scores: 1 when the averaged D part is zero or
// positive.
var a11=IF(ttTotal>=wtTotal,1,0);a11.Name="A11";
var a12=IF(ttTotalW>=wtTotalW,1,0);a12.Name="A12";
// FML pulls the close of other symbols, by default $ADVA and $DECA. Changing Sym1/Sym2 changes the
// breadth source for modes 15 and 16.
var advances=FML(SYM1,"C");advances.Name="AA";
var declines=FML(SYM2,"C");declines.Name="AD";

// ADL is the SUM of advances minus declines. ADLA and ADLA2 are its N1- and N2-bar averages, used
// only by modes 15 and 16.
var adl=SUM(advances-declines);adl.Name="ADL";adl.SetAttrs("Width2,ColorBlack");
var adla=MA(adl,N1);adla.Name="ADLA";adla.SetAttrs("width2,ColorBlue");
var adla2=MA(adl,N2);adla2.Name="ADLA2";adla2.SetAttrs("Width2,ColorRed");
var maxX=MAX(adl,adla);maxX.Name="MaxX";var minX=MIN(adl,adla);minX.Name="MinX";
// Closeup includes an unchanged close, so every bar with a prior close falls in exactly one of
// Closeup or CloseDn.
var closeUp=CLOSE>=REF(CLOSE,1);closeUp.Name="Closeup";
var closeDn=CLOSE<REF(CLOSE,1);closeDn.Name="CloseDn";
// Bar colouring: DALDARA picks a single mode, and each AA series is STOCK on bars that match it and
// NaN elsewhere, leaving the bar to another series. Up closes draw hollow (white brush) and down
// closes draw filled. DALDARA 1 uses A12 and 2 uses A11. DALDARA 0 matches no series, so no bars are
// recoloured.
var aa1=IF(DALDARA==1 & a12==0 & closeUp,STOCK,IF(DALDARA==2 & a11==0 & closeUp,STOCK,double.NaN));aa1.Name="AA1";aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa2=IF(DALDARA==1 & a12==0 & closeDn,STOCK,IF(DALDARA==2 & a11==0 & closeDn,STOCK,double.NaN));aa2.Name="AA2";aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa3=IF(DALDARA==1 & a12==1 & closeUp,STOCK,IF(DALDARA==2 & a11==1 & closeUp,STOCK,double.NaN));aa3.Name="AA3";aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
var aa4=IF(DALDARA==1 & a12==1 & closeDn,STOCK,IF(DALDARA==2 & a11==1 & closeDn,STOCK,double.NaN));aa4.Name="AA4";aa4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

// Modes 3-7 use A1..A5 (groups T, B, C, D, E). Blue marks a zero or positive short score, dark red
// a negative one.
var aa5=IF(DALDARA==3 & a1==0 & closeUp,STOCK,IF(DALDARA==4 & a2==0 & closeUp,STOCK,IF(DALDARA==5 & a3==0 & closeUp,STOCK,IF(DALDARA==6 & a4==0 & closeUp,STOCK,IF(DALDARA==7 & a5==0 & closeUp,STOCK,double.NaN)))));aa5.Name="AA5";aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa6=IF(DALDARA==3 & a1==0 & closeDn,STOCK,IF(DALDARA==4 & a2==0 & closeDn,STOCK,IF(DALDARA==5 & a3==0 & closeDn,STOCK,IF(DALDARA==6 & a4==0 & closeDn,STOCK,IF(DALDARA==7 & a5==0 & closeDn,STOCK,double.NaN)))));aa6.Name="AA6";aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa7=IF(DALDARA==3 & a1==1 & closeUp,STOCK,IF(DALDARA==4 & a2==1 & closeUp,STOCK,IF(DALDARA==5 & a3==1 & closeUp,STOCK,IF(DALDARA==6 & a4==1 & closeUp,STOCK,IF(DALDARA==7 & a5==1 & closeUp,STOCK,double.NaN)))));aa7.Name="AA7";aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa8=IF(DALDARA==3 & a1==1 & closeDn,STOCK,IF(DALDARA==4 & a2==1 & closeDn,STOCK,IF(DALDARA==5 & a3==1 & closeDn,STOCK,IF(DALDARA==6 & a4==1 & closeDn,STOCK,IF(DALDARA==7 & a5==1 & closeDn,STOCK,double.NaN)))));aa8.Name="AA8";aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Modes 8-12 use A6..A10 (groups F..J) with the same colours.
var aa9=IF(DALDARA==8 & a6==0 & closeUp,STOCK,IF(DALDARA==9 & a7==0 & closeUp,STOCK,IF(DALDARA==10 & a8==0 & closeUp,STOCK,IF(DALDARA==11 & a9==0 & closeUp,STOCK,IF(DALDARA==12 & a10==0 & closeUp,STOCK,double.NaN)))));aa9.Name="AA9";aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa10=IF(DALDARA==8 & a6==0 & closeDn,STOCK,IF(DALDARA==9 & a7==0 & closeDn,STOCK,IF(DALDARA==10 & a8==0 & closeDn,STOCK,IF(DALDARA==11 & a9==0 & closeDn,STOCK,IF(DALDARA==12 & a10==0 & closeDn,STOCK,double.NaN)))));aa10.Name="AA10";aa10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa11=IF(DALDARA==8 & a6==1 & closeUp,STOCK,IF(DALDARA==9 & a7==1 & closeUp,STOCK,IF(DALDARA==10 & a8==1 & closeUp,STOCK,IF(DALDARA==11 & a9==1 & closeUp,STOCK,IF(DALDARA==12 & a10==1 & closeUp,STOCK,double.NaN)))));aa11.Name="AA11";aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa12=IF(DALDARA==8 & a6==1 & closeDn,STOCK,IF(DALDARA==9 & a7==1 & closeDn,STOCK,IF(DALDARA==10 & a8==1 & closeDn,STOCK,IF(DALDARA==11 & a9==1 & closeDn,STOCK,IF(DALDARA==12 & a10==1 & closeDn,STOCK,double.NaN)))));aa12.Name="AA12";aa12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Mode 13 places the close against the pivot pair: below PLmn is dark red, at or above PLmx is
// blue, and between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
var aa13=IF(DALDARA==13 & CLOSE<pivotMin & closeUp,STOCK,double.NaN);aa13.Name="AA13";aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa14=IF(DALDARA==13 & CLOSE<pivotMin & closeDn,STOCK,double.NaN);aa14.Name="AA14";aa14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa15=IF(DALDARA==13 & CLOSE>=pivotMax & closeUp,STOCK,double.NaN);aa15.Name="AA15";aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa16=IF(DALDARA==13 & CLOSE>=pivotMax & closeDn,STOCK,double.NaN);aa16.Name="AA16";aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var aa17=IF(DALDARA==13 & CLOSE>=pivotMin & CLOSE<pivotMax & closeUp,STOCK,double.NaN);aa17.Name="AA17";aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var aa18=IF(DALDARA==13 & CLOSE>=pivotMin & CLOSE<pivotMax & closeDn,STOCK,double.NaN);aa18.Name="AA18";aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 14 applies the same three-band rule to the Tenkan/Kijun pair, with the same unmatched case
// at exactly MnTK.
var aa19=IF(DALDARA==14 & CLOSE<minTK & closeUp,STOCK,double.NaN);aa19.Name="AA19";aa19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa20=IF(DALDARA==14 & CLOSE<minTK & closeDn,STOCK,double.NaN);aa20.Name="AA20";aa20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa21=IF(DALDARA==14 & CLOSE>=maxTK & closeUp,STOCK,double.NaN);aa21.Name="AA21";aa21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa22=IF(DALDARA==14 & CLOSE>=maxTK & closeDn,STOCK,double.NaN);aa22.Name="AA22";aa22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var aa23=IF(DALDARA==14 & CLOSE>=minTK & CLOSE<maxTK & closeUp,STOCK,double.NaN);aa23.Name="AA23";aa23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var aa24=IF(DALDARA==14 & CLOSE>=minTK & CLOSE<maxTK & closeDn,STOCK,double.NaN);aa24.Name="AA24";aa24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 15 compares ADL with its N1 average. Equality counts as blue.
var aa25=IF(DALDARA==15 & adl<adla & closeUp,STOCK,double.NaN);aa25.Name="AA25";aa25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa26=IF(DALDARA==15 & adl<adla & closeDn,STOCK,double.NaN);aa26.Name="AA26";aa26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa27=IF(DALDARA==15 & adl>=adla & closeUp,STOCK,double.NaN);aa27.Name="AA27";aa27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa28=IF(DALDARA==15 & adl>=adla & closeDn,STOCK,double.NaN);aa28.Name="AA28";aa28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Mode 16 compares the N1 and N2 averages of ADL. Equality counts as blue.
var aa29=IF(DALDARA==16 & adla<adla2 & closeUp,STOCK,double.NaN);aa29.Name="AA29";aa29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var aa30=IF(DALDARA==16 & adla<adla2 & closeDn,STOCK,double.NaN);aa30.Name="AA30";aa30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var aa31=IF(DALDARA==16 & adla>=adla2 & closeUp,STOCK,double.NaN);aa31.Name="AA31";aa31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var aa32=IF(DALDARA==16 & adla>=adla2 & closeDn,STOCK,double.NaN);aa32.Name="AA32";aa32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Hides the value labels of the colouring series, since each one only echoes price.
SETTEXTVISIBLE(aa1,false);SETTEXTVISIBLE(aa2,false);SETTEXTVISIBLE(aa3,false);SETTEXTVISIBLE(aa4,false);SETTEXTVISIBLE(aa5,false);
SETTEXTVISIBLE(aa6,false);SETTEXTVISIBLE(aa7,false);SETTEXTVISIBLE(aa8,false);SETTEXTVISIBLE(aa9,false);SETTEXTVISIBLE(aa10,false);SETTEXTVISIBLE(aa11,false);
SETTEXTVISIBLE(aa12,false);SETTEXTVISIBLE(aa13,false);SETTEXTVISIBLE(aa14,false);SETTEXTVISIBLE(aa15,false);SETTEXTVISIBLE(aa16,false);
SETTEXTVISIBLE(aa17,false);SETTEXTVISIBLE(aa18,false);SETTEXTVISIBLE(aa19,false);SETTEXTVISIBLE(aa20,false);SETTEXTVISIBLE(aa21,false);
SETTEXTVISIBLE(aa22,false);SETTEXTVISIBLE(aa23,false);SETTEXTVISIBLE(aa24,false);SETTEXTVISIBLE(aa25,false);SETTEXTVISIBLE(aa26,false);
SETTEXTVISIBLE(aa27,false);SETTEXTVISIBLE(aa28,false);SETTEXTVISIBLE(aa29,false);SETTEXTVISIBLE(aa30,false);SETTEXTVISIBLE(aa31,false);SETTEXTVISIBLE(aa32,false);

	     // Output order sets the series list. Fills come after the lines they shade, and the
	     // coloured bars come last.
	     return new FormulaPackage(new FormulaData[]{highHigh, highLow, lowHigh, lowLow, dca2, upperZone, lowerZone, tenkan, kijun, senkouA, senkouB,
tkAboveCloud, tkBelowCloud, bullCloud, bearCloud, bullTKFill, bearTKFill, pivotDaily, pivotDailyRef, pivotWeekly, pivotUpFill, pivotDownFill,
aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16,
aa17, aa18, aa19, aa20, aa21, aa22, aa23, aa24, aa25, aa26, aa27, aa28, aa29, aa30, aa31, aa32}, "");
      }
   }
}
