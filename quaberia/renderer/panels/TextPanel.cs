using System;
using System.Collections.Generic;

namespace quaberia.renderer.panels
{
	
	/// <summary>
	/// Lays out the shapes of one TextBean side by side on a shared baseline, and can split its
	/// overflowing text into a new panel.
	/// </summary>
	public class TextPanel : Panel
	{
		public TextPanel(quaberia.common.mathml.beans.MathMLBean _bean, Panel _parent) : base(_bean, _parent)
		{
		}
		
		/// <summary>
		/// Each shape is measured as it is added, because positionChildren reads its width, ascent
		/// and height.
		/// </summary>
		public override void  addChildrenToPanel()
		{
			quaberia.common.mathml.beans.TextBean text = (quaberia.common.mathml.beans.TextBean) getBean();
			java.util.List shapeList = text.getShapeList();
			for (int i = 0; i < shapeList.size(); i++)
			{
				quaberia.renderer.shapes.TextShape shape = (quaberia.renderer.shapes.TextShape) shapeList.get(i);
				quaberia.implspec.QuabeRiaCanvas.calculateDimensionForText(shape);
				getContenu().getShapeList().add(shape);
			}
		}
		
		public override void  calculateChildrenDimension()
		{
		}
		
		public override void  positionChildren()
		{
			quaberia.renderer.panels.Contenu contenu = getContenu();
			int contenuWidth = 0;
			int baseline = quaberia.renderer.RendererManager.NOT_SET_VALUE;
			int superscriptline = quaberia.renderer.RendererManager.NOT_SET_VALUE;
			//La largeur de la boîte contenant les shapes texte
			for (int i = 0; i < contenu.getShapeList().size(); i++)
			{
				quaberia.renderer.shapes.TextShape text = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(i);
				// On positionne la shape
				//On calcule la largeur du contenu
				text.setX(contenuWidth);
				contenuWidth += text.getWidth();
				// The baseline is the largest ascent plus shift. For example, shapes with 10+0 and
				// 8+5 give a baseline of 13.
				if (text.getFontAscent() + text.getShiftY() > baseline)
				{
					baseline = text.getFontAscent() + text.getShiftY();
				}
				if (text.getFontAscent() + text.getSuperscriptline() > superscriptline)
				{
					superscriptline = text.getFontAscent() + text.getSuperscriptline();
				}
				// Shapes sit left to right, so the width is the running sum of their widths.
				contenu.setContenuWidth(contenuWidth);
			}
			//La hauteur de la boîte contenant les shapes texte
			for (int i = 0; i < contenu.getShapeList().size(); i++)
			{
				quaberia.renderer.shapes.TextShape text = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(i);
				// Lines up each shape's ascent plus shift with the shared baseline. With a
				// baseline of 13, the 10+0 shape goes to y 3 and the 8+5 shape to y 0.
				text.setY(baseline - (text.getFontAscent() + text.getShiftY()));
				if (text.getY() + text.getHeight() > contenu.getContenuHeight())
				{
					// The height only grows, so it ends at the lowest bottom edge.
					contenu.setContenuHeight(text.getY() + text.getHeight());
				}
			}
			// The shapes and the baseline are moved up by the same amount, so the topmost shape
			// sits at y 0.
			int minShapeY = contenu.getContenuHeight();
			for (int i = 0; i < contenu.getShapeList().size(); i++)
			{
				quaberia.renderer.shapes.TextShape text = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(i);
				if (text.getY() < minShapeY)
				{
					minShapeY = text.getY();
				}
			}
			if (minShapeY != 0)
			{
				for (int i = 0; i < contenu.getShapeList().size(); i++)
				{
					quaberia.renderer.shapes.TextShape text = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(i);
					text.setY(text.getY() - minShapeY);
				}
			}
			//Mise à jour de la baseline et de la superscriptline
			contenu.setBaseline(baseline - minShapeY);
			contenu.setSuperscriptline(superscriptline);
		}
		
		public override void  calculateSuperscriptLine()
		{
		}
		
		/// <summary>
		/// Teste si il est possible de séparer le texte en deux
		/// tout en gardant une certaine largeur pour la partie du texte
		/// de gauche
		/// </summary>
		/// <param name="maxWidth">La largeur conservée pour la partie de gauche
		/// </param>
		/// <returns>True - Si il est possible de couper le texte
		/// False - Sinon
		/// </returns>
		public virtual bool isBreakableTextBefore(int maxWidth)
		{
			// The result depends only on whether the bean text has an inner separator, not on
			// maxWidth.
			quaberia.common.mathml.beans.TextBean text = (quaberia.common.mathml.beans.TextBean) getBean();
			return hasSeparatorChar(text.getText());
		}
		
		//Est-ce que le texte peut être coupé ?(Exemple 'Bonjour je suis là' <=> 'Bonjour ', 'je suis là')
		private bool hasSeparatorChar(string text)
		{
			// Leading and trailing separators are stripped so that only inner ones count. "Hello."
			// gives false and "Hello there" gives true.
			text = removeCharFromBeginEnd(text, " ");
			text = removeCharFromBeginEnd(text, ".");
			text = removeCharFromBeginEnd(text, "!");
			text = removeCharFromBeginEnd(text, "?");
			return text.IndexOf(" ") > - 1 || text.IndexOf(".") > - 1 || text.IndexOf("!") > - 1 || text.IndexOf("?") > - 1;
		}
		
		//Supprime le caractère au début et à la fin
		private string removeCharFromBeginEnd(string text, string c)
		{
			while (text.IndexOf(c) == 0)
			{
				text = text.Substring(1, (text.Length) - (1));
			}
			// Checking the first occurrence is enough here, because any earlier occurrence already
			// counts as an inner separator.
			while (text.Length > 0 && text.IndexOf(c) == text.Length - 1)
			{
				text = text.Substring(0, (text.Length - 1) - (0));
			}
			return text;
		}
		
		/// <summary>
		/// Returns a new panel holding the text past maxWidth, or null when nothing would move to
		/// it.
		/// </summary>
		public TextPanel breakText(int maxWidth)
		{
			quaberia.renderer.panels.Contenu contenu = getContenu();
			java.util.List shapeList = contenu.getShapeList();
			quaberia.common.mathml.beans.TextBean bean = (quaberia.common.mathml.beans.TextBean) getBean();
			System.String text = bean.getText();
			//La Shape dont il faut couper le texte
			quaberia.renderer.shapes.TextShape splitShape = null;
			//Est-ce qu'on peut couper le texte de l'objet 'Shape' ?
			bool sepChar = false;
			//L'indice de la Shape dont il faut couper le texte
			int splitIndex = 0;
			//Le texte de la partie de gauche
			System.String firstPart = "";
			//Cherche la Shape où il faudra faire la coupure si nécessaire.
			for (int i = 0; i < shapeList.size(); i++)
			{
				quaberia.renderer.shapes.TextShape shape = (quaberia.renderer.shapes.TextShape) shapeList.get(i);
				// Shapes that end within maxWidth stay whole on the left, and their text gathers
				// in firstPart.
				if (shape.getX() + shape.getWidth() > maxWidth)
				{
					splitIndex = i;
					splitShape = shape;
					sepChar = hasSeparatorChar(shape.getText());
					//On peut couper le texte à partir de la shape 'i'
					break;
				}
				firstPart = firstPart + shape.getText();
			}
			
			// Some shape must end past maxWidth for splitShape to be set. An uncut shape stays
			// whole in the left part.
			System.String leftSplitText = splitShape.getText();
			System.String rightSplitText = splitShape.getText();
			//Découpe de la Shape
			if (sepChar)
			{
				System.String originalText = splitShape.getText();
				// The room left inside the shape is maxWidth minus the shape's x.
				leftSplitText = splitText(splitShape, maxWidth - splitShape.getX());
				rightSplitText = originalText.Substring(leftSplitText.Length, originalText.Length - leftSplitText.Length);
				
				if (rightSplitText.Length == 0)
				{
					//Rien à couper, on change rien.
					return null;
				}
				
				// Trimming at the cut keeps the separating space off both pieces.
				leftSplitText = quaberia.common.util.StringUtil.trimRight(leftSplitText);
				rightSplitText = quaberia.common.util.StringUtil.trimLeft(rightSplitText);
				
				quaberia.renderer.shapes.TextShape left_Renamed_Field = quaberia.implspec.RessourceManager.getTextShape(leftSplitText, splitShape.getFont(), bean.getStyle());
				quaberia.renderer.shapes.TextShape right = quaberia.implspec.RessourceManager.getTextShape(rightSplitText, splitShape.getFont(), bean.getStyle());
				quaberia.implspec.QuabeRiaCanvas.calculateDimensionForText(left_Renamed_Field);
				quaberia.implspec.QuabeRiaCanvas.calculateDimensionForText(right);
				
				//Supprimme l'ancien shape
				shapeList.remove(splitIndex);
				//Ajoute les nouveaux shapes
				int shapePos = splitIndex;
				// Inserting right and then left at the same index leaves left first.
				shapeList.add(shapePos, right);
				shapeList.add(shapePos, left_Renamed_Field);
			}
			
			//On stocke la partie droite du texte dans le bean 
			leftSplitText = (firstPart + leftSplitText);
			// This relies on the shapes' texts joining, in order, to the bean text. A space
			// dropped by trimRight lands at the front of this part, and the trim below removes it.
			System.String rightSplitTextBean = text.Substring((leftSplitText.Length) - (0));
			// remove traillings spaces in breaked texts
			leftSplitText = quaberia.common.util.StringUtil.trim(leftSplitText);
			rightSplitTextBean = quaberia.common.util.StringUtil.trim(rightSplitTextBean);
			
			if (rightSplitTextBean.Length == 0)
			{
				//Rien à couper, on change rien.
				return null;
			}
			
			quaberia.common.mathml.beans.TextBean rightBean = quaberia.common.CreateBeansFromMathML.getTextBean((quaberia.common.mathml.beans.MathMLBean)bean.getParentBean(), rightSplitTextBean);
			bean.copyAttributes(rightBean);
			// The right panel is built from a bean carrying the copied attributes, before the bean
			// text is shortened.
			TextPanel rightPanel = (TextPanel) RendererManager.generatePanelStructure(rightBean, getParent());
			bean.setText(leftSplitText);
			
			// The count is read once. Each removal at splitIndex + 1 shifts the next shape into
			// place, so everything after the left piece moves.
			int i0 = contenu.getShapeList().size();
			
			for (int i = splitIndex + 1; i < i0; i++)
			{
				//Transfère des shapes du panel de gauche au panel de droite
				quaberia.renderer.shapes.TextShape shape = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(splitIndex + 1);
				contenu.getShapeList().remove(splitIndex + 1);
				rightPanel.getContenu().getShapeList().add(shape);
			}
			
			quaberia.renderer.shapes.TextShape splitedShape = (quaberia.renderer.shapes.TextShape) contenu.getShapeList().get(splitIndex);
			contenu.setContenuWidth(splitedShape.getX() + splitedShape.getWidth());
			// Marks this panel for a new layout, since its text and width have shrunk.
			setChangedDimension(true);
			rightPanel.calculateWidth();
			return rightPanel;
		}
		
		//On découpe le texte
		private System.String splitText(quaberia.renderer.shapes.TextShape splitShape, int maxWidth)
		{
			System.String text = splitShape.getText();
			//Estimé la position où il faut couper le texte pour que la largeur
			//de la partie de gauche soit à 'maxWidth' pixels
			int splitIndex = text.Length * maxWidth / getWidth();
			
			bool endedSearchWithChar = false;
			// Scans forward to the first separator, so the left part may end past maxWidth.
			for (int i = splitIndex; i < text.Length; i++)
			{
				char c = text[i];
				bool condition = c != ' ' && c != '.' && c != '!' && c != '?';
				if (!condition)
				{
					splitIndex = i;
					endedSearchWithChar = true;
					break;
				}
			}
			bool condition2 = splitIndex != 0 && endedSearchWithChar;
			// With no separator, or one at index 0, the whole text is returned and breakText gives
			// null.
			if (!condition2)
			{
				return text;
			}
			// The separator itself goes to the right part.
			return text.Substring(0, (splitIndex) - (0));
		}
		
		public override System.String toString()
		{
			quaberia.common.mathml.beans.TextBean text = (quaberia.common.mathml.beans.TextBean) getBean();
			return text.getText();
		}
	}
}
