/*
 * Draws operator glyphs from DictionaryOperators outline data into a Contenu's shape list. draw
 * reads a space-separated dictionary line and follows one alias level, collecting mirror flags. It
 * then reads stretch flags and a width/height reference box, and builds PathShapes and filled
 * CircleShapes whose coordinates convertPoint maps into the target rectangle. getHeight predicts
 * the uniformly scaled height, and drawLongDiv and drawMadruwb compose symbols through draw.
 */
using System;
using quaberia;
using quaberia.common;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.implspec;
using quaberia.renderer;
using quaberia.renderer.panels;
using quaberia.renderer.shapes;
using String = System.String;

namespace quaberia.renderer.shapes{
    public class DrawOperators
    {
	    /// <summary>
	    /// Returns -1 when the character has no entry. The larger axis ratio keeps the glyph's
	    /// aspect inside r: a 100/200 reference in a 50x50 rectangle gives ratio max(2,4)=4 and
	    /// height 50.
	    /// </summary>
	    public static double getHeight(String c, QuabeRiaRectangle r) {
		    String[] tokens = DictionaryOperators.getTokensForChar(c);
		    if(tokens == null)
			    return -1;
		    String referenceDimensions = tokens[2];
		    String[] absDim = referenceDimensions.Split('/');
		    double absWidth = QuabeRiaTransform.getDoubleValue(absDim[0], 0);
		    double absHeight = QuabeRiaTransform.getDoubleValue(absDim[1], 0);
		    double ratio = Math.Max(absWidth/r.getWidth(), absHeight/r.getHeight());
		    double newHeight = absHeight/ratio;
		    return newHeight;
	    }
	    
	    public static bool draw(Contenu contenu, String c, QuabeRiaRectangle r, MathMLStyle style, String dir){
		    if(c==null||c.Length>1)
			    return false;
		    String line = DictionaryOperators.getLine (c);
		    if (line == null)
			    return false;
			
		    bool symV = false, symH = false, sv = false, sh = false;
		    String[] tokens = line.Split(' ');
		    // sym*, eq and eqs* lines are aliases: tokens[2] names the base glyph drawn instead.
		    // The suffix V, H or B asks for left-right, top-bottom or both-way mirroring. Only one
		    // alias level is followed.
		    if(tokens[1].IndexOf("sym")==0 || tokens[1].Equals("eq") || tokens[1].IndexOf("eqs")==0){
			    if(tokens[1].Equals("symV") || tokens[1].Equals("eqsV")){
				    symV = true;
			    }
			    if(tokens[1].Equals("symH") || tokens[1].Equals("eqsH")){
				    symH = true;
			    }
			    if(tokens[1].Equals("symB") || tokens[1].Equals("eqsB")){
				    symV = true;
				    symH = true;
			    }
			    line = DictionaryOperators.getLineForUnicode (tokens[2]);
			    tokens = line.Split(' ');
		    }
		    // Stretch flags come from the resolved base line; convertPoint decides how SV, SH and
		    // SB are applied.
		    if(tokens[1].Equals("SV")){
			    sv = true;
		    }
		    else if(tokens[1].Equals("SH")){
			    sh = true;
		    }
		    else if(tokens[1].Equals("SB")){
			    sv = true;
			    sh = true;
		    }
		    // Right-to-left text toggles left-right mirroring, so an already mirrored alias is
		    // drawn unmirrored.
		    if("rtl".Equals(dir)){
		    	symV = !symV;
		    }
		    String[] absRef = tokens[2].Split('/');
			    // Same uniform scale as getHeight; here it only sizes circle radii.
			    double refx = Math.Max(QuabeRiaTransform.getDoubleValue(absRef[0], 0) / r.getWidth(), QuabeRiaTransform.getDoubleValue(absRef[1], 0) / r.getHeight());
		    
		    ColorInfo stroke = DictionaryColors.getColor(style.getColor(), 0);
		    for(int i=3;i<tokens.Length;i++){
			    // The text between "P{" and the token's last character holds comma-separated
			    // couples: the first is the start point, and each later one has a two-character
			    // prefix. Tokens and couples with other prefixes are ignored.
			    if(tokens[i].IndexOf("P{")==0){
				    String xyCouples =  tokens[i].Substring(2, (tokens[i].Length-1) - (2));
				    String[] pArr = xyCouples.Split(',');
				    String[] xy = pArr[0].Split('/');
				    QuabeRiaPoint p = convertPoint(xy[0], xy[1], symV, symH, sv, sh, absRef, r);
				    PathShape path = new PathShape(stroke);
				    path.setHeight((int)(r.getY()+r.getHeight()));
				    path.setWidth((int)(r.getX()+r.getWidth()));
				    path.moveTo(p.getX(), p.getY());
				    for(int k=1;k<pArr.Length;k++){
					    String coord = pArr[k].Substring(2, pArr[k].Length - (2));
					    String[] xyArray = coord.Split('/');
					    if(pArr[k].IndexOf("C:")==0){
						    QuabeRiaPoint p1 = convertPoint(xyArray[0], xyArray[1], symV, symH, sv, sh, absRef, r);
						    QuabeRiaPoint p2 = convertPoint(xyArray[2], xyArray[3], symV, symH, sv, sh,  absRef, r);							
						    // The second x/y pair of a C: couple is passed to curveTo first.
						    path.curveTo(p2.getX(), p2.getY(), p1.getX(), p1.getY());
					    } else if(pArr[k].IndexOf("L:")==0){
						    QuabeRiaPoint p1 = convertPoint(xyArray[0], xyArray[1], symV, symH, sv, sh, absRef, r);
						    path.lineTo(p1.getX(), p1.getY());
					    } else if(pArr[k].IndexOf("R:")==0){
						    double rayon = QuabeRiaTransform.getDoubleValue(xyArray[2], 0);
						    QuabeRiaPoint p1 = convertPoint(xyArray[0], xyArray[1], symV, symH, sv, sh, absRef, r);
						    CircleShape cir = new CircleShape();
						    cir.setFill (true);
						    cir.setFillColor (stroke);
						    cir.setX((int)p1.getX());
						    cir.setY((int)p1.getY());
						    cir.setRadiusX((int) (rayon / refx));
						    cir.setRadiusY((int) (rayon / refx));
						    // Circles are added as soon as they are met, so they come before their
						    // path in the shape list.
						    contenu.getShapeList ().add (cir);
					    }
				    }
				    contenu.getShapeList().add(path);
			    }
		    }
		    return true;
	    }
	
	    private static QuabeRiaPoint convertPoint(String _x, String _y, bool symV, bool symH, bool sv, bool sh, String[] absDim, QuabeRiaRectangle r) {
		    double absX = QuabeRiaTransform.getDoubleValue(absDim[0], 0);
		    double absY = QuabeRiaTransform.getDoubleValue(absDim[1], 0);
		    double x = QuabeRiaTransform.getDoubleValue(_x, 0);
		    double y = QuabeRiaTransform.getDoubleValue(_y, 0);

		    double refX = absX/r.getWidth();
		    double refY = absY/r.getHeight(); 
		    double maxRefDemen = Math.Max(refX, refY);
		    // With both stretch flags, a rectangle relatively wider than the glyph (refX < refY)
		    // keeps only horizontal stretching.
		    if(sv && sh && refX < refY){
			    sv = false;
		    }
		    // Coordinates are flipped in y by default; symH cancels that flip, and symV mirrors x.
		    if(!symH)
			    y = absY - y;
		    if(symV)
			    x = absX - x;
		    double hmargin;
		    // After uniform scaling, the spare height hmargin is added to lower-half points, so
		    // the top stays put and the bottom reaches r's lower edge. For 100/200 in 50x400 the
		    // scale is 2 and hmargin is 300, so y=50 lands at r.getY()+25 and y=150 at
		    // r.getY()+375.
		    if(sv){
			    hmargin = r.getHeight() - absY/maxRefDemen;
			    if(hmargin > 0 && y > absY/2){
				    return new QuabeRiaPoint(r.getX()+x/maxRefDemen, r.getY()+y/maxRefDemen+hmargin);
			    } 
			    return new QuabeRiaPoint(r.getX()+x/maxRefDemen, r.getY()+y/maxRefDemen);
		    }
		    if(sh){
			    // Same scheme across: points right of the middle shift right by the spare width.
			    hmargin = r.getWidth() - absX/maxRefDemen;
			    if(hmargin > 0 && x > absX/2){
				    return new QuabeRiaPoint(r.getX()+x/maxRefDemen+hmargin, r.getY()+y/maxRefDemen);
			    } 
			    return new QuabeRiaPoint(r.getX()+x/maxRefDemen, r.getY()+y/maxRefDemen);
		    }
		    // Without stretching each axis scales separately, so the glyph fills r and may change
		    // aspect: 100/200 into 50x50 scales x by 1/2 and y by 1/4.
		    return new QuabeRiaPoint(r.getX()+x/refX, r.getY()+y/refY);
	    }
	
	    public static int drawLongDiv(quaberia.renderer.panels.Contenu contenu, QuabeRiaRectangle b, quaberia.common.MathMLStyle style, int tick, quaberia.common.util.ColorInfo color, int w)
		    {
			    String c = ")";
			    // The ')' goes in a box w wide at b's origin, spanning b's full height, and is
			    // always drawn left-to-right.
			    QuabeRiaRectangle newRect = new QuabeRiaRectangle(b.getX(), b.getY(), w, b.getHeight());
			    DrawOperators.draw(contenu, c, newRect, style, "ltr");
			    int h1 = 0;
			    // barextra, one twentieth of b's height, lengthens the top bar. The path runs
			    // right along the top, drops by tick, then returns to 0.8*tick, making the bar
			    // tick thick.
			    double barextra = b.getHeight()/20;
			    PathShape path = new PathShape(color);
			    path.moveTo(b.getX(), b.getY()+h1);
			    path.lineTo(b.getX()+barextra + b.getWidth()+ w - tick , b.getY()+h1);
			    path.lineTo(b.getX()+barextra + b.getWidth()+ w - tick , b.getY()+h1+tick);
			    path.lineTo(b.getX()+ (0.8)* tick , b.getY()+h1+tick);
			    path.setWidth((int)(barextra + b.getWidth()+ w - tick));
			    contenu.getShapeList().add(path);
			    return w;
		    }

		
	    public static void drawMadruwb(quaberia.renderer.panels.Contenu contenu, QuabeRiaRectangle b, MathMLStyle style, String dir){
		    String c = Dictionary.getCharFromHexCode("644");
		    // The rectangle sits at (0,0), so only b's size is used, with the width widened by 11%
		    // (100 becomes 111). dir is passed on, so right-to-left text mirrors the glyph.
		    QuabeRiaRectangle newRect = new QuabeRiaRectangle(0, 0, b.getWidth()*1.11, b.getHeight());
		    draw(contenu, c, newRect, style, dir);
		
	    }    
    }
}
