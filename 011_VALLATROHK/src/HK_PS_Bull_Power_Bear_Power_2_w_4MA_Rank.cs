/*
 * Scores the ordering of four simple averages of the mean bar price on a scale from -5 to 5. That
 * score, instead of a fixed-average filter, gates the same slope-timing Long/Short system. Each P
 * and M series adds a fixed score when the averages fall in one of its strict orderings, and Total
 * sums them. Long or Short holds only when the timing agrees with Total's sign.
 */
namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_PS_Bull_Power_Bear_Power_2_w_4MA_Rank  : JalveVel.Edge.Scripting.FormulaBase
{
   /// <summary>
   /// N is the regression window for both slope events. N1 to N4 are the lengths of the four
   /// averages whose order is ranked.
   /// </summary>
   public double N;
   public double N1;
   public double N2;
   public double N3;
   public double N4;
   public HK_PS_Bull_Power_Bear_Power_2_w_4MA_Rank() : base()
   {
    base.AddParam("N","5","2","100","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
	   // The registered values 5, 20, 60 and 120 order the averages from fastest to slowest. The
	   // score reflects only how SMA1 to SMA4 are ordered, whatever lengths they end up with.
	   base.AddParam("N1","5","2","200","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
	   base.AddParam("N2","20","4","250","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
	   base.AddParam("N3","60","8","300","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
	   base.AddParam("N4","120","16","350","",JalveVel.Edge.Scripting.FormulaParamType.Parameter);
  }

   public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) 
   {
   base.DataProvider=DP;
   // Price is the mean of open, high, low and close, so all four averages smooth the same series.
   JalveVel.Edge.Scripting.FormulaData Price=(O+H+L+C)/4; Price.Name="Price";
   JalveVel.Edge.Scripting.FormulaData SMA1=MA(Price,N1); SMA1.Name="SMA1";
   JalveVel.Edge.Scripting.FormulaData SMA2=MA(Price,N2); SMA2.Name="SMA2";
   JalveVel.Edge.Scripting.FormulaData SMA3=MA(Price,N3); SMA3.Name="SMA3";
   JalveVel.Edge.Scripting.FormulaData SMA4=MA(Price,N4); SMA4.Name="SMA4";
   // Orderings read from the highest average down. SMA1>SMA2>SMA3>SMA4 scores 5, and its full
   // reverse in M5 scores -5. Every listed ordering's reverse scores the negative: for example,
   // 1>2>4>3 scores 4 in Con4A and 3>4>2>1 scores -4 in ConM4A.
   JalveVel.Edge.Scripting.FormulaData P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0); P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
   JalveVel.Edge.Scripting.FormulaData Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0); Con4A.Name="Con4A";
   JalveVel.Edge.Scripting.FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0); Con4B.Name="Con4B";
   JalveVel.Edge.Scripting.FormulaData Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0); Con4C.Name="Con4C";
   // The sub-conditions at one score level are mutually exclusive strict orderings, so their sum
   // is 4 or 0, never 8.
   JalveVel.Edge.Scripting.FormulaData P4=Con4A+Con4B+Con4C; P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
   JalveVel.Edge.Scripting.FormulaData P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0); P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
   JalveVel.Edge.Scripting.FormulaData Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0); Con2A.Name="Con2A";
   JalveVel.Edge.Scripting.FormulaData Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0); Con2B.Name="Con2B";
   JalveVel.Edge.Scripting.FormulaData Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0); Con2C.Name="Con2C";
   JalveVel.Edge.Scripting.FormulaData Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0); Con2D.Name="Con2D";
   JalveVel.Edge.Scripting.FormulaData P2=Con2A+Con2B+Con2C+Con2D; P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
   JalveVel.Edge.Scripting.FormulaData Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0); Con1A.Name="Con1A";
   JalveVel.Edge.Scripting.FormulaData Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0); Con1B.Name="Con1B";
   JalveVel.Edge.Scripting.FormulaData P1=Con1A+Con1B; P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
   JalveVel.Edge.Scripting.FormulaData M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0); M5.Name="M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
   JalveVel.Edge.Scripting.FormulaData ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0); ConM4A.Name="ConM4A";
   JalveVel.Edge.Scripting.FormulaData ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0); ConM4B.Name="ConM4B";
   JalveVel.Edge.Scripting.FormulaData ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0); ConM4C.Name="ConM4C";
   JalveVel.Edge.Scripting.FormulaData M4=ConM4A+ConM4B+ConM4C; M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
   JalveVel.Edge.Scripting.FormulaData M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0); M3.Name="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
   JalveVel.Edge.Scripting.FormulaData ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0); ConM2A.Name="ConM2A";
   JalveVel.Edge.Scripting.FormulaData ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0); ConM2B.Name="ConM2B";
   JalveVel.Edge.Scripting.FormulaData ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0); ConM2C.Name="ConM2C";
   JalveVel.Edge.Scripting.FormulaData ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0); ConM2D.Name="ConM2D";
   JalveVel.Edge.Scripting.FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D; M2.Name="M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
   JalveVel.Edge.Scripting.FormulaData ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0); ConM1A.Name="ConM1A";
   JalveVel.Edge.Scripting.FormulaData ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0); ConM1B.Name="ConM1B";
   JalveVel.Edge.Scripting.FormulaData M1=ConM1A+ConM1B; M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
   // The 22 listed orderings cover all 24 strict arrangements except SMA2>SMA4>SMA1>SMA3 and
   // SMA3>SMA1>SMA4>SMA2. Those two score 0, as do bars where any two averages are equal. At most
   // one term is nonzero, so Total stays within -5 to 5.
   JalveVel.Edge.Scripting.FormulaData Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name="Total"; Total.SetAttrs("ColorBlack");
   JalveVel.Edge.Scripting.FormulaData Var1=SLOPELR((L-EMA(C,13)),N)>REF(SLOPELR((L-EMA(C,13)),N),1); Var1.Name="Var1";
   JalveVel.Edge.Scripting.FormulaData Var2=SLOPELR((H-EMA(C,13)),N)<REF(SLOPELR((H-EMA(C,13)),N),1); Var2.Name="Var2";
   // a holds when the low-side slope event fired more recently than the high-side one. b is its
   // exact complement, because the IF yields only 1 or 0.
   JalveVel.Edge.Scripting.FormulaData a=(IF((BARSSINCE(Var1)<BARSSINCE(Var2)),1,0))==1; a.Name="a";
   JalveVel.Edge.Scripting.FormulaData b=(IF((BARSSINCE(Var1)<BARSSINCE(Var2)),1,0))==0; b.Name="b";
   // Long needs the timing side a plus a positive rank. For example, a Total of 3
   // (SMA2>SMA1>SMA4>SMA3) with a holding gives Long, while a Total of 0 blocks both sides.
   JalveVel.Edge.Scripting.FormulaData Long=(BARSSINCE(a)<BARSSINCE(b)) & Total>0; Long.Name="Long"; Long.SetAttrs("ColorGreen");
   JalveVel.Edge.Scripting.FormulaData Short=(BARSSINCE(a)>BARSSINCE(b)) & Total<0; Short.Name="Short"; Short.SetAttrs("ColorRed");
   JalveVel.Edge.Scripting.FormulaData LFill=FILLRGN(Long>0,0,Long); LFill.SetAttrs("Brush#50008000");
   JalveVel.Edge.Scripting.FormulaData SFill=FILLRGN(Short>0,0,Short); SFill.SetAttrs("Brush#50800000");
    // Long and Short are returned as lines, ahead of the two fills that shade them.
    return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{Long,Short,LFill,SFill},"");
}
	public override string LongName { get { return "System"; } }
	public override string Description { get  { return "";} }
}

}
