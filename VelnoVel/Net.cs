/*
 * Stores the program's settings in one encrypted file. SaveStatus defines the settings object
 * graph. SaveDataInit serializes it to JSON with Newtonsoft.Json, DES-encrypts the text into an
 * uppercase hex string through DesEncryption, and writes it under the user's local application
 * data folder. Reads reverse the same path. JsonRoot creates a default file on first run and
 * passes every loaded Root through fix, so most sections can be dereferenced without null checks.
 * Change chains a read, a caller-supplied edit and a save; the file also declares a line-segment
 * type and holders for a version and URL pair.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;

namespace VelnoVel
{
    #region draw
    /// <summary>
    /// Plain segment given by two floating-point endpoints, with no behavior of its own.
    /// </summary>
    public class Draw_Line
    {
        public PointF StartPoint { get; set; }
        public PointF EndPoint { get; set; }

    }
    #endregion


    #region Des
    public class DesEncryption
    {
        /// <summary>
        /// Encrypts the UTF-8 bytes of encryptString with DES and returns the ciphertext as
        /// uppercase hex, two characters per byte. The first 8 characters of the key, taken as
        /// ASCII, serve as both key and IV. A key shorter than 8 characters makes Substring throw,
        /// and the catch then returns null, as it does for any other failure, including a null
        /// input string.
        /// </summary>
        public static string EncryptDES(string encryptString, string encryptKey = "CHANGEME")
        {
            try
            {
                byte[] rgbKey = Encoding.ASCII.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = rgbKey;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                System.Security.Cryptography.DESCryptoServiceProvider dCSP = new System.Security.Cryptography.DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock pads and writes the last block; without it mStream would lack
                // the final ciphertext block. With the provider's default PKCS7 padding, a 5-byte
                // input becomes one 8-byte block (16 hex characters). An 8-byte input becomes two
                // blocks (32 hex characters), because a full block of padding is added.
                cStream.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                foreach (byte b in mStream.ToArray())
                {
                    // X2 pads every byte to exactly two digits, so 0x0A becomes "0A"; DecryptDES
                    // relies on this fixed width when it splits the string into pairs.
                    ret.AppendFormat("{0:X2}", b);
                }
                ret.ToString();
                return ret.ToString();

            }
            catch
            {
                return null;

            }

        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="decryptString"></param>
        /// <param name="decryptKey"></param>
        /// <returns></returns>
        public static string DecryptDES(string decryptString, string decryptKey = "CHANGEME")
        {
            try
            {
                // The full key string becomes both key and IV, so it must be exactly 8 ASCII
                // characters. Any other length makes CreateDecryptor throw, and the method returns
                // null.
                byte[] rgbKey = Encoding.ASCII.GetBytes(decryptKey);
                byte[] rgbIV = rgbKey;
                // Each pair of hex digits becomes one byte, so "0AFF" gives {10, 255}. A trailing
                // odd character is dropped by the integer division, and a pair that is not hex
                // makes Convert.ToInt32 throw, which ends in null.
                byte[] inputByteArray = new byte[decryptString.Length / 2];
                for (int x = 0; x < decryptString.Length / 2; x++)
                {
                    int i = (Convert.ToInt32(decryptString.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }
                System.Security.Cryptography.DESCryptoServiceProvider _CSP = new System.Security.Cryptography.DESCryptoServiceProvider();
                MemoryStream _Stream = new MemoryStream();
                System.Security.Cryptography.CryptoStream _cStream = new System.Security.Cryptography.CryptoStream(_Stream, _CSP.CreateDecryptor(rgbKey, rgbIV), System.Security.Cryptography.CryptoStreamMode.Write);
                _cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock checks and strips the padding, so a wrong key or truncated
                // ciphertext usually fails here and returns null rather than garbled text.
                _cStream.FlushFinalBlock();

                return Encoding.UTF8.GetString(_Stream.ToArray());

            }
            catch
            {
                return null;

            }

        }
    }
    #endregion

    #region 保存数据
    /// <summary>
    /// Owns the settings file locations and the read, patch and write cycle for SaveStatus.Root.
    /// </summary>
    public static class SaveDataInit
    {
        /// <summary>
        /// Static initializers run in textual order, so this folder path must stay above DataPath
        /// and Datatemp, which append to it. If it were moved below them, both would be built from
        /// null and become the bare names "Data" and "Datatemp". Because of the trailing backslash,
        /// DataPath names a file called Data inside the OCR_Data folder.
        /// </summary>
        public static string GifTextDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\OCR_Data\";
        public static string DataPath = GifTextDataPath + "Data";
        public static string Datatemp = GifTextDataPath + "Datatemp";
        public static SaveStatus.Root JsonRoot()
        {

            // A fresh machine has no settings file yet: it starts from the defaults.
            if (!File.Exists(DataPath))
            {
                // The defaults are written through Save, so the read below goes through the same
                // decrypt path as an existing file.
                Save(fix(new SaveStatus.Root()));
            }
            var data = System.IO.File.ReadAllText(DataPath);

            // DecryptDES returns null on any failure, for example a file edited by hand or
            // encrypted with another key, and that null goes straight to the deserializer.
            var temp = DesEncryption.DecryptDES(data);

            var root = Newtonsoft.Json.JsonConvert.DeserializeObject<SaveStatus.Root>(temp);


            // The deserializer leaves null any section the stored JSON lacks; fix replaces most of
            // these, so files saved without them still load complete.
            return fix(root);

        }
        /// <summary>
        /// Writes the settings as plain, unencrypted JSON to Datatemp. JsonRoot reads only
        /// DataPath, so this copy does not change the settings that are loaded.
        /// </summary>
        public static void Write(SaveStatus.Root rt)
        {
            var text = Newtonsoft.Json.JsonConvert.SerializeObject(rt);
            CatchTools.TxtHelper.Write(Datatemp, text);


        }
        /// <summary>Writes the settings back to the DES-encrypted file JsonRoot reads.</summary>
        public static void Save(SaveStatus.Root rt)
        {
            // Newtonsoft includes null sections as JSON nulls by default, and the next JsonRoot
            // runs them through fix again.
            CatchTools.TxtHelper.Write(DataPath, DesEncryption.EncryptDES(Newtonsoft.Json.JsonConvert.SerializeObject(rt)));
        }
        /// <summary>Reads the settings file, applies the change and writes it back.</summary>
        public static void Change(Action<SaveStatus.Root> change)
        {
            // Reading through JsonRoot first means the edit sees patched, non-null sections. A
            // call such as Change(r => r.Set.AfterCopy = true) therefore also persists any
            // defaults that fix added.
            var rt = JsonRoot();
            change(rt);
            Save(rt);
        }
        /// <summary>
        /// Mutates and returns the same instance. Hotkey is not filled here, so it can still be
        /// null after JsonRoot, as can each of its HotkeyData entries.
        /// </summary>
        static SaveStatus.Root fix(SaveStatus.Root rt)
        {
            if (rt.Set == null)
            {
                // A new Set carries its property-initializer defaults, for example CatchShowOCR
                // and every Draw flag set to true.
                rt.Set = new SaveStatus.Set();
            }
            if (rt.OCRPlus == null)
            {
                // A new OCRPlus starts Brightness and Contrast at 100.
                rt.OCRPlus = new SaveStatus.OCRPlus();
            }
            // The key panel reads these sections without null checks (Translate and Custrans it creates itself).
            rt.Interface = rt.Interface ?? new SaveStatus.Interface();
            rt.CustomKey = rt.CustomKey ?? new SaveStatus.CustomKey();
            // The child sections are patched after CustomKey itself. This covers both a missing
            // CustomKey and one stored with only some of its children.
            rt.CustomKey.TxtOCR = rt.CustomKey.TxtOCR ?? new SaveStatus.TxtOCR();
            rt.CustomKey.ColumnOCR = rt.CustomKey.ColumnOCR ?? new SaveStatus.ColumnOCR();
            rt.CustomKey.TableOCR = rt.CustomKey.TableOCR ?? new SaveStatus.TableOCR();
            rt.CustomKey.MathOCR = rt.CustomKey.MathOCR ?? new SaveStatus.MathOCR();
            rt.CustOCRTxt = rt.CustOCRTxt ?? new SaveStatus.CustOCR();
            rt.CustOCRTable = rt.CustOCRTable ?? new SaveStatus.CustOCR();
            rt.CustOCRMath = rt.CustOCRMath ?? new SaveStatus.CustOCR();
            // The main window keeps its choices in Form and the account name in Information.
            rt.Form = rt.Form ?? new SaveStatus.Form();
            // Form is filled before its OCR and Trans children, so these lines never dereference a
            // null Form.
            rt.Form.OCR = rt.Form.OCR ?? new SaveStatus.OCR();
            rt.Form.Trans = rt.Form.Trans ?? new SaveStatus.Trans();
            rt.Information = rt.Information ?? new SaveStatus.Information();
            return rt;
        }
    }


    /// <summary>
    /// Holds version and url as static values shared across the process. UpDateRoot below carries
    /// the same two values as instance properties.
    /// </summary>
    public class StaticUpDate
    {
        public static string version { get; set; }
        public static string url { get; set; }
    }
    public class UpDateRoot
    {
        public string version { get; set; }
        public string url { get; set; }
    }
    /// <summary>
    /// Container for the settings shape. Newtonsoft maps each JSON key to the property of the same
    /// name, so renaming a property drops the value stored under the old name on the next load and
    /// save.
    /// </summary>
    public class SaveStatus
    {



        public class OCR
        {
            //OCR界面
            public string OCRFontSize { get; set; } = null;
            public string OCRFontStyle { get; set; } = null;
            public string OCRSpace { get; set; } = null;
            public string OCRCenter { get; set; } = null;
            public string OCRLanguagle { get; set; } = null;
            public string OCRPuncuntion { get; set; } = null;
            public string OCRInterface { get; set; } = null;
            public string OCRStatus { get; set; } = null;



        }
        public class Trans
        {
            //TRans 界面
            public string TransFontSize { get; set; } = null;
            public string TransFontStyle { get; set; } = null;
            public string TransSpace { get; set; } = null;
            public string TransCenter { get; set; } = null;
            public string FromLanguagle { get; set; } = null;
            public string ToLanguagle { get; set; } = null;
            public string TransPuncuntion { get; set; } = null;

        }
        public class Form
        {
            public SaveStatus.OCR OCR { get; set; }
            public SaveStatus.Trans Trans { get; set; }

        }
        /// <summary>
        /// Property initializers supply the defaults only when a key is absent from the file. A
        /// JSON null in the file overwrites string defaults such as TransparentColor, PlusAuto,
        /// Recodermode, IsGifCopy and CatchExName with null.
        /// </summary>
        public class Set
        {

            public bool BeforeStart { get; set; } = false;
            public bool BeforeShow { get; set; } = false;
            public bool AfterTopmost { get; set; } = false;
            public bool AfterShow { get; set; } = false;
            public bool AfterCopy { get; set; } = false;
            public bool AfterTrans { get; set; } = false;
            public bool CopyWithFormat { get; set; } = false;
            public bool CatchIsShowCross { get; set; } = false;
            public bool OCRIsCross { get; set; } = false;
            public bool CatchShowOCR { get; set; } = true;
            public bool OCRIsZoom { get; set; } = true;
            public string Loadinganimation { get; set; } = null;
            public string MarkLocation { get; set; } = null;
            public string Compose { get; set; } = null;
            public string GetColor { get; set; } = null;
            public bool ISSound { get; set; } = false;
            public string SoundPath { get; set; } = null;
            public string ProxyUrl { get; set; } = null;
            public string ProxyPort { get; set; } = null;
            public string ProxyName { get; set; } = null;
            public string ProxyPassWord { get; set; } = null;
            public bool ProxySystem { get; set; } = false;
            public bool ProxyNo { get; set; } = false;
            public bool ProxyCustom { get; set; } = false;
            public string SearchApi { get; set; } = null;
            public string CountModel { get; set; } = null;
            public bool actorBaiduBoy { get; set; } = false;

            public string CatchRect { get; set; } = null;
            public string TransparentColor { get; set; } = "绿色";
            public string CatchExName { get; set; } = "png";
            public bool actorBaiduGirl { get; set; } = false;
            public bool actorBoy { get; set; } = false;
            public bool actorGirl { get; set; } = false;
            public int VoiceSpeed { get; set; } = 0;
            public int VoiceTone { get; set; } = 0;
            public bool IsCheckupdate { get; set; } = false;
            public string CheckTime { get; set; } = null;
            public string IsClosing { get; set; } = null;
            public string DoubleTray { get; set; } = null;
            public bool WebpLow { get; set; } = false;
            public bool DrawRectangle { get; set; } = true;
            public bool DrawEllipse { get; set; } = true;
            public bool DrawUpload { get; set; } = true;
            public bool DrawText { get; set; } = true;
            public bool DrawStep { get; set; } = true;
            public bool DrawPolygon { get; set; } = true;
            public bool DrawGaus { get; set; } = true;
            public bool DrawRecoder { get; set; } = true;
            public bool DrawMosaic { get; set; } = true;
            public bool DrawHighlight { get; set; } = true;
            public bool DrawArrow { get; set; } = true;
            public bool DrawRectangleFill { get; set; } = true;
            public bool DrawLine { get; set; } = true;
            public bool IsCover { get; set; } = false;
            public string PlusAuto { get; set; } = "手动操作";
            public string Recodermode { get; set; } = "自带";
            public string ThemeColor { get; set; } = null;
            public string AnimationPath { get; set; } = null;
            public int Animationfps { get; set; } = 0;
            public string IsGifCopy { get; set; } = "保存图片";
            public bool CopyWithFile { get; set; } = true;
            public bool Updateini { get; set; } = false;
            /// <summary>Address of the OCR web API the main window posts images to.</summary>
            public string OcrApiUrl { get; set; } = null;
            /// <summary>Address of the sign-in service (login, register, logout, VIP query).</summary>
            public string AccountApiUrl { get; set; } = null;
        }
        /// <summary>
        /// Pairs a text with a hotkey string; neither has a default value.
        /// </summary>
        public class HotkeyData
        {
            public string Text { get; set; }
            public string Hotkeys { get; set; }
        }
        public class Interface
        {
            public string TxtOCR { get; set; }
            public string TableOCR { get; set; }
            public string MathOCR { get; set; }
            public string Trans { get; set; }
        }
        public class TxtOCR
        {
            public string baiduAppid { get; set; }
            public string baiduKey { get; set; }

            public string baiduAppidSplit { get; set; }
            public string baiduKeySplit { get; set; }
            public string baiduaccurateAppid { get; set; }
            public string baiduaccurateKey { get; set; }

            public string sougouAppid { get; set; }
            public string sougouKey { get; set; }

            public string Sougouapikey { get; set; }
            public string Sougousecretkey { get; set; }

            public string TencentAppid { get; set; }
            public string TencentKey { get; set; }

            public string baiduhandwritingAppid { get; set; }
            public string baiduhandwritingKey { get; set; }
            public string tencent_appid { get; set; }
            public string tencent_secretId { get; set; }
            public string tencent_secretKey { get; set; }
            public string tencent_userid { get; set; }
            public string youdaoAppid { get; set; }
            public string youdaoKey { get; set; }
        }
        public class ColumnOCR
        {
            public string baiduAppid { get; set; }
            public string baiduKey { get; set; }
            public string baiduaccurateAppid { get; set; }
            public string baiduaccurateKey { get; set; }
            public string tencent_appid { get; set; }
            public string tencent_secretId { get; set; }
            public string tencent_secretKey { get; set; }
            public string tencent_userid { get; set; }
            public string youdaoAppid { get; set; }
            public string youdaoKey { get; set; }
        }
        public class TableOCR
        {
            public string baiduAppid { get; set; }
            public string baiduKey { get; set; }
            public string aliKey { get; set; }
            public string tencent_appid { get; set; }
            public string tencent_secretId { get; set; }
            public string tencent_secretKey { get; set; }
            public string tencent_userid { get; set; }
            public string youdaoAppid { get; set; }
            public string youdaoKey { get; set; }
        }
        public class MathOCR
        {
            public string mathpixAppid { get; set; }
            public string mathpixKey { get; set; }
            public string tencent_appid { get; set; }
            public string tencent_secretId { get; set; }
            public string tencent_secretKey { get; set; }
            public string tencent_userid { get; set; }
            public string youdaoAppid { get; set; }
            public string youdaoKey { get; set; }
        }
        /// <summary>
        /// One class serves the text, table and math custom-script sections of Root, each stored
        /// under its own key.
        /// </summary>
        public class CustOCR
        {
            //自定义识别脚本
            public string Custom_script { get; set; }
        }
        public class Translate
        {
            public string baiduAppid { get; set; }
            public string baiduKey { get; set; }
            public string sougouAppid { get; set; }
            public string sougouKey { get; set; }
            public string tencentAppid { get; set; }
            public string tencentKey { get; set; }
            public string caiyuntoken { get; set; }
            public string googlekey { get; set; }
            public string youdaoAppid { get; set; }
            public string youdaoKey { get; set; }

        }
        /// <summary>
        /// Property names act as JSON keys within each child, so a name such as baiduAppid that
        /// appears in several children is stored separately under each.
        /// </summary>
        public class CustomKey
        {
            public TxtOCR TxtOCR { get; set; }
            public ColumnOCR ColumnOCR { get; set; }
            public TableOCR TableOCR { get; set; }
            public MathOCR MathOCR { get; set; }
            public Translate Translate { get; set; }


        }
        public class Hotkey
        {
            public HotkeyData HotKeyOCRex { get; set; }
            public HotkeyData HotKeyOCR { get; set; }
            public HotkeyData HotKeyShow { get; set; }
            public HotkeyData HotKeyMuliti { get; set; }
            public HotkeyData HotKeyRecoder { get; set; }
            public HotkeyData HotKeyPaste { get; set; }
            public HotkeyData HotKeyCatch { get; set; }
            public HotkeyData HotKeyOCRRect { get; set; }
            public HotkeyData HotKeyQuicktrans { get; set; }
        }
        /// <summary>
        /// Account and Password are kept in the same DES-encrypted file as the rest of the
        /// settings.
        /// </summary>
        public class Information
        {
            public string Account { get; set; }
            public string Password { get; set; }
        }
        public class OCRPlus
        {
            public int Brightness { get; set; } = 100;
            public string LeftorRight { get; set; } = "从左向右";
            public string Clear { get; set; } = "删除线条";
            public int Contrast { get; set; } = 100;
        }
        /// <summary>
        /// Top-level object that Save serializes and JsonRoot returns after fix has run.
        /// </summary>
        public class Root
        {
            public SaveStatus.OCRPlus OCRPlus { get; set; }
            public SaveStatus.Information Information { get; set; }
            public SaveStatus.Form Form { get; set; }
            public SaveStatus.Set Set { get; set; }
            public SaveStatus.Hotkey Hotkey { get; set; }
            public SaveStatus.Interface Interface { get; set; }
            public SaveStatus.CustomKey CustomKey { get; set; }
            public SaveStatus.Custrans Custrans { get; set; }
            public SaveStatus.CustOCR CustOCRTxt { get; set; }
            public SaveStatus.CustOCR CustOCRTable { get; set; }
            public SaveStatus.CustOCR CustOCRMath { get; set; }
        }
        /// <summary>
        /// The stored keys are the literal property names, including their non-ASCII suffixes, so
        /// these names must stay unchanged for saved values to load.
        /// </summary>
        public class Custrans
        {
            //自定义翻译
            public string Custrans_法语 { get; set; }
            public string Custrans_德语 { get; set; }
            public string Custrans_俄语 { get; set; }
            public string Custrans_韩语 { get; set; }
            public string Custrans_英语 { get; set; }
            public string Custrans_日语 { get; set; }
            public string Custrans_中文 { get; set; }
            public string Custrans_json { get; set; }
            public string Custrans_url { get; set; }
        }
    }
    #endregion
}
