/*
 * Scores each bar by how many of ten moving averages of the close it sits at or above, with
 * periods 11 through 110 in steps of 11, and flags the bar where that score drops under 50. Run
 * turns each percentage bias into a 0/1 flag, sums the flags into a 0 to 100 score, and returns
 * only the crossing signal.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable 0618,0649,0108,0162,0168,0183,0219,1573
#pragma warning disable 8981
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Bias_11_Thru_110_XB50:FormulaBase
		{

		public HK_Oracle_Bands_Bias_11_Thru_110_XB50() : base() 
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, because CLOSE and MA take their
			// data from it.
			DataProvider=DP;
			// Each bias is the close's percent distance from its average: a close of 105 against
			// an 11-bar average of 100 gives 5.
			FormulaData A1=(CLOSE-MA(CLOSE,11D))/MA(CLOSE,11D)*100D; A1.Name="BIAS5";
			FormulaData A2=(CLOSE-MA(CLOSE,22D))/MA(CLOSE,22D)*100D; A2.Name="BIAS10";
			FormulaData A3=(CLOSE-MA(CLOSE,33D))/MA(CLOSE,33D)*100D; A3.Name="BIAS15";
			FormulaData A4=(CLOSE-MA(CLOSE,44D))/MA(CLOSE,44D)*100D; A4.Name="BIAS20";
			FormulaData A5=(CLOSE-MA(CLOSE,55D))/MA(CLOSE,55D)*100D; A5.Name="BIAS25";
			FormulaData A6=(CLOSE-MA(CLOSE,66D))/MA(CLOSE,66D)*100D; A6.Name="BIAS30";
			FormulaData A7=(CLOSE-MA(CLOSE,77D))/MA(CLOSE,77D)*100D; A7.Name="BIAS35";
			FormulaData A8=(CLOSE-MA(CLOSE,88D))/MA(CLOSE,88D)*100D; A8.Name="BIAS40";
			FormulaData A9=(CLOSE-MA(CLOSE,99D))/MA(CLOSE,99D)*100D; A9.Name="BIAS45";
			FormulaData A10=(CLOSE-MA(CLOSE,110D))/MA(CLOSE,110D)*100D; A10.Name="BIAS50";
			FormulaData B1=11D; B1.Name="width";
			FormulaData B2=0D; B2.Name="lowest";
			FormulaData B3=110D; B3.Name="highest";
			// BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in
			// tens, the same steps Total moves in.
			FormulaData B4=(B3-B2)/B1; B4.Name="BandWidth";
			FormulaData B5=B3-B4;  B5.Name="band1";  B5.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B6=B5-B4;  B6.Name="band2";  B6.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B7=B6-B4;  B7.Name="band3";  B7.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B8=B7-B4;  B8.Name="band4";  B8.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B9=B8-B4;  B9.Name="band5";  B9.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B10=B9-B4;  B10.Name="band6";  B10.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B11=B10-B4;  B11.Name="band7";  B11.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B12=B11-B4;  B12.Name="band8";  B12.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B13=B12-B4;  B13.Name="band9";  B13.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B14=B13-B4;  B14.Name="band10";  B14.SetAttrs("Width2,ColorBlack") ; 
			FormulaData B15=B14-B4;  B15.Name="band11";  B15.SetAttrs("Width2,ColorBlack") ; 
			// The flag is 1 when the bias is zero or positive, that is, when the close is at or
			// above that average.
			FormulaData D1=IF(A1>=0D,1D,0D); D1.Name="A5";
			FormulaData D2=IF(A2>=0D,1D,0D); D2.Name="A10";
			FormulaData D3=IF(A3>=0D,1D,0D); D3.Name="A15";
			FormulaData D4=IF(A4>=0D,1D,0D); D4.Name="A20";
			FormulaData D5=IF(A5>=0D,1D,0D); D5.Name="A25";
			FormulaData D6=IF(A6>=0D,1D,0D); D6.Name="A30";
			FormulaData D7=IF(A7>=0D,1D,0D); D7.Name="A35";
			FormulaData D8=IF(A8>=0D,1D,0D); D8.Name="A40";
			FormulaData D9=IF(A9>=0D,1D,0D); D9.Name="A45";
			FormulaData D10=IF(A10>=0D,1D,0D); D10.Name="A50";
			// Total is the number of set flags times ten. A close above only the three shortest
			// averages gives 30.
			FormulaData F1=(D1+D2+D3+D4+D5+D6+D7+D8+D9+D10)*10D;  F1.Name="Total" ;  F1.SetAttrs("width2,ColorBlack");
			FormulaData F2=MA(F1,3D);  F2.Name="TotalA" ;  F2.SetAttrs("Width2,ColorRed");
			// Event marks the bar where Total goes from 50 or above to below 50, as in 60 followed
			// by 40.
			FormulaData F3=CROSSBELOW(F1,50D);  F3.Name="Event" ;  F3.SetAttrs("Width2,ColorRed");
			// Only Event is placed in the returned package.
			return new FormulaPackage(new FormulaData[]	{F3}	,"");
		}
		public override string LongName
		{
				get
				{
					return "Event";
				}
		}
		public override string Description
		{
				get
				{
					return "";
				}
		}
	 
		}

}
#pragma warning restore 0618,0649,0108,0162,0168,0183,0219,1573
#pragma warning restore 8981
