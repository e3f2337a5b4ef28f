// The overlay's tool types are the tool-icon types of PictureBoxEx (OCRMagic.cs): same values in
// the same order (Pointer = 3, Text = 7), and NumberOfDrawTools is the length of DrawArea.tools.
global using DrawToolType = CatchTools.PictureBoxEx.PicType;
