/*
 * Renders a tree of panels and their shapes into a GDI+ bitmap, and measures text and image shapes
 * so they can be laid out. drawImage starts at the root panel given to the constructor:
 * drawPanelStructure adds each panel's offset and draws its background shapes, then
 * drawContenuStructure draws the content shapes and recurses into child panels, with drawShapeList
 * choosing how to draw each shape by its runtime type. The static calculateDimension methods write
 * measured width, height, ascent, superscript line and shifts back into the shapes. drawText reads
 * the shifts that setExactDimensionForText writes, so text is measured before it is drawn. Text is
 * measured by drawing it in white on a scratch bitmap and scanning rows and columns for pixels
 * that are not black.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using quaberia.common;
using quaberia.common.util;
using java.util;
using PathAction = quaberia.renderer.shapes.PathAction;
using Panel = quaberia.renderer.panels.Panel;

namespace quaberia.implspec
{
	using System.Drawing;

    public class QuabeRiaCanvas
    {
        /// <summary>
        /// Root of the panel tree. drawImage draws it from (0,0) plus the panel's own getX/getY
        /// offset.
        /// </summary>
        private Panel panelStructure;

        //Constructor
        public QuabeRiaCanvas(Panel _panelStructure)
        {
            this.panelStructure = _panelStructure;
        }


        /// <summary>
        /// Builds a bitmap the size of the root panel and draws the whole tree into it. For a
        /// MathPanel whose scale is not 1, it then redraws the result into a resized bitmap.
        /// </summary>
        public Bitmap drawImage()
        {
            int width = panelStructure.getWidth();
            int height = panelStructure.getHeight();
            // Bitmap rejects a zero dimension, so an empty panel yields a 1-pixel-wide or
            // 1-pixel-tall image instead of failing.
            if (width == 0)
            {
                width = 1;
            }
            if (height == 0)
            {
                height = 1;
            }
            Bitmap img = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(img);
            initGraphics(g);
            drawPanelStructure(g, panelStructure, 0, 0);

            g.Dispose();

            renderer.panels.MathPanel mathPanel = panelStructure as renderer.panels.MathPanel;
            if (mathPanel == null) return img;
            // Any scale other than exactly 1 resamples the image. A width of 200 at scale 1.5
            // gives 300, and at 0.333 gives 66 after the int cast truncates.
            if (mathPanel.getScale() > 1 || mathPanel.getScale() < 1)
            {
                int scaledWidth = (int)(width * mathPanel.getScale());
                int scaledHeight = (int)(height * mathPanel.getScale());
                Bitmap scaledImg = new Bitmap(scaledWidth, scaledHeight);

                Graphics sg = Graphics.FromImage(scaledImg);
                initGraphics(sg);
                sg.DrawImage(img, 0, 0, scaledWidth, scaledHeight);
                        
                sg.Dispose();
                // The unscaled image has already been copied into scaledImg, so it is disposed and
                // replaced, and the caller receives only the scaled one.
                img.Dispose();
                img = scaledImg;
            }
            
            return img;
        }


        /// <summary>
        /// Offsets accumulate down the tree. x and y arrive as the parent's content origin, and the
        /// panel's getX/getY are relative to it.
        /// </summary>
        private void drawPanelStructure(Graphics g, Panel panel, int x, int y)
        {
            x += panel.getX();
            y += panel.getY();

            List bgShapeList = panel.getBgShapeList();
            // Background shapes use the panel's outer origin, before the left and top margins are
            // added.
            drawShapeList(g, bgShapeList, x, y);

            // A PhantomPanel contributes only its background; its content shapes and child panels
            // are not drawn.
            if (panel is renderer.panels.PhantomPanel) return;

            // Content sits inside the panel's left and top margins. A panel at (10,5) with
            // widthLeft 3 and heightTop 2 draws its content at (13,7) relative to the parent's
            // content origin.
            x += panel.getWidthLeft();
            y += panel.getHeightTop();

            drawContenuStructure(g, panel.getContenu(), x, y);
        }

        //Structure
        private void drawContenuStructure(Graphics g, renderer.panels.Contenu contenu, int x, int y)
        {
            // Draws the content's own shapes first, then the children in list order, so later
            // children paint over earlier ones and over these shapes.
            List shapeList = contenu.getShapeList();
            drawShapeList(g, shapeList, x, y);

            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel childPanel = (Panel)contenu.getPanelChildren().get(i);
                // Each child gets the same content origin and adds its own position in
                // drawPanelStructure.
                drawPanelStructure(g, childPanel, x, y);
            }
        }

        /// <summary>
        /// Chooses how to draw each shape from its runtime type, with shape coordinates taken
        /// relative to (x,y). A shape that matches none of the branches draws nothing.
        /// </summary>
        private void drawShapeList(Graphics g, List list, int x, int y)
        {
            for (int i = 0; i < list.size(); i++) {
                renderer.shapes.QuabeRiaShape shape = (renderer.shapes.QuabeRiaShape)list.get(i);
                if (shape is renderer.shapes.TextShape)
                {
                    renderer.shapes.TextShape textShapeInfo = (renderer.shapes.TextShape)shape;
                    drawText(g, textShapeInfo, x + shape.getX(), y + shape.getY());
                }
                else if (shape is renderer.shapes.ImageShape)
                {
                    renderer.shapes.ImageShape imgShapeInfo = (renderer.shapes.ImageShape)shape;
                    // When getGlyph returns null, the image shape is skipped.
                    Bitmap bitmap = RessourceManager.getGlyph(imgShapeInfo.getSrc());
                    if (bitmap != null)
                    {
                        // The bitmap is stretched to the shape's stored width and height, which
                        // calculateDimensionForImage may have filled in.
                        g.DrawImage(bitmap, new Rectangle(x + shape.getX(), y + shape.getY(), imgShapeInfo.getWidth(), imgShapeInfo.getHeight()));
                    }
                }
                else if (shape is renderer.shapes.PathShape)
                {
                    renderer.shapes.PathShape pathShapeInfo = (renderer.shapes.PathShape)shape;
                    ColorInfo color = pathShapeInfo.getColor();
                    // Builds one path from the action list and tracks the current point in
                    // start_x/start_y. That point begins at (0,0) without the x,y offset.
                    GraphicsPath pathAA = new GraphicsPath();
                    List actionList = pathShapeInfo.getActions();
                    float start_x = 0;
                    float start_y = 0;
                    for (int j = 0; j < actionList.size(); j++) {
                        renderer.shapes.PathAction action = (renderer.shapes.PathAction)actionList.get(j);
                        float end_x = (float)(x + action.getX());
                        float end_y = (float)(y + action.getY());
                        
                        // A Move adds no segment; it only becomes the new current point at the
                        // bottom of the loop.
                        if ("Move".Equals(action.getType())) {
                            //do nothing
                        }
                        else if ("Line".Equals(action.getType()))
                        {
                            pathAA.AddLine(start_x, start_y, end_x, end_y);
                        }
                        else if ("Quad".Equals(action.getType()))
                        {
                            // A Quad ends at (x1,y1), not at (x,y), and (x,y) only pulls the
                            // curve. Both cubic control points sit 70% of the way from the
                            // midpoint of the current point and (x1,y1) toward (x,y). For example,
                            // going from (0,0) to (10,0) with (x,y)=(5,10), the midpoint (5,0)
                            // moves to (5,7).
                            float inter_x = (float)(x + action.getX1());
                            float inter_y = (float)(y + action.getY1());
                            float end2_x = (float)(x + action.getX());
                            float end2_y = (float)(y + action.getY());
                            float tmp = 0.7f;
                            float tmp_x = (end2_x - (inter_x + start_x) / 2) * tmp + (inter_x + start_x) / 2;
                            float tmp_y = (end2_y - (inter_y + start_y) / 2) * tmp + (inter_y + start_y) / 2;
                            pathAA.AddBezier(start_x, start_y, tmp_x, tmp_y, tmp_x, tmp_y, inter_x, inter_y);
                            // The current point becomes (x1,y1), the Bezier's end, replacing the
                            // (x,y) end computed above.
                            end_x = inter_x;
                            end_y = inter_y;
                        }
                        start_x = end_x;
                        start_y = end_y;
                    }
                    // The path is filled, never stroked. Anti-aliasing is switched on only for
                    // this fill and then reset to None for later shapes.
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    SolidBrush brush = new SolidBrush(Color.FromArgb(color.getR(), color.getG(), color.getB()));
                    g.FillPath(brush, pathAA);
                    g.SmoothingMode = SmoothingMode.None;
                }
                else if (shape is renderer.shapes.RectangleShape)
                {
                    renderer.shapes.RectangleShape rectInfo = (renderer.shapes.RectangleShape)shape;
                    // A positive corner radius takes precedence: only the rounded outline is
                    // drawn, even when isFill is set.
                    if (rectInfo.getRondedCorner() > 0)
                    {
                        ColorInfo borderColor = rectInfo.getBorderColor();
                        int linethickness = rectInfo.getLinethickness();
                        Pen borderPen = new Pen(Color.FromArgb(borderColor.getR(), borderColor.getG(), borderColor.getB()), linethickness);
                        // The outline is moved in by half the thickness (integer division) and
                        // shrunk by the full thickness, because GDI+ centres the stroke on the
                        // outline. For example, x 10, width 20 and thickness 3 give x 11 and width
                        // 17.
                        DrawRoundRectangle(g, borderPen, x + rectInfo.getX() + linethickness / 2, y + rectInfo.getY() + linethickness / 2, rectInfo.getWidth() - linethickness, rectInfo.getHeight() - linethickness, rectInfo.getRondedCorner());
                    }
                    else if (rectInfo.isFill())
                    {
                        ColorInfo fillColor = rectInfo.getFillColor();
                        // A filled rectangle with no fill color draws nothing; the border is not
                        // drawn in its place.
                        if (fillColor != null)
                        {
                            SolidBrush brush = new SolidBrush(Color.FromArgb(fillColor.getR(), fillColor.getG(), fillColor.getB()));
                            g.FillRectangle(brush, x + rectInfo.getX(), y + rectInfo.getY(), rectInfo.getWidth(), rectInfo.getHeight());
                        }
                    }
                    else
                    {
                        ColorInfo borderColor = rectInfo.getBorderColor();
                        if (borderColor != null)
                        {
                            int linethickness = rectInfo.getLinethickness();
                            Pen borderPen = new Pen(Color.FromArgb(borderColor.getR(), borderColor.getG(), borderColor.getB()), linethickness);

                            // Uses the same inset as the rounded outline: half the thickness on
                            // position, the full thickness on size.
                            g.DrawRectangle(borderPen, x + rectInfo.getX() + linethickness / 2, y + rectInfo.getY() + linethickness / 2, rectInfo.getWidth() - linethickness, rectInfo.getHeight() - linethickness);
                        }
                    }
                }
                else if (shape is renderer.shapes.CircleShape)
                {
                    renderer.shapes.CircleShape cirInfo = (renderer.shapes.CircleShape)shape;
                    if (cirInfo.isFill())
                    {
                        ColorInfo fillColor = cirInfo.getFillColor();
                        if (fillColor != null)
                        {
                            SolidBrush brush = new SolidBrush(Color.FromArgb(fillColor.getR(), fillColor.getG(), fillColor.getB()));
                            // getX/getY are the centre, so the bounding box starts one radius up
                            // and to the left. A centre of (50,40) with radii 10 and 5 gives the
                            // box (40,35,20,10).
                            g.FillEllipse(brush, x + cirInfo.getX() - cirInfo.getRadiusX(), y + cirInfo.getY() - cirInfo.getRadiusY(), 2 * cirInfo.getRadiusX(), 2 * cirInfo.getRadiusY());
                        }
                    }
                    else
                    {
                        ColorInfo borderColor = cirInfo.getBorderColor();
                        if (borderColor != null)
                        {
                            int linethickness = cirInfo.getLinethickness();
                            Pen borderPen = new Pen(Color.FromArgb(borderColor.getR(), borderColor.getG(), borderColor.getB()), linethickness);

                            // The outline uses the same box as the fill, with no inset for line
                            // thickness, unlike rectangles.
                            g.DrawEllipse(borderPen, x + cirInfo.getX() - cirInfo.getRadiusX(), y + cirInfo.getY() - cirInfo.getRadiusY(), 2 * cirInfo.getRadiusX(), 2 * cirInfo.getRadiusY());
                        }
                    }
                }
                else if (shape is renderer.shapes.LineShape)
                {
                    renderer.shapes.LineShape linShapeinfo = (renderer.shapes.LineShape)shape;
                    ColorInfo borderColor = linShapeinfo.getBorderColor();
                    if (borderColor != null)
                    {
                        float linethickness = (float)linShapeinfo.getLinethickness();
                        Pen borderPen = new Pen(Color.FromArgb(borderColor.getR(), borderColor.getG(), borderColor.getB()), linethickness);
                        // Dash pattern values are multiples of the pen width, so a 2-pixel dashed
                        // line has 9-pixel dashes and 3-pixel gaps. Any other type stays solid.
                        if ("dashed".Equals(linShapeinfo.getType()))
                        {
                            float[] dashValues = { 4.5f, 1.5f };
                            borderPen.DashPattern = dashValues;
                        }
                        else if ("dotted".Equals(linShapeinfo.getType()))
                        {
                            float[] dashValues = { 1, 1 };
                            borderPen.DashPattern = dashValues;
                        }
                        if (linShapeinfo.isAntialias())
                        {
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                        }
                        g.DrawLine(borderPen, x + linShapeinfo.getX(), y + linShapeinfo.getY(), x + linShapeinfo.getEndX(), y + linShapeinfo.getEndY());
                        // Smoothing is reset to None whether or not it was turned on, so
                        // anti-aliasing does not carry over to the next shape.
                        g.SmoothingMode = SmoothingMode.None;
                    }
                }
            }
        }
        
        /// <summary>
        /// Empty text and a missing font draw nothing. The shifts, set by setExactDimensionForText,
        /// move the glyphs so their inked box starts at the shape's (x,y).
        /// </summary>
        private void drawText(Graphics g, renderer.shapes.TextShape shape, int x, int y)
        {
            if (shape.getText().Length == 0) return;
            ColorInfo color = shape.getColor();
            SolidBrush brush = new SolidBrush(Color.FromArgb(color.getR(), color.getG(), color.getB()));
            Font font = getFont(shape);
            if (font == null)
            {
                return;
            }
            // Flipped text is drawn into a scratch bitmap of the shape's size with the same
            // shifts. Rotate180FlipX then mirrors it top to bottom, and it is copied to (x,y); ink
            // outside that size is clipped.
            if (shape.isFlipVertical())
            {
                Bitmap img = new Bitmap(shape.getWidth(), shape.getHeight());
                Graphics tmpg = Graphics.FromImage(img);
                initGraphics(tmpg);
                tmpg.DrawString(shape.getText(), font, brush, shape.getShiftX(), shape.getShiftY());
                img.RotateFlip(RotateFlipType.Rotate180FlipX);
                g.DrawImage(img, new Rectangle(x, y, shape.getWidth(), shape.getHeight()));
		
                tmpg.Dispose();
                img.Dispose();
            }
            else
            {
                g.DrawString(shape.getText(), font, brush, x + shape.getShiftX(), y + shape.getShiftY());
            }
        }
        /// <summary>
        /// The order of steps matters. setWidthForText sets the rough size that the later steps use
        /// for their scratch bitmaps. setSuperscriptLine sets the font ascent that
        /// setExactDimensionForText snaps to, and that last step overwrites width and height. A
        /// rough size with a zero side skips the exact step and keeps the rough values.
        /// </summary>
        public static void calculateDimensionForText(renderer.shapes.TextShape info)
        {
            Font font = getFont(info);
            if (font != null)
            {
                setWidthForText(info, font);
                setSuperscriptLine(info, font);
                if (info.getWidth() > 0 && info.getHeight() > 0)
                {
                    setExactDimensionForText(info, font);
                }
            }
        }
        
        private static void setWidthForText(renderer.shapes.TextShape info, Font font)
        {
            // MeasureString needs a Graphics, and a 1x1 bitmap supplies one. The measured size
            // includes GDI+'s padding and is truncated to whole pixels.
            Bitmap img = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(img);
            initGraphics(g);
            SizeF size = g.MeasureString(info.getText(), font);
            info.setWidth((int)size.Width);
            info.setHeight((int)size.Height);
            
            g.Dispose();
            img.Dispose();
        }

        /// <summary>
        /// Every Graphics this class creates goes through here, so sizes measured on scratch
        /// bitmaps match the text drawn by drawImage.
        /// </summary>
        private static void initGraphics(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }
        
        /// <summary>
        /// Returns null when the shape has no font, which both callers treat as a signal to skip
        /// the text.
        /// </summary>
        private static Font getFont(renderer.shapes.TextShape info)
        {
            if (info.getFont() == null) return null;
            return getDefaultFont(info.getFont().getMathvariant(), info.getFont().getFontName(), info.getFontSize());
        }
        
        /// <summary>
        /// mathvariant decides the style: bold and italic together win over either one alone, and
        /// anything else is Regular.
        /// </summary>
        private static Font getDefaultFont(string mathvariant, string fontName, int fontSize)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (MathMLStyle.isBold(mathvariant) && MathMLStyle.isItalic(mathvariant))
            {
                fontStyle = FontStyle.Bold | FontStyle.Italic;
            }
            else if (MathMLStyle.isBold(mathvariant))
            {
                fontStyle = FontStyle.Bold;
            }
            else if (MathMLStyle.isItalic(mathvariant))
            {
                fontStyle = FontStyle.Italic;
            }
            
            FontFamily font = null;
            System.Drawing.FontFamily[] fontFamilies = RessourceManager.FontCollection.Families;
            // Uses an exact, case-sensitive name match against the private font collection and
            // takes the first matching family.
            for (int i = 0; i < fontFamilies.Length; i++)
            {
                if (fontFamilies[i].Name.Equals(fontName))
                {
                    font = fontFamilies[i];
                    break;
                }
            }
            // Under Mono, libgdiplus draws a family from the private collection as boxes with wrong
            // measurements; the installed family of the same name draws right.
            if (font != null && Type.GetType("Mono.Runtime") != null) font = new FontFamily(fontName);
            // The size is truncated after scaling, so 22 becomes 15 and 10 becomes 7.
            fontSize = (int)(fontSize * 0.727); // .727 => 1/1.375
            return new Font(font, fontSize, fontStyle);
        }
        
        /// <summary>
        /// Finds the top and bottom of the font's superscript character. The character is drawn in
        /// white, half the measured height down, into a bitmap twice as tall and three pixels
        /// wider, and rows are scanned for a pixel that is not black.
        /// </summary>
        private static void setSuperscriptLine(renderer.shapes.TextShape info, Font font)
        {
            Color background = Color.White;
            int maxHeight = info.getHeight() * 2;
            Bitmap img = new Bitmap(info.getWidth() + 3, maxHeight, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(img);
            initGraphics(g);
            // The half-height offset leaves room above the glyph, so ink that reaches above the
            // measured box is still caught.
            int offset = (int)(info.getHeight() * 0.5f);
            using (SolidBrush brush = new SolidBrush(background))
            {
                g.DrawString(info.getFont().getSuperscriptChar(), font, brush, 0, offset);
            }

            // superscriptline
            bool found = false;
            int super_y = 0;
            // The top-down scan stops one row past the first inked row, and subtracting 2 leaves
            // super_y one row above that ink. If no row has ink, super_y ends at maxHeight - 2.
            do
            {
                int x = 0;
                for (; x < img.Width; x++)
                {
                    if (img.GetPixel(x, super_y).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                super_y++;
            } while (!found && super_y < maxHeight);
            super_y -= 2;

            //base line
            found = false;
            int base_y = maxHeight - 1;
            // The bottom-up scan stops one row above the last inked row, and adding 3 leaves
            // base_y two rows below that ink. If no row has ink, base_y ends at 2.
            do
            {
                int x = 0;
                for (; x < img.Width - 1; x++)
                {
                    if (img.GetPixel(x, base_y).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                base_y--;
            } while (!found && base_y > -1);
            base_y += 3;

            // Both results are relative to where the glyph was drawn. For example, height 20 gives
            // offset 10, and ink on rows 14 to 28 gives super_y 13 and base_y 30, so the ascent is
            // 20 and the superscript line is -3.
            info.setFontAscent(base_y - offset);
            info.setSuperscriptline(-(super_y - offset));

            g.Dispose();
            img.Dispose();
        }
        
        /// <summary>
        /// Crops the rough measured box down to the text's actual ink. The text is drawn in white,
        /// half the height down, into a bitmap 1.5 times as wide and twice as tall. Each edge is
        /// then found by scanning inward until a pixel that is not black appears.
        /// </summary>
        private static void setExactDimensionForText(renderer.shapes.TextShape info, Font font)
        {
            Color background = Color.White;
            int w = (int)(info.getWidth() * 1.5);
            int h = info.getHeight() * 2;
            Bitmap img = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(img);
            initGraphics(g);
            int offset = (int)(info.getHeight() * 0.5f);
            using (SolidBrush brush = new SolidBrush(background))
            {
                g.DrawString(info.getText(), font, brush, 0, offset);
            }

            //top
            bool found = false;
            int y = 0;
            do
            {
                int x = 0;
                for (; x < w - 1; x++)
                {
                    if (img.GetPixel(x, y).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                y++;
            } while (!found && y < h);
            // y ends one row above the first inked row, as in setSuperscriptLine.
            y -= 2;
            //bottom
            found = false;
            int iy = h - 1;
            do
            {
                int x = 0;
                for (; x < w - 1; x++)
                {
                    if (img.GetPixel(x, iy).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                iy--;
            } while (!found && iy > -1);
            // iy ends two rows below the last inked row. A bottom edge one or two rows past the
            // ascent snaps to ascent + 1: with ascent 20, values 21 and 22 become 21, while 23
            // stays.
            iy += 3;
            if (iy > info.getFontAscent() && iy < info.getFontAscent() + 3)
            {
                iy = info.getFontAscent() + 1;
            }
            //left
            found = false;
            // The left scan gives up at the rough width, which leaves lx at width - 2 when no
            // column has ink.
            int lx = 0;
            do
            {
                int iy2 = 0;
                for (; iy2 < h - 1; iy2++)
                {
                    if (img.GetPixel(lx, iy2).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                lx++;
            } while (!found && lx < info.getWidth());
            // lx ends one column left of the first inked column.
            lx -= 2;
            //right
            found = false;
            // The right scan starts at the last column of the wider bitmap, so glyphs that
            // overhang the rough width are kept. rx ends one column past the last inked column.
            int rx = (int)(info.getWidth() * 1.5) - 1;
            do
            {
                int iy2 = 0;
                for (; iy2 < h - 1; iy2++)
                {
                    if (img.GetPixel(rx, iy2).ToArgb() != Color.Black.ToArgb())
                    {
                        found = true;
                        break;
                    }
                }
                rx--;
            } while (!found && rx > -1);
            rx += 2;

            // The shifts move later drawing so the cropped box lands at the shape's origin. For
            // example, with offset 10 and ink in rows 12 to 30 and columns 3 to 12, and no ascent
            // snap: y 11 and iy 32 give height 21 and shiftY -1; lx 2 and rx 13 give width 11 and
            // shiftX -2.
            info.setHeight(iy - y);
            info.setShiftX(-lx);
            info.setShiftY(-(y - offset));
            info.setWidth(rx - lx);
            
            g.Dispose();
            img.Dispose();
        }
        
        /// <summary>
        /// Fills in missing image dimensions from the glyph's pixel size, keeping its aspect ratio.
        /// Sizes already set on both sides, or a null glyph, leave the shape unchanged.
        /// </summary>
        public static void calculateDimensionForImage(renderer.shapes.ImageShape imgShape)
        {
            Bitmap bitmap = RessourceManager.getGlyph(imgShape.getSrc());
            if (bitmap != null)
            {
                if (imgShape.getWidth() > 0 && imgShape.getHeight() == 0) // height = (actual_height * CalculateWidth) / actual_width
                {
                    // A 200x100 glyph with width 50 gets height 100 * 50/200 = 25, truncated by
                    // the cast.
                    imgShape.setHeight((int)(bitmap.Height * ((double)imgShape.getWidth() / bitmap.Width)));
                }
                else if (imgShape.getHeight() > 0 && imgShape.getWidth() == 0)
                {
                    imgShape.setWidth((int)(bitmap.Width * ((double)imgShape.getHeight() / bitmap.Height)));
                }
                else if (imgShape.getWidth() == 0 && imgShape.getHeight() == 0)
                {
                    imgShape.setHeight(bitmap.Height);
                    imgShape.setWidth(bitmap.Width);
                }
            }
        }
        
        /// <summary>
        /// Draws only the outline. GetRoundedRect turns extreme radii into a plain rectangle or a
        /// capsule.
        /// </summary>
        public void DrawRoundRectangle(Graphics g, Pen pen, float x, float y, float width, float height, float radius)
        {
            RectangleF rectangle = new RectangleF(x, y, width, height);
            GraphicsPath path = GetRoundedRect(rectangle, radius);
            g.DrawPath(pen, path);
        }
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // A zero or negative radius gives a plain rectangle. A radius of at least half the
            // shorter side leaves no room for four corner arcs, so a capsule is used instead; for
            // example, a 100x40 box with radius 20 or more.
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }
            else if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);
            // Four quarter arcs in a diameter-sized box are placed clockwise from the top-left
            // corner by moving that box. GraphicsPath joins consecutive arcs with straight edges,
            // and CloseFigure adds the final left edge.
            float diameter = radius * 2.0F;
            System.Drawing.SizeF sizeF = new System.Drawing.SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arc, 180, 90);
            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }
        /// <summary>
        /// Builds a stadium shape: two half-circles whose diameter is the shorter side, joined by
        /// the path's connecting lines. A square box becomes a circle.
        /// </summary>
        private GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();
            try
            {
                System.Drawing.SizeF sizeF;
                if (baseRect.Width > baseRect.Height)
                {
                    // Horizontal capsule 
                    diameter = baseRect.Height;
                    sizeF = new System.Drawing.SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // Starting at 90° and sweeping 180° traces the left half from bottom through
                    // left to top, and the right arc continues from the top at 270°.
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // Vertical capsule 
                    diameter = baseRect.Width;
                    sizeF = new System.Drawing.SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // The top half runs from 180° through 360°, then the bottom half from 0°
                    // through 180°.
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // Circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch (Exception)
            {
                // Any exception while adding arcs falls back to an ellipse in the same box. The
                // finally block closes the figure in every case.
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }
        
        /// <summary>
        /// Static wrapper around Math.Sqrt; negative input yields NaN.
        /// </summary>
        public static double sqrt(double value)
        {
            return Math.Sqrt(value);
        }
    }
}
