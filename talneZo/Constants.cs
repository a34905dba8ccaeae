/// <summary>
/// Shared limits and text separator used across the application's code.
/// </summary>
internal static class Constants
{
    public const int ToolStockMAX = 20;
    public const string Separator = "; ";
}
