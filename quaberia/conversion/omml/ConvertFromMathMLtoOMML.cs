/*
 * Converts a MathML string into Office Math Markup (OMML) text. The entry method escapes
 * ampersands and strips the namespace. It then builds a bean tree with default settings and passes
 * the root to a recursive converter. That converter picks a per-type manager for each bean and
 * returns the text that manager produces. Before dispatching, adjacent text-like children of a row
 * are merged into one text bean, so a number split across several tokens is emitted as a single
 * token. The XML output flags are static and are set again on every entry call.
 */
using System;
using System.Collections.Generic;

using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.managers;
using quaberia.implspec;
using System.Windows.Forms;



namespace quaberia.conversion.omml
{
	public class ConvertFromMathMLtoOMML{
		public static bool catchError = false;
		/**
		 * MathML→OfficeMathMLの変換処理の入口メソッド
		 */
		public static String convertToOMML(String mathml){	
			// Both flags are static fields on XML, so setting them here affects every user of that
			// class in the process, not just this conversion.
			XML.ignoreWhitespace = false;
			XML.prettyPrinting = false;
			
			String result;
			// Any exception from parsing or converting is caught and replaced by a fixed marker
			// string, so callers must check the returned text for that marker rather than catch an
			// exception.
			try{
				result = process(mathml);
			}catch(Exception){
				result = "$ Error $";
			}
			return result;
		}

		/**
		 * 変換処理です。
		 */
		private static String process(String mathml){
			// Every ampersand is escaped, including one that already starts an entity, so "&lt;"
			// becomes "&amp;lt;" before parsing.
			mathml = mathml.Replace("&", "&amp;");
			mathml = MathMLUtil.removeNamespace(mathml);

			MathMLSettings settings = new MathMLSettings();
			// The cast expects the builder to return a MathMLBean; anything else throws
			// InvalidCastException, which convertToOMML turns into the error marker.
			MathMLBean rootBean = (MathMLBean)CreateBeansFromMathML.createBeanStructure(mathml, settings);
			String omml = convertToOmmlFromBeans(rootBean);

			return omml;
		}
		public static String convertToOmmlFromBeans(MathMLBean rootBean){
			// Each call gets its own info object, so nothing passes between separate conversions
			// through it; the root is processed at level 0.
			ParentToChildrenInfo info = new ParentToChildrenInfo();
			String omml = processBeans(rootBean, 0, info);
			
			return omml;
		}



		
		/**
		 * 構文木を再帰的に処理する部分です。
		 */
		public static String processBeans(MathMLBean bean, int level, ParentToChildrenInfo info){
			//トークン系の処理では、倍精度浮動小数等を正しく
			//処理するために個数を結合しています。
			//個数の結合は、出力前に一括して行えたほうが
			//効率が良いのかもしれませんが。。。
			compressTextsBeans(bean);

			
			// Branches are tested in order and the first match wins, so a bean that is an instance
			// of several listed types goes to whichever comes first; reordering can change which
			// manager runs.
			if(bean is MathBean){
				return MathBeanManager.processToOmml((MathBean)bean, level, info);
			}else if(bean is PhantomBean){
				return PhantomBeanManager.processToOmml((PhantomBean)bean, level, info);
			}else if(bean is NaryBean){
				return NaryBeanManager.processToOmml((NaryBean)bean, level, info);
			}else if(bean is TableBean){
				return TableBeanManager.processToOmml((TableBean)bean, level, info);
			}else if(bean is FencedBean){
				return FencedBeanManager.processToOmml((FencedBean)bean, level, info);
			}else if(bean is SqrtBean){
				return SqrtBeanManager.processToOmml((SqrtBean)bean, level, info);
			}else if(bean is RowLineBean){
				return RowLineBeanManager.processToOmml((RowLineBean)bean, level, info);
			}else if(bean is RowBean){
				return RowBeanManager.processToOmml((RowBean)bean, level, info);
			}else if(bean is TBean){
				return TBeanManager.processToOmml((TBean)bean, level, info);
			}else if(bean is OBean){
				return OBeanManager.processToOmml((OBean)bean, level, info);
			}else if(bean is NBean){
				return NBeanManager.processToOmml((NBean)bean, level, info);
			}else if(bean is SupBean){
				return SupBeanManager.processToOmml((SupBean)bean, level, info);
			}else if(bean is ActionBean){
				return ActionBeanManager.processToOmml((ActionBean)bean, level, info);
			}else if(bean is ErrorBean){
				return ErrorBeanManager.processToOmml((ErrorBean)bean, level, info);
			}else if(bean is FracBean){
				return FracBeanManager.processToOmml((FracBean)bean, level, info);
			}else if(bean is IBean){
				return IBeanManager.processToOmml((IBean)bean, level, info);
			}else if(bean is MencloseBean){
				return MencloseBeanManager.processToOmml((MencloseBean)bean, level, info);
			}else if(bean is MLongdivBean){
				return MLongdivBeanManager.processToOmml((MLongdivBean)bean, level, info);
			}else if(bean is MultiBean){
				return MultiBeanManager.processToOmml((MultiBean)bean, level, info);
			}else if(bean is NoneBean){
				return NoneBeanManager.processToOmml((NoneBean)bean, level, info);
			}else if(bean is OverBean){
				return OverBeanManager.processToOmml((OverBean)bean, level, info);
			}else if(bean is PaddedBean){
				return PaddedBeanManager.processToOmml((PaddedBean)bean, level, info);
			}else if(bean is RootBean){
				return RootBeanManager.processToOmml((RootBean)bean, level, info);
			}else if(bean is SBean){
				return SBeanManager.processToOmml((SBean)bean, level, info);
			}else if(bean is SCarriesBean){
				return SCarriesBeanManager.processToOmml((SCarriesBean)bean, level, info);
			}else if(bean is SCarryBean){
				return SCarryBeanManager.processToOmml((SCarryBean)bean, level, info);
			}else if(bean is SGroupBean){
				return SGroupBeanManager.processToOmml((SGroupBean)bean, level, info);
			}else if(bean is SLineBean){
				return SLineBeanManager.processToOmml((SLineBean)bean, level, info);
			}else if(bean is SpaceBean){
				return SpaceBeanManager.processToOmml((SpaceBean)bean, level, info);
			}else if(bean is SRowBean){
				return SRowBeanManager.processToOmml((SRowBean)bean, level, info);
			}else if(bean is StackBean){
				return StackBeanManager.processToOmml((StackBean)bean, level, info);
			}else if(bean is StyleBean){
				return StyleBeanManager.processToOmml((StyleBean)bean, level, info);
			}else if(bean is SubBean){
				return SubBeanManager.processToOmml((SubBean)bean, level, info);
			}else if(bean is TdBean){
				return TdBeanManager.processToOmml((TdBean)bean, level, info);
			}else if(bean is TokenBean){
				return TokenBeanManager.processToOmml((TokenBean)bean, level, info);
			}else if(bean is TrBean){
				return TrBeanManager.processToOmml((TrBean)bean, level, info);
			}else if(bean is UnderBean){
				return UnderBeanManager.processToOmml((UnderBean)bean, level, info);
			}else if(bean is UnderOverBean){
				return UnderOverBeanManager.processToOmml((UnderOverBean)bean, level, info);
			}else if(bean is SubSupBean){
				return SubSupBeanManager.processToOmml((SubSupBean)bean, level, info);
			}

			// Reached for a null bean or for any type not listed above; such a bean contributes
			// nothing to the output.
			return "";
		}

		/**
		 * 数値トークンが複数個に分割されている場合に、要素を結合して
		 * 一つのトークンにして返却する。
		 * 配置済みの子要素のうち、対象となる要素はすべて、mfracを除く
		 * MathBean以上をのぞく関数。
		 * 一部の演算子も除く。
		 * @param MathMLBean bean : 走査する親要素。
		 */
		static void compressTextsBeans(MathMLBean bean){

			// Only rows are compressed, and fenced beans are skipped even when they also count as
			// rows.
			if(!(bean is RowBean)
			   || bean is FencedBean
			   ){
				return;
			}
			java.util.List children = bean.getChildren();

			// Example: children 1, ., 5 (mn, mo, mn). First 1 and . merge into a TBean "1." at
			// index 0, then the recursive call merges it with 5 into "1.5". Each recursion rescans
			// from index 0, so when it returns no adjacent text pair is left. Identifiers and
			// plain operators merge too, so x, +, y becomes one TBean "x+y".
			for(int i=0;i<children.size();i++){
				MathMLBean child = (MathMLBean)children.get(i);

				if(isTextInstance(child)){
				  if(i < children.size()-1){
				    MathMLBean next = (MathMLBean)children.get(i+1);

				    if(isTextInstance(next)){
				      String text = getText(child);
				      text += getText(next);

				      // The later element is removed first so that index i still points at the
				      // first of the pair.
				      children.remove(i+1);
				      children.remove(i);

				      // The merged result is a TBean whatever the original token types were; only
				      // direct children of this bean are scanned here.
				      TBean tBean = CreateBeansFromMathML.getTBean(bean, text);
				      children.add(i, tBean);

				      compressTextsBeans(bean);
				    }
				  }
				}
			}


		}

		/// <summary>
		/// Non-token beans yield an empty string and add nothing to the merged text.
		/// </summary>
		private static String getText(MathMLBean child){
			if(child is TokenBean){
				TokenBean tokenBean = (TokenBean)child;
				return tokenBean.getText();
			}
			return "";
		}

		/// <summary>
		/// Large operators and accents return false so they stay separate beans; every other
		/// operator counts as text and can be merged with its neighbours.
		/// </summary>
		private static bool isTextInstance(MathMLBean child){

			if(child is TBean ||
			   child is NBean ||
			   child is IBean
			   ){
				return true;
			}else if(child is OBean){
				OBean oBean = (OBean)child;
				if(oBean.getLargeop()){
					return false;
				}
				if(oBean.isAccent()){
					return false;
				}
				return true;
			}
			return false;
		}

	}
}
