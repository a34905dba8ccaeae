namespace fmHyperDentWPF.Controls
{
    public enum ControlBarMode
    {
    }
}
