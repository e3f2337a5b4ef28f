namespace quaberia.common.dict
{
	/// <summary>
	/// Flat lookup tables scanned by the Dictionary classes with IndexOf. Codes are upper-case hex
	/// without leading zeros unless a field says otherwise.
	/// </summary>
	public static class StaticInfo
	{
		/// <summary>
		/// MathML (HTML5) entity names by character: ";HEX=name1=name2;". The preferred name comes first.
		/// </summary>
		public static readonly string mathMLEntities =
			";9=Tab;A=NewLine;21=excl;22=quot=QUOT;23=num;24=dollar;25=percnt;26=amp=AMP;27=apos;28=lpar;29=rpar;"
			+ "2A=ast=midast;2B=plus;2C=comma;2E=period;2F=sol;3A=colon;3B=semi;3C=lt=LT;3D=equals;3E=gt=GT;3F=quest;"
			+ "40=commat;5B=lsqb=lbrack;5C=bsol;5D=rsqb=rbrack;5E=Hat;5F=lowbar=UnderBar;60=grave=DiacriticalGrave;"
			+ "7B=lcub=lbrace;7C=vert=verbar=VerticalLine;7D=rcub=rbrace;A0=nbsp=NonBreakingSpace;A1=iexcl;A2=cent;A3=pound;"
			+ "A4=curren;A5=yen;A6=brvbar;A7=sect;A8=die=uml=Dot=DoubleDot;A9=copy=COPY;AA=ordf;AB=laquo;AC=not;AD=shy;"
			+ "AE=reg=circledR=REG;AF=macr=strns;B0=deg;B1=pm=plusmn=PlusMinus;B2=sup2;B3=sup3;B4=acute=DiacriticalAcute;"
			+ "B5=micro;B6=para;B7=middot=centerdot=CenterDot;B8=cedil=Cedilla;B9=sup1;BA=ordm;BB=raquo;BC=frac14;"
			+ "BD=half=frac12;BE=frac34;BF=iquest;C0=Agrave;C1=Aacute;C2=Acirc;C3=Atilde;C4=Auml;C5=angst=Aring;C6=AElig;"
			+ "C7=Ccedil;C8=Egrave;C9=Eacute;CA=Ecirc;CB=Euml;CC=Igrave;CD=Iacute;CE=Icirc;CF=Iuml;D0=ETH;D1=Ntilde;"
			+ "D2=Ograve;D3=Oacute;D4=Ocirc;D5=Otilde;D6=Ouml;D7=times;D8=Oslash;D9=Ugrave;DA=Uacute;DB=Ucirc;DC=Uuml;"
			+ "DD=Yacute;DE=THORN;DF=szlig;E0=agrave;E1=aacute;E2=acirc;E3=atilde;E4=auml;E5=aring;E6=aelig;E7=ccedil;"
			+ "E8=egrave;E9=eacute;EA=ecirc;EB=euml;EC=igrave;ED=iacute;EE=icirc;EF=iuml;F0=eth;F1=ntilde;F2=ograve;"
			+ "F3=oacute;F4=ocirc;F5=otilde;F6=ouml;F7=div=divide;F8=oslash;F9=ugrave;FA=uacute;FB=ucirc;FC=uuml;FD=yacute;"
			+ "FE=thorn;FF=yuml;100=Amacr;101=amacr;102=Abreve;103=abreve;104=Aogon;105=aogon;106=Cacute;107=cacute;"
			+ "108=Ccirc;109=ccirc;10A=Cdot;10B=cdot;10C=Ccaron;10D=ccaron;10E=Dcaron;10F=dcaron;110=Dstrok;111=dstrok;"
			+ "112=Emacr;113=emacr;116=Edot;117=edot;118=Eogon;119=eogon;11A=Ecaron;11B=ecaron;11C=Gcirc;11D=gcirc;"
			+ "11E=Gbreve;11F=gbreve;120=Gdot;121=gdot;122=Gcedil;124=Hcirc;125=hcirc;126=Hstrok;127=hstrok;128=Itilde;"
			+ "129=itilde;12A=Imacr;12B=imacr;12E=Iogon;12F=iogon;130=Idot;131=imath=inodot;132=IJlig;133=ijlig;134=Jcirc;"
			+ "135=jcirc;136=Kcedil;137=kcedil;138=kgreen;139=Lacute;13A=lacute;13B=Lcedil;13C=lcedil;13D=Lcaron;13E=lcaron;"
			+ "13F=Lmidot;140=lmidot;141=Lstrok;142=lstrok;143=Nacute;144=nacute;145=Ncedil;146=ncedil;147=Ncaron;148=ncaron;"
			+ "149=napos;14A=ENG;14B=eng;14C=Omacr;14D=omacr;150=Odblac;151=odblac;152=OElig;153=oelig;154=Racute;155=racute;"
			+ "156=Rcedil;157=rcedil;158=Rcaron;159=rcaron;15A=Sacute;15B=sacute;15C=Scirc;15D=scirc;15E=Scedil;15F=scedil;"
			+ "160=Scaron;161=scaron;162=Tcedil;163=tcedil;164=Tcaron;165=tcaron;166=Tstrok;167=tstrok;168=Utilde;169=utilde;"
			+ "16A=Umacr;16B=umacr;16C=Ubreve;16D=ubreve;16E=Uring;16F=uring;170=Udblac;171=udblac;172=Uogon;173=uogon;"
			+ "174=Wcirc;175=wcirc;176=Ycirc;177=ycirc;178=Yuml;179=Zacute;17A=zacute;17B=Zdot;17C=zdot;17D=Zcaron;"
			+ "17E=zcaron;192=fnof;1B5=imped;1F5=gacute;237=jmath;2C6=circ;2C7=caron=Hacek;2D8=breve=Breve;"
			+ "2D9=dot=DiacriticalDot;2DA=ring;2DB=ogon;2DC=tilde=DiacriticalTilde;2DD=dblac=DiacriticalDoubleAcute;"
			+ "311=DownBreve;391=Alpha;392=Beta;393=Gamma;394=Delta;395=Epsilon;396=Zeta;397=Eta;398=Theta;399=Iota;"
			+ "39A=Kappa;39B=Lambda;39C=Mu;39D=Nu;39E=Xi;39F=Omicron;3A0=Pi;3A1=Rho;3A3=Sigma;3A4=Tau;3A5=Upsilon;3A6=Phi;"
			+ "3A7=Chi;3A8=Psi;3A9=ohm=Omega;3B1=alpha;3B2=beta;3B3=gamma;3B4=delta;3B5=epsi=epsilon;3B6=zeta;3B7=eta;"
			+ "3B8=theta;3B9=iota;3BA=kappa;3BB=lambda;3BC=mu;3BD=nu;3BE=xi;3BF=omicron;3C0=pi;3C1=rho;"
			+ "3C2=sigmaf=sigmav=varsigma;3C3=sigma;3C4=tau;3C5=upsi=upsilon;3C6=phi;3C7=chi;3C8=psi;3C9=omega;"
			+ "3D1=thetav=thetasym=vartheta;3D2=upsih=Upsi;3D5=phiv=varphi=straightphi;3D6=piv=varpi;3DC=Gammad;"
			+ "3DD=gammad=digamma;3F0=kappav=varkappa;3F1=rhov=varrho;3F5=epsiv=varepsilon=straightepsilon;"
			+ "3F6=bepsi=backepsilon;401=IOcy;402=DJcy;403=GJcy;404=Jukcy;405=DScy;406=Iukcy;407=YIcy;408=Jsercy;409=LJcy;"
			+ "40A=NJcy;40B=TSHcy;40C=KJcy;40E=Ubrcy;40F=DZcy;410=Acy;411=Bcy;412=Vcy;413=Gcy;414=Dcy;415=IEcy;416=ZHcy;"
			+ "417=Zcy;418=Icy;419=Jcy;41A=Kcy;41B=Lcy;41C=Mcy;41D=Ncy;41E=Ocy;41F=Pcy;420=Rcy;421=Scy;422=Tcy;423=Ucy;"
			+ "424=Fcy;425=KHcy;426=TScy;427=CHcy;428=SHcy;429=SHCHcy;42A=HARDcy;42B=Ycy;42C=SOFTcy;42D=Ecy;42E=YUcy;"
			+ "42F=YAcy;430=acy;431=bcy;432=vcy;433=gcy;434=dcy;435=iecy;436=zhcy;437=zcy;438=icy;439=jcy;43A=kcy;43B=lcy;"
			+ "43C=mcy;43D=ncy;43E=ocy;43F=pcy;440=rcy;441=scy;442=tcy;443=ucy;444=fcy;445=khcy;446=tscy;447=chcy;448=shcy;"
			+ "449=shchcy;44A=hardcy;44B=ycy;44C=softcy;44D=ecy;44E=yucy;44F=yacy;451=iocy;452=djcy;453=gjcy;454=jukcy;"
			+ "455=dscy;456=iukcy;457=yicy;458=jsercy;459=ljcy;45A=njcy;45B=tshcy;45C=kjcy;45E=ubrcy;45F=dzcy;2002=ensp;"
			+ "2003=emsp;2004=emsp13;2005=emsp14;2007=numsp;2008=puncsp;2009=thinsp=ThinSpace;200A=hairsp=VeryThinSpace;"
			+ "200B=ZeroWidthSpace=NegativeThinSpace=NegativeThickSpace=NegativeMediumSpace=NegativeVeryThinSpace;200C=zwnj;"
			+ "200D=zwj;200E=lrm;200F=rlm;2010=dash=hyphen;2013=ndash;2014=mdash;2015=horbar;2016=Vert=Verbar;"
			+ "2018=lsquo=OpenCurlyQuote;2019=rsquo=rsquor=CloseCurlyQuote;201A=sbquo=lsquor;201C=ldquo=OpenCurlyDoubleQuote;"
			+ "201D=rdquo=rdquor=CloseCurlyDoubleQuote;201E=bdquo=ldquor;2020=dagger;2021=ddagger=Dagger;2022=bull=bullet;"
			+ "2025=nldr;2026=mldr=hellip;2030=permil;2031=pertenk;2032=prime;2033=Prime;2034=tprime;2035=bprime=backprime;"
			+ "2039=lsaquo;203A=rsaquo;203E=oline=OverBar;2041=caret;2043=hybull;2044=frasl;204F=bsemi;2057=qprime;"
			+ "205F=MediumSpace;2060=NoBreak;2061=af=ApplyFunction;2062=it=InvisibleTimes;2063=ic=InvisibleComma;20AC=euro;"
			+ "20DB=tdot=TripleDot;20DC=DotDot;2102=complexes=Copf;2105=incare;210A=gscr;210B=hamilt=Hscr=HilbertSpace;"
			+ "210C=Hfr=Poincareplane;210D=quaternions=Hopf;210E=planckh;210F=hbar=hslash=planck=plankv;2110=imagline=Iscr;"
			+ "2111=image=imagpart=Im=Ifr;2112=lagran=Lscr=Laplacetrf;2113=ell;2115=naturals=Nopf;2116=numero;2117=copysr;"
			+ "2118=wp=weierp;2119=primes=Popf;211A=rationals=Qopf;211B=realine=Rscr;211C=real=realpart=Re=Rfr;"
			+ "211D=reals=Ropf;211E=rx;2122=trade=TRADE;2124=integers=Zopf;2127=mho;2128=zeetrf=Zfr;2129=iiota;"
			+ "212C=bernou=Bscr=Bernoullis;212D=Cfr=Cayleys;212F=escr;2130=expectation=Escr;2131=Fscr=Fouriertrf;"
			+ "2133=phmmat=Mscr=Mellintrf;2134=oscr=order=orderof;2135=aleph=alefsym;2136=beth;2137=gimel;2138=daleth;"
			+ "2145=DD=CapitalDifferentialD;2146=dd=DifferentialD;2147=ee=exponentiale=ExponentialE;2148=ii=ImaginaryI;"
			+ "2153=frac13;2154=frac23;2155=frac15;2156=frac25;2157=frac35;2158=frac45;2159=frac16;215A=frac56;215B=frac18;"
			+ "215C=frac38;215D=frac58;215E=frac78;2190=larr=slarr=leftarrow=LeftArrow=ShortLeftArrow;"
			+ "2191=uarr=uparrow=UpArrow=ShortUpArrow;2192=rarr=srarr=rightarrow=RightArrow=ShortRightArrow;"
			+ "2193=darr=downarrow=DownArrow=ShortDownArrow;2194=harr=leftrightarrow=LeftRightArrow;"
			+ "2195=varr=updownarrow=UpDownArrow;2196=nwarr=nwarrow=UpperLeftArrow;2197=nearr=nearrow=UpperRightArrow;"
			+ "2198=searr=searrow=LowerRightArrow;2199=swarr=swarrow=LowerLeftArrow;219A=nlarr=nleftarrow;"
			+ "219B=nrarr=nrightarrow;219D=rarrw=rightsquigarrow;219E=twoheadleftarrow=Larr;219F=Uarr;"
			+ "21A0=twoheadrightarrow=Rarr;21A1=Darr;21A2=larrtl=leftarrowtail;21A3=rarrtl=rightarrowtail;"
			+ "21A4=mapstoleft=LeftTeeArrow;21A5=mapstoup=UpTeeArrow;21A6=map=mapsto=RightTeeArrow;"
			+ "21A7=mapstodown=DownTeeArrow;21A9=larrhk=hookleftarrow;21AA=rarrhk=hookrightarrow;21AB=larrlp=looparrowleft;"
			+ "21AC=rarrlp=looparrowright;21AD=harrw=leftrightsquigarrow;21AE=nharr=nleftrightarrow;21B0=lsh=Lsh;"
			+ "21B1=rsh=Rsh;21B2=ldsh;21B3=rdsh;21B5=crarr;21B6=cularr=curvearrowleft;21B7=curarr=curvearrowright;"
			+ "21BA=olarr=circlearrowleft;21BB=orarr=circlearrowright;21BC=lharu=leftharpoonup=LeftVector;"
			+ "21BD=lhard=leftharpoondown=DownLeftVector;21BE=uharr=upharpoonright=RightUpVector;"
			+ "21BF=uharl=upharpoonleft=LeftUpVector;21C0=rharu=rightharpoonup=RightVector;"
			+ "21C1=rhard=rightharpoondown=DownRightVector;21C2=dharr=downharpoonright=RightDownVector;"
			+ "21C3=dharl=downharpoonleft=LeftDownVector;21C4=rlarr=rightleftarrows=RightArrowLeftArrow;"
			+ "21C5=udarr=UpArrowDownArrow;21C6=lrarr=leftrightarrows=LeftArrowRightArrow;21C7=llarr=leftleftarrows;"
			+ "21C8=uuarr=upuparrows;21C9=rrarr=rightrightarrows;21CA=ddarr=downdownarrows;"
			+ "21CB=lrhar=leftrightharpoons=ReverseEquilibrium;21CC=rlhar=rightleftharpoons=Equilibrium;"
			+ "21CD=nlArr=nLeftarrow;21CE=nhArr=nLeftrightarrow;21CF=nrArr=nRightarrow;21D0=lArr=Leftarrow=DoubleLeftArrow;"
			+ "21D1=uArr=Uparrow=DoubleUpArrow;21D2=rArr=Implies=Rightarrow=DoubleRightArrow;"
			+ "21D3=dArr=Downarrow=DoubleDownArrow;21D4=iff=hArr=Leftrightarrow=DoubleLeftRightArrow;"
			+ "21D5=vArr=Updownarrow=DoubleUpDownArrow;21D6=nwArr;21D7=neArr;21D8=seArr;21D9=swArr;21DA=lAarr=Lleftarrow;"
			+ "21DB=rAarr=Rrightarrow;21DD=zigrarr;21E4=larrb=LeftArrowBar;21E5=rarrb=RightArrowBar;"
			+ "21F5=duarr=DownArrowUpArrow;21FD=loarr;21FE=roarr;21FF=hoarr;2200=forall=ForAll;2201=comp=complement;"
			+ "2202=part=PartialD;2203=exist=Exists;2204=nexist=nexists=NotExists;2205=empty=emptyv=emptyset=varnothing;"
			+ "2207=nabla=Del;2208=in=isin=isinv=Element;2209=notin=notinva=NotElement;220B=ni=niv=SuchThat=ReverseElement;"
			+ "220C=notni=notniva=NotReverseElement;220F=prod=Product;2210=coprod=Coproduct;2211=sum=Sum;2212=minus;"
			+ "2213=mp=mnplus=MinusPlus;2214=plusdo=dotplus;2216=setmn=ssetmn=setminus=smallsetminus=Backslash;2217=lowast;"
			+ "2218=compfn=SmallCircle;221A=radic=Sqrt;221D=prop=vprop=propto=varpropto=Proportional;221E=infin;221F=angrt;"
			+ "2220=ang=angle;2221=angmsd=measuredangle;2222=angsph;2223=mid=smid=shortmid=VerticalBar;"
			+ "2224=nmid=nsmid=nshortmid=NotVerticalBar;2225=par=spar=parallel=shortparallel=DoubleVerticalBar;"
			+ "2226=npar=nspar=nparallel=nshortparallel=NotDoubleVerticalBar;2227=and=wedge;2228=or=vee;2229=cap;222A=cup;"
			+ "222B=int=Integral;222C=Int;222D=tint=iiint;222E=oint=conint=ContourIntegral;222F=Conint=DoubleContourIntegral;"
			+ "2230=Cconint;2231=cwint;2232=cwconint=ClockwiseContourIntegral;2233=awconint=CounterClockwiseContourIntegral;"
			+ "2234=there4=therefore=Therefore;2235=becaus=because=Because;2236=ratio;2237=Colon=Proportion;"
			+ "2238=minusd=dotminus;223A=mDDot;223B=homtht;223C=sim=thksim=thicksim=Tilde;223D=bsim=backsim;223E=ac=mstpos;"
			+ "223F=acd;2240=wr=wreath=VerticalTilde;2241=nsim=NotTilde;2242=esim=eqsim=EqualTilde;"
			+ "2243=sime=simeq=TildeEqual;2244=nsime=nsimeq=NotTildeEqual;2245=cong=TildeFullEqual;2246=simne;"
			+ "2247=ncong=NotTildeFullEqual;2248=ap=asymp=thkap=approx=thickapprox=TildeTilde;2249=nap=napprox=NotTildeTilde;"
			+ "224A=ape=approxeq;224B=apid;224C=bcong=backcong;224D=asympeq=CupCap;224E=bump=Bumpeq=HumpDownHump;"
			+ "224F=bumpe=bumpeq=HumpEqual;2250=doteq=esdot=DotEqual;2251=eDot=doteqdot;2252=efDot=fallingdotseq;"
			+ "2253=erDot=risingdotseq;2254=colone=coloneq=Assign;2255=ecolon=eqcolon;2256=ecir=eqcirc;2257=cire=circeq;"
			+ "2259=wedgeq;225A=veeeq;225C=trie=triangleq;225F=equest=questeq;2260=ne=NotEqual;2261=equiv=Congruent;"
			+ "2262=nequiv=NotCongruent;2264=le=leq;2265=ge=geq=GreaterEqual;2266=lE=leqq=LessFullEqual;"
			+ "2267=gE=geqq=GreaterFullEqual;2268=lnE=lneqq;2269=gnE=gneqq;226A=ll=Lt=NestedLessLess;"
			+ "226B=gg=Gt=NestedGreaterGreater;226C=twixt=between;226D=NotCupCap;226E=nlt=nless=NotLess;"
			+ "226F=ngt=ngtr=NotGreater;2270=nle=nleq=NotLessEqual;2271=nge=ngeq=NotGreaterEqual;2272=lsim=lesssim=LessTilde;"
			+ "2273=gsim=gtrsim=GreaterTilde;2274=nlsim=NotLessTilde;2275=ngsim=NotGreaterTilde;2276=lg=lessgtr=LessGreater;"
			+ "2277=gl=gtrless=GreaterLess;2278=ntlg=NotLessGreater;2279=ntgl=NotGreaterLess;227A=pr=prec=Precedes;"
			+ "227B=sc=succ=Succeeds;227C=prcue=preccurlyeq=PrecedesSlantEqual;227D=sccue=succcurlyeq=SucceedsSlantEqual;"
			+ "227E=prsim=precsim=PrecedesTilde;227F=scsim=succsim=SucceedsTilde;2280=npr=nprec=NotPrecedes;"
			+ "2281=nsc=nsucc=NotSucceeds;2282=sub=subset;2283=sup=supset=Superset;2284=nsub;2285=nsup;"
			+ "2286=sube=subseteq=SubsetEqual;2287=supe=supseteq=SupersetEqual;2288=nsube=nsubseteq=NotSubsetEqual;"
			+ "2289=nsupe=nsupseteq=NotSupersetEqual;228A=subne=subsetneq;228B=supne=supsetneq;228D=cupdot;"
			+ "228E=uplus=UnionPlus;228F=sqsub=sqsubset=SquareSubset;2290=sqsup=sqsupset=SquareSuperset;"
			+ "2291=sqsube=sqsubseteq=SquareSubsetEqual;2292=sqsupe=sqsupseteq=SquareSupersetEqual;"
			+ "2293=sqcap=SquareIntersection;2294=sqcup=SquareUnion;2295=oplus=CirclePlus;2296=ominus=CircleMinus;"
			+ "2297=otimes=CircleTimes;2298=osol;2299=odot=CircleDot;229A=ocir=circledcirc;229B=oast=circledast;"
			+ "229D=odash=circleddash;229E=plusb=boxplus;229F=minusb=boxminus;22A0=timesb=boxtimes;22A1=sdotb=dotsquare;"
			+ "22A2=vdash=RightTee;22A3=dashv=LeftTee;22A4=top=DownTee;22A5=bot=perp=bottom=UpTee;22A7=models;"
			+ "22A8=vDash=DoubleRightTee;22A9=Vdash;22AA=Vvdash;22AB=VDash;22AC=nvdash;22AD=nvDash;22AE=nVdash;22AF=nVDash;"
			+ "22B0=prurel;22B2=vltri=vartriangleleft=LeftTriangle;22B3=vrtri=vartriangleright=RightTriangle;"
			+ "22B4=ltrie=trianglelefteq=LeftTriangleEqual;22B5=rtrie=trianglerighteq=RightTriangleEqual;22B6=origof;"
			+ "22B7=imof;22B8=mumap=multimap;22B9=hercon;22BA=intcal=intercal;22BB=veebar;22BD=barvee;22BE=angrtvb;"
			+ "22BF=lrtri;22C0=xwedge=bigwedge=Wedge;22C1=xvee=bigvee=Vee;22C2=xcap=bigcap=Intersection;"
			+ "22C3=xcup=bigcup=Union;22C4=diam=diamond=Diamond;22C5=sdot;22C6=sstarf=Star;22C7=divonx=divideontimes;"
			+ "22C8=bowtie;22C9=ltimes;22CA=rtimes;22CB=lthree=leftthreetimes;22CC=rthree=rightthreetimes;"
			+ "22CD=bsime=backsimeq;22CE=cuvee=curlyvee;22CF=cuwed=curlywedge;22D0=Sub=Subset;22D1=Sup=Supset;22D2=Cap;"
			+ "22D3=Cup;22D4=fork=pitchfork;22D5=epar;22D6=ltdot=lessdot;22D7=gtdot=gtrdot;22D8=Ll;22D9=ggg=Gg;"
			+ "22DA=leg=lesseqgtr=LessEqualGreater;22DB=gel=gtreqless=GreaterEqualLess;22DE=cuepr=curlyeqprec;"
			+ "22DF=cuesc=curlyeqsucc;22E0=nprcue=NotPrecedesSlantEqual;22E1=nsccue=NotSucceedsSlantEqual;"
			+ "22E2=nsqsube=NotSquareSubsetEqual;22E3=nsqsupe=NotSquareSupersetEqual;22E6=lnsim;22E7=gnsim;"
			+ "22E8=prnsim=precnsim;22E9=scnsim=succnsim;22EA=nltri=ntriangleleft=NotLeftTriangle;"
			+ "22EB=nrtri=ntriangleright=NotRightTriangle;22EC=nltrie=ntrianglelefteq=NotLeftTriangleEqual;"
			+ "22ED=nrtrie=ntrianglerighteq=NotRightTriangleEqual;22EE=vellip;22EF=ctdot;22F0=utdot;22F1=dtdot;22F2=disin;"
			+ "22F3=isinsv;22F4=isins;22F5=isindot;22F6=notinvc;22F7=notinvb;22F9=isinE;22FA=nisd;22FB=xnis;22FC=nis;"
			+ "22FD=notnivc;22FE=notnivb;2305=barwed=barwedge;2306=doublebarwedge=Barwed;2308=lceil=LeftCeiling;"
			+ "2309=rceil=RightCeiling;230A=lfloor=LeftFloor;230B=rfloor=RightFloor;230C=drcrop;230D=dlcrop;230E=urcrop;"
			+ "230F=ulcrop;2310=bnot;2312=profline;2313=profsurf;2315=telrec;2316=target;231C=ulcorn=ulcorner;"
			+ "231D=urcorn=urcorner;231E=dlcorn=llcorner;231F=drcorn=lrcorner;2322=frown=sfrown;2323=smile=ssmile;"
			+ "232D=cylcty;232E=profalar;2336=topbot;233D=ovbar;233F=solbar;237C=angzarr;23B0=lmoust=lmoustache;"
			+ "23B1=rmoust=rmoustache;23B4=tbrk=OverBracket;23B5=bbrk=UnderBracket;23B6=bbrktbrk;23DC=OverParenthesis;"
			+ "23DD=UnderParenthesis;23DE=OverBrace;23DF=UnderBrace;23E2=trpezium;23E7=elinters;2423=blank;24C8=oS=circledS;"
			+ "2500=boxh=HorizontalLine;2502=boxv;250C=boxdr;2510=boxdl;2514=boxur;2518=boxul;251C=boxvr;2524=boxvl;"
			+ "252C=boxhd;2534=boxhu;253C=boxvh;2550=boxH;2551=boxV;2552=boxdR;2553=boxDr;2554=boxDR;2555=boxdL;2556=boxDl;"
			+ "2557=boxDL;2558=boxuR;2559=boxUr;255A=boxUR;255B=boxuL;255C=boxUl;255D=boxUL;255E=boxvR;255F=boxVr;2560=boxVR;"
			+ "2561=boxvL;2562=boxVl;2563=boxVL;2564=boxHd;2565=boxhD;2566=boxHD;2567=boxHu;2568=boxhU;2569=boxHU;256A=boxvH;"
			+ "256B=boxVh;256C=boxVH;2580=uhblk;2584=lhblk;2588=block;2591=blk14;2592=blk12;2593=blk34;"
			+ "25A1=squ=square=Square;25AA=squf=squarf=blacksquare=FilledVerySmallSquare;25AB=EmptyVerySmallSquare;25AD=rect;"
			+ "25AE=marker;25B1=fltns;25B3=xutri=bigtriangleup;25B4=utrif=blacktriangle;25B5=utri=triangle;"
			+ "25B8=rtrif=blacktriangleright;25B9=rtri=triangleright;25BD=xdtri=bigtriangledown;25BE=dtrif=blacktriangledown;"
			+ "25BF=dtri=triangledown;25C2=ltrif=blacktriangleleft;25C3=ltri=triangleleft;25CA=loz=lozenge;25CB=cir;"
			+ "25EC=tridot;25EF=xcirc=bigcirc;25F8=ultri;25F9=urtri;25FA=lltri;25FB=EmptySmallSquare;25FC=FilledSmallSquare;"
			+ "2605=starf=bigstar;2606=star;260E=phone;2640=female;2642=male;2660=spades=spadesuit;2663=clubs=clubsuit;"
			+ "2665=hearts=heartsuit;2666=diams=diamondsuit;266A=sung;266D=flat;266E=natur=natural;266F=sharp;"
			+ "2713=check=checkmark;2717=cross;2720=malt=maltese;2736=sext;2758=VerticalSeparator;2772=lbbrk;2773=rbbrk;"
			+ "27C8=bsolhsub;27C9=suphsol;27E6=lobrk=LeftDoubleBracket;27E7=robrk=RightDoubleBracket;"
			+ "27E8=lang=langle=LeftAngleBracket;27E9=rang=rangle=RightAngleBracket;27EA=Lang;27EB=Rang;27EC=loang;"
			+ "27ED=roang;27F5=xlarr=longleftarrow=LongLeftArrow;27F6=xrarr=longrightarrow=LongRightArrow;"
			+ "27F7=xharr=longleftrightarrow=LongLeftRightArrow;27F8=xlArr=Longleftarrow=DoubleLongLeftArrow;"
			+ "27F9=xrArr=Longrightarrow=DoubleLongRightArrow;27FA=xhArr=Longleftrightarrow=DoubleLongLeftRightArrow;"
			+ "27FC=xmap=longmapsto;27FF=dzigrarr;2902=nvlArr;2903=nvrArr;2904=nvHarr;2905=Map;290C=lbarr;290D=rbarr=bkarow;"
			+ "290E=lBarr;290F=rBarr=dbkarow;2910=drbkarow=RBarr;2911=DDotrahd;2912=UpArrowBar;2913=DownArrowBar;2916=Rarrtl;"
			+ "2919=latail;291A=ratail;291B=lAtail;291C=rAtail;291D=larrfs;291E=rarrfs;291F=larrbfs;2920=rarrbfs;2923=nwarhk;"
			+ "2924=nearhk;2925=searhk=hksearow;2926=swarhk=hkswarow;2927=nwnear;2928=toea=nesear;2929=tosa=seswar;"
			+ "292A=swnwar;2933=rarrc;2935=cudarrr;2936=ldca;2937=rdca;2938=cudarrl;2939=larrpl;293C=curarrm;293D=cularrp;"
			+ "2945=rarrpl;2948=harrcir;2949=Uarrocir;294A=lurdshar;294B=ldrushar;294E=LeftRightVector;"
			+ "294F=RightUpDownVector;2950=DownLeftRightVector;2951=LeftUpDownVector;2952=LeftVectorBar;2953=RightVectorBar;"
			+ "2954=RightUpVectorBar;2955=RightDownVectorBar;2956=DownLeftVectorBar;2957=DownRightVectorBar;"
			+ "2958=LeftUpVectorBar;2959=LeftDownVectorBar;295A=LeftTeeVector;295B=RightTeeVector;295C=RightUpTeeVector;"
			+ "295D=RightDownTeeVector;295E=DownLeftTeeVector;295F=DownRightTeeVector;2960=LeftUpTeeVector;"
			+ "2961=LeftDownTeeVector;2962=lHar;2963=uHar;2964=rHar;2965=dHar;2966=luruhar;2967=ldrdhar;2968=ruluhar;"
			+ "2969=rdldhar;296A=lharul;296B=llhard;296C=rharul;296D=lrhard;296E=udhar=UpEquilibrium;"
			+ "296F=duhar=ReverseUpEquilibrium;2970=RoundImplies;2971=erarr;2972=simrarr;2973=larrsim;2974=rarrsim;"
			+ "2975=rarrap;2976=ltlarr;2978=gtrarr;2979=subrarr;297B=suplarr;297C=lfisht;297D=rfisht;297E=ufisht;297F=dfisht;"
			+ "2985=lopar;2986=ropar;298B=lbrke;298C=rbrke;298D=lbrkslu;298E=rbrksld;298F=lbrksld;2990=rbrkslu;2991=langd;"
			+ "2992=rangd;2993=lparlt;2994=rpargt;2995=gtlPar;2996=ltrPar;299A=vzigzag;299C=vangrt;299D=angrtvbd;29A4=ange;"
			+ "29A5=range;29A6=dwangle;29A7=uwangle;29A8=angmsdaa;29A9=angmsdab;29AA=angmsdac;29AB=angmsdad;29AC=angmsdae;"
			+ "29AD=angmsdaf;29AE=angmsdag;29AF=angmsdah;29B0=bemptyv;29B1=demptyv;29B2=cemptyv;29B3=raemptyv;29B4=laemptyv;"
			+ "29B5=ohbar;29B6=omid;29B7=opar;29B9=operp;29BB=olcross;29BC=odsold;29BE=olcir;29BF=ofcir;29C0=olt;29C1=ogt;"
			+ "29C2=cirscir;29C3=cirE;29C4=solb;29C5=bsolb;29C9=boxbox;29CD=trisb;29CE=rtriltri;29CF=LeftTriangleBar;"
			+ "29D0=RightTriangleBar;29DC=iinfin;29DD=infintie;29DE=nvinfin;29E3=eparsl;29E4=smeparsl;29E5=eqvparsl;"
			+ "29EB=lozf=blacklozenge;29F4=RuleDelayed;29F6=dsol;2A00=xodot=bigodot;2A01=xoplus=bigoplus;"
			+ "2A02=xotime=bigotimes;2A04=xuplus=biguplus;2A06=xsqcup=bigsqcup;2A0C=qint=iiiint;2A0D=fpartint;2A10=cirfnint;"
			+ "2A11=awint;2A12=rppolint;2A13=scpolint;2A14=npolint;2A15=pointint;2A16=quatint;2A17=intlarhk;2A22=pluscir;"
			+ "2A23=plusacir;2A24=simplus;2A25=plusdu;2A26=plussim;2A27=plustwo;2A29=mcomma;2A2A=minusdu;2A2D=loplus;"
			+ "2A2E=roplus;2A2F=Cross;2A30=timesd;2A31=timesbar;2A33=smashp;2A34=lotimes;2A35=rotimes;2A36=otimesas;"
			+ "2A37=Otimes;2A38=odiv;2A39=triplus;2A3A=triminus;2A3B=tritime;2A3C=iprod=intprod;2A3F=amalg;2A40=capdot;"
			+ "2A42=ncup;2A43=ncap;2A44=capand;2A45=cupor;2A46=cupcap;2A47=capcup;2A48=cupbrcap;2A49=capbrcup;2A4A=cupcup;"
			+ "2A4B=capcap;2A4C=ccups;2A4D=ccaps;2A50=ccupssm;2A53=And;2A54=Or;2A55=andand;2A56=oror;2A57=orslope;"
			+ "2A58=andslope;2A5A=andv;2A5B=orv;2A5C=andd;2A5D=ord;2A5F=wedbar;2A66=sdote;2A6A=simdot;2A6D=congdot;"
			+ "2A6E=easter;2A6F=apacir;2A70=apE;2A71=eplus;2A72=pluse;2A73=Esim;2A74=Colone;2A75=Equal;2A77=eDDot=ddotseq;"
			+ "2A78=equivDD;2A79=ltcir;2A7A=gtcir;2A7B=ltquest;2A7C=gtquest;2A7D=les=leqslant=LessSlantEqual;"
			+ "2A7E=ges=geqslant=GreaterSlantEqual;2A7F=lesdot;2A80=gesdot;2A81=lesdoto;2A82=gesdoto;2A83=lesdotor;"
			+ "2A84=gesdotol;2A85=lap=lessapprox;2A86=gap=gtrapprox;2A87=lne=lneq;2A88=gne=gneq;2A89=lnap=lnapprox;"
			+ "2A8A=gnap=gnapprox;2A8B=lEg=lesseqqgtr;2A8C=gEl=gtreqqless;2A8D=lsime;2A8E=gsime;2A8F=lsimg;2A90=gsiml;"
			+ "2A91=lgE;2A92=glE;2A93=lesges;2A94=gesles;2A95=els=eqslantless;2A96=egs=eqslantgtr;2A97=elsdot;2A98=egsdot;"
			+ "2A99=el;2A9A=eg;2A9D=siml;2A9E=simg;2A9F=simlE;2AA0=simgE;2AA1=LessLess;2AA2=GreaterGreater;2AA4=glj;2AA5=gla;"
			+ "2AA6=ltcc;2AA7=gtcc;2AA8=lescc;2AA9=gescc;2AAA=smt;2AAB=lat;2AAC=smte;2AAD=late;2AAE=bumpE;"
			+ "2AAF=pre=preceq=PrecedesEqual;2AB0=sce=succeq=SucceedsEqual;2AB3=prE;2AB4=scE;2AB5=prnE=precneqq;"
			+ "2AB6=scnE=succneqq;2AB7=prap=precapprox;2AB8=scap=succapprox;2AB9=prnap=precnapprox;2ABA=scnap=succnapprox;"
			+ "2ABB=Pr;2ABC=Sc;2ABD=subdot;2ABE=supdot;2ABF=subplus;2AC0=supplus;2AC1=submult;2AC2=supmult;2AC3=subedot;"
			+ "2AC4=supedot;2AC5=subE=subseteqq;2AC6=supE=supseteqq;2AC7=subsim;2AC8=supsim;2ACB=subnE=subsetneqq;"
			+ "2ACC=supnE=supsetneqq;2ACF=csub;2AD0=csup;2AD1=csube;2AD2=csupe;2AD3=subsup;2AD4=supsub;2AD5=subsub;"
			+ "2AD6=supsup;2AD7=suphsub;2AD8=supdsub;2AD9=forkv;2ADA=topfork;2ADB=mlcp;2AE4=Dashv=DoubleLeftTee;2AE6=Vdashl;"
			+ "2AE7=Barv;2AE8=vBar;2AE9=vBarv;2AEB=Vbar;2AEC=Not;2AED=bNot;2AEE=rnmid;2AEF=cirmid;2AF0=midcir;2AF1=topcir;"
			+ "2AF2=nhpar;2AF3=parsim;2AFD=parsl;FB00=fflig;FB01=filig;FB02=fllig;FB03=ffilig;FB04=ffllig;1D49C=Ascr;"
			+ "1D49E=Cscr;1D49F=Dscr;1D4A2=Gscr;1D4A5=Jscr;1D4A6=Kscr;1D4A9=Nscr;1D4AA=Oscr;1D4AB=Pscr;1D4AC=Qscr;1D4AE=Sscr;"
			+ "1D4AF=Tscr;1D4B0=Uscr;1D4B1=Vscr;1D4B2=Wscr;1D4B3=Xscr;1D4B4=Yscr;1D4B5=Zscr;1D4B6=ascr;1D4B7=bscr;1D4B8=cscr;"
			+ "1D4B9=dscr;1D4BB=fscr;1D4BD=hscr;1D4BE=iscr;1D4BF=jscr;1D4C0=kscr;1D4C1=lscr;1D4C2=mscr;1D4C3=nscr;1D4C5=pscr;"
			+ "1D4C6=qscr;1D4C7=rscr;1D4C8=sscr;1D4C9=tscr;1D4CA=uscr;1D4CB=vscr;1D4CC=wscr;1D4CD=xscr;1D4CE=yscr;1D4CF=zscr;"
			+ "1D504=Afr;1D505=Bfr;1D507=Dfr;1D508=Efr;1D509=Ffr;1D50A=Gfr;1D50D=Jfr;1D50E=Kfr;1D50F=Lfr;1D510=Mfr;1D511=Nfr;"
			+ "1D512=Ofr;1D513=Pfr;1D514=Qfr;1D516=Sfr;1D517=Tfr;1D518=Ufr;1D519=Vfr;1D51A=Wfr;1D51B=Xfr;1D51C=Yfr;1D51E=afr;"
			+ "1D51F=bfr;1D520=cfr;1D521=dfr;1D522=efr;1D523=ffr;1D524=gfr;1D525=hfr;1D526=ifr;1D527=jfr;1D528=kfr;1D529=lfr;"
			+ "1D52A=mfr;1D52B=nfr;1D52C=ofr;1D52D=pfr;1D52E=qfr;1D52F=rfr;1D530=sfr;1D531=tfr;1D532=ufr;1D533=vfr;1D534=wfr;"
			+ "1D535=xfr;1D536=yfr;1D537=zfr;1D538=Aopf;1D539=Bopf;1D53B=Dopf;1D53C=Eopf;1D53D=Fopf;1D53E=Gopf;1D540=Iopf;"
			+ "1D541=Jopf;1D542=Kopf;1D543=Lopf;1D544=Mopf;1D546=Oopf;1D54A=Sopf;1D54B=Topf;1D54C=Uopf;1D54D=Vopf;1D54E=Wopf;"
			+ "1D54F=Xopf;1D550=Yopf;1D552=aopf;1D553=bopf;1D554=copf;1D555=dopf;1D556=eopf;1D557=fopf;1D558=gopf;1D559=hopf;"
			+ "1D55A=iopf;1D55B=jopf;1D55C=kopf;1D55D=lopf;1D55E=mopf;1D55F=nopf;1D560=oopf;1D561=popf;1D562=qopf;1D563=ropf;"
			+ "1D564=sopf;1D565=topf;1D566=uopf;1D567=vopf;1D568=wopf;1D569=xopf;1D56A=yopf;1D56B=zopf;";

		/// <summary>
		/// LaTeX symbol commands by character: "|HEX|\\code|". The preferred spelling of a character comes first.
		/// </summary>
		public static readonly string latexEntities =
			"|3B1|\\alpha|3B2|\\beta|3B3|\\gamma|3B4|\\delta|3F5|\\epsilon|3B6|\\zeta|3B7|\\eta|3B8|\\theta|3B9|\\iota|3BA|"
			+ "\\kappa|3BB|\\lambda|3BC|\\mu|3BD|\\nu|3BE|\\xi|3BF|\\omicron|3C0|\\pi|3C1|\\rho|3C3|\\sigma|3C4|\\tau|3C5|"
			+ "\\upsilon|3D5|\\phi|3C7|\\chi|3C8|\\psi|3C9|\\omega|3B5|\\varepsilon|3D1|\\vartheta|3D6|\\varpi|3F1|\\varrho|"
			+ "3C2|\\varsigma|3C6|\\varphi|A7|\\S|2135|\\aleph|210F|\\hbar|131|\\imath|237|\\jmath|2113|\\ell|2118|\\wp|211C|"
			+ "\\Re|2111|\\Im|2202|\\partial|221E|\\infty|2032|\\prime|2205|\\emptyset|2207|\\nabla|22A4|\\top|22A5|\\bot|"
			+ "2220|\\angle|25B3|\\triangle|2216|\\backslash|2200|\\forall|2203|\\exists|AC|\\neg|AC|\\lnot|266D|\\flat|266E|"
			+ "\\natural|266F|\\sharp|2663|\\clubsuit|2662|\\diamondsuit|2661|\\heartsuit|2660|\\spadesuit|393|\\Gamma|394|"
			+ "\\Delta|398|\\Theta|39B|\\Lambda|39E|\\Xi|3A0|\\Pi|3A3|\\Sigma|3A5|\\Upsilon|3A6|\\Phi|3A8|\\Psi|3A9|\\Omega|"
			+ "221A|\\surd|2210|\\coprod|22C1|\\bigvee|22C0|\\bigwedge|2A04|\\biguplus|22C2|\\bigcap|22C3|\\bigcup|222B|"
			+ "\\int|222B|\\intop|222C|\\iint|222D|\\iiint|220F|\\prod|2211|\\sum|2A02|\\bigotimes|2A01|\\bigoplus|2A00|"
			+ "\\bigodot|222E|\\oint|2A06|\\bigsqcup|222B|\\smallint|25C3|\\triangleleft|25B9|\\triangleright|25B3|"
			+ "\\bigtriangleup|25BD|\\bigtriangledown|2227|\\wedge|2227|\\land|2228|\\vee|2228|\\lor|2229|\\cap|222A|\\cup|"
			+ "2021|\\ddagger|2020|\\dagger|2293|\\sqcap|2294|\\sqcup|228E|\\uplus|2A3F|\\amalg|22C4|\\diamond|2219|\\bullet|"
			+ "2240|\\wr|F7|\\div|2299|\\odot|2298|\\oslash|2297|\\otimes|2296|\\ominus|2295|\\oplus|2213|\\mp|B1|\\pm|2218|"
			+ "\\circ|25EF|\\bigcirc|2216|\\setminus|22C5|\\cdot|2217|\\ast|D7|\\times|22C6|\\star|221D|\\propto|2291|"
			+ "\\sqsubseteq|2292|\\sqsupseteq|2225|\\parallel|2223|\\mid|22A3|\\dashv|22A2|\\vdash|2264|\\leq|2264|\\le|2265|"
			+ "\\geq|2265|\\ge|227B|\\succ|227A|\\prec|2248|\\approx|2AB0|\\succeq|2AAF|\\preceq|2283|\\supset|2282|\\subset|"
			+ "2287|\\supseteq|2286|\\subseteq|2208|\\in|220B|\\ni|2209|\\notin|220B|\\owns|226B|\\gg|226A|\\ll|223C|\\sim|"
			+ "2243|\\simeq|22A5|\\perp|2261|\\equiv|224D|\\asymp|2323|\\smile|2322|\\frown|2260|\\ne|2260|\\neq|2245|\\cong|"
			+ "2250|\\doteq|22C8|\\bowtie|22A8|\\models|29F8|\\notChar|21D4|\\Leftrightarrow|21D0|\\Leftarrow|21D2|"
			+ "\\Rightarrow|2194|\\leftrightarrow|2190|\\leftarrow|2190|\\gets|2192|\\to|2192|\\rightarrow|21A6|\\mapsto|"
			+ "2191|\\uparrow|2193|\\downarrow|2195|\\updownarrow|21D1|\\Uparrow|21D3|\\Downarrow|21D5|\\Updownarrow|"
			+ "27E8|\\langle|27E9|\\rangle|"
			+ "21BC|\\leftharpoonup|21BD|\\leftharpoondown|21C0|\\rightharpoonup|21C1|\\rightharpoondown|2197|\\nearrow|2198|"
			+ "\\searrow|2196|\\nwarrow|2199|\\swarrow|21CC|\\rightleftharpoons|21AA|\\hookrightarrow|21A9|\\hookleftarrow|"
			+ "27F5|\\longleftarrow|27F8|\\Longleftarrow|27F6|\\longrightarrow|27F9|\\Longrightarrow|27FA|"
			+ "\\Longleftrightarrow|27F7|\\longleftrightarrow|27FC|\\longmapsto|2026|\\ldots|22EF|\\cdots|22EE|\\vdots|22F1|"
			+ "\\ddots|2026|\\dotsc|22EF|\\dotsb|22EF|\\dotsm|22EF|\\dotsi|2026|\\dotso|22C5|\\cdotp|3DD|\\digamma|3F0|"
			+ "\\varkappa|393|\\varGamma|394|\\varDelta|398|\\varTheta|39B|\\varLambda|39E|\\varXi|3A0|\\varPi|3A3|"
			+ "\\varSigma|3A5|\\varUpsilon|3A6|\\varPhi|3A8|\\varPsi|3A9|\\varOmega|2136|\\beth|2137|\\gimel|2138|\\daleth|"
			+ "2035|\\backprime|210F|\\hslash|2205|\\varnothing|25B4|\\blacktriangle|25BD|\\triangledown|25BE|"
			+ "\\blacktriangledown|25FB|\\square|25FB|\\Box|25FC|\\blacksquare|25CA|\\lozenge|25CA|\\Diamond|29EB|"
			+ "\\blacklozenge|24C8|\\circledS|2605|\\bigstar|2222|\\sphericalangle|2221|\\measuredangle|2204|\\nexists|2201|"
			+ "\\complement|2127|\\mho|F0|\\eth|2132|\\Finv|2571|\\diagup|2141|\\Game|2572|\\diagdown|A5|\\yen|AE|\\circledR|"
			+ "2713|\\checkmark|2720|\\maltese|2214|\\dotplus|22C9|\\ltimes|2216|\\smallsetminus|22CA|\\rtimes|22D2|\\Cap|"
			+ "22D2|\\doublecap|22CB|\\leftthreetimes|22D3|\\Cup|22D3|\\doublecup|22CC|\\rightthreetimes|22BC|\\barwedge|"
			+ "22CF|\\curlywedge|22BB|\\veebar|22CE|\\curlyvee|2A5E|\\doublebarwedge|229F|\\boxminus|229D|\\circleddash|22A0|"
			+ "\\boxtimes|229B|\\circledast|22A1|\\boxdot|229A|\\circledcirc|229E|\\boxplus|22C5|\\centerdot|22C7|"
			+ "\\divideontimes|22BA|\\intercal|2266|\\leqq|2267|\\geqq|2A7D|\\leqslant|2A7E|\\geqslant|2A95|\\eqslantless|"
			+ "2A96|\\eqslantgtr|2272|\\lesssim|2273|\\gtrsim|2A85|\\lessapprox|2A86|\\gtrapprox|224A|\\approxeq|22D6|"
			+ "\\lessdot|22D7|\\gtrdot|22D8|\\lll|22D8|\\llless|22D9|\\ggg|22D9|\\gggtr|2276|\\lessgtr|2277|\\gtrless|22DA|"
			+ "\\lesseqgtr|22DB|\\gtreqless|2A8B|\\lesseqqgtr|2A8C|\\gtreqqless|2251|\\doteqdot|2251|\\Doteq|2256|\\eqcirc|"
			+ "2253|\\risingdotseq|2257|\\circeq|2252|\\fallingdotseq|225C|\\triangleq|223D|\\backsim|223C|\\thicksim|22CD|"
			+ "\\backsimeq|2248|\\thickapprox|2AC5|\\subseteqq|2AC6|\\supseteqq|22D0|\\Subset|22D1|\\Supset|228F|\\sqsubset|"
			+ "2290|\\sqsupset|227C|\\preccurlyeq|227D|\\succcurlyeq|22DE|\\curlyeqprec|22DF|\\curlyeqsucc|227E|\\precsim|"
			+ "227F|\\succsim|2AB7|\\precapprox|2AB8|\\succapprox|22B2|\\vartriangleleft|22B2|\\lhd|22B3|\\vartriangleright|"
			+ "22B3|\\rhd|22B4|\\trianglelefteq|22B4|\\unlhd|22B5|\\trianglerighteq|22B5|\\unrhd|22A8|\\vDash|22A9|\\Vdash|"
			+ "22AA|\\Vvdash|2323|\\smallsmile|2223|\\shortmid|2322|\\smallfrown|2225|\\shortparallel|224F|\\bumpeq|226C|"
			+ "\\between|224E|\\Bumpeq|22D4|\\pitchfork|221D|\\varpropto|220D|\\backepsilon|25C2|\\blacktriangleleft|25B8|"
			+ "\\blacktriangleright|2234|\\therefore|2235|\\because|2242|\\eqsim|25B3|\\vartriangle|22C8|\\Join|226E|\\nless|"
			+ "226F|\\ngtr|2270|\\nleq|2271|\\ngeq|2A87|\\nleqslant|2A88|\\ngeqslant|2270|\\nleqq|2271|\\ngeqq|2A87|\\lneq|"
			+ "2A88|\\gneq|2268|\\lneqq|2269|\\gneqq|2268|\\lvertneqq|2269|\\gvertneqq|22E6|\\lnsim|22E7|\\gnsim|2A89|"
			+ "\\lnapprox|2A8A|\\gnapprox|2280|\\nprec|2281|\\nsucc|22E0|\\npreceq|22E1|\\nsucceq|2AB5|\\precneqq|2AB6|"
			+ "\\succneqq|22E8|\\precnsim|22E9|\\succnsim|2AB9|\\precnapprox|2ABA|\\succnapprox|2241|\\nsim|2246|\\ncong|"
			+ "2224|\\nshortmid|2226|\\nshortparallel|2224|\\nmid|2226|\\nparallel|22AC|\\nvdash|22AD|\\nvDash|22AE|\\nVdash|"
			+ "22AF|\\nVDash|22EA|\\ntriangleleft|22EB|\\ntriangleright|22EC|\\ntrianglelefteq|22ED|\\ntrianglerighteq|2288|"
			+ "\\nsubseteq|2289|\\nsupseteq|2288|\\nsubseteqq|2289|\\nsupseteqq|228A|\\subsetneq|228B|\\supsetneq|228A|"
			+ "\\varsubsetneq|228B|\\varsupsetneq|2ACB|\\subsetneqq|2ACC|\\supsetneqq|2ACB|\\varsubsetneqq|2ACC|"
			+ "\\varsupsetneqq|21C7|\\leftleftarrows|21C9|\\rightrightarrows|21C6|\\leftrightarrows|21C4|\\rightleftarrows|"
			+ "21DA|\\Lleftarrow|21DB|\\Rrightarrow|219E|\\twoheadleftarrow|21A0|\\twoheadrightarrow|21A2|\\leftarrowtail|"
			+ "21A3|\\rightarrowtail|21AB|\\looparrowleft|21AC|\\looparrowright|21CB|\\leftrightharpoons|21B6|"
			+ "\\curvearrowleft|21B7|\\curvearrowright|21BA|\\circlearrowleft|21BB|\\circlearrowright|21B0|\\Lsh|21B1|\\Rsh|"
			+ "21C8|\\upuparrows|21CA|\\downdownarrows|21BF|\\upharpoonleft|21BE|\\upharpoonright|21C3|\\downharpoonleft|"
			+ "21BE|\\restriction|22B8|\\multimap|21C2|\\downharpoonright|21AD|\\leftrightsquigarrow|21DD|\\rightsquigarrow|"
			+ "21DD|\\leadsto|21E2|\\dashrightarrow|21E0|\\dashleftarrow|219A|\\nleftarrow|219B|\\nrightarrow|21CD|"
			+ "\\nLeftarrow|21CF|\\nRightarrow|21AE|\\nleftrightarrow|21CE|\\nLeftrightarrow|";

		/// <summary>
		/// Operator dictionary: ";HEX=FF" then one "fLRPPb" group per form (infix, prefix, postfix).
		/// FF: 1 fence, 2 largeop, 4 movablelimits, 8 separator, 10 symmetric, 20 linebreak after.
		/// L, R: lspace and rspace in 18ths of an em; PP: priority; b: 1 accent, 2 stretchy.
		/// A multi-character operator is keyed by its codes joined by spaces.
		/// </summary>
		public static readonly string operatorsInfo =
			";21=00p10000o10000;21 21=00o10000;21 3D=00i44000;23=00i00000;24=00i00000;25=00i33000;26=00p00000o00000;"
			+ "26 26=00i44000;27=00o00001;28=11p00002;29=11p00002o00002;2A=00i33000;2A 2A=00i11000;2A 3D=00i44000;"
			+ "2B=00i44000p01000;2B 2B=00o00000;2B 3D=00i44000;2C=28i03000;2D=00i44000p01000;2D 2D=00o00000;2D 3D=00i44000;"
			+ "2D 3E=00i55000;2E=08i03000;2E 2E=00o00000;2E 2E 2E=00o00000;2F=00i11000;2F 2F=00i11000;2F 3D=00i44000;"
			+ "3A=00i12000;3A 3D=00i44000;3B=28i03000;3C=00i55000;3C 3D=00i55000;3C 3E=00i11000;3D=00i55000;3D 3D=00i44000;"
			+ "3E=00i55000;3E 3D=00i55000;3F=00i11000;40=00i11000;5B=11p00002;5C=00i00000;5D=11p00002o00002;"
			+ "5E=00i55003p00003o00003;5F=00i55003p00003o00003;60=00p00001o00001;7B=11p00002;7C=11i22002p00002o00002;"
			+ "7C 7C=11i22002p00002o00002;7C 7C 7C=11i22002p00002o00002;7D=11p00002;7E=00p00003;A8=00p00001o00001;"
			+ "AC=00p21000;AF=00p00003o00003;B0=00o00000;B1=00i44000p01000;B4=00o00001;B7=00i44000;B8=00o00001;D7=00i44000;"
			+ "F7=00i44000;2B9=00i00000;2C6=00p00003o00003;2C7=00p00003o00003;2C9=00p00003o00003;2CA=00p00001o00001;"
			+ "2CB=00p00001o00001;2CD=00o00003;2D8=00p00001o00001;2D9=00p00001o00001;2DA=00o00001;2DC=00p00003o00003;"
			+ "2DD=00o00001;2F7=00o00003;300=00i00001;301=00i00001;302=00p00003o00003;303=00i00003;304=00i00001;306=00i00001;"
			+ "307=00i00001;308=00i00001;30C=00i00001;311=00o00001;332=00i00003;338=00i44000;3F6=00i55000;2015=00i00002;"
			+ "2016=01p00002o00002;2017=00i00002;2018=01p00000;2019=01o00000;201C=01p00000;201D=01o00000;2020=00i33000;"
			+ "2021=00i33000;2022=00i44000;2026=00i00000;2032=00p02000o02000;203E=00p00003o00003;2044=00i44002;2061=00i00000;"
			+ "2062=00i00000;2063=28i00000;2064=00i00000;20D7=00i00001;20DB=00o00001;20DC=00o00001;2111=00i00000;"
			+ "2113=00i00000;2118=00i00000;211C=00i00000;2145=00p21000;2146=00p20000;2190=00i55003;2191=00i55002;"
			+ "2192=00i55003;2193=00i55002;2194=00i55003;2195=00i55002;2196=00i55002;2197=00i55002;2198=00i55002;"
			+ "2199=00i55002;219A=00i55001;219B=00i55001;219C=00i55003;219D=00i55003;219E=00i55003;219F=00i55003;"
			+ "21A0=00i55003;21A1=00i55002;21A2=00i55003;21A3=00i55003;21A4=00i55003;21A5=00i55002;21A6=00i55003;"
			+ "21A7=00i55002;21A8=00i55002;21A9=00i55003;21AA=00i55003;21AB=00i55003;21AC=00i55003;21AD=00i55003;"
			+ "21AE=00i55001;21AF=00i55002;21B0=00i55002;21B1=00i55002;21B2=00i55002;21B3=00i55002;21B4=00i55002;"
			+ "21B5=00i55002;21B6=00i55001;21B7=00i55001;21B8=00i55000;21B9=00i55003;21BA=00i55000;21BB=00i55000;"
			+ "21BC=00i55003;21BD=00i55003;21BE=00i55002;21BF=00i55002;21C0=00i55003;21C1=00i55003;21C2=00i55002;"
			+ "21C3=00i55002;21C4=00i55003;21C5=00i55002;21C6=00i55003;21C7=00i55003;21C8=00i55002;21C9=00i55003;"
			+ "21CA=00i55002;21CB=00i55003;21CC=00i55003;21CD=00i55001;21CE=00i55001;21CF=00i55001;21D0=00i55003;"
			+ "21D1=00i55002;21D2=00i55003;21D3=00i55002;21D4=00i55003;21D5=00i55002;21D6=00i55002;21D7=00i55002;"
			+ "21D8=00i55002;21D9=00i55002;21DA=00i55003;21DB=00i55003;21DC=00i55003;21DD=00i55003;21DE=00i55000;"
			+ "21DF=00i55000;21E0=00i55003;21E1=00i55002;21E2=00i55003;21E3=00i55002;21E4=00i55003;21E5=00i55003;"
			+ "21E6=00i55003;21E7=00i55002;21E8=00i55003;21E9=00i55002;21EA=00i55002;21EB=00i55002;21EC=00i55002;"
			+ "21ED=00i55002;21EE=00i55002;21EF=00i55002;21F0=00i55003;21F1=00i55000;21F2=00i55000;21F3=00i55002;"
			+ "21F4=00i55001;21F5=00i55002;21F6=00i55003;21F7=00i55001;21F8=00i55001;21F9=00i55001;21FA=00i55001;"
			+ "21FB=00i55001;21FC=00i55001;21FD=00i55003;21FE=00i55003;21FF=00i55003;2200=00p21000;2201=00i12000;"
			+ "2202=00p21000;2203=00p21000;2204=00p21000;2205=00i00000;2206=00i33000;2207=00p21000;2208=00i55000;"
			+ "2209=00i55000;220A=00i55000;220B=00i55000;220C=00i55000;220D=00i55000;220E=00i33000;220F=16p12000;"
			+ "2210=16p12000;2211=16p12000;2212=00i44000p01000;2213=00i44000p01000;2214=00i44000;2215=00i44002;2216=00i44000;"
			+ "2217=00i44000;2218=00i44000;2219=00i44000;221A=00p11002;221B=00p11000;221C=00p11000;221D=00i55000;"
			+ "221E=00i00000;221F=00i55000;2220=00p00000;2221=00p00000;2222=00p00000;2223=11i55000p00002o00002;2224=00i55000;"
			+ "2225=11i55000p00002o00002;2226=00i55000;2227=00i44000;2228=00i44000;2229=00i44000;222A=00i44000;222B=12p01000;"
			+ "222C=12p01000;222D=12p01000;222E=12p01000;222F=12p01000;2230=12p01000;2231=12p01000;2232=12p01000;"
			+ "2233=12p01000;2234=00i55000;2235=00i55000;2236=00i55000;2237=00i55000;2238=00i44000;2239=00i55000;"
			+ "223A=00i44000;223B=00i55000;223C=00i55000;223D=00i55000;223D 331=00i33000;223E=00i55000;223F=00i33000;"
			+ "2240=00i44000;2241=00i55000;2242=00i55000;2242 338=00i55000;2243=00i55000;2244=00i55000;2245=00i55000;"
			+ "2246=00i55000;2247=00i55000;2248=00i55000;2249=00i55000;224A=00i55000;224B=00i55000;224C=00i55000;"
			+ "224D=00i55000;224E=00i55000;224E 338=00i55000;224F=00i55000;224F 338=00i55000;2250=00i55000;2251=00i55000;"
			+ "2252=00i55000;2253=00i55000;2254=00i55000;2255=00i55000;2256=00i55000;2257=00i55000;2258=00i55000;"
			+ "2259=00i55000;225A=00i55000;225C=00i55000;225D=00i55000;225E=00i55000;225F=00i55000;2260=00i55000;"
			+ "2261=00i55000;2262=00i55000;2263=00i55000;2264=00i55000;2265=00i55000;2266=00i55000;2266 338=00i55000;"
			+ "2267=00i55000;2268=00i55000;2269=00i55000;226A=00i55000;226A 338=00i55000;226B=00i55000;226B 338=00i55000;"
			+ "226C=00i55000;226D=00i55000;226E=00i55000;226F=00i55000;2270=00i55000;2271=00i55000;2272=00i55000;"
			+ "2273=00i55000;2274=00i55000;2275=00i55000;2276=00i55000;2277=00i55000;2278=00i55000;2279=00i55000;"
			+ "227A=00i55000;227B=00i55000;227C=00i55000;227D=00i55000;227E=00i55000;227F=00i55000;227F 338=00i55000;"
			+ "2280=00i55000;2281=00i55000;2282=00i55000;2282 20D2=00i55000;2283=00i55000;2283 20D2=00i55000;2284=00i55000;"
			+ "2285=00i55000;2286=00i55000;2287=00i55000;2288=00i55000;2289=00i55000;228A=00i55000;228B=00i55000;"
			+ "228C=00i44000;228D=00i44000;228E=00i44000;228F=00i55000;228F 338=00i55000;2290=00i55000;2290 338=00i55000;"
			+ "2291=00i55000;2292=00i55000;2293=00i44000;2294=00i44000;2295=00i44000;2296=00i44000;2297=00i44000;"
			+ "2298=00i44000;2299=00i44000;229A=00i44000;229B=00i44000;229C=00i44000;229D=00i44000;229E=00i44000;"
			+ "229F=00i44000;22A0=00i44000;22A1=00i44000;22A2=00i55000;22A3=00i55000;22A4=00i55000;22A5=00i55000;"
			+ "22A6=00i55000;22A7=00i55000;22A8=00i55000;22A9=00i55000;22AA=00i55000;22AB=00i55000;22AC=00i55000;"
			+ "22AD=00i55000;22AE=00i55000;22AF=00i55000;22B0=00i55000;22B1=00i55000;22B2=00i55000;22B3=00i55000;"
			+ "22B4=00i55000;22B5=00i55000;22B6=00i55000;22B7=00i55000;22B8=00i55000;22B9=00i55000;22BA=00i44000;"
			+ "22BB=00i44000;22BC=00i44000;22BD=00i44000;22BE=00i33000;22BF=00i33000;22C0=16p12000;22C1=16p12000;"
			+ "22C2=16p12000;22C3=16p12000;22C4=00i44000;22C5=00i44000;22C6=00i44000;22C7=00i44000;22C8=00i55000;"
			+ "22C9=00i44000;22CA=00i44000;22CB=00i44000;22CC=00i44000;22CD=00i55000;22CE=00i44000;22CF=00i44000;"
			+ "22D0=00i55000;22D1=00i55000;22D2=00i44000;22D3=00i44000;22D4=00i55000;22D5=00i55000;22D6=00i55000;"
			+ "22D7=00i55000;22D8=00i55000;22D9=00i55000;22DA=00i55000;22DB=00i55000;22DC=00i55000;22DD=00i55000;"
			+ "22DE=00i55000;22DF=00i55000;22E0=00i55000;22E1=00i55000;22E2=00i55000;22E3=00i55000;22E4=00i55000;"
			+ "22E5=00i55000;22E6=00i55000;22E7=00i55000;22E8=00i55000;22E9=00i55000;22EA=00i55000;22EB=00i55000;"
			+ "22EC=00i55000;22ED=00i55000;22EE=00i55000;22EF=00i00000;22F0=00i55000;22F1=00i55000;22F2=00i55000;"
			+ "22F3=00i55000;22F4=00i55000;22F5=00i55000;22F6=00i55000;22F7=00i55000;22F8=00i55000;22F9=00i55000;"
			+ "22FA=00i55000;22FB=00i55000;22FC=00i55000;22FD=00i55000;22FE=00i55000;22FF=00i55000;2305=00i33000;"
			+ "2306=00i33000;2308=11p00002;2309=11p00002o00002;230A=11p00002;230B=11p00002o00002;2322=00i44000;2323=00i44000;"
			+ "2329=11i00002;232A=11i00002;23AA=00i00000;23AF=00i00002;23B0=11i00002;23B1=11i00002;23B4=00o00003;"
			+ "23B5=00o00003;23DC=00o00003;23DD=00o00003;23DE=00p00003o00003;23DF=00p00003o00003;23E0=00o00003;23E1=00o00003;"
			+ "2500=00i00000;25A0=00i33000;25A1=00i33000;25AA=00i33000;25AB=00i33000;25AD=00i33000;25AE=00i33000;"
			+ "25AF=00i33000;25B0=00i33000;25B1=00i33000;25B2=00i44000;25B3=00i44000;25B4=00i44000;25B5=00i44000;"
			+ "25B6=00i44000;25B7=00i44000;25B8=00i44000;25B9=00i44000;25BC=00i44000;25BD=00i44000;25BE=00i44000;"
			+ "25BF=00i44000;25C0=00i44000;25C1=00i44000;25C2=00i44000;25C3=00i44000;25C4=00i44000;25C5=00i44000;"
			+ "25C6=00i44000;25C7=00i44000;25C8=00i44000;25C9=00i44000;25CC=00i44000;25CD=00i44000;25CE=00i44000;"
			+ "25CF=00i44000;25D6=00i44000;25D7=00i44000;25E6=00i44000;25EF=00i33000;2660=00i00000;2661=00i00000;"
			+ "2662=00i00000;2663=00i00000;266D=00p02000o02000;266E=00p02000o02000;266F=00p02000o02000;2758=00i55000;"
			+ "2772=11p00002;2773=11o00002;27E6=11p00002;27E7=11o00002;27E8=11p00002;27E9=11p00002o00002;27EA=11p00002;"
			+ "27EB=11o00002;27EC=11p00002;27ED=11o00002;27EE=11p00002;27EF=11p00002o00002;27F0=00i55002;27F1=00i55002;"
			+ "27F5=00i55003;27F6=00i55003;27F7=00i55003;27F8=00i55003;27F9=00i55003;27FA=00i55003;27FB=00i55003;"
			+ "27FC=00i55003;27FD=00i55003;27FE=00i55003;27FF=00i55003;2900=00i55001;2901=00i55001;2902=00i55001;"
			+ "2903=00i55001;2904=00i55001;2905=00i55001;2906=00i55001;2907=00i55001;2908=00i55000;2909=00i55000;"
			+ "290A=00i55002;290B=00i55002;290C=00i55003;290D=00i55003;290E=00i55003;290F=00i55003;2910=00i55003;"
			+ "2911=00i55001;2912=00i55002;2913=00i55002;2914=00i55001;2915=00i55001;2916=00i55001;2917=00i55001;"
			+ "2918=00i55001;2919=00i55001;291A=00i55001;291B=00i55001;291C=00i55001;291D=00i55001;291E=00i55001;"
			+ "291F=00i55001;2920=00i55001;2921=00i55002;2922=00i55002;2923=00i55000;2924=00i55000;2925=00i55000;"
			+ "2926=00i55000;2927=00i55000;2928=00i55000;2929=00i55000;292A=00i55000;292B=00i55000;292C=00i55000;"
			+ "292D=00i55000;292E=00i55000;292F=00i55000;2930=00i55000;2931=00i55000;2932=00i55000;2933=00i55001;"
			+ "2934=00i55000;2935=00i55000;2936=00i55000;2937=00i55000;2938=00i55000;2939=00i55000;293A=00i55001;"
			+ "293B=00i55001;293C=00i55001;293D=00i55001;293E=00i55000;293F=00i55000;2940=00i55000;2941=00i55000;"
			+ "2942=00i55001;2943=00i55001;2944=00i55001;2945=00i55001;2946=00i55001;2947=00i55001;2948=00i55001;"
			+ "2949=00i55000;294A=00i55001;294B=00i55001;294C=00i55000;294D=00i55000;294E=00i55003;294F=00i55002;"
			+ "2950=00i55003;2951=00i55002;2952=00i55003;2953=00i55003;2954=00i55002;2955=00i55002;2956=00i55002;"
			+ "2957=00i55002;2958=00i55002;2959=00i55002;295A=00i55003;295B=00i55003;295C=00i55002;295D=00i55002;"
			+ "295E=00i55003;295F=00i55003;2960=00i55002;2961=00i55002;2962=00i55001;2963=00i55000;2964=00i55001;"
			+ "2965=00i55000;2966=00i55001;2967=00i55001;2968=00i55001;2969=00i55001;296A=00i55001;296B=00i55001;"
			+ "296C=00i55001;296D=00i55001;296E=00i55002;296F=00i55002;2970=00i55001;2971=00i55001;2972=00i55001;"
			+ "2973=00i55001;2974=00i55001;2975=00i55001;2976=00i55001;2977=00i55001;2978=00i55001;2979=00i55001;"
			+ "297A=00i55001;297B=00i55001;297C=00i55001;297D=00i55001;297E=00i55000;297F=00i55000;2980=01p00002o00002;"
			+ "2981=00i33000;2982=00i33000;2983=11p00002;2984=11o00002;2985=11p00002;2986=11o00002;2987=11p00002;"
			+ "2988=11o00002;2989=11p00002;298A=11o00002;298B=11p00002;298C=11o00002;298D=11p00002;298E=11o00002;"
			+ "298F=11p00002;2990=11o00002;2991=11p00002;2992=11o00002;2993=11p00002;2994=11o00002;2995=11p00002;"
			+ "2996=11o00002;2997=11p00002;2998=11o00002;2999=00i33000;299A=00i33000;299B=00i33000;299C=00i33000;"
			+ "299D=00i33000;299E=00i33000;299F=00i33000;29A0=00i33000;29A1=00i33000;29A2=00i33000;29A3=00i33000;"
			+ "29A4=00i33000;29A5=00i33000;29A6=00i33000;29A7=00i33000;29A8=00i33000;29A9=00i33000;29AA=00i33000;"
			+ "29AB=00i33000;29AC=00i33000;29AD=00i33000;29AE=00i33000;29AF=00i33000;29B0=00i33000;29B1=00i33000;"
			+ "29B2=00i33000;29B3=00i33000;29B4=00i33000;29B5=00i33000;29B6=00i44000;29B7=00i44000;29B8=00i44000;"
			+ "29B9=00i44000;29BA=00i44000;29BB=00i44000;29BC=00i44000;29BD=00i44000;29BE=00i44000;29BF=00i44000;"
			+ "29C0=00i55000;29C1=00i55000;29C2=00i33000;29C3=00i33000;29C4=00i44000;29C5=00i44000;29C6=00i44000;"
			+ "29C7=00i44000;29C8=00i44000;29C9=00i33000;29CA=00i33000;29CB=00i33000;29CC=00i33000;29CD=00i33000;"
			+ "29CE=00i55000;29CF=00i55000;29CF 338=00i55000;29D0=00i55000;29D0 338=00i55000;29D1=00i55000;29D2=00i55000;"
			+ "29D3=00i55000;29D4=00i55000;29D5=00i55000;29D6=00i44000;29D7=00i44000;29D8=00i33000;29D9=00i33000;"
			+ "29DB=00i33000;29DC=00i33000;29DD=00i33000;29DE=00i55000;29DF=00i33000;29E0=00i33000;29E1=00i55000;"
			+ "29E2=00i44000;29E3=00i55000;29E4=00i55000;29E5=00i55000;29E6=00i55000;29E7=00i33000;29E8=00i33000;"
			+ "29E9=00i33000;29EA=00i33000;29EB=00i33000;29EC=00i33000;29ED=00i33000;29EE=00i33000;29EF=00i33000;"
			+ "29F0=00i33000;29F1=00i33000;29F2=00i33000;29F3=00i33000;29F4=00i55000;29F5=00i44000;29F6=00i44000;"
			+ "29F7=00i44000;29F8=00i33000;29F9=00i33000;29FA=00i33000;29FB=00i33000;29FC=11p00002;29FD=11o00002;"
			+ "29FE=00i44000;29FF=00i44000;2A00=16p12000;2A01=16p12000;2A02=16p12000;2A03=16p12000;2A04=16p12000;"
			+ "2A05=16p12000;2A06=16p12000;2A07=16p12000;2A08=16p12000;2A09=16p12000;2A0A=16p12000;2A0B=12p12000;"
			+ "2A0C=12p01000;2A0D=12p12000;2A0E=12p12000;2A0F=12p12000;2A10=16p12000;2A11=16p12000;2A12=16p12000;"
			+ "2A13=16p12000;2A14=16p12000;2A15=12p12000;2A16=12p12000;2A17=12p12000;2A18=12p12000;2A19=12p12000;"
			+ "2A1A=12p12000;2A1B=12p12000;2A1C=12p12000;2A1D=00i33000;2A1E=00i33000;2A1F=00i33000;2A20=00i33000;"
			+ "2A21=00i33000;2A22=00i44000;2A23=00i44000;2A24=00i44000;2A25=00i44000;2A26=00i44000;2A27=00i44000;"
			+ "2A28=00i44000;2A29=00i44000;2A2A=00i44000;2A2B=00i44000;2A2C=00i44000;2A2D=00i44000;2A2E=00i44000;"
			+ "2A2F=00i44000;2A30=00i44000;2A31=00i44000;2A32=00i44000;2A33=00i44000;2A34=00i44000;2A35=00i44000;"
			+ "2A36=00i44000;2A37=00i44000;2A38=00i44000;2A39=00i44000;2A3A=00i44000;2A3B=00i44000;2A3C=00i44000;"
			+ "2A3D=00i44000;2A3E=00i44000;2A3F=00i44000;2A40=00i44000;2A41=00i44000;2A42=00i44000;2A43=00i44000;"
			+ "2A44=00i44000;2A45=00i44000;2A46=00i44000;2A47=00i44000;2A48=00i44000;2A49=00i44000;2A4A=00i44000;"
			+ "2A4B=00i44000;2A4C=00i44000;2A4D=00i44000;2A4E=00i44000;2A4F=00i44000;2A50=00i44000;2A51=00i44000;"
			+ "2A52=00i44000;2A53=00i44000;2A54=00i44000;2A55=00i44000;2A56=00i44000;2A57=00i44000;2A58=00i44000;"
			+ "2A59=00i55000;2A5A=00i44000;2A5B=00i44000;2A5C=00i44000;2A5D=00i44000;2A5E=00i44000;2A5F=00i44000;"
			+ "2A60=00i44000;2A61=00i44000;2A62=00i44000;2A63=00i44000;2A64=00i44000;2A65=00i44000;2A66=00i55000;"
			+ "2A67=00i55000;2A68=00i55000;2A69=00i55000;2A6A=00i55000;2A6B=00i55000;2A6C=00i55000;2A6D=00i55000;"
			+ "2A6E=00i55000;2A6F=00i55000;2A70=00i55000;2A71=00i44000;2A72=00i44000;2A73=00i55000;2A74=00i55000;"
			+ "2A75=00i55000;2A76=00i55000;2A77=00i55000;2A78=00i55000;2A79=00i55000;2A7A=00i55000;2A7B=00i55000;"
			+ "2A7C=00i55000;2A7D=00i55000;2A7D 338=00i55000;2A7E=00i55000;2A7E 338=00i55000;2A7F=00i55000;2A80=00i55000;"
			+ "2A81=00i55000;2A82=00i55000;2A83=00i55000;2A84=00i55000;2A85=00i55000;2A86=00i55000;2A87=00i55000;"
			+ "2A88=00i55000;2A89=00i55000;2A8A=00i55000;2A8B=00i55000;2A8C=00i55000;2A8D=00i55000;2A8E=00i55000;"
			+ "2A8F=00i55000;2A90=00i55000;2A91=00i55000;2A92=00i55000;2A93=00i55000;2A94=00i55000;2A95=00i55000;"
			+ "2A96=00i55000;2A97=00i55000;2A98=00i55000;2A99=00i55000;2A9A=00i55000;2A9B=00i55000;2A9C=00i55000;"
			+ "2A9D=00i55000;2A9E=00i55000;2A9F=00i55000;2AA0=00i55000;2AA1=00i55000;2AA1 338=00i55000;2AA2=00i55000;"
			+ "2AA2 338=00i55000;2AA3=00i55000;2AA4=00i55000;2AA5=00i55000;2AA6=00i55000;2AA7=00i55000;2AA8=00i55000;"
			+ "2AA9=00i55000;2AAA=00i55000;2AAB=00i55000;2AAC=00i55000;2AAD=00i55000;2AAE=00i55000;2AAF=00i55000;"
			+ "2AAF 338=00i55000;2AB0=00i55000;2AB0 338=00i55000;2AB1=00i55000;2AB2=00i55000;2AB3=00i55000;2AB4=00i55000;"
			+ "2AB5=00i55000;2AB6=00i55000;2AB7=00i55000;2AB8=00i55000;2AB9=00i55000;2ABA=00i55000;2ABB=00i55000;"
			+ "2ABC=00i55000;2ABD=00i55000;2ABE=00i55000;2ABF=00i55000;2AC0=00i55000;2AC1=00i55000;2AC2=00i55000;"
			+ "2AC3=00i55000;2AC4=00i55000;2AC5=00i55000;2AC6=00i55000;2AC7=00i55000;2AC8=00i55000;2AC9=00i55000;"
			+ "2ACA=00i55000;2ACB=00i55000;2ACC=00i55000;2ACD=00i55000;2ACE=00i55000;2ACF=00i55000;2AD0=00i55000;"
			+ "2AD1=00i55000;2AD2=00i55000;2AD3=00i55000;2AD4=00i55000;2AD5=00i55000;2AD6=00i55000;2AD7=00i55000;"
			+ "2AD8=00i55000;2AD9=00i55000;2ADA=00i55000;2ADB=00i55000;2ADC=00i55000;2ADD=00i55000;2ADE=00i55000;"
			+ "2ADF=00i55000;2AE0=00i55000;2AE1=00i55000;2AE2=00i55000;2AE3=00i55000;2AE4=00i55000;2AE5=00i55000;"
			+ "2AE6=00i55000;2AE7=00i55000;2AE8=00i55000;2AE9=00i55000;2AEA=00i55000;2AEB=00i55000;2AEC=00i55000;"
			+ "2AED=00i55000;2AEE=00i55000;2AEF=00i55000;2AF0=00i55000;2AF1=00i55000;2AF2=00i55000;2AF3=00i55000;"
			+ "2AF4=00i44000;2AF5=00i44000;2AF6=00i44000;2AF7=00i55000;2AF8=00i55000;2AF9=00i55000;2AFA=00i55000;"
			+ "2AFB=00i44000;2AFC=16p12000;2AFD=00i44000;2AFE=00i33000;2AFF=16p12000;2B45=00i55002;2B46=00i55002;"
			+ "3008=11i00002;3009=11i00002;FE37=00i00003;FE38=00i00003;";

		/// <summary>
		/// The multi-character operators of operatorsInfo, as text.
		/// </summary>
		public static readonly string operatorsMultiChars =
			";!!;!=;&&;**;*=;++;+=;--;-=;->;..;...;//;/=;:=;<=;<>;==;>=;||;|||;\u223D\u0331;\u2242\u0338;\u224E\u0338;"
			+ "\u224F\u0338;\u2266\u0338;\u226A\u0338;\u226B\u0338;\u227F\u0338;\u2282\u20D2;\u2283\u20D2;\u228F\u0338;"
			+ "\u2290\u0338;\u29CF\u0338;\u29D0\u0338;\u2A7D\u0338;\u2A7E\u0338;\u2AA1\u0338;\u2AA2\u0338;\u2AAF\u0338;"
			+ "\u2AB0\u0338;";

		/// <summary>
		/// Integral signs.
		/// </summary>
		public static readonly string integrals =
			";222B;222C;222D;222E;222F;2230;2231;2232;2233;2A0B;2A0C;2A0D;2A0E;2A0F;2A15;2A16;2A17;2A18;2A19;2A1A;2A1B;"
			+ "2A1C;";

		/// <summary>
		/// Invisible operators (function application, times, separator, plus).
		/// </summary>
		public static readonly string invisible =
			";2061;2062;2063;2064;";

		/// <summary>
		/// A base character followed by U+006A, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars6A =
			";";

		/// <summary>
		/// A base character followed by U+0331, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars331 =
			";42=1E06;44=1E0E;4B=1E34;4C=1E3A;4E=1E48;52=1E5E;54=1E6E;5A=1E94;62=1E07;64=1E0F;68=1E96;6B=1E35;6C=1E3B;"
			+ "6E=1E49;72=1E5F;74=1E6F;7A=1E95;212A=1E34;";

		/// <summary>
		/// A base character followed by U+0333, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars333 =
			";";

		/// <summary>
		/// A base character followed by U+0338, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars338 =
			";3C=226E;3D=2260;3E=226F;2190=219A;2192=219B;2194=21AE;21D0=21CD;21D2=21CF;21D4=21CE;2203=2204;2208=2209;"
			+ "220B=220C;2223=2224;2225=2226;223C=2241;2243=2244;2245=2247;2248=2249;224D=226D;2261=2262;2264=2270;2265=2271;"
			+ "2272=2274;2273=2275;2276=2278;2277=2279;227A=2280;227B=2281;227C=22E0;227D=22E1;2282=2284;2283=2285;2286=2288;"
			+ "2287=2289;2291=22E2;2292=22E3;22A2=22AC;22A8=22AD;22A9=22AE;22AB=22AF;22B2=22EA;22B3=22EB;22B4=22EC;22B5=22ED;";

		/// <summary>
		/// A base character followed by U+200A, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars200A =
			";";

		/// <summary>
		/// A base character followed by U+20D2, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars20D2 =
			";";

		/// <summary>
		/// A base character followed by U+20E5, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleChars20E5 =
			";";

		/// <summary>
		/// A base character followed by U+FE00, as the one character it composes to: ";BASE=COMPOSED;".
		/// </summary>
		public static readonly string doubleCharsFE00 =
			";";

		/// <summary>
		/// Outlines of stretchy characters: ";CODE TYPE W/H P{x/y,L:x/y,C:ex/ey/cx/cy,R:x/y/r} ...;".
		/// TYPE is SV, SH or SB (stretches vertically, horizontally, both), or symV, symH, symB or eq CODE
		/// (the outline of CODE mirrored or as it is). y counts up from the bottom of the W/H box.
		/// </summary>
		public static readonly string drawOperatorInfo =
			";0028 SV 30/100 P{28/100,C:4/55/4/88,L:4/45,C:28/0/4/12,L:30/2,C:11/45/11/14,L:11/55,C:30/98/11/86};"
			+ "0029 symV 0028;005B SV 24/100 P{4/100,L:24/100,L:24/94,L:11/94,L:11/6,L:24/6,L:24/0,L:4/0};005D symV 005B;"
			+ "005F SH 100/10 P{0/3,L:100/3,L:100/7,L:0/7};"
			+ "007B SV 40/100 P{38/100,C:22/88/22/100,L:22/60,C:4/50/22/51,C:22/40/22/49,L:22/12,C:38/0/22/0,L:38/4,C:29/14/29/4,L:29/40,C:14/50/29/48,C:29/60/29/52,L:29/88,C:38/96/29/96};"
			+ "007C SV 10/100 P{3/0,L:7/0,L:7/100,L:3/100};007D symV 007B;00AF eq 005F;0332 eq 005F;"
			+ "2016 SV 24/100 P{3/0,L:8/0,L:8/100,L:3/100} P{16/0,L:21/0,L:21/100,L:16/100};203E eq 005F;2190 symV 2192;"
			+ "2191 SV 40/100 P{17/0,L:23/0,L:23/84,L:35/72,L:39/76,L:20/100,L:1/76,L:5/72,L:17/84};"
			+ "2192 SH 100/40 P{0/17,L:84/17,L:72/5,L:76/1,L:100/20,L:76/39,L:72/35,L:84/23,L:0/23};2193 symH 2191;"
			+ "2194 SH 100/40 P{0/20,L:24/1,L:28/5,L:16/17,L:84/17,L:72/5,L:76/1,L:100/20,L:76/39,L:72/35,L:84/23,L:16/23,L:28/35,L:24/39};"
			+ "2195 SV 40/100 P{20/0,L:39/24,L:35/28,L:23/16,L:23/84,L:35/72,L:39/76,L:20/100,L:1/76,L:5/72,L:17/84,L:17/16,L:5/28,L:1/24};"
			+ "21D0 symV 21D2;"
			+ "21D2 SH 100/40 P{0/11,L:80/11,L:70/2,L:74/0,L:100/20,L:74/40,L:70/38,L:80/29,L:0/29,L:0/25,L:84/25,L:90/20,L:84/15,L:0/15};"
			+ "21D4 SH 100/40 P{0/20,L:26/40,L:30/38,L:20/29,L:80/29,L:70/38,L:74/40,L:100/20,L:90/20,L:84/25,L:16/25,L:10/20} P{0/20,L:10/20,L:16/15,L:84/15,L:90/20,L:100/20,L:74/0,L:70/2,L:80/11,L:20/11,L:30/2,L:26/0};"
			+ "221A SV 60/100 P{0/44,L:10/52,L:26/11,L:56/100,L:60/100,L:28/0,L:24/0,L:8/46,L:2/42};2223 eq 007C;"
			+ "2225 eq 2016;2308 SV 24/100 P{4/0,L:11/0,L:11/94,L:24/94,L:24/100,L:4/100};2309 symV 2308;"
			+ "230A SV 24/100 P{4/100,L:11/100,L:11/6,L:24/6,L:24/0,L:4/0};230B symV 230A;2329 eq 27E8;232A symV 27E8;"
			+ "23DE SH 100/20 P{0/0,C:12/11/0/11,L:44/11,C:50/20/50/11,C:56/11/50/11,L:88/11,C:100/0/100/11,L:96/0,C:88/7/96/7,L:58/7,C:50/14/51/7,C:42/7/49/7,L:12/7,C:4/0/4/7};"
			+ "23DF symH 23DE;27E8 SV 30/100 P{22/100,L:3/51,L:3/49,L:22/0,L:28/0,L:10/49,L:10/51,L:28/100};27E9 symV 27E8;"
			+ "27F5 symV 2192;27F6 eq 2192;27F7 eq 2194;27F8 symV 21D2;27F9 eq 21D2;27FA eq 21D4;3008 eq 27E8;3009 symV 27E8;";

		/// <summary>
		/// Colour names: ";name=RRGGBB;".
		/// </summary>
		public static readonly string allColorsNames =
			";aliceblue=F0F8FF;antiquewhite=FAEBD7;aqua=00FFFF;aquamarine=7FFFD4;azure=F0FFFF;beige=F5F5DC;bisque=FFE4C4;"
			+ "black=000000;blanchedalmond=FFEBCD;blue=0000FF;blueviolet=8A2BE2;brown=A52A2A;burlywood=DEB887;"
			+ "cadetblue=5F9EA0;chartreuse=7FFF00;chocolate=D2691E;coral=FF7F50;cornflowerblue=6495ED;cornsilk=FFF8DC;"
			+ "crimson=DC143C;cyan=00FFFF;darkblue=00008B;darkcyan=008B8B;darkgoldenrod=B8860B;darkgray=A9A9A9;"
			+ "darkgreen=006400;darkgrey=A9A9A9;darkkhaki=BDB76B;darkmagenta=8B008B;darkolivegreen=556B2F;darkorange=FF8C00;"
			+ "darkorchid=9932CC;darkred=8B0000;darksalmon=E9967A;darkseagreen=8FBC8F;darkslateblue=483D8B;"
			+ "darkslategray=2F4F4F;darkslategrey=2F4F4F;darkturquoise=00CED1;darkviolet=9400D3;deeppink=FF1493;"
			+ "deepskyblue=00BFFF;dimgray=696969;dimgrey=696969;dodgerblue=1E90FF;firebrick=B22222;floralwhite=FFFAF0;"
			+ "forestgreen=228B22;fuchsia=FF00FF;gainsboro=DCDCDC;ghostwhite=F8F8FF;gold=FFD700;goldenrod=DAA520;gray=808080;"
			+ "grey=808080;green=008000;greenyellow=ADFF2F;honeydew=F0FFF0;hotpink=FF69B4;indianred=CD5C5C;indigo=4B0082;"
			+ "ivory=FFFFF0;khaki=F0E68C;lavender=E6E6FA;lavenderblush=FFF0F5;lawngreen=7CFC00;lemonchiffon=FFFACD;"
			+ "lightblue=ADD8E6;lightcoral=F08080;lightcyan=E0FFFF;lightgoldenrodyellow=FAFAD2;lightgray=D3D3D3;"
			+ "lightgreen=90EE90;lightgrey=D3D3D3;lightpink=FFB6C1;lightsalmon=FFA07A;lightseagreen=20B2AA;"
			+ "lightskyblue=87CEFA;lightslategray=778899;lightslategrey=778899;lightsteelblue=B0C4DE;lightyellow=FFFFE0;"
			+ "lime=00FF00;limegreen=32CD32;linen=FAF0E6;magenta=FF00FF;maroon=800000;mediumaquamarine=66CDAA;"
			+ "mediumblue=0000CD;mediumorchid=BA55D3;mediumpurple=9370DB;mediumseagreen=3CB371;mediumslateblue=7B68EE;"
			+ "mediumspringgreen=00FA9A;mediumturquoise=48D1CC;mediumvioletred=C71585;midnightblue=191970;mintcream=F5FFFA;"
			+ "mistyrose=FFE4E1;moccasin=FFE4B5;navajowhite=FFDEAD;navy=000080;oldlace=FDF5E6;olive=808000;olivedrab=6B8E23;"
			+ "orange=FFA500;orangered=FF4500;orchid=DA70D6;palegoldenrod=EEE8AA;palegreen=98FB98;paleturquoise=AFEEEE;"
			+ "palevioletred=DB7093;papayawhip=FFEFD5;peachpuff=FFDAB9;peru=CD853F;pink=FFC0CB;plum=DDA0DD;powderblue=B0E0E6;"
			+ "purple=800080;red=FF0000;rosybrown=BC8F8F;royalblue=4169E1;saddlebrown=8B4513;salmon=FA8072;sandybrown=F4A460;"
			+ "seagreen=2E8B57;seashell=FFF5EE;sienna=A0522D;silver=C0C0C0;skyblue=87CEEB;slateblue=6A5ACD;slategray=708090;"
			+ "slategrey=708090;snow=FFFAFA;springgreen=00FF7F;steelblue=4682B4;tan=D2B48C;teal=008080;thistle=D8BFD8;"
			+ "tomato=FF6347;turquoise=40E0D0;violet=EE82EE;wheat=F5DEB3;white=FFFFFF;whitesmoke=F5F5F5;yellow=FFFF00;"
			+ "yellowgreen=9ACD32;";

		/// <summary>
		/// Fences as MathML text (parallel to fenceLatex).
		/// </summary>
		public static readonly string fenceMathml =
			",(,),[,],|,/,\\,&Verbar;,&lang;,&rang;,&lceil;,&rceil;,&lfloor;,&rfloor;,&lmoust;,&rmoust;,&uarr;,&darr;,"
			+ "&varr;,&uArr;,&dArr;,&vArr;,";

		/// <summary>
		/// Fences as LaTeX delimiters (parallel to fenceMathml).
		/// </summary>
		public static readonly string fenceLatex =
			",(,),[,],|,/,\\backslash ,\\|,\\langle ,\\rangle ,\\lceil ,\\rceil ,\\lfloor ,\\rfloor ,\\lmoustache ,"
			+ "\\rmoustache ,\\uparrow ,\\downarrow ,\\updownarrow ,\\Uparrow ,\\Downarrow ,\\Updownarrow ,";

		/// <summary>
		/// MathML text characters that LaTeX math mode must escape (parallel to replace1CharsFromLatex).
		/// </summary>
		public static readonly string replace2CharsFromLatex =
			"{,},%,#,$,&,_";

		/// <summary>
		/// Their escaped LaTeX form.
		/// </summary>
		public static readonly string replace1CharsFromLatex =
			"\\{,\\},\\%,\\#,\\$,\\&,\\_";

		/// <summary>
		/// LaTeX commands (no backslash) that stand for a character named in MathML (parallel list).
		/// </summary>
		public static readonly string convLatexToMathmlLatexSymbols =
			"dots,implies,impliedby";

		/// <summary>
		/// The MathML entity names of those characters.
		/// </summary>
		public static readonly string convLatexToMathmlMathMLSymbols =
			"hellip,Longrightarrow,Longleftarrow";
	}
}
