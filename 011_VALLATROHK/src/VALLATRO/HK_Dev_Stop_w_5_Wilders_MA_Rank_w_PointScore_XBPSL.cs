/*
 * Scores each bar by how five weighted averages of the bar's mean price rank against one another,
 * from +10 to -10. It then builds six volatility stop bands on the side chosen by that score's
 * sign. Each band the bar's low clears, or whose high stays under it, adds weighted points. Run
 * returns only the series marking where that point score crosses below the PSL parameter. N1 to N5
 * set the five average periods and PSL the crossing level. All work is done on whole series inside
 * one Run call.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO
{
	namespace LANDERA
	{
		[UserCategoryAttribute("LANDERA")]	//用户自定义公式目录,如果欲自定义目录,请告知开发人员
		public class HK_Dev_Stop_w_5_Wilders_MA_Rank_w_PointScore_XBPSL : FormulaBase
		{
			/// <summary>
			/// These fields carry the same names as the parameters registered in the constructor.
			/// N1 to N5 are the periods handed to WMA, and by default they grow from 3 to 21, so
			/// SMA1 is the quickest average to react and SMA5 the slowest.
			/// </summary>
			public double N1;
			public double N2;
			public double N3;
			public double N4;
			public double N5;
			/// <summary>
			/// This is the level PointScore has to cross below for Event to mark a bar.
			/// </summary>
			public double PSL;

			/// <summary>
			/// Registers the six tunable parameters, with the default value as the second argument.
			/// For PSL the other two strings, -20.5 and 20.5, sit just inside the ±21 extremes that
			/// PointScore can reach.
			/// </summary>
			public HK_Dev_Stop_w_5_Wilders_MA_Rank_w_PointScore_XBPSL()
			{
				//Add Parameter
				AddParam("N1","3","0","100","",FormulaParamType.Double);
				AddParam("N2","5","0","200","",FormulaParamType.Double);
				AddParam("N3","8","0","300","",FormulaParamType.Double);
				AddParam("N4","13","0","400","",FormulaParamType.Double);
				AddParam("N5","21","0","500","",FormulaParamType.Double);
				AddParam("PSL","0","-20.5","20.5","",FormulaParamType.Double);
			}
			

			/// <summary>
			/// Builds every series from the bars in DP, but only Event is packaged and returned.
			/// All the other named series are intermediate steps that exist only within this call.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				//数据赋值必须要有这一句
				DataProvider = DP;

				FormulaData Price;
				// Takes the mean of open, high, low and close for each bar. For example, O=10,
				// H=12, L=9 and C=11 give 10.5. All five averages below are taken of this one
				// series.
				Price = (O + H + L + C) / 4;
				Price.Name = "Price";	
				
				FormulaData SMA1;
				// Although they are named SMA, these hold the platform's WMA results for periods
				// N1 to N5. From here on they are only compared with each other, never with price.
				SMA1 = WMA(Price, N1);
				SMA1.Name = "SMA1";	
				
				FormulaData SMA2;
				SMA2 = WMA(Price, N2);
				SMA2.Name = "SMA2";	
				
				FormulaData SMA3;
				SMA3 = WMA(Price, N3);
				SMA3.Name = "SMA3";		
				
				FormulaData SMA4;
				SMA4 = WMA(Price, N4);
				SMA4.Name = "SMA4";	
				
				FormulaData SMA5;
				SMA5 = WMA(Price, N5);
				SMA5.Name = "SMA5";	
				
				//==========
				FormulaData Con10;
				// Each Con line tests one complete strict ordering of the five averages by joining
				// four > comparisons with &. It yields its score on bars where the ordering holds,
				// else 0. This line is the fully ordered case, SMA1 over SMA2 over SMA3 over SMA4
				// over SMA5, and it scores 10. Because every comparison is strict, any bar where
				// two averages are equal matches no line at all and gets 0.
				Con10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0);
				Con10.Name = "P10";
				
				FormulaData Con9A;
				Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);
				Con9A.Name = "Con9A";
				
				FormulaData Con9B;
				Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);
				Con9B.Name = "Con9B";
				
				FormulaData Con9C;
				Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0);
				Con9C.Name = "Con9C";
				
				FormulaData Con9D;
				Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0);
				Con9D.Name = "Con9D";
				
				FormulaData P9;
				// Each group sum adds the lines that share one score. Two different strict
				// orderings of the same five values cannot both be true on one bar, so a bar that
				// matches one line of this group gets exactly 9 from it.
				P9 = Con9A + Con9B + Con9C + Con9D;
				P9. Name = "P9";
				
				FormulaData Con8A;
				Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0);
				Con8A.Name = "Con8A";
				
				FormulaData Con8B;
				Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0);
				Con8B.Name = "Con8B";
				
				FormulaData Con8C;
				Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0);
				Con8C.Name = "Con8C";
				
				FormulaData P8;
				// This follows the same pattern as the group above, with a score of 8. The lines
				// that fill it differ only in which averages swap places.
				P8 = Con8A + Con8B + Con8C;
				P8. Name = "P8";
				
				FormulaData Con7A;
				Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0);
				Con7A.Name = "Con7A";
				
				FormulaData Con7B;
				Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);
				Con7B.Name = "Con7B";

				FormulaData Con7C;
				Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);
				Con7C.Name = "Con7C";
				
				FormulaData Con7D;
				Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0);
				Con7D.Name = "Con7D";
				
				FormulaData Con7E;
				Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0);
				Con7E.Name = "Con7E";
				
				FormulaData Con7F;
				Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0);
				Con7F.Name = "Con7F";
				
				FormulaData P7;
				// The six score-7 orderings are gathered here. Many of them differ from the top
				// ordering by moving a single average one or two places.
				P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
				P7. Name = "P7";
				
				FormulaData Con6A;
				Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0);
				Con6A.Name = "Con6A";
				
				FormulaData Con6B;
				Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);
				Con6B.Name = "Con6B";
				
				FormulaData Con6C;
				Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);
				Con6C.Name = "Con6C";
				
				FormulaData Con6D;
				Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);
				Con6D.Name = "Con6D";
				
				FormulaData Con6E;
				Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);
				Con6E.Name = "Con6E";
				
				FormulaData Con6F;
				Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);
				Con6F.Name = "Con6F";
				
				FormulaData Con6G;
				Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0);
				Con6G.Name = "Con6G";
				
				FormulaData P6;
				P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
				P6. Name = "P6";
				
				FormulaData Con5A;
				Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);
				Con5A.Name = "Con5A";
				
				FormulaData Con5B;
				Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);
				Con5B.Name = "Con5B";
				
				FormulaData Con5C;
				Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);
				Con5C.Name = "Con5C";
				
				FormulaData Con5D;
				Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);
				Con5D.Name = "Con5D";
				
				FormulaData Con5E;
				Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);
				Con5E.Name = "Con5E";
				
				FormulaData Con5F;
				Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);
				Con5F.Name = "Con5F";
				
				FormulaData P5;
				P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
				P5. Name = "P5";
				
				FormulaData Con4A;
				Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);
				Con4A.Name = "Con4A";
				
				FormulaData Con4B;
				Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);
				Con4B.Name = "Con4B";
				
				FormulaData Con4C;
				Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);
				Con4C.Name = "Con4C";
				
				FormulaData Con4D;
				Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);
				Con4D.Name = "Con4D";
				
				FormulaData P4;
				P4 = Con4A + Con4B + Con4C + Con4D;
				P4. Name = "P4";
				
				FormulaData Con3A;
				Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);
				Con3A.Name = "Con3A";
				
				FormulaData Con3B;
				Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);
				Con3B.Name = "Con3B";
				
				FormulaData Con3C;
				Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);
				Con3C.Name = "Con3C";
				
				FormulaData Con3D;
				Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0);
				Con3D.Name = "Con3D";
				
				FormulaData Con3E;
				Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0);
				Con3E.Name = "Con3E";
				
				FormulaData Con3F;
				Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0);
				Con3F.Name = "Con3F";
				
				FormulaData Con3G;
				Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0);
				Con3G.Name = "Con3G";
				
				FormulaData Con3H;
				Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0);
				Con3H.Name = "Con3H";
				
				FormulaData Con3I;
				Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0);
				Con3I.Name = "Con3I";
				
				FormulaData Con3J;
				Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0);
				Con3J.Name = "Con3J";
				
				FormulaData P3;
				// There are ten score-3 orderings, so P3 holds 3 on any bar that matches one of
				// them and 0 on every other bar.
				P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
				P3. Name = "P3";
				
				FormulaData Con2A;
				Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);
				Con2A.Name = "Con2A";
				
				FormulaData Con2B;
				Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);
				Con2B.Name = "Con2B";
				
				FormulaData Con2C;
				Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);
				Con2C.Name = "Con2C";
				
				FormulaData Con2D;
				Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);
				Con2D.Name = "Con2D";
				
				FormulaData Con2E;
				Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0);
				Con2E.Name = "Con2E";
				
				FormulaData Con2F;
				Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0);
				Con2F.Name = "Con2F";
				
				FormulaData P2;
				P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
				P2. Name = "P2";
				
				FormulaData Con1A;
				Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0);
				Con1A.Name = "Con1A";
				
				FormulaData Con1B;
				Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0);
				Con1B.Name = "Con1B";
				
				FormulaData Con1C;
				Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0);
				Con1C.Name = "Con1C";
				
				FormulaData Con1D;
				Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0);
				Con1D.Name = "Con1D";
				
				FormulaData Con1E;
				Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0);
				Con1E.Name = "Con1E";
				
				FormulaData Con1F;
				Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0);
				Con1F.Name = "Con1F";
				
				FormulaData Con1G;
				Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0);
				Con1G.Name = "Con1G";
				
				FormulaData Con1H;
				Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0);
				Con1H.Name = "Con1H";
				
				FormulaData Con1I;
				Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0);
				Con1I.Name = "Con1I";
				
				FormulaData Con1J;
				Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0);
				Con1J.Name = "Con1J";
				
				FormulaData P1;
				P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
				P1.Name = "P1";
				
				FormulaData ConM1A;
				// From here on the groups carry negative scores, -1 through -10, for further
				// orderings of the same five averages. Each is built the same way: a full strict
				// chain that yields its negative score only on bars where the chain holds.
				ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0);
				ConM1A.Name = "ConM1A";
				
				FormulaData ConM1B;
				ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0);
				ConM1B.Name = "ConM1B";
				
				FormulaData ConM1C;
				ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0);
				ConM1C.Name = "ConM1C";
				
				FormulaData ConM1D;
				ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0);
				ConM1D.Name = "ConM1D";
				
				FormulaData ConM1E;
				ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0);
				ConM1E.Name = "ConM1E";
				
				FormulaData ConM1F;
				ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0);
				ConM1F.Name = "ConM1F";
				
				FormulaData ConM1G;
				ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0);
				ConM1G.Name = "ConM1G";
				
				FormulaData ConM1H;
				ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0);
				ConM1H.Name = "ConM1H";
				
				FormulaData ConM1I;
				ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0);
				ConM1I.Name = "ConM1I";
				
				FormulaData ConM1J;
				ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0);
				ConM1J.Name = "ConM1J";
				
				FormulaData M1;
				M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
				M1.Name = "M1";
				
				FormulaData ConM2A;
				ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0);
				ConM2A.Name = "ConM2A";
				
				FormulaData ConM2B;
				ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0);
				ConM2B.Name = "ConM2B";
				
				FormulaData ConM2C;
				ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0);
				ConM2C.Name = "ConM2C";
				
				FormulaData ConM2D;
				ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0);
				ConM2D.Name = "ConM2D";
				
				FormulaData ConM2E;
				ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0);
				ConM2E.Name = "ConM2E";
				
				FormulaData ConM2F;
				ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0);
				ConM2F.Name = "ConM2F";
				
				FormulaData M2;
				M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
				M2.Name = "M2";
				
				FormulaData ConM3A;
				ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0);
				ConM3A.Name = "ConM3A";
				
				FormulaData ConM3B;
				ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0);
				ConM3B.Name = "ConM3B";
				
				FormulaData ConM3C;
				ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0);
				ConM3C.Name = "ConM3C";
				
				FormulaData ConM3D;
				ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0);
				ConM3D.Name = "ConM3D";
				
				FormulaData ConM3E;
				ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0);
				ConM3E.Name = "ConM3E";
				
				FormulaData ConM3F;
				ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0);
				ConM3F.Name = "ConM3F";
				
				FormulaData ConM3G;
				ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0);
				ConM3G.Name = "ConM3G";
				
				FormulaData ConM3H;
				ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0);
				ConM3H.Name = "ConM3H";
				
				FormulaData ConM3I;
				ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0);
				ConM3I.Name = "ConM3I";
				
				FormulaData ConM3J;
				ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0);
				ConM3J.Name = "ConM3J";
				
				FormulaData M3;
				M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
				M3.Name = "M3";
				
				FormulaData ConM4A;
				ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0);
				ConM4A.Name = "ConM4A";
				
				FormulaData ConM4B;
				ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0);
				ConM4B.Name = "ConM4B";
				
				FormulaData ConM4C;
				ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0);
				ConM4C.Name = "ConM4C";
				
				FormulaData ConM4D;
				ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0);
				ConM4D.Name = "ConM4D";
				
				FormulaData M4;
				M4 = ConM4A + ConM4B + ConM4C + ConM4D;
				M4.Name = "M4";
				
				FormulaData ConM5A;
				ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0);
				ConM5A.Name = "ConM5A";
				
				FormulaData ConM5B;
				ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0);
				ConM5B.Name = "ConM5B";
				
				FormulaData ConM5C;
				ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0);
				ConM5C.Name = "ConM5C";
				
				FormulaData ConM5D;
				ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0);
				ConM5D.Name = "ConM5D";
				
				FormulaData ConM5E;
				ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0);
				ConM5E.Name = "ConM5E";
				
				FormulaData ConM5F;
				ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0);
				ConM5F.Name = "ConM5F";
				
				FormulaData M5;
				M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
				M5.Name = "M5";
				
				FormulaData ConM6A;
				ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0);
				ConM6A.Name = "ConM6A";
				
				FormulaData ConM6B;
				ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0);
				ConM6B.Name = "ConM6B";
				
				FormulaData ConM6C;
				ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0);
				ConM6C.Name = "ConM6C";
				
				FormulaData ConM6D;
				ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0);
				ConM6D.Name = "ConM6D";
				
				FormulaData ConM6E;
				ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0);
				ConM6E.Name = "ConM6E";
				
				FormulaData ConM6F;
				ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0);
				ConM6F.Name = "ConM6F";
				
				FormulaData ConM6G;
				ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0);
				ConM6G.Name = "ConM6G";
				
				FormulaData M6;
				M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
				M6.Name = "M6";
				
				FormulaData ConM7A;
				ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0);
				ConM7A.Name = "ConM7A";
				
				FormulaData ConM7B;
				ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0);
				ConM7B.Name = "ConM7B";
				
				FormulaData ConM7C;
				ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0);
				ConM7C.Name = "ConM7C";
				
				FormulaData ConM7D;
				ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0);
				ConM7D.Name = "ConM7D";
				
				FormulaData ConM7E;
				ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0);
				ConM7E.Name = "ConM7E";
				
				FormulaData ConM7F;
				ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0);
				ConM7F.Name = "ConM7F";
				
				FormulaData M7;
				M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
				M7.Name = "M7";
				
				FormulaData ConM8A;
				ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0);
				ConM8A.Name = "ConM8A";
				
				FormulaData ConM8B;
				ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0);
				ConM8B.Name = "ConM8B";
				
				FormulaData ConM8C;
				ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0);
				ConM8C.Name = "ConM8C";
				
				FormulaData M8;
				M8 = ConM8A + ConM8B + ConM8C;
				M8.Name = "M8";
				
				FormulaData ConM9A;
				ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0);
				ConM9A.Name = "ConM9A";
				
				FormulaData ConM9B;
				ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0);
				ConM9B.Name = "ConM9B";
				
				FormulaData ConM9C;
				ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0);
				ConM9C.Name = "ConM9C";
				
				FormulaData ConM9D;
				ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0);
				ConM9D.Name = "ConM9D";
				
				FormulaData M9;
				M9 = ConM9A + ConM9B + ConM9C + ConM9D;
				M9.Name = "M9";
				
				FormulaData M10;
				// This is the single exact reverse of Con10, with the slowest average on top and
				// the fastest at the bottom. Being one line, it needs no group sum.
				M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10,0);
				M10.Name = "M10";
				
				FormulaData Total;
				// Adds every positive and negative group, so only the lines whose ordering holds
				// on a bar add to it. For example, SMA1>SMA2>SMA3>SMA5>SMA4 matches Con9A and
				// gives Total 9. Later steps use only its sign. Above 0 selects the long-side
				// bands and the positive PointScore branches, below 0 the negative branches.
				// Exactly 0 still takes the else side of the bands but gives no points.
				Total = Con10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
				  //DEV止损------------------------------				
				Total.Name = "Total";	
				// Sets the drawing style for Total. It only has an effect where Total is shown,
				// since Run returns Event alone.
				Total.SetAttrs("Width2,  ColorBlack");
				
				FormulaData AVTR;
				// Averages the two-bar range over 20 bars: the highest high of the current and
				// previous bar minus the lowest low of those two. For example, bars with high/low
				// 105/100 then 107/102 give 107-100=7 for the current bar.
				AVTR = MA(HHV(H,2) - LLV(L,2), 20);
				AVTR.Name = "AVTR";	
				
				FormulaData SD;
				// Takes the standard deviation of the same two-bar range over 20 bars. Because it
				// cannot be negative, the k*SD steps below keep the six bands in a fixed order.
				SD = STD(HHV(H,2) - LLV(L,2),20);
				SD.Name = "SD";	
				
				FormulaData Val6;
				// All six bands share one form and differ only in the SD multiple k. When Total>0,
				// a band is the highest over 20 bars of the high less AVTR less k*SD, an offset
				// below the highs. Otherwise it is the lowest over 20 bars of the low plus AVTR
				// plus k*SD, an offset above the lows. Both branches are whole series and IF picks
				// between them per bar, so a change of sign in Total switches sides on that same
				// bar. Val6 uses k=4 and is the band farthest out.
				Val6= IF(Total>0,HHV(H - AVTR - 4*SD,20),LLV(L + AVTR + 4*SD,20));
				Val6.Name = "Val6";
				Val6.SetAttrs("crossdot");	
				
				FormulaData Val5;
				Val5= IF(Total>0,HHV(H - AVTR - 3*SD,20),LLV(L + AVTR + 3*SD,20));
				Val5.Name = "Val5";	
				Val5.SetAttrs("crossdot");	
				
				FormulaData Val4;
				Val4= IF(Total>0,HHV(H - AVTR - 2*SD,20),LLV(L + AVTR + 2*SD,20));
				Val4.Name = "Val4";	
				Val4.SetAttrs("crossdot");	
				
				FormulaData Val3;
				Val3= IF(Total>0,HHV(H - AVTR - SD,20),LLV(L + AVTR + SD,20));
				Val3.Name = "Val3";	
				Val3.SetAttrs("crossdot");
				
				FormulaData Val2;
				// Here k is 0, so the offset is AVTR alone.
				Val2= IF(Total>0,HHV(H - AVTR,20),LLV(L + AVTR,20));
				Val2.Name = "Val2";	
				Val2.SetAttrs("crossdot");	
				
				FormulaData Val1;
				// This band adds SD back on the long side and takes it off on the short side,
				// which gives the smallest offset of the six. With H=100, AVTR=2 and SD=0.5, the
				// long-side candidates are 98.5 for Val1, 98 for Val2 and 96 for Val6. Taking the
				// 20-bar highest of pointwise larger candidates keeps Val1 ≥ Val2 ≥ … ≥ Val6 on
				// the long side. On the short side the order is reversed.
				Val1= IF(Total>0,HHV(H - AVTR + SD,20),LLV(L + AVTR - SD,20));
				Val1.Name = "Val1";	
				Val1.SetAttrs("crossdot");
				//--//DEV止损------------------------------	
				
				FormulaData PS1;
				// Each PS line pays its points when Total>0 and the low is above its band. It pays
				// the negative of those points when Total<0 and the high is below the band. A
				// Total of 0 always gives 0. The nearest band, Val1, is worth 6 and the farthest,
				// Val6, is worth 1. Because the bands are nested, clearing Val1 means clearing all
				// six.
				PS1= IF(Total > 0 & L>Val1,6,IF(Total < 0 & H<Val1,-6,0));
				PS1.Name = "PS1";	
				
				FormulaData PS2;
				PS2= IF(Total > 0 & L>Val2,5, IF(Total < 0 & H<Val2,-5,0));
				PS2.Name = "PS2";
				
				FormulaData PS3;
				PS3 = IF(Total > 0 & L>Val3,4, IF(Total < 0 & H<Val3,-4,0));
				PS3.Name = "PS3";
				
				FormulaData PS4;
				PS4= IF(Total > 0 & L>Val4,3, IF(Total < 0 & H<Val4,-3,0));
				PS4.Name = "PS4";
				
				FormulaData PS5;
				PS5= IF(Total > 0 & L>Val5,2, IF(Total < 0 & H<Val5,-2,0));
				PS5.Name = "PS5";
				
				FormulaData PS6;
				// Val6 is the loosest test, so it is the first band a bar clears and the last one
				// it loses.
				PS6=IF(Total > 0 & L>Val6,1, IF(Total < 0 & H<Val6,-1,0));
				PS6.Name = "PS6";
				
				FormulaData PointScore;
				// Because of the nesting, the cleared bands always run from some band out to Val6.
				// That means the sum can only be 0, ±1, ±3, ±6, ±10, ±15 or ±21. For example, with
				// Total>0 and the low above Val3 but not Val2, PS3 to PS6 give 4+3+2+1=10.
				PointScore=PS1 + PS2 + PS3 + PS4 + PS5 + PS6;
				PointScore.Name = "PointScore";		
				
				FormulaData Event;
				// Marks the bars where PointScore crosses below PSL. Since the score moves only
				// between the values listed above, PSL decides which drop counts. For example,
				// PSL=0.5 marks a fall from 1 or more to 0 or less, such as 10 to 0 when Total
				// stops being positive.
				Event= CROSSBELOW(PointScore,PSL);
				Event.Name = "Event";
				//==========
				
				
				
									
				return new FormulaPackage(new FormulaData[]{Event},"");
			}

#region 
			/// <summary>
			/// This is the display name the platform shows for the formula.
			/// </summary>
			public override string LongName
			{
				get { return "EventDev Stop w PointScore"; }
			}
	

			public override string Description
			{
				// No description text is supplied.
				get { return ""; }
			}
#endregion
	
	
			
		}  
	}
}
