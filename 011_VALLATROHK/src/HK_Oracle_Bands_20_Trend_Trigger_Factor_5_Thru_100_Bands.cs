/*
 * Draws a chart pane of stacked strips from twenty trend-trigger readings, using lookbacks of 5,
 * 10 and so on up to 100 bars. Run computes each reading from highs and lows, turns it into a 1 or
 * 0 by its sign, and adds the twenty flags into Total. A fixed grid of 22 levels two units apart
 * follows. Each flag picks one of two fills for its own two-unit strip, with the shortest lookback
 * at the bottom. A last strip below zero shows whether Total rose or fell since the previous bar.
 * All work happens inside one Run call, and no state is kept between calls.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge ;
	using JalveVel.Edge.Scripting ;
	using JalveVel.Edge.Scripting.DataProvider ;
	
	/// <summary>
	/// Places the formula under the HK category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Trend_Trigger_Factor_5_Thru_100_Bands:FormulaBase
	{

		/// <summary>
		/// Holds no state; every value is built from scratch inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_Trend_Trigger_Factor_5_Thru_100_Bands()
		{
		}
				
		/// <summary>
		/// Builds every series from the provider's price data and returns the strip lines and
		/// fills. The steps must stay in this order, because each block reads the series built
		/// before it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before the first formula, so H, L and the functions below work on the
			// provider passed in.
			DataProvider=DP;
			
			// Buying pressure for the 5-bar lookback. It is the highest high of the latest 5 bars
			// minus the lowest low of the 5 bars that ended 5 bars earlier, so a lookback of n
			// spans 2n bars of history.
			FormulaData Bp1=HHV(H,5)-REF(LLV(L,5),5);
			Bp1.Name="Bp1";
			
			// Selling pressure is the mirror image: the highest high of the earlier 5-bar window
			// minus the lowest low of the latest 5 bars.
			FormulaData Sp1=REF(HHV(H,5),5)-LLV(L,5);
			Sp1.Name="Sp1";
			
			// The gap between the two pressures, scaled by their average and given as a
			// percentage. Example: Bp1=10 and Sp1=4 give (6)/(0.5*14)*100 ≈ 85.7. If Bp1+Sp1 is
			// zero, the divisor is zero. Only the sign of this value is used later.
			FormulaData Ttf1=(Bp1-Sp1)/(0.5*(Bp1+Sp1))*100;
			Ttf1.Name="Ttf1";
			
			// The same three-step calculation repeats for each lookback in steps of 5. In every
			// block, both HHV/LLV and REF use the same n, so the two windows sit side by side with
			// no overlap.
			FormulaData Bp2=HHV(H,10)-REF(LLV(L,10),10);
			Bp2.Name="Bp2";
			
			FormulaData Sp2=REF(HHV(H,10),10)-LLV(L,10);
			Sp2.Name="Sp2";
			
			FormulaData Ttf2=(Bp2-Sp2)/(0.5*(Bp2+Sp2))*100;
			Ttf2.Name="Ttf2";
			
			FormulaData Bp3=HHV(H,15)-REF(LLV(L,15),15);
			Bp3.Name="Bp3";
			
			FormulaData Sp3=REF(HHV(H,15),15)-LLV(L,15);
			Sp3.Name="Sp3";
			
			FormulaData Ttf3=(Bp3-Sp3)/(0.5*(Bp3+Sp3))*100;
			Ttf3.Name="Ttf3";
			
			FormulaData Bp4=HHV(H,20)-REF(LLV(L,20),20);
			Bp4.Name="Bp4";
			
			FormulaData Sp4=REF(HHV(H,20),20)-LLV(L,20);
			Sp4.Name="Sp4";
			
			FormulaData Ttf4=(Bp4-Sp4)/(0.5*(Bp4+Sp4))*100;
			Ttf4.Name="Ttf4";
			
			FormulaData bp5=HHV(H,25)-REF(LLV(L,25),25);
			bp5.Name="bp5";
			
			FormulaData sp5=REF(HHV(H,25),25)-LLV(L,25);
			sp5.Name="sp5";
			
			FormulaData ttf5=(bp5-sp5)/(0.5*(bp5+sp5))*100;
			ttf5.Name="ttf5";
			
			FormulaData bp6=HHV(H,30)-REF(LLV(L,30),30);
			bp6.Name="bp6";
			
			FormulaData sp6=REF(HHV(H,30),30)-LLV(L,30);
			sp6.Name="sp6";
			
			FormulaData ttf6=(bp6-sp6)/(0.5*(bp6+sp6))*100;
			ttf6.Name="ttf6";
			
			FormulaData bp7=HHV(H,35)-REF(LLV(L,35),35);
			bp7.Name="bp7";
			
			FormulaData sp7=REF(HHV(H,35),35)-LLV(L,35);
			sp7.Name="sp7";
			
			FormulaData ttf7=(bp7-sp7)/(0.5*(bp7+sp7))*100;
			ttf7.Name="ttf7";
			
			FormulaData bp8=HHV(H,40)-REF(LLV(L,40),40);
			bp8.Name="bp8";
			
			FormulaData sp8=REF(HHV(H,40),40)-LLV(L,40);
			sp8.Name="sp8";
			
			FormulaData ttf8=(bp8-sp8)/(0.5*(bp8+sp8))*100;
			ttf8.Name="ttf8";
			
			FormulaData bp9=HHV(H,45)-REF(LLV(L,45),45);
			bp9.Name="bp9";
			
			FormulaData sp9=REF(HHV(H,45),45)-LLV(L,45);
			sp9.Name="sp9";
			
			FormulaData ttf9=(bp9-sp9)/(0.5*(bp9+sp9))*100;
			ttf9.Name="ttf9";
			
			FormulaData bp10=HHV(H,50)-REF(LLV(L,50),50);
			bp10.Name="bp10";
			
			FormulaData sp10=REF(HHV(H,50),50)-LLV(L,50);
			sp10.Name="sp10";
			
			FormulaData ttf10=(bp10-sp10)/(0.5*(bp10+sp10))*100;
			ttf10.Name="ttf10";
			
			FormulaData Bp11=HHV(H,55)-REF(LLV(L,55),55);
			Bp11.Name="Bp11";
			
			FormulaData Sp11=REF(HHV(H,55),55)-LLV(L,55);
			Sp11.Name="Sp11";
			
			FormulaData Ttf11=(Bp11-Sp11)/(0.5*(Bp11+Sp11))*100;
			Ttf11.Name="Ttf11";
			
			FormulaData Bp12=HHV(H,60)-REF(LLV(L,60),60);
			Bp12.Name="Bp12";
			
			FormulaData Sp12=REF(HHV(H,60),60)-LLV(L,60);
			Sp12.Name="Sp12";
			
			FormulaData Ttf12=(Bp12-Sp12)/(0.5*(Bp12+Sp12))*100;
			Ttf12.Name="Ttf12";
			
			FormulaData Bp13=HHV(H,65)-REF(LLV(L,65),65);
			Bp13.Name="Bp13";
			
			FormulaData Sp13=REF(HHV(H,65),65)-LLV(L,65);
			Sp13.Name="Sp13";
			
			FormulaData Ttf13=(Bp13-Sp13)/(0.5*(Bp13+Sp13))*100;
			Ttf13.Name="Ttf13";
			
			FormulaData Bp14=HHV(H,70)-REF(LLV(L,70),70);
			Bp14.Name="Bp14";
			
			FormulaData Sp14=REF(HHV(H,70),70)-LLV(L,70);
			Sp14.Name="Sp14";
			
			FormulaData Ttf14=(Bp14-Sp14)/(0.5*(Bp14+Sp14))*100;
			Ttf14.Name="Ttf14";
			
			FormulaData Bp15=HHV(H,75)-REF(LLV(L,75),75);
			Bp15.Name="Bp15";
			
			FormulaData Sp15=REF(HHV(H,75),75)-LLV(L,75);
			Sp15.Name="Sp15";
			
			FormulaData Ttf15=(Bp15-Sp15)/(0.5*(Bp15+Sp15))*100;
			Ttf15.Name="Ttf15";
			
			FormulaData Bp16=HHV(H,80)-REF(LLV(L,80),80);
			Bp16.Name="Bp16";
			
			FormulaData Sp16=REF(HHV(H,80),80)-LLV(L,80);
			Sp16.Name="Sp16";
			
			FormulaData Ttf16=(Bp16-Sp16)/(0.5*(Bp16+Sp16))*100;
			Ttf16.Name="Ttf16";
			
			FormulaData Bp17=HHV(H,85)-REF(LLV(L,85),85);
			Bp17.Name="Bp17";
			
			FormulaData Sp17=REF(HHV(H,85),85)-LLV(L,85);
			Sp17.Name="Sp17";
			
			FormulaData Ttf17=(Bp17-Sp17)/(0.5*(Bp17+Sp17))*100;
			Ttf17.Name="Ttf17";
			
			FormulaData Bp18=HHV(H,90)-REF(LLV(L,90),90);
			Bp18.Name="Bp18";
			
			FormulaData Sp18=REF(HHV(H,90),90)-LLV(L,90);
			Sp18.Name="Sp18";
			
			FormulaData Ttf18=(Bp18-Sp18)/(0.5*(Bp18+Sp18))*100;
			Ttf18.Name="Ttf18";
			
			FormulaData Bp19=HHV(H,95)-REF(LLV(L,95),95);
			Bp19.Name="Bp19";
			
			FormulaData Sp19=REF(HHV(H,95),95)-LLV(L,95);
			Sp19.Name="Sp19";
			
			FormulaData Ttf19=(Bp19-Sp19)/(0.5*(Bp19+Sp19))*100;
			Ttf19.Name="Ttf19";
			
			// The 100-bar block is the longest. It needs 200 bars of history before its two
			// windows are fully filled.
			FormulaData Bp20=HHV(H,100)-REF(LLV(L,100),100);
			Bp20.Name="Bp20";
			
			FormulaData Sp20=REF(HHV(H,100),100)-LLV(L,100);
			Sp20.Name="Sp20";
			
			FormulaData Ttf20=(Bp20-Sp20)/(0.5*(Bp20+Sp20))*100;
			Ttf20.Name="Ttf20";
			
			// Reduces each reading to a flag: 1 when the reading is zero or above, otherwise 0. A1
			// belongs to the 5-bar lookback and A20 to the 100-bar lookback.
			FormulaData A1=IF((Ttf1>=0),1,0);
			A1.Name="A1";
			
			FormulaData A2=IF((Ttf2>=0),1,0);
			A2.Name="A2";
			
			FormulaData A3=IF((Ttf3>=0),1,0);
			A3.Name="A3";
			
			FormulaData A4=IF((Ttf4>=0),1,0);
			A4.Name="A4";
			
			FormulaData A5=IF((ttf5>=0),1,0);
			A5.Name="A5";
			
			FormulaData A6=IF((ttf6>=0),1,0);
			A6.Name="A6";
			
			FormulaData A7=IF((ttf7>=0),1,0);
			A7.Name="A7";
			
			FormulaData A8=IF((ttf8>=0),1,0);
			A8.Name="A8";
			
			FormulaData A9=IF((ttf9>=0),1,0);
			A9.Name="A9";
			
			FormulaData A10=IF((ttf10>=0),1,0);
			A10.Name="A10";
			
			FormulaData A11=IF((Ttf11>=0),1,0);
			A11.Name="A11";
			
			FormulaData A12=IF((Ttf12>=0),1,0);
			A12.Name="A12";
			
			FormulaData A13=IF((Ttf13>=0),1,0);
			A13.Name="A13";
			
			FormulaData A14=IF((Ttf14>=0),1,0);
			A14.Name="A14";
			
			FormulaData A15=IF((Ttf15>=0),1,0);
			A15.Name="A15";
			
			FormulaData A16=IF((Ttf16>=0),1,0);
			A16.Name="A16";
			
			FormulaData A17=IF((Ttf17>=0),1,0);
			A17.Name="A17";
			
			FormulaData A18=IF((Ttf18>=0),1,0);
			A18.Name="A18";
			
			FormulaData A19=IF((Ttf19>=0),1,0);
			A19.Name="A19";
			
			// A20 also drives the top strip further down, so the flag order decides which lookback
			// sits where.
			FormulaData A20=IF((Ttf20>=0),1,0);
			A20.Name="A20";
			
			// Counts how many of the twenty lookbacks are at zero or above, giving a whole number
			// from 0 to 20.
			FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name="Total";
			// Style settings for the Total series, passed to SetAttrs as one comma-separated
			// string.
			Total.SetAttrs("Width3,ColorBlack") ;
			
			// A 5-bar moving average of Total, styled like Total but in a different colour.
			FormulaData TotalA=MA(Total,5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed") ;
			
			// The grid constants are held as FormulaData so they combine with the other series.
			// BandWidth works out to (42-0)/21 = 2.
			FormulaData width=21;
			width.Name="width";
			
			FormulaData lowest=0;
			lowest.Name="lowest";
			
			FormulaData highest=42;
			highest.Name="highest";
			
			FormulaData BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";
			
			// Each band is two below the one above it: band1=40, band2=38, and in general band k =
			// 42-2k. So band21 is 0 and band22 is -2. That gives 21 two-unit strips for the 20
			// flags plus Total's change.
			FormulaData band1=highest-BandWidth;
			band1.Name="band1";
			
			FormulaData band2=band1-BandWidth;
			band2.Name="band2";
			
			FormulaData band3=band2-BandWidth;
			band3.Name="band3";
			
			FormulaData band4=band3-BandWidth;
			band4.Name="band4";
			
			FormulaData band5=band4-BandWidth;
			band5.Name="band5";
			
			FormulaData band6=band5-BandWidth;
			band6.Name="band6";
			
			FormulaData band7=band6-BandWidth;
			band7.Name="band7";
			
			FormulaData band8=band7-BandWidth;
			band8.Name="band8";
			
			FormulaData band9=band8-BandWidth;
			band9.Name="band9";
			
			FormulaData band10=band9-BandWidth;
			band10.Name="band10";
			
			FormulaData band11=band10-BandWidth;
			band11.Name="band11";
			
			FormulaData band12=band11-BandWidth;
			band12.Name="band12";
			
			FormulaData band13=band12-BandWidth;
			band13.Name="band13";
			
			FormulaData band14=band13-BandWidth;
			band14.Name="band14";
			
			FormulaData band15=band14-BandWidth;
			band15.Name="band15";
			
			FormulaData band16=band15-BandWidth;
			band16.Name="band16";
			
			FormulaData band17=band16-BandWidth;
			band17.Name="band17";
			
			FormulaData band18=band17-BandWidth;
			band18.Name="band18";
			
			FormulaData band19=band18-BandWidth;
			band19.Name="band19";
			
			FormulaData band20=band19-BandWidth;
			band20.Name="band20";
			
			FormulaData band21=band20-BandWidth;
			band21.Name="band21";
			
			// band22 is the only level below zero, and it is used only by the bottom strip for
			// Total.
			FormulaData band22=band21-BandWidth;
			band22.Name="band22";
			
			// Strip for A20, between band1 (40) and band2 (38). The two tracks swap ends when the
			// flag changes. When A20 is 1, track1 is the upper edge; when it is 0, track1 is the
			// lower edge.
			FormulaData track1_AR20=IF(A20==1,band1,band2);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack"); 
			
			// Always the opposite edge to track1, so the pair together still spans the same strip.
			FormulaData track2_AR20=IF(A20==1,band2,band1);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack"); 
			
			// Fills the strip only on bars where A20 is 1, using the first brush.
			FormulaData Red20=FILLRGN(A20==1,track1_AR20,track2_AR20); 
			Red20.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			// Fills the same strip on bars where A20 is 0. Because the two conditions cover every
			// flag value, each bar in the strip gets exactly one of the two fills.
			FormulaData Blue20=FILLRGN(A20==0,track1_AR20,track2_AR20);
			Blue20.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			// Each lower flag moves down one band. A19 uses band2..band3, A18 uses band3..band4,
			// and so on, until A1 uses band20..band21 (2 down to 0).
			FormulaData track1_AR19=IF(A19==1,band2,band3);
			track1_AR19.Name="track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR19=IF(A19==1,band3,band2);
			track2_AR19.Name="track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red19=FILLRGN(A19==1,track1_AR19,track2_AR19); 
			Red19.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue19=FILLRGN(A19==0,track1_AR19,track2_AR19);
			Blue19.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR18=IF(A18==1,band3,band4);
			track1_AR18.Name="track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR18=IF(A18==1,band4,band3);
			track2_AR18.Name="track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red18=FILLRGN(A18==1,track1_AR18,track2_AR18); 
			Red18.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue18=FILLRGN(A18==0,track1_AR18,track2_AR18);
			Blue18.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR17=IF(A17==1,band4,band5);
			track1_AR17.Name="track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR17=IF(A17==1,band5,band4);
			track2_AR17.Name="track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red17=FILLRGN(A17==1,track1_AR17,track2_AR17); 
			Red17.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue17=FILLRGN(A17==0,track1_AR17,track2_AR17);
			Blue17.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR16=IF(A16==1,band5,band6);
			track1_AR16.Name="track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR16=IF(A16==1,band6,band5);
			track2_AR16.Name="track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red16=FILLRGN(A16==1,track1_AR16,track2_AR16); 
			Red16.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue16=FILLRGN(A16==0,track1_AR16,track2_AR16);
			Blue16.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR15=IF(A15==1,band6,band7);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR15=IF(A15==1,band7,band6);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red15=FILLRGN(A15==1,track1_AR15,track2_AR15); 
			Red15.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue15=FILLRGN(A15==0,track1_AR15,track2_AR15);
			Blue15.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR14=IF(A14==1,band7,band8);
			track1_AR14.Name="track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR14=IF(A14==1,band8,band7);
			track2_AR14.Name="track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red14=FILLRGN(A14==1,track1_AR14,track2_AR14); 
			Red14.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue14=FILLRGN(A14==0,track1_AR14,track2_AR14);
			Blue14.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR13=IF(A13==1,band8,band9);
			track1_AR13.Name="track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR13=IF(A13==1,band9,band8);
			track2_AR13.Name="track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red13=FILLRGN(A13==1,track1_AR13,track2_AR13); 
			Red13.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue13=FILLRGN(A13==0,track1_AR13,track2_AR13);
			Blue13.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR12=IF(A12==1,band9,band10);
			track1_AR12.Name="track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR12=IF(A12==1,band10,band9);
			track2_AR12.Name="track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red12=FILLRGN(A12==1,track1_AR12,track2_AR12); 
			Red12.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue12=FILLRGN(A12==0,track1_AR12,track2_AR12);
			Blue12.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR11=IF(A11==1,band10,band11);
			track1_AR11.Name="track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR11=IF(A11==1,band11,band10);
			track2_AR11.Name="track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red11=FILLRGN(A11==1,track1_AR11,track2_AR11); 
			Red11.SetAttrs("ExtendLR,Brush#FF0000FF") ; 
			
			FormulaData Blue11=FILLRGN(A11==0,track1_AR11,track2_AR11);
			Blue11.SetAttrs("ExtendLR,Brush#FFFF0000") ;
			
			FormulaData track1_AR10=IF(A10==1,band11,band12);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR10=IF(A10==1,band12,band11);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack"); 
			
			// From A10 downward, both fills use a second pair of brush strings. Lookbacks of 50
			// bars and below are therefore coloured differently from those of 55 bars and above.
			FormulaData Red10=FILLRGN(A10==1,track1_AR10,track2_AR10); 
			Red10.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue10=FILLRGN(A10==0,track1_AR10,track2_AR10);
			Blue10.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR9=IF(A9==1,band12,band13);
			track1_AR9.Name="track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR9=IF(A9==1,band13,band12);
			track2_AR9.Name="track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red9=FILLRGN(A9==1,track1_AR9,track2_AR9); 
			Red9.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue9=FILLRGN(A9==0,track1_AR9,track2_AR9);
			Blue9.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR8=IF(A8==1,band13,band14);
			track1_AR8.Name="track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR8=IF(A8==1,band14,band13);
			track2_AR8.Name="track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red8=FILLRGN(A8==1,track1_AR8,track2_AR8); 
			Red8.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue8=FILLRGN(A8==0,track1_AR8,track2_AR8);
			Blue8.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR7=IF(A7==1,band14,band15);
			track1_AR7.Name="track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR7=IF(A7==1,band15,band14);
			track2_AR7.Name="track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red7=FILLRGN(A7==1,track1_AR7,track2_AR7); 
			Red7.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue7=FILLRGN(A7==0,track1_AR7,track2_AR7);
			Blue7.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR6=IF(A6==1,band15,band16);
			track1_AR6.Name="track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR6=IF(A6==1,band16,band15);
			track2_AR6.Name="track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red6=FILLRGN(A6==1,track1_AR6,track2_AR6); 
			Red6.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue6=FILLRGN(A6==0,track1_AR6,track2_AR6);
			Blue6.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR5=IF(A5==1,band16,band17);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR5=IF(A5==1,band17,band16);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red5=FILLRGN(A5==1,track1_AR5,track2_AR5); 
			Red5.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue5=FILLRGN(A5==0,track1_AR5,track2_AR5);
			Blue5.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR4=IF(A4==1,band17,band18);
			track1_AR4.Name="track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR4=IF(A4==1,band18,band17);
			track2_AR4.Name="track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red4=FILLRGN(A4==1,track1_AR4,track2_AR4); 
			Red4.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue4=FILLRGN(A4==0,track1_AR4,track2_AR4);
			Blue4.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR3=IF(A3==1,band18,band19);
			track1_AR3.Name="track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR3=IF(A3==1,band19,band18);
			track2_AR3.Name="track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red3=FILLRGN(A3==1,track1_AR3,track2_AR3); 
			Red3.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue3=FILLRGN(A3==0,track1_AR3,track2_AR3);
			Blue3.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			FormulaData track1_AR2=IF(A2==1,band19,band20);
			track1_AR2.Name="track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR2=IF(A2==1,band20,band19);
			track2_AR2.Name="track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red2=FILLRGN(A2==1,track1_AR2,track2_AR2); 
			Red2.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue2=FILLRGN(A2==0,track1_AR2,track2_AR2);
			Blue2.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			// Bottom flag strip, for the 5-bar lookback, running from 2 down to 0.
			FormulaData track1_AR1=IF(A1==1,band20,band21);
			track1_AR1.Name="track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR1=IF(A1==1,band21,band20);
			track2_AR1.Name="track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack"); 
			
			FormulaData Red1=FILLRGN(A1==1,track1_AR1,track2_AR1); 
			Red1.SetAttrs("ExtendLR,Brush#FF00FFFF") ; 
			
			FormulaData Blue1=FILLRGN(A1==0,track1_AR1,track2_AR1);
			Blue1.SetAttrs("ExtendLR,Brush#FFFF00FF") ;
			
			// Strip from 0 down to -2 for Total's one-bar change. Equal values count as a rise,
			// since the test is >=.
			FormulaData track1_AR0=IF(Total>=REF(Total,1),band21,band22);
			track1_AR0.Name="track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack"); 
			
			FormulaData track2_AR0=IF(Total>=REF(Total,1),band22,band21);
			track2_AR0.Name="track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack"); 
			
			// Fills where Total is at or above its value on the previous bar.
			FormulaData Green=FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
			Green.SetAttrs("ExtendLR,Brush#FF00FF00") ;
			
			// Fills where Total dropped. This condition is the exact negation of the one above, so
			// the two fills never overlap.
			FormulaData Brown=FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
			Brown.SetAttrs("ExtendLR,Brush#FF800000") ;
			
			
			// Hides the text shown for every track line; the fills and lines themselves are still
			// returned.
			SETTEXTVISIBLE(track1_AR1,false); 
			SETTEXTVISIBLE(track2_AR1,false); 
			
			SETTEXTVISIBLE(track1_AR2,false); 
			SETTEXTVISIBLE(track2_AR2,false); 
			
			SETTEXTVISIBLE(track1_AR3,false); 
			SETTEXTVISIBLE(track2_AR3,false); 
			
			SETTEXTVISIBLE(track1_AR4,false); 
			SETTEXTVISIBLE(track2_AR4,false); 
			
			SETTEXTVISIBLE(track1_AR5,false); 
			SETTEXTVISIBLE(track2_AR5,false); 
			
			SETTEXTVISIBLE(track1_AR6,false); 
			SETTEXTVISIBLE(track2_AR6,false); 
			
			SETTEXTVISIBLE(track1_AR7,false); 
			SETTEXTVISIBLE(track2_AR7,false); 
			
			SETTEXTVISIBLE(track1_AR8,false); 
			SETTEXTVISIBLE(track2_AR8,false); 
			
			SETTEXTVISIBLE(track1_AR9,false); 
			SETTEXTVISIBLE(track2_AR9,false); 
			
			SETTEXTVISIBLE(track1_AR10,false); 
			SETTEXTVISIBLE(track2_AR10,false); 
			
			SETTEXTVISIBLE(track1_AR11,false); 
			SETTEXTVISIBLE(track2_AR11,false); 
			
			SETTEXTVISIBLE(track1_AR12,false); 
			SETTEXTVISIBLE(track2_AR12,false); 
			
			SETTEXTVISIBLE(track1_AR13,false); 
			SETTEXTVISIBLE(track2_AR13,false); 
			
			SETTEXTVISIBLE(track1_AR14,false); 
			SETTEXTVISIBLE(track2_AR14,false); 
			
			SETTEXTVISIBLE(track1_AR15,false); 
			SETTEXTVISIBLE(track2_AR15,false); 
			
			SETTEXTVISIBLE(track1_AR16,false); 
			SETTEXTVISIBLE(track2_AR16,false); 
			
			SETTEXTVISIBLE(track1_AR17,false); 
			SETTEXTVISIBLE(track2_AR17,false); 
			
			SETTEXTVISIBLE(track1_AR18,false); 
			SETTEXTVISIBLE(track2_AR18,false); 
			
			SETTEXTVISIBLE(track1_AR19,false); 
			SETTEXTVISIBLE(track2_AR19,false); 
			
			SETTEXTVISIBLE(track1_AR20,false); 
			SETTEXTVISIBLE(track2_AR20,false); 
			
			SETTEXTVISIBLE(track1_AR0,false); 
			SETTEXTVISIBLE(track2_AR0,false); 
			
			// Returns four series per strip, ordered from the top strip (A20) down to the Total
			// strip. Total and TotalA are not among them.
			return new FormulaPackage( new	FormulaData[] {track1_AR20
,track2_AR20
,Red20
,Blue20
,track1_AR19
,track2_AR19
,Red19
,Blue19
,track1_AR18
,track2_AR18
,Red18
,Blue18
,track1_AR17
,track2_AR17
,Red17
,Blue17
,track1_AR16
,track2_AR16
,Red16
,Blue16
,track1_AR15
,track2_AR15
,Red15
,Blue15
,track1_AR14
,track2_AR14
,Red14
,Blue14
,track1_AR13
,track2_AR13
,Red13
,Blue13
,track1_AR12
,track2_AR12
,Red12
,Blue12
,track1_AR11
,track2_AR11
,Red11
,Blue11
,track1_AR10
,track2_AR10
,Red10
,Blue10
,track1_AR9
,track2_AR9
,Red9
,Blue9
,track1_AR8
,track2_AR8
,Red8
,Blue8
,track1_AR7
,track2_AR7
,Red7
,Blue7
,track1_AR6
,track2_AR6
,Red6
,Blue6
,track1_AR5
,track2_AR5
,Red5
,Blue5
,track1_AR4
,track2_AR4
,Red4
,Blue4
,track1_AR3
,track2_AR3
,Red3
,Blue3
,track1_AR2
,track2_AR2
,Red2
,Blue2
,track1_AR1
,track2_AR1
,Red1
,Blue1
,track1_AR0
,track2_AR0
,Green
,Brown }, "" ) ;
		}
		
		/// <summary>
		/// Name shown for this formula.
		/// </summary>
		public override string LongName { get { return "Bands" ; } }
		
		/// <summary>
		/// The description is left empty.
		/// </summary>
		public override string Description { get { return "" ; } }
	}
}
