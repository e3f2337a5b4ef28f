/*
 * Each nested holder class keeps the dialog that one key button opens, and its EventHandler-shaped
 * methods copy that dialog's text boxes into one engine's members of the settings root through
 * SaveKeys. The ...State classes serve the two-box ResultForm. The ...Forms classes serve the
 * four-box ResultTextForm, the one-box SingleFieldForm used for scripts, and the CustransForm. A
 * holder's dialog field must be assigned before any of its handlers runs, because each lambda
 * reads that field at the moment it runs. Box text is stored exactly as typed, empty text
 * included.
 */
using System;
using System.Windows.Forms;
using VelnoVel;

// The holders of the dialogs the key buttons open. Each save handler writes the dialog's inputs
// back into the settings members the dialog was filled from, saves the settings file and closes
// the dialog.
partial class ApiKeyPanel
{
	/// <summary>
	/// Every handler ends here: the edit goes to SaveDataInit.Change as a lambda over the settings
	/// root, and then the dialog is closed. Close comes after Change, so the dialog and the boxes
	/// the lambda reads are still open when Change is called.
	/// </summary>
	private static void SaveKeys(Form dialog, Action<SaveStatus.Root> apply)
	{
		SaveDataInit.Change(apply);
		dialog.Close();
	}

	/// <summary>
	/// Returns the Translate key section, first creating an empty one when the settings have none.
	/// This lets a first save of translation keys assign into it instead of failing on null.
	/// </summary>
	private static SaveStatus.Translate TranslateKeys(SaveStatus.Root settings)
	{
		if (settings.CustomKey.Translate == null)
		{
			settings.CustomKey.Translate = new SaveStatus.Translate();
		}
		return settings.CustomKey.Translate;
	}

	/// <summary>
	/// Serves a ResultForm for text recognition: firstBox always goes to the first member of a pair
	/// and secondBox to the second, and each handler picks which TxtOCR pair.
	/// </summary>
	private sealed class ImageOcrState
	{
		public ResultForm dialog;
		/// <summary>
		/// Sougou has two separate pairs: Sougouapikey/Sougousecretkey here and
		/// sougouAppid/sougouKey on the next line. The handler attached to a dialog decides which
		/// pair gets written.
		/// </summary>
		public void SaveSougouApiKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.Sougouapikey = dialog.firstBox.Text; s.CustomKey.TxtOCR.Sougousecretkey = dialog.secondBox.Text; }); }
		public void SaveSougouKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.sougouAppid = dialog.firstBox.Text; s.CustomKey.TxtOCR.sougouKey = dialog.secondBox.Text; }); }
		public void SaveBaiduKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.baiduAppid = dialog.firstBox.Text; s.CustomKey.TxtOCR.baiduKey = dialog.secondBox.Text; }); }
		/// <summary>
		/// The split, accurate and handwriting variants each keep their own Baidu pair, so the same
		/// two boxes land in different members depending on the handler.
		/// </summary>
		public void SaveBaiduSplitKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.baiduAppidSplit = dialog.firstBox.Text; s.CustomKey.TxtOCR.baiduKeySplit = dialog.secondBox.Text; }); }
		public void SaveBaiduAccurateKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.baiduaccurateAppid = dialog.firstBox.Text; s.CustomKey.TxtOCR.baiduaccurateKey = dialog.secondBox.Text; }); }
		public void SaveBaiduHandwritingKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.baiduhandwritingAppid = dialog.firstBox.Text; s.CustomKey.TxtOCR.baiduhandwritingKey = dialog.secondBox.Text; }); }
		public void SaveYoudaoKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TxtOCR.youdaoAppid = dialog.firstBox.Text; s.CustomKey.TxtOCR.youdaoKey = dialog.secondBox.Text; }); }
	}

	/// <summary>
	/// Holds the dialogs that don't fit the two-box layout: the four-box Tencent dialog and the
	/// one-box script dialog.
	/// </summary>
	private sealed class ImageOcrForms
	{
		public ResultTextForm tencentDialog;
		public SingleFieldForm scriptDialog;
		public void SaveTencentKeys(object sender, EventArgs e)
		{
			SaveKeys(tencentDialog, s =>
			{
				s.CustomKey.TxtOCR.tencent_appid = tencentDialog.appIdBox.Text;
				s.CustomKey.TxtOCR.tencent_secretId = tencentDialog.secretIdBox.Text;
				s.CustomKey.TxtOCR.tencent_secretKey = tencentDialog.secretKeyBox.Text;
				s.CustomKey.TxtOCR.tencent_userid = tencentDialog.userIdBox.Text;
			});
		}
		/// <summary>
		/// The script is stored in CustOCRTxt rather than under CustomKey, unlike the keys above.
		/// </summary>
		public void SaveScript(object sender, EventArgs e) { SaveKeys(scriptDialog, s => s.CustOCRTxt.Custom_script = scriptDialog.scriptBox.Text); }
	}

	/// <summary>
	/// Column recognition has three two-box engines here; its Tencent dialog is in ColumnOcrForms,
	/// and it has no script handler.
	/// </summary>
	private sealed class ColumnOcrState
	{
		public ResultForm dialog;
		public void SaveBaiduAccurateKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.ColumnOCR.baiduaccurateAppid = dialog.firstBox.Text; s.CustomKey.ColumnOCR.baiduaccurateKey = dialog.secondBox.Text; }); }
		public void SaveBaiduKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.ColumnOCR.baiduAppid = dialog.firstBox.Text; s.CustomKey.ColumnOCR.baiduKey = dialog.secondBox.Text; }); }
		public void SaveYoudaoKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.ColumnOCR.youdaoAppid = dialog.firstBox.Text; s.CustomKey.ColumnOCR.youdaoKey = dialog.secondBox.Text; }); }
	}

	private sealed class ColumnOcrForms
	{
		public ResultTextForm tencentDialog;
		public void SaveTencentKeys(object sender, EventArgs e)
		{
			SaveKeys(tencentDialog, s =>
			{
				s.CustomKey.ColumnOCR.tencent_appid = tencentDialog.appIdBox.Text;
				s.CustomKey.ColumnOCR.tencent_secretId = tencentDialog.secretIdBox.Text;
				s.CustomKey.ColumnOCR.tencent_secretKey = tencentDialog.secretKeyBox.Text;
				s.CustomKey.ColumnOCR.tencent_userid = tencentDialog.userIdBox.Text;
			});
		}
	}

	private sealed class TableOcrState
	{
		public ResultForm dialog;
		public void SaveBaiduKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TableOCR.baiduAppid = dialog.firstBox.Text; s.CustomKey.TableOCR.baiduKey = dialog.secondBox.Text; }); }
		public void SaveYoudaoKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.TableOCR.youdaoAppid = dialog.firstBox.Text; s.CustomKey.TableOCR.youdaoKey = dialog.secondBox.Text; }); }
		/// <summary>
		/// The Ali entry takes a single key: only firstBox is read, so whatever is in secondBox is
		/// dropped.
		/// </summary>
		public void SaveAliKey(object sender, EventArgs e) { SaveKeys(dialog, s => s.CustomKey.TableOCR.aliKey = dialog.firstBox.Text); }
	}

	private sealed class TableOcrForms
	{
		public ResultTextForm tencentDialog;
		public SingleFieldForm scriptDialog;
		public void SaveTencentKeys(object sender, EventArgs e)
		{
			SaveKeys(tencentDialog, s =>
			{
				s.CustomKey.TableOCR.tencent_appid = tencentDialog.appIdBox.Text;
				s.CustomKey.TableOCR.tencent_secretId = tencentDialog.secretIdBox.Text;
				s.CustomKey.TableOCR.tencent_secretKey = tencentDialog.secretKeyBox.Text;
				s.CustomKey.TableOCR.tencent_userid = tencentDialog.userIdBox.Text;
			});
		}
		/// <summary>
		/// Table scripts go to CustOCRTable.
		/// </summary>
		public void SaveScript(object sender, EventArgs e) { SaveKeys(scriptDialog, s => s.CustOCRTable.Custom_script = scriptDialog.scriptBox.Text); }
	}

	/// <summary>
	/// Formula recognition keys go to MathOCR members: the Mathpix and Youdao pairs.
	/// </summary>
	private sealed class MathOcrState
	{
		public ResultForm dialog;
		public void SaveMathpixKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.MathOCR.mathpixAppid = dialog.firstBox.Text; s.CustomKey.MathOCR.mathpixKey = dialog.secondBox.Text; }); }
		public void SaveYoudaoKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { s.CustomKey.MathOCR.youdaoAppid = dialog.firstBox.Text; s.CustomKey.MathOCR.youdaoKey = dialog.secondBox.Text; }); }
	}

	private sealed class MathOcrForms
	{
		public ResultTextForm tencentDialog;
		public SingleFieldForm scriptDialog;
		public void SaveTencentKeys(object sender, EventArgs e)
		{
			SaveKeys(tencentDialog, s =>
			{
				s.CustomKey.MathOCR.tencent_appid = tencentDialog.appIdBox.Text;
				s.CustomKey.MathOCR.tencent_secretId = tencentDialog.secretIdBox.Text;
				s.CustomKey.MathOCR.tencent_secretKey = tencentDialog.secretKeyBox.Text;
				s.CustomKey.MathOCR.tencent_userid = tencentDialog.userIdBox.Text;
			});
		}
		/// <summary>
		/// The formula script goes to CustOCRMath.
		/// </summary>
		public void SaveScript(object sender, EventArgs e) { SaveKeys(scriptDialog, s => s.CustOCRMath.Custom_script = scriptDialog.scriptBox.Text); }
	}

	/// <summary>
	/// The translation key section can be null, so every handler reaches it through TranslateKeys.
	/// </summary>
	private sealed class TranslateState
	{
		public ResultForm dialog;
		/// <summary>
		/// Google and Caiyun each take one value, read from firstBox only.
		/// </summary>
		public void SaveGoogleKey(object sender, EventArgs e) { SaveKeys(dialog, s => TranslateKeys(s).googlekey = dialog.firstBox.Text); }
		/// <summary>
		/// TranslateKeys(s) has to come first in the lambda. It creates the section if it is
		/// missing, and the second assignment then reads s.CustomKey.Translate directly, relying on
		/// it being non-null.
		/// </summary>
		public void SaveBaiduKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { TranslateKeys(s).baiduAppid = dialog.firstBox.Text; s.CustomKey.Translate.baiduKey = dialog.secondBox.Text; }); }
		public void SaveSougouKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { TranslateKeys(s).sougouAppid = dialog.firstBox.Text; s.CustomKey.Translate.sougouKey = dialog.secondBox.Text; }); }
		public void SaveCaiyunToken(object sender, EventArgs e) { SaveKeys(dialog, s => TranslateKeys(s).caiyuntoken = dialog.firstBox.Text); }
		public void SaveYoudaoKeys(object sender, EventArgs e) { SaveKeys(dialog, s => { TranslateKeys(s).youdaoAppid = dialog.firstBox.Text; s.CustomKey.Translate.youdaoKey = dialog.secondBox.Text; }); }
	}

	private sealed class TranslateForms
	{
		/// <summary>
		/// The dialog has one box per target language plus a JSON box and a URL box.
		/// </summary>
		public CustransForm dialog;
		public void SaveCustrans(object sender, EventArgs e)
		{
			SaveKeys(dialog, s =>
			{
				// The Custrans section is created on the first save, in the same way TranslateKeys
				// creates the key section, so the assignments below never hit null.
				if (s.Custrans == null)
				{
					s.Custrans = new SaveStatus.Custrans();
				}
				// Each language box writes its matching Custrans_ member, and then the JSON and
				// URL boxes are written.
				s.Custrans.Custrans_日语 = dialog.japaneseBox.Text;
				s.Custrans.Custrans_法语 = dialog.frenchBox.Text;
				s.Custrans.Custrans_德语 = dialog.germanBox.Text;
				s.Custrans.Custrans_俄语 = dialog.russianBox.Text;
				s.Custrans.Custrans_韩语 = dialog.koreanBox.Text;
				s.Custrans.Custrans_英语 = dialog.englishBox.Text;
				s.Custrans.Custrans_中文 = dialog.chineseBox.Text;
				s.Custrans.Custrans_json = dialog.jsonBox.Text;
				s.Custrans.Custrans_url = dialog.urlBox.Text;
			});
		}
	}
}
