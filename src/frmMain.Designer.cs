namespace PCComm
{
    partial class frmMain
    {
    }
}
