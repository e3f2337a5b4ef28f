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
		public void dwr(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.Sougouapikey = dwq.bgc.Text; s.CustomKey.TxtOCR.Sougousecretkey = dwq.bgi.Text; }); }
		public void dws(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.sougouAppid = dwq.bgc.Text; s.CustomKey.TxtOCR.sougouKey = dwq.bgi.Text; }); }
		public void dwt(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduAppid = dwq.bgc.Text; s.CustomKey.TxtOCR.baiduKey = dwq.bgi.Text; }); }
		public void dwu(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduAppidSplit = dwq.bgc.Text; s.CustomKey.TxtOCR.baiduKeySplit = dwq.bgi.Text; }); }
		public void dwv(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduaccurateAppid = dwq.bgc.Text; s.CustomKey.TxtOCR.baiduaccurateKey = dwq.bgi.Text; }); }
		public void dww(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.baiduhandwritingAppid = dwq.bgc.Text; s.CustomKey.TxtOCR.baiduhandwritingKey = dwq.bgi.Text; }); }
		public void dwx(object l, EventArgs p) { SaveKeys(dwq, s => { s.CustomKey.TxtOCR.youdaoAppid = dwq.bgc.Text; s.CustomKey.TxtOCR.youdaoKey = dwq.bgi.Text; }); }
	}

	private sealed class ImageOcrForms
	{
		public ResultTextForm dxf;
		public SingleFieldForm dxg;
		public void dxh(object l, EventArgs p)
		{
			SaveKeys(dxf, s =>
			{
				s.CustomKey.TxtOCR.tencent_appid = dxf.cgt.Text;
				s.CustomKey.TxtOCR.tencent_secretId = dxf.cha.Text;
				s.CustomKey.TxtOCR.tencent_secretKey = dxf.chc.Text;
				s.CustomKey.TxtOCR.tencent_userid = dxf.chf.Text;
			});
		}
		public void dxi(object l, EventArgs p) { SaveKeys(dxg, s => s.CustOCRTxt.Custom_script = dxg.atx.Text); }
	}

	private sealed class ColumnOcrState
	{
		public ResultForm dxz;
		public void dya(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.baiduaccurateAppid = dxz.bgc.Text; s.CustomKey.ColumnOCR.baiduaccurateKey = dxz.bgi.Text; }); }
		public void dyb(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.baiduAppid = dxz.bgc.Text; s.CustomKey.ColumnOCR.baiduKey = dxz.bgi.Text; }); }
		public void dyc(object l, EventArgs p) { SaveKeys(dxz, s => { s.CustomKey.ColumnOCR.youdaoAppid = dxz.bgc.Text; s.CustomKey.ColumnOCR.youdaoKey = dxz.bgi.Text; }); }
	}

	private sealed class ColumnOcrForms
	{
		public ResultTextForm dxs;
		public void dxt(object l, EventArgs p)
		{
			SaveKeys(dxs, s =>
			{
				s.CustomKey.ColumnOCR.tencent_appid = dxs.cgt.Text;
				s.CustomKey.ColumnOCR.tencent_secretId = dxs.cha.Text;
				s.CustomKey.ColumnOCR.tencent_secretKey = dxs.chc.Text;
				s.CustomKey.ColumnOCR.tencent_userid = dxs.chf.Text;
			});
		}
	}

	private sealed class TableOcrState
	{
		public ResultForm dyi;
		public void dyj(object l, EventArgs p) { SaveKeys(dyi, s => { s.CustomKey.TableOCR.baiduAppid = dyi.bgc.Text; s.CustomKey.TableOCR.baiduKey = dyi.bgi.Text; }); }
		public void dyk(object l, EventArgs p) { SaveKeys(dyi, s => { s.CustomKey.TableOCR.youdaoAppid = dyi.bgc.Text; s.CustomKey.TableOCR.youdaoKey = dyi.bgi.Text; }); }
		public void dyl(object l, EventArgs p) { SaveKeys(dyi, s => s.CustomKey.TableOCR.aliKey = dyi.bgc.Text); }
	}

	private sealed class TableOcrForms
	{
		public ResultTextForm dyo;
		public SingleFieldForm dyp;
		public void dyq(object l, EventArgs p)
		{
			SaveKeys(dyo, s =>
			{
				s.CustomKey.TableOCR.tencent_appid = dyo.cgt.Text;
				s.CustomKey.TableOCR.tencent_secretId = dyo.cha.Text;
				s.CustomKey.TableOCR.tencent_secretKey = dyo.chc.Text;
				s.CustomKey.TableOCR.tencent_userid = dyo.chf.Text;
			});
		}
		public void dyr(object l, EventArgs p) { SaveKeys(dyp, s => s.CustOCRTable.Custom_script = dyp.atx.Text); }
	}

	private sealed class MathOcrState
	{
		public ResultForm dwk;
		public void dwl(object l, EventArgs p) { SaveKeys(dwk, s => { s.CustomKey.MathOCR.mathpixAppid = dwk.bgc.Text; s.CustomKey.MathOCR.mathpixKey = dwk.bgi.Text; }); }
		public void dwm(object l, EventArgs p) { SaveKeys(dwk, s => { s.CustomKey.MathOCR.youdaoAppid = dwk.bgc.Text; s.CustomKey.MathOCR.youdaoKey = dwk.bgi.Text; }); }
	}

	private sealed class MathOcrForms
	{
		public ResultTextForm dwy;
		public SingleFieldForm dwz;
		public void dxa(object l, EventArgs p)
		{
			SaveKeys(dwy, s =>
			{
				s.CustomKey.MathOCR.tencent_appid = dwy.cgt.Text;
				s.CustomKey.MathOCR.tencent_secretId = dwy.cha.Text;
				s.CustomKey.MathOCR.tencent_secretKey = dwy.chc.Text;
				s.CustomKey.MathOCR.tencent_userid = dwy.chf.Text;
			});
		}
		public void dxb(object l, EventArgs p) { SaveKeys(dwz, s => s.CustOCRMath.Custom_script = dwz.atx.Text); }
	}

	private sealed class TranslateState
	{
		public ResultForm dxj;
		public void dxk(object l, EventArgs p) { SaveKeys(dxj, s => TranslateKeys(s).googlekey = dxj.bgc.Text); }
		public void dxl(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).baiduAppid = dxj.bgc.Text; s.CustomKey.Translate.baiduKey = dxj.bgi.Text; }); }
		public void dxm(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).sougouAppid = dxj.bgc.Text; s.CustomKey.Translate.sougouKey = dxj.bgi.Text; }); }
		public void dxn(object l, EventArgs p) { SaveKeys(dxj, s => TranslateKeys(s).caiyuntoken = dxj.bgc.Text); }
		public void dxo(object l, EventArgs p) { SaveKeys(dxj, s => { TranslateKeys(s).youdaoAppid = dxj.bgc.Text; s.CustomKey.Translate.youdaoKey = dxj.bgi.Text; }); }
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
				s.Custrans.Custrans_日语 = dyd.axa.Text;
				s.Custrans.Custrans_法语 = dyd.awk.Text;
				s.Custrans.Custrans_德语 = dyd.awm.Text;
				s.Custrans.Custrans_俄语 = dyd.awo.Text;
				s.Custrans.Custrans_韩语 = dyd.awg.Text;
				s.Custrans.Custrans_英语 = dyd.awi.Text;
				s.Custrans.Custrans_中文 = dyd.awe.Text;
				s.Custrans.Custrans_json = dyd.awu.Text;
				s.Custrans.Custrans_url = dyd.awc.Text;
			});
		}
	}
}
