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
					imageForms.dxf.providerUrl = StringResources.agz(2025571165);
					imageForms.dxf.sectionUrl = StringResources.agz(2025571005);
					// Each engine reads from its own settings section: TxtOCR, ColumnOCR,
					// TableOCR, MathOCR or Translate. The same provider can hold different keys
					// for each recognition type.
					imageForms.dxf.appIdBox.Text = settings.CustomKey.TxtOCR.tencent_appid;
					imageForms.dxf.secretIdBox.Text = settings.CustomKey.TxtOCR.tencent_secretId;
					imageForms.dxf.secretKeyBox.Text = settings.CustomKey.TxtOCR.tencent_secretKey;
					imageForms.dxf.userIdBox.Text = settings.CustomKey.TxtOCR.tencent_userid;
					// Show is modeless and returns at once. Attaching the Click handler right
					// after it still runs before the UI thread can process any click on the new
					// dialog. This Show-then-subscribe order repeats in every branch.
					imageForms.dxf.Show();
					imageForms.dxf.saveButton.Click += new System.EventHandler(imageForms.dxh);
				}
				else if (text == StringResources.agz(2025569457))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dwq.providerUrl = StringResources.agz(2025571010);
					imageState.dwq.sectionUrl = StringResources.agz(2025570855);
					// CustomKey is dereferenced here without a null check, as it is in every key
					// branch. SaveDataInit.JsonRoot() must therefore return settings whose
					// CustomKey is already set.
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.Sougouapikey;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.Sougousecretkey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dwr);
				}
				else if (text == StringResources.agz(2025569427))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025570929);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025570914);
					imageState.dwq.providerUrl = StringResources.agz(2025570760);
					imageState.dwq.sectionUrl = StringResources.agz(2025570855);
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.sougouAppid;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.sougouKey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dws);
				}
				else if (text == StringResources.agz(2025569496))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dwq.providerUrl = StringResources.agz(2025570797);
					imageState.dwq.sectionUrl = StringResources.agz(2025570899);
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.baiduAppid;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.baiduKey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dwt);
				}
				else if (text == StringResources.agz(2025569336))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dwq.providerUrl = StringResources.agz(2025570797);
					imageState.dwq.sectionUrl = StringResources.agz(2025570899);
					// The split, accurate and handwriting variants each keep their own key pair
					// under TxtOCR. Editing one leaves the others unchanged.
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.baiduAppidSplit;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.baiduKeySplit;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dwu);
				}
				else if (text == StringResources.agz(2025569481))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dwq.providerUrl = StringResources.agz(2025570797);
					imageState.dwq.sectionUrl = StringResources.agz(2025570899);
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.baiduaccurateAppid;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.baiduaccurateKey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dwv);
				}
				else if (text == StringResources.agz(2025569321))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dwq.providerUrl = StringResources.agz(2025570797);
					imageState.dwq.sectionUrl = StringResources.agz(2025570899);
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.baiduhandwritingAppid;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.baiduhandwritingKey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dww);
				}
				else if (text == StringResources.agz(2025569525))
				{
					imageState.dwq.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dwq.providerUrl = StringResources.agz(2025571758);
					imageState.dwq.sectionUrl = StringResources.agz(2025571713);
					imageState.dwq.firstCaption.Text = StringResources.agz(2025571803);
					imageState.dwq.secondCaption.Text = StringResources.agz(2025571790);
					imageState.dwq.firstBox.Text = settings.CustomKey.TxtOCR.youdaoAppid;
					imageState.dwq.secondBox.Text = settings.CustomKey.TxtOCR.youdaoKey;
					imageState.dwq.Show();
					imageState.dwq.saveButton.Click += new System.EventHandler(imageState.dwx);
				}
				else if (text == StringResources.agz(2025569304))
				{
					imageForms.dxg = new SingleFieldForm();
					// Custom-script dialogs use the bare engine name as the caption, without the
					// prefix the key dialogs add. They also read the script from CustOCRTxt rather
					// than from CustomKey.
					imageForms.dxg.Text = this.ImageEngineBox.Text;
					imageForms.dxg.scriptBox.Text = settings.CustOCRTxt.Custom_script;
					imageForms.dxg.Show();
					imageForms.dxg.saveButton.Click += new System.EventHandler(imageForms.dxi);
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
								columnState.dxz.firstCaption.Text = StringResources.agz(2025571062);
								columnState.dxz.secondCaption.Text = StringResources.agz(2025571055);
								columnState.dxz.providerUrl = StringResources.agz(2025570797);
								columnState.dxz.sectionUrl = StringResources.agz(2025571663);
								columnState.dxz.firstBox.Text = settings.CustomKey.ColumnOCR.youdaoAppid;
								columnState.dxz.secondBox.Text = settings.CustomKey.ColumnOCR.youdaoKey;
								columnState.dxz.Show();
								columnState.dxz.saveButton.Click += new System.EventHandler(columnState.dyc);
							}
						}
						else
						{
							columnState.dxz.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
							columnState.dxz.firstCaption.Text = StringResources.agz(2025571062);
							columnState.dxz.secondCaption.Text = StringResources.agz(2025571055);
							columnState.dxz.providerUrl = StringResources.agz(2025570797);
							columnState.dxz.sectionUrl = StringResources.agz(2025571703);
							columnState.dxz.firstBox.Text = settings.CustomKey.ColumnOCR.baiduAppid;
							columnState.dxz.secondBox.Text = settings.CustomKey.ColumnOCR.baiduKey;
							columnState.dxz.Show();
							columnState.dxz.saveButton.Click += new System.EventHandler(columnState.dyb);
						}
					}
					else
					{
						columnState.dxz.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
						columnState.dxz.firstCaption.Text = StringResources.agz(2025571062);
						columnState.dxz.secondCaption.Text = StringResources.agz(2025571055);
						columnState.dxz.providerUrl = StringResources.agz(2025570797);
						columnState.dxz.sectionUrl = StringResources.agz(2025571703);
						columnState.dxz.firstBox.Text = settings.CustomKey.ColumnOCR.baiduaccurateAppid;
						columnState.dxz.secondBox.Text = settings.CustomKey.ColumnOCR.baiduaccurateKey;
						columnState.dxz.Show();
						columnState.dxz.saveButton.Click += new System.EventHandler(columnState.dya);
					}
				}
				else
				{
					columnForms.dxs = new ResultTextForm();
					columnForms.dxs.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
					columnForms.dxs.providerUrl = StringResources.agz(2025571165);
					columnForms.dxs.sectionUrl = StringResources.agz(2025571633);
					columnForms.dxs.appIdBox.Text = settings.CustomKey.ColumnOCR.tencent_appid;
					columnForms.dxs.secretIdBox.Text = settings.CustomKey.ColumnOCR.tencent_secretId;
					columnForms.dxs.secretKeyBox.Text = settings.CustomKey.ColumnOCR.tencent_secretKey;
					columnForms.dxs.userIdBox.Text = settings.CustomKey.ColumnOCR.tencent_userid;
					columnForms.dxs.Show();
					columnForms.dxs.saveButton.Click += new System.EventHandler(columnForms.dxt);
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
									tableForms.dyp.scriptBox.Text = settings.CustOCRTable.Custom_script;
									tableForms.dyp.Show();
									tableForms.dyp.saveButton.Click += new System.EventHandler(tableForms.dyr);
								}
							}
							else
							{
								tableForms.dyo = new ResultTextForm();
								tableForms.dyo.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
								tableForms.dyo.providerUrl = StringResources.agz(2025571165);
								tableForms.dyo.sectionUrl = StringResources.agz(2025571419);
								tableForms.dyo.appIdBox.Text = settings.CustomKey.TableOCR.tencent_appid;
								tableForms.dyo.secretIdBox.Text = settings.CustomKey.TableOCR.tencent_secretId;
								tableForms.dyo.secretKeyBox.Text = settings.CustomKey.TableOCR.tencent_secretKey;
								tableForms.dyo.userIdBox.Text = settings.CustomKey.TableOCR.tencent_userid;
								tableForms.dyo.Show();
								tableForms.dyo.saveButton.Click += new System.EventHandler(tableForms.dyq);
							}
						}
						else
						{
							tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
							tableState.dyi.firstCaption.Text = StringResources.agz(2025571351);
							// This engine has a single key. Only firstBox is filled, secondBox is never set
							// in this branch, and the hidden secondRow leaves room that the next steps
							// take up.
							tableState.dyi.secondRow.Visible = false;
							tableState.dyi.providerUrl = StringResources.agz(2025570669);
							tableState.dyi.sectionUrl = StringResources.agz(2025571328);
							tableState.dyi.firstBox.Text = settings.CustomKey.TableOCR.aliKey;
							// This moves firstRow down by 20 pixels relative to its designer position.
							// For example, Top 100 becomes 120. The same shift appears in the
							// other single-key branches.
							tableState.dyi.firstRow.Top += 20;
							tableState.dyi.Show();
							tableState.dyi.saveButton.Click += new System.EventHandler(tableState.dyl);
						}
					}
					else
					{
						tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
						tableState.dyi.providerUrl = StringResources.agz(2025571758);
						tableState.dyi.sectionUrl = StringResources.agz(2025571551);
						tableState.dyi.firstCaption.Text = StringResources.agz(2025571803);
						tableState.dyi.secondCaption.Text = StringResources.agz(2025571790);
						tableState.dyi.firstBox.Text = settings.CustomKey.TableOCR.youdaoAppid;
						tableState.dyi.secondBox.Text = settings.CustomKey.TableOCR.youdaoKey;
						tableState.dyi.Show();
						tableState.dyi.saveButton.Click += new System.EventHandler(tableState.dyk);
					}
				}
				else
				{
					tableState.dyi.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
					tableState.dyi.firstCaption.Text = StringResources.agz(2025571062);
					tableState.dyi.secondCaption.Text = StringResources.agz(2025571055);
					tableState.dyi.providerUrl = StringResources.agz(2025570797);
					tableState.dyi.sectionUrl = StringResources.agz(2025571462);
					tableState.dyi.firstBox.Text = settings.CustomKey.TableOCR.baiduAppid;
					tableState.dyi.secondBox.Text = settings.CustomKey.TableOCR.baiduKey;
					tableState.dyi.Show();
					tableState.dyi.saveButton.Click += new System.EventHandler(tableState.dyj);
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
								mathForms.dwz.scriptBox.Text = settings.CustOCRMath.Custom_script;
								mathForms.dwz.Show();
								mathForms.dwz.saveButton.Click += new System.EventHandler(mathForms.dxb);
							}
						}
						else
						{
							mathForms.dwy = new ResultTextForm();
							mathForms.dwy.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
							mathForms.dwy.providerUrl = StringResources.agz(2025571165);
							mathForms.dwy.sectionUrl = StringResources.agz(2025572215);
							mathForms.dwy.appIdBox.Text = settings.CustomKey.MathOCR.tencent_appid;
							mathForms.dwy.secretIdBox.Text = settings.CustomKey.MathOCR.tencent_secretId;
							mathForms.dwy.secretKeyBox.Text = settings.CustomKey.MathOCR.tencent_secretKey;
							mathForms.dwy.userIdBox.Text = settings.CustomKey.MathOCR.tencent_userid;
							mathForms.dwy.Show();
							mathForms.dwy.saveButton.Click += new System.EventHandler(mathForms.dxa);
						}
					}
					else
					{
						mathState.dwk.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
						mathState.dwk.providerUrl = StringResources.agz(2025571758);
						mathState.dwk.sectionUrl = StringResources.agz(2025572158);
						mathState.dwk.firstCaption.Text = StringResources.agz(2025572330);
						mathState.dwk.secondCaption.Text = StringResources.agz(2025572293);
						mathState.dwk.firstBox.Text = settings.CustomKey.MathOCR.youdaoAppid;
						mathState.dwk.secondBox.Text = settings.CustomKey.MathOCR.youdaoKey;
						mathState.dwk.Show();
						mathState.dwk.saveButton.Click += new System.EventHandler(mathState.dwm);
					}
				}
				else
				{
					mathState.dwk.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
					mathState.dwk.providerUrl = StringResources.agz(2025570474);
					mathState.dwk.sectionUrl = StringResources.agz(2025572242);
					mathState.dwk.firstCaption.Text = StringResources.agz(2025572330);
					mathState.dwk.secondCaption.Text = StringResources.agz(2025572293);
					mathState.dwk.firstBox.Text = settings.CustomKey.MathOCR.mathpixAppid;
					mathState.dwk.secondBox.Text = settings.CustomKey.MathOCR.mathpixKey;
					mathState.dwk.Show();
					mathState.dwk.saveButton.Click += new System.EventHandler(mathState.dwl);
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
										translateForms.dyd.japaneseBox.Text = settings.Custrans.Custrans_日语;
										translateForms.dyd.frenchBox.Text = settings.Custrans.Custrans_法语;
										translateForms.dyd.germanBox.Text = settings.Custrans.Custrans_德语;
										translateForms.dyd.russianBox.Text = settings.Custrans.Custrans_俄语;
										translateForms.dyd.koreanBox.Text = settings.Custrans.Custrans_韩语;
										translateForms.dyd.englishBox.Text = settings.Custrans.Custrans_英语;
										translateForms.dyd.chineseBox.Text = settings.Custrans.Custrans_中文;
										translateForms.dyd.jsonBox.Text = settings.Custrans.Custrans_json;
										translateForms.dyd.urlBox.Text = settings.Custrans.Custrans_url;
										translateForms.dyd.Show();
										translateForms.dyd.saveButton.Click += new System.EventHandler(translateForms.dye);
									}
								}
								else
								{
									translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
									translateState.dxj.providerUrl = StringResources.agz(2025571758);
									translateState.dxj.sectionUrl = StringResources.agz(2025576915);
									translateState.dxj.firstCaption.Text = StringResources.agz(2025571803);
									translateState.dxj.secondCaption.Text = StringResources.agz(2025571790);
									// CustomKey.Translate can be null, so an empty TranslateKeys
									// is attached before any of its fields are read. Without this
									// step, reading youdaoAppid would throw a
									// NullReferenceException. Every translate branch repeats this
									// check.
									if (settings.CustomKey.Translate == null)
									{
										settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									}
									translateState.dxj.firstBox.Text = settings.CustomKey.Translate.youdaoAppid;
									translateState.dxj.secondBox.Text = settings.CustomKey.Translate.youdaoKey;
									translateState.dxj.Show();
									translateState.dxj.saveButton.Click += new System.EventHandler(translateState.dxo);
								}
							}
							else
							{
								// This engine has a single token. secondRow is hidden and firstRow shifted
								// down 20 pixels, as in the other single-key layouts.
								translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
								translateState.dxj.providerUrl = StringResources.agz(2025571909);
								translateState.dxj.sectionUrl = StringResources.agz(2025576866);
								translateState.dxj.firstCaption.Text = StringResources.agz(2025576934);
								translateState.dxj.secondRow.Visible = false;
								translateState.dxj.firstRow.Top += 20;
								if (settings.CustomKey.Translate == null)
								{
									settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									if (settings.CustomKey.Translate.caiyuntoken == null)
									{
										settings.CustomKey.Translate.caiyuntoken = string.Empty;
									}
								}
								translateState.dxj.firstBox.Text = settings.CustomKey.Translate.caiyuntoken;
								translateState.dxj.Show();
								translateState.dxj.saveButton.Click += new System.EventHandler(translateState.dxn);
							}
						}
						else
						{
							translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
							translateState.dxj.providerUrl = StringResources.agz(2025570760);
							translateState.dxj.sectionUrl = StringResources.agz(2025571841);
							translateState.dxj.firstCaption.Text = StringResources.agz(2025570929);
							translateState.dxj.secondCaption.Text = StringResources.agz(2025570914);
							if (settings.CustomKey.Translate == null)
							{
								settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
							}
							translateState.dxj.firstBox.Text = settings.CustomKey.Translate.sougouAppid;
							translateState.dxj.secondBox.Text = settings.CustomKey.Translate.sougouKey;
							translateState.dxj.Show();
							translateState.dxj.saveButton.Click += new System.EventHandler(translateState.dxm);
						}
					}
					else
					{
						translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
						translateState.dxj.providerUrl = StringResources.agz(2025570601);
						translateState.dxj.sectionUrl = StringResources.agz(2025572044);
						translateState.dxj.firstCaption.Text = StringResources.agz(2025571062);
						translateState.dxj.secondCaption.Text = StringResources.agz(2025571790);
						if (settings.CustomKey.Translate == null)
						{
							settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
						}
						translateState.dxj.firstBox.Text = settings.CustomKey.Translate.baiduAppid;
						translateState.dxj.secondBox.Text = settings.CustomKey.Translate.baiduKey;
						translateState.dxj.Show();
						translateState.dxj.saveButton.Click += new System.EventHandler(translateState.dxl);
					}
				}
				else
				{
					translateState.dxj.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
					translateState.dxj.providerUrl = StringResources.agz(2025572030);
					translateState.dxj.sectionUrl = StringResources.agz(2025571975);
					translateState.dxj.firstCaption.Text = StringResources.agz(2025572059);
					// This is also a single-key layout: only googlekey is shown in firstBox.
					translateState.dxj.secondRow.Visible = false;
					if (settings.CustomKey.Translate == null)
					{
						settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
					}
					translateState.dxj.firstBox.Text = settings.CustomKey.Translate.googlekey;
					translateState.dxj.firstRow.Top += 20;
					translateState.dxj.Show();
					translateState.dxj.saveButton.Click += new System.EventHandler(translateState.dxk);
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
