using System.ComponentModel;

public sealed partial class MainForm {
    private IContainer components = null;

    private GridCellPanel pnl_State;
    private FlatButton txt_State;
    private System.Windows.Forms.PictureBox btn_Default;
    private System.Windows.Forms.PictureBox btn_ChangeKeys;
    private System.Windows.Forms.PictureBox btn_Feedback;
    private System.Windows.Forms.PictureBox btn_History;
    private System.Windows.Forms.PictureBox btn_File;
    private System.Windows.Forms.PictureBox btn_Screenshot;
    private GridCellPanel pnl_Top;
    private FlatButton lbl_Right3;
    private FlatButton btn_Right1;
    private FlatButton lbl_Right2;
    private FlatButton btn_Right;
    private FlatButton lbl_Right1;
    private FlatButton cbo_VipOrFunction;
    private FlatButton cbo_SModel;
    private FlatButton lbl_Left3;
    private FlatButton cbo_Style;
    private FlatButton cbo_Toolslx;
    private FlatButton lbl_Left;
    private FlatButton lbl_Left2;
    private FlatButton lbl_OcrListen;
    private FlatButton cbo_ToolLB;
    private TabStrip tab_Help;
    private GridPanel multiplayer;
    private GridCellPanel pnl_Top2;
    private FlatButton btn_Right1_2;
    private FlatButton lbl_Right2_2;
    private FlatButton btn_Right_2;
    private FlatButton btn_Left1_2;
    private FlatButton lbl_Left3_2;
    private FlatButton cbo_Style_2;
    private FlatButton lbl_Left_2;
    private FlatButton btn_OcrListen;
    private FlatButton cbo_BeginChar_2;
    private FlatButton lbl_Left1_2;
    private FlatButton cbo_BeginChar;
    private FlatButton cbo_ToolLB_2;
    private FlatButton lbl_Top3;
    private GridCellPanel pnl_State2;
    private FlatButton txt_State2;
    private FlatButton cbo_Style2;
    private System.Windows.Forms.PictureBox btn_File2;
    private System.Windows.Forms.PictureBox btn_Feedback2;
    private System.Windows.Forms.PictureBox btn_History2;
    private System.Windows.Forms.PictureBox btn_Screenshot2;
    private FlatButton btn_State2;
    private TextInputBox out2;
    private TextInputBox out1;
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private DSkin.Controls.DSkinLabel dskLabel1;
    private System.Windows.Forms.Timer timer1;

    public MainForm() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
