/*
 * Holds presentation attributes named after MathML ones, mostly as raw strings, plus one double, a
 * zero-character string and four drawing flags, each behind a virtual getter and setter. Nothing
 * is parsed or checked: every setter stores exactly what it receives and the matching getter
 * returns it. getCopy builds a second object from the current field values, so one set of
 * attributes can be changed without touching the other.
 */
namespace quaberia.common.mathml.beans
{

	/// <summary>
	/// Every string field except zeroChar starts as null, so a null from one of those getters means
	/// its setter was never called or was called with null.
	/// </summary>
	public class StyleBeanAttributes
	{

		/// <summary>
		/// Kept as text, so a signed value such as "+1" and a plain "2" are both stored as written;
		/// any arithmetic on the level is left to the caller.
		/// </summary>
		private string scriptlevel;
		private string displaystyle;
		/// <summary>
		/// The only numeric attribute. Its starting 0.0 cannot be told apart from an explicit
		/// setScriptsizemultiplier(0.0), unlike the string fields, whose unset state is null.
		/// </summary>
		private double scriptsizemultiplier = 0.0;
		private string scriptminsize;
		private string infixlinebreakstyle;
		private string decimalpoint;
		private string accent;
		private string accentunder;
		private string align;
		private string alignmentscope;
		private string bevelled;
		private string charalign;
		private string charspacing;
		private string close;
		private string columnalign;
		private string columnlines;
		private string columnspacing;
		private string columnspan;
		private string columnwidth;
		private string crossout;
		private string carrythickness;
		private string denomalign;
		private string depth;
		private string dir;
		private string edge;
		private string equalcolumns;
		private string equalrows;
		private string fence;
		private string form;
		private string frame;
		private string framespacing;
		private string groupalign;
		private string height;
		private string indentalign;
		private string indentalignfirst;
		private string indentalignlast;
		private string indentshift;
		private string indentshiftfirst;
		private string indentshiftlast;
		private string indenttarget;
		private string largeop;
		private string leftoverhang;
		/// <summary>
		/// Read and written through getLength and setLength, not through accessors that repeat the
		/// field name.
		/// </summary>
		private string lineLength;
		private string linebreak;
		private string linebreakmultchar;
		private string linebreakstyle;
		private string lineleading;
		private string linethickness;
		private string location;
		private string longdivstyle;
		private string lquote;
		private string lspace;
		private string maxsize;
		private string minlabelspacing;
		private string minsize;
		private string movablelimits;
		private string mslinethickness;
		private string notation;
		private string numalign;
		private string open;
		private string position;
		private string rightoverhang;
		private string rowalign;
		private string rowlines;
		private string rowspacing;
		private string rowspan;
		private string rquote;
		private string rspace;
		private string selection;
		private string separator;
		private string separators;
		private string shift;
		private string side;
		private string stackalign;
		private string stretchy;
		private string subscriptshift;
		private string superscriptshift;
		private string symmetric;
		private string valign;
		private string voffset;
		private string width;
		private string enclosethickness;
		private string enclosespace;
		private string encloserounded;

		/// <summary>
		/// The only string field with a non-null start value, so getZeroChar returns "0" on a new
		/// object.
		/// </summary>
		private string zeroChar = "0";

		/// <summary>
		/// The four flags start false and are read through is-prefixed getters rather than
		/// get-prefixed ones.
		/// </summary>
		private bool drawBaseline = false;
		private bool drawAxisline = false;
		private bool drawSuperscriptline = false;
		private bool drawMaxwidthline = false;

		/// <summary>
		/// Builds a second attribute object. Strings are immutable, so sharing the references is
		/// enough. Only the fields assigned below are carried over. Every other field of the new
		/// object, including zeroChar, the draw flags and encloserounded, keeps its
		/// initializer.
		/// </summary>
		public StyleBeanAttributes getCopy()
		{
			// The new object is always the base type, even when getCopy runs on a subclass, so
			// extra state held by a subclass does not reach the copy.
			StyleBeanAttributes s = new StyleBeanAttributes();
			// Fields are read directly rather than through the virtual getters, so a subclass that
			// overrides getScriptlevel does not change what is copied.
			s.scriptlevel = this.scriptlevel;
			s.displaystyle = this.displaystyle;
			// The double is copied by value; a later setScriptsizemultiplier on either object
			// leaves the other unchanged.
			s.scriptsizemultiplier = this.scriptsizemultiplier;
			s.scriptminsize = this.scriptminsize;
			s.infixlinebreakstyle = this.infixlinebreakstyle;
			s.decimalpoint = this.decimalpoint;
			s.accent = this.accent;
			s.accentunder = this.accentunder;
			s.align = this.align;
			s.alignmentscope = this.alignmentscope;
			s.bevelled = this.bevelled;
			s.charalign = this.charalign;
			s.charspacing = this.charspacing;
			s.close = this.close;
			s.columnalign = this.columnalign;
			s.columnlines = this.columnlines;
			s.columnspacing = this.columnspacing;
			s.columnspan = this.columnspan;
			s.columnwidth = this.columnwidth;
			s.crossout = this.crossout;
			s.carrythickness = this.carrythickness;
			s.denomalign = this.denomalign;
			s.depth = this.depth;
			s.dir = this.dir;
			s.edge = this.edge;
			s.equalcolumns = this.equalcolumns;
			s.equalrows = this.equalrows;
			s.fence = this.fence;
			s.form = this.form;
			s.frame = this.frame;
			s.framespacing = this.framespacing;
			s.groupalign = this.groupalign;
			s.height = this.height;
			s.indentalign = this.indentalign;
			s.indentalignfirst = this.indentalignfirst;
			s.indentalignlast = this.indentalignlast;
			s.indentshift = this.indentshift;
			s.indentshiftfirst = this.indentshiftfirst;
			s.indentshiftlast = this.indentshiftlast;
			s.indenttarget = this.indenttarget;
			s.largeop = this.largeop;
			s.leftoverhang = this.leftoverhang;
			// lineLength is copied like the other strings, so getLength on the copy matches the
			// source.
			s.lineLength = this.lineLength;
			s.linebreak = this.linebreak;
			s.linebreakmultchar = this.linebreakmultchar;
			s.linebreakstyle = this.linebreakstyle;
			s.lineleading = this.lineleading;
			s.linethickness = this.linethickness;
			s.location = this.location;
			s.longdivstyle = this.longdivstyle;
			s.lquote = this.lquote;
			s.lspace = this.lspace;
			s.maxsize = this.maxsize;
			s.minlabelspacing = this.minlabelspacing;
			s.minsize = this.minsize;
			s.movablelimits = this.movablelimits;
			s.mslinethickness = this.mslinethickness;
			s.notation = this.notation;
			s.numalign = this.numalign;
			s.open = this.open;
			s.position = this.position;
			s.rightoverhang = this.rightoverhang;
			s.rowalign = this.rowalign;
			s.rowlines = this.rowlines;
			s.rowspacing = this.rowspacing;
			s.rowspan = this.rowspan;
			s.rquote = this.rquote;
			s.rspace = this.rspace;
			s.selection = this.selection;
			s.separator = this.separator;
			s.separators = this.separators;
			s.shift = this.shift;
			s.side = this.side;
			s.stackalign = this.stackalign;
			s.stretchy = this.stretchy;
			s.subscriptshift = this.subscriptshift;
			s.superscriptshift = this.superscriptshift;
			s.symmetric = this.symmetric;
			s.valign = this.valign;
			s.voffset = this.voffset;
			s.width = this.width;
			s.enclosethickness = this.enclosethickness;
			// Worked case: after setZeroChar("o") and setDrawBaseline(true) on the source, the
			// copy still returns "0" from getZeroChar and false from isDrawBaseline.
			s.enclosespace = this.enclosespace;

			// Later setter calls on either object replace a reference only inside that object, so
			// the source and the copy change independently from here on.
			return s;
		}

		/// <summary>
		/// Returns whatever was last passed to setScriptlevel, or null before any call; no default
		/// level is substituted.
		/// </summary>
		public virtual string getScriptlevel()
		{
			return scriptlevel;
		}

		/// <summary>
		/// No validation: null, an empty string or any level text is stored as given.
		/// </summary>
		public virtual void setScriptlevel(string _scriptlevel)
		{
			this.scriptlevel = _scriptlevel;
		}

		public virtual string getDisplaystyle()
		{
			return displaystyle;
		}

		public virtual void setDisplaystyle(string _displaystyle)
		{
			this.displaystyle = _displaystyle;
		}

		/// <summary>
		/// Returns 0.0 until a value has been set.
		/// </summary>
		public virtual double getScriptsizemultiplier()
		{
			return scriptsizemultiplier;
		}

		/// <summary>
		/// Any double is accepted, including negative values, zero and NaN.
		/// </summary>
		public virtual void setScriptsizemultiplier(double _scriptsizemultiplier)
		{
			this.scriptsizemultiplier = _scriptsizemultiplier;
		}

		public virtual string getScriptminsize()
		{
			return scriptminsize;
		}

		public virtual void setScriptminsize(string _scriptminsize)
		{
			this.scriptminsize = _scriptminsize;
		}

		public virtual string getInfixlinebreakstyle()
		{
			return infixlinebreakstyle;
		}

		public virtual void setInfixlinebreakstyle(string _infixlinebreakstyle)
		{
			this.infixlinebreakstyle = _infixlinebreakstyle;
		}

		public virtual string getDecimalpoint()
		{
			return decimalpoint;
		}

		public virtual void setDecimalpoint(string _decimalpoint)
		{
			this.decimalpoint = _decimalpoint;
		}

		public virtual string getAccent()
		{
			return accent;
		}

		public virtual void setAccent(string _accent)
		{
			this.accent = _accent;
		}

		public virtual string getAccentunder()
		{
			return accentunder;
		}

		public virtual void setAccentunder(string _accentunder)
		{
			this.accentunder = _accentunder;
		}

		public virtual string getAlign()
		{
			return align;
		}

		public virtual void setAlign(string _align)
		{
			this.align = _align;
		}

		public virtual string getAlignmentscope()
		{
			return alignmentscope;
		}

		public virtual void setAlignmentscope(string _alignmentscope)
		{
			this.alignmentscope = _alignmentscope;
		}

		public virtual string getBevelled()
		{
			return bevelled;
		}

		public virtual void setBevelled(string _bevelled)
		{
			this.bevelled = _bevelled;
		}

		public virtual string getCharalign()
		{
			return charalign;
		}

		public virtual void setCharalign(string _charalign)
		{
			this.charalign = _charalign;
		}

		public virtual string getCharspacing()
		{
			return charspacing;
		}

		public virtual void setCharspacing(string _charspacing)
		{
			this.charspacing = _charspacing;
		}

		public virtual string getClose()
		{
			return close;
		}

		public virtual void setClose(string _close)
		{
			this.close = _close;
		}

		/// <summary>
		/// A list of per-column values stays one string; nothing in this class splits it into
		/// columns.
		/// </summary>
		public virtual string getColumnalign()
		{
			return columnalign;
		}

		public virtual void setColumnalign(string _columnalign)
		{
			this.columnalign = _columnalign;
		}

		public virtual string getColumnlines()
		{
			return columnlines;
		}

		public virtual void setColumnlines(string _columnlines)
		{
			this.columnlines = _columnlines;
		}

		public virtual string getColumnspacing()
		{
			return columnspacing;
		}

		public virtual void setColumnspacing(string _columnspacing)
		{
			this.columnspacing = _columnspacing;
		}

		public virtual string getColumnspan()
		{
			return columnspan;
		}

		public virtual void setColumnspan(string _columnspan)
		{
			this.columnspan = _columnspan;
		}

		public virtual string getColumnwidth()
		{
			return columnwidth;
		}

		public virtual void setColumnwidth(string _columnwidth)
		{
			this.columnwidth = _columnwidth;
		}

		public virtual string getCrossout()
		{
			return crossout;
		}

		public virtual void setCrossout(string _crossout)
		{
			this.crossout = _crossout;
		}

		public virtual string getDenomalign()
		{
			return denomalign;
		}

		public virtual void setDenomalign(string _denomalign)
		{
			this.denomalign = _denomalign;
		}

		public virtual string getDepth()
		{
			return depth;
		}

		public virtual void setDepth(string _depth)
		{
			this.depth = _depth;
		}

		public virtual string getDir()
		{
			return dir;
		}

		public virtual void setDir(string _dir)
		{
			this.dir = _dir;
		}

		public virtual string getEdge()
		{
			return edge;
		}

		public virtual void setEdge(string _edge)
		{
			this.edge = _edge;
		}

		public virtual string getEqualcolumns()
		{
			return equalcolumns;
		}

		public virtual void setEqualcolumns(string _equalcolumns)
		{
			this.equalcolumns = _equalcolumns;
		}

		public virtual string getEqualrows()
		{
			return equalrows;
		}

		public virtual void setEqualrows(string _equalrows)
		{
			this.equalrows = _equalrows;
		}

		public virtual string getFence()
		{
			return fence;
		}

		public virtual void setFence(string _fence)
		{
			this.fence = _fence;
		}

		public virtual string getForm()
		{
			return form;
		}

		public virtual void setForm(string _form)
		{
			this.form = _form;
		}

		public virtual string getFrame()
		{
			return frame;
		}

		public virtual void setFrame(string _frame)
		{
			this.frame = _frame;
		}

		public virtual string getFramespacing()
		{
			return framespacing;
		}

		public virtual void setFramespacing(string _framespacing)
		{
			this.framespacing = _framespacing;
		}

		public virtual string getGroupalign()
		{
			return groupalign;
		}

		public virtual void setGroupalign(string _groupalign)
		{
			this.groupalign = _groupalign;
		}

		public virtual string getHeight()
		{
			return height;
		}

		public virtual void setHeight(string _height)
		{
			this.height = _height;
		}

		public virtual string getIndentalign()
		{
			return indentalign;
		}

		public virtual void setIndentalign(string _indentalign)
		{
			this.indentalign = _indentalign;
		}

		public virtual string getIndentalignfirst()
		{
			return indentalignfirst;
		}

		public virtual void setIndentalignfirst(string _indentalignfirst)
		{
			this.indentalignfirst = _indentalignfirst;
		}

		public virtual string getIndentalignlast()
		{
			return indentalignlast;
		}

		public virtual void setIndentalignlast(string _indentalignlast)
		{
			this.indentalignlast = _indentalignlast;
		}

		public virtual string getIndentshift()
		{
			return indentshift;
		}

		public virtual void setIndentshift(string _indentshift)
		{
			this.indentshift = _indentshift;
		}

		public virtual string getIndentshiftfirst()
		{
			return indentshiftfirst;
		}

		public virtual void setIndentshiftfirst(string _indentshiftfirst)
		{
			this.indentshiftfirst = _indentshiftfirst;
		}

		public virtual string getIndentshiftlast()
		{
			return indentshiftlast;
		}

		public virtual void setIndentshiftlast(string _indentshiftlast)
		{
			this.indentshiftlast = _indentshiftlast;
		}

		public virtual string getIndenttarget()
		{
			return indenttarget;
		}

		public virtual void setIndenttarget(string _indenttarget)
		{
			this.indenttarget = _indenttarget;
		}

		/// <summary>
		/// Kept as a string rather than a bool; this class does not interpret "true" or "false".
		/// </summary>
		public virtual string getLargeop()
		{
			return largeop;
		}

		public virtual void setLargeop(string _largeop)
		{
			this.largeop = _largeop;
		}

		public virtual string getLeftoverhang()
		{
			return leftoverhang;
		}

		public virtual void setLeftoverhang(string _leftoverhang)
		{
			this.leftoverhang = _leftoverhang;
		}

		/// <summary>
		/// Backed by lineLength; there is no separate length field.
		/// </summary>
		public virtual string getLength()
		{
			return lineLength;
		}

		/// <summary>
		/// Stores into lineLength, which getCopy also carries over.
		/// </summary>
		public virtual void setLength(string _length)
		{
			this.lineLength = _length;
		}

		public virtual string getLinebreak()
		{
			return linebreak;
		}

		public virtual void setLinebreak(string _linebreak)
		{
			this.linebreak = _linebreak;
		}

		public virtual string getLinebreakmultchar()
		{
			return linebreakmultchar;
		}

		public virtual void setLinebreakmultchar(string _linebreakmultchar)
		{
			this.linebreakmultchar = _linebreakmultchar;
		}

		public virtual string getLinebreakstyle()
		{
			return linebreakstyle;
		}

		public virtual void setLinebreakstyle(string _linebreakstyle)
		{
			this.linebreakstyle = _linebreakstyle;
		}

		public virtual string getLineleading()
		{
			return lineleading;
		}

		public virtual void setLineleading(string _lineleading)
		{
			this.lineleading = _lineleading;
		}

		public virtual string getLinethickness()
		{
			return linethickness;
		}

		public virtual void setLinethickness(string _linethickness)
		{
			this.linethickness = _linethickness;
		}

		public virtual string getLocation()
		{
			return location;
		}

		public virtual void setLocation(string _location)
		{
			this.location = _location;
		}

		public virtual string getLongdivstyle()
		{
			return longdivstyle;
		}

		public virtual void setLongdivstyle(string _longdivstyle)
		{
			this.longdivstyle = _longdivstyle;
		}

		public virtual string getLquote()
		{
			return lquote;
		}

		public virtual void setLquote(string _lquote)
		{
			this.lquote = _lquote;
		}

		public virtual string getLspace()
		{
			return lspace;
		}

		public virtual void setLspace(string _lspace)
		{
			this.lspace = _lspace;
		}

		public virtual string getMaxsize()
		{
			return maxsize;
		}

		public virtual void setMaxsize(string _maxsize)
		{
			this.maxsize = _maxsize;
		}

		public virtual string getMinlabelspacing()
		{
			return minlabelspacing;
		}

		public virtual void setMinlabelspacing(string _minlabelspacing)
		{
			this.minlabelspacing = _minlabelspacing;
		}

		public virtual string getMinsize()
		{
			return minsize;
		}

		public virtual void setMinsize(string _minsize)
		{
			this.minsize = _minsize;
		}

		public virtual string getMovablelimits()
		{
			return movablelimits;
		}

		public virtual void setMovablelimits(string _movablelimits)
		{
			this.movablelimits = _movablelimits;
		}

		public virtual string getMslinethickness()
		{
			return mslinethickness;
		}

		public virtual void setMslinethickness(string _mslinethickness)
		{
			this.mslinethickness = _mslinethickness;
		}

		public virtual string getNotation()
		{
			return notation;
		}

		public virtual void setNotation(string _notation)
		{
			this.notation = _notation;
		}

		public virtual string getNumalign()
		{
			return numalign;
		}

		public virtual void setNumalign(string _numalign)
		{
			this.numalign = _numalign;
		}

		public virtual string getOpen()
		{
			return open;
		}

		public virtual void setOpen(string _open)
		{
			this.open = _open;
		}

		public virtual string getPosition()
		{
			return position;
		}

		public virtual void setPosition(string _position)
		{
			this.position = _position;
		}

		public virtual string getRightoverhang()
		{
			return rightoverhang;
		}

		public virtual void setRightoverhang(string _rightoverhang)
		{
			this.rightoverhang = _rightoverhang;
		}

		public virtual string getRowalign()
		{
			return rowalign;
		}

		public virtual void setRowalign(string _rowalign)
		{
			this.rowalign = _rowalign;
		}

		public virtual string getRowlines()
		{
			return rowlines;
		}

		public virtual void setRowlines(string _rowlines)
		{
			this.rowlines = _rowlines;
		}

		/// <summary>
		/// Like the other table attributes, the whole value is held as one unsplit string.
		/// </summary>
		public virtual string getRowspacing()
		{
			return rowspacing;
		}

		public virtual void setRowspacing(string _rowspacing)
		{
			this.rowspacing = _rowspacing;
		}

		public virtual string getRowspan()
		{
			return rowspan;
		}

		public virtual void setRowspan(string _rowspan)
		{
			this.rowspan = _rowspan;
		}

		public virtual string getRquote()
		{
			return rquote;
		}

		public virtual void setRquote(string _rquote)
		{
			this.rquote = _rquote;
		}

		public virtual string getRspace()
		{
			return rspace;
		}

		public virtual void setRspace(string _rspace)
		{
			this.rspace = _rspace;
		}

		public virtual string getSelection()
		{
			return selection;
		}

		public virtual void setSelection(string _selection)
		{
			this.selection = _selection;
		}

		public virtual string getSeparator()
		{
			return separator;
		}

		public virtual void setSeparator(string _separator)
		{
			this.separator = _separator;
		}

		/// <summary>
		/// Returns the whole separators text as one string; it is not broken into single characters
		/// here.
		/// </summary>
		public virtual string getSeparators()
		{
			return separators;
		}

		public virtual void setSeparators(string _separators)
		{
			this.separators = _separators;
		}

		public virtual string getShift()
		{
			return shift;
		}

		public virtual void setShift(string _shift)
		{
			this.shift = _shift;
		}

		public virtual string getSide()
		{
			return side;
		}

		public virtual void setSide(string _side)
		{
			this.side = _side;
		}

		public virtual string getStackalign()
		{
			return stackalign;
		}

		public virtual void setStackalign(string _stackalign)
		{
			this.stackalign = _stackalign;
		}

		/// <summary>
		/// Stored as text, not as a bool; the value is neither compared with nor normalised to
		/// "true" or "false".
		/// </summary>
		public virtual string getStretchy()
		{
			return stretchy;
		}

		public virtual void setStretchy(string _stretchy)
		{
			this.stretchy = _stretchy;
		}

		public virtual string getSubscriptshift()
		{
			return subscriptshift;
		}

		public virtual void setSubscriptshift(string _subscriptshift)
		{
			this.subscriptshift = _subscriptshift;
		}

		public virtual string getSuperscriptshift()
		{
			return superscriptshift;
		}

		public virtual void setSuperscriptshift(string _superscriptshift)
		{
			this.superscriptshift = _superscriptshift;
		}

		public virtual string getSymmetric()
		{
			return symmetric;
		}

		public virtual void setSymmetric(string _symmetric)
		{
			this.symmetric = _symmetric;
		}

		public virtual string getValign()
		{
			return valign;
		}

		public virtual void setValign(string _valign)
		{
			this.valign = _valign;
		}

		public virtual string getWidth()
		{
			return width;
		}

		public virtual void setWidth(string _width)
		{
			this.width = _width;
		}

		/// <summary>
		/// False on a new object and on any object produced by getCopy, whatever the source's flag.
		/// </summary>
		public virtual bool isDrawBaseline()
		{
			return drawBaseline;
		}

		public virtual void setDrawBaseline(bool _drawBaseline)
		{
			this.drawBaseline = _drawBaseline;
		}

		public virtual bool isDrawAxisline()
		{
			return drawAxisline;
		}

		public virtual void setDrawAxisline(bool _drawAxisline)
		{
			this.drawAxisline = _drawAxisline;
		}

		public virtual bool isDrawSuperscriptline()
		{
			return drawSuperscriptline;
		}

		public virtual void setDrawSuperscriptline(bool _drawSuperscriptline)
		{
			this.drawSuperscriptline = _drawSuperscriptline;
		}

		public virtual bool isDrawMaxwidthline()
		{
			return drawMaxwidthline;
		}

		public virtual void setDrawMaxwidthline(bool _drawMaxwidthline)
		{
			this.drawMaxwidthline = _drawMaxwidthline;
		}

		/// <summary>
		/// Returns "0" until setZeroChar is called; after setZeroChar(null) it returns null,
		/// because no fallback is applied.
		/// </summary>
		public virtual string getZeroChar()
		{
			return zeroChar;
		}

		/// <summary>
		/// Stored unchecked, so an empty or multi-character string is kept as is.
		/// </summary>
		public virtual void setZeroChar(string _zeroChar)
		{
			this.zeroChar = _zeroChar;
		}

		/// <summary>
		/// Declared among the first fields and copied by getCopy, although its accessors sit near
		/// the end of the class.
		/// </summary>
		public virtual string getCarrythickness()
		{
			return carrythickness;
		}

		public virtual void setCarrythickness(string _carrythickness)
		{
			this.carrythickness = _carrythickness;
		}

		/// <summary>
		/// Copied by getCopy, as is enclosespace.
		/// </summary>
		public virtual string getEnclosethickness()
		{
			return enclosethickness;
		}

		public virtual void setEnclosethickness(string _enclosethickness)
		{
			this.enclosethickness = _enclosethickness;
		}

		public virtual string getEnclosespace()
		{
			return enclosespace;
		}

		public virtual void setEnclosespace(string _enclosespace)
		{
			this.enclosespace = _enclosespace;
		}

		/// <summary>
		/// Copied by getCopy along with the other string attributes.
		/// </summary>
		public virtual string getVoffset()
		{
			return voffset;
		}

		public virtual void setVoffset(string _voffset)
		{
			this.voffset = _voffset;
		}

		/// <summary>
		/// On an object made by getCopy this returns null, regardless of the source's value.
		/// </summary>
		public virtual string getEncloserounded()
		{
			return encloserounded;
		}

		/// <summary>
		/// Stored as text, not parsed into a boolean or number.
		/// </summary>
		public virtual void setEncloserounded(string _encloserounded)
		{
			this.encloserounded = _encloserounded;
		}
	}

}
