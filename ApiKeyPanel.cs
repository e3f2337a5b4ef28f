using System;
using System.Windows.Forms;

public sealed partial class ApiKeyPanel : FormBase
{
	private void ImageKeyButton_Click(object l, System.EventArgs p)
	{
		// The handler for the dialog's save button is a method on this holder. The holder keeps
		// the dialog in dwq, so each click makes a new holder and dialog pair. A handler only ever
		// acts on the dialog created in the same click.
		ApiKeyPanel.ImageOcrState imageState = new ApiKeyPanel.ImageOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		// This runs on every click, before the gate below, so it happens even when no dialog is
		// opened.
		CatchTools.CenterForm.CenterChild(this);
		imageState.dwq = new ResultForm();
		// The dialog opens only when dnw's text contains one of these two strings. Otherwise the
		// click does nothing beyond the steps above. The other four buttons use the same two
		// strings on their own controls (dtd, dnv, dnu, dnt).
		if (this.dnw.Text.Contains(StringResources.agz(2025571195)) || this.dnw.Text.Contains(StringResources.agz(2025571180)))
		{
			// This second holder exists for the engines that use a different dialog type
			// (ResultTextForm or SingleFieldForm). It is created only after the gate passes.
			ApiKeyPanel.ImageOcrForms imageForms = new ApiKeyPanel.ImageOcrForms();
			string text = this.ImageEngineBox.Text;
			// A null Text matches no engine, so no dialog opens. The comparisons use string ==,
			// which is ordinal and case-sensitive. The combo text must match an engine name
			// exactly, or nothing happens.
			if (text != null)
			{
				if (text == StringResources.agz(2025569510))
				{
					imageForms.dxf = new ResultTextForm();
					// The caption is the prefix followed directly by the engine name, with no
					// separator. For example, prefix "P" and engine "E" give the caption "PE".
					imageForms.dxf.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageForms.dxf.cgq = StringResources.agz(2025571165);
					imageForms.dxf.cgr = StringResources.agz(2025571005);
					// Each engine reads from its own settings section: TxtOCR, ColumnOCR,
					// TableOCR, MathOCR or Translate. The same provider can hold different keys
					// for each recognition type.
					imageForms.dxf.cgt.Text = settings.CustomKey.TxtOCR.tencent_appid;
					imageForms.dxf.cha.Text = settings.CustomKey.TxtOCR.tencent_secretId;
					imageForms.dxf.chc.Text = settings.CustomKey.TxtOCR.tencent_secretKey;
					imageForms.dxf.chf.Text = settings.CustomKey.TxtOCR.tencent_userid;
					// Show is modeless and returns at once. Attaching the Click handler right
					// after it still runs before the UI thread can process any click on the new
					// dialog. This Show-then-subscribe order repeats in every branch.
					imageForms.dxf.Show();
					imageForms.dxf.cgv.Click += new System.EventHandler(imageForms.dxh);
				}
				else if (text == StringResources.agz(2025569457))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025571062);
					imageState.dwq.bgj.Text = StringResources.agz(2025571055);
					imageState.dwq.bga = StringResources.agz(2025571010);
					imageState.dwq.bfz = StringResources.agz(2025570855);
					// CustomKey is dereferenced here without a null check, as it is in every key
					// branch. SaveDataInit.JsonRoot() must therefore return settings whose
					// CustomKey is already set.
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.Sougouapikey;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.Sougousecretkey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dwr);
				}
				else if (text == StringResources.agz(2025569427))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025570929);
					imageState.dwq.bgj.Text = StringResources.agz(2025570914);
					imageState.dwq.bga = StringResources.agz(2025570760);
					imageState.dwq.bfz = StringResources.agz(2025570855);
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.sougouAppid;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.sougouKey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dws);
				}
				else if (text == StringResources.agz(2025569496))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025571062);
					imageState.dwq.bgj.Text = StringResources.agz(2025571055);
					imageState.dwq.bga = StringResources.agz(2025570797);
					imageState.dwq.bfz = StringResources.agz(2025570899);
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.baiduAppid;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.baiduKey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dwt);
				}
				else if (text == StringResources.agz(2025569336))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025571062);
					imageState.dwq.bgj.Text = StringResources.agz(2025571055);
					imageState.dwq.bga = StringResources.agz(2025570797);
					imageState.dwq.bfz = StringResources.agz(2025570899);
					// The split, accurate and handwriting variants each keep their own key pair
					// under TxtOCR. Editing one leaves the others unchanged.
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.baiduAppidSplit;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.baiduKeySplit;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dwu);
				}
				else if (text == StringResources.agz(2025569481))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025571062);
					imageState.dwq.bgj.Text = StringResources.agz(2025571055);
					imageState.dwq.bga = StringResources.agz(2025570797);
					imageState.dwq.bfz = StringResources.agz(2025570899);
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.baiduaccurateAppid;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.baiduaccurateKey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dwv);
				}
				else if (text == StringResources.agz(2025569321))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bgd.Text = StringResources.agz(2025571062);
					imageState.dwq.bgj.Text = StringResources.agz(2025571055);
					imageState.dwq.bga = StringResources.agz(2025570797);
					imageState.dwq.bfz = StringResources.agz(2025570899);
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.baiduhandwritingAppid;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.baiduhandwritingKey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dww);
				}
				else if (text == StringResources.agz(2025569525))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.bga = StringResources.agz(2025571758);
					imageState.dwq.bfz = StringResources.agz(2025571713);
					imageState.dwq.bgd.Text = StringResources.agz(2025571803);
					imageState.dwq.bgj.Text = StringResources.agz(2025571790);
					imageState.dwq.bgc.Text = settings.CustomKey.TxtOCR.youdaoAppid;
					imageState.dwq.bgi.Text = settings.CustomKey.TxtOCR.youdaoKey;
					imageState.dwq.Show();
					imageState.dwq.bge.Click += new System.EventHandler(imageState.dwx);
				}
				else if (text == StringResources.agz(2025569304))
				{
					imageForms.dxg = new SingleFieldForm();
					// Custom-script dialogs use the bare engine name as the caption, without the
					// prefix the key dialogs add. They also read the script from CustOCRTxt rather
					// than from CustomKey.
					imageForms.dxg.Text = this.ImageEngineBox.Text;
					imageForms.dxg.atx.Text = settings.CustOCRTxt.Custom_script;
					imageForms.dxg.Show();
					imageForms.dxg.aua.Click += new System.EventHandler(imageForms.dxi);
				}
			}
		}
	}

	private void ColumnKeyButton_Click(object l, System.EventArgs p)
	{
		ApiKeyPanel.ColumnOcrState columnState = new ApiKeyPanel.ColumnOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		// The ResultForm is built before the gate and before the engine is known. Only the
		// branches that use it set its caption and fields.
		columnState.dxz = new ResultForm();
		if (this.dtd.Text.Contains(StringResources.agz(2025571195)) || this.dtd.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.ColumnOcrForms columnForms = new ApiKeyPanel.ColumnOcrForms();
			string text = this.ColumnEngineBox.Text;
			if (text != null)
			{
				// The chain is written as nested negations. Each else belongs to the comparison at
				// its own depth. The innermost test is the fourth engine, and the outermost else
				// handles the first.
				if (!(text == StringResources.agz(2025569510)))
				{
					if (!(text == StringResources.agz(2025569481)))
					{
						if (!(text == StringResources.agz(2025569496)))
						{
							if (text == StringResources.agz(2025569525))
							{
								columnState.dxz.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
								columnState.dxz.bgd.Text = StringResources.agz(2025571062);
								columnState.dxz.bgj.Text = StringResources.agz(2025571055);
								columnState.dxz.bga = StringResources.agz(2025570797);
								columnState.dxz.bfz = StringResources.agz(2025571663);
								columnState.dxz.bgc.Text = settings.CustomKey.ColumnOCR.youdaoAppid;
								columnState.dxz.bgi.Text = settings.CustomKey.ColumnOCR.youdaoKey;
								columnState.dxz.Show();
								columnState.dxz.bge.Click += new System.EventHandler(columnState.dyc);
							}
						}
						else
						{
							columnState.dxz.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
							columnState.dxz.bgd.Text = StringResources.agz(2025571062);
							columnState.dxz.bgj.Text = StringResources.agz(2025571055);
							columnState.dxz.bga = StringResources.agz(2025570797);
							columnState.dxz.bfz = StringResources.agz(2025571703);
							columnState.dxz.bgc.Text = settings.CustomKey.ColumnOCR.baiduAppid;
							columnState.dxz.bgi.Text = settings.CustomKey.ColumnOCR.baiduKey;
							columnState.dxz.Show();
							columnState.dxz.bge.Click += new System.EventHandler(columnState.dyb);
						}
					}
					else
					{
						columnState.dxz.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
						columnState.dxz.bgd.Text = StringResources.agz(2025571062);
						columnState.dxz.bgj.Text = StringResources.agz(2025571055);
						columnState.dxz.bga = StringResources.agz(2025570797);
						columnState.dxz.bfz = StringResources.agz(2025571703);
						columnState.dxz.bgc.Text = settings.CustomKey.ColumnOCR.baiduaccurateAppid;
						columnState.dxz.bgi.Text = settings.CustomKey.ColumnOCR.baiduaccurateKey;
						columnState.dxz.Show();
						columnState.dxz.bge.Click += new System.EventHandler(columnState.dya);
					}
				}
				else
				{
					columnForms.dxs = new ResultTextForm();
					columnForms.dxs.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
					columnForms.dxs.cgq = StringResources.agz(2025571165);
					columnForms.dxs.cgr = StringResources.agz(2025571633);
					columnForms.dxs.cgt.Text = settings.CustomKey.ColumnOCR.tencent_appid;
					columnForms.dxs.cha.Text = settings.CustomKey.ColumnOCR.tencent_secretId;
					columnForms.dxs.chc.Text = settings.CustomKey.ColumnOCR.tencent_secretKey;
					columnForms.dxs.chf.Text = settings.CustomKey.ColumnOCR.tencent_userid;
					columnForms.dxs.Show();
					columnForms.dxs.cgv.Click += new System.EventHandler(columnForms.dxt);
				}
			}
		}
	}

	private void TableKeyButton_Click(object l, System.EventArgs p)
	{
		// The table holder's dyi dialog serves four of the five engines. Only the custom-script
		// engine uses a separate dialog held in tableForms.
		ApiKeyPanel.TableOcrState tableState = new ApiKeyPanel.TableOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		tableState.dyi = new ResultForm();
		if (this.dnv.Text.Contains(StringResources.agz(2025571195)) || this.dnv.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.TableOcrForms tableForms = new ApiKeyPanel.TableOcrForms();
			string text = this.TableEngineBox.Text;
			if (text != null)
			{
				if (!(text == StringResources.agz(2025569370)))
				{
					if (!(text == StringResources.agz(2025570221)))
					{
						if (!(text == StringResources.agz(2025569355)))
						{
							if (!(text == StringResources.agz(2025570236)))
							{
								if (text == StringResources.agz(2025570206))
								{
									tableForms.dyp = new SingleFieldForm();
									tableForms.dyp.Text = this.TableEngineBox.Text;
									tableForms.dyp.atx.Text = settings.CustOCRTable.Custom_script;
									tableForms.dyp.Show();
									tableForms.dyp.aua.Click += new System.EventHandler(tableForms.dyr);
								}
							}
							else
							{
								tableForms.dyo = new ResultTextForm();
								tableForms.dyo.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
								tableForms.dyo.cgq = StringResources.agz(2025571165);
								tableForms.dyo.cgr = StringResources.agz(2025571419);
								tableForms.dyo.cgt.Text = settings.CustomKey.TableOCR.tencent_appid;
								tableForms.dyo.cha.Text = settings.CustomKey.TableOCR.tencent_secretId;
								tableForms.dyo.chc.Text = settings.CustomKey.TableOCR.tencent_secretKey;
								tableForms.dyo.chf.Text = settings.CustomKey.TableOCR.tencent_userid;
								tableForms.dyo.Show();
								tableForms.dyo.cgv.Click += new System.EventHandler(tableForms.dyq);
							}
						}
						else
						{
							tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
							tableState.dyi.bgd.Text = StringResources.agz(2025571351);
							// This engine has a single key. Only bgc is filled, bgi is never set
							// in this branch, and the hidden bgh leaves room that the next steps
							// take up.
							tableState.dyi.bgh.Visible = false;
							tableState.dyi.bga = StringResources.agz(2025570669);
							tableState.dyi.bfz = StringResources.agz(2025571328);
							tableState.dyi.bgc.Text = settings.CustomKey.TableOCR.aliKey;
							// This moves bgg down by 20 pixels relative to its designer position.
							// For example, Top 100 becomes 120. The same shift appears in the
							// other single-key branches.
							tableState.dyi.bgg.Top += 20;
							tableState.dyi.Show();
							tableState.dyi.bge.Click += new System.EventHandler(tableState.dyl);
						}
					}
					else
					{
						tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
						tableState.dyi.bga = StringResources.agz(2025571758);
						tableState.dyi.bfz = StringResources.agz(2025571551);
						tableState.dyi.bgd.Text = StringResources.agz(2025571803);
						tableState.dyi.bgj.Text = StringResources.agz(2025571790);
						tableState.dyi.bgc.Text = settings.CustomKey.TableOCR.youdaoAppid;
						tableState.dyi.bgi.Text = settings.CustomKey.TableOCR.youdaoKey;
						tableState.dyi.Show();
						tableState.dyi.bge.Click += new System.EventHandler(tableState.dyk);
					}
				}
				else
				{
					tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
					tableState.dyi.bgd.Text = StringResources.agz(2025571062);
					tableState.dyi.bgj.Text = StringResources.agz(2025571055);
					tableState.dyi.bga = StringResources.agz(2025570797);
					tableState.dyi.bfz = StringResources.agz(2025571462);
					tableState.dyi.bgc.Text = settings.CustomKey.TableOCR.baiduAppid;
					tableState.dyi.bgi.Text = settings.CustomKey.TableOCR.baiduKey;
					tableState.dyi.Show();
					tableState.dyi.bge.Click += new System.EventHandler(tableState.dyj);
				}
			}
		}
	}

	private void MathKeyButton_Click(object l, System.EventArgs p)
	{
		ApiKeyPanel.MathOcrState mathState = new ApiKeyPanel.MathOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		// The math holder's dwk dialog serves two engines, whose field pairs are mathpix* and
		// youdao*. The tencent and custom-script engines use the mathForms holder instead.
		mathState.dwk = new ResultForm();
		if (this.dnu.Text.Contains(StringResources.agz(2025571195)) || this.dnu.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.MathOcrForms mathForms = new ApiKeyPanel.MathOcrForms();
			string text = this.MathEngineBox.Text;
			if (text != null)
			{
				if (!(text == StringResources.agz(2025570287)))
				{
					if (!(text == StringResources.agz(2025570242)))
					{
						if (!(text == StringResources.agz(2025570257)))
						{
							if (text == StringResources.agz(2025570099))
							{
								mathForms.dwz = new SingleFieldForm();
								mathForms.dwz.Text = this.MathEngineBox.Text;
								mathForms.dwz.atx.Text = settings.CustOCRMath.Custom_script;
								mathForms.dwz.Show();
								mathForms.dwz.aua.Click += new System.EventHandler(mathForms.dxb);
							}
						}
						else
						{
							mathForms.dwy = new ResultTextForm();
							mathForms.dwy.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
							mathForms.dwy.cgq = StringResources.agz(2025571165);
							mathForms.dwy.cgr = StringResources.agz(2025572215);
							mathForms.dwy.cgt.Text = settings.CustomKey.MathOCR.tencent_appid;
							mathForms.dwy.cha.Text = settings.CustomKey.MathOCR.tencent_secretId;
							mathForms.dwy.chc.Text = settings.CustomKey.MathOCR.tencent_secretKey;
							mathForms.dwy.chf.Text = settings.CustomKey.MathOCR.tencent_userid;
							mathForms.dwy.Show();
							mathForms.dwy.cgv.Click += new System.EventHandler(mathForms.dxa);
						}
					}
					else
					{
						mathState.dwk.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
						mathState.dwk.bga = StringResources.agz(2025571758);
						mathState.dwk.bfz = StringResources.agz(2025572158);
						mathState.dwk.bgd.Text = StringResources.agz(2025572330);
						mathState.dwk.bgj.Text = StringResources.agz(2025572293);
						mathState.dwk.bgc.Text = settings.CustomKey.MathOCR.youdaoAppid;
						mathState.dwk.bgi.Text = settings.CustomKey.MathOCR.youdaoKey;
						mathState.dwk.Show();
						mathState.dwk.bge.Click += new System.EventHandler(mathState.dwm);
					}
				}
				else
				{
					mathState.dwk.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
					mathState.dwk.bga = StringResources.agz(2025570474);
					mathState.dwk.bfz = StringResources.agz(2025572242);
					mathState.dwk.bgd.Text = StringResources.agz(2025572330);
					mathState.dwk.bgj.Text = StringResources.agz(2025572293);
					mathState.dwk.bgc.Text = settings.CustomKey.MathOCR.mathpixAppid;
					mathState.dwk.bgi.Text = settings.CustomKey.MathOCR.mathpixKey;
					mathState.dwk.Show();
					mathState.dwk.bge.Click += new System.EventHandler(mathState.dwl);
				}
			}
		}
	}

	private void TranslateKeyButton_Click(object l, System.EventArgs p)
	{
		ApiKeyPanel.TranslateState translateState = new ApiKeyPanel.TranslateState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		// The translate holder's dxj dialog serves five engines. The sixth uses CustransForm
		// through translateForms.
		translateState.dxj = new ResultForm();
		if (this.dnt.Text.Contains(StringResources.agz(2025571195)) || this.dnt.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.TranslateForms translateForms = new ApiKeyPanel.TranslateForms();
			string text = this.TranslateEngineBox.Text;
			if (text != null)
			{
				if (!(text == StringResources.agz(2025566396)))
				{
					if (!(text == StringResources.agz(2025566381)))
					{
						if (!(text == StringResources.agz(2025566366)))
						{
							if (!(text == StringResources.agz(2025566448)))
							{
								if (!(text == StringResources.agz(2025566351)))
								{
									if (text == StringResources.agz(2025566433))
									{
										translateForms.dyd = new CustransForm();
										// Custrans can also be null and is created on demand
										// before its nine fields are copied into the dialog.
										if (settings.Custrans == null)
										{
											settings.Custrans = new VelnoVel.SaveStatus.Custrans();
										}
										// Each language field goes to its own text box. The json
										// and url fields are copied the same way.
										translateForms.dyd.axa.Text = settings.Custrans.Custrans_日语;
										translateForms.dyd.awk.Text = settings.Custrans.Custrans_法语;
										translateForms.dyd.awm.Text = settings.Custrans.Custrans_德语;
										translateForms.dyd.awo.Text = settings.Custrans.Custrans_俄语;
										translateForms.dyd.awg.Text = settings.Custrans.Custrans_韩语;
										translateForms.dyd.awi.Text = settings.Custrans.Custrans_英语;
										translateForms.dyd.awe.Text = settings.Custrans.Custrans_中文;
										translateForms.dyd.awu.Text = settings.Custrans.Custrans_json;
										translateForms.dyd.awc.Text = settings.Custrans.Custrans_url;
										translateForms.dyd.Show();
										translateForms.dyd.awq.Click += new System.EventHandler(translateForms.dye);
									}
								}
								else
								{
									translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
									translateState.dxj.bga = StringResources.agz(2025571758);
									translateState.dxj.bfz = StringResources.agz(2025576915);
									translateState.dxj.bgd.Text = StringResources.agz(2025571803);
									translateState.dxj.bgj.Text = StringResources.agz(2025571790);
									// CustomKey.Translate can be null, so an empty TranslateKeys
									// is attached before any of its fields are read. Without this
									// step, reading youdaoAppid would throw a
									// NullReferenceException. Every translate branch repeats this
									// check.
									if (settings.CustomKey.Translate == null)
									{
										settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									}
									translateState.dxj.bgc.Text = settings.CustomKey.Translate.youdaoAppid;
									translateState.dxj.bgi.Text = settings.CustomKey.Translate.youdaoKey;
									translateState.dxj.Show();
									translateState.dxj.bge.Click += new System.EventHandler(translateState.dxo);
								}
							}
							else
							{
								// This engine has a single token. bgh is hidden and bgg shifted
								// down 20 pixels, as in the other single-key layouts.
								translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
								translateState.dxj.bga = StringResources.agz(2025571909);
								translateState.dxj.bfz = StringResources.agz(2025576866);
								translateState.dxj.bgd.Text = StringResources.agz(2025576934);
								translateState.dxj.bgh.Visible = false;
								translateState.dxj.bgg.Top += 20;
								if (settings.CustomKey.Translate == null)
								{
									settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									if (settings.CustomKey.Translate.caiyuntoken == null)
									{
										settings.CustomKey.Translate.caiyuntoken = string.Empty;
									}
								}
								translateState.dxj.bgc.Text = settings.CustomKey.Translate.caiyuntoken;
								translateState.dxj.Show();
								translateState.dxj.bge.Click += new System.EventHandler(translateState.dxn);
							}
						}
						else
						{
							translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
							translateState.dxj.bga = StringResources.agz(2025570760);
							translateState.dxj.bfz = StringResources.agz(2025571841);
							translateState.dxj.bgd.Text = StringResources.agz(2025570929);
							translateState.dxj.bgj.Text = StringResources.agz(2025570914);
							if (settings.CustomKey.Translate == null)
							{
								settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
							}
							translateState.dxj.bgc.Text = settings.CustomKey.Translate.sougouAppid;
							translateState.dxj.bgi.Text = settings.CustomKey.Translate.sougouKey;
							translateState.dxj.Show();
							translateState.dxj.bge.Click += new System.EventHandler(translateState.dxm);
						}
					}
					else
					{
						translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
						translateState.dxj.bga = StringResources.agz(2025570601);
						translateState.dxj.bfz = StringResources.agz(2025572044);
						translateState.dxj.bgd.Text = StringResources.agz(2025571062);
						translateState.dxj.bgj.Text = StringResources.agz(2025571790);
						if (settings.CustomKey.Translate == null)
						{
							settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
						}
						translateState.dxj.bgc.Text = settings.CustomKey.Translate.baiduAppid;
						translateState.dxj.bgi.Text = settings.CustomKey.Translate.baiduKey;
						translateState.dxj.Show();
						translateState.dxj.bge.Click += new System.EventHandler(translateState.dxl);
					}
				}
				else
				{
					translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
					translateState.dxj.bga = StringResources.agz(2025572030);
					translateState.dxj.bfz = StringResources.agz(2025571975);
					translateState.dxj.bgd.Text = StringResources.agz(2025572059);
					// This is also a single-key layout: only googlekey is shown in bgc.
					translateState.dxj.bgh.Visible = false;
					if (settings.CustomKey.Translate == null)
					{
						settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
					}
					translateState.dxj.bgc.Text = settings.CustomKey.Translate.googlekey;
					translateState.dxj.bgg.Top += 20;
					translateState.dxj.Show();
					translateState.dxj.bge.Click += new System.EventHandler(translateState.dxk);
				}
			}
		}
	}

	private void ModeBox_Changed(object l, System.EventArgs p)
	{
		// This maps the selected mode text to one of three AppContext.py members. Text that
		// matches none of them, including null, leaves AppContext.cyr at its previous value.
		string text = this.dne.Text;
		if (text != null)
		{
			if (!(text == StringResources.agz(2025576727)))
			{
				if (!(text == StringResources.agz(2025576730)))
				{
					if (text == StringResources.agz(2025576717))
					{
						// The first comparison selects cza, the second czd, and the third czf.
						// Their order follows the nested negations above.
						AppContext.cyr = AppContext.py.czf;
					}
				}
				else
				{
					AppContext.cyr = AppContext.py.czd;
				}
			}
			else
			{
				AppContext.cyr = AppContext.py.cza;
			}
		}
	}

	private void OptionBox1_Changed(object l, System.EventArgs p)
	{
		// Each of the six choices passes a different string to bkz. Any other text makes no call,
		// so the previous setting stays in effect.
		string text = this.doo.Text;
		if (text != null)
		{
			if (text == StringResources.agz(2025567251))
			{
				// AppContext.epg() is called fresh in each branch rather than cached.
				AppContext.epg().bkz(StringResources.agz(2025568136));
			}
			else if (text == StringResources.agz(2025567256))
			{
				AppContext.epg().bkz(StringResources.agz(2025568253));
			}
			else if (text == StringResources.agz(2025567245))
			{
				AppContext.epg().bkz(StringResources.agz(2025568226));
			}
			else if (text == StringResources.agz(2025567346))
			{
				AppContext.epg().bkz(StringResources.agz(2025568215));
			}
			else if (text == StringResources.agz(2025567335))
			{
				AppContext.epg().bkz(StringResources.agz(2025568220));
			}
			else if (text == StringResources.agz(2025567340))
			{
				AppContext.epg().bkz(StringResources.agz(2025568207));
			}
		}
	}

	private void OptionBox2_Changed(object l, System.EventArgs p)
	{
		string text = this.dom.Text;
		if (text != null)
		{
			// Most choices pass to bky the same string they were compared against. The fourth
			// choice instead passes a different string.
			if (text == StringResources.agz(2025567425))
			{
				AppContext.epg().bky(StringResources.agz(2025567425));
			}
			else if (text == StringResources.agz(2025567286))
			{
				AppContext.epg().bky(StringResources.agz(2025567286));
			}
			else if (text == StringResources.agz(2025567291))
			{
				AppContext.epg().bky(StringResources.agz(2025567291));
			}
			else if (text == StringResources.agz(2025567264))
			{
				// Here the value passed (2025568158) differs from the one compared (2025567264).
				AppContext.epg().bky(StringResources.agz(2025568158));
			}
			else if (text == StringResources.agz(2025555749))
			{
				AppContext.epg().bky(StringResources.agz(2025555749));
			}
		}
	}

	private void OptionBox3_Changed(object l, System.EventArgs p)
	{
		string text = this.dok.Text;
		if (text != null)
		{
			// Only two choices are recognised. Unmatched text makes no call to bla.
			if (!(text == StringResources.agz(2025561133)))
			{
				if (text == StringResources.agz(2025567313))
				{
					AppContext.epg().bla(StringResources.agz(2025568059));
				}
			}
			else
			{
				AppContext.epg().bla(StringResources.agz(2025568053));
			}
		}
	}

	private void OptionBox4_Changed(object l, System.EventArgs p)
	{
		// Four choices each pass a different string to blb. Unmatched text makes no call.
		string text = this.doi.Text;
		if (text != null)
		{
			if (text == StringResources.agz(2025567302))
			{
				AppContext.epg().blb(StringResources.agz(2025568033));
			}
			else if (text == StringResources.agz(2025567305))
			{
				AppContext.epg().blb(StringResources.agz(2025568022));
			}
			else if (text == StringResources.agz(2025568188))
			{
				AppContext.epg().blb(StringResources.agz(2025568026));
			}
			else if (text == StringResources.agz(2025568173))
			{
				AppContext.epg().blb(StringResources.agz(2025568013));
			}
		}
	}
}
