using System;
using System.Windows.Forms;

public sealed partial class MainForm {
    /// <summary>
    /// Settings read at start (VelnoVel.SaveDataInit, shared with the capture part). The jobs read
    /// the file afresh, as the key panel and the capture part write it too.
    /// </summary>
    private VelnoVel.SaveStatus.Root settings;

    /// <summary>The capture part; its jobs report back to this window's handle.</summary>
    private CatchTools.RunCatch runCatch;

    /// <summary>
    /// Loads the settings and creates the RunCatch the capture jobs use. SkinnedForm fades the
    /// window in after Load (EnableAnimation).
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e) {
        settings = VelnoVel.SaveDataInit.JsonRoot();
        runCatch = new CatchTools.RunCatch(CatchTools.StaticValue.ThemeColor, Handle, Handle);
        StartJobs();
    }

    /// <summary>Shows the window again from the tray and brings it to the front.</summary>
    private void notifyIcon1_Click(object sender, EventArgs e) {
        Show();
        if (WindowState == FormWindowState.Minimized) {
            WindowState = FormWindowState.Normal;
        }
        Activate();
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
        CloseOrHide(e);
    }

    private void pnlTitle_Paint(object sender, PaintEventArgs e) {
        PaintTitle(e.Graphics);
    }

    private void multiplayer_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {
        PaintCell(e);
    }

    private void txt_State_MouseDown(object sender, MouseEventArgs e) {
        // "请先登录": a click on it opens the login.
        if (sender == txt_State2 && token == null) {
            ShowAccountDialog(false);
        }
    }

    private void btn_Default_MouseDown(object sender, MouseEventArgs e) {
        DefaultChoices();
    }

    private void btn_ChangeKeys_MouseDown(object sender, MouseEventArgs e) {
        new ApiKeyPanel().Show(this);
    }

    private void btn_Feedback_MouseDown(object sender, MouseEventArgs e) {
        SaveFeedback();
    }

    private void btn_History_MouseDown(object sender, MouseEventArgs e) {
        ShowHistory();
    }

    private void btn_File_Click(object sender, EventArgs e) {
        ChooseFile(false);
    }

    private void btn_File_MouseDown(object sender, MouseEventArgs e) {
        // The file is taken on Click.
    }

    private void btn_Screenshot_MouseDown(object sender, MouseEventArgs e) {
        // After the mouse is let go, so the overlay gets it.
        bool translate = sender == btn_Screenshot2;
        BeginInvoke((Action)(() => CaptureAndRecognise(translate)));
    }

    private void btn_File2_MouseDown(object sender, MouseEventArgs e) {
        ChooseFile(true);
    }

    private void btn_Right1_Click(object sender, EventArgs e) {
        DefaultChoices();
    }

    private void btn_Right_Click(object sender, EventArgs e) {
        ShowAccountDialog(true);
    }

    private void btn_Right1_2_Click(object sender, EventArgs e) {
        ShowAccountDialog(false);
    }

    private void Option_TextChanged(object sender, EventArgs e) {
        ApplyOption((FlatButton)sender);
    }

    private void lbl_Left1_2_Click(object sender, EventArgs e) {
        SwapLanguages();
    }

    private void cbo_ToolLB_Click(object sender, EventArgs e) {
        TogglePane(0, cbo_ToolLB);
    }

    private void cbo_ToolLB_2_Click(object sender, EventArgs e) {
        TogglePane(1, cbo_ToolLB_2);
    }

    private void cbo_Style2_TextChanged(object sender, EventArgs e) {
        CustomEngineChosen();
    }

    private void cbo_Style2_MouseDown(object sender, MouseEventArgs e) {
        // The click drops the engines down (FlatButton); the choice is taken in TextChanged.
    }

    private void dskLabel1_Click(object sender, EventArgs e) {
        // Neither the label's name nor its caption tells of a job: it has none here.
    }

    private void timer1_Tick(object sender, EventArgs e) {
        if (token != null) {
            QueryVip();
        }
    }
}
