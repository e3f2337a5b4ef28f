/*
 * Loads the fonts and glyph images that a MathML bean tree needs before rendering, and keeps them
 * in process-wide static caches. The first loadRessourcesFor call reads fonts.properties and each
 * family's descriptor.properties from a folder or a URL, then registers the font descriptions with
 * DictionaryFonts. Every call walks the beans: each text bean is split into runs by font file,
 * with one TextShape per run. Each font file is added once to FontCollection, and each glyph image
 * is cached by its src for getGlyph.
 */
using System;
using System.Collections.Generic;
using quaberia.common.mathml.beans;
using quaberia.renderer.fontutil;
using java.util;
using System.IO;
using WinMathML.Java;
using System.Diagnostics;
using System.Drawing.Text;
using System.Drawing;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using quaberia.renderer.shapes;
using quaberia.common;
using quaberia.common.dict;

namespace quaberia.implspec
{
    public class RessourceManager {

        /*
         * static variables
         */
        static bool fontConfiguration = false;
    	/// <summary>
    	/// Fonts already handed to FontCollection, compared by MathMLFont.Equals in
    	/// verifiedLoadFont.
    	/// </summary>
    	static List loadedFonts = new ArrayList();
        /// <summary>
        /// Parallel lists: the image at index i of bufferImagesImg belongs to the src at index i
        /// here, and getGlyph relies on that pairing.
        /// </summary>
        static List bufferImagesSrc = new ArrayList();
        static List bufferImagesImg = new ArrayList();

        public static PrivateFontCollection FontCollection = new PrivateFontCollection();

        /**
         * load ressources ( fonts, glyphs ) from a MathMLBean. 
         * This methode must be called before rendering.
         * @param bean
         */
        public static void loadRessourcesFor(MathMLBean bean)
        {
            // fontConfiguration is set only after loadConfiguration returns. If the configuration
            // load throws, the flag stays false and the next call tries again.
            if (!fontConfiguration)
            {
                Debug.WriteLine("SystemManager.initialisation isWebApp:" + ApplicationConfiguration.isWebApp()
                        +" folderUrlForFonts:" + ApplicationConfiguration.getFolderUrlForFonts());
            	
            	loadConfiguration(ApplicationConfiguration.isWebApp(), ApplicationConfiguration.getFolderUrlForFonts());
                fontConfiguration = true;
                verifiedLoadFont(DictionaryFonts.getDefaultFont());
            }
            loadRessourcesForBean(bean);
        }

        /**
         * 
         * @param bean
         */
        private static void loadRessourcesForBean(MathMLBean bean)
        {
            if (bean is TextBean){
                loadFonts((TextBean)bean);
            }
            else if (bean is GlyphBean){
                loadGlyph((GlyphBean)bean);
            }
            else
            {
                // TrLabelBean takes its label out of the children list when styles are copied. The
                // label is therefore visited separately, or its fonts would never load.
                if ( bean is TrLabelBean ){
                    TrLabelBean trlb = (TrLabelBean)bean; 
                    loadRessourcesForBean(trlb.getLabel());
                }

                List children = bean.getChildren();
                if (children != null)
                {
                    for (int i = 0; i < children.size(); i++)
                    {
                        MathMLBean childBean = (MathMLBean)children.get(i);
                        loadRessourcesForBean(childBean);
                    }
                }
            }
        }

        /**
         * get a precharged glyph bitmap
         * @param src
         * @return
         * @throws IOException
         */
        public static Bitmap getGlyph(String src)
        {
            // Linear search by exact string match. Returns null when src was never loaded, and
            // also when it was loaded but its image could not be read.
            for( int i = 0 ; i < bufferImagesSrc.size() ; i++){
		          String imgSrc = (String)bufferImagesSrc.get(i);
			          if ( src.Equals(imgSrc))
			            return (Bitmap)bufferImagesImg.get(i);
		    }
            return null;
        }

        /**
         * Load configuration file ( fonts.properties )
         */
        private static void loadConfiguration(bool isWebApp, String folderUrlForFonts)
        {
			// A boolean property is true only for the exact text "true", so a missing key gives
			// false.
			Properties properties = loadProperties(isWebApp, folderUrlForFonts, "fonts.properties");

            DictionaryFonts.setSearchSymbolInAllFonts( "true".Equals(properties.getProperty("searchSymbolInAllFonts")) );
            DictionaryFonts.setAvailableFontFamilies( properties.getProperty("availableFontFamilies") );
            DictionaryFonts.setDefaultFontFamily( properties.getProperty("defaultFontFamily") );

            // Names are split on commas without trimming, so "A, B" gives the second name " B"
            // with its space, and the per-family keys are built from that.
            String[] familyNames = properties.getProperty("availableFontFamilies").Split(new Char[] {','});
            foreach (String familyName in familyNames)
            {
                FamilyInfo familyInfo = new FamilyInfo();
                familyInfo.setFamilyName(familyName);
                familyInfo.setFolderOrUrl(properties.getProperty("font." + familyName + ".urlFolder"));
                familyInfo.setPreload("true".Equals(properties.getProperty("font." + familyName + ".preload")));
                familyInfo.setUseClientFont("true".Equals(properties.getProperty("font." + familyName + ".useClientFont")));

                DictionaryFonts.addFamilyInfo(familyInfo);

                loadFontDictinary(isWebApp, folderUrlForFonts, familyInfo.getFolderOrUrl(), familyInfo);
            }
        }


        /**
         * Load descriptor.properties file. This file contains all font files that we must load
         * @param folderUrlForFonts
         */
        private static void loadFontDictinary(bool isWebApp, String folderUrlForFonts, String folderOrUrl, FamilyInfo familyInfo)
        {
        	// The descriptor sits in the family's subfolder; for example, base "fonts" and
        	// urlFolder "sans" give fonts/sans/descriptor.properties.
        	Properties properties = loadProperties(isWebApp, folderUrlForFonts+"/"+folderOrUrl, "descriptor.properties");

            List fonts = new ArrayList();
            String orders = properties.getProperty("load_order");
            // Without load_order, every key in the file becomes a font, in whatever order keySet
            // yields. With load_order, only the listed keys load, in the listed order.
            if (orders == null || orders.Length == 0)
            {
                foreach( String propertyKey in properties.keySet())
                {
                    String key = propertyKey;
                    String filename = properties.getProperty(key);
                    // The mathvariant is the key up to its first underscore, so "bold_2" and
                    // "bold" both give "bold" and add two fonts for that variant.
                    if (key.IndexOf("_") > -1) key = key.Substring(0, key.IndexOf("_"));
                    fonts.add(loadFontForMathvariant(filename, folderUrlForFonts, folderOrUrl, familyInfo, key));
                }
            }
            else
            {
                String[] keys = orders.Split(new Char[] { ',' }); 
                for (int i = 0; i < keys.Length; i++)
                {
                    // Empty entries from doubled or trailing commas are skipped. A listed key that
                    // is absent from the file gives a null filename, which loadFontForMathvariant
                    // cannot split.
                    if (keys[i].Length == 0) continue;
                    String key = keys[i];
                    String filename = properties.getProperty(key);
                    if (key.IndexOf("_") > -1) key = key.Substring(0, key.IndexOf("_"));
                    fonts.add(loadFontForMathvariant(filename, folderUrlForFonts, folderOrUrl, familyInfo, key));
                }
            }
            
			familyInfo.setFonts(fonts);
        }

        /// <summary>
        /// Parses a value of the form file|hexcode|name;rest. For "a.ttf|2032|Math A;xyz" in
        /// fonts/sans, the file becomes fonts/sans/a.ttf, "2032" goes to getCharFromHexCode, the
        /// name is "Math A", and the unicode field keeps ";xyz" with its semicolon. A value without
        /// both | separators or without ; makes Substring throw.
        /// </summary>
        private static MathMLFont loadFontForMathvariant(String value, String folderUrlForFonts, String folderOrUrl, FamilyInfo familyInfo, String mathvariant)
        {
        	MathMLFont font = new MathMLFont();
			font.setFamily(familyInfo.getFamilyName());
			font.setMathvariant(mathvariant);
			font.setFontFile(folderUrlForFonts + "/" + folderOrUrl + "/" + value.Substring(0, value.IndexOf("|")) );
			value = value.Substring( value.IndexOf("|")+1);
			font.setSuperscriptChar(Dictionary.getCharFromHexCode(value.Substring(0, value.IndexOf("|"))));
			value = value.Substring( value.IndexOf("|")+1);
			font.setFontName(value.Substring(0, value.IndexOf(";")));
			value = value.Substring( value.IndexOf(";"));
			font.setUnicode(value);
            return font;
        }

        /**
         * Load properties 
         * @param url
         * @param fileName
         * @return
         * @throws IOException
         */
        private static Properties loadProperties(bool isWebApp, String url, String fileName)
        {
            Debug.WriteLine("Load properties:"+url+"/"+fileName);
            if (isWebApp)
                return loadConfigurationFromURL(url, fileName);
            return loadConfigurationFromFile(url, fileName);
        }

        /**
         * load properties from an url repository
         * @param urlRepository
         * @param fileName
         * @return
         * @throws IOException
         */
        private static Properties loadConfigurationFromURL(String urlRepository, String fileName)
        {
        	Properties properties = new Properties();
			Url urlmathml_properties = null;
			try {
                // Only IOException is wrapped in RuntimeException; other failures from building
                // the Url or reading it propagate unchanged.
                urlmathml_properties = new Url(urlRepository + "/" + fileName);
                properties.load(urlmathml_properties.openStream());
			} catch (IOException e){
				throw new RuntimeException( e );
			}
        	return properties;
        	
        }

        /**
         * load properties from a folder
         * @param folder
         * @param fileName
         * @return a properties
         */
        private static Properties loadConfigurationFromFile(String folder, String fileName)
        {
            Properties properties = new Properties();
			StreamReader fileInputStream = null;
			try {
                // Any failure, including a missing file, is rethrown as RuntimeException, and the
                // finally block still closes the reader if it was opened.
                fileInputStream = new StreamReader(folder + "/" + fileName);
                properties.load(fileInputStream);
			} catch (Exception e){
				throw new RuntimeException(e);
			} finally{
				try{
					if ( fileInputStream != null ) fileInputStream.Close();
				} catch (IOException ioe){
					//Nothing to do
				}
			}
		
			return properties;
        }

        /**
         * Load fonts for a textbean
         * @param textBean
         * @throws IOException
         */
        private static void loadFonts(TextBean textBean)
        {
            // Splits the text into runs that share a font file. For "ab1", with a and b in file F1
            // and 1 in F2, a and b stay in F1. At i=2 the file changes, so "ab" (0..2) becomes a
            // shape with F1, and after the loop "1" (2..3) becomes a shape with F2. Characters
            // with no font do not end a run and are included in the surrounding run's text.
            String text = textBean.getText();
            String mathvariant = textBean.getStyle().getMathvariant();
            String familyName = DictionaryFonts.getFamilyName(mathvariant);
            if ( familyName == null || familyName.Length == 0)
                familyName = DictionaryFonts.getDefaultFontFamily();
            
            
            int lastIndex = -1;
            MathMLFont currentFontInfo = null;
            MathMLFont lastFontUsed = null;
            
            for (int i=0;i<text.Length;i++){
                char code = text[i];
                currentFontInfo = DictionaryFonts.getFontInfoForChar(familyName, mathvariant, code+"");
                if (currentFontInfo == null) continue;
                
                if ( lastFontUsed == null )
                    lastFontUsed = currentFontInfo;
                
                RessourceManager.verifiedLoadFont(currentFontInfo);
                // Runs are compared by font file path, not by font object, so two variants stored
                // in one file share a run.
                if ( currentFontInfo.getFontFile().Equals(lastFontUsed.getFontFile()) ) continue;
                generateShapeForText(text, lastIndex, i, lastFontUsed, textBean);
                lastFontUsed = currentFontInfo;
                lastIndex = i;
            }
            // This is true on every path, since lastIndex is -1 or an index already passed, so the
            // last run is always emitted. When no character had a font, lastFontUsed is null and
            // generateShapeForText adds nothing.
            if ( lastIndex < text.Length ){
                generateShapeForText(text, lastIndex, text.Length, lastFontUsed, textBean);                
            }
        }

        /**
         * generate a TextShape
         * @param text
         * @param lastIndex
         * @param i
         * @param font
         * @param textBean
         */
        private static void generateShapeForText(String text, int lastIndex, int i, MathMLFont font, TextBean textBean)
        {
            if ( lastIndex == -1 ) lastIndex = 0;
            if ( font == null || text.Length == 0) return;
            
            // The shape is appended, so loading resources twice for the same bean adds its shapes
            // twice.
            TextShape textShape = getTextShape(text.JavaSubstring(lastIndex, i), font, textBean.getStyle());
            textBean.getShapeList().add(textShape);
        }
        
	    /// <summary>
	    /// The font size is the style's mathsize truncated to int, so 12.7 becomes 12.
	    /// </summary>
	    public static TextShape getTextShape(String text, MathMLFont font, MathMLStyle style){
        	TextShape textShape = new TextShape();
			textShape.setText(text);
			textShape.setFont(font);
			textShape.setFontSize((int)style.getMathsize());
			textShape.setColor(DictionaryColors.getColor(style.getColor(), 0));
			return textShape;
        }

        /**
         * Load a font if necessary
         * @param newFont
         * @throws IOException
         */
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void verifiedLoadFont(MathMLFont newFont)
        {
            // On a static method, MethodImplOptions.Synchronized locks on the type, so concurrent
            // calls check and extend loadedFonts one at a time. A null font is ignored.
            if (newFont == null) return;

            // The font is recorded only after loadFont returns, so a font whose load throws is
            // tried again on the next call.
            for (int i = 0; i < loadedFonts.size(); i++)
            {
                MathMLFont font = (MathMLFont)loadedFonts.get(i);
                if (font.Equals(newFont))
                {
                    //No need to load
                    return;
                }
            }

            //Not found: load the file
            loadFont(newFont);

            // Add it in the list of loaded fonts
            loadedFonts.add(newFont);
        }

        /**
         * Load a font
         * @param font
         * @throws IOException
         */
        private static void loadFont(MathMLFont font)
        {
        	// Both branches pass the stored fontFile string unchanged to
        	// PrivateFontCollection.AddFontFile, so in web mode the path is still read as a file
        	// name.
        	if (ApplicationConfiguration.isWebApp()) {
				loadFontFileFromURL(font);
			}else{
				loadFontFileFromFile(font);
			}
        	
			Debug.WriteLine("Font loaded:"+font.getFontFile());
        }
        
        /**
         * Load a font file from the disk
         * @param font
         * @throws IOException
         */
        private static void loadFontFileFromFile(MathMLFont font)
        {
            FontCollection.AddFontFile(font.getFontFile());
        }
        
        /**
         * Load a font file from an url
         * @param font
         * @throws IOException
         */
        private static void loadFontFileFromURL(MathMLFont font)
        {
            FontCollection.AddFontFile(font.getFontFile());
        }

        /**
         * Load a glyph from an url
         * @param glyphBean
         * @throws IOException
         */
        private static void loadGlyph(GlyphBean glyphBean)
        {
            String src = glyphBean.getSrc();
            if ( src == null ) return;
            // Each src is fetched at most once, whether or not the earlier attempt produced an
            // image.
            for( int i = 0 ; i < bufferImagesSrc.size() ; i++)
            {
                String imgSrc = (String)bufferImagesSrc.get(i);
                if ( src.Equals(imgSrc)) return;
		    }
            
            Image img = null;
            try
            {
                if (ApplicationConfiguration.isWebApp())
                {
                    WebRequest webRequest = WebRequest.Create(ApplicationConfiguration.getFolderUrlForGlyphs() + "/" + src);
                    WebResponse webResponse = webRequest.GetResponse();
                    img = Image.FromStream(webResponse.GetResponseStream()); 
                }
                else
                    img = Image.FromFile(ApplicationConfiguration.getFolderUrlForGlyphs() + "/" + src);

                Debug.WriteLine("Loaded image:" + ApplicationConfiguration.getFolderUrlForGlyphs() + "/" + src);
            }
            catch (IOException ioe) {
                // Only IOException is caught here, for example a missing local file. In that case
                // img stays null and is still cached below, so later lookups get null without a
                // retry. Other exceptions propagate and nothing is cached.
                Trace.TraceInformation("Error loading image:" + ApplicationConfiguration.getFolderUrlForGlyphs() + "/" + src);
            }

            bufferImagesSrc.add(src);
            bufferImagesImg.add(img);
        }
    }

    /*
     * EXTENSION
     * */
    public static class UrlEx  {
        /// <summary>
        /// Opens Url.Value through StreamReader, which treats the value as a local file path.
        /// </summary>
        public static StreamReader openStream(this Url self) {
            return new StreamReader(self.Value);
        }
    }
}
