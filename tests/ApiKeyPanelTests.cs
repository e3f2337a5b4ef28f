using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VelnoVel;
using Xunit;

// The key panel's dialogs save into the DES-encrypted settings file that SaveDataInit reads.
[Collection("Settings file")]
public class ApiKeyPanelTests : IDisposable
{
    private readonly string oldPath = SaveDataInit.DataPath;
    private readonly string dir = Path.Combine(Path.GetTempPath(), "keys_" + Guid.NewGuid().ToString("N"));
    private readonly ApiKeyPanel panel = new ApiKeyPanel();

    public ApiKeyPanelTests()
    {
        SaveDataInit.DataPath = Path.Combine(dir, "Data");
        panel.Show();
    }

    public void Dispose()
    {
        panel.Close();
        SaveDataInit.DataPath = oldPath;
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    private T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    // Chooses the engine, clicks the section's key button and returns the dialog it opened.
    private T Open<T>(string engineBox, string keyButton, int engine) where T : Form
    {
        Field<ComboBox>(panel, engineBox).SelectedItem = StringResources.agz(engine);
        Field<Button>(panel, keyButton).PerformClick();
        return (T)Application.OpenForms[Application.OpenForms.Count - 1];
    }

    [Fact]
    public void FirstRun_CreatesEncryptedFileWithDefaults()
    {
        SaveStatus.Root root = SaveDataInit.JsonRoot();
        Assert.NotNull(root.CustomKey.ColumnOCR);
        Assert.NotNull(root.CustOCRMath);
        Assert.DoesNotContain("{", File.ReadAllText(SaveDataInit.DataPath));
    }

    [Fact]
    public void ResultForm_SavesAndShowsKeys_EmptyStaysEmpty()
    {
        ResultForm dialog = Open<ResultForm>("ImageEngineBox", "dnw", 2025569496);
        dialog.bgc.Text = "id1";
        dialog.bgi.Text = "";
        dialog.bge.PerformClick();
        Assert.True(dialog.IsDisposed);
        Assert.Equal("id1", SaveDataInit.JsonRoot().CustomKey.TxtOCR.baiduAppid);
        Assert.Equal("", SaveDataInit.JsonRoot().CustomKey.TxtOCR.baiduKey);
        dialog = Open<ResultForm>("ImageEngineBox", "dnw", 2025569496);
        Assert.Equal("id1", dialog.bgc.Text);
        dialog.Close();
    }

    [Fact]
    public void ResultTextForm_SavesFourKeys()
    {
        ResultTextForm dialog = Open<ResultTextForm>("MathEngineBox", "dnu", 2025570257);
        dialog.cgt.Text = "a";
        dialog.cha.Text = "b";
        dialog.chc.Text = "c";
        dialog.chf.Text = "d";
        dialog.cgv.PerformClick();
        SaveStatus.MathOCR keys = SaveDataInit.JsonRoot().CustomKey.MathOCR;
        Assert.Equal("abcd", keys.tencent_appid + keys.tencent_secretId + keys.tencent_secretKey + keys.tencent_userid);
    }

    [Fact]
    public void SingleFieldForm_SavesScript()
    {
        SingleFieldForm dialog = Open<SingleFieldForm>("TableEngineBox", "dnv", 2025570206);
        dialog.atx.Text = "run";
        dialog.aua.PerformClick();
        Assert.Equal("run", SaveDataInit.JsonRoot().CustOCRTable.Custom_script);
    }

    [Fact]
    public void CustransForm_CreatesAndSavesCustrans()
    {
        CustransForm dialog = Open<CustransForm>("TranslateEngineBox", "dnt", 2025566433);
        dialog.awe.Text = "zh";
        dialog.awc.Text = "http://127.0.0.1/";
        dialog.awq.PerformClick();
        SaveStatus.Custrans custrans = SaveDataInit.JsonRoot().Custrans;
        Assert.Equal("zh", custrans.Custrans_中文);
        Assert.Equal("http://127.0.0.1/", custrans.Custrans_url);
    }

    [Fact]
    public void OptionBox_KeepsChoiceInSettings()
    {
        Field<ComboBox>(panel, "dom").SelectedItem = StringResources.agz(2025567264);
        Assert.Equal(StringResources.agz(2025568158), SaveDataInit.JsonRoot().Interface.TableOCR);
    }
}
