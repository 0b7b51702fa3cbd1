/*
 * Scores trend agreement across ten look-back windows of 4 to 40 bars and flags bars where that
 * score crosses below the fixed level 50. For each window k, the high and low of the latest k bars
 * are set against those of the k bars before them, giving a trigger factor whose sign shows
 * whether recent prices sit higher or lower. The ten signs add up to a score from 0 to 100, and
 * only the resulting Event series is returned.
 */
using static JalveVel.Edge.Scripting.FormulaBase;


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK { 
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XB50 : FormulaBase { 
public override string LongName { get { return "Event"; } } 
public override string Description { get { return ""; } } 
public HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XB50() { } 
public override FormulaPackage Run(IDataProvider DP)
    { DataProvider = DP;
// Suffixes 5 to 50 pair with windows of 4 to 40 bars (k = 0.8 × suffix). bp is the latest k-bar
// high minus the low of the k bars before them, and sp is that earlier k-bar high minus the latest
// k-bar low, so each pair spans 2k bars of history.
FormulaData bp5=(HHV(H,4)-REF(LLV(L,4),4)); bp5.Name="bp5";
FormulaData sp5=(REF(HHV(H,4),4)-LLV(L,4)); sp5.Name="sp5";
// bp+sp equals the sum of two high-low ranges and cannot be negative, so ttf takes the sign of
// bp−sp. Example for k=4: recent high 12 and low 9, earlier high 11 and low 8, give bp 4, sp 2 and
// ttf ≈ 66.7.
FormulaData ttf5=((bp5-sp5)/(0.5*(bp5+sp5)))*100; ttf5.Name="ttf5";
FormulaData bp10=(HHV(H,8)-REF(LLV(L,8),8)); bp10.Name="bp10";
FormulaData sp10=(REF(HHV(H,8),8)-LLV(L,8)); sp10.Name="sp10";
FormulaData ttf10=((bp10-sp10)/(0.5*(bp10+sp10)))*100; ttf10.Name="ttf10";
FormulaData bp15=(HHV(H,12)-REF(LLV(L,12),12)); bp15.Name="bp15";
FormulaData sp15=(REF(HHV(H,12),12)-LLV(L,12)); sp15.Name="sp15";
FormulaData ttf15=((bp15-sp15)/(0.5*(bp15+sp15)))*100; ttf15.Name="ttf15";
FormulaData bp20=(HHV(H,16)-REF(LLV(L,16),16)); bp20.Name="bp20";
FormulaData sp20=(REF(HHV(H,16),16)-LLV(L,16)); sp20.Name="sp20";
FormulaData ttf20=((bp20-sp20)/(0.5*(bp20+sp20)))*100; ttf20.Name="ttf20";
FormulaData bp25=(HHV(H,20)-REF(LLV(L,20),20)); bp25.Name="bp25";
FormulaData sp25=(REF(HHV(H,20),20)-LLV(L,20)); sp25.Name="sp25";
FormulaData ttf25=((bp25-sp25)/(0.5*(bp25+sp25)))*100; ttf25.Name="ttf25";
FormulaData bp30=(HHV(H,24)-REF(LLV(L,24),24)); bp30.Name="bp30";
FormulaData sp30=(REF(HHV(H,24),24)-LLV(L,24)); sp30.Name="sp30";
FormulaData ttf30=((bp30-sp30)/(0.5*(bp30+sp30)))*100; ttf30.Name="ttf30";
FormulaData bp35=(HHV(H,28)-REF(LLV(L,28),28)); bp35.Name="bp35";
FormulaData sp35=(REF(HHV(H,28),28)-LLV(L,28)); sp35.Name="sp35";
FormulaData ttf35=((bp35-sp35)/(0.5*(bp35+sp35)))*100; ttf35.Name="ttf35";
FormulaData bp40=(HHV(H,32)-REF(LLV(L,32),32)); bp40.Name="bp40";
FormulaData sp40=(REF(HHV(H,32),32)-LLV(L,32)); sp40.Name="sp40";
FormulaData ttf40=((bp40-sp40)/(0.5*(bp40+sp40)))*100; ttf40.Name="ttf40";
FormulaData bp45=(HHV(H,36)-REF(LLV(L,36),36)); bp45.Name="bp45";
FormulaData sp45=(REF(HHV(H,36),36)-LLV(L,36)); sp45.Name="sp45";
FormulaData ttf45=((bp45-sp45)/(0.5*(bp45+sp45)))*100; ttf45.Name="ttf45";
FormulaData bp50=(HHV(H,40)-REF(LLV(L,40),40)); bp50.Name="bp50";
FormulaData sp50=(REF(HHV(H,40),40)-LLV(L,40)); sp50.Name="sp50";
FormulaData ttf50=((bp50-sp50)/(0.5*(bp50+sp50)))*100; ttf50.Name="ttf50";
// Each A is 1 when its factor is zero or positive, else 0.
FormulaData A5=IF((ttf5>=0),1,0); A5.Name="A5";
FormulaData A10=IF((ttf10>=0),1,0); A10.Name="A10";
FormulaData A15=IF((ttf15>=0),1,0); A15.Name="A15";
FormulaData A20=IF((ttf20>=0),1,0); A20.Name="A20";
FormulaData A25=IF((ttf25>=0),1,0); A25.Name="A25";
FormulaData A30=IF((ttf30>=0),1,0); A30.Name="A30";
FormulaData A35=IF((ttf35>=0),1,0); A35.Name="A35";
FormulaData A40=IF((ttf40>=0),1,0); A40.Name="A40";
FormulaData A45=IF((ttf45>=0),1,0); A45.Name="A45";
FormulaData A50=IF((ttf50>=0),1,0); A50.Name="A50";
// Multiplying the count by 10 keeps Total between 0 and 100 in steps of 10.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Event marks bars where Total crosses below 50, for example Total falling from 60 (six rising
// windows) to 40 (four), and it is the only series returned.
FormulaData Event=CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("ColorRed");
FormulaData[] FormulaOutput={ Event};
return new FormulaPackage(FormulaOutput, ""); } } }
