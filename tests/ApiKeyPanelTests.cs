/*
 * Drives the key panel through its own controls: each test picks an engine or option in a combo
 * box found by field name, clicks a key button where a dialog is needed, fills and saves that
 * dialog, and then reads the value back through SaveDataInit.JsonRoot(). A SettingsFolder is
 * created with each test instance and disposed with it. The tests share the settings file with the
 * other classes of the same xUnit collection, so none of them run in parallel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VelnoVel;
using Xunit;
using static TestSupport;

// The key panel's dialogs save into the DES-encrypted settings file that SaveDataInit reads.
[Collection("Settings file")]
public class ApiKeyPanelTests : IDisposable
{
    /// <summary>
    /// Field initialisers run in the order written and before the constructor, so the settings
    /// folder exists before the panel is created and shown.
    /// </summary>
    private readonly SettingsFolder settings = new SettingsFolder();
    private readonly ApiKeyPanel panel = new ApiKeyPanel();

    public ApiKeyPanelTests()
    {
        // xUnit builds a new instance for every test, so each test starts with a freshly created
        // and shown panel.
        panel.Show();
    }

    public void Dispose()
    {
        panel.Close();
        settings.Dispose();
    }

    // Chooses the engine, clicks the section's key button and returns the dialog it opened.
    private T Open<T>(string engineBox, string keyButton, int engine) where T : Form
    {
        // The engine is set first because the key button opens a different dialog per engine. The
        // dialog is then taken as the newest entry in Application.OpenForms, so the cast throws if
        // the click opened no form or another form is newest.
        Field<ComboBox>(panel, engineBox).SelectedItem = StringResources.agz(engine);
        Field<Button>(panel, keyButton).PerformClick();
        return (T)Application.OpenForms[Application.OpenForms.Count - 1];
    }

    // The text OCR and column OCR sections each keep their engine's keys in their own members.
    [Theory]
    [InlineData("ImageEngineBox", "dnw", "TxtOCR")]
    [InlineData("ColumnEngineBox", "dtd", "ColumnOCR")]
    public void ResultForm_SavesAndShowsKeys_EmptyStaysEmpty(string engineBox, string keyButton, string section)
    {
        // Reads a stored key by reflection, first the section's member of CustomKey and then the
        // named property, so one body serves both sections; a misspelt name makes GetProperty
        // return null and the GetValue call throw.
        Func<string, object> stored = name =>
        {
            object keys = typeof(SaveStatus.CustomKey).GetProperty(section).GetValue(SaveDataInit.JsonRoot().CustomKey);
            return keys.GetType().GetProperty(name).GetValue(keys);
        };
        ResultForm dialog = Open<ResultForm>(engineBox, keyButton, 2025569496);
        dialog.firstBox.Text = "id1";
        // The second key is left empty to check that it is saved as an empty string rather than
        // dropped or nulled.
        dialog.secondBox.Text = "";
        dialog.saveButton.PerformClick();
        // Saving disposes the dialog, so it is opened again below to check that the saved id is
        // shown in its first box.
        Assert.True(dialog.IsDisposed);
        Assert.Equal("id1", stored("baiduAppid"));
        Assert.Equal("", stored("baiduKey"));
        dialog = Open<ResultForm>(engineBox, keyButton, 2025569496);
        Assert.Equal("id1", dialog.firstBox.Text);
        dialog.Close();
    }

    [Fact]
    public void ResultTextForm_SavesFourKeys()
    {
        ResultTextForm dialog = Open<ResultTextForm>("MathEngineBox", "dnu", 2025570257);
        dialog.appIdBox.Text = "a";
        dialog.secretIdBox.Text = "b";
        dialog.secretKeyBox.Text = "c";
        dialog.userIdBox.Text = "d";
        dialog.saveButton.PerformClick();
        SaveStatus.MathOCR keys = SaveDataInit.JsonRoot().CustomKey.MathOCR;
        // Joining the four values checks them in one assertion: "abcd" only comes out when each
        // box's text lands in its own member in this order.
        Assert.Equal("abcd", keys.tencent_appid + keys.tencent_secretId + keys.tencent_secretKey + keys.tencent_userid);
    }

    [Fact]
    public void SingleFieldForm_SavesScript()
    {
        SingleFieldForm dialog = Open<SingleFieldForm>("TableEngineBox", "dnv", 2025570206);
        dialog.scriptBox.Text = "run";
        dialog.saveButton.PerformClick();
        Assert.Equal("run", SaveDataInit.JsonRoot().CustOCRTable.Custom_script);
    }

    [Fact]
    public void CustransForm_CreatesAndSavesCustrans()
    {
        CustransForm dialog = Open<CustransForm>("TranslateEngineBox", "dnt", 2025566433);
        dialog.chineseBox.Text = "zh";
        dialog.urlBox.Text = "http://127.0.0.1/";
        dialog.saveButton.PerformClick();
        // The save must create the Custrans object as well as fill it; a null here ends the test
        // with a NullReferenceException.
        SaveStatus.Custrans custrans = SaveDataInit.JsonRoot().Custrans;
        Assert.Equal("zh", custrans.Custrans_中文);
        Assert.Equal("http://127.0.0.1/", custrans.Custrans_url);
    }

    // Each box keeps its choice in its own member; some choices are kept under another string.
    [Theory]
    [InlineData("OptionBox1", 2025567256, 2025568253, "TxtOCR")]
    [InlineData("OptionBox2", 2025567264, 2025568158, "TableOCR")]
    [InlineData("OptionBox3", 2025567313, 2025568059, "MathOCR")]
    [InlineData("OptionBox4", 2025568188, 2025568026, "Trans")]
    public void OptionBox_KeepsChoiceInSettings(string box, int chosen, int kept, string member)
    {
        // No save button is clicked, so the choice has to reach the settings from the box's own
        // selection handling. In every data row the kept string differs from the chosen one.
        Field<ComboBox>(panel, box).SelectedItem = StringResources.agz(chosen);
        SaveStatus.Interface options = SaveDataInit.JsonRoot().Interface;
        Assert.Equal(StringResources.agz(kept), typeof(SaveStatus.Interface).GetProperty(member).GetValue(options));
    }

    [Fact]
    public void ModeBox_KeepsTheChosenMode()
    {
        // The mode lands in AppContext's static field, not in the settings file; the second choice
        // checks that the box switches the mode back, not only sets it once.
        Field<ComboBox>(panel, "ModeBox").SelectedItem = StringResources.agz(2025576730);
        Assert.Equal(AppContext.Mode.czd, AppContext.mode);
        Field<ComboBox>(panel, "ModeBox").SelectedItem = StringResources.agz(2025576727);
        Assert.Equal(AppContext.Mode.cza, AppContext.mode);
    }
}
