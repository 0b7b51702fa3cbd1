/*
 * Builds a single chart signal from high and low prices. For ten window lengths, from 10 to 100
 * bars, it compares the high-low midpoint of the current window with that of the window just
 * before it. Each comparison becomes a 0 or 1 vote, and the votes are scaled to a score from 0 to
 * 100. Run stores the data provider first, then derives each series from the ones above it and
 * returns the bars where that score crosses below 50.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 
using UserCategoryAttribute = JalveVel.Edge.UserCategoryAttribute;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XB50:FormulaBase
{	
		public HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100_XB50():base()
			{
				
			}
			
			
			/// <summary>
			/// Each series is a whole bar-by-bar vector, so every line below computes one value per
			/// bar rather than looping.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				// Stores the supplied provider on the base class before any series below is built.
				base.DataProvider = DP;
				// Buying pressure: the highest high of the last 10 bars minus the lowest low of
				// the 10-bar window that ended 10 bars ago, so it spans 20 bars of history.
				FormulaData bp5=(FormulaBase.HHV(H,10)-FormulaBase.REF(FormulaBase.LLV(L,10),10));   bp5.Name="bp5";
				// Selling pressure mirrors bp5: the earlier window's highest high minus the
				// current window's lowest low.
				FormulaData sp5=(FormulaBase.REF(FormulaBase.HHV(H,10),10)-FormulaBase.LLV(L,10));   sp5.Name="sp5";
				// Since bp-sp equals (current high+low) minus (earlier high+low) and bp+sp is the
				// sum of both ranges, the sign follows the shift in midpoint. Example: current
				// high 110 and low 95, earlier high 105 and low 90 give bp=20, sp=10, and
				// (10)/(0.5*30)*100 ≈ 66.7.
				FormulaData ttf5=((bp5-sp5)/((FormulaData)0.5*(bp5+sp5))*100);   ttf5.Name="ttf5";
				// The same bp/sp/ttf triple repeats with the window growing by 10 each time. Each
				// name's suffix is half its window, so bp10 uses 20 bars.
				FormulaData bp10=(FormulaBase.HHV(H,20)-FormulaBase.REF(FormulaBase.LLV(L,20),20));   bp10.Name="bp10";
				FormulaData sp10=(FormulaBase.REF(FormulaBase.HHV(H,20),20)-FormulaBase.LLV(L,20));   sp10.Name="sp10";
				FormulaData ttf10=((bp10-sp10)/((FormulaData)0.5*(bp10+sp10))*100);   ttf10.Name="ttf10";
				FormulaData bp15=(FormulaBase.HHV(H,30)-FormulaBase.REF(FormulaBase.LLV(L,30),30));   bp15.Name="bp15";
				FormulaData sp15=(FormulaBase.REF(FormulaBase.HHV(H,30),30)-FormulaBase.LLV(L,30));   sp15.Name="sp15";
				FormulaData ttf15=((bp15-sp15)/((FormulaData)0.5*(bp15+sp15))*100);   ttf15.Name="ttf15";
				FormulaData bp20=(FormulaBase.HHV(H,40)-FormulaBase.REF(FormulaBase.LLV(L,40),40));   bp20.Name="bp20";
				FormulaData sp20=(FormulaBase.REF(FormulaBase.HHV(H,40),40)-FormulaBase.LLV(L,40));   sp20.Name="sp20";
				FormulaData ttf20=((bp20-sp20)/((FormulaData)0.5*(bp20+sp20))*100);   ttf20.Name="ttf20";
				FormulaData bp25=(FormulaBase.HHV(H,50)-FormulaBase.REF(FormulaBase.LLV(L,50),50));   bp25.Name="bp25";
				FormulaData sp25=(FormulaBase.REF(FormulaBase.HHV(H,50),50)-FormulaBase.LLV(L,50));   sp25.Name="sp25";
				FormulaData ttf25=((bp25-sp25)/((FormulaData)0.5*(bp25+sp25))*100);   ttf25.Name="ttf25";
				FormulaData bp30=(FormulaBase.HHV(H,60)-FormulaBase.REF(FormulaBase.LLV(L,60),60));   bp30.Name="bp30";
				FormulaData sp30=(FormulaBase.REF(FormulaBase.HHV(H,60),60)-FormulaBase.LLV(L,60));   sp30.Name="sp30";
				FormulaData ttf30=((bp30-sp30)/((FormulaData)0.5*(bp30+sp30))*100);   ttf30.Name="ttf30";
				FormulaData bp35=(FormulaBase.HHV(H,70)-FormulaBase.REF(FormulaBase.LLV(L,70),70));   bp35.Name="bp35";
				FormulaData sp35=(FormulaBase.REF(FormulaBase.HHV(H,70),70)-FormulaBase.LLV(L,70));   sp35.Name="sp35";
				FormulaData ttf35=((bp35-sp35)/((FormulaData)0.5*(bp35+sp35))*100);   ttf35.Name="ttf35";
				FormulaData bp40=(FormulaBase.HHV(H,80)-FormulaBase.REF(FormulaBase.LLV(L,80),80));   bp40.Name="bp40";
				FormulaData sp40=(FormulaBase.REF(FormulaBase.HHV(H,80),80)-FormulaBase.LLV(L,80));   sp40.Name="sp40";
				FormulaData ttf40=((bp40-sp40)/((FormulaData)0.5*(bp40+sp40))*100);   ttf40.Name="ttf40";
				FormulaData bp45=(FormulaBase.HHV(H,90)-FormulaBase.REF(FormulaBase.LLV(L,90),90));   bp45.Name="bp45";
				FormulaData sp45=(FormulaBase.REF(FormulaBase.HHV(H,90),90)-FormulaBase.LLV(L,90));   sp45.Name="sp45";
				FormulaData ttf45=((bp45-sp45)/((FormulaData)0.5*(bp45+sp45))*100);   ttf45.Name="ttf45";
				// The 100-bar window with a 100-bar lag needs 200 bars before it has a value.
				FormulaData bp50=(FormulaBase.HHV(H,100)-FormulaBase.REF(FormulaBase.LLV(L,100),100));   bp50.Name="bp50";
				FormulaData sp50=(FormulaBase.REF(FormulaBase.HHV(H,100),100)-FormulaBase.LLV(L,100));   sp50.Name="sp50";
				FormulaData ttf50=((bp50-sp50)/((FormulaData)0.5*(bp50+sp50))*100);   ttf50.Name="ttf50";
				FormulaData width=(FormulaData)11;   width.Name="width";
				FormulaData lowest=(FormulaData)0;   lowest.Name="lowest";
				FormulaData highest=(FormulaData)110;   highest.Name="highest";
				// (110-0)/11 gives a spacing of 10.
				FormulaData BandWidth=((highest-lowest)/width); BandWidth.Name="BandWidth";
				// The bands step down by 10 from 100 (band1) to 0 (band11), one level for each
				// possible value of Total.
				FormulaData band1=(highest-(       BandWidth)); band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
				FormulaData band2=(band1-(       BandWidth)); band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
				FormulaData band3=(band2-(      BandWidth)); band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
				FormulaData band4=(band3-(      BandWidth)); band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
				FormulaData band5=(band4-(      BandWidth)); band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
				FormulaData band6=(band5-(      BandWidth)); band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
				FormulaData band7=(band6-(      BandWidth)); band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
				FormulaData band8=(band7-(      BandWidth)); band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
				FormulaData band9=(band8-(      BandWidth)); band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
				FormulaData band10=(band9-(      BandWidth)); band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
				FormulaData band11=(band10-(      BandWidth)); band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
				// Votes 1 when the trend factor is zero or positive, else 0.
				FormulaData A5=FormulaBase.IF((ttf5>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A5.Name="A5";
				FormulaData A10=FormulaBase.IF((ttf10>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A10.Name="A10";
				FormulaData A15=FormulaBase.IF((ttf15>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A15.Name="A15";
				FormulaData A20=FormulaBase.IF((ttf20>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A20.Name="A20";
				FormulaData A25=FormulaBase.IF((ttf25>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A25.Name="A25";
				FormulaData A30=FormulaBase.IF((ttf30>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A30.Name="A30";
				FormulaData A35=FormulaBase.IF((ttf35>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A35.Name="A35";
				FormulaData A40=FormulaBase.IF((ttf40>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A40.Name="A40";
				FormulaData A45=FormulaBase.IF((ttf45>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A45.Name="A45";
				FormulaData A50=FormulaBase.IF((ttf50>=((FormulaData)0)),(FormulaData)1,(FormulaData)0);   A50.Name="A50";

				// Ten 0/1 votes times 10 give 0 to 100 in steps of 10. Example: seven non-negative
				// factors give 70.
				FormulaData Total=((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(FormulaData)10);   Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
				// Three-bar moving average of Total, with its own red line attributes.
				FormulaData TotalA=FormulaBase.MA(Total,3);   TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");

				// Marks bars where Total drops through 50, for example from 60 on one bar to 40 on
				// the next.
				FormulaData Event=FormulaBase.CROSSBELOW(Total,(FormulaData)50); Event.Name="Event";Event.SetAttrs("width2,colorRed");

            // Only Event goes into the package, with an empty string as the second argument.
            return new FormulaPackage(new FormulaData[] {Event},"");
			}
/// <summary>
/// The display name matches the single returned series.
/// </summary>
public override string LongName {get {return "Event";}}
public override string Description{get {return "";}}
}
}
