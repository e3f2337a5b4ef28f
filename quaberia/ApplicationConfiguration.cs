using System;


namespace quaberia
{
	/*
	* This class contains user configurations such as application style type
	* (i.e web or WindowsApplication)
	*/
	public class ApplicationConfiguration
	{
		/// <summary>
		/// Web application mode unless set otherwise.
		/// </summary>
		private static bool isWebAppValue = true;
		/// <summary>
		/// The folders stay empty strings until their setters are called.
		/// </summary>
		private static String folderUrlForFonts = "";
		private static String folderUrlForGlyphs = "";


		// @return: returns true if the application style type is web application
		public static bool isWebApp()
		{
			return isWebAppValue;
		}

		// @param: set the applicationStyle type: if true then is a web application
		//			else it is a windows like application
		public static void setWebApp(bool _isWebApp)
		{
			isWebAppValue = _isWebApp;
		}


		/*
		* @return: returns the folder url from which the fonts should be loaded
		*/

		public static String getFolderUrlForFonts()
		{
			return folderUrlForFonts;
		}

		public static void setFolderUrlForFonts(String _folderUrl)
		{
			folderUrlForFonts = _folderUrl;
		}

		/*
		* @return: returns the folder url from which the glyphs should be loaded
		* for the characters which don't have a true type font mapping
		*/

		public static String getFolderUrlForGlyphs()
		{
			return folderUrlForGlyphs;
		}

		/*
		* @param: sets the folder url for loading glyphs for the characters which
		* don't have a true type font mapping
		*/

		public static void setFolderUrlForGlyphs(String _folderUrl)
		{
			folderUrlForGlyphs = _folderUrl;
		}
	}
}
