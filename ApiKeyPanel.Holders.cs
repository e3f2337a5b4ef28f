using System;
using System.Windows.Forms;
using VelnoVel;

// The holders of the dialogs the key buttons open. Each save handler writes the dialog's inputs
// back into the settings members the dialog was filled from, saves the settings file and closes
// the dialog.
partial class ApiKeyPanel
{
	private static void SaveKeys(Form dialog, Action<SaveStatus.Root> apply)
	{
		SaveDataInit.Change(apply);
		dialog.Close();
	}

	private static SaveStatus.Translate TranslateKeys(SaveStatus.Root settings)
	{
		if (settings.CustomKey.Translate == null)
		{
			settings.CustomKey.Translate = new SaveStatus.Translate();
		}
		return settings.CustomKey.Translate;
	}

	private sealed class ImageOcrState
	{
		public ResultForm dwq;
		public void dwr(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.Sougouapikey = dwq.firstBox.Text; s.CustomKey.TxtOCR.Sougousecretkey = dwq.secondBox.Text; }); }
		public void dws(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.sougouAppid = dwq.firstBox.Text; s.CustomKey.TxtOCR.sougouKey = dwq.secondBox.Text; }); }
		public void dwt(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduAppid = dwq.firstBox.Text; s.CustomKey.TxtOCR.baiduKey = dwq.secondBox.Text; }); }
		public void dwu(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduAppidSplit = dwq.firstBox.Text; s.CustomKey.TxtOCR.baiduKeySplit = dwq.secondBox.Text; }); }
		public void dwv(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduaccurateAppid = dwq.firstBox.Text; s.CustomKey.TxtOCR.baiduaccurateKey = dwq.secondBox.Text; }); }
		public void dww(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduhandwritingAppid = dwq.firstBox.Text; s.CustomKey.TxtOCR.baiduhandwritingKey = dwq.secondBox.Text; }); }
		public void dwx(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.youdaoAppid = dwq.firstBox.Text; s.CustomKey.TxtOCR.youdaoKey = dwq.secondBox.Text; }); }
	}

	private sealed class ImageOcrForms
	{
		public ResultTextForm dxf;
		public SingleFieldForm dxg;
		public void dxh(object l, EventArgs p)
		{
			SaveKeys(dxf, s =>
			{
				s.CustomKey.TxtOCR.tencent_appid = dxf.appIdBox.Text;
				s.CustomKey.TxtOCR.tencent_secretId = dxf.secretIdBox.Text;
				s.CustomKey.TxtOCR.tencent_secretKey = dxf.secretKeyBox.Text;
				s.CustomKey.TxtOCR.tencent_userid = dxf.userIdBox.Text;
			});
		}
		public void dxi(object l, EventArgs p) { SaveKeys(dxg, s => s.CustOCRTxt.Custom_script = dxg.scriptBox.Text); }
	}

	private sealed class ColumnOcrState
	{
		public ResultForm dxz;
		public void dya(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.baiduaccurateAppid = dxz.firstBox.Text; s.CustomKey.ColumnOCR.baiduaccurateKey = dxz.secondBox.Text; }); }
		public void dyb(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.baiduAppid = dxz.firstBox.Text; s.CustomKey.ColumnOCR.baiduKey = dxz.secondBox.Text; }); }
		public void dyc(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.youdaoAppid = dxz.firstBox.Text; s.CustomKey.ColumnOCR.youdaoKey = dxz.secondBox.Text; }); }
	}

	private sealed class ColumnOcrForms
	{
		public ResultTextForm dxs;
		public void dxt(object l, EventArgs p)
		{
			SaveKeys(dxs, s =>
			{
				s.CustomKey.ColumnOCR.tencent_appid = dxs.appIdBox.Text;
				s.CustomKey.ColumnOCR.tencent_secretId = dxs.secretIdBox.Text;
				s.CustomKey.ColumnOCR.tencent_secretKey = dxs.secretKeyBox.Text;
				s.CustomKey.ColumnOCR.tencent_userid = dxs.userIdBox.Text;
			});
		}
	}

	private sealed class TableOcrState
	{
		public ResultForm dyi;
		public void dyj(object l, EventArgs p) { SaveKeys(dyi, s => { s.CustomKey.TableOCR.baiduAppid = dyi.firstBox.Text; s.CustomKey.TableOCR.baiduKey = dyi.secondBox.Text; }); }
		public void dyk(object l, EventArgs p) { SaveKeys(dyi, s => { s.CustomKey.TableOCR.youdaoAppid = dyi.firstBox.Text; s.CustomKey.TableOCR.youdaoKey = dyi.secondBox.Text; }); }
		public void dyl(object l, EventArgs p) { SaveKeys(dyi, s => s.CustomKey.TableOCR.aliKey = dyi.firstBox.Text); }
	}

	private sealed class TableOcrForms
	{
		public ResultTextForm dyo;
		public SingleFieldForm dyp;
		public void dyq(object l, EventArgs p)
		{
			SaveKeys(dyo, s =>
			{
				s.CustomKey.TableOCR.tencent_appid = dyo.appIdBox.Text;
				s.CustomKey.TableOCR.tencent_secretId = dyo.secretIdBox.Text;
				s.CustomKey.TableOCR.tencent_secretKey = dyo.secretKeyBox.Text;
				s.CustomKey.TableOCR.tencent_userid = dyo.userIdBox.Text;
			});
		}
		public void dyr(object l, EventArgs p) { SaveKeys(dyp, s => s.CustOCRTable.Custom_script = dyp.scriptBox.Text); }
	}

	private sealed class MathOcrState
	{
		public ResultForm dwk;
		public void dwl(object l, EventArgs p) { SaveKeys(dwk, s => { s.CustomKey.MathOCR.mathpixAppid = dwk.firstBox.Text; s.CustomKey.MathOCR.mathpixKey = dwk.secondBox.Text; }); }
		public void dwm(object l, EventArgs p) { SaveKeys(dwk, s => { s.CustomKey.MathOCR.youdaoAppid = dwk.firstBox.Text; s.CustomKey.MathOCR.youdaoKey = dwk.secondBox.Text; }); }
	}

	private sealed class MathOcrForms
	{
		public ResultTextForm dwy;
		public SingleFieldForm dwz;
		public void dxa(object l, EventArgs p)
		{
			SaveKeys(dwy, s =>
			{
				s.CustomKey.MathOCR.tencent_appid = dwy.appIdBox.Text;
				s.CustomKey.MathOCR.tencent_secretId = dwy.secretIdBox.Text;
				s.CustomKey.MathOCR.tencent_secretKey = dwy.secretKeyBox.Text;
				s.CustomKey.MathOCR.tencent_userid = dwy.userIdBox.Text;
			});
		}
		public void dxb(object l, EventArgs p) { SaveKeys(dwz, s => s.CustOCRMath.Custom_script = dwz.scriptBox.Text); }
	}

	private sealed class TranslateState
	{
		public ResultForm dxj;
		public void dxk(object l, EventArgs p) { SaveKeys(dxj, s => TranslateKeys(s).googlekey = dxj.firstBox.Text); }
		public void dxl(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).baiduAppid = dxj.firstBox.Text; s.CustomKey.Translate.baiduKey = dxj.secondBox.Text; }); }
		public void dxm(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).sougouAppid = dxj.firstBox.Text; s.CustomKey.Translate.sougouKey = dxj.secondBox.Text; }); }
		public void dxn(object l, EventArgs p) { SaveKeys(dxj, s => TranslateKeys(s).caiyuntoken = dxj.firstBox.Text); }
		public void dxo(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).youdaoAppid = dxj.firstBox.Text; s.CustomKey.Translate.youdaoKey = dxj.secondBox.Text; }); }
	}

	private sealed class TranslateForms
	{
		public CustransForm dyd;
		public void dye(object l, EventArgs p)
		{
			SaveKeys(dyd, s =>
			{
				if (s.Custrans == null)
				{
					s.Custrans = new SaveStatus.Custrans();
				}
				s.Custrans.Custrans_日语 = dyd.japaneseBox.Text;
				s.Custrans.Custrans_法语 = dyd.frenchBox.Text;
				s.Custrans.Custrans_德语 = dyd.germanBox.Text;
				s.Custrans.Custrans_俄语 = dyd.russianBox.Text;
				s.Custrans.Custrans_韩语 = dyd.koreanBox.Text;
				s.Custrans.Custrans_英语 = dyd.englishBox.Text;
				s.Custrans.Custrans_中文 = dyd.chineseBox.Text;
				s.Custrans.Custrans_json = dyd.jsonBox.Text;
				s.Custrans.Custrans_url = dyd.urlBox.Text;
			});
		}
	}
}
