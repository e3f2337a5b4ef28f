/*
 * Turns a tree of MathML beans into indented MathML markup text. createBeanStructure starts a
 * depth-first walk at level 0, and processBeans picks one writer method from the bean's runtime
 * type. Each writer builds an attribute string through the layered loaders and the addAttribute
 * helpers, then appends its children's markup one level deeper. Most attributes are written only
 * when they differ from the bean's current default style or from the settings, so mainly
 * non-default values appear. A single MathMLSettings instance is passed unchanged down the whole
 * walk; getMiBean briefly changes a bean's own style and attributes and sets them back.
 */
using quaberia.common.util;

namespace quaberia.common
{
	/*
	* This program is designed to create the Mathml messup of of a bean structure.
	*/
	public class CreateMathMLFromBeans
	{

		//--------------------------------------------------------------------//

		public static string createBeanStructure(quaberia.common.mathml.beans.BaseBean bean)
		{
			// A new settings object is built on every call, so all comparisons against settings
			// values in the writers use whatever this constructor sets up; no caller can supply
			// its own.
			MathMLSettings settings = new MathMLSettings();
			// Level 0 is the depth of the root; every nesting step below adds one, and the level
			// only affects the indentation prefix from StringUtil.addTabs.
			return processBeans(bean,0,settings);
		}
	
	
		//--------------------------------------------------------------------//
		
		private static string processBeans(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// The first matching type test wins, so order matters. The shown calls prove several
			// subtype links: TrLabelBean is passed where a TrBean is expected, and MathBean,
			// StyleBean, SqrtBean, FencedBean, ErrorBean and the other row-like beans are passed
			// where a RowBean is expected. Any subtype must therefore be tested before its base
			// type.
			if (bean is quaberia.common.mathml.beans.MathBean)
			{
				return getMathBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.GlyphBean) 
			{
				return getMGlyphBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.IBean) 
			{
				return getMiBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.NBean) 
			{
				return getMnBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.OBean) 
			{
				return getMoBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TBean) 
			{
				return getMTBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TextBean) 
			{
				return getMTextBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SpaceBean) 
			{
				return getMSpaceBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SBean) 
			{
				return getMsBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.FracBean) 
			{
				return getMFracBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SqrtBean) 
			{
				return getMsqrtBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.RootBean) 
			{
				return getMrootBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.ErrorBean) 
			{
				return getMerrorBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.PaddedBean) 
			{
				return getMpaddedBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.PhantomBean) 
			{
				return getMphantomBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.FencedBean) 
			{
				return getMfencedBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.MencloseBean) 
			{
				return getMencloseBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SubBean) 
			{
				return getMsubBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SupBean) 
			{
				return getMsupBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SubSupBean) 
			{
				return getMsubsupBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.UnderBean) 
			{
				return getMunderBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.OverBean) 
			{
				return getMoverBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.UnderOverBean) 
			{
				return getMunderoverBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.MultiBean) 
			{
				return getMmultiscriptBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.PrescriptBean) 
			{
				return getMprescriptBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TableBean) 
			{
				return getMtableBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TrLabelBean) 
			{
				// TrLabelBean must stay above the TrBean test: a TrLabelBean also passes that test
				// and would otherwise be written as a plain mtr.
				return getMtrlabelBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TrBean) 
			{
				return getMtrBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.TdBean) 
			{
				return getMtdBean(bean,level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.AligngroupBean) 
			{
				return getMaligngroupBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.AlignmarkBean) 
			{
				return getMalignmarkBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.StackBean) 
			{
				return getMstackBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.MLongdivBean) 
			{
				return getMlongdivBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SGroupBean) 
			{
				return getMsgroupBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SRowBean) 
			{
				return getMsrowBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SCarriesBean) 
			{
				return getMscarriesBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SCarryBean) 
			{
				return getMscarryBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.SLineBean) 
			{
				return getMslineBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.NoneBean) 
			{
				return getMnoneBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.ActionBean) 
			{
				return getMactionBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.StyleBean) 
			{
				return getMStyleBean(bean, level,settings);
			}
			else if (bean is quaberia.common.mathml.beans.RowBean) 
			{
				// RowBean comes last because it is the base of many beans tested above; here it
				// only catches row beans that no more specific branch claimed.
				return getRowBean(bean, level,settings);
			}
			// An unlisted bean type, or a null bean (the is tests are false for null), yields an
			// empty string. A missing positional part such as a null base or exponent therefore
			// drops out of the output instead of failing.
			return "";
		}
	
		//--------------------------------------------------------------------//
		private static string getMactionBean(quaberia.common.mathml.beans.BaseBean bean, int level,MathMLSettings settings)
		{
			// maction takes the common attribute set. actiontype and selection are written
			// whenever they are non-null, with no comparison against defaults, and the children
			// follow one level deeper.
			quaberia.common.mathml.beans.ActionBean nodeBean = (quaberia.common.mathml.beans.ActionBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute1(attributes,"actiontype",nodeBean.getActiontype());
			attributes = addAttribute1(attributes,"selection",nodeBean.getSelection());
			
			buff.append(StringUtil.addTabs(level)+"<maction "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</maction>\n");
			
			return buff.toString();
		}


		//--------------------------------------------------------------------//
		private static string getMnoneBean(quaberia.common.mathml.beans.BaseBean bean, int level,MathMLSettings settings)
		{
			// none is written as a bare empty element: no id, no other attributes, and any
			// children of the bean are ignored.
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			buff.append(StringUtil.addTabs(level)+"<none/>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMslineBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msline attributes mix three kinds of defaults: fixed text for position and length,
			// the bean's default style for the overhangs, and both default style and settings for
			// the thickness.
			quaberia.common.mathml.beans.SLineBean nodeBean = (quaberia.common.mathml.beans.SLineBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"position",(nodeBean.getPosition() != null)? (nodeBean.getPosition()) : "","0");
			// The length is turned into text before the comparison with "0". A length of 0 is left
			// out, and a length of 3 writes length="3".
			attributes = addAttribute(attributes,"length",""+nodeBean.getLength(),"0");
			attributes = addAttribute(attributes,"leftoverhang",nodeBean.getLeftoverhang(),nodeBean.getCurrentDefStyle().getLeftoverhang());
			attributes = addAttribute(attributes,"rightoverhang",nodeBean.getRightoverhang(),nodeBean.getCurrentDefStyle().getRightoverhang());
			// The thickness is left out when it equals either the default style's value or the
			// settings' value, and written otherwise.
			attributes = addAttribute2(attributes,"mslinethickness",nodeBean.getMslinethickness(),nodeBean.getCurrentDefStyle().getMslinethickness(),settings.getMslinethickness());

			buff.append(StringUtil.addTabs(level)+"<msline "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</msline>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMscarryBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mscarry uses the row-level attribute set (common attributes plus rowalign, linestyle
			// and lineleading). Its children go through getRowChildren rather than getChildren.
			quaberia.common.mathml.beans.SCarryBean nodeBean = (quaberia.common.mathml.beans.SCarryBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);
			// Unlike mscarries below, these three values are not compared with any default, so
			// every value that reaches addAttribute1 is written.
			attributes = addAttribute1(attributes,"location",(nodeBean.getLocation() != null)? nodeBean.getLocation() : "");
			attributes = addAttribute1(attributes,"crossout",(nodeBean.getCrossout() != null)? nodeBean.getCrossout() : "");
			attributes = addAttribute1(attributes,"carrythickness",(nodeBean.getCarrythickness() != null)? nodeBean.getCarrythickness() : "");

			buff.append(StringUtil.addTabs(level)+"<mscarry "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mscarry>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMscarriesBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mscarries compares location, crossout and carrythickness against both the default
			// style and the settings. The mscarry element above writes the same attributes without
			// any comparison.
			quaberia.common.mathml.beans.SCarriesBean nodeBean = (quaberia.common.mathml.beans.SCarriesBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			// position is turned into text and left out only when that text is exactly "0".
			attributes = addAttribute(attributes,"position",""+nodeBean.getPosition(),"0");
			attributes = addAttribute2(attributes,"location",(nodeBean.getLocation() != null)? nodeBean.getLocation() : "",nodeBean.getCurrentDefStyle().getLocation(),settings.getLocation());
			attributes = addAttribute2(attributes,"crossout",(nodeBean.getCrossout() != null)? nodeBean.getCrossout() : "",nodeBean.getCurrentDefStyle().getCrossout(),settings.getCrossout());
			attributes = addAttribute2(attributes,"carrythickness",(nodeBean.getCarrythickness() != null)? nodeBean.getCarrythickness() : "",nodeBean.getCurrentDefStyle().getCarrythickness(),settings.getCarrythickness());
			// The settings value is turned into text first, so the attribute is left out only when
			// the two text forms match character for character.
			attributes = addAttribute(attributes,"scriptsizemultiplier",nodeBean.getScriptsizemultiplier(), ""+settings.getMscriptsizemultiplier());

			buff.append(StringUtil.addTabs(level)+"<mscarries "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mscarries>\n");
			
			return buff.toString();
		}
		
		//--------------------------------------------------------------------//
		private static string getMsrowBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msrow writes only the common attributes plus position, which is left out when its
			// text form is "0".
			quaberia.common.mathml.beans.SRowBean nodeBean = (quaberia.common.mathml.beans.SRowBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"position",""+nodeBean.getPosition(),"0");

			buff.append(StringUtil.addTabs(level)+"<msrow "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</msrow>\n");
			
			return buff.toString();
		}
		
		//--------------------------------------------------------------------//
		private static string getMsgroupBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msgroup adds position and shift to the common attributes; each is turned into text
			// and left out when it reads "0".
			quaberia.common.mathml.beans.SGroupBean nodeBean = (quaberia.common.mathml.beans.SGroupBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"position",""+nodeBean.getPosition(),"0");
			attributes = addAttribute(attributes,"shift",""+nodeBean.getShift(),"0");		

			buff.append(StringUtil.addTabs(level)+"<msgroup "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</msgroup>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMlongdivBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mlongdiv writes the same attribute set as mstack below plus longdivstyle, and
			// renders its children in stored order through getChildren.
			quaberia.common.mathml.beans.MLongdivBean nodeBean = (quaberia.common.mathml.beans.MLongdivBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign());
			attributes = addAttribute(attributes,"stackalign",nodeBean.getStackalign(),nodeBean.getCurrentDefStyle().getStackalign());
			attributes = addAttribute2(attributes,"charalign",nodeBean.getCharalign(),nodeBean.getCurrentDefStyle().getCharalign(),settings.getCharalign());
			attributes = addAttribute2(attributes,"charspacing",nodeBean.getCharspacing(),nodeBean.getCurrentDefStyle().getCharspacing(),settings.getCharspacing());
			// rowspacing is compared only with settings.getMrowspacing, not with the default
			// style, unlike the charalign and charspacing lines above.
			attributes = addAttribute(attributes,"rowspacing",nodeBean.getRowspacing() ,settings.getMrowspacing());
			attributes = addAttribute(attributes,"longdivstyle",nodeBean.getLongdivstyle(),nodeBean.getCurrentDefStyle().getLongdivstyle());

			buff.append(StringUtil.addTabs(level)+"<mlongdiv "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mlongdiv>\n");
			
			return buff.toString();
		}
		//--------------------------------------------------------------------//
		private static string getMstackBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mstack writes align and stackalign against the default style, charalign and
			// charspacing against both default style and settings, and rowspacing against the
			// settings.
			quaberia.common.mathml.beans.StackBean nodeBean = (quaberia.common.mathml.beans.StackBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign());
			attributes = addAttribute(attributes,"stackalign",nodeBean.getStackalign(),nodeBean.getCurrentDefStyle().getStackalign());
			attributes = addAttribute2(attributes,"charalign",nodeBean.getCharalign(),nodeBean.getCurrentDefStyle().getCharalign(),settings.getCharalign());
			attributes = addAttribute2(attributes,"charspacing",nodeBean.getCharspacing(),nodeBean.getCurrentDefStyle().getCharspacing(),settings.getCharspacing());
			attributes = addAttribute(attributes,"rowspacing",nodeBean.getRowspacing() ,settings.getMrowspacing());

			buff.append(StringUtil.addTabs(level)+"<mstack "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mstack>\n");
			
			return buff.toString();
		}
		//--------------------------------------------------------------------//
		private static string getMalignmarkBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// malignmark is self-closing: only the common attributes and edge are written, and any
			// children of the bean are not rendered.
			quaberia.common.mathml.beans.AlignmarkBean nodeBean = (quaberia.common.mathml.beans.AlignmarkBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"edge",nodeBean.getEdge(),nodeBean.getCurrentDefStyle().getEdge());

			buff.append(StringUtil.addTabs(level)+"<malignmark "+StringUtil.trim(attributes)+ "/>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMaligngroupBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// maligngroup is also self-closing; groupalign is left out when it matches the default
			// style.
			quaberia.common.mathml.beans.AligngroupBean nodeBean = (quaberia.common.mathml.beans.AligngroupBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"groupalign",nodeBean.getGroupalign(),nodeBean.getCurrentDefStyle().getGroupalign());

			buff.append(StringUtil.addTabs(level)+"<maligngroup "+StringUtil.trim(attributes)+ "/>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMtdBean(quaberia.common.mathml.beans.BaseBean bean,int level, MathMLSettings settings)
		{
			// mtd uses the row-level attribute set. rowalign, columnalign, rowspan and columnspan
			// are written whenever non-null; only groupalign is compared with a default.
			quaberia.common.mathml.beans.TdBean nodeBean = (quaberia.common.mathml.beans.TdBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);
			attributes = addAttribute1(attributes,"rowalign",nodeBean.getRowalign());
			attributes = addAttribute1(attributes,"columnalign",nodeBean.getColumnalign());
			attributes = addAttribute1(attributes,"rowspan",nodeBean.getRowspan());
			attributes = addAttribute1(attributes,"columnspan",nodeBean.getColumnspan());
			attributes = addAttribute(attributes,"groupalign",nodeBean.getGroupalign(),nodeBean.getCurrentDefStyle().getGroupalign());

			buff.append(StringUtil.addTabs(level)+"<mtd "+StringUtil.trim(attributes)+ ">\n");
			// Through getRowChildren, each direct child of the cell contributes only the markup of
			// its own children, which is indented one level below the mtd.
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mtd>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMtrBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mtr shares its attribute set with mlabeledtr through loadMTrAttributes. Its direct
			// children are rendered as full elements one level deeper.
			quaberia.common.mathml.beans.TrBean nodeBean = (quaberia.common.mathml.beans.TrBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMTrAttributes(nodeBean, settings);

			buff.append(StringUtil.addTabs(level)+"<mtr "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mtr>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMtrlabelBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mlabeledtr differs from mtr only in its tag name; attributes and child rendering are
			// the same.
			quaberia.common.mathml.beans.TrLabelBean nodeBean = (quaberia.common.mathml.beans.TrLabelBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMTrAttributes(nodeBean, settings);

			buff.append(StringUtil.addTabs(level)+"<mlabeledtr "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mlabeledtr>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string loadMTrAttributes(quaberia.common.mathml.beans.TrBean nodeBean, MathMLSettings settings)
		{
			// The three row attributes are written whenever non-null, with no default comparison,
			// on top of the common attributes.
			string attributes = loadCommunAttributes(nodeBean, settings);
			attributes = addAttribute1(attributes,"rowalign", nodeBean.getRowalign());
			attributes = addAttribute1(attributes,"columnalign", nodeBean.getColumnalign());
			attributes = addAttribute1(attributes,"columnspacing", nodeBean.getColumnspacing());
			return attributes;
		}
	
		//--------------------------------------------------------------------//
		private static string getMtableBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mtable writes the largest attribute set. Each value is compared against the bean's
			// default style, the settings, a fixed literal, or the table's own style colour, and
			// is left out when it matches.
			quaberia.common.mathml.beans.TableBean nodeBean = (quaberia.common.mathml.beans.TableBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean, settings);

			// align is left out when it equals the default style's value or "axis"; rowalign is
			// left out likewise when it equals the default or "baseline".
			attributes = addAttribute2(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign(),"axis");
			attributes = addAttribute2(attributes,"rowalign",nodeBean.getRowalign(),nodeBean.getCurrentDefStyle().getRowalign(),"baseline");
			attributes = addAttribute(attributes,"columnalign",nodeBean.getColumnalign(),nodeBean.getCurrentDefStyle().getColumnalign());
			attributes = addAttribute(attributes,"groupalign",nodeBean.getGroupalign(),nodeBean.getCurrentDefStyle().getGroupalign());
			attributes = addAttribute(attributes,"alignmentscope",nodeBean.getAlignmentscope(),nodeBean.getCurrentDefStyle().getAlignmentscope());
			// columnwidth is left out at "auto". width and height are written whenever non-null.
			attributes = addAttribute(attributes,"columnwidth",nodeBean.getColumnwidth(),"auto");
			attributes = addAttribute1(attributes,"width",nodeBean.getWidth());
			attributes = addAttribute1(attributes,"height",nodeBean.getHeight());
			attributes = addAttribute2(attributes,"rowspacing",nodeBean.getRowspacing(),nodeBean.getCurrentDefStyle().getRowspacing(),settings.getRowspacing());
			attributes = addAttribute2(attributes,"columnspacing",nodeBean.getColumnspacing(),nodeBean.getCurrentDefStyle().getColumnspacing(),settings.getColumnspacing());
			attributes = addAttribute2(attributes,"rowlines",nodeBean.getRowlines(),nodeBean.getCurrentDefStyle().getRowlines(),settings.getRowlines());
			// The line and frame colours are left out when they equal the colour of the table's
			// own style. The matching width attributes are read from the thickness getters and
			// left out at "1".
			attributes = addAttribute(attributes,"rowlinescolor",nodeBean.getRowlinescolor(),nodeBean.getStyle().getColor());
			attributes = addAttribute(attributes,"rowlineswidth",nodeBean.getRowlinesthickness(),"1");			
			attributes = addAttribute2(attributes,"columnlines",nodeBean.getColumnlines(),nodeBean.getCurrentDefStyle().getColumnlines(),settings.getColumnlines());
			attributes = addAttribute(attributes,"columnlinescolor",nodeBean.getColumnlinescolor(),nodeBean.getStyle().getColor());
			attributes = addAttribute(attributes,"columnlineswidth",nodeBean.getColumnlinesthickness(),"1");
			attributes = addAttribute2(attributes,"frame",nodeBean.getFrame(),nodeBean.getCurrentDefStyle().getFrame(),settings.getFrame());
			attributes = addAttribute(attributes,"framecolor",nodeBean.getFramecolor(),nodeBean.getStyle().getColor());
			attributes = addAttribute(attributes,"framewidth",nodeBean.getFramethickness(),"1");
			attributes = addAttribute2(attributes,"framespacing",nodeBean.getFramespacing(),nodeBean.getCurrentDefStyle().getFramespacing(),settings.getFramespacing());
			// equalrows and equalcolumns are left out when they equal the default style's value or
			// "false".
			attributes = addAttribute2(attributes,"equalrows",nodeBean.getEqualrows(),nodeBean.getCurrentDefStyle().getEqualrows(),"false");
			attributes = addAttribute2(attributes,"equalcolumns",nodeBean.getEqualcolumns(),nodeBean.getCurrentDefStyle().getEqualcolumns(),"false");
			attributes = addAttribute2(attributes,"side",nodeBean.getSide(),nodeBean.getCurrentDefStyle().getSide(),settings.getSide());
			attributes = addAttribute2(attributes,"minlabelspacing",nodeBean.getMinlabelspacing(),nodeBean.getCurrentDefStyle().getMinlabelspacing(),settings.getMinlabelspacing());

			buff.append(StringUtil.addTabs(level)+"<mtable "+StringUtil.trim(attributes)+ ">\n");
			// The rows are rendered through getChildren, so each row bean keeps its own mtr or
			// mlabeledtr element one level deeper.
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mtable>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMprescriptBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			buff.append(StringUtil.addTabs(level)+"<mprescripts/>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMmultiscriptBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mmultiscripts renders its children in stored order, so prescript and none markers
			// appear exactly where they sit in the child list.
			quaberia.common.mathml.beans.MultiBean nodeBean = (quaberia.common.mathml.beans.MultiBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"superscriptshift",nodeBean.getSupscriptshift(),nodeBean.getCurrentDefStyle().getSuperscriptshift());
			attributes = addAttribute(attributes,"subscriptshift",nodeBean.getSubscriptshift(),nodeBean.getCurrentDefStyle().getSubscriptshift());

			buff.append(StringUtil.addTabs(level)+"<mmultiscripts "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mmultiscripts>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMunderoverBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// munderover combines the accentunder and accent handling of munder and mover, then
			// writes base, under and over as positional children.
			quaberia.common.mathml.beans.UnderOverBean nodeBean = (quaberia.common.mathml.beans.UnderOverBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean, settings);
			// Each flag is compared with the default style's text value: when a default exists,
			// the flag is written only if its text form differs from it; when there is none, the
			// flag is written only when true.
			string def1 = nodeBean.getCurrentDefStyle().getAccentunder();
			string s1;
			if (def1 != null) {
				s1 = ""+nodeBean.isAccentunder();
				if (!def1.Equals(s1)) {
					attributes = attributes +  "accentunder=\"" + s1 + "\" ";
				}
			} else {
				if (nodeBean.isAccentunder()) {
					attributes = attributes +  "accentunder=\"" + nodeBean.isAccentunder() + "\" ";
				}
			}

			string def2 = nodeBean.getCurrentDefStyle().getAccent();
			string s2;
			if (def2 != null) {
				s2 = ""+nodeBean.isAccent();
				if (!def2.Equals(s2)) {
					attributes = attributes +  "accent=\"" + s2 + "\" ";
				}
			} else {
				if (nodeBean.isAccent()) {
					attributes = attributes +  "accent=\"" + nodeBean.isAccent() + "\" ";
				}
			}

			// underspace and overspace are compared with the settings, while align is compared
			// with the default style.
			attributes = addAttribute(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign());
			attributes = addAttribute(attributes,"underspace",nodeBean.getUnderSpace(),settings.getUnderSpace());
			attributes = addAttribute(attributes,"overspace",nodeBean.getOverSpace(),settings.getOverSpace());

			buff.append(StringUtil.addTabs(level)+"<munderover "+StringUtil.trim(attributes)+ ">\n");
			// MathML reads these children by position, so the order base, getSub (under), getExp
			// (over) must stay. A null part yields an empty string, leaving fewer children.
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			buff.append(processBeans(nodeBean.getSub(),level+1,settings));
			buff.append(processBeans(nodeBean.getExp(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</munderover>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMoverBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mover writes accent by the same default-or-true rule as munderover, then align and
			// overspace, then base and exponent.
			quaberia.common.mathml.beans.OverBean nodeBean = (quaberia.common.mathml.beans.OverBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean, settings);

			// With no default accent in the style, the attribute appears only when the bean's flag
			// is true. With a default, it appears when the text of the flag differs from the
			// default's text.
			string def = nodeBean.getCurrentDefStyle().getAccent();
			string s;
			if (def != null) {
				s = ""+nodeBean.isAccent();
				if (!def.Equals(s)) {
					attributes = attributes +  "accent=\"" + s + "\" ";
				}
			} else {
				if (nodeBean.isAccent()) {
					attributes = attributes +  "accent=\"" + nodeBean.isAccent() + "\" ";
				}
			}
			attributes = addAttribute(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign());
			attributes = addAttribute(attributes,"overspace",nodeBean.getOverSpace(),settings.getOverSpace());

			buff.append(StringUtil.addTabs(level)+"<mover "+StringUtil.trim(attributes)+ ">\n");
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			// The over part comes from getExp and must follow the base.
			buff.append(processBeans(nodeBean.getExp(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</mover>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMunderBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// munder writes accentunder by the same rule as mover's accent, then align and
			// underspace, then base and under part.
			quaberia.common.mathml.beans.UnderBean nodeBean = (quaberia.common.mathml.beans.UnderBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean, settings);
			
			string def = nodeBean.getCurrentDefStyle().getAccentunder();
			string s;
			if (def != null) {
				s = ""+nodeBean.isAccentunder();
				if (!def.Equals(s)) {
					attributes = attributes +  "accentunder=\"" + s + "\" ";
				}
			} else {
				if (nodeBean.isAccentunder()) {
					attributes = attributes +  "accentunder=\"" + nodeBean.isAccentunder() + "\" ";
				}
			}
			attributes = addAttribute(attributes,"align",nodeBean.getAlign(),nodeBean.getCurrentDefStyle().getAlign());
			attributes = addAttribute(attributes,"underspace",nodeBean.getUnderSpace(),settings.getUnderSpace());
			buff.append(StringUtil.addTabs(level)+"<munder "+StringUtil.trim(attributes)+ ">\n");
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			// The under part is read from getSub and must come second.
			buff.append(processBeans(nodeBean.getSub(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</munder>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMsubsupBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msubsup compares both script shifts with the default style and then writes three
			// positional children.
			quaberia.common.mathml.beans.SubSupBean nodeBean = (quaberia.common.mathml.beans.SubSupBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"superscriptshift",nodeBean.getSuperscriptshift(),nodeBean.getCurrentDefStyle().getSuperscriptshift());
			attributes = addAttribute(attributes,"subscriptshift",nodeBean.getSubscriptshift(),nodeBean.getCurrentDefStyle().getSubscriptshift());
			buff.append(StringUtil.addTabs(level)+"<msubsup "+StringUtil.trim(attributes)+ ">\n");
			// The order base, subscript (getSub), superscript (getExp) is positional and must not
			// change.
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			buff.append(processBeans(nodeBean.getSub(),level+1,settings));
			buff.append(processBeans(nodeBean.getExp(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</msubsup>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMsupBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msup writes only superscriptshift beyond the common set, then base and exponent.
			quaberia.common.mathml.beans.SupBean nodeBean = (quaberia.common.mathml.beans.SupBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"superscriptshift",nodeBean.getSuperscriptshift(),nodeBean.getCurrentDefStyle().getSuperscriptshift());
			
			buff.append(StringUtil.addTabs(level)+"<msup "+StringUtil.trim(attributes)+ ">\n");
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			buff.append(processBeans(nodeBean.getExp(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</msup>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMsubBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msub writes only subscriptshift beyond the common set, then base and subscript.
			quaberia.common.mathml.beans.SubBean nodeBean = (quaberia.common.mathml.beans.SubBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"subscriptshift",nodeBean.getSubscriptshift(),nodeBean.getCurrentDefStyle().getSubscriptshift());

			buff.append(StringUtil.addTabs(level)+"<msub "+StringUtil.trim(attributes)+ ">\n");
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			buff.append(processBeans(nodeBean.getSub(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</msub>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMencloseBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// menclose uses the row-level attribute set and renders its content through
			// getRowChildren.
			quaberia.common.mathml.beans.MencloseBean nodeBean = (quaberia.common.mathml.beans.MencloseBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);
			// In these calls the settings value comes before the default-style value, but
			// addAttribute2 checks both, so their order does not change the result. linethickness
			// is compared with the style's enclosethickness.
			attributes = addAttribute2(attributes,"notation",nodeBean.getNotation(),settings.getNotation(),nodeBean.getCurrentDefStyle().getNotation());
			attributes = addAttribute2(attributes,"linethickness",nodeBean.getLinethickness(),settings.getLinethickness(),nodeBean.getCurrentDefStyle().getEnclosethickness());
			attributes = addAttribute2(attributes,"space",nodeBean.getSpace(),settings.getEnclosespace(),nodeBean.getCurrentDefStyle().getEnclosespace());
			attributes = addAttribute2(attributes,"rounded",nodeBean.getRounded(),settings.getEncloserounded(),nodeBean.getCurrentDefStyle().getEncloserounded());
			
			buff.append(StringUtil.addTabs(level)+"<menclose "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</menclose>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMfencedBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mfenced uses the row-level attributes. open and close fall back to fixed parentheses
			// when the default style has no value.
			quaberia.common.mathml.beans.FencedBean nodeBean = (quaberia.common.mathml.beans.FencedBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);
			// Without a default open value in the style, "(" is the default: an open of "(" is
			// left out and an open of "[" writes open="[".
			if (nodeBean.getCurrentDefStyle().getOpen() == null)
			{
				attributes = addAttribute(attributes,"open",nodeBean.getOpen(),"(");
			}
			else
			{
				attributes = addAttribute(attributes,"open",nodeBean.getOpen(),nodeBean.getCurrentDefStyle().getOpen());
			}
			if (nodeBean.getCurrentDefStyle().getClose() == null)
			{
				attributes = addAttribute(attributes,"close",nodeBean.getClose(),")");
			}
			else
			{
				attributes = addAttribute(attributes,"close",nodeBean.getClose(),nodeBean.getCurrentDefStyle().getClose());
			}
			// separators is compared only with the default style; when that default is null, any
			// non-null value is written.
			attributes = addAttribute(attributes,"separators",nodeBean.getSeparators(),nodeBean.getCurrentDefStyle().getSeparators());

			buff.append(StringUtil.addTabs(level)+"<mfenced "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mfenced>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMphantomBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mphantom writes only the row-level attributes and its row children.
			quaberia.common.mathml.beans.PhantomBean nodeBean = (quaberia.common.mathml.beans.PhantomBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMrowAttributes(nodeBean,settings);
			
			buff.append(StringUtil.addTabs(level)+"<mphantom "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mphantom>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMpaddedBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mpadded writes width, lspace, height and depth whenever they are non-null, with no
			// default comparison.
			quaberia.common.mathml.beans.PaddedBean nodeBean = (quaberia.common.mathml.beans.PaddedBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMrowAttributes(nodeBean,settings);

			attributes = addAttribute1(attributes,"width",nodeBean.getWidth());
			attributes = addAttribute1(attributes,"lspace",nodeBean.getLspace());
			attributes = addAttribute1(attributes,"height",nodeBean.getHeight());
			attributes = addAttribute1(attributes,"depth",nodeBean.getDepth());
			
			buff.append(StringUtil.addTabs(level)+"<mpadded "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mpadded>\n");
			
			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMerrorBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// merror drops a mathcolor equal to the settings' error colour from the attribute
			// string.
			quaberia.common.mathml.beans.ErrorBean nodeBean = (quaberia.common.mathml.beans.ErrorBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMrowAttributes(nodeBean,settings);

			// The search text includes the leading space, which matches the trailing space left by
			// the attribute before it. Trace: with error colour red, the text ' id="e1"
			// mathcolor="red" ' loses ' mathcolor="red"' and becomes ' id="e1" '.
			string def = " mathcolor=\"" + settings.getErrorColor() + "\"";
			if (System.StringEx.JavaIndexOf(attributes, def) > -1) {
				int index = System.StringEx.JavaIndexOf(attributes, def);
				// Only the first occurrence is cut out. The end index of JavaSubstring is the
				// string length, so everything after the match is kept.
				attributes = System.StringEx.JavaSubstring(attributes, 0, index) + System.StringEx.JavaSubstring(attributes, index+def.Length, attributes.Length);
			}

			buff.append(StringUtil.addTabs(level)+"<merror "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</merror>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMrootBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mroot uses the common attribute set, unlike msqrt, and writes base and index as
			// positional children.
			quaberia.common.mathml.beans.RootBean nodeBean = (quaberia.common.mathml.beans.RootBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean,settings);
			
			// closed is written whenever the bean's flag differs from settings.isSqrtClosed(),
			// whether true or false.
			if (nodeBean.isClosed() != settings.isSqrtClosed())
			{
				attributes = attributes +  "closed=\"" + nodeBean.isClosed() + "\" ";
			}
			attributes = addAttribute(attributes,"closedlength",nodeBean.getClosedLength(),settings.getSqrtClosedLength());

			buff.append(StringUtil.addTabs(level)+"<mroot "+StringUtil.trim(attributes)+ ">\n");
			// The base must come before the index.
			buff.append(processBeans(nodeBean.getBase(),level+1,settings));
			buff.append(processBeans(nodeBean.getIndex(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</mroot>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMsqrtBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// msqrt shares the closed and closedlength logic with mroot but uses the row-level
			// attributes, and its content comes from getRowChildren.
			quaberia.common.mathml.beans.SqrtBean nodeBean = (quaberia.common.mathml.beans.SqrtBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMrowAttributes(nodeBean,settings);
			
			if (nodeBean.isClosed() != settings.isSqrtClosed())
			{
				attributes = attributes +  "closed=\"" + nodeBean.isClosed() + "\" ";
			}
			attributes = addAttribute(attributes,"closedlength",nodeBean.getClosedLength(),settings.getSqrtClosedLength());

			buff.append(StringUtil.addTabs(level)+"<msqrt "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</msqrt>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMFracBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mfrac writes line, spacing, bevelled and alignment attributes, then numerator and
			// denominator as positional children.
			quaberia.common.mathml.beans.FracBean nodeBean = (quaberia.common.mathml.beans.FracBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean,settings);
			// linethickness is left out when it equals the settings value or the default style's
			// value. lineCapMargin and space are compared only with the settings.
			attributes = addAttribute2(attributes,"linethickness",nodeBean.getLinethickness(),settings.getLinethickness(),nodeBean.getCurrentDefStyle().getLinethickness());
			attributes = addAttribute(attributes,"lineCapMargin",nodeBean.getLineCapMargin(),settings.getFractionLineCapMargin());
			attributes = addAttribute(attributes,"space",nodeBean.getSpace(),settings.getFractionSpace());
			
			// bevelled follows the same default-or-true rule as the accent flags: with a default,
			// the flag is written when its text differs; without one, only when true.
			string def1 = nodeBean.getCurrentDefStyle().getBevelled();
			string s1;
			if (def1 != null) {
				s1 = ""+nodeBean.isBevelled();
				if (!def1.Equals(s1)) {
					attributes = attributes +  "bevelled=\"" + s1 + "\" ";
				}
			} else {
				if (nodeBean.isBevelled()) {
					attributes = attributes +  "bevelled=\"" + nodeBean.isBevelled() + "\" ";
				}
			}
			attributes = addAttribute(attributes,"numalign",nodeBean.getNumalign(),nodeBean.getCurrentDefStyle().getNumalign());
			attributes = addAttribute(attributes,"denomalign",nodeBean.getDenomalign(),nodeBean.getCurrentDefStyle().getDenomalign());

			buff.append(StringUtil.addTabs(level)+"<mfrac "+StringUtil.trim(attributes)+ ">\n");
			// Numerator first and denominator second; a null part gives an empty string.
			buff.append(processBeans(nodeBean.getNum(),level+1,settings));
			buff.append(processBeans(nodeBean.getDenum(),level+1,settings));
			buff.append(StringUtil.addTabs(level)+"</mfrac>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMsBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// ms writes lquote and rquote against the default style and places its children's
			// markup inline between the tags.
			quaberia.common.mathml.beans.SBean nodeBean = (quaberia.common.mathml.beans.SBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute(attributes,"lquote",nodeBean.getLquote(),nodeBean.getCurrentDefStyle().getLquote());
			attributes = addAttribute(attributes,"rquote",nodeBean.getRquote(),nodeBean.getCurrentDefStyle().getRquote());

			// The content sits on the same line as the tags, so only one indentation prefix and
			// one newline are written for the whole element.
			buff.append(StringUtil.addTabs(level)+"<ms "+StringUtil.trim(attributes)+"" + ">" + getChildren(bean,level,settings)+"</ms>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMSpaceBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mspace uses the indent attribute set, so line-breaking and indent attributes are
			// included along with its size attributes.
			quaberia.common.mathml.beans.SpaceBean nodeBean = (quaberia.common.mathml.beans.SpaceBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadIndent(nodeBean,settings);
			attributes = addAttribute(attributes,"width",nodeBean.getWidth(),nodeBean.getCurrentDefStyle().getWidth());
			attributes = addAttribute(attributes,"height",nodeBean.getHeight(),nodeBean.getCurrentDefStyle().getHeight());
			attributes = addAttribute(attributes,"depth",nodeBean.getDepth(),nodeBean.getCurrentDefStyle().getDepth());
			attributes = addAttribute(attributes,"linebreak",nodeBean.getLinebreak(),nodeBean.getCurrentDefStyle().getLinebreak());
			// An explicit closing tag is written even though the element never has content here.
			buff.append(StringUtil.addTabs(level)+"<mspace "+StringUtil.trim(attributes)+ "></mspace>\n");

			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string getMTextBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// Text nodes return their text as is, with no indentation, tag or newline, so it lands
			// inline between a token element's tags.
			quaberia.common.mathml.beans.TextBean nodeBean = (quaberia.common.mathml.beans.TextBean) bean;
			
			return nodeBean.getText();
		}
	
		//--------------------------------------------------------------------//
		private static string getMTBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mtext writes only the common attributes and places its children inline between the
			// tags.
			quaberia.common.mathml.beans.TBean nodeBean = (quaberia.common.mathml.beans.TBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadCommunAttributes(nodeBean,settings);

			buff.append(StringUtil.addTabs(level)+"<mtext "+StringUtil.trim(attributes)+ ">"+ getChildren(bean,level,settings) +"</mtext>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMoBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mo uses the indent attribute set and compares each operator property with the bean's
			// default style. The getters ending in S supply the text form that the comparison
			// needs.
			quaberia.common.mathml.beans.OBean nodeBean = (quaberia.common.mathml.beans.OBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadIndent(nodeBean,settings);
			attributes = addAttribute(attributes,"form",nodeBean.getFormS(),nodeBean.getCurrentDefStyle().getForm());
			attributes = addAttribute(attributes,"fence",nodeBean.getFenceS(),nodeBean.getCurrentDefStyle().getFence());
			attributes = addAttribute(attributes,"separator",nodeBean.getSeparatorS(),nodeBean.getCurrentDefStyle().getSeparator());
			attributes = addAttribute(attributes,"lspace",nodeBean.getLspaceS(),nodeBean.getCurrentDefStyle().getLspace());
			attributes = addAttribute(attributes,"rspace",nodeBean.getRspaceS(),nodeBean.getCurrentDefStyle().getRspace());
			attributes = addAttribute(attributes,"accent",nodeBean.getAccentS(),nodeBean.getCurrentDefStyle().getAccent());
			attributes = addAttribute(attributes,"stretchy",nodeBean.getStretchyS(),nodeBean.getCurrentDefStyle().getStretchy());
			attributes = addAttribute(attributes,"maxsize",nodeBean.getMaxsize(),nodeBean.getCurrentDefStyle().getMaxsize());
			attributes = addAttribute(attributes,"minsize",nodeBean.getMinsize(),nodeBean.getCurrentDefStyle().getMinsize());
			attributes = addAttribute(attributes,"largeop",nodeBean.getLargeopS(),nodeBean.getCurrentDefStyle().getLargeop());
			attributes = addAttribute(attributes,"movablelimits",nodeBean.getMovablelimitsS(),nodeBean.getCurrentDefStyle().getMovablelimits());
			attributes = addAttribute(attributes,"linebreakmultchar",nodeBean.getLinebreakmultchar(),nodeBean.getCurrentDefStyle().getLinebreakmultchar());
			// Content is inline, so the text of the operator stays on the tag's line.
			buff.append(StringUtil.addTabs(level)+"<mo "+StringUtil.trim(attributes)+ ">"+ getChildren(bean,level,settings) +"</mo>\n");

			return buff.toString();
		}

		//--------------------------------------------------------------------//
		private static string addAttribute2(string text, string attribute, string value, string defValue, string defValue2)
		{
			// The value is written only when it is non-null and differs from both defaults. Trace:
			// value "2", defaults "1" and "2" writes nothing; value "3" appends 'name="3" '.
			if (value != null)
			{
				if ((!value.Equals(defValue)) && (!value.Equals(defValue2)))
				{
					text = text +  attribute +  "=\"" + value + "\" ";
				}
			}
			return text;
		}

		//--------------------------------------------------------------------//
		private static string addAttribute1(string text, string attribute, string value)
		{
			// Any non-null value is written, including an empty string; only null is skipped.
			if (value != null)
			{
				text = text +  attribute +  "=\"" + value + "\" ";
			}
			return text;
		}
	
		//--------------------------------------------------------------------//
		private static string addAttribute(string text, string attribute, string value, string defValue)
		{
			// Each appended attribute ends with a space, so the next one can simply be
			// concatenated. A null default never equals a non-null value, so in that case the
			// value is always written.
			if (value != null)
			{
				if (!value.Equals(defValue))
				{
					text = text +  attribute +  "=\"" + value + "\" ";
				}
			}
			return text;
		}

		//--------------------------------------------------------------------//
		private static string loadIndent(quaberia.common.mathml.beans.IndentBean bean, MathMLSettings settings)
		{
			// The indent attribute set used by mo and mspace: common attributes, then
			// line-breaking and the six indent attributes, each compared with the default style.
			string attributes = loadCommunAttributes(bean,settings);
			attributes = addAttribute(attributes,"linebreak",bean.getLinebreak(),bean.getCurrentDefStyle().getLinebreak());
			attributes = addAttribute(attributes,"lineleading",bean.getLineleading(),bean.getCurrentDefStyle().getLineleading());
			// Trace: with infixlinebreakstyle "before" and linebreakstyle "after" in the default
			// style, a value "before" writes the literal infixlinebreakstyle, "after" writes
			// nothing, and "duplicate" writes that value.
			if (bean.getLinebreakstyle() != null)
			{
				string lbstyle = bean.getLinebreakstyle();
				string def1 = bean.getCurrentDefStyle().getInfixlinebreakstyle();
				string def2 = bean.getCurrentDefStyle().getLinebreakstyle();
				if (lbstyle.Equals(def1))
				{
					attributes += "linebreakstyle=\"infixlinebreakstyle\" ";
				}
				else if (!lbstyle.Equals(def2))
				{
					attributes = attributes +  "linebreakstyle=\"" + lbstyle + "\" ";
				}
			}
			attributes = addAttribute(attributes,"indentalign",bean.getIndentalign(),bean.getCurrentDefStyle().getIndentalign());
			attributes = addAttribute(attributes,"indentshift",bean.getIndentshift(),bean.getCurrentDefStyle().getIndentshift());
			attributes = addAttribute(attributes,"indenttarget",bean.getIndenttarget(),bean.getCurrentDefStyle().getIndenttarget());
			attributes = addAttribute(attributes,"indentalignfirst",bean.getIndentalignfirst(),bean.getCurrentDefStyle().getIndentalignfirst());
			attributes = addAttribute(attributes,"indentshiftfirst",bean.getIndentshiftfirst(),bean.getCurrentDefStyle().getIndentshiftfirst());
			attributes = addAttribute(attributes,"indentalignlast",bean.getIndentalignlast(),bean.getCurrentDefStyle().getIndentalignlast());
			attributes = addAttribute(attributes,"indentshiftlast",bean.getIndentshiftlast(),bean.getCurrentDefStyle().getIndentshiftlast());
			return attributes;
		}

		//--------------------------------------------------------------------//
		private static string getMnBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mn writes only the common attributes, with the number text inline between the tags.
			quaberia.common.mathml.beans.NBean nodeBean = (quaberia.common.mathml.beans.NBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadCommunAttributes(nodeBean,settings);
			buff.append(StringUtil.addTabs(level)+"<mn "+StringUtil.trim(attributes)+ ">"+ getChildren(bean,level,settings) +"</mn>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMiBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			quaberia.common.mathml.beans.IBean nodeBean = (quaberia.common.mathml.beans.IBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			// The attribute string is filled by one of the two branches below.
			string attributes = "";
			// In MathML a single-character mi is italic by default. For such identifiers italic is
			// switched off and mathvariant cleared while the attributes are read, so they are read
			// as for a non-italic identifier. Both are set back afterwards. Multi-character or
			// non-italic identifiers are read unchanged.
			if ((nodeBean.hasOneCharText()) && nodeBean.getStyle().isItalic())
			{
				nodeBean.getStyle().setItalic(false);
				string mathvariant = nodeBean.getAttribute("mathvariant");
				nodeBean.clearAttribute("mathvariant");
				attributes = loadCommunAttributes(nodeBean,settings);
				nodeBean.getStyle().setItalic(true);
				// mathvariant is put back only when it had a value, so a bean that had none is
				// left without one. While it is cleared, loadMathML1Attributes finds no
				// mathvariant and writes no fontfamily.
				if (mathvariant != null)
				{
					nodeBean.setAttribute("mathvariant", mathvariant);
				}
			}
			else
			{
				// Identifiers that are not single-character italic use the common attributes
				// unchanged.
				attributes = loadCommunAttributes(nodeBean,settings);
			}
			buff.append(StringUtil.addTabs(level)+"<mi "+StringUtil.trim(attributes)+ ">"+ getChildren(bean,level,settings) +"</mi>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMGlyphBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mglyph gets no indentation prefix and no newline, so it appears inline inside the
			// parent token element. src, width, height, valign and alt are written whenever
			// non-null.
			quaberia.common.mathml.beans.GlyphBean nodeBean = (quaberia.common.mathml.beans.GlyphBean) bean;

			string attributes = loadCommunAttributes(nodeBean,settings);
			attributes = addAttribute1(attributes,"src",nodeBean.getSrc());
			attributes = addAttribute1(attributes,"width",nodeBean.getWidth());
			attributes = addAttribute1(attributes,"height",nodeBean.getHeight());
			attributes = addAttribute1(attributes,"valign",nodeBean.getValign());
			attributes = addAttribute1(attributes,"alt",nodeBean.getAlt());

			java.util.StringBuffer buff = new java.util.StringBuffer("");
			buff.append("<mglyph "+StringUtil.trim(attributes)+ "/>");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMStyleBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mstyle writes only the row-level attributes and its row children.
			quaberia.common.mathml.beans.StyleBean nodeBean = (quaberia.common.mathml.beans.StyleBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);

			buff.append(StringUtil.addTabs(level)+"<mstyle "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mstyle>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getRowBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// mrow writes only the row-level attributes and its row children.
			quaberia.common.mathml.beans.RowBean nodeBean = (quaberia.common.mathml.beans.RowBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");

			string attributes = loadMrowAttributes(nodeBean,settings);

			buff.append(StringUtil.addTabs(level)+"<mrow "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			buff.append(StringUtil.addTabs(level)+"</mrow>\n");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string getMathBean(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			// math is the root writer: row-level attributes, display, maxwidth and overflow, then
			// its row children.
			quaberia.common.mathml.beans.MathBean nodeBean = (quaberia.common.mathml.beans.MathBean) bean;
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			string attributes = loadMrowAttributes(nodeBean,settings);

			// display comes from the default style's displaystyle, not from any value on the bean.
			// "false" gives inline, any other non-null text gives block, and null writes nothing.
			string def = nodeBean.getCurrentDefStyle().getDisplaystyle();
			if (def != null)
			{
				if ("false".Equals(def))
				{
					attributes += "display=\"inline\" ";
				}
				else 
				{
					attributes += "display=\"block\" ";
				}
			}
			attributes = addAttribute1(attributes,"maxwidth",nodeBean.getMaxwidth());
			attributes = addAttribute1(attributes,"overflow",nodeBean.getOverflow());
			
			buff.append(StringUtil.addTabs(level)+"<math "+StringUtil.trim(attributes)+ ">\n");
			buff.append(getRowChildren(bean,level,settings));
			// The closing tag has no trailing newline, unlike every other element writer here.
			buff.append(StringUtil.addTabs(level)+"</math>");
			
			return buff.toString();
		}
	
		//--------------------------------------------------------------------//
		private static string loadMrowAttributes(quaberia.common.mathml.beans.RowBean bean, MathMLSettings settings)
		{
			// The row-level set: common attributes plus rowalign and linestyle whenever non-null,
			// and lineleading unless it equals the settings' lineleading.
			string attributes = loadCommunAttributes(bean, settings);
			attributes = addAttribute1(attributes,"rowalign",bean.getRowalign());
			attributes = addAttribute1(attributes,"linestyle",bean.getLinestyle());
			attributes = addAttribute(attributes,"lineleading",bean.getLineleading(),settings.getLineleading());
			return attributes;
		}

		//--------------------------------------------------------------------//
		private static string loadCommunAttributes(quaberia.common.mathml.beans.MathMLBean bean, MathMLSettings settings)
		{
			// The attribute layers build on each other: style from loadStyleAttributes, then the
			// font attributes, then the common attributes here.
			string attributes = loadMathML1Attributes(bean, settings);
			// id is written for every bean that takes the common set, without a null or default
			// check.
			attributes = attributes + "id=\"" + bean.getId() + "\" ";
			attributes = addAttribute1(attributes,"xref",bean.getXref());
			attributes = addAttribute1(attributes,"href",bean.getHref());
			attributes = addAttribute1(attributes,"mathcolor",bean.getAttribute("mathcolor"));
			attributes = addAttribute1(attributes,"mathbackground",bean.getAttribute("mathbackground"));
			return attributes;
		}

		//--------------------------------------------------------------------//
		private static string loadMathML1Attributes(quaberia.common.mathml.beans.MathMLBean bean, MathMLSettings settings)
		{
			// The output names differ from the stored attribute keys: mathvariant is written as
			// fontfamily and mathsize as fontsize.
			string attributes = loadStyleAttributes(bean, settings);
			attributes = addAttribute1(attributes,"fontfamily",bean.getAttribute("mathvariant"));
			attributes = addAttribute1(attributes,"fontweight",bean.getAttribute("fontweight"));
			attributes = addAttribute1(attributes,"fontstyle",bean.getAttribute("fontstyle"));
			attributes = addAttribute1(attributes,"fontsize",bean.getAttribute("mathsize"));
			return attributes;
		}
	
		//--------------------------------------------------------------------//
		public static string loadStyleAttributes(quaberia.common.mathml.beans.MathMLBean bean, MathMLSettings settings)
		{
			// The string starts with a single space, which separates the first attribute from the
			// tag name before StringUtil.trim is applied. A style attribute is added only when it
			// is non-null and non-empty.
			string attributes = " ";
			string style = bean.getAttribute("style");
			if ((style != null) && (style.Length > 0)) 
			{
				attributes = attributes +  "style=\"" + style + "\" ";
			}

			return attributes;
		}

		/// <summary>
		/// Each direct child is passed to getChildren and not to processBeans, so the direct child
		/// produces no element of its own. Trace: a math bean at level 0 with one child holding mi
		/// and mo writes mi and mo at level 1, inside the math tags.
		/// </summary>
		private static string getRowChildren(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			// A null child list gives an empty string, so the element is written with nothing
			// between its tags.
			java.util.List children = bean.getChildren();
			if (children != null)
			{
				for (int i=0;i<children.size();i++)
				{
					// Each entry is cast to MathMLBean; an entry of any other type throws
					// InvalidCastException.
					quaberia.common.mathml.beans.MathMLBean _child = (quaberia.common.mathml.beans.MathMLBean) children.@get(i);
					buff.append(getChildren(_child,level,settings));
				}
			}
			return buff.toString();
		}

		/// <summary>
		/// Renders each direct child as a full element through processBeans, in list order.
		/// </summary>
		private static string getChildren(quaberia.common.mathml.beans.BaseBean bean, int level, MathMLSettings settings)
		{
			java.util.StringBuffer buff = new java.util.StringBuffer("");
			java.util.List children = bean.getChildren();
			if (children != null)
			{
				for (int i=0;i<children.size();i++)
				{
					quaberia.common.mathml.beans.MathMLBean _child = (quaberia.common.mathml.beans.MathMLBean) children.@get(i);
					// Children are written one level deeper than the parent, which is how
					// indentation grows down the tree.
					buff.append(processBeans(_child,level+1,settings));
				}
			}
			return buff.toString();
		}

	}
}
