/*
 * Builds a chart indicator that turns each bar's mid-price into twelve normal-probability readings
 * and draws each reading as a two-state coloured strip. For each of twelve lookbacks N1..N12, the
 * mid-price (average of open and close) gets a two-pole Butterworth filter and a standard
 * deviation over the same lookback, and their ratio gives a z-score. Each z-score goes through a
 * polynomial erf approximation to a cumulative probability, and the code keeps only whether that
 * probability reaches 0.5. The twelve results are stacked as strips of height 2 between 0 and 24,
 * and each strip is filled with one brush at or above 0.5 and another below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula listed under the "HK" user category. All computation happens in Run, which
    /// builds every series from the current data provider and returns only the strip boundaries and
    /// fills.
    /// </summary>
    [UserCategory("HK")]
    public class HK_CDF_Approximation_Guppy_Binary : FormulaBase
    {
        /// <summary>
        /// Lookback lengths, one per strip, registered in the constructor under names that match
        /// these field names. N1 feeds the bottom strip and N12 the top strip, so a larger suffix
        /// means a higher strip.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        /// <summary>
        /// Registers each lookback with its default, minimum and maximum as strings. They are
        /// registered in string-sorted order (N1, N10, N11, N12, N2, ...). By numeric suffix the
        /// defaults rise from 3 to 60, and the upper limits rise from 300 for N1–N8 to 400, 500 and
        /// 600 for the longest ones.
        /// </summary>
        public HK_CDF_Approximation_Guppy_Binary()
        {
            AddParam("N1", "3", "0", "300", "", FormulaParamType.整数);
            AddParam("N10", "45", "0", "400", "", FormulaParamType.整数);
            AddParam("N11", "50", "0", "500", "", FormulaParamType.整数);
            AddParam("N12", "60", "0", "600", "", FormulaParamType.整数);
            AddParam("N2", "5", "0", "300", "", FormulaParamType.整数);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.整数);
            AddParam("N4", "10", "0", "300", "", FormulaParamType.整数);
            AddParam("N5", "12", "0", "300", "", FormulaParamType.整数);
            AddParam("N6", "15", "0", "300", "", FormulaParamType.整数);
            AddParam("N7", "30", "0", "300", "", FormulaParamType.整数);
            AddParam("N8", "35", "0", "300", "", FormulaParamType.整数);
            AddParam("N9", "40", "0", "400", "", FormulaParamType.整数);
        }

        /// <summary>
        /// Builds the whole indicator as series arithmetic over the bound data: mid-price, filters,
        /// deviations, z-scores, probabilities, then band levels and fills. The order of statements
        /// matters only as data dependency. Each stage of twelve repeats the same formula with
        /// letters A..L.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Binds the provider before OPEN and CLOSE are read, because the series below are
            // taken from it.
            this.DataProvider = DP;
            // Mid-price of each bar. Every later series is derived from this one, so changing it
            // changes all twelve strips.
            FormulaData Price=(OPEN+CLOSE)/2; Price.Name="Price";
            // Twelve smoothed baselines of the mid-price, one per lookback. A carries the shortest
            // default period (3) and L the longest (60).
            FormulaData ButterA=BUTTERWORTHFILTER_2POLE(Price, N1); ButterA.Name="ButterA";
            FormulaData ButterB=BUTTERWORTHFILTER_2POLE(Price, N2); ButterB.Name="ButterB";
            FormulaData ButterC=BUTTERWORTHFILTER_2POLE(Price, N3); ButterC.Name="ButterC";
            FormulaData ButterD=BUTTERWORTHFILTER_2POLE(Price, N4); ButterD.Name="ButterD";
            FormulaData ButterE=BUTTERWORTHFILTER_2POLE(Price, N5); ButterE.Name="ButterE";
            FormulaData ButterF=BUTTERWORTHFILTER_2POLE(Price, N6); ButterF.Name="ButterF";
            FormulaData ButterG=BUTTERWORTHFILTER_2POLE(Price, N7); ButterG.Name="ButterG";
            FormulaData ButterH=BUTTERWORTHFILTER_2POLE(Price, N8); ButterH.Name="ButterH";
            FormulaData ButterI=BUTTERWORTHFILTER_2POLE(Price, N9); ButterI.Name="ButterI";
            FormulaData ButterJ=BUTTERWORTHFILTER_2POLE(Price, N10); ButterJ.Name="ButterJ";
            FormulaData ButterK=BUTTERWORTHFILTER_2POLE(Price, N11); ButterK.Name="ButterK";
            FormulaData ButterL=BUTTERWORTHFILTER_2POLE(Price, N12); ButterL.Name="ButterL";
            // Standard deviation over the same lookback as the matching filter, used as the scale
            // for that lookback's z-score.
            FormulaData SigmaA=STD(Price, N1); SigmaA.Name="SigmaA";
            FormulaData SigmaB=STD(Price, N2); SigmaB.Name="SigmaB";
            FormulaData SigmaC=STD(Price, N3); SigmaC.Name="SigmaC";
            FormulaData SigmaD=STD(Price, N4); SigmaD.Name="SigmaD";
            FormulaData SigmaE=STD(Price, N5); SigmaE.Name="SigmaE";
            FormulaData SigmaF=STD(Price, N6); SigmaF.Name="SigmaF";
            FormulaData SigmaG=STD(Price, N7); SigmaG.Name="SigmaG";
            FormulaData SigmaH=STD(Price, N8); SigmaH.Name="SigmaH";
            FormulaData SigmaI=STD(Price, N9); SigmaI.Name="SigmaI";
            FormulaData SigmaJ=STD(Price, N10); SigmaJ.Name="SigmaJ";
            FormulaData SigmaK=STD(Price, N11); SigmaK.Name="SigmaK";
            FormulaData SigmaL=STD(Price, N12); SigmaL.Name="SigmaL";
            // Distance of the mid-price from its filtered value, measured in deviations of the
            // same lookback. A positive value means price is above the baseline.
            FormulaData zA=(Price-ButterA)/SigmaA;zA.Name="zA";
            FormulaData zB=(Price-ButterB)/SigmaB;zB.Name="zB";
            FormulaData zC=(Price-ButterC)/SigmaC;zC.Name="zC";
            FormulaData zD=(Price-ButterD)/SigmaD;zD.Name="zD";
            FormulaData zE=(Price-ButterE)/SigmaE;zE.Name="zE";
            FormulaData zF=(Price-ButterF)/SigmaF;zF.Name="zF";
            FormulaData zG=(Price-ButterG)/SigmaG;zG.Name="zG";
            FormulaData zH=(Price-ButterH)/SigmaH;zH.Name="zH";
            FormulaData zI=(Price-ButterI)/SigmaI;zI.Name="zI";
            FormulaData zJ=(Price-ButterJ)/SigmaJ;zJ.Name="zJ";
            FormulaData zK=(Price-ButterK)/SigmaK;zK.Name="zK";
            // Same formula for the twelfth lookback. The series is named Zl rather than zL, and
            // later lines refer to it by that name.
            FormulaData Zl=(Price-ButterL)/SigmaL;Zl.Name="Zl";
            // Constant coefficients of the erf approximation used below, erf(x) ≈ 1 − t·(a1 + a2·t
            // + a3·t² + a4·t³ + a5·t⁴)·e^(−x²) with t = 1/(1 + p·x). The approximation is written
            // for x ≥ 0, which is why the sign is split off first.
            FormulaData p=0.3275911; p.Name="p";
            FormulaData a1=0.254829592; a1.Name="a1";
            FormulaData a2=-0.284496736; a2.Name="a2";
            FormulaData a3=1.421413741; a3.Name="a3";
            FormulaData a4=-1.453152027; a4.Name="a4";
            FormulaData a5=1.061405429; a5.Name="a5";
            // Records the sign of each z-score so that the positive-only erf formula can be
            // mirrored for negative inputs. A z of exactly 0 counts as positive.
            FormulaData signA=IF((zA<0),-1,1); signA.Name="signA";
            FormulaData signB=IF((zB<0),-1,1); signB.Name="signB";
            FormulaData signC=IF((zC<0),-1,1); signC.Name="signC";
            FormulaData signD=IF((zD<0),-1,1); signD.Name="signD";
            FormulaData signE=IF((zE<0),-1,1); signE.Name="signE";
            FormulaData signF=IF((zF<0),-1,1); signF.Name="signF";
            FormulaData signG=IF((zG<0),-1,1); signG.Name="signG";
            FormulaData signH=IF((zH<0),-1,1); signH.Name="signH";
            FormulaData signI=IF((zI<0),-1,1); signI.Name="signI";
            FormulaData signJ=IF((zJ<0),-1,1); signJ.Name="signJ";
            FormulaData signK=IF((zK<0),-1,1); signK.Name="signK";
            FormulaData signL=IF((Zl<0),-1,1); signL.Name="signL";
            // Scales |z| by 1/√2, the standard conversion between a normal z-score and the erf
            // argument. Example: z = 1 gives x ≈ 0.7071.
            FormulaData xA=ABS(zA)/SQRT(2); xA.Name="xA";
            FormulaData xB=ABS(zB)/SQRT(2); xB.Name="xB";
            FormulaData xC=ABS(zC)/SQRT(2); xC.Name="xC";
            FormulaData xD=ABS(zD)/SQRT(2); xD.Name="xD";
            FormulaData xE=ABS(zE)/SQRT(2); xE.Name="xE";
            FormulaData xF=ABS(zF)/SQRT(2); xF.Name="xF";
            FormulaData xG=ABS(zG)/SQRT(2); xG.Name="xG";
            FormulaData xH=ABS(zH)/SQRT(2); xH.Name="xH";
            FormulaData xI=ABS(zI)/SQRT(2); xI.Name="xI";
            FormulaData xJ=ABS(zJ)/SQRT(2); xJ.Name="xJ";
            FormulaData xK=ABS(zK)/SQRT(2); xK.Name="xK";
            FormulaData xL=ABS(Zl)/SQRT(2); xL.Name="xL";
            // Substitution variable of the approximation, in (0, 1] because x ≥ 0. Example: x =
            // 0.7071 gives t = 1/(1 + 0.23164) ≈ 0.8119.
            FormulaData tA=1/(1+p*xA); tA.Name="tA";
            FormulaData tB=1/(1+p*xB); tB.Name="tB";
            FormulaData tC=1/(1+p*xC); tC.Name="tC";
            FormulaData tD=1/(1+p*xD); tD.Name="tD";
            FormulaData tE=1/(1+p*xE); tE.Name="tE";
            FormulaData tF=1/(1+p*xF); tF.Name="tF";
            FormulaData tG=1/(1+p*xG); tG.Name="tG";
            FormulaData tH=1/(1+p*xH); tH.Name="tH";
            FormulaData tI=1/(1+p*xI); tI.Name="tI";
            FormulaData tJ=1/(1+p*xJ); tJ.Name="tJ";
            FormulaData tK=1/(1+p*xK); tK.Name="tK";
            FormulaData tL=1/(1+p*xL); tL.Name="tL";
            // Horner-form evaluation of the polynomial in t, times e^(−x²). Tracing z = 1 (x ≈
            // 0.7071, t ≈ 0.8119): the bracket is about 0.5232, e^(−0.5) ≈ 0.6065, so erf ≈ 1 −
            // 0.3173 = 0.6827. At x = 0 the coefficients sum to 0.999999999, so erf comes out just
            // above 0, about 1e-9.
            FormulaData erfA=1-((((a5*tA+a4)*tA+a3)*tA+a2)*tA+a1)*tA*EXP(-xA*xA); erfA.Name="erfA";
            FormulaData erfB=1-((((a5*tB+a4)*tB+a3)*tB+a2)*tB+a1)*tB*EXP(-xB*xB); erfB.Name="erfB";
            FormulaData erfC=1-((((a5*tC+a4)*tC+a3)*tC+a2)*tC+a1)*tC*EXP(-xC*xC); erfC.Name="erfC";
            FormulaData erfD=1-((((a5*tD+a4)*tD+a3)*tD+a2)*tD+a1)*tD*EXP(-xD*xD); erfD.Name="erfD";
            FormulaData erfE=1-((((a5*tE+a4)*tE+a3)*tE+a2)*tE+a1)*tE*EXP(-xE*xE); erfE.Name="erfE";
            FormulaData erfF=1-((((a5*tF+a4)*tF+a3)*tF+a2)*tF+a1)*tF*EXP(-xF*xF); erfF.Name="erfF";
            FormulaData erfG=1-((((a5*tG+a4)*tG+a3)*tG+a2)*tG+a1)*tG*EXP(-xG*xG); erfG.Name="erfG";
            FormulaData erfH=1-((((a5*tH+a4)*tH+a3)*tH+a2)*tH+a1)*tH*EXP(-xH*xH); erfH.Name="erfH";
            FormulaData erfI=1-((((a5*tI+a4)*tI+a3)*tI+a2)*tI+a1)*tI*EXP(-xI*xI); erfI.Name="erfI";
            FormulaData erfJ=1-((((a5*tJ+a4)*tJ+a3)*tJ+a2)*tJ+a1)*tJ*EXP(-xJ*xJ); erfJ.Name="erfJ";
            FormulaData erfK=1-((((a5*tK+a4)*tK+a3)*tK+a2)*tK+a1)*tK*EXP(-xK*xK); erfK.Name="erfK";
            FormulaData erfL=1-((((a5*tL+a4)*tL+a3)*tL+a2)*tL+a1)*tL*EXP(-xL*xL); erfL.Name="erfL";
            // Normal cumulative probability Φ(z) = ½(1 + sign·erf(|z|/√2)). For z = 1 this is ½(1
            // + 0.6827) ≈ 0.8413, and for z = −1 it is about 0.1587. Because the approximated erf
            // is positive for x > 0 and about +1e-9 at 0, the ≥ 0.5 tests below are in effect a
            // test of z ≥ 0.
            FormulaData CDFA=0.5*(1+signA*erfA); CDFA.Name="CDFA";
            FormulaData CDFB=0.5*(1+signB*erfB); CDFB.Name="CDFB";
            FormulaData CDFC=0.5*(1+signC*erfC); CDFC.Name="CDFC";
            FormulaData CDFD=0.5*(1+signD*erfD); CDFD.Name="CDFD";
            FormulaData CDFE=0.5*(1+signE*erfE); CDFE.Name="CDFE";
            FormulaData CDFF=0.5*(1+signF*erfF); CDFF.Name="CDFF";
            FormulaData CDFG=0.5*(1+signG*erfG); CDFG.Name="CDFG";
            FormulaData CDFH=0.5*(1+signH*erfH); CDFH.Name="CDFH";
            FormulaData CDFI=0.5*(1+signI*erfI); CDFI.Name="CDFI";
            FormulaData CDFJ=0.5*(1+signJ*erfJ); CDFJ.Name="CDFJ";
            FormulaData CDFK=0.5*(1+signK*erfK); CDFK.Name="CDFK";
            FormulaData CDFL=0.5*(1+signL*erfL); CDFL.Name="CDFL";
            // Fixed vertical layout: twelve strips spread evenly over the range 0 to 24.
            FormulaData width=12; width.Name="width";
            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=24; highest.Name="highest";
            // Height of one strip: (24 − 0) / 12 = 2.
            FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
            // Band levels step down from the top: band1 = 22, band2 = 20, … band12 = 2, band13 =
            // 0. Strip k lies between band k and band k+1.
            FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth; band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth; band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            FormulaData band12=band11-BandWidth; band12.Name="band12"; band12.SetAttrs("Width2,ColorBlack");
            FormulaData band13=band12-BandWidth; band13.Name="band13"; band13.SetAttrs("Width2,ColorBlack");
            // Top strip (22 to 20) driven by the longest lookback, N12. The two tracks always take
            // the two edges of the strip and only swap which one is which. The filled area
            // therefore stays in the same place, and the CDF test only picks which fill applies.
            FormulaData track1_BR1=IF((CDFL>=0.5),band1,band2); track1_BR1.Name="track1_BR1"; track1_BR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR1=IF((CDFL>=0.5),band2,band1); track2_BR1.Name="track2_BR1"; track2_BR1.SetAttrs("width2,ColorBlack");
            // Hides the value text of both boundary series, so only the lines and fills of the
            // strip show.
            SETTEXTVISIBLE(track1_BR1, false); SETTEXTVISIBLE(track2_BR1,false);
            // Two complementary fills over the same boundaries: the first draws where the
            // probability is at least 0.5 and the second where it is below. Exactly one of them
            // applies on each bar.
            FormulaData FILLRGN1=FILLRGN((CDFL>=0.5),track1_BR1, track2_BR1); FILLRGN1.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN2=FILLRGN((CDFL<0.5), track1_BR1, track2_BR1); FILLRGN2.SetAttrs("Brush#FFFF0000");
            // Each following strip moves down one band and one lookback: BR2 uses band2/band3 with
            // CDFK, and the pattern continues to BR12, which uses band12/band13 with CDFA.
            FormulaData track1_BR2=IF((CDFK>=0.5),band2,band3); track1_BR2.Name="track1_BR2"; track1_BR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR2=IF((CDFK>=0.5),band3,band2); track2_BR2.Name="track2_BR2"; track2_BR2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false); SETTEXTVISIBLE(track2_BR2,false);
            FormulaData FILLRGN3=FILLRGN((CDFK>=0.5),track1_BR2, track2_BR2); FILLRGN3.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN4=FILLRGN((CDFK<0.5), track1_BR2, track2_BR2); FILLRGN4.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR3=IF((CDFJ>=0.5),band3,band4); track1_BR3.Name="track1_BR3"; track1_BR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR3=IF((CDFJ>=0.5),band4,band3); track2_BR3.Name="track2_BR3"; track2_BR3.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR3, false); SETTEXTVISIBLE(track2_BR3,false);
            FormulaData FILLRGN5=FILLRGN((CDFJ>=0.5),track1_BR3, track2_BR3); FILLRGN5.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN6=FILLRGN((CDFJ<0.5), track1_BR3, track2_BR3); FILLRGN6.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR4=IF((CDFI>=0.5),band4,band5); track1_BR4.Name="track1_BR4"; track1_BR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR4=IF((CDFI>=0.5),band5,band4); track2_BR4.Name="track2_BR4"; track2_BR4.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false); SETTEXTVISIBLE(track2_BR4,false);
            FormulaData FILLRGN7=FILLRGN((CDFI>=0.5),track1_BR4, track2_BR4); FILLRGN7.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN8=FILLRGN((CDFI<0.5), track1_BR4, track2_BR4); FILLRGN8.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR5=IF((CDFH>=0.5),band5,band6); track1_BR5.Name="track1_BR5"; track1_BR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR5=IF((CDFH>=0.5),band6,band5); track2_BR5.Name="track2_BR5"; track2_BR5.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR5, false); SETTEXTVISIBLE(track2_BR5,false);
            FormulaData FILLRGN9=FILLRGN((CDFH>=0.5),track1_BR5,track2_BR5); FILLRGN9.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN10=FILLRGN((CDFH<0.5), track1_BR5,track2_BR5); FILLRGN10.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR6=IF((CDFG>=0.5),band6,band7); track1_BR6.Name="track1_BR6"; track1_BR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR6=IF((CDFG>=0.5),band7,band6); track2_BR6.Name="track2_BR6"; track2_BR6.SetAttrs("width2,colorBlack");
            SETTEXTVISIBLE(track1_BR6, false); SETTEXTVISIBLE(track2_BR6,false);
            FormulaData FILLRGN11=FILLRGN((CDFG>=0.5),track1_BR6, track2_BR6); FILLRGN11.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN12=FILLRGN((CDFG<0.5), track1_BR6, track2_BR6); FILLRGN12.SetAttrs("Brush#FFFF0000");
            FormulaData track1_BR7=IF((CDFF>=0.5),band7,band8); track1_BR7.Name="track1_BR7"; track1_BR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR7=IF((CDFF>=0.5),band8,band7); track2_BR7.Name="track2_BR7"; track2_BR7.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false); SETTEXTVISIBLE(track2_BR7,false);
            // From this strip down (the six shorter lookbacks N6..N1), the fills use a second pair
            // of brush values, #FF00FFFF and #FFFF00FF. The top six strips use #FF0000FF and
            // #FFFF0000.
            FormulaData FILLRGN13=FILLRGN((CDFF>=0.5),track1_BR7, track2_BR7); FILLRGN13.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN14=FILLRGN((CDFF<0.5), track1_BR7, track2_BR7); FILLRGN14.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_BR8=IF((CDFE>=0.5),band8,band9); track1_BR8.Name="track1_BR8"; track1_BR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR8=IF((CDFE>=0.5),band9,band8); track2_BR8.Name="track2_BR8"; track2_BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false); SETTEXTVISIBLE(track2_BR8,false);
            FormulaData FILLRGN15=FILLRGN((CDFE>=0.5),track1_BR8, track2_BR8); FILLRGN15.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN16=FILLRGN((CDFE<0.5), track1_BR8, track2_BR8); FILLRGN16.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_BR9=IF((CDFD>=0.5),band9,band10); track1_BR9.Name="track1_BR9"; track1_BR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR9=IF((CDFD>=0.5),band10,band9); track2_BR9.Name="track2_BR9"; track2_BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false); SETTEXTVISIBLE(track2_BR9,false);
            FormulaData FILLRGN17=FILLRGN((CDFD>=0.5),track1_BR9, track2_BR9); FILLRGN17.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN18=FILLRGN((CDFD<0.5), track1_BR9, track2_BR9); FILLRGN18.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_BR10=IF((CDFC>=0.5),band10,band11); track1_BR10.Name="track1_BR10"; track1_BR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR10=IF((CDFC>=0.5),band11,band10); track2_BR10.Name="track2_BR10"; track2_BR10.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false); SETTEXTVISIBLE(track2_BR10,false);
            FormulaData FILLRGN19=FILLRGN((CDFC>=0.5),track1_BR10, track2_BR10); FILLRGN19.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN20=FILLRGN((CDFC<0.5), track1_BR10, track2_BR10); FILLRGN20.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_BR11=IF((CDFB>=0.5),band11,band12); track1_BR11.Name="track1_BR11"; track1_BR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR11=IF((CDFB>=0.5),band12,band11); track2_BR11.Name="track2_BR11"; track2_BR11.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false); SETTEXTVISIBLE(track2_BR11,false);
            FormulaData FILLRGN21=FILLRGN((CDFB>=0.5),track1_BR11, track2_BR11); FILLRGN21.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN22=FILLRGN((CDFB<0.5), track1_BR11, track2_BR11); FILLRGN22.SetAttrs("Brush#FFFF00FF");
            // Bottom strip (2 to 0), driven by the shortest lookback N1 (default 3). On a short
            // lookback it flips whenever the mid-price crosses its filtered value.
            FormulaData track1_BR12=IF((CDFA>=0.5),band12,band13); track1_BR12.Name="track1_BR12"; track1_BR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR12=IF((CDFA>=0.5),band13,band12); track2_BR12.Name="track2_BR12"; track2_BR12.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR12, false); SETTEXTVISIBLE(track2_BR12,false);
            FormulaData FILLRGN23=FILLRGN((CDFA>=0.5),track1_BR12, track2_BR12); FILLRGN23.SetAttrs("Brush#FF00FFFF");
            FormulaData FILLRGN24=FILLRGN((CDFA<0.5), track1_BR12, track2_BR12); FILLRGN24.SetAttrs("Brush#FFFF00FF");
            // Returns 48 series, four per strip from top to bottom: the two boundary tracks, then
            // the at-or-above-0.5 fill, then the below-0.5 fill. Price, filters, deviations,
            // z-scores and probabilities are not returned, so they are not drawn.
            return new FormulaPackage(new FormulaData[] {track1_BR1,track2_BR1,FILLRGN1,FILLRGN2,track1_BR2,track2_BR2,FILLRGN3,FILLRGN4,track1_BR3,track2_BR3,FILLRGN5,FILLRGN6,track1_BR4,track2_BR4,FILLRGN7,FILLRGN8,track1_BR5,track2_BR5,FILLRGN9,FILLRGN10,track1_BR6,track2_BR6,FILLRGN11,FILLRGN12,track1_BR7,track2_BR7,FILLRGN13,FILLRGN14,track1_BR8,track2_BR8,FILLRGN15,FILLRGN16,track1_BR9,track2_BR9,FILLRGN17,FILLRGN18,track1_BR10,track2_BR10,FILLRGN19,FILLRGN20,track1_BR11,track2_BR11,FILLRGN21,FILLRGN22,track1_BR12,track2_BR12,FILLRGN23,FILLRGN24 },"");
        }
        #region 说明
        /// <summary>
        /// Descriptive text overrides from FormulaBase. Neither property is used anywhere in the
        /// calculation.
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
