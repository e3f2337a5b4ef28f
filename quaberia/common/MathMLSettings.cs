namespace quaberia.common {

	using LengthUtil = quaberia.common.dict.LengthUtil;
    
	/*
	 * MathMLSettings class is to store the intialized settings of MathML Bean Nodes.
	 */
	public class MathMLSettings {

	    /// <summary>
	    /// All accessors below are virtual so a subclass can hide a field with its own new field
	    /// and point the getter and setter at that copy, as AdobeSettings does. Code in this class
	    /// that reads a field directly, not through its getter, only ever sees the defaults
	    /// declared here. Setters store whatever they are given, with no range check, and accept
	    /// null.
	    /// </summary>
	    protected internal string errorColor = "#FF0000";
		protected internal int scriptlevel = 0;
		protected internal bool displaystyle = true;
		/// <summary>
		/// A double, unlike the many length values in this class that are strings carrying em, ex
		/// or % units. 0.7071 squared is about 0.5, the default of mscriptsizemultiplier.
		/// AdobeSettings hides this field with its own value.
		/// </summary>
		protected internal double scriptsizemultiplier = 0.7071;
	    protected internal double mscriptsizemultiplier = 0.5;
		/// <summary>
		/// A plain int with no unit, as are lspace, rspace, mathsize, shift and the span counts
		/// below.
		/// </summary>
		protected internal int scriptminsize = 10;
		protected internal string infixlinebreakstyle = "";
		protected internal string decimalpoint = ".";
		protected internal bool accent = false;
		protected internal bool accentunder = false;
		protected internal string align = "";
		protected internal string alignmentscope = "";
		protected internal bool bevelled = false;
		protected internal string charalign = "center";
		protected internal string charspacing = "1";
		protected internal string close = ")";
		protected internal string columnalign = "center";
		protected internal string columnlines = "none";
		protected internal string columnspacing = "0.8em";
		protected internal int columnspan = 0;
		protected internal string columnwidth = "";
		protected internal string columnlinesthickness = "0.08em";
		protected internal string crossout = "none";
		protected internal string carrythickness = "0.05em";
		protected internal string denomalign = "";
		protected internal string depth = "";
		/// <summary>
		/// No initializer, unlike the empty-string defaults around it, so getDir returns null until
		/// setDir is called.
		/// </summary>
		protected internal string dir;
		protected internal string edge = "";
		protected internal bool equalcolumns = false;
		protected internal bool equalrows = false;
		protected internal bool fence = false;
		/// <summary>
		/// No initializer either: getForm returns null, not an empty string, until a value is set.
		/// </summary>
		protected internal string form;
		protected internal string frame = "none";
		/// <summary>
		/// Two lengths in one string, separated by a space; whatever reads it has to split it.
		/// </summary>
		protected internal string framespacing = "0.4em 0.5ex";
		protected internal string framelinesthickness = "0.08em";
		protected internal string groupalign = "";
		protected internal string height = "";
		protected internal string indentalign = "";
		protected internal string indentalignfirst = "";
		protected internal string indentalignlast = "";
		protected internal string indentshift = "";
		protected internal string indentshiftfirst = "";
		protected internal string indentshiftlast = "";
		protected internal string indenttarget = "";
		protected internal bool largeop = false;
		protected internal string leftoverhang = "";
		protected internal int length = 0;
		protected internal string linebreak = "auto";
		protected internal string linebreakmultchar = "";
		protected internal string linebreakstyle = "";
		protected internal string lineleading = "0.08em";
		protected internal string linethickness = "medium";
		protected internal string location = "n";
		protected internal string longdivstyle = "";
		/// <summary>
		/// Stored as the entity text &amp;quot; rather than a literal quote character. Escaping it
		/// again would turn the ampersand into &amp;amp;. rquote below is stored the same way.
		/// </summary>
		protected internal string lquote = "&quot;";
		protected internal int lspace = 0;
		protected internal int mathsize = 40;
		protected internal string mathvariant = "normal";
		protected internal string maxsize = "";
		protected internal string minlabelspacing = "0.8em";
		/// <summary>
		/// A number held in a string with no unit, while minlabelspacing above carries em.
		/// </summary>
		protected internal string labelspacing = "200";
		protected internal string minsize = "";
		protected internal bool movablelimits = false;
		protected internal string mslinethickness = "medium";
		protected internal string notation = "longdiv";
		protected internal string numalign = "";
		protected internal string enclosethickness = "medium";
		protected internal string encloserounded = "0.3em";
		protected internal string enclosespace = "medium";
		protected internal string open = "(";
		protected internal int position = 0;
		protected internal string rightoverhang = "";
		protected internal string rowalign = "";
		protected internal string rowlines = "none";
		protected internal string rowspacing = "1.0ex";
		protected internal string rowlinesthickness = "0.08em";
		protected internal string mrowspacing = "0.25ex";
		protected internal int rowspan = 0;
		protected internal string rquote = "&quot;";
		protected internal int rspace = 0;
		protected internal int selection = 0;
		protected internal bool separator = false;
		protected internal string separators = ",";
		protected internal int shift = 0;
		protected internal string side = "right";
		protected internal string stackalign = "";
		protected internal bool stretchy = false;
		protected internal string subscriptshift = "";
		protected internal string superscriptshift = "";
		protected internal bool symmetric = false;
		protected internal string valign = "";
		protected internal string width = "";
		protected internal string fractionLineCapMargin = "0.2em"; // keep a little gap between the fraction line and the
		// numerator and denominator
		protected internal string fractionSpace = "0.15em"; // keep a little gap between the fraction line and the 1's of the numerator and
		// denominator
		protected internal bool sqrtClosed = false; // close the square root bottom with a vertical line
		protected internal string sqrtClosedLength = "0.2em";
		/// <summary>
		/// AdobeSettings hides this field and superscriptPostion with 33% defaults. On such an
		/// instance the 50% here is reached only by direct field reads inside this class. Callers
		/// going through the virtual getters get the subclass value.
		/// </summary>
		protected internal string subscriptPostion = "50%";
		protected internal string superscriptPostion = "50%";
		protected internal string overSpace = "0.1em";
		protected internal string underSpace = "0.1em";
		/// <summary>
		/// A percentage string, not a number like the script size multipliers.
		/// </summary>
		protected internal string largeOpMultiplier = "150%"; // make integration, summation and other large operators bigger
	    /// <summary>
	    /// This initial value is never passed to LengthUtil by this class. Only
	    /// setPixelsToMillimeterConversion forwards a value there.
	    /// </summary>
	    protected internal double pixelsToMillimeterConversion = 37.79;

		/// <summary>
		/// Gets the pixelsToMillimeterConversion </summary>
		public virtual double getPixelsToMillimeterConversion() {
			return this.pixelsToMillimeterConversion;
		}

		/// <summary>
		/// Sets the pixelsToMillimeterConversion </summary>
		public virtual void setPixelsToMillimeterConversion(double _pixelsToMillimeterConversion) {
			// The only setter here with an effect beyond its own field.
			this.pixelsToMillimeterConversion = _pixelsToMillimeterConversion;
			// LengthUtil is called as a type, not through this instance, so this call is not tied
			// to one settings object. Assigning the field directly skips it.
			LengthUtil.setPxCm(this.pixelsToMillimeterConversion);

		}

		/// <summary>
		/// Gets the errorColor </summary>
		public virtual string getErrorColor() {
			return this.errorColor;
		}

		/// <summary>
		/// Sets the errorColor </summary>
		public virtual void setErrorColor(string _errorColor) {
			this.errorColor = _errorColor;
		}

		/// <summary>
		/// Gets the scriptlevel </summary>
		public virtual int getScriptlevel() {
			return this.scriptlevel;
		}

		/// <summary>
		/// Sets the scriptlevel </summary>
		public virtual void setScriptlevel(int _scriptlevel) {
			this.scriptlevel = _scriptlevel;
		}

		/// <summary>
		/// Gets the displaystyle </summary>
		public virtual bool isDisplaystyle() {
			return this.displaystyle;
		}

		/// <summary>
		/// Sets the displaystyle </summary>
		public virtual void setDisplaystyle(bool _displaystyle) {
			this.displaystyle = _displaystyle;
		}

		/// <summary>
		/// Gets the scriptsizemultiplier </summary>
		public virtual double getScriptsizemultiplier() {
			// On an AdobeSettings instance this is overridden and returns the hiding field's 0.583
			// instead.
			return this.scriptsizemultiplier;
		}

		/// <summary>
		/// Sets the scriptsizemultiplier </summary>
		public virtual void setScriptsizemultiplier(double _scriptsizemultiplier) {
			// On an AdobeSettings instance the override stores into the hiding field, and this
			// base field keeps 0.7071.
			this.scriptsizemultiplier = _scriptsizemultiplier;
		}

		/// <summary>
		/// Gets the scriptminsize </summary>
		public virtual int getScriptminsize() {
			return this.scriptminsize;
		}

		/// <summary>
		/// Sets the scriptminsize </summary>
		public virtual void setScriptminsize(int _scriptminsize) {
			this.scriptminsize = _scriptminsize;
		}

		/// <summary>
		/// Gets the infixlinebreakstyle </summary>
		public virtual string getInfixlinebreakstyle() {
			return this.infixlinebreakstyle;
		}

		/// <summary>
		/// Sets the infixlinebreakstyle </summary>
		public virtual void setInfixlinebreakstyle(string _infixlinebreakstyle) {
			this.infixlinebreakstyle = _infixlinebreakstyle;
		}

		/// <summary>
		/// Gets the decimalpoint </summary>
		public virtual string getDecimalpoint() {
			return this.decimalpoint;
		}

		/// <summary>
		/// Sets the decimalpoint </summary>
		public virtual void setDecimalpoint(string _decimalpoint) {
			this.decimalpoint = _decimalpoint;
		}

		/// <summary>
		/// Gets the accent </summary>
		public virtual bool isAccent() {
			return this.accent;
		}

		/// <summary>
		/// Sets the accent </summary>
		public virtual void setAccent(bool _accent) {
			this.accent = _accent;
		}

		/// <summary>
		/// Gets the accentunder </summary>
		public virtual bool isAccentunder() {
			return this.accentunder;
		}

		/// <summary>
		/// Sets the accentunder </summary>
		public virtual void setAccentunder(bool _accentunder) {
			this.accentunder = _accentunder;
		}

		/// <summary>
		/// Gets the align </summary>
		public virtual string getAlign() {
			return this.align;
		}

		/// <summary>
		/// Sets the align </summary>
		public virtual void setAlign(string _align) {
			this.align = _align;
		}

		/// <summary>
		/// Gets the alignmentscope </summary>
		public virtual string getAlignmentscope() {
			return this.alignmentscope;
		}

		/// <summary>
		/// Sets the alignmentscope </summary>
		public virtual void setAlignmentscope(string _alignmentscope) {
			this.alignmentscope = _alignmentscope;
		}

		/// <summary>
		/// Gets the bevelled </summary>
		public virtual bool isBevelled() {
			return this.bevelled;
		}

		/// <summary>
		/// Sets the bevelled </summary>
		public virtual void setBevelled(bool _bevelled) {
			this.bevelled = _bevelled;
		}

		/// <summary>
		/// Gets the charalign </summary>
		public virtual string getCharalign() {
			return this.charalign;
		}

		/// <summary>
		/// Sets the charalign </summary>
		public virtual void setCharalign(string _charalign) {
			this.charalign = _charalign;
		}

		/// <summary>
		/// Gets the charspacing </summary>
		public virtual string getCharspacing() {
			return this.charspacing;
		}

		/// <summary>
		/// Sets the charspacing </summary>
		public virtual void setCharspacing(string _charspacing) {
			this.charspacing = _charspacing;
		}

		/// <summary>
		/// Gets the close </summary>
		public virtual string getClose() {
			return this.close;
		}

		/// <summary>
		/// Sets the close </summary>
		public virtual void setClose(string _close) {
			this.close = _close;
		}

		/// <summary>
		/// Gets the columnalign </summary>
		public virtual string getColumnalign() {
			return this.columnalign;
		}

		/// <summary>
		/// Sets the columnalign </summary>
		public virtual void setColumnalign(string _columnalign) {
			this.columnalign = _columnalign;
		}

		/// <summary>
		/// Gets the columnlines </summary>
		public virtual string getColumnlines() {
			return this.columnlines;
		}

		/// <summary>
		/// Sets the columnlines </summary>
		public virtual void setColumnlines(string _columnlines) {
			this.columnlines = _columnlines;
		}

		/// <summary>
		/// Gets the columnspacing </summary>
		public virtual string getColumnspacing() {
			return this.columnspacing;
		}

		/// <summary>
		/// Sets the columnspacing </summary>
		public virtual void setColumnspacing(string _columnspacing) {
			this.columnspacing = _columnspacing;
		}

		/// <summary>
		/// Gets the columnspan </summary>
		public virtual int getColumnspan() {
			return this.columnspan;
		}

		/// <summary>
		/// Sets the columnspan </summary>
		public virtual void setColumnspan(int _columnspan) {
			this.columnspan = _columnspan;
		}

		/// <summary>
		/// Gets the columnwidth </summary>
		public virtual string getColumnwidth() {
			return this.columnwidth;
		}

		/// <summary>
		/// Sets the columnwidth </summary>
		public virtual void setColumnwidth(string _columnwidth) {
			this.columnwidth = _columnwidth;
		}

		/// <summary>
		/// Gets the crossout </summary>
		public virtual string getCrossout() {
			return this.crossout;
		}

		/// <summary>
		/// Sets the crossout </summary>
		public virtual void setCrossout(string _crossout) {
			this.crossout = _crossout;
		}

		/// <summary>
		/// Gets the denomalign </summary>
		public virtual string getDenomalign() {
			return this.denomalign;
		}

		/// <summary>
		/// Sets the denomalign </summary>
		public virtual void setDenomalign(string _denomalign) {
			this.denomalign = _denomalign;
		}

		/// <summary>
		/// Gets the depth </summary>
		public virtual string getDepth() {
			return this.depth;
		}

		/// <summary>
		/// Sets the depth </summary>
		public virtual void setDepth(string _depth) {
			this.depth = _depth;
		}

		/// <summary>
		/// Gets the dir </summary>
		public virtual string getDir() {
			return this.dir;
		}

		/// <summary>
		/// Sets the dir </summary>
		public virtual void setDir(string _dir) {
			this.dir = _dir;
		}

		/// <summary>
		/// Gets the edge </summary>
		public virtual string getEdge() {
			return this.edge;
		}

		/// <summary>
		/// Sets the edge </summary>
		public virtual void setEdge(string _edge) {
			this.edge = _edge;
		}

		/// <summary>
		/// Gets the equalcolumns </summary>
		public virtual bool isEqualcolumns() {
			return this.equalcolumns;
		}

		/// <summary>
		/// Sets the equalcolumns </summary>
		public virtual void setEqualcolumns(bool _equalcolumns) {
			this.equalcolumns = _equalcolumns;
		}

		/// <summary>
		/// Gets the equalrows </summary>
		public virtual bool isEqualrows() {
			return this.equalrows;
		}

		/// <summary>
		/// Sets the equalrows </summary>
		public virtual void setEqualrows(bool _equalrows) {
			this.equalrows = _equalrows;
		}

		/// <summary>
		/// Gets the fence </summary>
		public virtual bool isFence() {
			return this.fence;
		}

		/// <summary>
		/// Sets the fence </summary>
		public virtual void setFence(bool _fence) {
			this.fence = _fence;
		}

		/// <summary>
		/// Gets the form </summary>
		public virtual string getForm() {
			return this.form;
		}

		/// <summary>
		/// Sets the form </summary>
		public virtual void setForm(string _form) {
			this.form = _form;
		}

		/// <summary>
		/// Gets the frame </summary>
		public virtual string getFrame() {
			return this.frame;
		}

		/// <summary>
		/// Sets the frame </summary>
		public virtual void setFrame(string _frame) {
			this.frame = _frame;
		}

		/// <summary>
		/// Gets the framespacing </summary>
		public virtual string getFramespacing() {
			return this.framespacing;
		}

		/// <summary>
		/// Sets the framespacing </summary>
		public virtual void setFramespacing(string _framespacing) {
			this.framespacing = _framespacing;
		}

		/// <summary>
		/// Gets the groupalign </summary>
		public virtual string getGroupalign() {
			return this.groupalign;
		}

		/// <summary>
		/// Sets the groupalign </summary>
		public virtual void setGroupalign(string _groupalign) {
			this.groupalign = _groupalign;
		}

		/// <summary>
		/// Gets the height </summary>
		public virtual string getHeight() {
			return this.height;
		}

		/// <summary>
		/// Sets the height </summary>
		public virtual void setHeight(string _height) {
			this.height = _height;
		}

		/// <summary>
		/// Gets the indentalign </summary>
		public virtual string getIndentalign() {
			return this.indentalign;
		}

		/// <summary>
		/// Sets the indentalign </summary>
		public virtual void setIndentalign(string _indentalign) {
			this.indentalign = _indentalign;
		}

		/// <summary>
		/// Gets the indentalignfirst </summary>
		public virtual string getIndentalignfirst() {
			return this.indentalignfirst;
		}

		/// <summary>
		/// Sets the indentalignfirst </summary>
		public virtual void setIndentalignfirst(string _indentalignfirst) {
			this.indentalignfirst = _indentalignfirst;
		}

		/// <summary>
		/// Gets the indentalignlast </summary>
		public virtual string getIndentalignlast() {
			return this.indentalignlast;
		}

		/// <summary>
		/// Sets the indentalignlast </summary>
		public virtual void setIndentalignlast(string _indentalignlast) {
			this.indentalignlast = _indentalignlast;
		}

		/// <summary>
		/// Gets the indentshift </summary>
		public virtual string getIndentshift() {
			return this.indentshift;
		}

		/// <summary>
		/// Sets the indentshift </summary>
		public virtual void setIndentshift(string _indentshift) {
			this.indentshift = _indentshift;
		}

		/// <summary>
		/// Gets the indentshiftfirst </summary>
		public virtual string getIndentshiftfirst() {
			return this.indentshiftfirst;
		}

		/// <summary>
		/// Sets the indentshiftfirst </summary>
		public virtual void setIndentshiftfirst(string _indentshiftfirst) {
			this.indentshiftfirst = _indentshiftfirst;
		}

		/// <summary>
		/// Gets the indentshiftlast </summary>
		public virtual string getIndentshiftlast() {
			return this.indentshiftlast;
		}

		/// <summary>
		/// Sets the indentshiftlast </summary>
		public virtual void setIndentshiftlast(string _indentshiftlast) {
			this.indentshiftlast = _indentshiftlast;
		}

		/// <summary>
		/// Gets the indenttarget </summary>
		public virtual string getIndenttarget() {
			return this.indenttarget;
		}

		/// <summary>
		/// Sets the indenttarget </summary>
		public virtual void setIndenttarget(string _indenttarget) {
			this.indenttarget = _indenttarget;
		}

		/// <summary>
		/// Gets the largeop </summary>
		public virtual bool isLargeop() {
			return this.largeop;
		}

		/// <summary>
		/// Sets the largeop </summary>
		public virtual void setLargeop(bool _largeop) {
			this.largeop = _largeop;
		}

		/// <summary>
		/// Gets the leftoverhang </summary>
		public virtual string getLeftoverhang() {
			return this.leftoverhang;
		}

		/// <summary>
		/// Sets the leftoverhang </summary>
		public virtual void setLeftoverhang(string _leftoverhang) {
			this.leftoverhang = _leftoverhang;
		}

		/// <summary>
		/// Gets the length </summary>
		public virtual int getLength() {
			return this.length;
		}

		/// <summary>
		/// Sets the length </summary>
		public virtual void setLength(int _length) {
			this.length = _length;
		}

		/// <summary>
		/// Gets the linebreak </summary>
		public virtual string getLinebreak() {
			return this.linebreak;
		}

		/// <summary>
		/// Sets the linebreak </summary>
		public virtual void setLinebreak(string _linebreak) {
			this.linebreak = _linebreak;
		}

		/// <summary>
		/// Gets the linebreakmultchar </summary>
		public virtual string getLinebreakmultchar() {
			return this.linebreakmultchar;
		}

		/// <summary>
		/// Sets the linebreakmultchar </summary>
		public virtual void setLinebreakmultchar(string _linebreakmultchar) {
			this.linebreakmultchar = _linebreakmultchar;
		}

		/// <summary>
		/// Gets the linebreakstyle </summary>
		public virtual string getLinebreakstyle() {
			return this.linebreakstyle;
		}

		/// <summary>
		/// Sets the linebreakstyle </summary>
		public virtual void setLinebreakstyle(string _linebreakstyle) {
			this.linebreakstyle = _linebreakstyle;
		}

		/// <summary>
		/// Gets the lineleading </summary>
		public virtual string getLineleading() {
			return this.lineleading;
		}

		/// <summary>
		/// Sets the lineleading </summary>
		public virtual void setLineleading(string _lineleading) {
			this.lineleading = _lineleading;
		}

		/// <summary>
		/// Gets the linethickness </summary>
		public virtual string getLinethickness() {
			return this.linethickness;
		}

		/// <summary>
		/// Sets the linethickness </summary>
		public virtual void setLinethickness(string _linethickness) {
			this.linethickness = _linethickness;
		}

		/// <summary>
		/// Gets the location </summary>
		public virtual string getLocation() {
			return this.location;
		}

		/// <summary>
		/// Sets the location </summary>
		public virtual void setLocation(string _location) {
			this.location = _location;
		}

		/// <summary>
		/// Gets the longdivstyle </summary>
		public virtual string getLongdivstyle() {
			return this.longdivstyle;
		}

		/// <summary>
		/// Sets the longdivstyle </summary>
		public virtual void setLongdivstyle(string _longdivstyle) {
			this.longdivstyle = _longdivstyle;
		}

		/// <summary>
		/// Gets the lquote </summary>
		public virtual string getLquote() {
			return this.lquote;
		}

		/// <summary>
		/// Sets the lquote </summary>
		public virtual void setLquote(string _lquote) {
			this.lquote = _lquote;
		}

		/// <summary>
		/// Gets the lspace </summary>
		public virtual int getLspace() {
			return this.lspace;
		}

		/// <summary>
		/// Sets the lspace </summary>
		public virtual void setLspace(int _lspace) {
			this.lspace = _lspace;
		}

		/// <summary>
		/// Gets the mathsize </summary>
		public virtual int getMathsize() {
			return this.mathsize;
		}

		/// <summary>
		/// Sets the mathsize </summary>
		public virtual void setMathsize(int _mathsize) {
			this.mathsize = _mathsize;
		}

		/// <summary>
		/// Gets the mathvariant </summary>
		public virtual string getMathvariant() {
			return this.mathvariant;
		}

		/// <summary>
		/// Sets the mathvariant </summary>
		public virtual void setMathvariant(string _mathvariant) {
			this.mathvariant = _mathvariant;
		}

		/// <summary>
		/// Gets the maxsize </summary>
		public virtual string getMaxsize() {
			return this.maxsize;
		}

		/// <summary>
		/// Sets the maxsize </summary>
		public virtual void setMaxsize(string _maxsize) {
			this.maxsize = _maxsize;
		}

		/// <summary>
		/// Gets the minlabelspacing </summary>
		public virtual string getMinlabelspacing() {
			return this.minlabelspacing;
		}

		/// <summary>
		/// Sets the minlabelspacing </summary>
		public virtual void setMinlabelspacing(string _minlabelspacing) {
			this.minlabelspacing = _minlabelspacing;
		}

		/// <summary>
		/// Gets the minsize </summary>
		public virtual string getMinsize() {
			return this.minsize;
		}

		/// <summary>
		/// Sets the minsize </summary>
		public virtual void setMinsize(string _minsize) {
			this.minsize = _minsize;
		}

		/// <summary>
		/// Gets the movablelimits </summary>
		public virtual bool isMovablelimits() {
			return this.movablelimits;
		}

		/// <summary>
		/// Sets the movablelimits </summary>
		public virtual void setMovablelimits(bool _movablelimits) {
			this.movablelimits = _movablelimits;
		}

		/// <summary>
		/// Gets the mslinethickness </summary>
		public virtual string getMslinethickness() {
			return this.mslinethickness;
		}

		/// <summary>
		/// Sets the mslinethickness </summary>
		public virtual void setMslinethickness(string _mslinethickness) {
			this.mslinethickness = _mslinethickness;
		}

		/// <summary>
		/// Gets the notation </summary>
		public virtual string getNotation() {
			return this.notation;
		}

		/// <summary>
		/// Sets the notation </summary>
		public virtual void setNotation(string _notation) {
			this.notation = _notation;
		}

		/// <summary>
		/// Gets the numalign </summary>
		public virtual string getNumalign() {
			return this.numalign;
		}

		/// <summary>
		/// Sets the numalign </summary>
		public virtual void setNumalign(string _numalign) {
			this.numalign = _numalign;
		}

		/// <summary>
		/// Gets the open </summary>
		public virtual string getOpen() {
			return this.open;
		}

		/// <summary>
		/// Sets the open </summary>
		public virtual void setOpen(string _open) {
			this.open = _open;
		}

		/// <summary>
		/// Gets the position </summary>
		public virtual int getPosition() {
			return this.position;
		}

		/// <summary>
		/// Sets the position </summary>
		public virtual void setPosition(int _position) {
			this.position = _position;
		}

		/// <summary>
		/// Gets the rightoverhang </summary>
		public virtual string getRightoverhang() {
			return this.rightoverhang;
		}

		/// <summary>
		/// Sets the rightoverhang </summary>
		public virtual void setRightoverhang(string _rightoverhang) {
			this.rightoverhang = _rightoverhang;
		}

		/// <summary>
		/// Gets the rowalign </summary>
		public virtual string getRowalign() {
			return this.rowalign;
		}

		/// <summary>
		/// Sets the rowalign </summary>
		public virtual void setRowalign(string _rowalign) {
			this.rowalign = _rowalign;
		}

		/// <summary>
		/// Gets the rowlines </summary>
		public virtual string getRowlines() {
			return this.rowlines;
		}

		/// <summary>
		/// Sets the rowlines </summary>
		public virtual void setRowlines(string _rowlines) {
			this.rowlines = _rowlines;
		}

		/// <summary>
		/// Gets the rowspacing </summary>
		public virtual string getRowspacing() {
			return this.rowspacing;
		}

		/// <summary>
		/// Sets the rowspacing </summary>
		public virtual void setRowspacing(string _rowspacing) {
			this.rowspacing = _rowspacing;
		}

		/// <summary>
		/// Gets the rowspan </summary>
		public virtual int getRowspan() {
			return this.rowspan;
		}

		/// <summary>
		/// Sets the rowspan </summary>
		public virtual void setRowspan(int _rowspan) {
			this.rowspan = _rowspan;
		}

		/// <summary>
		/// Gets the rquote </summary>
		public virtual string getRquote() {
			return this.rquote;
		}

		/// <summary>
		/// Sets the rquote </summary>
		public virtual void setRquote(string _rquote) {
			this.rquote = _rquote;
		}

		/// <summary>
		/// Gets the rspace </summary>
		public virtual int getRspace() {
			return this.rspace;
		}

		/// <summary>
		/// Sets the rspace </summary>
		public virtual void setRspace(int _rspace) {
			this.rspace = _rspace;
		}

		/// <summary>
		/// Gets the selection </summary>
		public virtual int getSelection() {
			return this.selection;
		}

		/// <summary>
		/// Sets the selection </summary>
		public virtual void setSelection(int _selection) {
			this.selection = _selection;
		}

		/// <summary>
		/// Gets the separator </summary>
		public virtual bool isSeparator() {
			return this.separator;
		}

		/// <summary>
		/// Sets the separator </summary>
		public virtual void setSeparator(bool _separator) {
			this.separator = _separator;
		}

		/// <summary>
		/// Gets the separators </summary>
		public virtual string getSeparators() {
			return this.separators;
		}

		/// <summary>
		/// Sets the separators </summary>
		public virtual void setSeparators(string _separators) {
			this.separators = _separators;
		}

		/// <summary>
		/// Gets the shift </summary>
		public virtual int getShift() {
			return this.shift;
		}

		/// <summary>
		/// Sets the shift </summary>
		public virtual void setShift(int _shift) {
			this.shift = _shift;
		}

		/// <summary>
		/// Gets the side </summary>
		public virtual string getSide() {
			return this.side;
		}

		/// <summary>
		/// Sets the side </summary>
		public virtual void setSide(string _side) {
			this.side = _side;
		}

		/// <summary>
		/// Gets the stackalign </summary>
		public virtual string getStackalign() {
			return this.stackalign;
		}

		/// <summary>
		/// Sets the stackalign </summary>
		public virtual void setStackalign(string _stackalign) {
			this.stackalign = _stackalign;
		}

		/// <summary>
		/// Gets the stretchy </summary>
		public virtual bool isStretchy() {
			return this.stretchy;
		}

		/// <summary>
		/// Sets the stretchy </summary>
		public virtual void setStretchy(bool _stretchy) {
			this.stretchy = _stretchy;
		}

		/// <summary>
		/// Gets the subscriptshift </summary>
		public virtual string getSubscriptshift() {
			return this.subscriptshift;
		}

		/// <summary>
		/// Sets the subscriptshift </summary>
		public virtual void setSubscriptshift(string _subscriptshift) {
			this.subscriptshift = _subscriptshift;
		}

		/// <summary>
		/// Gets the superscriptshift </summary>
		public virtual string getSuperscriptshift() {
			return this.superscriptshift;
		}

		/// <summary>
		/// Sets the superscriptshift </summary>
		public virtual void setSuperscriptshift(string _superscriptshift) {
			this.superscriptshift = _superscriptshift;
		}

		/// <summary>
		/// Gets the symmetric </summary>
		public virtual bool isSymmetric() {
			return this.symmetric;
		}

		/// <summary>
		/// Sets the symmetric </summary>
		public virtual void setSymmetric(bool _symmetric) {
			this.symmetric = _symmetric;
		}

		/// <summary>
		/// Gets the valign </summary>
		public virtual string getValign() {
			return this.valign;
		}

		/// <summary>
		/// Sets the valign </summary>
		public virtual void setValign(string _valign) {
			this.valign = _valign;
		}

		/// <summary>
		/// Gets the width </summary>
		public virtual string getWidth() {
			return this.width;
		}

		/// <summary>
		/// Sets the width </summary>
		public virtual void setWidth(string _width) {
			this.width = _width;
		}

		/// <summary>
		/// Gets the fractionLineCapMargin </summary>
		public virtual string getFractionLineCapMargin() {
			return this.fractionLineCapMargin;
		}

		/// <summary>
		/// Sets the fractionLineCapMargin </summary>
		public virtual void setFractionLineCapMargin(string _fractionLineCapMargin) {
			this.fractionLineCapMargin = _fractionLineCapMargin;
		}

		/// <summary>
		/// Gets the fractionSpace </summary>
		public virtual string getFractionSpace() {
			return this.fractionSpace;
		}

		/// <summary>
		/// Sets the fractionSpace </summary>
		public virtual void setFractionSpace(string _fractionSpace) {
			this.fractionSpace = _fractionSpace;
		}

		/// <summary>
		/// Gets the sqrtClosed </summary>
		public virtual bool isSqrtClosed() {
			return this.sqrtClosed;
		}

		/// <summary>
		/// Sets the sqrtClosed </summary>
		public virtual void setSqrtClosed(bool _sqrtClosed) {
			this.sqrtClosed = _sqrtClosed;
		}

		/// <summary>
		/// Gets the sqrtClosedLength </summary>
		public virtual string getSqrtClosedLength() {
			return this.sqrtClosedLength;
		}

		/// <summary>
		/// Sets the sqrtClosedLength </summary>
		public virtual void setSqrtClosedLength(string _sqrtClosedLength) {
			this.sqrtClosedLength = _sqrtClosedLength;
		}

		/// <summary>
		/// Gets the subscriptPostion </summary>
		public virtual string getSubscriptPostion() {
			// Overridden in AdobeSettings, where it returns 33% from the hiding field.
			return this.subscriptPostion;
		}

		/// <summary>
		/// Sets the subscriptPostion </summary>
		public virtual void setSubscriptPostion(string _subscriptPostion) {
			this.subscriptPostion = _subscriptPostion;
		}

		/// <summary>
		/// Gets the superscriptPostion </summary>
		public virtual string getSuperscriptPostion() {
			// Overridden in AdobeSettings, where it returns 33% from the hiding field.
			return this.superscriptPostion;
		}

		/// <summary>
		/// Sets the superscriptPostion </summary>
		public virtual void setSuperscriptPostion(string _superscriptPostion) {
			this.superscriptPostion = _superscriptPostion;
		}

		/// <summary>
		/// Gets the overSpace </summary>
		public virtual string getOverSpace() {
			return this.overSpace;
		}

		/// <summary>
		/// Sets the overSpace </summary>
		public virtual void setOverSpace(string _overSpace) {
			this.overSpace = _overSpace;
		}

		/// <summary>
		/// Gets the underSpace </summary>
		public virtual string getUnderSpace() {
			return this.underSpace;
		}

		/// <summary>
		/// Sets the underSpace </summary>
		public virtual void setUnderSpace(string _underSpace) {
			this.underSpace = _underSpace;
		}

		/// <summary>
		/// Gets the largeOpMultiplier </summary>
		public virtual string getLargeOpMultiplier() {
			return this.largeOpMultiplier;
		}

		/// <summary>
		/// Sets the largeOpMultiplier </summary>
		public virtual void setLargeOpMultiplier(string _largeOpMultiplier) {
			this.largeOpMultiplier = _largeOpMultiplier;
		}

		/// <summary>
		/// Gets the mrowspacing </summary>
		public virtual string getMrowspacing() {
			return this.mrowspacing;
		}

		/// <summary>
		/// Sets the mrowspacing </summary>
		public virtual void setMrowspacing(string _mrowspacing) {
			this.mrowspacing = _mrowspacing;
		}

		/// <summary>
		/// Gets the mscriptsizemultiplier </summary>
		public virtual double getMscriptsizemultiplier() {
			// AdobeSettings does not override this, so its 0.5 is shared by both settings classes.
			return this.mscriptsizemultiplier;
		}

		/// <summary>
		/// Sets the mscriptsizemultiplier </summary>
		public virtual void setMscriptsizemultiplier(double _mscriptsizemultiplier) {
			this.mscriptsizemultiplier = _mscriptsizemultiplier;
		}

		/// <summary>
		/// Gets the carrythickness </summary>
		public virtual string getCarrythickness() {
			return this.carrythickness;
		}

		/// <summary>
		/// Sets the carrythickness </summary>
		public virtual void setCarrythickness(string _carrythickness) {
			this.carrythickness = _carrythickness;
		}

		/// <summary>
		/// Gets the enclosethickness </summary>
		public virtual string getEnclosethickness() {
			return this.enclosethickness;
		}

		/// <summary>
		/// Sets the enclosethickness </summary>
		public virtual void setEnclosethickness(string _enclosethickness) {
			this.enclosethickness = _enclosethickness;
		}

		/// <summary>
		/// Gets the enclosespace </summary>
		public virtual string getEnclosespace() {
			return this.enclosespace;
		}

		/// <summary>
		/// Sets the enclosespace </summary>
		public virtual void setEnclosespace(string _enclosespace) {
			this.enclosespace = _enclosespace;
		}

		/// <summary>
		/// Gets the encloserounded </summary>
		public virtual string getEncloserounded() {
			return this.encloserounded;
		}

		/// <summary>
		/// Sets the encloserounded </summary>
		public virtual void setEncloserounded(string _encloserounded) {
			this.encloserounded = _encloserounded;
		}

		/// <summary>
		/// Gets the labelspacing </summary>
		public virtual string getLabelspacing() {
			return this.labelspacing;
		}

		/// <summary>
		/// Sets the labelspacing </summary>
		public virtual void setLabelspacing(string _labelspacing) {
			this.labelspacing = _labelspacing;
		}

		/// <summary>
		/// Gets the columnlinesthickness </summary>
		public virtual string getColumnlinesthickness() {
			return this.columnlinesthickness;
		}

		/// <summary>
		/// Sets the columnlinesthickness </summary>
		public virtual void setColumnlinesthickness(string _columnlinesthickness) {
			this.columnlinesthickness = _columnlinesthickness;
		}

		/// <summary>
		/// Gets the rowlinesthickness </summary>
		public virtual string getRowlinesthickness() {
			return this.rowlinesthickness;
		}

		/// <summary>
		/// Sets the rowlinesthickness </summary>
		public virtual void setRowlinesthickness(string _rowlinesthickness) {
			this.rowlinesthickness = _rowlinesthickness;
		}

		/// <summary>
		/// Gets the framelinesthickness </summary>
		public virtual string getFramelinesthickness() {
			return this.framelinesthickness;
		}

		/// <summary>
		/// Sets the framelinesthickness </summary>
		public virtual void setFramelinesthickness(string _framelinesthickness) {
			this.framelinesthickness = _framelinesthickness;
		}

	}

}
