/*
 * Five key buttons each load the settings object from SaveDataInit.JsonRoot() and test a status
 * label for either of two resource strings. They then use the engine combo text to open one
 * non-modal dialog, prefilled from that object. Each dialog's save button is wired to a method of
 * a holder object created in the same click, so every open dialog keeps its own state. Four
 * combo-change handlers at the end map the selected text to AppContext.mode or to a setter on
 * AppContext.GetOptions(). In all of these handlers, text that matches no known choice opens no
 * dialog and makes no setter call.
 */
using System;
using System.Windows.Forms;

public sealed partial class ApiKeyPanel : FormBase
{
	/// <summary>
	/// Opens the key dialog for the engine chosen in ImageEngineBox, with values read from
	/// settings.CustomKey.TxtOCR, or from settings.CustOCRTxt for the script engine. Nine engine
	/// strings are recognised. Seven share the two-box ResultForm held by imageState. One uses the
	/// four-box ResultTextForm and one the SingleFieldForm, both held by imageForms. Nothing opens
	/// unless dnw.Text passes the test below.
	/// </summary>
	private void ImageKeyButton_Click(object sender, System.EventArgs e)
	{
		// The handler for the dialog's save button is a method on this holder. The holder keeps
		// the dialog, so each click makes a new holder and dialog pair. A handler only ever
		// acts on the dialog created in the same click.
		ApiKeyPanel.ImageOcrState imageState = new ApiKeyPanel.ImageOcrState();
		// Every box below is filled from this one object as it stands at the click. The text boxes
		// keep the strings they were given, so later changes to the settings fields do not appear
		// in a dialog that is already open.
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		// This runs on every click, before the label test, so it runs even when no dialog ends up
		// opening.
		CatchTools.CenterForm.CenterChild(this);
		// The ResultForm must be stored on imageState before any branch touches it. The seven
		// ResultForm branches configure imageState.dialog and then attach a method of that same
		// imageState as the save handler.
		imageState.dialog = new ResultForm();
		// String.Contains with a string argument is an ordinal, case-sensitive match. If dnw.Text
		// contains neither resource string, the method ends after this test and shows no dialog.
		if (this.dnw.Text.Contains(StringResources.agz(2025571195)) || this.dnw.Text.Contains(StringResources.agz(2025571180)))
		{
			// Holds the forms of the two engines that do not use the ResultForm. Like imageState
			// it is created on each click, so its save handlers are tied to the forms made here.
			ApiKeyPanel.ImageOcrForms imageForms = new ApiKeyPanel.ImageOcrForms();
			string text = this.ImageEngineBox.Text;
			// A string == with null on one side returns false rather than throwing, so a null Text
			// would simply match nothing in the chain. This check just skips the chain early.
			if (text != null)
			{
				// The comparisons are exact and ordinal, so a trailing space or a different letter
				// case in the combo text selects no branch. The first equal string wins.
				if (text == StringResources.agz(2025569510))
				{
					imageForms.tencentDialog = new ResultTextForm();
					// The title is a shared prefix followed by the engine text: prefix P and
					// engine text E give the title "PE". All image branches use prefix 2025569966
					// except the script branch, which shows the engine text alone.
					imageForms.tencentDialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageForms.tencentDialog.providerUrl = StringResources.agz(2025571165);
					imageForms.tencentDialog.sectionUrl = StringResources.agz(2025571005);
					// In WinForms, setting a TextBox's Text to null leaves it empty, so an unset
					// stored value shows as a blank box instead of failing.
					imageForms.tencentDialog.appIdBox.Text = settings.CustomKey.TxtOCR.tencent_appid;
					imageForms.tencentDialog.secretIdBox.Text = settings.CustomKey.TxtOCR.tencent_secretId;
					imageForms.tencentDialog.secretKeyBox.Text = settings.CustomKey.TxtOCR.tencent_secretKey;
					imageForms.tencentDialog.userIdBox.Text = settings.CustomKey.TxtOCR.tencent_userid;
					// Show() is non-modal and returns at once. The button's Click can only be
					// raised after this handler returns to the message loop, so attaching the
					// handler on the next line still catches the first click.
					imageForms.tencentDialog.Show();
					imageForms.tencentDialog.saveButton.Click += new System.EventHandler(imageForms.SaveTencentKeys);
				}
				else if (text == StringResources.agz(2025569457))
				{
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					// The captions and URLs are all set before Show(), so the dialog appears with
					// its final labels. The order among these assignments does not matter.
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dialog.providerUrl = StringResources.agz(2025571010);
					imageState.dialog.sectionUrl = StringResources.agz(2025570855);
					// CustomKey is dereferenced here without a null check, as it is in every key
					// branch. SaveDataInit.JsonRoot() must therefore return settings whose
					// CustomKey is already set.
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.Sougouapikey;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.Sougousecretkey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveSougouApiKeys);
				}
				else if (text == StringResources.agz(2025569427))
				{
					// Same two-box layout as the previous branch, with its own captions, provider
					// URL and TxtOCR field pair. Both branches share sectionUrl resource
					// 2025570855.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.firstCaption.Text = StringResources.agz(2025570929);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025570914);
					imageState.dialog.providerUrl = StringResources.agz(2025570760);
					imageState.dialog.sectionUrl = StringResources.agz(2025570855);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.sougouAppid;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.sougouKey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveSougouKeys);
				}
				else if (text == StringResources.agz(2025569496))
				{
					// This branch and the next three else-ifs set identical titles, captions and
					// URLs. They differ only in which TxtOCR field pair fills the boxes and which
					// holder method is attached, so each engine keeps its own stored pair.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dialog.providerUrl = StringResources.agz(2025570797);
					imageState.dialog.sectionUrl = StringResources.agz(2025570899);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.baiduAppid;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.baiduKey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveBaiduKeys);
				}
				else if (text == StringResources.agz(2025569336))
				{
					// Same dialog setup as the branch above, but loaded from the field pair whose
					// names end in Split.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dialog.providerUrl = StringResources.agz(2025570797);
					imageState.dialog.sectionUrl = StringResources.agz(2025570899);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.baiduAppidSplit;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.baiduKeySplit;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveBaiduSplitKeys);
				}
				else if (text == StringResources.agz(2025569481))
				{
					// Same dialog setup again, loaded from the field pair whose names contain
					// accurate.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dialog.providerUrl = StringResources.agz(2025570797);
					imageState.dialog.sectionUrl = StringResources.agz(2025570899);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.baiduaccurateAppid;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.baiduaccurateKey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveBaiduAccurateKeys);
				}
				else if (text == StringResources.agz(2025569321))
				{
					// Same dialog setup again, loaded from the field pair whose names contain
					// handwriting.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					imageState.dialog.providerUrl = StringResources.agz(2025570797);
					imageState.dialog.sectionUrl = StringResources.agz(2025570899);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.baiduhandwritingAppid;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.baiduhandwritingKey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveBaiduHandwritingKeys);
				}
				else if (text == StringResources.agz(2025569525))
				{
					// Here providerUrl and sectionUrl are set before the captions, unlike the
					// branches above. All assignments still come before Show(), so the result is
					// the same.
					imageState.dialog.Text = StringResources.agz(2025569966) + this.ImageEngineBox.Text;
					imageState.dialog.providerUrl = StringResources.agz(2025571758);
					imageState.dialog.sectionUrl = StringResources.agz(2025571713);
					imageState.dialog.firstCaption.Text = StringResources.agz(2025571803);
					imageState.dialog.secondCaption.Text = StringResources.agz(2025571790);
					imageState.dialog.firstBox.Text = settings.CustomKey.TxtOCR.youdaoAppid;
					imageState.dialog.secondBox.Text = settings.CustomKey.TxtOCR.youdaoKey;
					imageState.dialog.Show();
					imageState.dialog.saveButton.Click += new System.EventHandler(imageState.SaveYoudaoKeys);
				}
				else if (text == StringResources.agz(2025569304))
				{
					// The script engine uses a SingleFieldForm and reads from settings.CustOCRTxt,
					// not CustomKey. It is the only image branch whose load does not go through
					// CustomKey.
					imageForms.scriptDialog = new SingleFieldForm();
					imageForms.scriptDialog.Text = this.ImageEngineBox.Text;
					imageForms.scriptDialog.scriptBox.Text = settings.CustOCRTxt.Custom_script;
					imageForms.scriptDialog.Show();
					imageForms.scriptDialog.saveButton.Click += new System.EventHandler(imageForms.SaveScript);
				}
			}
		}
	}

	/// <summary>
	/// Opens a key dialog for the engine chosen in ColumnEngineBox, gated on dtd.Text, with values
	/// from settings.CustomKey.ColumnOCR. Four engine strings are recognised. They reuse four of
	/// the image handler's resource ids, but the keys come from ColumnOCR fields and are wired to
	/// ColumnOcrState or ColumnOcrForms methods, so the stored pairs stay separate from the image
	/// ones.
	/// </summary>
	private void ColumnKeyButton_Click(object sender, System.EventArgs e)
	{
		ApiKeyPanel.ColumnOcrState columnState = new ApiKeyPanel.ColumnOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		columnState.dialog = new ResultForm();
		if (this.dtd.Text.Contains(StringResources.agz(2025571195)) || this.dtd.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.ColumnOcrForms columnForms = new ApiKeyPanel.ColumnOcrForms();
			string text = this.ColumnEngineBox.Text;
			if (text != null)
			{
				// The nested negations form an else-if chain that is read outwards. A match here
				// runs the outermost else, which opens the four-box form. A match on 2025569481
				// runs the next else out, 2025569496 the innermost else, and 2025569525 the
				// innermost if. For example, text equal to 2025569496 passes the first two negated
				// tests and then fails the third, which lands it in the else right after the
				// innermost if.
				if (!(text == StringResources.agz(2025569510)))
				{
					if (!(text == StringResources.agz(2025569481)))
					{
						if (!(text == StringResources.agz(2025569496)))
						{
							// This innermost test has no else, so text that matches none of the
							// four strings shows nothing.
							if (text == StringResources.agz(2025569525))
							{
								// Column titles use prefix 2025570045 instead of the image
								// handler's prefix.
								columnState.dialog.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
								columnState.dialog.firstCaption.Text = StringResources.agz(2025571062);
								columnState.dialog.secondCaption.Text = StringResources.agz(2025571055);
								columnState.dialog.providerUrl = StringResources.agz(2025570797);
								columnState.dialog.sectionUrl = StringResources.agz(2025571663);
								columnState.dialog.firstBox.Text = settings.CustomKey.ColumnOCR.youdaoAppid;
								columnState.dialog.secondBox.Text = settings.CustomKey.ColumnOCR.youdaoKey;
								columnState.dialog.Show();
								columnState.dialog.saveButton.Click += new System.EventHandler(columnState.SaveYoudaoKeys);
							}
						}
						else
						{
							columnState.dialog.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
							columnState.dialog.firstCaption.Text = StringResources.agz(2025571062);
							columnState.dialog.secondCaption.Text = StringResources.agz(2025571055);
							columnState.dialog.providerUrl = StringResources.agz(2025570797);
							// This branch and the next else out share the captions and both URLs.
							// Only the ColumnOCR field pair and the attached method differ.
							columnState.dialog.sectionUrl = StringResources.agz(2025571703);
							columnState.dialog.firstBox.Text = settings.CustomKey.ColumnOCR.baiduAppid;
							columnState.dialog.secondBox.Text = settings.CustomKey.ColumnOCR.baiduKey;
							columnState.dialog.Show();
							columnState.dialog.saveButton.Click += new System.EventHandler(columnState.SaveBaiduKeys);
						}
					}
					else
					{
						columnState.dialog.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
						columnState.dialog.firstCaption.Text = StringResources.agz(2025571062);
						columnState.dialog.secondCaption.Text = StringResources.agz(2025571055);
						columnState.dialog.providerUrl = StringResources.agz(2025570797);
						columnState.dialog.sectionUrl = StringResources.agz(2025571703);
						columnState.dialog.firstBox.Text = settings.CustomKey.ColumnOCR.baiduaccurateAppid;
						columnState.dialog.secondBox.Text = settings.CustomKey.ColumnOCR.baiduaccurateKey;
						columnState.dialog.Show();
						columnState.dialog.saveButton.Click += new System.EventHandler(columnState.SaveBaiduAccurateKeys);
					}
				}
				else
				{
					// This is the only column branch that uses columnForms. Its four boxes are
					// filled from the four underscore-named ColumnOCR fields.
					columnForms.tencentDialog = new ResultTextForm();
					columnForms.tencentDialog.Text = StringResources.agz(2025570045) + this.ColumnEngineBox.Text;
					columnForms.tencentDialog.providerUrl = StringResources.agz(2025571165);
					columnForms.tencentDialog.sectionUrl = StringResources.agz(2025571633);
					columnForms.tencentDialog.appIdBox.Text = settings.CustomKey.ColumnOCR.tencent_appid;
					columnForms.tencentDialog.secretIdBox.Text = settings.CustomKey.ColumnOCR.tencent_secretId;
					columnForms.tencentDialog.secretKeyBox.Text = settings.CustomKey.ColumnOCR.tencent_secretKey;
					columnForms.tencentDialog.userIdBox.Text = settings.CustomKey.ColumnOCR.tencent_userid;
					columnForms.tencentDialog.Show();
					columnForms.tencentDialog.saveButton.Click += new System.EventHandler(columnForms.SaveTencentKeys);
				}
			}
		}
	}

	/// <summary>
	/// Opens a key dialog for the engine chosen in TableEngineBox, gated on dnv.Text. Keys come
	/// from settings.CustomKey.TableOCR, and the script text comes from settings.CustOCRTable.
	/// </summary>
	private void TableKeyButton_Click(object sender, System.EventArgs e)
	{
		// The table holder's dialog serves four of the five engines. Only the custom-script
		// engine uses a separate dialog held in tableForms.
		ApiKeyPanel.TableOcrState tableState = new ApiKeyPanel.TableOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		tableState.dialog = new ResultForm();
		if (this.dnv.Text.Contains(StringResources.agz(2025571195)) || this.dnv.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.TableOcrForms tableForms = new ApiKeyPanel.TableOcrForms();
			string text = this.TableEngineBox.Text;
			if (text != null)
			{
				// Read outwards, 2025569370 runs the outermost two-box else and 2025570221 the
				// next else. 2025569355 runs the single-key else, 2025570236 the four-box else,
				// and 2025570206 the innermost if, which opens the script form. Any other text
				// opens nothing.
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
									tableForms.scriptDialog = new SingleFieldForm();
									tableForms.scriptDialog.Text = this.TableEngineBox.Text;
									tableForms.scriptDialog.scriptBox.Text = settings.CustOCRTable.Custom_script;
									tableForms.scriptDialog.Show();
									tableForms.scriptDialog.saveButton.Click += new System.EventHandler(tableForms.SaveScript);
								}
							}
							else
							{
								// All table branches use title prefix 2025569949 except the script
								// branch, which shows the engine text alone.
								tableForms.tencentDialog = new ResultTextForm();
								tableForms.tencentDialog.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
								tableForms.tencentDialog.providerUrl = StringResources.agz(2025571165);
								tableForms.tencentDialog.sectionUrl = StringResources.agz(2025571419);
								tableForms.tencentDialog.appIdBox.Text = settings.CustomKey.TableOCR.tencent_appid;
								tableForms.tencentDialog.secretIdBox.Text = settings.CustomKey.TableOCR.tencent_secretId;
								tableForms.tencentDialog.secretKeyBox.Text = settings.CustomKey.TableOCR.tencent_secretKey;
								tableForms.tencentDialog.userIdBox.Text = settings.CustomKey.TableOCR.tencent_userid;
								tableForms.tencentDialog.Show();
								tableForms.tencentDialog.saveButton.Click += new System.EventHandler(tableForms.SaveTencentKeys);
							}
						}
						else
						{
							tableState.dialog.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
							tableState.dialog.firstCaption.Text = StringResources.agz(2025571351);
							// This engine has a single key. Only firstBox is filled, secondBox is never set
							// in this branch, and the hidden secondRow leaves room that the next steps
							// take up.
							tableState.dialog.secondRow.Visible = false;
							tableState.dialog.providerUrl = StringResources.agz(2025570669);
							tableState.dialog.sectionUrl = StringResources.agz(2025571328);
							tableState.dialog.firstBox.Text = settings.CustomKey.TableOCR.aliKey;
							// This moves firstRow down by 20 pixels relative to its designer position.
							// For example, Top 100 becomes 120. The same shift appears in the
							// other single-key branches.
							tableState.dialog.firstRow.Top += 20;
							tableState.dialog.Show();
							tableState.dialog.saveButton.Click += new System.EventHandler(tableState.SaveAliKey);
						}
					}
					else
					{
						// This uses the same two captions and provider URL resources as the image
						// handler's branch for 2025569525, but with its own sectionUrl and its own
						// TableOCR field pair.
						tableState.dialog.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
						tableState.dialog.providerUrl = StringResources.agz(2025571758);
						tableState.dialog.sectionUrl = StringResources.agz(2025571551);
						tableState.dialog.firstCaption.Text = StringResources.agz(2025571803);
						tableState.dialog.secondCaption.Text = StringResources.agz(2025571790);
						tableState.dialog.firstBox.Text = settings.CustomKey.TableOCR.youdaoAppid;
						tableState.dialog.secondBox.Text = settings.CustomKey.TableOCR.youdaoKey;
						tableState.dialog.Show();
						tableState.dialog.saveButton.Click += new System.EventHandler(tableState.SaveYoudaoKeys);
					}
				}
				else
				{
					// Two-box branch using caption pair 2025571062 and 2025571055, loaded from the
					// first appid and key pair of TableOCR.
					tableState.dialog.Text = StringResources.agz(2025569949) + this.TableEngineBox.Text;
					tableState.dialog.firstCaption.Text = StringResources.agz(2025571062);
					tableState.dialog.secondCaption.Text = StringResources.agz(2025571055);
					tableState.dialog.providerUrl = StringResources.agz(2025570797);
					tableState.dialog.sectionUrl = StringResources.agz(2025571462);
					tableState.dialog.firstBox.Text = settings.CustomKey.TableOCR.baiduAppid;
					tableState.dialog.secondBox.Text = settings.CustomKey.TableOCR.baiduKey;
					tableState.dialog.Show();
					tableState.dialog.saveButton.Click += new System.EventHandler(tableState.SaveBaiduKeys);
				}
			}
		}
	}

	/// <summary>
	/// Opens a key dialog for the engine chosen in MathEngineBox, gated on dnu.Text. Keys come from
	/// settings.CustomKey.MathOCR and the script text from settings.CustOCRMath.
	/// </summary>
	private void MathKeyButton_Click(object sender, System.EventArgs e)
	{
		ApiKeyPanel.MathOcrState mathState = new ApiKeyPanel.MathOcrState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		// The math holder's dialog serves two engines, whose field pairs are mathpix* and
		// youdao*. The tencent and custom-script engines use the mathForms holder instead.
		mathState.dialog = new ResultForm();
		if (this.dnu.Text.Contains(StringResources.agz(2025571195)) || this.dnu.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.MathOcrForms mathForms = new ApiKeyPanel.MathOcrForms();
			string text = this.MathEngineBox.Text;
			if (text != null)
			{
				// Read outwards, 2025570287 runs the outermost else and 2025570242 the next else.
				// 2025570257 runs the four-box else, and 2025570099 runs the innermost if, which
				// opens the script form.
				if (!(text == StringResources.agz(2025570287)))
				{
					if (!(text == StringResources.agz(2025570242)))
					{
						if (!(text == StringResources.agz(2025570257)))
						{
							if (text == StringResources.agz(2025570099))
							{
								mathForms.scriptDialog = new SingleFieldForm();
								mathForms.scriptDialog.Text = this.MathEngineBox.Text;
								mathForms.scriptDialog.scriptBox.Text = settings.CustOCRMath.Custom_script;
								mathForms.scriptDialog.Show();
								mathForms.scriptDialog.saveButton.Click += new System.EventHandler(mathForms.SaveScript);
							}
						}
						else
						{
							mathForms.tencentDialog = new ResultTextForm();
							// Math titles use prefix 2025570028, while the script branch above
							// shows the engine text alone.
							mathForms.tencentDialog.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
							mathForms.tencentDialog.providerUrl = StringResources.agz(2025571165);
							mathForms.tencentDialog.sectionUrl = StringResources.agz(2025572215);
							mathForms.tencentDialog.appIdBox.Text = settings.CustomKey.MathOCR.tencent_appid;
							mathForms.tencentDialog.secretIdBox.Text = settings.CustomKey.MathOCR.tencent_secretId;
							mathForms.tencentDialog.secretKeyBox.Text = settings.CustomKey.MathOCR.tencent_secretKey;
							mathForms.tencentDialog.userIdBox.Text = settings.CustomKey.MathOCR.tencent_userid;
							mathForms.tencentDialog.Show();
							mathForms.tencentDialog.saveButton.Click += new System.EventHandler(mathForms.SaveTencentKeys);
						}
					}
					else
					{
						// The two ResultForm branches here share both captions, 2025572330 and
						// 2025572293. They differ in URLs, field pair and save method.
						mathState.dialog.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
						mathState.dialog.providerUrl = StringResources.agz(2025571758);
						mathState.dialog.sectionUrl = StringResources.agz(2025572158);
						mathState.dialog.firstCaption.Text = StringResources.agz(2025572330);
						mathState.dialog.secondCaption.Text = StringResources.agz(2025572293);
						mathState.dialog.firstBox.Text = settings.CustomKey.MathOCR.youdaoAppid;
						mathState.dialog.secondBox.Text = settings.CustomKey.MathOCR.youdaoKey;
						mathState.dialog.Show();
						mathState.dialog.saveButton.Click += new System.EventHandler(mathState.SaveYoudaoKeys);
					}
				}
				else
				{
					mathState.dialog.Text = StringResources.agz(2025570028) + this.MathEngineBox.Text;
					mathState.dialog.providerUrl = StringResources.agz(2025570474);
					mathState.dialog.sectionUrl = StringResources.agz(2025572242);
					mathState.dialog.firstCaption.Text = StringResources.agz(2025572330);
					mathState.dialog.secondCaption.Text = StringResources.agz(2025572293);
					mathState.dialog.firstBox.Text = settings.CustomKey.MathOCR.mathpixAppid;
					mathState.dialog.secondBox.Text = settings.CustomKey.MathOCR.mathpixKey;
					mathState.dialog.Show();
					mathState.dialog.saveButton.Click += new System.EventHandler(mathState.SaveMathpixKeys);
				}
			}
		}
	}

	/// <summary>
	/// Opens a key dialog for the engine chosen in TranslateEngineBox, gated on dnt.Text. Unlike
	/// the other key handlers, it creates a missing settings.CustomKey.Translate or
	/// settings.Custrans object before reading from it. This writes the new object into the
	/// settings object itself.
	/// </summary>
	private void TranslateKeyButton_Click(object sender, System.EventArgs e)
	{
		ApiKeyPanel.TranslateState translateState = new ApiKeyPanel.TranslateState();
		VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
		CatchTools.CenterForm.CenterChild(this);
		// The translate holder's dialog serves five engines. The sixth uses CustransForm
		// through translateForms.
		translateState.dialog = new ResultForm();
		if (this.dnt.Text.Contains(StringResources.agz(2025571195)) || this.dnt.Text.Contains(StringResources.agz(2025571180)))
		{
			ApiKeyPanel.TranslateForms translateForms = new ApiKeyPanel.TranslateForms();
			string text = this.TranslateEngineBox.Text;
			if (text != null)
			{
				// Read outwards, 2025566396 runs the outermost single-key else, 2025566381 the
				// next else and 2025566366 the one after it. 2025566448 runs the single-token
				// else, 2025566351 runs the two-box else just outside the innermost test, and
				// 2025566433 runs the innermost if with the CustransForm.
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
										translateForms.dialog = new CustransForm();
										// Without this guard, the nine reads below would throw
										// NullReferenceException when no Custrans object was
										// stored.
										if (settings.Custrans == null)
										{
											settings.Custrans = new VelnoVel.SaveStatus.Custrans();
										}
										// Nine boxes are filled from the Custrans object: seven
										// boxes named for languages, plus jsonBox and urlBox. The
										// save handler is a method of translateForms, the holder
										// of this form.
										translateForms.dialog.japaneseBox.Text = settings.Custrans.Custrans_日语;
										translateForms.dialog.frenchBox.Text = settings.Custrans.Custrans_法语;
										translateForms.dialog.germanBox.Text = settings.Custrans.Custrans_德语;
										translateForms.dialog.russianBox.Text = settings.Custrans.Custrans_俄语;
										translateForms.dialog.koreanBox.Text = settings.Custrans.Custrans_韩语;
										translateForms.dialog.englishBox.Text = settings.Custrans.Custrans_英语;
										translateForms.dialog.chineseBox.Text = settings.Custrans.Custrans_中文;
										translateForms.dialog.jsonBox.Text = settings.Custrans.Custrans_json;
										translateForms.dialog.urlBox.Text = settings.Custrans.Custrans_url;
										translateForms.dialog.Show();
										translateForms.dialog.saveButton.Click += new System.EventHandler(translateForms.SaveCustrans);
									}
								}
								else
								{
									translateState.dialog.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
									translateState.dialog.providerUrl = StringResources.agz(2025571758);
									translateState.dialog.sectionUrl = StringResources.agz(2025576915);
									translateState.dialog.firstCaption.Text = StringResources.agz(2025571803);
									translateState.dialog.secondCaption.Text = StringResources.agz(2025571790);
									// Each translate branch repeats this guard because only the
									// branch that is taken runs. Removing it from one branch would
									// let that branch throw when Translate is missing.
									if (settings.CustomKey.Translate == null)
									{
										settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									}
									translateState.dialog.firstBox.Text = settings.CustomKey.Translate.youdaoAppid;
									translateState.dialog.secondBox.Text = settings.CustomKey.Translate.youdaoKey;
									translateState.dialog.Show();
									translateState.dialog.saveButton.Click += new System.EventHandler(translateState.SaveYoudaoKeys);
								}
							}
							else
							{
								// This engine has a single token. secondRow is hidden and firstRow shifted
								// down 20 pixels, as in the other single-key layouts.
								translateState.dialog.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
								translateState.dialog.providerUrl = StringResources.agz(2025571909);
								translateState.dialog.sectionUrl = StringResources.agz(2025576866);
								translateState.dialog.firstCaption.Text = StringResources.agz(2025576934);
								translateState.dialog.secondRow.Visible = false;
								translateState.dialog.firstRow.Top += 20;
								// When Translate is created here, its token field is set to an
								// empty string if it is still null. An existing Translate is used
								// as it is, and a null token in it still shows as an empty box.
								if (settings.CustomKey.Translate == null)
								{
									settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
									if (settings.CustomKey.Translate.caiyuntoken == null)
									{
										settings.CustomKey.Translate.caiyuntoken = string.Empty;
									}
								}
								translateState.dialog.firstBox.Text = settings.CustomKey.Translate.caiyuntoken;
								translateState.dialog.Show();
								translateState.dialog.saveButton.Click += new System.EventHandler(translateState.SaveCaiyunToken);
							}
						}
						else
						{
							// Uses the same caption pair and provider URL resources as the image
							// handler's branch for 2025569427, with its own sectionUrl and
							// Translate field pair.
							translateState.dialog.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
							translateState.dialog.providerUrl = StringResources.agz(2025570760);
							translateState.dialog.sectionUrl = StringResources.agz(2025571841);
							translateState.dialog.firstCaption.Text = StringResources.agz(2025570929);
							translateState.dialog.secondCaption.Text = StringResources.agz(2025570914);
							if (settings.CustomKey.Translate == null)
							{
								settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
							}
							translateState.dialog.firstBox.Text = settings.CustomKey.Translate.sougouAppid;
							translateState.dialog.secondBox.Text = settings.CustomKey.Translate.sougouKey;
							translateState.dialog.Show();
							translateState.dialog.saveButton.Click += new System.EventHandler(translateState.SaveSougouKeys);
						}
					}
					else
					{
						// Two-box branch that loads the first appid and key pair of Translate into
						// firstBox and secondBox.
						translateState.dialog.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
						translateState.dialog.providerUrl = StringResources.agz(2025570601);
						translateState.dialog.sectionUrl = StringResources.agz(2025572044);
						translateState.dialog.firstCaption.Text = StringResources.agz(2025571062);
						translateState.dialog.secondCaption.Text = StringResources.agz(2025571790);
						if (settings.CustomKey.Translate == null)
						{
							settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
						}
						translateState.dialog.firstBox.Text = settings.CustomKey.Translate.baiduAppid;
						translateState.dialog.secondBox.Text = settings.CustomKey.Translate.baiduKey;
						translateState.dialog.Show();
						translateState.dialog.saveButton.Click += new System.EventHandler(translateState.SaveBaiduKeys);
					}
				}
				else
				{
					translateState.dialog.Text = StringResources.agz(2025572175) + this.TranslateEngineBox.Text;
					translateState.dialog.providerUrl = StringResources.agz(2025572030);
					translateState.dialog.sectionUrl = StringResources.agz(2025571975);
					translateState.dialog.firstCaption.Text = StringResources.agz(2025572059);
					// This is also a single-key layout: only googlekey is shown in firstBox.
					translateState.dialog.secondRow.Visible = false;
					if (settings.CustomKey.Translate == null)
					{
						settings.CustomKey.Translate = new VelnoVel.SaveStatus.Translate();
					}
					translateState.dialog.firstBox.Text = settings.CustomKey.Translate.googlekey;
					// Here the shift comes after the box is filled, while the single-token branch
					// shifts first. Both happen before Show(), so the row ends up in the same
					// place.
					translateState.dialog.firstRow.Top += 20;
					translateState.dialog.Show();
					translateState.dialog.saveButton.Click += new System.EventHandler(translateState.SaveGoogleKey);
				}
			}
		}
	}

	private void ModeBox_Changed(object sender, System.EventArgs e)
	{
		// This maps the selected mode text to one of three AppContext.Mode members. Text that
		// matches none of them, including null, leaves AppContext.mode at its previous value.
		string text = this.ModeBox.Text;
		if (text != null)
		{
			// Read outwards, 2025576727 sets Mode.cza in the outer else and 2025576730 sets
			// Mode.czd in the inner else. 2025576717 sets Mode.czf in the innermost if. For
			// example, text equal to 2025576730 passes the first negated test, fails the second
			// and reaches the else that sets czd.
			if (!(text == StringResources.agz(2025576727)))
			{
				if (!(text == StringResources.agz(2025576730)))
				{
					if (text == StringResources.agz(2025576717))
					{
						AppContext.mode = AppContext.Mode.czf;
					}
				}
				else
				{
					AppContext.mode = AppContext.Mode.czd;
				}
			}
			else
			{
				AppContext.mode = AppContext.Mode.cza;
			}
		}
	}

	private void OptionBox1_Changed(object sender, System.EventArgs e)
	{
		// Each of the six choices passes a different string to SetTxtOCR. Any other text makes no call,
		// so the previous setting stays in effect.
		string text = this.OptionBox1.Text;
		if (text != null)
		{
			// The comparisons use exact ordinal equality and the chain stops at the first match,
			// so each change makes at most one SetTxtOCR call.
			if (text == StringResources.agz(2025567251))
			{
				// AppContext.GetOptions() is called fresh in each branch rather than cached.
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568136));
			}
			else if (text == StringResources.agz(2025567256))
			{
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568253));
			}
			else if (text == StringResources.agz(2025567245))
			{
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568226));
			}
			else if (text == StringResources.agz(2025567346))
			{
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568215));
			}
			else if (text == StringResources.agz(2025567335))
			{
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568220));
			}
			else if (text == StringResources.agz(2025567340))
			{
				AppContext.GetOptions().SetTxtOCR(StringResources.agz(2025568207));
			}
		}
	}

	/// <summary>
	/// Maps OptionBox2's selection to a SetTableOCR call. Five choices are recognised, and
	/// unmatched text makes no call.
	/// </summary>
	private void OptionBox2_Changed(object sender, System.EventArgs e)
	{
		string text = this.OptionBox2.Text;
		if (text != null)
		{
			// Most choices pass to SetTableOCR the same string they were compared against. The fourth
			// choice instead passes a different string.
			if (text == StringResources.agz(2025567425))
			{
				AppContext.GetOptions().SetTableOCR(StringResources.agz(2025567425));
			}
			else if (text == StringResources.agz(2025567286))
			{
				AppContext.GetOptions().SetTableOCR(StringResources.agz(2025567286));
			}
			else if (text == StringResources.agz(2025567291))
			{
				AppContext.GetOptions().SetTableOCR(StringResources.agz(2025567291));
			}
			else if (text == StringResources.agz(2025567264))
			{
				// For this choice the compared id 2025567264 and the passed id 2025568158 differ.
				// The stored value is read from a different resource than the text that was
				// matched.
				AppContext.GetOptions().SetTableOCR(StringResources.agz(2025568158));
			}
			else if (text == StringResources.agz(2025555749))
			{
				AppContext.GetOptions().SetTableOCR(StringResources.agz(2025555749));
			}
		}
	}

	/// <summary>
	/// Maps OptionBox3's selection to a SetMathOCR call.
	/// </summary>
	private void OptionBox3_Changed(object sender, System.EventArgs e)
	{
		string text = this.OptionBox3.Text;
		if (text != null)
		{
			// Only two choices are recognised. Unmatched text makes no call to SetMathOCR.
			if (!(text == StringResources.agz(2025561133)))
			{
				// Read outwards, 2025561133 runs the else and stores 2025568053, and 2025567313
				// stores 2025568059.
				if (text == StringResources.agz(2025567313))
				{
					AppContext.GetOptions().SetMathOCR(StringResources.agz(2025568059));
				}
			}
			else
			{
				AppContext.GetOptions().SetMathOCR(StringResources.agz(2025568053));
			}
		}
	}

	private void OptionBox4_Changed(object sender, System.EventArgs e)
	{
		// Four choices each pass a different string to SetTrans. Unmatched text makes no call.
		string text = this.OptionBox4.Text;
		if (text != null)
		{
			// The first match wins. The four compared ids and the four passed ids are all
			// different resources.
			if (text == StringResources.agz(2025567302))
			{
				AppContext.GetOptions().SetTrans(StringResources.agz(2025568033));
			}
			else if (text == StringResources.agz(2025567305))
			{
				AppContext.GetOptions().SetTrans(StringResources.agz(2025568022));
			}
			else if (text == StringResources.agz(2025568188))
			{
				AppContext.GetOptions().SetTrans(StringResources.agz(2025568026));
			}
			else if (text == StringResources.agz(2025568173))
			{
				AppContext.GetOptions().SetTrans(StringResources.agz(2025568013));
			}
		}
	}
}
