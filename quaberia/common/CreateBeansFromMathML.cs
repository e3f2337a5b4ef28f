/*
 * Turns a MathML string into a tree of beans: the static entry points create a one-off instance,
 * which parses the text and walks the XML recursively through loadNode. loadNode picks a loader by
 * the lowercased tag, the loader creates the bean and reads its element-specific attributes, and
 * loadNode then applies the attributes every element shares and recurses into the children in
 * document order. The mutable field currentDefStyle acts as an inherited scope of defaults: only
 * math and mstyle replace it with an extended copy, and loadNode restores the previous one after
 * that element's subtree, so values flow to descendants but not to siblings. Most loaders resolve
 * a property from the element's non-empty attribute, then from that scope, then sometimes from the
 * settings object or a literal. The returned tree always has a MathBean on top, with one added as
 * a wrapper when the root is not math. Static helpers at the end build operator, text and token
 * beans directly, outside the XML path.
 */
using System;

using quaberia.implspec;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.common.mathml;

namespace quaberia.common
{
/*
 * Creates Beans from MathML
 * by converting the mathml (string) to XML and loads all nodes via recursion.
 */
public class CreateBeansFromMathML
{
	/// <summary>
	/// The inherited default scope. loadMath and loadMStyle are the only callers of
	/// getDefaultSettings and replace this field with the extended copy it returns. loadNode hands
	/// the current value to each new bean and puts the previous value back once that node's subtree
	/// is done. The node loaders read it whenever an element lacks its own attribute.
	/// </summary>
	private StyleBeanAttributes currentDefStyle;
	/// <summary>
	/// Supplies the last fallbacks used when neither the element nor the inherited scope gives a
	/// value, such as table spacing, fraction line thickness and script positions. It is set once
	/// in the constructor and read throughout.
	/// </summary>
	private MathMLSettings settings;
	/// <summary>
	/// Created per instance, so the generated ids handed to beans without an id attribute are
	/// counted separately for each conversion started by createBeanStructureStyle.
	/// </summary>
	private IdManager idManager;
	
	/// <summary>
	/// Builds a MathMLStyle filled from the settings and delegates; callers that need their own
	/// root style call createBeanStructureStyle directly instead.
	/// </summary>
	public static BaseBean createBeanStructure(string mathml, MathMLSettings _settings)
	{
		// setDefaultValues fills the root style from the same settings object that the loaders use
		// for their fallbacks.
		MathMLStyle style = new MathMLStyle();
		style.setDefaultValues(_settings);
		
		return createBeanStructureStyle(mathml, _settings, style);
	}
	
	/*
	 * Creates a MathBean from MathML
	 */
	public static BaseBean createBeanStructureStyle(string mathml, MathMLSettings _settings, MathMLStyle style)
	{
		// A fresh instance per call means currentDefStyle and the id counter start over; this
		// instance is used for this one string only.
		CreateBeansFromMathML beansFromMathML = new CreateBeansFromMathML(_settings);
		// Null comes back when the root tag is not one loadNode recognises, or when the root is a
		// text node whose converted text is empty.
		BaseBean b = beansFromMathML.createBeans(mathml);
		if (b == null)
		{
			// An unknown root drops its subtree like any unknown element, leaving an empty math root.
			b = new MathBean(null);
			((MathMLBean)b).setCurrentDefStyle(new StyleBeanAttributes());
		}
		
		// The cast relies on every loader producing a MathMLBean; loadNode already performs the
		// same cast on each bean, so a bean of another type would have failed there first.
		MathMLBean bean = (MathMLBean)b;
		// A math or mathml root yields a MathBean from loadMath and takes the caller's style
		// directly; any other recognised root, such as a bare mrow or mfrac, is wrapped below.
		if(bean is MathBean)
		{
			bean.copyParentStyle(style);
			return bean;
		}
		else
		{
			MathMLBean base_ = bean;
			//needed for global scope of mathsize
			//mathsize at a nonexsitent mstyle element is passed by a MathBean element
			MathBean mathbean=new MathBean(null);
			// The wrapper borrows the wrapped root's default style, so a wrapper around a root
			// <mstyle scriptlevel="1"> carries that mstyle's scope rather than an empty one.
			mathbean.setCurrentDefStyle(base_.getCurrentDefStyle());
			// The wrapped root was built with a null parent by createFromXML; only this addChild
			// call places it under the wrapper.
			mathbean.addChild(bean);
			// In both branches copyParentStyle runs only after the whole tree has been built and
			// attached to the MathBean.
			mathbean.copyParentStyle(style);
			return mathbean;
		}
	}

	/*
	 * Creates the Beans from MathML
	 */
	public CreateBeansFromMathML (MathMLSettings _settings)
	{
		// Only stores the settings and starts a new id sequence; parsing happens in createBeans,
		// which is reached through the static entry points.
		settings = _settings;
		idManager = new IdManager();
	}

	/*
	 * Creates the Beans from MathML
	 */
	private BaseBean createBeans(string mathml)
	{
		// The comment delimiters are handed to StringUtil.deleteText on the raw string before
		// XMLUtils.parse runs, so comment handling happens at text level rather than among parsed
		// nodes.
		mathml = StringUtil.deleteText(mathml, "<!--", "-->");
		// The parsed node itself is passed to loadNode as the root, so its local name decides the
		// root bean type.
		return createFromXML(XMLUtils.parse(mathml));
	}

	/*
	 * Creates XML from MathML and creates the BeanStructure
	 */
	private BaseBean createFromXML(XML mathml)
	{
		// Starts the traversal from an empty StyleBeanAttributes. Elements outside any math or
		// mstyle read this scope, which has not been through getDefaultSettings, so
		// settings-backed values such as lquote, rquote and dir are not filled in it.
		currentDefStyle = new StyleBeanAttributes();
		// The root gets a null parent; createBeanStructureStyle attaches it under a MathBean when
		// needed.
		BaseBean b = loadNode(mathml ,null);
		return b;
	}

	/*
	 * Loads the next node
	 */
	private BaseBean loadNode(XML node, BaseBean parentBean)
	{
		BaseBean result = null;
		// Saved before the loader runs because loadMath and loadMStyle overwrite currentDefStyle;
		// restoring it after the children are loaded limits a new scope to that element and its
		// descendants.
		StyleBeanAttributes savedDefStyle = currentDefStyle;

		string nodeTag = node.localName();

		//empty XML Node -> create TextBean
		if (nodeTag == null)
		{
			// loadText returns null for empty text, which ends the method early below; none of the
			// other loaders returns null.
			result = loadText(node, parentBean);
		}
		else
		{
			// Tag matching is case-insensitive, so <MFrac> and <mfrac> both reach loadMfrac.
			// ToLower without a culture argument uses the current culture's casing rules.
			nodeTag = nodeTag.ToLower();

			// semantics is built as a plain row, so its children are loaded as ordinary row
			// content; annotation and annotation-xml are not in this list, so they fall to the
			// unknown branch and are dropped.
			if (nodeTag.Equals("mrow") || nodeTag.Equals("semantics"))
			{
				result = loadMrow(node, parentBean);
			}
			else if (nodeTag.Equals("math") || nodeTag.Equals("mathml"))
			{
				// mathml is accepted as an alias of math and opens a new scope the same way.
				result = loadMath(node, parentBean);
			}
			else if (nodeTag.Equals("mstyle"))
			{
				result = loadMStyle(node, parentBean);
			}
			else if (nodeTag.Equals("mglyph"))
			{
				result = loadMglyph(node, parentBean);
			}
			else if (nodeTag.Equals("mi"))
			{
				result = loadMi(node, parentBean);
			}
			else if (nodeTag.Equals("mn"))
			{
				result = loadMn(node, parentBean);
			}
			else if (nodeTag.Equals("mo"))
			{
				result = loadMo(node, parentBean);
			}
			else if (nodeTag.Equals("mtext"))
			{
				result = loadMtext(node, parentBean);
			}
			else if (nodeTag.Equals("mspace"))
			{
				result = loadMSpace(node, parentBean);
			}
			else if (nodeTag.Equals("ms"))
			{
				result = loadMs(node, parentBean);
			}
			else if (nodeTag.Equals("mfrac"))
			{
				result = loadMfrac(node, parentBean);
			}
			else if (nodeTag.Equals("msqrt"))
			{
				result = loadMSqrt(node, parentBean);
			}
			else if (nodeTag.Equals("mroot"))
			{
				result = loadMRoot(node, parentBean);
			}
			else if (nodeTag.Equals("merror"))
			{
				result = loadMError(node, parentBean);
			}
			else if (nodeTag.Equals("mpadded"))
			{
				result = loadMPadded(node, parentBean);
			}
			else if (nodeTag.Equals("mphantom"))
			{
				result = loadMPhantom(node, parentBean);
			}
			else if (nodeTag.Equals("mfenced"))
			{
				result = loadMfenced(node, parentBean);
			}
			else if (nodeTag.Equals("menclose"))
			{
				result = loadMenclose(node, parentBean);
			}
			else if (nodeTag.Equals("msub"))
			{
				result = loadMSub(node, parentBean);
			}
			else if (nodeTag.Equals("msup"))
			{
				result = loadMSup(node, parentBean);
			}
			else if (nodeTag.Equals("msubsup"))
			{
				result = loadMSubSup(node, parentBean);
			}
			else if (nodeTag.Equals("munder"))
			{
				result = loadMUnder(node, parentBean);
			}
			else if (nodeTag.Equals("mover"))
			{
				result = loadMOver(node, parentBean);
			}
			else if (nodeTag.Equals("munderover"))
			{
				result = loadMUnderOver(node, parentBean);
			}
			else if (nodeTag.Equals("mmultiscripts"))
			{
				result = loadMMultiscript(node, parentBean);
			}
			else if (nodeTag.Equals("mprescripts"))
			{
				// mprescripts and none read no attributes of their own, so their beans are created
				// directly; they still go through the shared attribute loading and the child loop
				// below.
				result = new PrescriptBean(parentBean);
			}
			else if (nodeTag.Equals("mtable"))
			{
				result = loadMTable(node, parentBean);
			}
			else if (nodeTag.Equals("mlabeledtr"))
			{
				result = loadMlabeledtr(node, parentBean);
			}
			else if (nodeTag.Equals("mtr"))
			{
				result = loadMTr(node, parentBean);
			}
			else if (nodeTag.Equals("mtd"))
			{
				result = loadMTd(node, parentBean);
			}
			else if (nodeTag.Equals("maligngroup"))
			{
				result = loadMaligngroup(node, parentBean);
			}
			else if (nodeTag.Equals("malignmark"))
			{
				result = loadMalignmark(node, parentBean);
			}
			else if (nodeTag.Equals("mstack"))
			{
				result = loadMStack(node, parentBean);
			}
			else if (nodeTag.Equals("mlongdiv"))
			{
				result = loadMLongdiv(node, parentBean);
			}
			else if (nodeTag.Equals("msgroup"))
			{
				result = loadMSGroup(node, parentBean);
			}
			else if (nodeTag.Equals("msrow"))
			{
				result = loadMSRow(node, parentBean);
			}
			else if (nodeTag.Equals("mscarries"))
			{
				result = loadMSCarries(node, parentBean);
			}
			else if (nodeTag.Equals("mscarry"))
			{
				result = loadMSCarry(node, parentBean);
			}
			else if (nodeTag.Equals("msline"))
			{
				result = loadMSLine(node, parentBean);
			}
			else if (nodeTag.Equals("none"))
			{
				result = new NoneBean(parentBean);
			}
			// widely ignored
			else if (nodeTag.Equals("maction"))
			{
				// ActionBean only records actiontype and selection; every child branch is still
				// built by the child loop below.
				result = loadMaction(node, parentBean);
			}
			else
			{
				//Unknown Node
				return null;
			}
		}

		// Only loadText can produce null here. An unknown tag already returned above; neither case
		// changed currentDefStyle, so skipping the restore leaves the scope as it was.
		if (result == null)
			return null;

		// Every loader's bean must be a MathMLBean; otherwise this cast throws
		// InvalidCastException.
		MathMLBean mathbean = (MathMLBean) result;
		
		// Runs after the loader, so a math or mstyle bean receives the new scope its loader just
		// installed, while other elements receive the scope of their nearest math or mstyle
		// ancestor.
		mathbean.setCurrentDefStyle(currentDefStyle);
		// Shared attributes are applied after the type-specific loader, so calls such as
		// setAttribute("mathcolor") come after anything the loader set, for example the error
		// colour from loadMError.
		loadAttributes(node, result);

		// Children are loaded while currentDefStyle still holds this node's scope, which is how
		// mstyle values reach its descendants.
		this.addChildren(node, result);
		// Restoring here keeps a scope from leaking to later siblings: in <mrow><mstyle
		// stretchy="false"/><mo>(</mo></mrow> the mo reads the mrow's scope, not the mstyle's.
		currentDefStyle = savedDefStyle;

		return result;
	}

	/*
	 * Actualizes the default Style
	 * Real Default values are set in the Bean itself
	 */
	private StyleBeanAttributes getDefaultSettings(XML node)
	{
		// Changes go to the object returned by getCopy, not to the current scope, which loadNode
		// still holds as the value to restore once this element is done.
		StyleBeanAttributes tmpDefStyle = currentDefStyle.getCopy();
		// Each attribute counts only when non-empty, so scriptlevel="" is treated as absent and
		// the value copied from the enclosing scope stays. Every test here reads .Length directly,
		// so XML.attribute must return a non-null string for a missing attribute.
		if (node.attribute("scriptlevel").Length > 0)
		{
			tmpDefStyle.setScriptlevel(node.attribute("scriptlevel"));
		}
		if (node.attribute("displaystyle").Length > 0)
		{
			tmpDefStyle.setDisplaystyle(node.attribute("displaystyle"));
		}
		if (node.attribute("scriptsizemultiplier").Length > 0)
		{
			// Unlike most entries, scriptsizemultiplier does not inherit: when absent it is reset
			// to the settings value, so an inner mstyle without it drops an outer mstyle's
			// multiplier. A present value is parsed by getDoubleValue with 0.7071 as its second
			// argument.
			tmpDefStyle.setScriptsizemultiplier(QuabeRiaTransform.getDoubleValue(node.attribute("scriptsizemultiplier"), 0.7071));
		}
		else
		{
			tmpDefStyle.setScriptsizemultiplier((double) settings.getScriptsizemultiplier());
		}
		if (node.attribute("scriptminsize").Length > 0)
		{
			tmpDefStyle.setScriptminsize(node.attribute("scriptminsize"));
		}
		else
		{
			// scriptminsize follows the same reset rule; the settings value becomes a string by
			// concatenation with an empty string.
			tmpDefStyle.setScriptminsize("" + settings.getScriptminsize());
		}
		if (node.attribute("infixlinebreakstyle").Length > 0)
		{
			tmpDefStyle.setInfixlinebreakstyle(node.attribute("infixlinebreakstyle"));
		}
		if (node.attribute("decimalpoint").Length > 0)
		{
			// decimalpoint also resets to settings when absent, and both branches pass the value
			// through DictionaryMathML.convertToChars, so the scope holds the converted form in
			// either case.
			tmpDefStyle.setDecimalpoint(DictionaryMathML.convertToChars(node.attribute("decimalpoint")));
		}
		else
		{
			tmpDefStyle.setDecimalpoint(DictionaryMathML.convertToChars(settings.getDecimalpoint()));
		}
		if (node.attribute("accent").Length > 0)
		{
			tmpDefStyle.setAccent(node.attribute("accent"));
		}
		if (node.attribute("accentunder").Length > 0)
		{
			tmpDefStyle.setAccentunder(node.attribute("accentunder"));
		}
		if (node.attribute("align").Length > 0)
		{
			tmpDefStyle.setAlign(node.attribute("align"));
		}
		if (node.attribute("alignmentscope").Length > 0)
		{
			tmpDefStyle.setAlignmentscope(node.attribute("alignmentscope"));
		}
		if (node.attribute("bevelled").Length > 0)
		{
			tmpDefStyle.setBevelled(node.attribute("bevelled"));
		}
		if (node.attribute("charalign").Length > 0)
		{
			tmpDefStyle.setCharalign(node.attribute("charalign"));
		}
		if (node.attribute("charspacing").Length > 0)
		{
			tmpDefStyle.setCharspacing(node.attribute("charspacing"));
		}
		if (node.attribute("close").Length > 0)
		{
			tmpDefStyle.setClose(node.attribute("close"));
		}
		if (node.attribute("columnalign").Length > 0)
		{
			tmpDefStyle.setColumnalign(node.attribute("columnalign"));
		}
		if (node.attribute("columnlines").Length > 0)
		{
			tmpDefStyle.setColumnlines(node.attribute("columnlines"));
		}
		if (node.attribute("columnspacing").Length > 0)
		{
			tmpDefStyle.setColumnspacing(node.attribute("columnspacing"));
		}
		if (node.attribute("columnspan").Length > 0)
		{
			tmpDefStyle.setColumnspan(node.attribute("columnspan"));
		}
		if (node.attribute("columnwidth").Length > 0)
		{
			tmpDefStyle.setColumnwidth(node.attribute("columnwidth"));
		}
		if (node.attribute("crossout").Length > 0)
		{
			tmpDefStyle.setCrossout(node.attribute("crossout"));
		}
		if (node.attribute("denomalign").Length > 0)
		{
			tmpDefStyle.setDenomalign(node.attribute("denomalign"));
		}
		if (node.attribute("depth").Length > 0)
		{
			tmpDefStyle.setDepth(node.attribute("depth"));
		}
		if (node.attribute("dir").Length > 0)
		{
			tmpDefStyle.setDir(node.attribute("dir"));
		}
		else
		{
			// dir resets to settings.getDir() when absent instead of inheriting: in <mstyle
			// dir="rtl"><mstyle>…</mstyle></mstyle> the inner scope gets the settings direction,
			// not "rtl".
			tmpDefStyle.setDir(settings.getDir());
		}
		if (node.attribute("edge").Length > 0)
		{
			tmpDefStyle.setEdge(node.attribute("edge"));
		}
		if (node.attribute("equalcolumns").Length > 0)
		{
			tmpDefStyle.setEqualcolumns(node.attribute("equalcolumns"));
		}
		if (node.attribute("equalrows").Length > 0)
		{
			tmpDefStyle.setEqualrows(node.attribute("equalrows"));
		}
		if (node.attribute("fence").Length > 0)
		{
			tmpDefStyle.setFence(node.attribute("fence"));
		}
		if (node.attribute("form").Length > 0)
		{
			tmpDefStyle.setForm(node.attribute("form"));
		}
		if (node.attribute("frame").Length > 0)
		{
			tmpDefStyle.setFrame(node.attribute("frame"));
		}
		if (node.attribute("framespacing").Length > 0)
		{
			tmpDefStyle.setFramespacing(node.attribute("framespacing"));
		}
		if (node.attribute("groupalign").Length > 0)
		{
			tmpDefStyle.setGroupalign(node.attribute("groupalign"));
		}
		if (node.attribute("height").Length > 0)
		{
			tmpDefStyle.setHeight(node.attribute("height"));
		}
		if (node.attribute("indentalign").Length > 0)
		{
			tmpDefStyle.setIndentalign(node.attribute("indentalign"));
		}
		if (node.attribute("indentalignfirst").Length > 0)
		{
			tmpDefStyle.setIndentalignfirst(node.attribute("indentalignfirst"));
		}
		if (node.attribute("indentalignlast").Length > 0)
		{
			tmpDefStyle.setIndentalignlast(node.attribute("indentalignlast"));
		}
		if (node.attribute("indentshift").Length > 0)
		{
			tmpDefStyle.setIndentshift(node.attribute("indentshift"));
		}
		if (node.attribute("indentshiftfirst").Length > 0)
		{
			tmpDefStyle.setIndentshiftfirst(node.attribute("indentshiftfirst"));
		}
		if (node.attribute("indentshiftlast").Length > 0)
		{
			tmpDefStyle.setIndentshiftlast(node.attribute("indentshiftlast"));
		}
		if (node.attribute("indenttarget").Length > 0)
		{
			tmpDefStyle.setIndenttarget(node.attribute("indenttarget"));
		}
		if (node.attribute("largeop").Length > 0)
		{
			tmpDefStyle.setLargeop(node.attribute("largeop"));
		}
		if (node.attribute("leftoverhang").Length > 0)
		{
			tmpDefStyle.setLeftoverhang(node.attribute("leftoverhang"));
		}
		if (node.attribute("length").Length > 0)
		{
			tmpDefStyle.setLength(node.attribute("length"));
		}
		if (node.attribute("linebreak").Length > 0)
		{
			tmpDefStyle.setLinebreak(node.attribute("linebreak"));
		}
		if (node.attribute("linebreakmultchar").Length > 0)
		{
			tmpDefStyle.setLinebreakmultchar(node.attribute("linebreakmultchar"));
		}
		if (node.attribute("linebreakstyle").Length > 0)
		{
			tmpDefStyle.setLinebreakstyle(node.attribute("linebreakstyle"));
		}
		if (node.attribute("lineleading").Length > 0)
		{
			tmpDefStyle.setLineleading(node.attribute("lineleading"));
		}
		if (node.attribute("linethickness").Length > 0)
		{
			tmpDefStyle.setLinethickness(node.attribute("linethickness"));
		}
		if (node.attribute("location").Length > 0)
		{
			tmpDefStyle.setLocation(node.attribute("location"));
		}
		if (node.attribute("longdivstyle").Length > 0)
		{
			tmpDefStyle.setLongdivstyle(node.attribute("longdivstyle"));
		}
		if (node.attribute("lquote").Length > 0)
		{
			tmpDefStyle.setLquote(node.attribute("lquote"));
		}
		// lquote, by contrast, inherits: the settings value is used only when neither the copied
		// scope nor this element supplied one, so the first math or mstyle in a tree fills it and
		// inner scopes keep that value.
		if (tmpDefStyle.getLquote() == null)
		{
			tmpDefStyle.setLquote(settings.getLquote());
		}
		if (node.attribute("lspace").Length > 0)
		{
			tmpDefStyle.setLspace(node.attribute("lspace"));
		}
		if (node.attribute("maxsize").Length > 0)
		{
			tmpDefStyle.setMaxsize(node.attribute("maxsize"));
		}
		if (node.attribute("minlabelspacing").Length > 0)
		{
			tmpDefStyle.setMinlabelspacing(node.attribute("minlabelspacing"));
		}
		if (node.attribute("minsize").Length > 0)
		{
			tmpDefStyle.setMinsize(node.attribute("minsize"));
		}
		if (node.attribute("movablelimits").Length > 0)
		{
			tmpDefStyle.setMovablelimits(node.attribute("movablelimits"));
		}
		if (node.attribute("mslinethickness").Length > 0)
		{
			tmpDefStyle.setMslinethickness(node.attribute("mslinethickness"));
		}
		if (node.attribute("notation").Length > 0)
		{
			tmpDefStyle.setNotation(node.attribute("notation"));
		}
		if (node.attribute("numalign").Length > 0)
		{
			tmpDefStyle.setNumalign(node.attribute("numalign"));
		}
		if (node.attribute("open").Length > 0)
		{
			tmpDefStyle.setOpen(node.attribute("open"));
		}
		if (node.attribute("position").Length > 0)
		{
			tmpDefStyle.setPosition(node.attribute("position"));
		}
		if (node.attribute("rightoverhang").Length > 0)
		{
			tmpDefStyle.setRightoverhang(node.attribute("rightoverhang"));
		}
		if (node.attribute("rowalign").Length > 0)
		{
			tmpDefStyle.setRowalign(node.attribute("rowalign"));
		}
		if (node.attribute("rowlines").Length > 0)
		{
			tmpDefStyle.setRowlines(node.attribute("rowlines"));
		}
		if (node.attribute("rowspacing").Length > 0)
		{
			tmpDefStyle.setRowspacing(node.attribute("rowspacing"));
		}
		if (node.attribute("rowspan").Length > 0)
		{
			tmpDefStyle.setRowspan(node.attribute("rowspan"));
		}
		if (node.attribute("rquote").Length > 0)
		{
			tmpDefStyle.setRquote(node.attribute("rquote"));
		}
		// Same inherit-then-fill rule as lquote.
		if (tmpDefStyle.getRquote() == null)
		{
			tmpDefStyle.setRquote(settings.getRquote());
		}
		if (node.attribute("rspace").Length > 0)
		{
			tmpDefStyle.setRspace(node.attribute("rspace"));
		}
		if (node.attribute("selection").Length > 0)
		{
			tmpDefStyle.setSelection(node.attribute("selection"));
		}
		if (node.attribute("separators").Length > 0)
		{
			tmpDefStyle.setSeparators(node.attribute("separators"));
		}
		if (node.attribute("shift").Length > 0)
		{
			tmpDefStyle.setShift(node.attribute("shift"));
		}
		if (node.attribute("side").Length > 0)
		{
			tmpDefStyle.setSide(node.attribute("side"));
		}
		if (node.attribute("stackalign").Length > 0)
		{
			tmpDefStyle.setStackalign(node.attribute("stackalign"));
		}
		if (node.attribute("stretchy").Length > 0)
		{
			tmpDefStyle.setStretchy(node.attribute("stretchy"));
		}
		if (node.attribute("subscriptshift").Length > 0)
		{
			tmpDefStyle.setSubscriptshift(node.attribute("subscriptshift"));
		}
		if (node.attribute("superscriptshift").Length > 0)
		{
			tmpDefStyle.setSuperscriptshift(node.attribute("superscriptshift"));
		}
		if (node.attribute("symmetric").Length > 0)
		{
			tmpDefStyle.setSymmetric(node.attribute("symmetric"));
		}
		if (node.attribute("valign").Length > 0)
		{
			tmpDefStyle.setValign(node.attribute("valign"));
		}
		if (node.attribute("voffset").Length > 0)
		{
			tmpDefStyle.setVoffset(node.attribute("voffset"));
		}
		if (node.attribute("width").Length > 0)
		{
			tmpDefStyle.setWidth(node.attribute("width"));
		}

		//new attributes Mathml3
		
		if (node.attribute("enclosethickness").Length > 0)
		{
			// enclosethickness and enclosespace are read later by loadMenclose as the scope
			// fallbacks for its linethickness and space.
			tmpDefStyle.setEnclosethickness(node.attribute("enclosethickness"));
		}
		
		if (node.attribute("enclosespace").Length > 0)
		{
			tmpDefStyle.setEnclosespace(node.attribute("enclosespace"));
		}
		
		
		// The caller installs the returned copy as currentDefStyle; this method itself does not
		// assign the field.
		return tmpDefStyle;
	}

	/*
	 * Goes hrough each attribute and actualizes it in the bean
	 */
	private void loadAttributes(XML node, BaseBean box)
	{
		//common attributes in MathMl1 and MathML3
		
		loadCommunAttributes(node, box);
		
		//attributes in Mathml1
		
		loadMathML1Attributes(node, box);
		
		// Style parsing runs between the MathML1 and MathML3 passes, so for mathsize the calls
		// come in the order fontsize attribute, style font-size, mathsize attribute, and for
		// mathvariant in the order fontfamily, style font-family, mathvariant.
		loadStyleAttributes(node.attribute("style"), box);
		
		//attributes in Mathml3
		
		loadMathML3Attributes(node, box);
		
		//deprecated QuabeRia attributes
		
		loadDeprecatedQuabeRiaAttributes(node, box);
	}
	
	/// <summary>
	/// Applies these non-standard attributes last, so shiftX and shiftY are issued after any
	/// padding-left or padding-top from the style attribute. The four line flags are switched on by
	/// presence alone, so baseline="false" still enables the baseline, while an absent attribute
	/// copies the flag from the current scope.
	/// </summary>
	private void loadDeprecatedQuabeRiaAttributes(XML node, BaseBean box)
	{
		
		// The cast throws for a bean that is not a MathMLBean; getCssstyle and getStyle are only
		// reachable through it.
		MathMLBean mathBox = (MathMLBean) box;
		
		if(node.attribute("border").Length > 0)
		{
			mathBox.getCssstyle().setBorder(node.attribute("border"));
		}
		
		if(node.attribute("bordercolor").Length > 0)
		{
			mathBox.getCssstyle().setBorderColor(node.attribute("bordercolor"));
		}
		
		if(node.attribute("shiftX").Length > 0)
		{
			mathBox.getCssstyle().setPaddingLeft(node.attribute("shiftX"));
		}
		
		if(node.attribute("shiftY").Length > 0)
		{
			mathBox.getCssstyle().setPaddingTop(node.attribute("shiftY"));
		}
		
		if(node.attribute("baseline").Length > 0)
		{
			mathBox.getStyle().setDrawBaseline(true);
		}
		else
		{
			mathBox.getStyle().setDrawBaseline(currentDefStyle.isDrawBaseline());
		}
		
		if(node.attribute("axisline").Length > 0)
		{
			mathBox.getStyle().setDrawAxisline(true);
		}
		else
		{
			mathBox.getStyle().setDrawAxisline(currentDefStyle.isDrawAxisline());
		}
		
		if(node.attribute("superscriptline").Length > 0)
		{
			mathBox.getStyle().setDrawSuperscriptline(true);
		}
		else
		{
			mathBox.getStyle().setDrawSuperscriptline(currentDefStyle.isDrawSuperscriptline());
		}
		
		if(node.attribute("maxwidthline").Length > 0)
		{
			mathBox.getStyle().setDrawMaxwidthline(true);
		}
		else
		{
			mathBox.getStyle().setDrawMaxwidthline(currentDefStyle.isDrawMaxwidthline());
		}
	}
	
	
	private void loadCommunAttributes(XML node, BaseBean box)
	{
		// Every bean built from XML gets an id: its own id attribute when non-empty, otherwise the
		// next value from this instance's IdManager. Text nodes go through here too, so they also
		// consume generated ids.
		if (node.attribute("id").Length > 0)
		{
			box.setId(node.attribute("id"));
		}
		else
		{
			box.setId(idManager.nextId());
		}

		if (node.attribute("xref").Length > 0)
		{
			box.setXref(node.attribute("xref"));
		}

		if (node.attribute("href").Length > 0)
		{
			box.setHref(node.attribute("href"));
		}

		//Mathml1
		
		if (node.attribute("mathcolor").Length > 0)
		{
			box.setAttribute("mathcolor", node.attribute("mathcolor"));
		}
		
		//Mathml3
		if (node.attribute("color").Length > 0)
		{
			// color is checked after mathcolor and writes the same key, so when both are present
			// the color call comes second; background and mathbackground below follow the same
			// pattern.
			box.setAttribute("mathcolor", node.attribute("color"));
		}
		
		//Mathml1
		
		if (node.attribute("mathbackground").Length > 0)
		{
			box.setAttribute("mathbackground", node.attribute("mathbackground"));
		}
		
		//Mathml3
		if (node.attribute("background").Length > 0)
		{
			box.setAttribute("mathbackground", node.attribute("background"));
		}
	}
	
	/// <summary>
	/// Maps the older MathML attribute names onto the keys the rest of the tree uses: fontfamily is
	/// stored under mathvariant and fontsize under mathsize.
	/// </summary>
	private void loadMathML1Attributes(XML node, BaseBean box)
	{
		if (node.attribute("fontfamily").Length > 0)
		{
			box.setAttribute("mathvariant", node.attribute("fontfamily"));
		}
		
		
		if (node.attribute("fontweight").Length > 0)
		{
			box.setAttribute("fontweight", node.attribute("fontweight"));
		}
		
		if (node.attribute("fontstyle").Length > 0)
		{
			box.setAttribute("fontstyle", node.attribute("fontstyle"));
		}
		
		if (node.attribute("fontsize").Length > 0)
		{
			box.setAttribute("mathsize", node.attribute("fontsize"));
		}
	}
	
	
	/// <summary>
	/// Public and static, so it runs without an instance. Null means there is no style attribute.
	/// The original string is stored unchanged under "style", while parsing works on a lowercased
	/// copy, so extracted values are lowercase: "Color: Red" yields mathcolor "red".
	/// </summary>
	public static void loadStyleAttributes(string s, BaseBean box)
	{
		if (s == null)
		{
			return;
		}

		// Splitting on ';' gives one entry per declaration; an empty entry from a trailing ';'
		// contains no ':' and is skipped by both loops.
		string[] @params = s.ToLower().Split(';');
		box.setAttribute("style", s);

		int i;
		// The first loop handles font-family alone and stops at the first entry containing that
		// text, even if that entry has no ':'. Only the first ':' splits, so the value keeps any
		// later colons.
		for (i = 0; i < @params.Length; i++)
		{
			String param = @params [i];
			if (param.ToLower().IndexOf("font-family") > -1) //Special case because the value includes an ':' (=data:application)
			{
				param = @params [i];
				if (param.IndexOf(":") > -1)
				{
					// Example: " font-family: serif" leaves " serif" after the first ':', which
					// trimming turns into "serif".
					param = param.Substring(param.IndexOf(":") + 1);
					param = StringUtil.trim(param);
					box.setAttribute("mathvariant", param);
				}
				break;
			}
		}

		// The cast happens even for a style string with no CSS keys, so a caller passing a bean
		// that is not a MathMLBean gets InvalidCastException here.
		MathMLBean mathBox = (MathMLBean) box;
		
		for (i = 0; i < @params.Length; i++)
		{
			string param = @params [i];
			if (param.IndexOf(":") > -1)
			{
				// Key and value are split at the first ':' and trimmed: " border-top : 1px solid "
				// gives key "border-top" and value "1px solid". Keys not listed below, including
				// font-family, are ignored in this loop.
				int indexOfSplit = param.IndexOf(":");
				string key = param.Substring(0, indexOfSplit);
				key = StringUtil.trim(key);
				string value = param.Substring(indexOfSplit + 1);
				value = StringUtil.trim(value);
				
				// font-size, color and background reuse the keys mathsize, mathcolor and
				// mathbackground, so the style attribute and the MathML attributes write the same
				// values.
				if (key.Equals("font-size"))
				{
					box.setAttribute("mathsize", value);
				}
				else if (key.Equals("font-weight"))
				{
					box.setAttribute("fontweight", value);
				}
				else if (key.Equals("font-style"))
				{
					box.setAttribute("fontstyle", value);
				}
				else if (key.Equals("color"))
				{
					box.setAttribute("mathcolor", value);
				}
				else if (key.Equals("background"))
				{
					box.setAttribute("mathbackground", value);
				}
				else if (key.Equals("border"))
				{
					// Border, margin and padding go to the CSS style object rather than the
					// attribute map; shorthand and side-specific keys are separate calls, issued
					// in declaration order.
					mathBox.getCssstyle().setBorder(value);
				}
				else if (key.Equals("border-top"))
				{
					mathBox.getCssstyle().setBorderTop(value);
				}
				else if (key.Equals("border-bottom"))
				{
					mathBox.getCssstyle().setBorderBottom(value);
				}
				else if (key.Equals("border-left"))
				{
					mathBox.getCssstyle().setBorderLeft(value);
				}
				else if (key.Equals("border-right"))
				{
					mathBox.getCssstyle().setBorderRight(value);
				}
				else if (key.Equals("border-top-color"))
				{
					mathBox.getCssstyle().setBorderTopColor(value);
				}
				else if (key.Equals("border-top-style"))
				{
					mathBox.getCssstyle().setBorderTopStyle(value);
				}
				else if (key.Equals("border-top-width"))
				{
					mathBox.getCssstyle().setBorderTopWidth(value);
				}
				else if (key.Equals("border-bottom-color"))
				{
					mathBox.getCssstyle().setBorderBottomColor(value);
				}
				else if (key.Equals("border-bottom-style"))
				{
					mathBox.getCssstyle().setBorderBottomStyle(value);
				}
				else if (key.Equals("border-bottom-width"))
				{
					mathBox.getCssstyle().setBorderBottomWidth(value);
				}
				else if (key.Equals("border-left-color"))
				{
					mathBox.getCssstyle().setBorderLeftColor(value);
				}
				else if (key.Equals("border-left-style"))
				{
					mathBox.getCssstyle().setBorderLeftStyle(value);
				}
				else if (key.Equals("border-left-width"))
				{
					mathBox.getCssstyle().setBorderLeftWidth(value);
				}
				else if (key.Equals("border-right-color"))
				{
					mathBox.getCssstyle().setBorderRightColor(value);
				}
				else if (key.Equals("border-right-style"))
				{
					mathBox.getCssstyle().setBorderRightStyle(value);
				}
				else if (key.Equals("border-right-width"))
				{
					mathBox.getCssstyle().setBorderRightWidth(value);
				}
				else if (key.Equals("border-color"))
				{
					mathBox.getCssstyle().setBorderColor(value);
				}
				else if (key.Equals("border-style"))
				{
					mathBox.getCssstyle().setBorderStyle(value);
				}
				else if (key.Equals("border-width"))
				{
					mathBox.getCssstyle().setBorderWidth(value);
				}
				else if (key.Equals("margin"))
				{
					mathBox.getCssstyle().setMargin(value);
				}
				else if (key.Equals("margin-top"))
				{
					mathBox.getCssstyle().setMarginTop(value);
				}
				else if (key.Equals("margin-bottom"))
				{
					mathBox.getCssstyle().setMarginBottom(value);
				}
				else if (key.Equals("margin-left"))
				{
					mathBox.getCssstyle().setMarginLeft(value);
				}
				else if (key.Equals("margin-right"))
				{
					mathBox.getCssstyle().setMarginRight(value);
				}
				else if (key.Equals("padding"))
				{	
					mathBox.getCssstyle().setPadding(value);
				}
				else if (key.Equals("padding-top"))
				{
					mathBox.getCssstyle().setPaddingTop(value);
				}
				else if (key.Equals("padding-bottom"))
				{				
					mathBox.getCssstyle().setPaddingBottom(value);
				}
				else if (key.Equals("padding-left"))
				{
					mathBox.getCssstyle().setPaddingLeft(value);
				}
				else if (key.Equals("padding-right"))
				{				
					mathBox.getCssstyle().setPaddingRight(value);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs after style parsing, so a mathvariant or mathsize attribute is set after any value from
	/// style or from the MathML1 names.
	/// </summary>
	private void loadMathML3Attributes(XML node, BaseBean box)
	{
		if (node.attribute("mathvariant").Length > 0)
		{
			box.setAttribute("mathvariant", node.attribute("mathvariant"));
		}
		

		if (node.attribute("mathsize").Length > 0)
		{
			box.setAttribute("mathsize", node.attribute("mathsize"));
		}
		
		// dir is also stored in the scope by getDefaultSettings for math and mstyle; here it is
		// recorded as a per-bean attribute on any element.
		if (node.attribute("dir").Length > 0)
		{
			 box.setAttribute("dir", node.attribute("dir"));
		}
	}

	/*
	 * Creates a MathBean
	 */
	private BaseBean loadMath(XML node, BaseBean parentBean)
	{
		/* MathML3/MathML1 common attributes are set in loadAttributes() */

		currentDefStyle = getDefaultSettings(node);

		// The new scope is already installed when the bean is created, so the display, mode and
		// row-attribute steps below read and change this element's scope, never the parent's.
		MathBean nodeBean = new MathBean(parentBean);

		// These overwrite a displaystyle attribute on the same element, because getDefaultSettings
		// has already copied that one into the scope.
		if (node.attribute("display").Length > 0)
		{
			currentDefStyle.setDisplaystyle(node.attribute("display").Equals("inline") ? "false" : "true");
		}

		// Only the exact value "inline" gives "false"; any other non-empty value gives "true".
		// mode is checked second, so display="block" mode="inline" ends as "false".
		if (node.attribute("mode").Length > 0) 
		{
			currentDefStyle.setDisplaystyle(node.attribute("mode").Equals("inline") ? "false" : "true");
		}
		
		if (node.attribute("maxwidth").Length > 0)
		{
			nodeBean.setMaxwidth(node.attribute("maxwidth"));
		}

		if (node.attribute("overflow").Length > 0)
		{
			nodeBean.setOverflow(node.attribute("overflow"));
		}
		
		// MathBean is passed as a RowBean here; its indentation values come from the scope just
		// built from this element's own attributes.
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	/*
	 * Creates a StyleBean
	 */
	private BaseBean loadMStyle(XML node, BaseBean parentBean)
	{
		// The scoped copy replaces currentDefStyle and is read by this node and by its
		// descendants.
		currentDefStyle = getDefaultSettings(node);

		// The scope change is what affects descendants; the StyleBean itself only gets the same
		// row attributes as math.
		StyleBean nodeBean = new StyleBean(parentBean);
		
		loadMrowAttributes(node, nodeBean);
		
		return nodeBean;
	}

	/*
	 * Adds each child-node to the parentBean
	 * Adding is done by addChild and not setChild
	 * as children are added direct after the creation, independend
	 * from recursion.
	 */
	private void addChildren(XML node, BaseBean parentBean)
	{
		// Children are processed in document order, and a null result from an unknown tag or empty
		// text is skipped, so <mrow><foo/><mi>x</mi></mrow> yields a row with one child.
		for (int i = 0; i < node.children().Length; i ++)
		{
			// Recursion: each child receives parentBean both as its constructor parent and, below,
			// as the addChild target.
			BaseBean b = loadNode(node.children()[i], parentBean);
			if (b != null)
			{
				parentBean.addChild(b);
			}
		}
	}

	private BaseBean loadMglyph(XML node, BaseBean parentBean)
	{
		// All glyph properties come from the element alone; width and height here ignore the scope
		// values that mspace and mpadded fall back to.
		GlyphBean nodeBean = new GlyphBean(parentBean);
		
		if (node.attribute("src").Length > 0)
		{
			nodeBean.setSrc(node.attribute("src"));
		}
		if (node.attribute("width").Length > 0)
		{
			nodeBean.setWidth(node.attribute("width"));
		}
		if (node.attribute("height").Length > 0)
		{
			nodeBean.setHeight(node.attribute("height"));
		}
		if (node.attribute("valign").Length > 0)
		{
			nodeBean.setValign(node.attribute("valign"));
		}
		if (node.attribute("alt").Length > 0)
		{
			nodeBean.setAlt(node.attribute("alt"));
		}

		return nodeBean;
	}

	private BaseBean loadMi(XML node, BaseBean parentBean)
	{
		// Token beans get their content from child text nodes, which addChildren turns into
		// TextBeans after this returns; mn and mtext below work the same way.
		IBean nodeBean = new IBean(parentBean);

		return nodeBean;
	}

	private BaseBean loadMn(XML node, BaseBean parentBean)
	{
		NBean nodeBean = new NBean(parentBean);

		return nodeBean;
	}

	private BaseBean loadMtext(XML node, BaseBean parentBean)
	{
		TBean nodeBean = new TBean(parentBean);

		return nodeBean;
	}

	private BaseBean loadMs(XML node, BaseBean parentBean)
	{
		SBean nodeBean = new SBean(parentBean);
		// Quote resolution: the element attribute first, then the scope, which getDefaultSettings
		// fills from settings under any math or mstyle. Outside such a scope both can be missing,
		// and the quote is then left unset.
		if (node.attribute("lquote").Length > 0)
		{
			nodeBean.setLquote(node.attribute("lquote"));
		}
		else
		{
			if (currentDefStyle.getLquote() != null)
			{
				nodeBean.setLquote(currentDefStyle.getLquote());
			}
		}
		// Conversion applies to whichever source won, because the scope stores the raw text.
		if (nodeBean.getLquote() != null)
		{
			nodeBean.setLquote(DictionaryMathML.convertToChars(nodeBean.getLquote()));
		}
		if (node.attribute("rquote").Length > 0)
		{
			nodeBean.setRquote(node.attribute("rquote"));
		}
		else
		{
			if (currentDefStyle.getRquote() != null)
			{
				nodeBean.setRquote(currentDefStyle.getRquote());
			}
		}
		if (nodeBean.getRquote() != null)
		{
			nodeBean.setRquote(DictionaryMathML.convertToChars(nodeBean.getRquote()));
		}

		return nodeBean;
	}

	private BaseBean loadMo(XML node, BaseBean parentBean)
	{
		OBean nodeBean = new OBean(parentBean);
		
		// Each operator property follows the same rule: the element's non-empty attribute,
		// otherwise the scope value if set, otherwise no setter call. Example: <mstyle
		// stretchy="false"><mo>(</mo></mstyle> puts "false" in the scope, and this mo, lacking its
		// own stretchy, receives it.
		if (node.attribute("form").Length > 0)
		{
			nodeBean.setForm(node.attribute("form"));
		}
		else
		{
			if (currentDefStyle.getForm() != null)
			{
				nodeBean.setForm(currentDefStyle.getForm());
			}
		}
		if (node.attribute("fence").Length > 0)
		{
			nodeBean.setFence(node.attribute("fence"));
		}
		else
		{
			if (currentDefStyle.getFence() != null)
			{
				nodeBean.setFence(currentDefStyle.getFence());
			}
		}
		if (node.attribute("separator").Length > 0)
		{
			nodeBean.setSeparator(node.attribute("separator"));
		}
		else
		{
			if (currentDefStyle.getSeparator() != null)
			{
				nodeBean.setSeparator(currentDefStyle.getSeparator());
			}
		}
		if (node.attribute("lspace").Length > 0)
		{
			nodeBean.setLspace(node.attribute("lspace"));
		}
		else
		{
			if (currentDefStyle.getLspace() != null)
			{
				nodeBean.setLspace(currentDefStyle.getLspace());
			}
		}
		if (node.attribute("rspace").Length > 0)
		{
			nodeBean.setRspace(node.attribute("rspace"));
		}
		else
		{
			if (currentDefStyle.getRspace() != null)
			{
				nodeBean.setRspace(currentDefStyle.getRspace());
			}
		}
		if (node.attribute("accent").Length > 0)
		{
			nodeBean.setAccent(node.attribute("accent"));
		}
		else
		{
			if (currentDefStyle.getAccent() != null)
			{
				nodeBean.setAccent(currentDefStyle.getAccent());
			}
		}
		if (node.attribute("stretchy").Length > 0)
		{
			nodeBean.setStretchy(node.attribute("stretchy"));
		}
		else 
		{
			if (currentDefStyle.getStretchy() != null)
			{
				nodeBean.setStretchy(currentDefStyle.getStretchy());
			}
		}
		if (node.attribute("symmetric").Length > 0)
		{
			nodeBean.setSymmetric(node.attribute("symmetric"));
		}
		else 
		{
			if (currentDefStyle.getSymmetric() != null)
			{
				nodeBean.setSymmetric(currentDefStyle.getSymmetric());
			}
		}
		if (node.attribute("maxsize").Length > 0)
		{
			nodeBean.setMaxsize(node.attribute("maxsize"));
		}
		else 
		{
			if (currentDefStyle.getMaxsize() != null)
			{
				nodeBean.setMaxsize(currentDefStyle.getMaxsize());
			}
		}
		if (node.attribute("minsize").Length > 0)
		{
			nodeBean.setMinsize(node.attribute("minsize"));
		}
		else 
		{
			if (currentDefStyle.getMinsize() != null)
			{	
				nodeBean.setMinsize(currentDefStyle.getMinsize());
			}
		}
		if (node.attribute("largeop").Length > 0)
		{
			nodeBean.setLargeop(node.attribute("largeop"));
		}
		else 
		{
			if (currentDefStyle.getLargeop() != null)
			{
				nodeBean.setLargeop(currentDefStyle.getLargeop());
			}
		}
		if (node.attribute("movablelimits").Length > 0)
		{
			nodeBean.setMovablelimits(node.attribute("movablelimits"));
		}
		else 
		{
			if (currentDefStyle.getMovablelimits() != null)
			{
				nodeBean.setMovablelimits(currentDefStyle.getMovablelimits());
			}
		}
		// largeOpMultiplier skips the scope: it is the element's attribute or the settings value,
		// so the setter is called in both cases.
		if (node.attribute("largeOpMultiplier").Length > 0)
		{
			nodeBean.setLargeOpMultiplier(node.attribute("largeOpMultiplier"));
		}
		else 
		{
			nodeBean.setLargeOpMultiplier(settings.getLargeOpMultiplier());
		}
		// linebreakmultchar is passed through DictionaryMathML.convertToChars from both sources,
		// since the scope keeps the raw text.
		if (node.attribute("linebreakmultchar").Length > 0)
		{
			nodeBean.setLinebreakmultchar(DictionaryMathML.convertToChars(node.attribute("linebreakmultchar")));
		}
		else 
		{
			if (currentDefStyle.getLinebreakmultchar() != null)
			{
				nodeBean.setLinebreakmultchar(DictionaryMathML.convertToChars(currentDefStyle.getLinebreakmultchar()));
			}
		}
		// OBean goes through loadIndent as an IndentBean for the line-break and indentation
		// properties.
		loadIndent(node, nodeBean);

		return nodeBean;
	}

	
	/// <summary>
	/// Shared by mo and mspace; each property is the element attribute, else the scope value, else
	/// no setter call.
	/// </summary>
	private void loadIndent(XML node, IndentBean nodeBean)
	{
		if (node.attribute("linebreak").Length > 0)
		{
			nodeBean.setLinebreak(node.attribute("linebreak"));
		}
		else
		{
			if (currentDefStyle.getLinebreak() != null)
			{
				nodeBean.setLinebreak(currentDefStyle.getLinebreak());
			}
		}
		if (node.attribute("lineleading").Length > 0)
		{
			nodeBean.setLineleading(node.attribute("lineleading"));
		}
		else 
		{
			if (currentDefStyle.getLineleading() != null)
			{
				nodeBean.setLineleading(currentDefStyle.getLineleading());
			}
		}
		if (node.attribute("linebreakstyle").Length > 0)
		{
			// The literal value "infixlinebreakstyle" refers to another value instead of naming a
			// style: it is replaced by the scope's infixlinebreakstyle, so <mstyle
			// infixlinebreakstyle="after"> around <mo linebreakstyle="infixlinebreakstyle"> gives
			// "after". The comparison is case-sensitive, and when the scope has no such value the
			// setter receives it unset.
			if ("infixlinebreakstyle".Equals(node.attribute("linebreakstyle")))
			{
				nodeBean.setLinebreakstyle(currentDefStyle.getInfixlinebreakstyle());
			}
			else
			{
				nodeBean.setLinebreakstyle(node.attribute("linebreakstyle"));
			}
		}
		else
		{
			if (currentDefStyle.getLinebreakstyle() != null)
			{
				nodeBean.setLinebreakstyle(currentDefStyle.getLinebreakstyle());
			}
		}
		if (node.attribute("indentalign").Length > 0)
		{
			nodeBean.setIndentalign(node.attribute("indentalign"));
		}
		else
		{
			if (currentDefStyle.getIndentalign() != null)
			{
				nodeBean.setIndentalign(currentDefStyle.getIndentalign());
			}
		}
		if (node.attribute("indentshift").Length > 0)
		{
			nodeBean.setIndentshift(node.attribute("indentshift"));
		}
		else
		{
			if (currentDefStyle.getIndentshift() != null)
			{
				nodeBean.setIndentshift(currentDefStyle.getIndentshift());
			}
		}
		if (node.attribute("indenttarget").Length > 0)
		{
			nodeBean.setIndenttarget(node.attribute("indenttarget"));
		}
		else
		{
			if (currentDefStyle.getIndenttarget() != null)
			{
				nodeBean.setIndenttarget(currentDefStyle.getIndenttarget());
			}
		}
		if (node.attribute("indentalignfirst").Length > 0)
		{
			nodeBean.setIndentalignfirst(node.attribute("indentalignfirst"));
		}
		else
		{
			if (currentDefStyle.getIndentalignfirst() != null)
			{
				nodeBean.setIndentalignfirst(currentDefStyle.getIndentalignfirst());
			}
		}
		if (node.attribute("indentshiftfirst").Length > 0)
		{
			nodeBean.setIndentshiftfirst(node.attribute("indentshiftfirst"));
		}
		else
		{
			if (currentDefStyle.getIndentshiftfirst() != null)
			{
				nodeBean.setIndentshiftfirst(currentDefStyle.getIndentshiftfirst());
			}
		}
		if (node.attribute("indentalignlast").Length > 0)
		{
			nodeBean.setIndentalignlast(node.attribute("indentalignlast"));
		}
		else
		{
			if (currentDefStyle.getIndentalignlast() != null)
			{
				nodeBean.setIndentalignlast(currentDefStyle.getIndentalignlast());
			}
		}
		if (node.attribute("indentshiftlast").Length > 0)
		{
			nodeBean.setIndentshiftlast(node.attribute("indentshiftlast"));
		}
		else
		{
			if (currentDefStyle.getIndentshiftlast() != null)
			{
				nodeBean.setIndentshiftlast(currentDefStyle.getIndentshiftlast());
			}
		}
	}

	private BaseBean loadText(XML node, BaseBean parentBean)
	{
		// The node's string form is the text; DictionaryMathML.convertToChars runs before the
		// emptiness test, so the test sees the converted text. Nothing is trimmed here, unlike
		// getTextBean.
		String text = node.toString();
		text = DictionaryMathML.convertToChars(text);
		// Returning null drops the node: loadNode passes the null back and addChildren skips it.
		if (text == null || text.Length == 0)
			return null;
		
		TextBean nodeBean = new TextBean(parentBean);

		nodeBean.setText(text);

		return nodeBean;
	}

	private BaseBean loadMSpace(XML node, BaseBean parentBean)
	{
		SpaceBean nodeBean = new SpaceBean(parentBean);

		// Sizes follow the element-then-scope rule, so a width on an enclosing mstyle also applies
		// to an mspace without its own width.
		if (node.attribute("width").Length > 0)
		{
			nodeBean.setWidth(node.attribute("width"));
		}
		else {
			if (currentDefStyle.getWidth() != null)
			{
				nodeBean.setWidth(currentDefStyle.getWidth());
			}
		}
		if (node.attribute("height").Length > 0)
		{
			nodeBean.setHeight(node.attribute("height"));
		}
		else {
			if (currentDefStyle.getHeight() != null)
			{
				nodeBean.setHeight(currentDefStyle.getHeight());
			}
		}
		if (node.attribute("depth").Length > 0)
		{
			nodeBean.setDepth(node.attribute("depth"));
		}
		else {
			if (currentDefStyle.getDepth() != null)
			{
				nodeBean.setDepth(currentDefStyle.getDepth());
			}
		}
		if (node.attribute("linebreak").Length > 0)
		{
			nodeBean.setLinebreak(node.attribute("linebreak"));
		}
		else {
			if (currentDefStyle.getLinebreak() != null)
			{
				nodeBean.setLinebreak(currentDefStyle.getLinebreak());
			}
		}
		// loadIndent resolves linebreak again with the same element-then-scope rule and adds the
		// indentation properties.
		loadIndent(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMrow(XML node, BaseBean parentBean)
	{
		RowBean nodeBean = new RowBean(parentBean);
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	/// <summary>
	/// Shared by every row-like bean. rowalign and linestyle come from the element only, while the
	/// four first and last indentation values come from the scope only: indentalignfirst on a plain
	/// mrow has no effect on that mrow, but on math or mstyle it does, because getDefaultSettings
	/// copies it into the new scope first.
	/// </summary>
	private void loadMrowAttributes(XML node, RowBean nodeBean)
	{
		if (node.attribute("rowalign").Length > 0)
		{
			nodeBean.setRowalign(node.attribute("rowalign"));
		}
		
		if (node.attribute("linestyle").Length > 0)
		{
			nodeBean.setLinestyle(node.attribute("linestyle"));
		}
		
		if (currentDefStyle.getIndentalignfirst() != null)
		{
			nodeBean.setIndentalignfirst(currentDefStyle.getIndentalignfirst());			
		}
		
		if (currentDefStyle.getIndentshiftfirst() != null)
		{
			nodeBean.setIndentshiftfirst(currentDefStyle.getIndentshiftfirst());
		}
		
		if (currentDefStyle.getIndentalignlast() != null)
		{
			nodeBean.setIndentalignlast(currentDefStyle.getIndentalignlast());
		}
		
		if (currentDefStyle.getIndentshiftlast() != null)
		{
			nodeBean.setIndentshiftlast(currentDefStyle.getIndentshiftlast());
		}
		
		// lineleading skips the scope and falls straight back to settings.
		if (node.attribute("lineleading").Length > 0)
		{
			nodeBean.setLineleading(node.attribute("lineleading"));
		}
		else {
			nodeBean.setLineleading(settings.getLineleading());
		}
	}

	private BaseBean loadMfrac(XML node, BaseBean parentBean)
	{
		FracBean nodeBean = new FracBean(parentBean);
		
		// linethickness resolves in three steps: element, then scope, then
		// settings.getLinethickness() when still null.
		if (node.attribute("linethickness").Length > 0)
		{
			nodeBean.setLinethickness(node.attribute("linethickness"));
		}
		else
		{
			if (currentDefStyle.getLinethickness() != null)
			{
				nodeBean.setLinethickness(currentDefStyle.getLinethickness());
			}
		}
		if (nodeBean.getLinethickness() == null)
		{
			nodeBean.setLinethickness(settings.getLinethickness());
		}
		// linecapmargin and space skip the scope; each is the element value or the settings value.
		if (node.attribute("linecapmargin").Length > 0)
		{
			nodeBean.setLineCapMargin(node.attribute("linecapmargin"));
		}
		else
		{
			nodeBean.setLineCapMargin(settings.getFractionLineCapMargin());
		}
		if (node.attribute("space").Length > 0)
		{
			nodeBean.setSpace(node.attribute("space"));
		}
		else
		{
			nodeBean.setSpace(settings.getFractionSpace());
		}
		if (node.attribute("bevelled").Length > 0)
		{
			// bevelled is parsed to a boolean with false as the second getBooleanValue argument;
			// with neither an element nor a scope value the setter is not called and the bean
			// keeps whatever it starts with.
			nodeBean.setBevelled(QuabeRiaTransform.getBooleanValue(node.attribute("bevelled"), false));
		}
		else
		{
			if (currentDefStyle.getBevelled() != null)
			{
				nodeBean.setBevelled(QuabeRiaTransform.getBooleanValue(currentDefStyle.getBevelled(), false));
			}
		}
		if (node.attribute("numalign").Length > 0)
		{
			nodeBean.setNumalign(node.attribute("numalign"));
		}
		else
		{
			if (currentDefStyle.getNumalign() != null)
			{
				nodeBean.setNumalign(currentDefStyle.getNumalign());
			}
		}
		if (node.attribute("denomalign").Length > 0)
		{
			nodeBean.setDenomalign(node.attribute("denomalign"));
		}
		else
		{
			if (currentDefStyle.getDenomalign() != null)
			{
				nodeBean.setDenomalign(currentDefStyle.getDenomalign());
			}
		}

		return nodeBean;
	}

	private BaseBean loadMSqrt(XML node, BaseBean parentBean)
	{
		SqrtBean nodeBean = new SqrtBean(parentBean);
		
		// Unlike mroot, msqrt also receives row attributes, because SqrtBean is passed as a
		// RowBean.
		loadMrowAttributes(node, nodeBean);

		if (node.attribute("closed").Length > 0)
		{
			// closed and closedlength come from the element or settings; mroot below reads the
			// same two settings values.
			nodeBean.setClosed(QuabeRiaTransform.getBooleanValue(node.attribute("closed"), false));
		}
		else
		{
			nodeBean.setClosed(settings.isSqrtClosed());
		}
		if (node.attribute("closedlength").Length > 0)
		{
			nodeBean.setClosedLength(node.attribute("closedlength"));
		}
		else 
		{
			nodeBean.setClosedLength(settings.getSqrtClosedLength());
		}

		return nodeBean;
	}

	private BaseBean loadMRoot(XML node, BaseBean parentBean)
	{
		// No row attributes here; RootBean only gets the two closed properties.
		RootBean nodeBean = new RootBean(parentBean);

		if (node.attribute("closed").Length > 0)
		{
			nodeBean.setClosed(QuabeRiaTransform.getBooleanValue(node.attribute("closed"), false));
		}
		else
		{
			nodeBean.setClosed(settings.isSqrtClosed());
		}
		if (node.attribute("closedlength").Length > 0)
		{
			nodeBean.setClosedLength(node.attribute("closedlength"));
		}
		else 
		{
			nodeBean.setClosedLength(settings.getSqrtClosedLength());
		}

		return nodeBean;
	}

	private BaseBean loadMError(XML node, BaseBean parentBean)
	{
		ErrorBean nodeBean = new ErrorBean(parentBean);
		
		// The error colour is set before loadNode applies the shared attributes, so a mathcolor,
		// color or style color on the merror is issued afterwards.
		nodeBean.setAttribute("mathcolor",settings.getErrorColor());
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMPadded(XML node, BaseBean parentBean)
	{
		PaddedBean nodeBean = new PaddedBean(parentBean);
		// Each dimension is the element value, else the scope value; when both are missing the
		// setter is not called.
		if (node.attribute("width").Length > 0)
		{
			nodeBean.setWidth(node.attribute("width"));
		}
		else
		{
			if (currentDefStyle.getWidth() != null)
			{
				nodeBean.setWidth(currentDefStyle.getWidth());
			}
		}
		if (node.attribute("lspace").Length > 0)
		{
			nodeBean.setLspace(node.attribute("lspace"));
		}
		else 
		{
			if (currentDefStyle.getLspace() != null)
			{
				nodeBean.setLspace(currentDefStyle.getLspace());
			}
		}
		if (node.attribute("height").Length > 0)
		{
			nodeBean.setHeight(node.attribute("height"));
		}
		else 
		{
			if (currentDefStyle.getHeight() != null)
			{
				nodeBean.setHeight(currentDefStyle.getHeight());
			}
		}
		if (node.attribute("depth").Length > 0)
		{
			nodeBean.setDepth(node.attribute("depth"));
		}
		else 
		{
			if (currentDefStyle.getDepth() != null)
			{
				nodeBean.setDepth(currentDefStyle.getDepth());
			}
		}
		if (node.attribute("voffset").Length > 0)
		{
			nodeBean.setVoffset(node.attribute("voffset"));
		}
		else 
		{
			if (currentDefStyle.getVoffset() != null)
			{
				nodeBean.setVoffset(currentDefStyle.getVoffset());
			}
		}
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMPhantom(XML node, BaseBean parentBean)
	{
		PhantomBean nodeBean = new PhantomBean(parentBean);
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMfenced(XML node, BaseBean parentBean)
	{
		FencedBean nodeBean = new FencedBean(parentBean);

		// open, close and separators are each taken from the element or the scope and then
		// converted. An empty attribute such as open="" counts as absent, so the scope value is
		// used instead.
		if (node.attribute("open").Length > 0)
		{
			nodeBean.setOpen(node.attribute("open"));
		}
		else
		{
			if (currentDefStyle.getOpen() != null)
			{
				nodeBean.setOpen(currentDefStyle.getOpen());
			}
		}
		if (nodeBean.getOpen() != null)
		{
			nodeBean.setOpen(DictionaryMathML.convertToChars(nodeBean.getOpen()));
		}
		if (node.attribute("close").Length > 0)
		{
			nodeBean.setClose(node.attribute("close"));
		}
		else
		{
			if (currentDefStyle.getClose() != null)
			{
				nodeBean.setClose(currentDefStyle.getClose());
			}
		}
		if (nodeBean.getClose() != null)
		{
			nodeBean.setClose(DictionaryMathML.convertToChars(nodeBean.getClose()));
		}
		if (node.attribute("separators").Length > 0)
		{
			nodeBean.setSeparators(node.attribute("separators"));
		}
		else
		{
			if (currentDefStyle.getSeparators() != null)
			{
				nodeBean.setSeparators(currentDefStyle.getSeparators());
			}
		}
		if (nodeBean.getSeparators() != null)
		{
			nodeBean.setSeparators(DictionaryMathML.convertToChars(nodeBean.getSeparators()));
		}
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMenclose(XML node,BaseBean parentBean)
	{
		MencloseBean nodeBean=new MencloseBean(parentBean);

		// notation resolves element, then scope, then settings.getNotation() when still null.
		if (node.attribute("notation").Length > 0)
		{
			nodeBean.setNotation(node.attribute("notation"));
		}
		else
		{
			if (currentDefStyle.getNotation() != null)
			{
				nodeBean.setNotation(currentDefStyle.getNotation());
			}
		}
		if (nodeBean.getNotation() == null)
		{
		  nodeBean.setNotation(settings.getNotation());
		}
		
		// The element attribute is named linethickness, but the scope fallback is the
		// enclosethickness value that getDefaultSettings stores, and settings supplies the last
		// fallback.
		if(node.attribute("linethickness").Length >0)
		{
		   nodeBean.setLinethickness(node.attribute("linethickness"));
		}
		else
		{
			if (currentDefStyle.getEnclosethickness() != null)
			{
				nodeBean.setLinethickness(currentDefStyle.getEnclosethickness());
			}
		}
		
		if (nodeBean.getLinethickness() == null)
		{
		  nodeBean.setLinethickness(settings.getEnclosethickness());
		}
		
		// space follows the same three steps, with enclosespace as the scope and settings source.
		if(node.attribute("space").Length >0)
		{
		   nodeBean.setSpace(node.attribute("space"));
		}
		else
		{
			if (currentDefStyle.getEnclosespace() != null)
			{
				nodeBean.setSpace(currentDefStyle.getEnclosespace());
			}
		}
		
		if (nodeBean.getSpace() == null)
		{
		  nodeBean.setSpace(settings.getEnclosespace());
		}
		
		if(node.attribute("rounded").Length >0)
		{
		   nodeBean.setRounded(node.attribute("rounded"));
		}
		else
		{
			if (currentDefStyle.getEnclosespace() != null)
			{
				nodeBean.setRounded(currentDefStyle.getEncloserounded());
			}
		}
		if (nodeBean.getRounded() == null)
		{
		  nodeBean.setRounded(settings.getEncloserounded());
		}
	

		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}
	
	private BaseBean loadMSub(XML node, BaseBean parentBean)
	{
		SubBean nodeBean = new SubBean(parentBean);
		// The shift follows element-then-scope; the subscript position always comes from settings,
		// with no attribute read for it.
		if (node.attribute("subscriptshift").Length > 0)
		{
			nodeBean.setSubscriptshift(node.attribute("subscriptshift"));
		}
		else 
		{
			if (currentDefStyle.getSubscriptshift() != null)
			{
				nodeBean.setSubscriptshift(currentDefStyle.getSubscriptshift());
			}
		}
		nodeBean.setSubscriptPostion(settings.getSubscriptPostion());

		return nodeBean;
	}

	private BaseBean loadMSup(XML node, BaseBean parentBean)
	{
		SupBean nodeBean = new SupBean(parentBean);
		if (node.attribute("superscriptshift").Length > 0)
		{
			nodeBean.setSuperscriptshift(node.attribute("superscriptshift"));
		}
		else
		{
			if (currentDefStyle.getSuperscriptshift() != null)
			{
				nodeBean.setSuperscriptshift(currentDefStyle.getSuperscriptshift());
			}
		}
		nodeBean.setSuperscriptPostion(settings.getSuperscriptPostion());

		return nodeBean;
	}

	private BaseBean loadMSubSup(XML node, BaseBean parentBean)
	{
		SubSupBean nodeBean = new SubSupBean(parentBean);
		
		if (node.attribute("subscriptshift").Length > 0)
		{
			nodeBean.setSubscriptshift(node.attribute("subscriptshift"));
		}
		else
		{
			if (currentDefStyle.getSubscriptshift() != null)
			{
				nodeBean.setSubscriptshift(currentDefStyle.getSubscriptshift());
			}
		}
		
		if (node.attribute("superscriptshift").Length > 0)
		{
			nodeBean.setSuperscriptshift(node.attribute("superscriptshift"));
		}
		else
		{
			if (currentDefStyle.getSuperscriptshift() != null)
			{
				nodeBean.setSuperscriptshift(currentDefStyle.getSuperscriptshift());
			}
		}
		// Both positions come from settings regardless of the element's attributes.
		nodeBean.setSuperscriptPostion(settings.getSuperscriptPostion());
		nodeBean.setSubscriptPostion(settings.getSubscriptPostion());

		return nodeBean;
	}

	private BaseBean loadMUnder(XML node, BaseBean parentBean)
	{
		UnderBean nodeBean = new UnderBean(parentBean);
		
		if (node.attribute("accentunder").Length > 0)
		{
			nodeBean.setAccentunder(node.attribute("accentunder"));
		}
		else
		{
			if (currentDefStyle.getAccentunder() != null)
			{
				nodeBean.setAccentunder(currentDefStyle.getAccentunder());
			}
		}

		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}

		// underspace skips the scope: it is the element value or the settings value.
		if (node.attribute("underspace").Length > 0) {
			nodeBean.setUnderSpace(node.attribute("underspace"));
		} else {
			nodeBean.setUnderSpace(settings.getUnderSpace());
		}
		
		return nodeBean;
	}

	private BaseBean loadMOver(XML node, BaseBean parentBean)
	{
		OverBean nodeBean = new OverBean(parentBean);

		if (node.attribute("accent").Length > 0)
		{
			nodeBean.setAccent(node.attribute("accent"));
		}
		else
		{
			if (currentDefStyle.getAccent() != null)
			{
				nodeBean.setAccent(currentDefStyle.getAccent());
			}
		}

		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}

		// overspace, like underspace in munder, is the element value or the settings value.
		if (node.attribute("overspace").Length > 0) {
			nodeBean.setOverSpace(node.attribute("overspace"));
		} else {
			nodeBean.setOverSpace(settings.getOverSpace());
		}
		
		return nodeBean;
	}

	private BaseBean loadMUnderOver(XML node, BaseBean parentBean)
	{
		UnderOverBean nodeBean = new UnderOverBean(parentBean);

		if (node.attribute("accent").Length > 0)
		{
			nodeBean.setAccent(node.attribute("accent"));
		}
		else
		{
			if (currentDefStyle.getAccent() != null)
			{
				nodeBean.setAccent(currentDefStyle.getAccent());
			}
		}

		if (node.attribute("accentunder").Length > 0)
		{
			nodeBean.setAccentunder(node.attribute("accentunder"));
		}
		else
		{
			if (currentDefStyle.getAccentunder() != null)
			{
				nodeBean.setAccentunder(currentDefStyle.getAccentunder());
			}
		}

		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}

		// Both spaces come from the element or settings, never from the scope.
		if (node.attribute("overspace").Length > 0) {
			nodeBean.setOverSpace(node.attribute("overspace"));
		} else {
			nodeBean.setOverSpace(settings.getOverSpace());
		}
		if (node.attribute("underspace").Length > 0) {
			nodeBean.setUnderSpace(node.attribute("underspace"));
		} else {
			nodeBean.setUnderSpace(settings.getUnderSpace());
		}
		
		return nodeBean;
	}

	private BaseBean loadMMultiscript(XML node, BaseBean parentBean)
	{
		MultiBean nodeBean = new MultiBean(parentBean);
		// Both shifts use element-then-scope; the superscript shift goes to MultiBean through its
		// setSupscript setters.
		if (node.attribute("subscriptshift").Length > 0)
		{
			nodeBean.setSubscriptshift(node.attribute("subscriptshift"));
		}
		else
		{
			if (currentDefStyle.getSubscriptshift() != null)
			{
				nodeBean.setSubscriptshift(currentDefStyle.getSubscriptshift());
			}
		}
		if (node.attribute("superscriptshift").Length > 0)
		{
			nodeBean.setSupscriptshift(node.attribute("superscriptshift"));
		}
		else
		{
			if (currentDefStyle.getSuperscriptshift() != null)
			{
				nodeBean.setSupscriptshift(currentDefStyle.getSuperscriptshift());
			}
		}
		nodeBean.setSubscriptPostion(settings.getSubscriptPostion());
		nodeBean.setSupscriptPostion(settings.getSuperscriptPostion());

		return nodeBean;
	}

	private BaseBean loadMTable(XML node, BaseBean parentBean)
	{
		TableBean nodeBean = new TableBean(parentBean);
		// Table properties resolve in up to three steps: element, scope, then a settings value or
		// a literal. align ends at "axis" and rowalign at "baseline" when neither element nor
		// scope gives one.
		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}
		if (nodeBean.getAlign() == null)
		{
			nodeBean.setAlign("axis");
		}
		if (node.attribute("rowalign").Length > 0)
		{
			nodeBean.setRowalign(node.attribute("rowalign"));
		}
		else
		{
			if (currentDefStyle.getRowalign() != null)
			{
				nodeBean.setRowalign(currentDefStyle.getRowalign());
			}
		}
		if (nodeBean.getRowalign() == null)
		{
			nodeBean.setRowalign("baseline");
		}
		// columnalign, groupalign and alignmentscope have no final fallback and may stay unset.
		if (node.attribute("columnalign").Length > 0)
		{
			nodeBean.setColumnalign(node.attribute("columnalign"));
		}
		else
		{
			if (currentDefStyle.getColumnalign() != null)
			{
				nodeBean.setColumnalign(currentDefStyle.getColumnalign());
			}
		}
		if (node.attribute("groupalign").Length > 0)
		{
			nodeBean.setGroupalign(node.attribute("groupalign"));
		}
		else
		{
			if (currentDefStyle.getGroupalign() != null)
			{
				nodeBean.setGroupalign(currentDefStyle.getGroupalign());
			}
		}
		if (node.attribute("alignmentscope").Length > 0)
		{
			nodeBean.setAlignmentscope(node.attribute("alignmentscope"));
		}
		else
		{
			if (currentDefStyle.getAlignmentscope() != null)
			{
				nodeBean.setAlignmentscope(currentDefStyle.getAlignmentscope());
			}
		}
		// columnwidth skips the scope even though getDefaultSettings stores one; without the
		// attribute it is "auto".
		if (node.attribute("columnwidth").Length > 0)
		{
			nodeBean.setColumnwidth(node.attribute("columnwidth"));
		}
		else
		{
			nodeBean.setColumnwidth("auto");
		}
		// width and height come from the element only.
		if (node.attribute("width").Length > 0)
		{
			nodeBean.setWidth(node.attribute("width"));
		}
		if (node.attribute("height").Length >0)
		{
			nodeBean.setHeight(node.attribute("height"));
		}
		// Example: inside <mstyle rowspacing="2ex"> an mtable without its own rowspacing receives
		// "2ex"; with no rowspacing in any enclosing scope it receives settings.getRowspacing().
		if (node.attribute("rowspacing").Length > 0)
		{
			nodeBean.setRowspacing(node.attribute("rowspacing"));
		}
		else
		{
			if (currentDefStyle.getRowspacing() != null)
			{
				nodeBean.setRowspacing(currentDefStyle.getRowspacing());
			}
		}
		if (nodeBean.getRowspacing() == null)
		{
			nodeBean.setRowspacing(settings.getRowspacing());
		}
		if (node.attribute("columnspacing").Length > 0)
		{
			nodeBean.setColumnspacing(node.attribute("columnspacing"));
		}
		else
		{
			if (currentDefStyle.getColumnspacing() != null)
			{
				nodeBean.setColumnspacing(currentDefStyle.getColumnspacing());
			}
		}
		if (nodeBean.getColumnspacing() == null)
		{
			nodeBean.setColumnspacing(settings.getColumnspacing());
		}
		if (node.attribute("rowlines").Length > 0)
		{
			nodeBean.setRowlines(node.attribute("rowlines"));
		}
		else
		{
			if (currentDefStyle.getRowlines() != null)
			{
				nodeBean.setRowlines(currentDefStyle.getRowlines());
			}
		}
		if (nodeBean.getRowlines() == null)
		{
			nodeBean.setRowlines(settings.getRowlines());
		}
		// Line colours come from the element only; the line thicknesses are the element value or
		// the settings value.
		if (node.attribute("rowlinescolor").Length > 0)
		{
			nodeBean.setRowlinescolor(node.attribute("rowlinescolor"));
		}
		if (node.attribute("rowlinethickness").Length > 0)
		{
			nodeBean.setRowlinesthickness(node.attribute("rowlinethickness"));
		}
		else
		{
			nodeBean.setRowlinesthickness(settings.getRowlinesthickness());
		}
		if (node.attribute("columnlines").Length > 0)
		{
			nodeBean.setColumnlines(node.attribute("columnlines"));
		}
		else
		{
			if (currentDefStyle.getColumnlines() != null)
			{
				nodeBean.setColumnlines(currentDefStyle.getColumnlines());
			}
		}
		if (nodeBean.getColumnlines() == null)
		{
			nodeBean.setColumnlines(settings.getColumnlines());
		}
		if (node.attribute("columnlinescolor").Length > 0)
		{
			nodeBean.setColumnlinescolor(node.attribute("columnlinescolor"));
		}
		if (node.attribute("columnlinethickness").Length > 0)
		{
			nodeBean.setColumnlinesthickness(node.attribute("columnlinethickness"));
		}
		else
		{
			nodeBean.setColumnlinesthickness(settings.getColumnlinesthickness());
		}
		if (node.attribute("frame").Length > 0)
		{
			nodeBean.setFrame(node.attribute("frame"));
		}
		else
		{
			if (currentDefStyle.getFrame() != null)
			{
				nodeBean.setFrame(currentDefStyle.getFrame());
			}
		}
		if (nodeBean.getFrame() == null)
		{
			nodeBean.setFrame(settings.getFrame());
		}
		// framecolor comes from the element only, and framelinethickness falls back to settings.
		if (node.attribute("framecolor").Length > 0)
		{
			nodeBean.setFramecolor(node.attribute("framecolor"));
		}
		if (node.attribute("framelinethickness").Length > 0)
		{
			nodeBean.setFramethickness(node.attribute("framelinethickness"));
		}
		else
		{
			nodeBean.setFramethickness(settings.getFramelinesthickness());
		}
		if (node.attribute("framespacing").Length > 0)
		{
			nodeBean.setFramespacing(node.attribute("framespacing"));
		}
		else
		{
			if (currentDefStyle.getFramespacing() != null)
			{
				nodeBean.setFramespacing(currentDefStyle.getFramespacing());
			}
		}
		if (nodeBean.getFramespacing() == null)
		{
			nodeBean.setFramespacing(settings.getFramespacing());
		}
		if (node.attribute("equalrows").Length > 0)
		{
			nodeBean.setEqualrows(node.attribute("equalrows"));
		}
		else
		{
			if (currentDefStyle.getEqualrows() != null)
			{
				nodeBean.setEqualrows(currentDefStyle.getEqualrows());
			}
		}
		// equalrows and equalcolumns end at the string "false" when element and scope give none.
		if (nodeBean.getEqualrows() == null)
		{
			nodeBean.setEqualrows("false");
		}
		if (node.attribute("equalcolumns").Length > 0)
		{
			nodeBean.setEqualcolumns(node.attribute("equalcolumns"));
		}
		else
		{
			if (currentDefStyle.getEqualcolumns() != null)
			{
				nodeBean.setEqualcolumns(currentDefStyle.getEqualcolumns());
			}
		}
		if (nodeBean.getEqualcolumns() == null)
		{
			nodeBean.setEqualcolumns("false");
		}
		if (node.attribute("side").Length > 0)
		{
			nodeBean.setSide(node.attribute("side"));
		}
		else
		{
			if (currentDefStyle.getSide() != null)
			{
				nodeBean.setSide(currentDefStyle.getSide());
			}
		}
		if (nodeBean.getSide() == null)
		{
			nodeBean.setSide(settings.getSide());
		}
		if (node.attribute("minlabelspacing").Length > 0)
		{
			nodeBean.setMinlabelspacing(node.attribute("minlabelspacing"));
		}
		else
		{
			if (currentDefStyle.getMinlabelspacing() != null)
			{
				nodeBean.setMinlabelspacing(currentDefStyle.getMinlabelspacing());
			}
		}
		if (nodeBean.getMinlabelspacing() == null)
		{
			nodeBean.setMinlabelspacing(settings.getMinlabelspacing());
		}
		// labelspacing is always the settings value; no attribute is read for it.
		nodeBean.setLabelspacing(settings.getLabelspacing());

		return nodeBean;
	}

	private BaseBean loadMTr(XML node, BaseBean parentBean)
	{
		TrBean nodeBean = new TrBean(parentBean);
		// mtr and mlabeledtr share the attribute reading below; TrLabelBean is passed as a TrBean.
		loadMTrAttributes(nodeBean, node, parentBean);
		
		return nodeBean;
	}

	private BaseBean loadMlabeledtr(XML node, BaseBean parentBean)
	{
		TrLabelBean nodeBean = new TrLabelBean(parentBean);
		loadMTrAttributes(nodeBean, node, parentBean);

		return nodeBean;
	}

	/// <summary>
	/// Row properties come from the element only; there is no scope or settings fallback, so a
	/// value missing on the element stays unset on the bean.
	/// </summary>
	private void loadMTrAttributes(TrBean nodeBean, XML node, BaseBean parentBean)
	{
		if (node.attribute("rowalign").Length > 0)
		{
			nodeBean.setRowalign(node.attribute("rowalign"));
		}
		if (node.attribute("columnalign").Length > 0)
		{
			nodeBean.setColumnalign(node.attribute("columnalign"));
		}
		if (node.attribute("columnspacing").Length > 0)
		{
			nodeBean.setColumnspacing(node.attribute("columnspacing"));
		}
	}

	private BaseBean loadMTd(XML node, BaseBean parentBean)
	{
		TdBean nodeBean = new TdBean(parentBean);
		// rowalign, columnalign, rowspan and columnspan come from the element only and are stored
		// as raw strings; groupalign falls back to the scope.
		if (node.attribute("rowalign").Length > 0)
		{
			nodeBean.setRowalign(node.attribute("rowalign"));
		}
		if (node.attribute("columnalign").Length > 0)
		{
			nodeBean.setColumnalign(node.attribute("columnalign"));
		}
		if (node.attribute("rowspan").Length > 0)
		{
			nodeBean.setRowspan(node.attribute("rowspan"));
		}
		if (node.attribute("columnspan").Length > 0)
		{
			nodeBean.setColumnspan(node.attribute("columnspan"));
		}
		if (node.attribute("groupalign").Length > 0)
		{
			nodeBean.setGroupalign(node.attribute("groupalign"));
		}
		else
		{
			if (currentDefStyle.getGroupalign() != null)
			{
				nodeBean.setGroupalign(currentDefStyle.getGroupalign());
			}
		}
		
		// Cells also get row attributes, because TdBean is passed as a RowBean.
		loadMrowAttributes(node, nodeBean);
		
		return nodeBean;
	}

	private BaseBean loadMalignmark(XML node, BaseBean parentBean)
	{
		AlignmarkBean nodeBean = new AlignmarkBean(parentBean);
		// edge follows element-then-scope with no settings fallback.
		if (node.attribute("edge").Length > 0)
		{
			nodeBean.setEdge(node.attribute("edge"));
		}
		else
		{
			if (currentDefStyle.getEdge() != null)
			{
				nodeBean.setEdge(currentDefStyle.getEdge());
			}
		}

		return nodeBean;
	}

	private BaseBean loadMaligngroup(XML node, BaseBean parentBean)
	{
		AligngroupBean nodeBean = new AligngroupBean(parentBean);
		// groupalign follows element-then-scope, so a groupalign on an enclosing mstyle reaches
		// both maligngroup and mtd.
		if (node.attribute("groupalign").Length > 0)
		{
			nodeBean.setGroupalign(node.attribute("groupalign"));
		}
		else
		{
			if (currentDefStyle.getGroupalign() != null)
			{
				nodeBean.setGroupalign(currentDefStyle.getGroupalign());
			}
		}

		return nodeBean;
	}

	private BaseBean loadMStack(XML node, BaseBean parentBean)
	{
		StackBean nodeBean = new StackBean(parentBean);
		// align and stackalign stop at the scope; charalign and charspacing end at settings.
		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}
		if (node.attribute("stackalign").Length > 0)
		{
			nodeBean.setStackalign(node.attribute("stackalign"));
		}
		else
		{
			if (currentDefStyle.getStackalign() != null)
			{
				nodeBean.setStackalign(currentDefStyle.getStackalign());
			}
		}
		if (node.attribute("charalign").Length > 0)
		{
			nodeBean.setCharalign(node.attribute("charalign"));
		}
		else
		{
			if (currentDefStyle.getCharalign() != null)
			{
				nodeBean.setCharalign(currentDefStyle.getCharalign());
			}
		}
		if (nodeBean.getCharalign() == null)
		{
			nodeBean.setCharalign(settings.getCharalign());
		}
		if (node.attribute("charspacing").Length > 0)
		{
			nodeBean.setCharspacing(node.attribute("charspacing"));
		}
		else
		{
			if (currentDefStyle.getCharspacing() != null)
			{
				nodeBean.setCharspacing(currentDefStyle.getCharspacing());
			}
		}
		if (nodeBean.getCharspacing() == null)
		{
			nodeBean.setCharspacing(settings.getCharspacing());
		}
		// rowspacing skips the scope and falls back to settings.getMrowspacing(), not the
		// getRowspacing value that mtable uses.
		if (node.attribute("rowspacing").Length > 0)
		{
			nodeBean.setRowspacing(node.attribute("rowspacing"));
		}
		if (nodeBean.getRowspacing() == null)
		{
			nodeBean.setRowspacing(settings.getMrowspacing());
		}

		return nodeBean;
	}

	private BaseBean loadMLongdiv(XML node, BaseBean parentBean)
	{
		// Repeats the mstack resolution for align, stackalign, charalign, charspacing and
		// rowspacing, then adds longdivstyle from the element or the scope.
		MLongdivBean nodeBean = new MLongdivBean(parentBean);
		if (node.attribute("align").Length > 0)
		{
			nodeBean.setAlign(node.attribute("align"));
		}
		else
		{
			if (currentDefStyle.getAlign() != null)
			{
				nodeBean.setAlign(currentDefStyle.getAlign());
			}
		}
		if (node.attribute("stackalign").Length > 0)
		{
			nodeBean.setStackalign(node.attribute("stackalign"));
		}
		else
		{
			if (currentDefStyle.getStackalign() != null)
			{
				nodeBean.setStackalign(currentDefStyle.getStackalign());
			}
		}
		if (node.attribute("charalign").Length > 0)
		{
			nodeBean.setCharalign(node.attribute("charalign"));
		}
		else
		{
			if (currentDefStyle.getCharalign() != null)
			{
				nodeBean.setCharalign(currentDefStyle.getCharalign());
			}
		}
		if (nodeBean.getCharalign() == null)
		{
			nodeBean.setCharalign(settings.getCharalign());
		}
		if (node.attribute("charspacing").Length > 0)
		{
			nodeBean.setCharspacing(node.attribute("charspacing"));
		}
		else
		{
			if (currentDefStyle.getCharspacing() != null)
			{
				nodeBean.setCharspacing(currentDefStyle.getCharspacing());
			}
		}
		if (nodeBean.getCharspacing() == null)
		{
			nodeBean.setCharspacing(settings.getCharspacing());
		}
		if (node.attribute("rowspacing").Length > 0)
		{
			nodeBean.setRowspacing(node.attribute("rowspacing"));
		}
		if (nodeBean.getRowspacing() == null)
		{
			nodeBean.setRowspacing(settings.getMrowspacing());
		}
		if (node.attribute("longdivstyle").Length > 0)
		{
			nodeBean.setLongdivstyle(node.attribute("longdivstyle"));
		}
		else
		{
			if (currentDefStyle.getLongdivstyle() != null)
			{
				nodeBean.setLongdivstyle(currentDefStyle.getLongdivstyle());
			}
		}

		return nodeBean;
	}

	private BaseBean loadMSGroup(XML node, BaseBean parentBean)
	{
		SGroupBean nodeBean = new SGroupBean(parentBean);
		if (node.attribute("position").Length > 0)
		{
			// The length becomes an int through a cast that truncates toward zero, so a getLength
			// result of 2.7 becomes 2 and -1.5 becomes -1.
			nodeBean.setPosition((int)LengthUtil.getLength(node.attribute("position"), 0d));
		}
		if (node.attribute("shift").Length > 0)
		{
			// shift is truncated the same way.
			nodeBean.setShift((int)LengthUtil.getLength(node.attribute("shift"), 0d));
		}

		return nodeBean;
	}

	private BaseBean loadMSRow(XML node, BaseBean parentBean)
	{
		SRowBean nodeBean = new SRowBean(parentBean);
		if (node.attribute("position").Length > 0)
		{
			// Same truncating int cast as in msgroup.
			nodeBean.setPosition((int)LengthUtil.getLength(node.attribute("position"), 0d));
		}

		return nodeBean;
	}

	private BaseBean loadMSCarries(XML node, BaseBean parentBean)
	{
		SCarriesBean nodeBean = new SCarriesBean(parentBean);
		if (node.attribute("position").Length > 0)
		{
			nodeBean.setPosition((int)LengthUtil.getLength(node.attribute("position"), 0d));
		}
		// location, crossout and carrythickness each resolve element, then scope, then settings.
		if (node.attribute("location").Length > 0)
		{
			nodeBean.setLocation(node.attribute("location"));
		}
		else
		{
			if (currentDefStyle.getLocation() != null)
			{
				nodeBean.setLocation(currentDefStyle.getLocation());
			}
		}
		if (nodeBean.getLocation() == null)
		{
			nodeBean.setLocation(settings.getLocation());

		}
		if (node.attribute("crossout").Length > 0)
		{
			nodeBean.setCrossout(node.attribute("crossout"));
		}
		else
		{
			if (currentDefStyle.getCrossout() != null)
			{
				nodeBean.setCrossout(currentDefStyle.getCrossout());
			}
		}
		if (nodeBean.getCrossout() == null)
		{
			nodeBean.setCrossout(settings.getCrossout());
		}
		if (node.attribute("carrythickness").Length > 0)
		{
			nodeBean.setCarrythickness(node.attribute("carrythickness"));
		}
		else
		{
			if (currentDefStyle.getCarrythickness() != null)
			{
				nodeBean.setCarrythickness(currentDefStyle.getCarrythickness());
			}
		}
		if (nodeBean.getCarrythickness() == null)
		{
			nodeBean.setCarrythickness(settings.getCarrythickness());
		}
		// scriptsizemultiplier is the element value or the settings value, never the scope; the
		// settings number becomes a string by concatenation, so the bean stores text in both
		// cases.
		if (node.attribute("scriptsizemultiplier").Length > 0)
		{
			nodeBean.setScriptsizemultiplier(node.attribute("scriptsizemultiplier"));
		}
		if (nodeBean.getScriptsizemultiplier() == null)
		{
			nodeBean.setScriptsizemultiplier("" + settings.getMscriptsizemultiplier());
		}

		return nodeBean;
	}

	private BaseBean loadMSCarry(XML node, BaseBean parentBean)
	{
		SCarryBean nodeBean = new SCarryBean(parentBean);
		// A single carry keeps only values on its own element; nothing is taken from the scope or
		// settings here.
		if (node.attribute("location").Length > 0)
		{
			nodeBean.setLocation(node.attribute("location"));
		}
		if (node.attribute("crossout").Length > 0)
		{
			nodeBean.setCrossout(node.attribute("crossout"));
		}
		if (node.attribute("carrythickness").Length > 0)
		{
			nodeBean.setCarrythickness(node.attribute("carrythickness"));
		}
		
		loadMrowAttributes(node, nodeBean);

		return nodeBean;
	}

	private BaseBean loadMSLine(XML node, BaseBean parentBean)
	{
		SLineBean nodeBean = new SLineBean(parentBean);
		if (node.attribute("position").Length > 0)
		{
			// position is kept as the raw string here, unlike msgroup, msrow and mscarries, which
			// cast it to an int.
			nodeBean.setPosition(node.attribute("position"));
		}
		if (node.attribute("length").Length > 0)
		{
			// length goes through the same truncating int cast as the msgroup values.
			nodeBean.setLength((int)LengthUtil.getLength(node.attribute("length"), 0d));
		}
		if (node.attribute("leftoverhang").Length > 0)
		{
			nodeBean.setLeftoverhang(node.attribute("leftoverhang"));
		}
		else
		{
			if (currentDefStyle.getLeftoverhang() != null)
			{
				nodeBean.setLeftoverhang(currentDefStyle.getLeftoverhang());
			}
		}
		if (node.attribute("rightoverhang").Length > 0)
		{
			nodeBean.setRightoverhang(node.attribute("rightoverhang"));
		}
		else
		{
			if (currentDefStyle.getRightoverhang() != null)
			{
				nodeBean.setRightoverhang(currentDefStyle.getRightoverhang());
			}
		}
		// mslinethickness ends at settings when neither element nor scope gives one.
		if (node.attribute("mslinethickness").Length > 0)
		{
			nodeBean.setMslinethickness(node.attribute("mslinethickness"));
		}
		else
		{
			if (currentDefStyle.getMslinethickness() != null)
			{
				nodeBean.setMslinethickness(currentDefStyle.getMslinethickness());
			}
		}
		if (nodeBean.getMslinethickness() == null)
		{
			nodeBean.setMslinethickness(settings.getMslinethickness());
		}

		return nodeBean;
	}

	private BaseBean loadMaction(XML node, BaseBean parentBean)
	{
		ActionBean nodeBean = new ActionBean(parentBean);
		
		if (node.attribute("actiontype").Length > 0)
		{
			nodeBean.setActiontype(node.attribute("actiontype"));
		}
		
		if (node.attribute("selection").Length > 0)
		{
			nodeBean.setSelection(node.attribute("selection"));
		}

		return nodeBean;
	}

	/* BaseBean creation methods */

	public static OBean getOBean(MathMLBean parent, String text)
	{
		// Builds an operator outside the XML path: no id is assigned, no attributes are read and
		// no IdManager is involved. The TextBean is constructed with the outer parent and attached
		// to the operator by addChild.
		OBean opNode = new OBean(parent);
		addStyleToBean(opNode, parent);
		TextBean textNode = new TextBean(parent);
		textNode.setText(text);
		addStyleToBean(textNode, parent);
		opNode.addChild(textNode);
		// copyParentStyle runs last, after both beans have taken direction, displaystyle and
		// scriptlevel from the parent.
		opNode.copyParentStyle(parent.getStyle());
		return opNode;
	}

	public static TBean getTBean(MathMLBean parent, String text)
	{
		// Same construction as getOBean with a TBean as the wrapper.
		TBean tNode = new TBean(parent);
		addStyleToBean(tNode, parent);
		TextBean textNode = new TextBean(parent);
		textNode.setText(text);
		addStyleToBean(textNode, parent);
		tNode.addChild(textNode);
		tNode.copyParentStyle(parent.getStyle());
		return tNode;
	}

	public static TextBean getTextBean(MathMLBean parent, string text)
	{
		// Null or whitespace-only text yields no bean. StringUtil.trim is used only for this test,
		// so "  x " produces a TextBean holding "  x " with its spaces.
		if (text == null)
		{
			return null;
		}
		string trimmed = StringUtil.trim(text);
		if (trimmed.Length == 0)
		{
			return null;
		}
		TextBean tokenNode = new TextBean(parent);
		// The default style is set here and again inside addStyleToBean, both times to the
		// parent's value.
		tokenNode.setCurrentDefStyle(parent.getCurrentDefStyle());
		tokenNode.setText(text);
		addStyleToBean(tokenNode, parent);
		tokenNode.copyParentStyle(parent.getStyle());
		return tokenNode;
	}

	/// <summary>
	/// Copies direction, displaystyle and scriptlevel from the parent's style and hands over the
	/// parent's default style; the static builders above use it instead of the attribute loading
	/// that XML nodes go through.
	/// </summary>
	private static void addStyleToBean(MathMLBean bean, MathMLBean parent)
	{
		bean.getStyle().setDir(parent.getStyle().getDir());
		bean.getStyle().setDisplaystyle(parent.getStyle().isDisplaystyle());
		bean.getStyle().setScriptlevel(parent.getStyle().getScriptlevel());
		bean.setCurrentDefStyle(parent.getCurrentDefStyle());
	}
}
}
